namespace Belderen.Imaging.Edifact
{
    using System.Collections.Generic;

    /// <summary>
    /// Marks a class that holds one whole EDIFACT message.
    /// </summary>
    public interface IMessage
    {
    }

    /// <summary>
    /// The segment tags a message class can take.
    /// </summary>
    public enum SegmentType
    {
        UNA,
        UNB,
        UNH,
        BGM,
        NAD,
        FTX,
        UNT
    }

    /// <summary>
    /// Receives one typed segment (UNB, BGM, FTX, ...) built from a raw segment.
    /// </summary>
    public delegate void AddSegmentDelegate(SegmentType type, object obj);

    /// <summary>
    /// One raw segment: its tag and its data elements, each split into components, with release
    /// characters already removed.
    /// </summary>
    public class Segment
    {
        private readonly List<List<string>> _elements;

        public Segment(string tag, List<List<string>> elements)
        {
            Tag = tag;
            _elements = elements;
        }

        public string Tag { get; private set; }

        /// <summary>
        /// Component of a data element (both counted from 0 after the tag); null when the segment
        /// does not have it or it is empty.
        /// </summary>
        public string this[int element, int component]
        {
            get
            {
                if (element >= _elements.Count || component >= _elements[element].Count)
                    return null;
                var value = _elements[element][component];
                return value.Length == 0 ? null : value;
            }
        }

        /// <summary>
        /// All components of a data element joined without a separator.
        /// </summary>
        public string Joined(int element)
        {
            return element < _elements.Count ? string.Concat(_elements[element].ToArray()) : null;
        }
    }
}
