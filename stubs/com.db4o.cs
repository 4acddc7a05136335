// Replacement for the old db4o .NET API (namespace com.db4o) that src/DataLayer.cs calls:
// only those members, each handed on to db4o 8.0 (Db4objects.Db4o, Debian's libdb4o8.0-cil).
namespace com.db4o
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Db4objects.Db4o;

    public static class Db4o
    {
        public static ObjectContainer OpenFile(string databaseFile)
        {
            return new ObjectContainer(Db4oEmbedded.OpenFile(databaseFile));
        }
    }

    public class ObjectContainer
    {
        private IObjectContainer m_Container;

        internal ObjectContainer(IObjectContainer container)
        {
            m_Container = container;
        }

        public void Set(object obj)
        {
            m_Container.Store(obj);
        }

        public void Commit()
        {
            m_Container.Commit();
        }

        public ObjectSet Get(object template)
        {
            return new ObjectSet(m_Container.QueryByExample(template));
        }

        public IList<T> Query<T>(Predicate<T> match)
        {
            return m_Container.Query<T>(match);
        }

        public void Close()
        {
            m_Container.Close();
        }
    }

    public class ObjectSet
    {
        private IObjectSet m_Set;

        internal ObjectSet(IObjectSet set)
        {
            m_Set = set;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Set.GetEnumerator();
        }
    }
}
