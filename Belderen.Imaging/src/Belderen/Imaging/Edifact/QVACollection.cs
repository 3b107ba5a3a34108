/*
 * Holds QVA items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for QVACollection.
    /// </summary>
    [Serializable]
    public class QVACollection : System.Collections.ArrayList
    {

        public new QVA this[int index]
        {
            get
            {
                return (QVA)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public QVA Add(QVA obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public QVA Add()
        {
            return this.Add(new QVA());
        }
        public void Insert(int index, QVA obj)
        {
            // Items at index and after move up one place; an index above Count throws
            // ArgumentOutOfRangeException.
            base.Insert(index, obj);
        }

        public void Remove(QVA obj)
        {
            base.Remove(obj);
        }
    }
}
