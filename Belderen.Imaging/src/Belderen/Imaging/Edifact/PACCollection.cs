/*
 * Holds PAC items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for PACCollection.
    /// </summary>
    [Serializable]
    public class PACCollection : System.Collections.ArrayList
    {

        public new PAC this[int index]
        {
            get
            {
                return (PAC)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public PAC Add(PAC obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public PAC Add()
        {
            return this.Add(new PAC());
        }
        public void Insert(int index, PAC obj)
        {
            // Items at index and after move up one place; an index above Count throws
            // ArgumentOutOfRangeException.
            base.Insert(index, obj);
        }

        public void Remove(PAC obj)
        {
            base.Remove(obj);
        }
    }
}
