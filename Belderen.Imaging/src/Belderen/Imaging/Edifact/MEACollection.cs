/*
 * Keeps MEA items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove MEA items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for MEACollection.
    /// </summary>
    [Serializable]
    public class MEACollection : System.Collections.ArrayList
    {

        public new MEA this[int index]
        {
            get
            {
                return (MEA)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public MEA Add(MEA obj)
        {
            base.Add(obj);
            // Returning the argument lets a caller create, add and keep a reference to an item in
            // one expression.
            return obj;
        }
             
        public MEA Add()
        {
            return this.Add(new MEA());
        }
        public void Insert(int index, MEA obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(MEA obj)
        {
            base.Remove(obj);
        }
    }
}
