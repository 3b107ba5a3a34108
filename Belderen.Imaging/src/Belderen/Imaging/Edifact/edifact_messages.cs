/*
 * Defines eight plain data classes named after EDIFACT segment tags, which XmlSerializer maps to
 * XML elements whose values all travel as attributes in one namespace. In each class the public
 * double-underscore or single-underscore fields carry the XmlAttribute mappings and are what the
 * serializer reads and writes. The same-named properties are marked XmlIgnore and only wrap those
 * fields. For some value-type and string fields a companion public bool ending in Specified tells
 * XmlSerializer whether to emit the attribute, and the property setters switch it on. The classes
 * share no state and never reference each other, so the only ordering rule is to set values before
 * serializing.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// Carries ten attribute values for one element. Four of them (ReferenceNumber and the three
    /// byte fields) are optional through Specified flags, and the other six strings are written
    /// whenever they are non-null.
    /// </summary>
    [Serializable]
    [XmlRoot]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "UNH")]
    public class UNH
    {
        /// <summary>
        /// XmlSerializer works on this public field, not on the ReferenceNumber property below, so
        /// a value assigned here directly is what gets written.
        /// </summary>
        [XmlAttribute(AttributeName = "ReferenceNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceNumber;

        /// <summary>
        /// XmlSerializer pairs this flag with __referenceNumber by name. When false the attribute
        /// is left out even if the string is set, and reading XML that contains the attribute sets
        /// it to true. Assigning the field directly leaves the flag false, so set both or use the
        /// property.
        /// </summary>
        [XmlIgnore()]
        public bool __referenceNumberSpecified;

        /// <summary>
        /// This field has no Specified companion, so the attribute appears exactly when the string
        /// is non-null. The other UNH strings without flags follow the same rule.
        /// </summary>
        [XmlAttribute(AttributeName = "TypeIdentifier", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __typeIdentifier;

        [XmlAttribute(AttributeName = "VersionNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __versionNumber;

        [XmlAttribute(AttributeName = "ReleaseNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __releaseNumber;

        [XmlAttribute(AttributeName = "ControllingAgency", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __controllingAgency;

        [XmlAttribute(AttributeName = "AssociationAssignedCode", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __associationAssignedCode;

        [XmlAttribute(AttributeName = "CommonAccessReference", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __commonAccessReference;

        /// <summary>
        /// A byte can never be null, so the companion flag is the only way to tell "unset" from an
        /// explicit 0. Values outside 0–255 in incoming XML make deserialization fail.
        /// </summary>
        [XmlAttribute(AttributeName = "statusOfTransfer", DataType = "unsignedByte", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __statusOfTransfer;

        /// <summary>
        /// False by default, so a fresh UNH writes no statusOfTransfer attribute at all, not
        /// statusOfTransfer="0".
        /// </summary>
        [XmlIgnore()]
        public bool __statusOfTransferSpecified;

        [XmlAttribute(AttributeName = "sequenceOfTransfers", DataType = "unsignedByte", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __sequenceOfTransfers;

        [XmlIgnore()]
        public bool __sequenceOfTransfersSpecified;

        [XmlAttribute(AttributeName = "firstLastSequenceTransferIndication", DataType = "unsignedByte", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __firstLastSequenceTransferIndication;

        [XmlIgnore()]
        public bool __firstLastSequenceTransferIndicationSpecified;

        /// <summary>
        /// The setter also marks the value as specified, which is why callers should prefer it over
        /// the raw field. The getter ignores the flag and returns null when nothing was set.
        /// </summary>
        [XmlIgnore()]
        public string ReferenceNumber
        {
            get
            {
                return __referenceNumber;
            }
            set
            {
                __referenceNumber = value;
                __referenceNumberSpecified = true;
            }
        }

        /// <summary>
        /// Plain pass-through with no flag to maintain; assigning null is enough to drop the
        /// attribute from the output.
        /// </summary>
        [XmlIgnore()]
        public string TypeIdentifier
        {
            get
            {
                return __typeIdentifier;
            }
            set
            {
                __typeIdentifier = value;
            }
        }

        [XmlIgnore()]
        public string VersionNumber
        {
            get
            {
                return __versionNumber;
            }
            set
            {
                __versionNumber = value;
            }
        }

        [XmlIgnore()]
        public string ReleaseNumber
        {
            get
            {
                return __releaseNumber;
            }
            set
            {
                __releaseNumber = value;
            }
        }

        [XmlIgnore()]
        public string ControllingAgency
        {
            get
            {
                return __controllingAgency;
            }
            set
            {
                __controllingAgency = value;
            }
        }

        [XmlIgnore()]
        public string AssociationAssignedCode
        {
            get
            {
                return __associationAssignedCode;
            }
            set
            {
                __associationAssignedCode = value;
            }
        }

        [XmlIgnore()]
        public string CommonAccessReference
        {
            get
            {
                return __commonAccessReference;
            }
            set
            {
                __commonAccessReference = value;
            }
        }

        /// <summary>
        /// Any assignment through this setter, including 0, turns the flag on. For example,
        /// statusOfTransfer = 0 makes the output carry statusOfTransfer="0". To drop the attribute
        /// again, the caller must set __statusOfTransferSpecified back to false, because this
        /// property gives no way to unset it.
        /// </summary>
        [XmlIgnore()]
        public byte statusOfTransfer
        {
            get
            {
                return __statusOfTransfer;
            }
            set
            {
                __statusOfTransfer = value;
                __statusOfTransferSpecified = true;
            }
        }

        /// <summary>
        /// Same pattern as statusOfTransfer: assigning here always makes the attribute appear in
        /// the output.
        /// </summary>
        [XmlIgnore()]
        public byte sequenceOfTransfers
        {
            get
            {
                return __sequenceOfTransfers;
            }
            set
            {
                __sequenceOfTransfers = value;
                __sequenceOfTransfersSpecified = true;
            }
        }

        [XmlIgnore()]
        public byte firstLastSequenceTransferIndication
        {
            get
            {
                return __firstLastSequenceTransferIndication;
            }
            set
            {
                __firstLastSequenceTransferIndication = value;
                __firstLastSequenceTransferIndicationSpecified = true;
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Fields start as null, 0 and
        /// false, so a new instance serializes with no attributes until values are set.
        /// </summary>
        public UNH() { }
    }

    /// <summary>
    /// Carries nine attribute values. Only MessageName, the SureName-mapped qualifier and
    /// CodeListResponsibleAgency are gated by Specified flags; the other strings appear whenever
    /// they are non-null.
    /// </summary>
    [Serializable]
    [XmlRoot]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "BGM")]
    public class BGM
    {
        [XmlAttribute(AttributeName = "MessageName", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __messageName;

        [XmlIgnore()]
        public bool __messageNameSpecified;

        /// <summary>
        /// The XML attribute for this ushort is named SureName although the field and property say
        /// codeListQualifier, so code or schemas reading the XML must look for SureName. The
        /// Specified pairing goes by the field name, not the attribute name.
        /// </summary>
        [XmlAttribute(AttributeName = "SureName", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __codeListQualifier;

        [XmlIgnore()]
        public bool __codeListQualifierSpecified;

        /// <summary>
        /// This is a string, unlike the FTX member of the same attribute name, which is a ushort.
        /// Here it is emitted only when it is non-null and its flag is true.
        /// </summary>
        [XmlAttribute(AttributeName = "CodeListResponsibleAgency", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __codeListResponsibleAgency;


        [XmlIgnore()]
        public bool __codeListResponsibleAgencySpecified;

        [XmlAttribute(AttributeName = "MessageNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __messageNumber;

        [XmlAttribute(AttributeName = "MessageFunction", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __messageFunction;

        [XmlAttribute(AttributeName = "ResponseType", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __responseType;

        /// <summary>
        /// The three fields from here use a single leading underscore and have no Specified
        /// companions. A flag added later would have to be named after the field, for example
        /// _dayOfBithSpecified, for XmlSerializer to pick it up.
        /// </summary>
        [XmlAttribute(AttributeName = "DayOfBith", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string _dayOfBith;

        [XmlAttribute(AttributeName = "Svnr", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string _svnr;

        [XmlAttribute(AttributeName = "BefundDatum", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string _befundDatum;

        [XmlIgnore()]
        public string MessageName
        {
            get
            {
                return __messageName;
            }
            set
            {
                __messageName = value;
                __messageNameSpecified = true;
            }
        }
	
        /// <summary>
        /// Accepts 0–65535. Assigning any value, 0 included, marks it specified, so SureName="0" is
        /// then written.
        /// </summary>
        [XmlIgnore()]
        public ushort codeListQualifier
        {
            get
            {
                return __codeListQualifier;
            }
            set
            {
                __codeListQualifier = value;
                __codeListQualifierSpecified = true;
            }
        }

        /// <summary>
        /// The setter marks the attribute specified even when value is null. XmlSerializer still
        /// omits a null string attribute, so null stays absent from the output.
        /// </summary>
        [XmlIgnore()]
        public string CodeListResponsibleAgency
        {
            get
            {
                return __codeListResponsibleAgency;
            }
            set
            {
                __codeListResponsibleAgency = value;
                __codeListResponsibleAgencySpecified = true;
            }
        }

        [XmlIgnore()]
        public string MessageNumber
        {
            get
            {
                return __messageNumber;
            }
            set
            {
                __messageNumber = value;
            }
        }
	
        [XmlIgnore()]
        public string MessageFunction
        {
            get
            {
                return __messageFunction;
            }
            set
            {
                __messageFunction = value;
            }
        }

        [XmlIgnore()]
        public string ResponseType
        {
            get
            {
                return __responseType;
            }
            set
            {
                __responseType = value;
            }
        }

        /// <summary>
        /// Plain wrapper with no flag; the attribute is written whenever the string is non-null.
        /// </summary>
        [XmlIgnore()]
        public string DayOfBith
        {
            get
            {
                return _dayOfBith;
            }
            set
            {
                _dayOfBith = value;
            }
        }

        [XmlIgnore()]
        public string Svnr
        {
            get
            {
                return _svnr;
            }
            set
            {
                _svnr = value;
            }
        }

        [XmlIgnore()]
        public string BefundDatum
        {
            get
            {
                return _befundDatum;
            }
            set
            {
                _befundDatum = value;
            }
        }

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; nothing is set, so an empty element
        /// results.
        /// </summary>
        public BGM() { }
    }

    /// <summary>
    /// Carries three values. The qualifier string and the ushort format qualifier are optional via
    /// flags, and dateTimePeriod is a plain string written whenever it is non-null.
    /// </summary>
    [Serializable()]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "DTM")]
    [XmlRoot()]
    public class DTM
    {
        [XmlAttribute(AttributeName = "DateTimePeriodQualifier", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dateTimePeriodQualifier;

        [XmlIgnore()]
        public bool __dateTimePeriodQualifierSpecified;

        /// <summary>
        /// The XML attribute name starts with a lowercase letter, unlike its siblings. XML names
        /// are case-sensitive, so incoming data must match dateTimePeriod exactly.
        /// </summary>
        [XmlAttribute(AttributeName = "dateTimePeriod", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dateTimePeriod;

        /// <summary>
        /// Parsed as unsignedShort, so incoming text must be an integer from 0 to 65535 or
        /// deserialization fails.
        /// </summary>
        [XmlAttribute(AttributeName = "DateTimePeriodFormatQualifier", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __dateTimePeriodFormatQualifier;

        [XmlIgnore()]
        public bool __dateTimePeriodFormatQualifierSpecified;

        [XmlIgnore()]
        public string DateTimePeriodQualifier
        {
            get
            {
                return __dateTimePeriodQualifier;
            }
            set
            {
                __dateTimePeriodQualifier = value;
                __dateTimePeriodQualifierSpecified = true;
            }
        }

        [XmlIgnore()]
        public string dateTimePeriod
        {
            get
            {
                return __dateTimePeriod;
            }
            set
            {
                __dateTimePeriod = value;
            }
        }

        /// <summary>
        /// The setter turns the flag on, so assigning 0 writes DateTimePeriodFormatQualifier="0"
        /// rather than omitting it.
        /// </summary>
        [XmlIgnore()]
        public ushort DateTimePeriodFormatQualifier
        {
            get
            {
                return __dateTimePeriodFormatQualifier;
            }
            set
            {
                __dateTimePeriodFormatQualifier = value;
                __dateTimePeriodFormatQualifierSpecified = true;
            }
        }

        /// <summary>
        /// Required by XmlSerializer; all three attributes start absent.
        /// </summary>
        public DTM() { }

    }

    /// <summary>
    /// Holds one optional byte, failCode, and adds a copy constructor on top of the usual pattern.
    /// </summary>
    [Serializable]
    [XmlRoot]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "ERC")]
    public class ERC
    {
        /// <summary>
        /// EditorBrowsable(Advanced) hides this raw field from IntelliSense when advanced members
        /// are filtered out, steering callers to the property. XmlSerializer is unaffected and
        /// still maps the field.
        /// </summary>
        [XmlAttribute(AttributeName = "failCode", DataType = "unsignedByte", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public byte __failCode;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlIgnore()]
        public bool __failCodeSpecified;

        /// <summary>
        /// As with the other setters, assigning here sets __failCodeSpecified, so even 0 is written
        /// as failCode="0".
        /// </summary>
        [XmlIgnore()]
        public byte failCode
        {
            get
            {
                return __failCode;
            }
            set
            {
                __failCode = value;
                __failCodeSpecified = true;
            }
        }
        public ERC() { }

       /// <summary>
       /// Copies through the failCode property, so the copy's flag is always true whatever the
       /// source's flag was. For example, copying a new ERC() yields an object that writes
       /// failCode="0" while the source writes nothing. A null argument throws
       /// NullReferenceException.
       /// </summary>
       public ERC(ERC ercObject)
        {
            failCode = ercObject.failCode;
        }
    }

    /// <summary>
    /// Carries eight attribute values. The five ushort members each have a Specified flag, while
    /// the three strings (textSubjectQualifier, textReference, textLiteral) are written whenever
    /// they are non-null.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "FTX")]
    [XmlRoot()]
    public class FTX
    {
        [XmlAttribute(AttributeName = "textSubjectQualifier", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __textSubjectQualifier;

        /// <summary>
        /// Parsed as unsignedShort, so incoming text must be a whole number from 0 to 65535.
        /// </summary>
        [XmlAttribute(AttributeName = "textFunctionCoded", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __textFunctionCoded;

        [XmlIgnore()]
        public bool __textFunctionCodedSpecified;

        [XmlAttribute(AttributeName = "textReference", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __textReference;

        [XmlAttribute(AttributeName = "freeTextCoded", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __freeTextCoded;

        [XmlIgnore()]
        public bool __freeTextCodedSpecified;

        /// <summary>
        /// Mapped to the attribute name SureName, exactly as in BGM, so this element's XML exposes
        /// the qualifier under that name rather than codeListQualifier.
        /// </summary>
        [XmlAttribute(AttributeName = "SureName", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __codeListQualifier;

        [XmlIgnore()]
        public bool __codeListQualifierSpecified;

        /// <summary>
        /// Here the CodeListResponsibleAgency attribute is numeric. An incoming value that is not
        /// an integer from 0 to 65535 makes XmlSerializer throw InvalidOperationException, whereas
        /// BGM accepts any text under the same attribute name.
        /// </summary>
        [XmlAttribute(AttributeName = "CodeListResponsibleAgency", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __codeListResponsibleAgency;

        [XmlIgnore()]
        public bool __codeListResponsibleAgencySpecified;

        /// <summary>
        /// Free text stored as a string with no flag; null omits it, and an empty string is written
        /// as an empty attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "textLiteral", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __textLiteral;

        [XmlAttribute(AttributeName = "languageCoded", DataType = "unsignedShort", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __languageCoded;

        [XmlIgnore()]
        public bool __languageCodedSpecified;

        [XmlIgnore()]
        public string textSubjectQualifier
        {
            get
            {
                return __textSubjectQualifier;
            }
            set
            {
                __textSubjectQualifier = value;
            }
        }
    
        /// <summary>
        /// The setter marks the value specified, so any assigned number, including 0, appears in
        /// the output.
        /// </summary>
        [XmlIgnore()]
        public ushort textFunctionCoded
        {
            get
            {
                return __textFunctionCoded;
            }
            set
            {
                __textFunctionCoded = value;
                __textFunctionCodedSpecified = true;
            }
        }
    
        [XmlIgnore()]
        public string textReference
        {
            get
            {
                return __textReference;
            }
            set
            {
                __textReference = value;
            }
        }

        [XmlIgnore()]
        public ushort freeTextCoded
        {
            get
            {
                return __freeTextCoded;
            }
            set
            {
                __freeTextCoded = value;
                __freeTextCodedSpecified = true;
            }
        }
    
        [XmlIgnore()]
        public ushort codeListQualifier
        {
            get
            {
                return __codeListQualifier;
            }
            set
            {
                __codeListQualifier = value;
                __codeListQualifierSpecified = true;
            }
        }


        [XmlIgnore()]
        public ushort codeListResponsibleAgency
        {
            get
            {
                return __codeListResponsibleAgency;
            }
            set
            {
                __codeListResponsibleAgency = value;
                __codeListResponsibleAgencySpecified = true;
            }
        }
    
        [XmlIgnore()]
        public string textLiteral
        {
            get
            {
                return __textLiteral;
            }
            set
            {
                __textLiteral = value;
            }
        }

        /// <summary>
        /// Same gating as the other ushort properties: once assigned, languageCoded is always
        /// written until __languageCodedSpecified is reset by hand.
        /// </summary>
        [XmlIgnore()]
        public ushort languageCoded
        {
            get
            {
                return __languageCoded;
            }
            set
            {
                __languageCoded = value;
                __languageCodedSpecified = true;
            }
        }
        /// <summary>
        /// Required by XmlSerializer; every numeric attribute starts unspecified, so none is
        /// emitted.
        /// </summary>
        public FTX() { }
    }

    /// <summary>
    /// Carries four string values and has no Specified flags, so each attribute's presence depends
    /// only on whether its string is null.
    /// </summary>
    [Serializable]
    [XmlRoot]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "RFF")]
    public class RFF
    {
        [XmlAttribute(AttributeName = "referenceQualifier", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceQualifier;

        /// <summary>
        /// The XML attribute is ReferenceNumber with a capital R, while the property below is
        /// referenceNumber in lowercase. Serialized XML uses the attribute spelling.
        /// </summary>
        [XmlAttribute(AttributeName = "ReferenceNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceNumber;

        /// <summary>
        /// Kept as text rather than a number, so any content, including leading zeros, round-trips
        /// unchanged.
        /// </summary>
        [XmlAttribute(AttributeName = "lineNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __lineNumber;

        [XmlAttribute(AttributeName = "referenceVersionNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceVersionNumber;

        [XmlIgnore()]
        public string referenceQualifier
        {
            get
            {
                return __referenceQualifier;
            }
            set
            {
                __referenceQualifier = value;
            }
        }

        [XmlIgnore()]
        public string referenceNumber
        {
            get
            {
                return __referenceNumber;
            }
            set
            {
                __referenceNumber = value;
            }
        }

        [XmlIgnore()]
        public string lineNumber
        {
            get
            {
                return __lineNumber;
            }
            set
            {
                __lineNumber = value;
            }
        }

        [XmlIgnore()]
        public string referenceVersionNumber
        {
            get
            {
                return __referenceVersionNumber;
            }
            set
            {
                __referenceVersionNumber = value;
            }
        }

        public RFF() { }
    }

    /// <summary>
    /// Pairs a plain string qualifier with an optional unsigned 64-bit account number gated by a
    /// Specified flag.
    /// </summary>
    [Serializable]
    [XmlRoot]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "FII")]
    public class FII
    {
        [XmlAttribute(AttributeName = "PartyQualifier", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __partyQualifier;

        /// <summary>
        /// Parsed as unsignedLong, so values run from 0 to 18446744073709551615 and anything
        /// negative or larger fails deserialization. Because it is numeric, leading zeros are lost
        /// on a round trip: accountNumber="007" is read as 7 and written back as "7".
        /// </summary>
        [XmlAttribute(AttributeName = "accountNumber", DataType = "unsignedLong", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ulong __accountNumber;

        [XmlIgnore()]
        public bool __accountNumberSpecified;

        [XmlIgnore()]
        public string partyQualifier
        {
            get
            {
                return __partyQualifier;
            }
            set
            {
                __partyQualifier = value;
            }
        }

        /// <summary>
        /// Assigning any value, 0 included, sets __accountNumberSpecified, so the attribute is then
        /// always written.
        /// </summary>
        [XmlIgnore()]
        public ulong accountNumber
        {
            get
            {
                return __accountNumber;
            }
            set
            {
                __accountNumber = value;
                __accountNumberSpecified = true;
            }
        }
        public FII() { }
    }

    /// <summary>
    /// Holds three plain strings with no Specified flags; each attribute is written whenever its
    /// string is non-null.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "CTA")]
    [XmlRoot()]
    public class CTA
    {
        [XmlAttribute(AttributeName = "ContactFunctionCoded", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __contactFunctionCoded;

        [XmlAttribute(AttributeName = "DepartmentOrEmployeeIDNumber", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __departmentOrEmployeeIDNumber;

        [XmlAttribute(AttributeName = "DeptOrEmployee", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __deptOrEmployee;

        [XmlIgnore()]
        public string ContactFunctionCoded
        {
            get
            {
                return __contactFunctionCoded;
            }
            set
            {
                __contactFunctionCoded = value;
            }
        }

        [XmlIgnore()]
        public string DepartmentOrEmployeeIDNumber
        {
            get
            {
                return __departmentOrEmployeeIDNumber;
            }
            set
            {
                __departmentOrEmployeeIDNumber = value;
            }
        }

        [XmlIgnore()]
        public string DeptOrEmployee
        {
            get
            {
                return __deptOrEmployee;
            }
            set
            {
                __deptOrEmployee = value;
            }
        }
        /// <summary>
        /// Required by XmlSerializer; a new instance has all three strings null and serializes
        /// without attributes.
        /// </summary>
        public CTA(){}
    }
}
