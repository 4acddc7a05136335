/*
 * These xUnit tests drive frmPerson only through its named controls and grid, never its members.
 * Each test gets its own empty temporary working directory, so anything the form reads or writes
 * by relative path starts fresh. Dispose closes every form still open. The helpers find controls
 * by name, type into the fields, click buttons and read the grid back as sorted "name age"
 * strings.
 */
namespace oodb_gettingstarted.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own directory.
        /// </summary>
        public FormTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            // The list is copied first because closing a form removes it from OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        private static frmPerson Start()
        {
            frmPerson form = new frmPerson();
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // This searches nested controls too; [0] throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Save(Form form, string name, string age)
        {
            Find<TextBox>(form, "nameTextBox").Text = name;
            Find<TextBox>(form, "ageTextBox").Text = age;
            Find<Button>(form, "buttonSave").PerformClick();
        }

        /// <summary>
        /// The grid's placeholder new row is skipped. Sorting makes the comparison independent of
        /// grid order.
        /// </summary>
        private static string[] Rows(Form form, bool selectedOnly)
        {
            return Find<DataGridView>(form, "peopleGrid").Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow && (row.Selected || !selectedOnly))
                .Select(row => row.Cells["PersonName"].Value + " " + row.Cells["Age"].Value)
                .OrderBy(row => row).ToArray();
        }

        [Fact]
        public void SaveAddsRowAndClearsFields()
        {
            frmPerson form = Start();
            Save(form, "Ann", "30");
            Save(form, "Bob", "");

            Assert.Equal(new[] { "Ann 30", "Bob 0" }, Rows(form, false));
            Assert.Equal("", Find<TextBox>(form, "nameTextBox").Text);
            Assert.Equal("", Find<TextBox>(form, "ageTextBox").Text);

            // While the timer runs, each 200 ms tick closes the form last in OpenForms, so the
            // "abc" save click can return; the timer is stopped afterwards.
            Timer closeMessage = new Timer { Interval = 200 };
            closeMessage.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Last().Close();
            closeMessage.Start();
            Save(form, "Dan", "abc");
            closeMessage.Stop();

            // The non-numeric age adds no row and leaves the typed text in place.
            Assert.Equal(new[] { "Ann 30", "Bob 0" }, Rows(form, false));
            Assert.Equal("abc", Find<TextBox>(form, "ageTextBox").Text);
        }

        [Fact]
        public void PeopleSavedBeforeCloseAreListedAtNextStart()
        {
            frmPerson form = Start();
            Save(form, "Ann", "30");
            Save(form, "Bob", "");
            // The first form is closed before a second one starts in the same directory, so the
            // rows must come from what was saved.
            form.Close();

            Assert.Equal(new[] { "Ann 30", "Bob 0" }, Rows(Start(), false));
        }

        [Fact]
        public void FindPersonSelectsExactlyThePeopleFound()
        {
            frmPerson form = Start();
            Save(form, "Ann", "30");
            Save(form, "Bob", "");
            Save(form, "Cid", "41");
            Find<TextBox>(form, "textBoxFind").Text = "Ann";
            Find<Button>(form, "buttonFindPerson").PerformClick();

            // Only selected rows count here, so Bob and Cid must not be selected.
            Assert.Equal(new[] { "Ann 30" }, Rows(form, true));
        }
    }
}
