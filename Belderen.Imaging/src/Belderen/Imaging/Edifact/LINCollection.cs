/*
 * Wraps an ArrayList so that LIN items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for LINCollection.
    /// </summary>
    [Serializable]
    public class LINCollection : System.Collections.ArrayList
    {

        public new LIN this[int index]
        {
            get
            {
                // Throws InvalidCastException when an entry of another type was stored through the
                // inherited object-typed ArrayList methods; a null entry comes back as null.
                return (LIN)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public LIN Add(LIN obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public LIN Add()
        {
            return this.Add(new LIN());
        }
        public void Insert(int index, LIN obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(LIN obj)
        {
            base.Remove(obj);
        }
    }
}
