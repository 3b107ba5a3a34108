/*
 * Keeps RFF items in an ArrayList and adds typed members over it, so callers read, append, insert
 * and remove RFF items without casting.
 */
using System;
using Belderen.Imaging.Edifact;


namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Summary description for RFFCollection.
    /// </summary>
    [Serializable]
    public class RFFCollection : System.Collections.ArrayList
    {

        public new RFF this[int index]
        {
            get
            {
                return (RFF)base[index];
            }
            set
            {
                // Replaces the entry in place; an index outside 0 to Count - 1 throws
                // ArgumentOutOfRangeException.
                base[index] = value;
            }
        }

        public RFF Add(RFF obj)
        {
            base.Add(obj);
            return obj;
        }
             
        public RFF Add()
        {
            return this.Add(new RFF());
        }
        public void Insert(int index, RFF obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(RFF obj)
        {
            base.Remove(obj);
        }
    }
}
