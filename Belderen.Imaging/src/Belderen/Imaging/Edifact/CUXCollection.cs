/*
 * Wraps an ArrayList so that CUX items can be read, appended, inserted and removed through typed
 * members instead of object casts.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for CUXCollection.
    /// </summary>
    [Serializable]
    public class CUXCollection : System.Collections.ArrayList
    {

        public new CUX this[int index]
        {
            get
            {
                return (CUX)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public CUX Add(CUX obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public CUX Add()
        {
            return this.Add(new CUX());
        }
        public void Insert(int index, CUX obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(CUX obj)
        {
            // Removes only the first entry for which Equals matches obj; if none matches, the list
            // stays unchanged.
            base.Remove(obj);
        }
    }
}
