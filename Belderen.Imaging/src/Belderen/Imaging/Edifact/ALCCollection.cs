/*
 * Wraps an ArrayList so that ALC items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for ALCCollection.
    /// </summary>
    [Serializable]
    public class ALCCollection : System.Collections.ArrayList
    {

        public new ALC this[int index]
        {
            get
            {
                // Throws InvalidCastException when an entry of another type was stored through the
                // inherited object-typed ArrayList methods.
                return (ALC)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public ALC Add(ALC obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public ALC Add()
        {
            return this.Add(new ALC());
        }
        public void Insert(int index, ALC obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(ALC obj)
        {
            base.Remove(obj);
        }
    }
}
