/*
 * Holds LOC items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for LOCCollection.
    /// </summary>
    [Serializable]
    public class LOCCollection : System.Collections.ArrayList
    {

        public new LOC this[int index]
        {
            get
            {
                return (LOC)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public LOC Add(LOC obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public LOC Add()
        {
            // Creates the item with its parameterless constructor, appends it and returns that
            // same instance for the caller to fill in.
            return this.Add(new LOC());
        }
        public void Insert(int index, LOC obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(LOC obj)
        {
            base.Remove(obj);
        }
    }
}
