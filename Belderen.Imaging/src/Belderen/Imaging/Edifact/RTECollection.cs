/*
 * Wraps an ArrayList so that RTE items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for RTECollection.
    /// </summary>
    [Serializable]
    public class RTECollection : System.Collections.ArrayList
    {

        public new RTE this[int index]
        {
            get
            {
                // Throws InvalidCastException when an entry of another type was stored through the
                // inherited object-typed ArrayList methods; a null entry comes back as null.
                return (RTE)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public RTE Add(RTE obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public RTE Add()
        {
            return this.Add(new RTE());
        }
        public void Insert(int index, RTE obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(RTE obj)
        {
            base.Remove(obj);
        }
    }
}
