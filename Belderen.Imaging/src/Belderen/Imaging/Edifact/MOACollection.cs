/*
 * Wraps an ArrayList so that MOA items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for MOACollection.
    /// </summary>
    [Serializable]
    public class MOACollection : System.Collections.ArrayList
    {

        public new MOA this[int index]
        {
            get
            {
                return (MOA)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public MOA Add(MOA obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public MOA Add()
        {
            return this.Add(new MOA());
        }
        public void Insert(int index, MOA obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(MOA obj)
        {
            // Removes only the first entry for which Equals matches obj; if none matches, the list
            // stays unchanged.
            base.Remove(obj);
        }
    }
}
