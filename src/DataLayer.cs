/*
 * Keeps one db4o object container open on a file, storing Person objects and reading them back
 * either all at once or through a match rule. Every call goes through the same container, so Close
 * must come last.
 */
namespace oodb_gettingstarted
{
    using com.db4o;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Collections;


    public class DataLayer
    {             
        private ObjectContainer m_DbConnection;

        public DataLayer(string DatabaseFile)
        {
            m_DbConnection = Db4o.OpenFile(DatabaseFile);
        }

        public void Save(Person person)
        {
            m_DbConnection.Set(person);
            // Committing after each Set makes every save durable on its own.
            m_DbConnection.Commit();
        }

        public IList<Person> Get()
        {
            ObjectSet os = m_DbConnection.Get(typeof(Person));
            IList<Person> people = new List<Person>();
            foreach (Person person in os)
            {
                people.Add(person);
            }
            return people;
        }

        public IList<Person> Get(Person templatePerson)
        {
            IList<Person> people = m_DbConnection.Query<Person>(delegate(Person match)
            {
                // A person matches on equal Name, or on equal Age when the template's Age is not
                // 0; for a template with Age 0, only names count.
                return (match.Name == templatePerson.Name | (templatePerson.Age != 0 & match.Age == templatePerson.Age));
            });
            return people;
        }

        public void Close()
        {            
            m_DbConnection.Close();         
        }
    }
}
