/*
 * Keeps CPS items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove CPS items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for CPSCollection.
    /// </summary>
    [Serializable]
    public class CPSCollection : System.Collections.ArrayList
    {

        public new CPS this[int index]
        {
            get
            {
                return (CPS)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public CPS Add(CPS obj)
        {
            base.Add(obj);
            // Returning the argument lets a caller create, add and keep a reference to an item in
            // one expression.
            return obj;
        }
             
        public CPS Add()
        {
            return this.Add(new CPS());
        }
        public void Insert(int index, CPS obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(CPS obj)
        {
            base.Remove(obj);
        }
    }
}
