/*
 * Declares plain record classes whose public fields XmlSerializer maps to XML attributes, with
 * each class serialized as one element type in a shared namespace, plus a typed list of
 * System.Type. In each record, the fields whose names start with underscores carry the
 * XmlAttribute mappings and are what gets written and read. The same-named properties are marked
 * XmlIgnore and only wrap those fields for code. Most numeric fields, and two string fields, are
 * paired with a bool field named with a Specified suffix, which XmlSerializer checks before
 * writing and sets after reading; the property setters raise that flag, so a value assigned
 * through its property reaches the output. None of the record classes refers to another, and
 * TypeCollection keeps its Type objects in CollectionBase's inner list while offering typed add,
 * lookup and enumeration over it.
 */
using System.Xml.Serialization;
namespace Belderen.Imaging.Edifact {
    /// <summary>
    /// Seven attribute values: four numeric ones (two ushort, two byte), each with its own
    /// Specified flag, and three strings without flags, which XmlSerializer writes only when they
    /// are non-null and reads back as null when absent.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.default.com/basetypes", TypeName = "HAN")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class  HAN {
        
        /// <summary>
        /// String attributes have no Specified flag, so the only way to leave this one out of the
        /// output is to leave the field null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="handlingInstructionsCoded", DataType="string", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __handlingInstructionsCoded;
        
        /// <summary>
        /// The XML attribute for this field is named SureName, not codeListQualifier, so documents
        /// read or written with this type must use that name. DataType unsignedShort must stay
        /// matched to the ushort field, because XmlSerializer checks DataType against the member
        /// type when it builds the mapping.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="SureName", DataType="unsignedShort", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __codeListQualifier;
        
        /// <summary>
        /// Follows XmlSerializer's member-name-plus-Specified convention: while false, SureName is
        /// not written even if the field is nonzero, and after reading it is true only if the
        /// attribute was present. Example: assigning __codeListQualifier = 5 directly writes no
        /// SureName, while setting codeListQualifier = 5 writes SureName="5".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool __codeListQualifierSpecified;
        
        /// <summary>
        /// unsignedByte limits the attribute to 0 through 255; a document value such as 300 makes
        /// deserialization fail rather than wrap around.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="CodeListResponsibleAgency", DataType="unsignedByte", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __codeListResponsibleAgency;
        
        /// <summary>
        /// Without this flag, an absent CodeListResponsibleAgency and an explicit 0 would look the
        /// same after reading, because both leave the byte field at 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool __codeListResponsibleAgencySpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="handlingInstructions", DataType="string", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __handlingInstructions;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="hazMatClassCodeID", DataType="string", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __hazMatClassCodeID;
        
