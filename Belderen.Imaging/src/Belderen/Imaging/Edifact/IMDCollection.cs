/*
 * Keeps IMD items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove IMD items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for IMDCollection.
    /// </summary>
    [Serializable]
    public class IMDCollection : System.Collections.ArrayList
    {

        public new IMD this[int index]
        {
            get
            {
                return (IMD)base[index];
            }
            set
            {
                // Replaces the entry in place; an index outside 0 to Count - 1 throws
                // ArgumentOutOfRangeException.
                base[index] = value;
            }
        }

        public IMD Add(IMD obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public IMD Add()
        {
            return this.Add(new IMD());
        }
        public void Insert(int index, IMD obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(IMD obj)
        {
            base.Remove(obj);
        }
    }
}
