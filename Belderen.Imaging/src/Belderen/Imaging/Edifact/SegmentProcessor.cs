/*
 * Converts parsed EDIFACT segments into typed segment objects and hands each one to a callback
 * given at construction. ProcessSegments walks the array in order and keeps only segments whose
 * tag names a SegmentType member. Create maps element and component positions of each kept segment
 * onto the fields of the matching class. Numeric fields are parsed leniently, so a value that does
 * not parse leaves that field unset and the segment is still delivered. The callback receives the
 * type together with the object, so the receiver can cast by type.
 */
namespace Belderen.Imaging.Edifact
{
    using System;

    /// <summary>
    /// Turns raw segments into the typed segment classes and hands each to the delegate; segments
    /// of other types are skipped. Data elements are read in this layout (element:component):
    /// UNA  service characters
    /// UNB  Code:Version + From + To + Date:Time + MessageOrderNumber
    /// UNH  ReferenceNumber + TypeIdentifier:VersionNumber:ReleaseNumber:ControllingAgency:AssociationAssignedCode + CommonAccessReference
    /// BGM  MessageName:codeListQualifier:CodeListResponsibleAgency + MessageNumber + MessageFunction + ResponseType + Svnr + DayOfBith + BefundDatum
    /// NAD  PartyQualifier + Title + Address + SureName:FirstName:PartyName + StreetName + CityName + CountrySubEntityID + PostCodeID + CountryCoded
    /// FTX  textSubjectQualifier + textFunctionCoded + textReference:codeListQualifier:codeListResponsibleAgency + textLiteral (components joined) + languageCoded
    /// UNT  NumberOfSegments + MessageReferenceNumber
    /// </summary>
    public class SegmentProcessor
    {
        /// <summary>
        /// Receives every built segment; only the delegate constructor sets it.
        /// </summary>
        private readonly AddSegmentDelegate _addSegment;

        public SegmentProcessor()
        {
        }

        public SegmentProcessor(AddSegmentDelegate addSegment)
        {
            _addSegment = addSegment;
        }

        public void ProcessSegments(Segment[] segments)
        {
            foreach (var segment in segments)
            {
                SegmentType type;
                // IsDefined runs first because Enum.TryParse on its own also accepts numeric
                // strings, so a tag such as "7" would pass as an undefined value. IsDefined with a
                // string matches member names exactly and case-sensitively, so a tag such as "unh"
                // is skipped.
                if (Enum.IsDefined(typeof(SegmentType), segment.Tag) && Enum.TryParse(segment.Tag, out type))
                {
                    // Called once for each accepted segment, in input order; skipped segments
                    // never reach the delegate.
                    _addSegment(type, Create(type, segment));
                }
            }
        }

        private static object Create(SegmentType type, Segment s)
        {
            // Shared by all the numeric parses below; each TryParse overwrites it.
            ushort number;
            switch (type)
            {
                case SegmentType.UNA:
                    return new UNA { Replace = s[0, 0] };
                case SegmentType.UNB:
                    return new UNB { Code = s[0, 0], Version = s[0, 1], From = s[1, 0], To = s[2, 0], Date = s[3, 0], Time = s[3, 1], MessageOrderNumber = s[4, 0] };
                case SegmentType.UNH:
                    return new UNH
                    {
                        ReferenceNumber = s[0, 0], TypeIdentifier = s[1, 0], VersionNumber = s[1, 1], ReleaseNumber = s[1, 2],
                        ControllingAgency = s[1, 3], AssociationAssignedCode = s[1, 4], CommonAccessReference = s[2, 0]
                    };
                case SegmentType.BGM:
                    var bgm = new BGM
                    {
                        MessageName = s[0, 0], CodeListResponsibleAgency = s[0, 2], MessageNumber = s[1, 0], MessageFunction = s[2, 0],
                        ResponseType = s[3, 0], Svnr = s[4, 0], DayOfBith = s[5, 0], BefundDatum = s[6, 0]
                    };
                    // Only the qualifier component is numeric here. Empty text, letters or
                    // anything above 65535 leave codeListQualifier unassigned while the rest of
                    // the BGM is still returned.
                    if (ushort.TryParse(s[0, 1], out number))
                        bgm.codeListQualifier = number;
                    return bgm;
                case SegmentType.NAD:
                    return new NAD
                    {
                        PartyQualifier = s[0, 0], Title = s[1, 0], Address = s[2, 0], SureName = s[3, 0], FirstName = s[3, 1], PartyName = s[3, 2],
                        StreetName = s[4, 0], CityName = s[5, 0], CountrySubEntityID = s[6, 0], PostCodeID = s[7, 0], CountryCoded = s[8, 0]
                    };
                case SegmentType.FTX:
                    var ftx = new FTX { textSubjectQualifier = s[0, 0], textReference = s[2, 0], textLiteral = s.Joined(3) };
                    // Each coded element is parsed on its own, so one bad value does not stop the
                    // others. With "ZZZ" in element 1 and "5" in element 4, textFunctionCoded
                    // stays unassigned while languageCoded becomes 5.
                    if (ushort.TryParse(s[1, 0], out number))
                        ftx.textFunctionCoded = number;
                    if (ushort.TryParse(s[2, 1], out number))
                        ftx.codeListQualifier = number;
                    if (ushort.TryParse(s[2, 2], out number))
                        ftx.codeListResponsibleAgency = number;
                    if (ushort.TryParse(s[4, 0], out number))
                        ftx.languageCoded = number;
                    return ftx;
                default:
                    // Every type not handled above is read with the UNT layout: the count in
                    // element 0 and the reference in element 1.
                    var unt = new UNT { MessageReferenceNumber = s[1, 0] };
                    uint count;
                    // The segment count is parsed as uint, so counts above 65535 still fit.
                    if (uint.TryParse(s[0, 0], out count))
                        unt.NumberOfSegments = count;
                    return unt;
            }
        }
    }
}
