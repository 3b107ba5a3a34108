/*
 * Holds ALI items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for ALICollection.
    /// </summary>
    [Serializable]
    public class ALICollection : System.Collections.ArrayList
    {

        public new ALI this[int index]
        {
            get
            {
                return (ALI)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public ALI Add(ALI obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public ALI Add()
        {
            // Creates the item with its parameterless constructor, appends it and returns that
            // same instance, so the caller fills it in after it is already in the list.
            return this.Add(new ALI());
        }
        public void Insert(int index, ALI obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(ALI obj)
        {
            base.Remove(obj);
        }
    }
}
