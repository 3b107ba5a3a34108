/*
 * Holds FTX items in an ArrayList, with a typed indexer and typed Add, Insert and Remove over the
 * base list.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for FTXCollection.
    /// </summary>
    [Serializable]
    public class FTXCollection : System.Collections.ArrayList
    {

        public new FTX this[int index]
        {
            get
            {
                return (FTX)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public FTX Add(FTX obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public FTX Add()
        {
            return this.Add(new FTX());
        }
        public void Insert(int index, FTX obj)
        {
            // Items at index and after move up one place; an index above Count throws
            // ArgumentOutOfRangeException.
            base.Insert(index, obj);
        }

        public void Remove(FTX obj)
        {
            base.Remove(obj);
        }
    }
}
