/*
 * Keeps PAT items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove PAT items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for PATCollection.
    /// </summary>
    [Serializable]
    public class PATCollection : System.Collections.ArrayList
    {

        public new PAT this[int index]
        {
            get
            {
                return (PAT)base[index];
            }
            set
            {
                // Replaces the entry in place; an index outside 0 to Count - 1 throws
                // ArgumentOutOfRangeException.
                base[index] = value;
            }
        }

        public PAT Add(PAT obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public PAT Add()
        {
            return this.Add(new PAT());
        }
        public void Insert(int index, PAT obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(PAT obj)
        {
            base.Remove(obj);
        }
    }
}
