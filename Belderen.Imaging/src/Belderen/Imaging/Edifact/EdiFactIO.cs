namespace Belderen.Imaging.Edifact
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Recognises and reads EDIFACT interchanges (ISO 8859-1 text, as syntax level UNOC has it).
    /// </summary>
    public class EdiFactIO
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// True when the file starts with a service string advice (UNA) or an interchange header
        /// (UNB). Only the first three bytes are read.
        /// </summary>
        public static bool IsEdifact(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var head = new byte[3];
                var start = stream.Read(head, 0, 3) == 3 ? Encoding.ASCII.GetString(head) : string.Empty;
                return start == "UNA" || start == "UNB";
            }
        }

        public static KAVMEDRPT ReadMedRpt(string fileName)
        {
            var segments = Split(File.ReadAllText(fileName, Latin1)).ToArray();
            var message = new KAVMEDRPT();
            message.PopulateMessage(ref segments);
            return message;
        }

        /// <summary>
        /// Splits the text into segments using the separators of its UNA, or the defaults
        /// (' + : ?). Line breaks between segments are ignored.
        /// </summary>
        private static List<Segment> Split(string text)
        {
            char component = ':', element = '+', release = '?', terminator = '\'';
            var segments = new List<Segment>();
            int i = 0;
            if (text.StartsWith("UNA") && text.Length >= 9)
            {
                component = text[3];
                element = text[4];
                release = text[6];
                terminator = text[8];
                segments.Add(new Segment("UNA", new List<List<string>> { new List<string> { text.Substring(3, 6) } }));
                i = 9;
            }

            var elements = new List<List<string>> { new List<string>() };
            var current = new StringBuilder();
            for (; i < text.Length; i++)
            {
                var c = text[i];
                if (c == release && i + 1 < text.Length)
                    current.Append(text[++i]);
                else if (c == component || c == element || c == terminator)
                {
                    elements[elements.Count - 1].Add(current.ToString());
                    current.Length = 0;
                    if (c == element)
                        elements.Add(new List<string>());
                    else if (c == terminator)
                    {
                        var tag = elements[0][0];
                        elements.RemoveAt(0);
                        segments.Add(new Segment(tag, elements));
                        elements = new List<List<string>> { new List<string>() };
                    }
                }
                else if (c != '\r' && c != '\n')
                    current.Append(c);
            }
            return segments;
        }
    }
}
