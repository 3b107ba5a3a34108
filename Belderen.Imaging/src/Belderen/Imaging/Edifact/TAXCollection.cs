/*
 * Holds TAX items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for TAXCollection.
    /// </summary>
    [Serializable]
    public class TAXCollection : System.Collections.ArrayList
    {

        public new TAX this[int index]
        {
            get
            {
                return (TAX)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public TAX Add(TAX obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public TAX Add()
        {
            // Creates the item with its parameterless constructor, appends it and returns that
            // same instance for the caller to fill in.
            return this.Add(new TAX());
        }
        public void Insert(int index, TAX obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(TAX obj)
        {
            base.Remove(obj);
        }
    }
}
