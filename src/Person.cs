/*
 * Person holds a name fixed at construction and an age that can be changed later, which is 0 until
 * it is set.
 */
namespace oodb_gettingstarted
{
    public class Person
    {
        private string m_Name;
        private int m_Age;

        public Person(string name)
        {
            m_Name = name;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public int Age
        {
            get { return m_Age; }
            set { m_Age = value; }
        }
    }
}
