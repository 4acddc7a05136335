/*
 * Shows stored Person records in a grid and lets the user add new ones or highlight existing ones
 * by name. One DataLayer opened on testdb.yap serves the form: Load fills the grid, Save stores
 * and appends a row, Find selects matching rows, and FormClosing closes the database.
 */
namespace oodb_gettingstarted
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public class frmPerson : Form
    {
        private DataLayer m_DataLayer = new DataLayer("testdb.yap");
        private IContainer components;
        private DataGridViewTextBoxColumn PersonName;
        private DataGridViewTextBoxColumn Age;
        private TextBox nameTextBox;
        private TextBox ageTextBox;
        private DataGridView peopleGrid;
        private Label labelName;
        private Label labelAge;
        private Button buttonSave;
        private GroupBox groupBoxEntry;
        private GroupBox groupBoxFind;
        private Button buttonFindPerson;
        private TextBox textBoxFind;

        public frmPerson()
        {
            this.InitializeComponent();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            int age = 0;
            // Empty text keeps age 0; text like "abc" shows a message and saves nothing.
            if (ageTextBox.Text.Length > 0 && !Int32.TryParse(ageTextBox.Text, out age))
            {
                MessageBox.Show("Age must be a whole number.", this.Text);
                return;
            }
            Person person = new Person(nameTextBox.Text);
            person.Age = age;
            m_DataLayer.Save(person);
            // The grid is updated directly rather than reloaded from the database.
            AddPerson(person);

            this.nameTextBox.Text = this.ageTextBox.Text = null;
        }

        private void AddPerson(Person p)
        {
            // Cells are addressed by the column Names set in InitializeComponent.
            int i = this.peopleGrid.Rows.Add();
            this.peopleGrid.Rows[i].Cells["PersonName"].Value = p.Name;
            this.peopleGrid.Rows[i].Cells["Age"].Value = p.Age;
        }

        private void frmPerson_Load(object sender, EventArgs e)
        {
            foreach (Person person in m_DataLayer.Get())
            {
                AddPerson(person);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmPerson_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The container stays open for the form's whole life and is closed here.
            this.m_DataLayer.Close();
        }

        private void buttonFindPerson_Click(object sender, EventArgs e)
        {        
            // Only the search text goes into the template.
            IList<Person> foundPeople = m_DataLayer.Get(new Person(this.textBoxFind.Text));
            // Clearing first means only the current search's matches stay highlighted.
            this.peopleGrid.ClearSelection();
            foreach (Person currentPerson in foundPeople)
            {
                // Every row with a found person's name is selected, so duplicate names all light
                // up.
                foreach (DataGridViewRow currentRow in this.peopleGrid.Rows)
                {
                    // The grid's empty new row has a null name cell, hence the check.
                    if (currentRow.Cells["PersonName"].Value != null && currentRow.Cells["PersonName"].Value.Equals(currentPerson.Name))
                    {
                        currentRow.Selected = currentRow.Cells["PersonName"].Selected = true;
                    }
                }
            }
        }      

        private void InitializeComponent()
        {
            this.nameTextBox = new TextBox();
            this.ageTextBox = new TextBox();
            this.peopleGrid = new DataGridView();
            this.labelName = new Label();
            this.labelAge = new Label();
            this.buttonSave = new Button();
            this.groupBoxEntry = new GroupBox();
            this.groupBoxFind = new GroupBox();
            this.buttonFindPerson = new Button();
            this.textBoxFind = new TextBox();
            this.PersonName = new DataGridViewTextBoxColumn();
            this.Age = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.peopleGrid).BeginInit();
            this.groupBoxEntry.SuspendLayout();
            this.groupBoxFind.SuspendLayout();
            base.SuspendLayout();
            
            this.nameTextBox.Location = new Point(0x30, 0x1c);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(0xd7, 20);
            this.nameTextBox.TabIndex = 1;
            
            this.ageTextBox.Location = new Point(0x30, 0x36);
            this.ageTextBox.Name = "ageTextBox";
            this.ageTextBox.Size = new Size(0x87, 20);
            this.ageTextBox.TabIndex = 3;
            
            this.peopleGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.peopleGrid.Columns.AddRange(new DataGridViewColumn[] { this.PersonName, this.Age });
            this.peopleGrid.Dock = DockStyle.Top;
            this.peopleGrid.Location = new Point(0, 0);
            this.peopleGrid.Name = "peopleGrid";
            this.peopleGrid.Size = new Size(0x23d, 150);
            this.peopleGrid.TabIndex = 0;
            
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(7, 0x1f);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(0x23, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            
            this.labelAge.AutoSize = true;
            this.labelAge.Location = new Point(0x10, 0x39);
            this.labelAge.Name = "labelAge";
            this.labelAge.Size = new Size(0x1a, 13);
            this.labelAge.TabIndex = 2;
            this.labelAge.Text = "Age";
            
            this.buttonSave.Location = new Point(0xbd, 0x36);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(0x4a, 0x16);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            
            this.groupBoxEntry.Controls.Add(this.ageTextBox);
            this.groupBoxEntry.Controls.Add(this.labelAge);
            this.groupBoxEntry.Controls.Add(this.buttonSave);
            this.groupBoxEntry.Controls.Add(this.labelName);
            this.groupBoxEntry.Controls.Add(this.nameTextBox);
            this.groupBoxEntry.Location = new Point(12, 0x9c);
            this.groupBoxEntry.Name = "groupBoxEntry";
            this.groupBoxEntry.Size = new Size(0x10d, 0x69);
            this.groupBoxEntry.TabIndex = 1;
            this.groupBoxEntry.TabStop = false;
            this.groupBoxEntry.Text = "Entry";
            
            this.groupBoxFind.Controls.Add(this.buttonFindPerson);
            this.groupBoxFind.Controls.Add(this.textBoxFind);
            this.groupBoxFind.Location = new Point(0x11f, 0x9c);
            this.groupBoxFind.Name = "groupBoxFind";
            this.groupBoxFind.Size = new Size(0x110, 0x69);
            this.groupBoxFind.TabIndex = 2;
            this.groupBoxFind.TabStop = false;
            this.groupBoxFind.Text = "Find";
            
            this.buttonFindPerson.Location = new Point(0xc0, 0x39);
            this.buttonFindPerson.Name = "buttonFindPerson";
            this.buttonFindPerson.Size = new Size(0x4a, 0x16);
            this.buttonFindPerson.TabIndex = 1;
            this.buttonFindPerson.Text = "Find Person";
            this.buttonFindPerson.UseVisualStyleBackColor = true;
            this.buttonFindPerson.Click += new EventHandler(this.buttonFindPerson_Click);
            
            this.textBoxFind.Location = new Point(4, 0x1f);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new Size(0x106, 20);
            this.textBoxFind.TabIndex = 0;
            
            this.PersonName.HeaderText = "Name";
            this.PersonName.Name = "PersonName";
            this.PersonName.Width = 200;
            this.Age.HeaderText = "Age";
            this.Age.Name = "Age";
            
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x23d, 0x111);
            base.Controls.Add(this.groupBoxFind);
            base.Controls.Add(this.groupBoxEntry);
            base.Controls.Add(this.peopleGrid);
            base.Name = "frmPerson";
            this.Text = "Getting Started With Object Databases";
            base.FormClosing += new FormClosingEventHandler(this.frmPerson_FormClosing);
            base.Load += new EventHandler(this.frmPerson_Load);
            ((ISupportInitialize)this.peopleGrid).EndInit();
            this.groupBoxEntry.ResumeLayout(false);
            this.groupBoxEntry.PerformLayout();
            this.groupBoxFind.ResumeLayout(false);
            this.groupBoxFind.PerformLayout();
            base.ResumeLayout(false);
        }
    }

}
