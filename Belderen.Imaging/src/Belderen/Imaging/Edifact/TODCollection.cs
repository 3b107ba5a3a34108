/*
 * Keeps TOD items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove TOD items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for TODCollection.
    /// </summary>
    [Serializable]
    public class TODCollection : System.Collections.ArrayList
    {

        public new TOD this[int index]
        {
            get
            {
                return (TOD)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public TOD Add(TOD obj)
        {
            base.Add(obj);
            // Returning the argument lets a caller create, add and keep a reference to an item in
            // one expression.
            return obj;
        }
             
        public TOD Add()
        {
            return this.Add(new TOD());
        }
        public void Insert(int index, TOD obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(TOD obj)
        {
            base.Remove(obj);
        }
    }
}
