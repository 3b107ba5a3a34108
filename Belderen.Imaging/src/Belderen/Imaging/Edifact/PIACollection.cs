/*
 * Keeps PIA items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove PIA items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for PIACollection.
    /// </summary>
    [Serializable]
    public class PIACollection : System.Collections.ArrayList
    {

        public new PIA this[int index]
        {
            get
            {
                return (PIA)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public PIA Add(PIA obj)
        {
            base.Add(obj);
            // Returning the argument lets a caller create, add and keep a reference to an item in
            // one expression.
            return obj;
        }
             
        public PIA Add()
        {
            return this.Add(new PIA());
        }
        public void Insert(int index, PIA obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(PIA obj)
        {
            base.Remove(obj);
        }
    }
}