        /// <summary>
        /// This second qualifier and agency pair is independent of the first: each field has its
        /// own Specified flag, so either pair can be written without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="hazMatcodeListQualifier", DataType="unsignedShort", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __hazMatcodeListQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __hazMatcodeListQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="hazMatcodeListResponsibleAgency", DataType="unsignedByte", Form= System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __hazMatcodeListResponsibleAgency;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __hazMatcodeListResponsibleAgencySpecified;
        /// <summary>
        /// The properties are XmlIgnore so that each value is serialized once, through its field;
        /// they add no checks, and the string setters accept null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string handlingInstructionsCoded {
            get { return this.__handlingInstructionsCoded;}
            set { this.__handlingInstructionsCoded = value;}
        }
        /// <summary>
        /// Setting raises __codeListQualifierSpecified so the value is written; nothing in the
        /// property clears the flag again, so that takes a direct assignment to the field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort codeListQualifier {
            get {return this.__codeListQualifier;}
            set {
                this.__codeListQualifier = value;
                this.__codeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public byte codeListResponsibleAgency {
            get {return this.__codeListResponsibleAgency;}
            set {
                this.__codeListResponsibleAgency = value;
                this.__codeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string handlingInstructions {
            get {return this.__handlingInstructions;}
            set {this.__handlingInstructions = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string hazMatClassCodeID {
            get {return this.__hazMatClassCodeID;}
            set {this.__hazMatClassCodeID = value;}
        }
        /// <summary>
        /// Same pattern as codeListQualifier, applied to the hazMat qualifier: assigning 0 still
        /// marks it specified and writes hazMatcodeListQualifier="0".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort hazMatcodeListQualifier {
            get { return this.__hazMatcodeListQualifier;}
            set {
                this.__hazMatcodeListQualifier = value;
                this.__hazMatcodeListQualifierSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public byte hazMatcodeListResponsibleAgency {
            get {return this.__hazMatcodeListResponsibleAgency;}
            set {
                this.__hazMatcodeListResponsibleAgency = value;
                this.__hazMatcodeListResponsibleAgencySpecified = true;
            }
        }    
    }

    /// <summary>
    /// Two string attributes and one ushort whose presence in output is governed by
    /// __containerPackageStatusSpecified.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="PCI")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class PCI {
        [System.Xml.Serialization.XmlAttribute(AttributeName="markingInstructionsCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __markingInstructionsCoded;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="shippingMarks", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __shippingMarks;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="containerPackageStatus", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __containerPackageStatus;
        
        /// <summary>
        /// Stays false until the containerPackageStatus setter runs or a document that contains
        /// containerPackageStatus is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool __containerPackageStatusSpecified;
        [System.Xml.Serialization.XmlIgnore()]
        public string markingInstructionsCoded {
            get {
                return this.__markingInstructionsCoded;
            }
            set {
                this.__markingInstructionsCoded = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string shippingMarks {
            get {
                return this.__shippingMarks;
            }
            set {
                this.__shippingMarks = value;
            }
        }
        /// <summary>
        /// Setting through this property is what makes containerPackageStatus appear in output:
        /// containerPackageStatus = 0 yields containerPackageStatus="0", while leaving it untouched
        /// yields no attribute at all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort containerPackageStatus {
            get {
                return this.__containerPackageStatus;
            }
            set {
                this.__containerPackageStatus = value;
                this.__containerPackageStatusSpecified = true;
            }
        }
    }
    /// <summary>
    /// Two string attributes only, so no Specified flag is involved; each is written when non-null
    /// and comes back as null when the document omits it.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="GIN")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class GIN {
        [System.Xml.Serialization.XmlAttribute(AttributeName="identityNumberQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __identityNumberQualifier;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="identityNumber", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __identityNumber;
        [System.Xml.Serialization.XmlIgnore()]
        public string identityNumberQualifier {
            get {
                return this.__identityNumberQualifier;}
            set {
                this.__identityNumberQualifier = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string identityNumber {
            get {
                return this.__identityNumber;}
            set {
                this.__identityNumber = value;}
        }
    }

    /// <summary>
    /// Ten attribute fields. The place data and the related-place data each have an ID, a text
    /// value, a code-list qualifier and an agency, and there is also a place qualifier and a
    /// relation code. All six numeric fields carry Specified flags; the four strings do not.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="LOC")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class LOC {
        [System.Xml.Serialization.XmlAttribute(AttributeName="placeLocationQualifier", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __placeLocationQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __placeLocationQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="placeLocationID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __placeLocationID;
        
        /// <summary>
        /// As in HAN, this XML attribute is named SureName and the agency attribute below is
        /// CodeListResponsibleAgency, while the related-place pair uses relCodeListQualifier and
        /// relCodeListResponsibleAgency. Changing any AttributeName changes the document format
        /// that existing data must match.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="SureName", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __codeListQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __codeListQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="CodeListResponsibleAgency", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __codeListResponsibleAgency;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __codeListResponsibleAgencySpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="placeLocation", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __placeLocation;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="relatedPlaceLocationID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __relatedPlaceLocationID;
        
        /// <summary>
        /// This is the related-place counterpart of the qualifier above; it has its own attribute
        /// name, so both qualifiers can appear on the same element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="relCodeListQualifier", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __relCodeListQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __relCodeListQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="relCodeListResponsibleAgency", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __relCodeListResponsibleAgency;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __relCodeListResponsibleAgencySpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="relatedPlaceLocation", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __relatedPlaceLocation;
        
        /// <summary>
        /// A ushort attribute, so a document value outside 0 through 65535 fails deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="relationCoded", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __relationCoded;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __relationCodedSpecified;
        /// <summary>
        /// placeLocationQualifier is a byte, so values above 255 can neither be assigned here nor
        /// read from a document.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public byte placeLocationQualifier {
            get {
                return this.__placeLocationQualifier;}
            set {
                this.__placeLocationQualifier = value;
                this.__placeLocationQualifierSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string placeLocationID {
            get {
                return this.__placeLocationID;}
            set {
                this.__placeLocationID = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public ushort codeListQualifier {
            get {
                return this.__codeListQualifier;}
            set {
                this.__codeListQualifier = value;
                this.__codeListQualifierSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public byte codeListResponsibleAgency {
            get {
                return this.__codeListResponsibleAgency;}
            set {
                this.__codeListResponsibleAgency = value;
                this.__codeListResponsibleAgencySpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string placeLocation {
            get {
                return this.__placeLocation;}
            set {
                this.__placeLocation = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string relatedPlaceLocationID {
            get {
                return this.__relatedPlaceLocationID;}
            set {
                this.__relatedPlaceLocationID = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public ushort relCodeListQualifier {
            get {
                return this.__relCodeListQualifier;}
            set {
                this.__relCodeListQualifier = value;
                this.__relCodeListQualifierSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public byte relCodeListResponsibleAgency {
            get {
                return this.__relCodeListResponsibleAgency;}
            set {
                this.__relCodeListResponsibleAgency = value;
                this.__relCodeListResponsibleAgencySpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string relatedPlaceLocation {
            get {
                return this.__relatedPlaceLocation;}
            set {
                this.__relatedPlaceLocation = value;}
        }
        /// <summary>
        /// Assigning relationCoded marks it specified whether or not any related-place field has
        /// been set; the class enforces no link between them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort relationCoded {
            get {
                return this.__relationCoded;}
            set {
                this.__relationCoded = value;
                this.__relationCodedSpecified = true;}
        }
    }
    /// <summary>
    /// One byte and one ushort, each with a Specified flag, plus two strings. ratePerUnit and
    /// unitPriceBasis are kept as text, so whatever number format they contain passes through
    /// serialization unchanged and unparsed.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="RTE")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class RTE {
        [System.Xml.Serialization.XmlAttribute(AttributeName="rateTypeQualifier", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __rateTypeQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __rateTypeQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="ratePerUnit", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __ratePerUnit;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="unitPriceBasis", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __unitPriceBasis;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="measureUnitQualifier", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __measureUnitQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __measureUnitQualifierSpecified;
        /// <summary>
        /// Like the other numeric setters, this raises the flag for any value, 0 included, so
        /// rateTypeQualifier="0" is written after rateTypeQualifier = 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public byte rateTypeQualifier {
            get {
                return this.__rateTypeQualifier;}
            set {
                this.__rateTypeQualifier = value;
                this.__rateTypeQualifierSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string ratePerUnit {
            get {
                return this.__ratePerUnit;}
            set {
                this.__ratePerUnit = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string unitPriceBasis {
            get {
                return this.__unitPriceBasis;}
            set {
                this.__unitPriceBasis = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public ushort measureUnitQualifier {
            get {
                return this.__measureUnitQualifier;}
            set {
                this.__measureUnitQualifier = value;
                this.__measureUnitQualifierSpecified = true;}
        }
    }

    /// <summary>
    /// A single string attribute, SectionIdentification, which is written whenever it is non-null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="UNS")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class UNS {
        [System.Xml.Serialization.XmlAttribute(AttributeName="SectionIdentification", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __sectionIdentification;
        [System.Xml.Serialization.XmlIgnore()]
        public string SectionIdentification {
            get {
                return this.__sectionIdentification;}
            set {
                this.__sectionIdentification = value;}
        }
    }
    /// <summary>
    /// Three numeric attributes, each with a Specified flag. ControlValue is a uint, so it holds 0
    /// through 4,294,967,295, and a negative or larger value in a document makes deserialization
    /// fail.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="CNT")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class CNT {
        [System.Xml.Serialization.XmlAttribute(AttributeName="ControlQualifier", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public byte __controlQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __controlQualifierSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="ControlValue", DataType="unsignedInt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public uint __controlValue;
        
        /// <summary>
        /// Lets a reader tell a missing ControlValue from an explicit ControlValue="0", since both
        /// leave __controlValue at 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool __controlValueSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="measureUnitQualifier", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public ushort __measureUnitQualifier;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __measureUnitQualifierSpecified;
        [System.Xml.Serialization.XmlIgnore()]
        public byte ControlQualifier {
            get {
                return this.__controlQualifier;}
            set {
                this.__controlQualifier = value;
                this.__controlQualifierSpecified = true;}
        }
        /// <summary>
        /// Setting ControlValue = 0 still writes ControlValue="0", because the setter raises the
        /// flag whatever the value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public uint ControlValue {
            get {
                return this.__controlValue;}
            set {
                this.__controlValue = value;
                this.__controlValueSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public ushort measureUnitQualifier {
            get {
                return this.__measureUnitQualifier;}
            set {
                this.__measureUnitQualifier = value;
                this.__measureUnitQualifierSpecified = true;}
        }
    }
    /// <summary>
    /// Two attributes. Unlike the string fields of the earlier records, MessageReferenceNumber here
    /// also has a Specified flag, so it is written only after its setter has run or a document has
    /// supplied it, not merely because it is non-null.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="UNT")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class UNT {
        [System.Xml.Serialization.XmlAttribute(AttributeName="NumberOfSegments", DataType="unsignedInt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public uint __numberOfSegments;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __numberOfSegmentsSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="MessageReferenceNumber", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __messageReferenceNumber;
        
        /// <summary>
        /// XmlSerializer applies the Specified convention to strings as well: a non-null
        /// __messageReferenceNumber assigned directly is left out of the output while this flag is
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool __messageReferenceNumberSpecified;
        /// <summary>
        /// NumberOfSegments is a uint with DataType unsignedInt, so negative values in a document
        /// are rejected on reading.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public uint NumberOfSegments {
            get {
                return this.__numberOfSegments;}
            set {
                this.__numberOfSegments = value;
                this.__numberOfSegmentsSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string MessageReferenceNumber {
            get {
                return this.__messageReferenceNumber;}
            set {
                this.__messageReferenceNumber = value;
                this.__messageReferenceNumberSpecified = true;}
        }
    }

    /// <summary>
    /// A single string attribute named replace, stored in a single-underscore field with no
    /// Specified flag.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="UNA")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class UNA {
        [System.Xml.Serialization.XmlAttribute(AttributeName="replace", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _replace;
        [System.Xml.Serialization.XmlIgnore()]
        public string Replace {
            get {
                return this._replace;}
            set {
                this._replace = value;}
        }
    }
    /// <summary>
    /// Seven string attributes without Specified flags. Date and Time are plain strings, so no date
    /// or time format is parsed or checked on either side of serialization.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="UNB")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class UNB {
        
        /// <summary>
        /// These fields use one leading underscore instead of two; XmlSerializer goes only by the
        /// XmlAttribute names, so the prefix has no effect on the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName="MessageOrderNumber", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _messageOrderNumber;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="Code", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _code;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="Version", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _version;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="From", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _from;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="To", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _to;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="Date", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _date;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="Time", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string _time;
        [System.Xml.Serialization.XmlIgnore()]
        public string MessageOrderNumber {
            get {
                return this._messageOrderNumber;}
            set {
                this._messageOrderNumber = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string Code {
            get {
                return this._code;}
            set {
                this._code = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string Version {
            get {
                return this._version;}
            set {
                this._version = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string From {
            get {
                return this._from;}
            set {
                this._from = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string To {
            get {
                return this._to;}
            set {
                this._to = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string Date {
            get {
                return this._date;}
            set {
                this._date = value;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string Time {
            get {
                return this._time;}
            set {
                this._time = value;}
        }
    }

    /// <summary>
    /// The same two attributes and Specified handling as UNT, including the flag on the string
    /// MessageReferenceNumber, so a directly assigned reference number is not written.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.default.com/basetypes", TypeName="UNZ")]
    [System.Xml.Serialization.XmlRootAttribute()]
    public class UNZ {
        [System.Xml.Serialization.XmlAttribute(AttributeName="NumberOfSegments", DataType="unsignedInt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public uint __numberOfSegments;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __numberOfSegmentsSpecified;
        
        [System.Xml.Serialization.XmlAttribute(AttributeName="MessageReferenceNumber", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
        public string __messageReferenceNumber;
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool __messageReferenceNumberSpecified;
        /// <summary>
        /// Assigning through this setter is what marks NumberOfSegments for output; a direct field
        /// write leaves __numberOfSegmentsSpecified unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public uint NumberOfSegments {
            get {
                return this.__numberOfSegments;}
            set {
                this.__numberOfSegments = value;
                this.__numberOfSegmentsSpecified = true;}
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string MessageReferenceNumber {
            get {
                return this.__messageReferenceNumber;}
            set {
                this.__messageReferenceNumber = value;
                this.__messageReferenceNumberSpecified = true;}
        }
    }


    /// <summary>
    ///Represents a strong typed list of System.Type that can accessed by index. 
    /// </summary>
    [System.Serializable()]
    public class TypeCollection : System.Collections.CollectionBase {
        /// <summary>
        /// Starts empty; the other two constructors fill the new list in order from an existing
        /// collection or from an array.
        /// </summary>
        public TypeCollection() {
        }
        /// <summary>
        /// Copies the source's Type references in order; a null argument throws
        /// NullReferenceException when AddRange reads its Count.
        /// </summary>
        public TypeCollection(TypeCollection value) {
            this.AddRange(value);
        }
        /// <summary>
        /// A null array throws NullReferenceException from value.Length inside AddRange before
        /// anything is added.
        /// </summary>
        public TypeCollection(System.Type[] value) {
            this.AddRange(value);
        }
        /// <summary>
        /// The getter's cast assumes every stored element is a Type, which holds for elements added
        /// through this class's typed members. The setter goes through CollectionBase, whose
        /// default validation throws ArgumentNullException for null.
        /// </summary>
        public System.Type this[int index] {
            get { return ((System.Type)(this.List[index])); }
            set { this.List[index] = value; }
        }
        /// <summary>
        /// Returns the new element's zero-based index, for example 2 when the list already holds
        /// two types. CollectionBase's default validation throws ArgumentNullException for null,
        /// and duplicates are accepted.
        /// </summary>
        public int Add(System.Type value) {
            return this.List.Add(value);
        }
        /// <summary>
        /// Adds one element at a time, so a null entry partway through throws only after the
        /// earlier entries are in. For { typeof(int), null }, the collection keeps typeof(int) and
        /// then throws.
        /// </summary>
        public void AddRange(System.Type[] value) {
            for (int i = 0; (i < value.Length); i = (i + 1)) {
                this.Add(value[i]);
            }
        }
        /// <summary>
        /// Reads each source element through the typed indexer and appends it, so the order is
        /// preserved and a duplicate already present here is added again.
        /// </summary>
        public void AddRange(TypeCollection value) {
            for (int i = 0; (i < value.Count); i = (i + 1)) {
                this.Add(value[i]);
            }
        }
        /// <summary>
        /// Compares with Equals, which for Type objects matches the same runtime type; a null
        /// argument is not validated and simply returns false.
        /// </summary>
        public bool Contains(System.Type value) {
            return this.List.Contains(value);
        }
        /// <summary>
        /// Copies all Count elements into array starting at index; CollectionBase throws if the
        /// array is null or too short from that position.
        /// </summary>
        public void CopyTo(System.Type[] array, int index) {
            this.List.CopyTo(array, index);
        }
        /// <summary>
        /// Returns the zero-based position of the first match, or -1 when the type is absent.
        /// </summary>
        public int IndexOf(System.Type value) {
            return this.List.IndexOf(value);
        }
        /// <summary>
        /// index may equal Count to append at the end; anything outside 0 through Count throws
        /// ArgumentOutOfRangeException, and null throws ArgumentNullException.
        /// </summary>
        public void Insert(int index, System.Type value) {
            this.List.Insert(index, value);
        }
        /// <summary>
        ///Returns an enumerator that can iterate through the TypeCollection instance. 
        /// </summary>
        public TypeEnumerator GetEnumerator() {
            // Returning the nested TypeEnumerator lets foreach over a TypeCollection variable see
            // Current as System.Type without a cast at the call site.
            return new TypeEnumerator(this);
        }
        /// <summary>
        /// CollectionBase throws ArgumentException when the type is not present and
        /// ArgumentNullException for null, so callers unsure of membership should check Contains
        /// first.
        /// </summary>
        public void Remove(System.Type value) {
            this.List.Remove(value);
        }
        /// <summary>
        /// Supports simple iteration over a TypeCollection.
        /// </summary>
        public class TypeEnumerator : object,  System.Collections.IEnumerator {
            
            /// <summary>
            /// The enumerator obtained from CollectionBase; every member of TypeEnumerator forwards
            /// to it, so adding or removing elements while iterating makes the next MoveNext throw
            /// InvalidOperationException.
            /// </summary>
            private System.Collections.IEnumerator baseEnumerator;
            
            /// <summary>
            /// The collection viewed as IEnumerable; it is read only in the constructor, to obtain
            /// baseEnumerator.
            /// </summary>
            private System.Collections.IEnumerable temp;
            /// <summary>
            /// The base enumerator is created here, so a new TypeEnumerator starts before the first
            /// element and Current is not valid until MoveNext has returned true.
            /// </summary>
            public TypeEnumerator(TypeCollection mappings) {
                this.temp = ((System.Collections.IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }
            /// <summary>
            /// The typed Current casts the base element to System.Type, which relies on every
            /// element having been added through the typed members.
            /// </summary>
            public System.Type Current {
                get { return ((System.Type)(baseEnumerator.Current)); }
            }
            /// <summary>
            /// The interface version returns the element untyped, for callers that hold only an
            /// IEnumerator reference.
            /// </summary>
            object System.Collections.IEnumerator.Current {
                get { return baseEnumerator.Current; }
            }
            public bool MoveNext() {
                return baseEnumerator.MoveNext();
            }
            /// <summary>
            /// The public and explicit MoveNext both forward to the same base enumerator, so
            /// calling either one advances the shared position.
            /// </summary>
            bool  System.Collections.IEnumerator.MoveNext() {
               return baseEnumerator.MoveNext();
            }
            /// <summary>
            /// Rewinds to before the first element; if the collection has changed since the
            /// enumerator was created, the base enumerator throws instead.
            /// </summary>
            public void Reset() {
                baseEnumerator.Reset();
            }
           void  System.Collections.IEnumerator.Reset() {
                baseEnumerator.Reset();
            }
        }
    }    
}
