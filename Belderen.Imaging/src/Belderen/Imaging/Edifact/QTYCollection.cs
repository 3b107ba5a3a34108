/*
 * Wraps an ArrayList so that QTY items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for QTYCollection.
    /// </summary>
    [Serializable]
    public class QTYCollection : System.Collections.ArrayList
    {

        public new QTY this[int index]
        {
            get
            {
                return (QTY)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public QTY Add(QTY obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public QTY Add()
        {
            return this.Add(new QTY());
        }
        public void Insert(int index, QTY obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(QTY obj)
        {
            // Removes only the first entry for which Equals matches obj; if none matches, the list
            // stays unchanged.
            base.Remove(obj);
        }
    }
}
