/*
 * Wraps an ArrayList so that PCD items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for PCDCollection.
    /// </summary>
    [Serializable]
    public class PCDCollection : System.Collections.ArrayList
    {

        public new PCD this[int index]
        {
            get
            {
                // Throws InvalidCastException when an entry of another type was stored through the
                // inherited object-typed ArrayList methods; a null entry comes back as null.
                return (PCD)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public PCD Add(PCD obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public PCD Add()
        {
            return this.Add(new PCD());
        }
        public void Insert(int index, PCD obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(PCD obj)
        {
            base.Remove(obj);
        }
    }
}
