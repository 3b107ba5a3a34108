/*
 * Typed list of Segment objects built on CollectionBase. Add appends an item, and the indexer
 * casts each stored item back to Segment.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belderen.Imaging.Edifact 
{
    public class SegmentCollection : System.Collections.CollectionBase
    {
        public void Add(Segment segment)
        {           
            List.Add(segment);
        }

        public void Remove(int index)
        {
            // An out-of-range index is ignored without any error. The indexer, by contrast, throws
            // for the same index.
            if (index > Count - 1 || index < 0)
                return;
            List.RemoveAt(index);
        }

        public Segment this[int index]
        {
            get
            {
                return ((Segment)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
    }

}
