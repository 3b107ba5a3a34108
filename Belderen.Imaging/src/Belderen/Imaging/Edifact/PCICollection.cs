/*
 * Holds PCI items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for PCICollection.
    /// </summary>
    [Serializable]
    public class PCICollection : System.Collections.ArrayList
    {

        public new PCI this[int index]
        {
            get
            {
                return (PCI)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public PCI Add(PCI obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public PCI Add()
        {
            // Creates the item with its parameterless constructor, appends it and returns that
            // same instance for the caller to fill in.
            return this.Add(new PCI());
        }
        public void Insert(int index, PCI obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(PCI obj)
        {
            base.Remove(obj);
        }
    }
}
