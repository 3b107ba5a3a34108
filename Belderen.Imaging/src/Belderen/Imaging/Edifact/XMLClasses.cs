/*
 * Defines XML-serializable holders for the TAX, MOA, CUX, COM, PIT and PGI segments, each value
 * carried as an XML attribute that XmlSerializer reads and writes. Each value lives in a public
 * double-underscore field that carries the attribute mapping, and a public property marked
 * XmlIgnore wraps it, so the serializer maps each value once. Every numeric value, the two MOA
 * strings and CUX TargetCoded also have a bool field named after the backing field plus Specified.
 * XmlSerializer uses that flag to decide whether to write the attribute, and sets it when reading
 * one. Setters raise the flag, and nothing here clears it.
 */
using System;
using System.Xml;
using System.ComponentModel;
namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "TAX")]
    public partial class TAX
    {
        /// <summary>
        /// The serializer reads and writes this backing field as the dtfFunctionQualifier
        /// attribute. As an unsignedShort it holds 0 to 65535, so input text outside that range, or
        /// text that is not a whole number, makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "dtfFunctionQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __dtfFunctionQualifier;
        /// <summary>
        /// Without XmlIgnore the serializer would also map this public property, as a child element
        /// by default, giving the same value a second place in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort dtfFunctionQualifier
        {
            // Returns the field unchanged. A TAX that never had this value set, or was read from
            // XML without the attribute, returns 0, which can be told apart from an explicit 0
            // only by the flag.
            get
            {
                return this.__dtfFunctionQualifier;
            }
            set
            {
                this.__dtfFunctionQualifier = value;
                // Raising the flag is what makes the value reach the output. Setting
                // dtfFunctionQualifier = 0 writes dtfFunctionQualifier="0", while a fresh TAX
                // whose property was never assigned writes no such attribute. Assigning
                // __dtfFunctionQualifier directly skips this line, so the value stays out of the
                // output.
                this.__dtfFunctionQualifierSpecified = true;
            }
        }
        /// <summary>
        /// XmlSerializer pairs this flag with __dtfFunctionQualifier because its name is the field
        /// name plus Specified. It writes the attribute only while the flag is true, and sets it to
        /// true when the input contains the attribute. XmlIgnore keeps the flag itself from being
        /// serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __dtfFunctionQualifierSpecified;

        /// <summary>
        /// This string attribute has no Specified flag. The serializer writes it whenever the field
        /// is non-null and omits it when the field is null. An empty string still produces an
        /// attribute with an empty value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfTypeCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfTypeCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfTypeCoded
        {
            get
            {
                return this.__dtfTypeCoded;
            }
            set
            {
                // The setter only stores the value. Assigning null is the way to drop dtfTypeCoded
                // from the next output.
                this.__dtfTypeCoded = value;
            }
        }

        /// <summary>
        /// The c241 qualifier and responsible agency each have their own flag. Either one can
        /// appear in the output without the other, and reading XML that has only one of them leaves
        /// the other at 0 with its flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c241CodeListQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c241CodeListQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c241CodeListQualifier
        {
            get
            {
                return this.__c241CodeListQualifier;
            }
            set
            {
                this.__c241CodeListQualifier = value;
                // Assigning any value, 0 included, raises the flag. After that the attribute is
                // written on every later serialization of this object.
                this.__c241CodeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c241CodeListQualifierSpecified;

        /// <summary>
        /// This is an unsignedShort attribute, like its c241 qualifier partner, so both take 0 to
        /// 65535.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c241CodeListResponsibleAgency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c241CodeListResponsibleAgency;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c241CodeListResponsibleAgency
        {
            get
            {
                return this.__c241CodeListResponsibleAgency;
            }
            set
            {
                this.__c241CodeListResponsibleAgency = value;
                // The flag stays true even if the caller later wants the attribute gone. Only
                // setting __c241CodeListResponsibleAgencySpecified to false directly omits it
                // again.
                this.__c241CodeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c241CodeListResponsibleAgencySpecified;

        /// <summary>
        /// When the input has no dtfType attribute, deserialization leaves this field null, so the
        /// getter returns null rather than an empty string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfType", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfType;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfType
        {
            get
            {
                return this.__dtfType;
            }
            set
            {
                this.__dtfType = value;
            }
        }

        /// <summary>
        /// dtfAccountDetail and dtfAccountID below are separate attributes with no flags. Each is
        /// written independently whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfAccountDetail", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfAccountDetail;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfAccountDetail
        {
            get
            {
                return this.__dtfAccountDetail;
            }
            set
            {
                this.__dtfAccountDetail = value;
            }
        }

        /// <summary>
        /// Kept as a string, so any text, including leading zeros, is written back exactly as
        /// stored.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfAccountID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfAccountID;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfAccountID
        {
            get
            {
                return this.__dtfAccountID;
            }
            set
            {
                this.__dtfAccountID = value;
            }
        }

        /// <summary>
        /// The XML attribute name starts c533codeList with a lower-case c. XML names are
        /// case-sensitive, so input must use exactly this spelling to fill the field.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c533codeListQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c533codeListQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c533codeListQualifier
        {
            get
            {
                return this.__c533codeListQualifier;
            }
            set
            {
                this.__c533codeListQualifier = value;
                // Because the field is a ushort, 65535 is the largest value the output can carry.
                // An unchecked cast of 70000 stores 70000 − 65536 = 4464, which then serializes as
                // "4464".
                this.__c533codeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c533codeListQualifierSpecified;

        /// <summary>
        /// This name uses CodeList with a capital C, unlike the c533 qualifier above. Each
        /// attribute name is matched exactly as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c533CodeListResponsibleAgency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c533CodeListResponsibleAgency;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c533CodeListResponsibleAgency
        {
            get
            {
                return this.__c533CodeListResponsibleAgency;
            }
            set
            {
                this.__c533CodeListResponsibleAgency = value;
                this.__c533CodeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c533CodeListResponsibleAgencySpecified;

        /// <summary>
        /// dtfAssessBasis is stored and emitted as raw text. Nothing here parses it as a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfAssessBasis", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfAssessBasis;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfAssessBasis
        {
            get
            {
                return this.__dtfAssessBasis;
            }
            set
            {
                this.__dtfAssessBasis = value;
            }
        }

        /// <summary>
        /// dtfRateID is written only while the field is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfRateID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfRateID;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfRateID
        {
            get
            {
                return this.__dtfRateID;
            }
            set
            {
                this.__dtfRateID = value;
            }
        }

        /// <summary>
        /// The c243 qualifier and agency follow the same per-value flag scheme, so each one is
        /// emitted only after its own setter has run or its attribute was read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c243CodeListQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c243CodeListQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c243CodeListQualifier
        {
            get
            {
                return this.__c243CodeListQualifier;
            }
            set
            {
                this.__c243CodeListQualifier = value;
                // Setting the qualifier does not raise the agency flag, and the agency setter does
                // not raise this one.
                this.__c243CodeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c243CodeListQualifierSpecified;

        /// <summary>
        /// This unsignedShort agency is distinct from the sub-level agency further down, which uses
        /// a byte.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "c243CodeListResponsibleAgency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __c243CodeListResponsibleAgency;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort c243CodeListResponsibleAgency
        {
            get
            {
                return this.__c243CodeListResponsibleAgency;
            }
            set
            {
                this.__c243CodeListResponsibleAgency = value;
                this.__c243CodeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __c243CodeListResponsibleAgencySpecified;

        /// <summary>
        /// Kept as a string, so the rate text round-trips unchanged. For example, "19.00" is
        /// written back as "19.00", not reformatted to "19", because no numeric parsing or
        /// formatting happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfRate", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfRate;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfRate
        {
            get
            {
                return this.__dtfRate;
            }
            set
            {
                this.__dtfRate = value;
            }
        }

        /// <summary>
        /// dtfRateBasisID has no flag. A null field means no attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfRateBasisID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfRateBasisID;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfRateBasisID
        {
            get
            {
                return this.__dtfRateBasisID;
            }
            set
            {
                this.__dtfRateBasisID = value;
            }
        }

        /// <summary>
        /// The sub-level c243 qualifier is an unsignedShort mapped to its own attribute, separate
        /// from c243CodeListQualifier, with its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "subC243CodeListQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __subC243CodeListQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort subC243CodeListQualifier
        {
            get
            {
                return this.__subC243CodeListQualifier;
            }
            set
            {
                this.__subC243CodeListQualifier = value;
                // Once set, this flag stays true for the life of the object.
                this.__subC243CodeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __subC243CodeListQualifierSpecified;

        /// <summary>
        /// Unlike the c241, c243 and c533 agencies, this one is an unsignedByte held in a byte, so
        /// it takes only 0 to 255. Input such as "300" makes deserialization fail, and an unchecked
        /// cast of 300 stores 44.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedByte", AttributeName = "subC243CodeListResponsibleAgency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __subC243CodeListResponsibleAgency;
        [System.Xml.Serialization.XmlIgnore()]
        public byte subC243CodeListResponsibleAgency
        {
            get
            {
                return this.__subC243CodeListResponsibleAgency;
            }
            set
            {
                this.__subC243CodeListResponsibleAgency = value;
                // Raising the flag here affects only this attribute. The sub-level qualifier keeps
                // its own flag.
                this.__subC243CodeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __subC243CodeListResponsibleAgencySpecified;

        /// <summary>
        /// dtfCategory is a plain string attribute, omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "dtfCategory", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __dtfCategory;
        [System.Xml.Serialization.XmlIgnore()]
        public string dtfCategory
        {
            get
            {
                return this.__dtfCategory;
            }
            set
            {
                this.__dtfCategory = value;
            }
        }

        /// <summary>
        /// partyTaxIDNumber is kept as text, so separators or leading zeros are preserved exactly.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "partyTaxIDNumber", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __partyTaxIDNumber;
        [System.Xml.Serialization.XmlIgnore()]
        public string partyTaxIDNumber
        {
            get
            {
                return this.__partyTaxIDNumber;
            }
            set
            {
                this.__partyTaxIDNumber = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "MOA")]
    public partial class MOA
    {
        /// <summary>
        /// MOA holds amount fields, and unlike the TAX strings, its string values have Specified
        /// flags. A non-null __amountTypeQualifier assigned directly stays out of the output until
        /// the flag is raised.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "amountTypeQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __amountTypeQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public string amountTypeQualifier
        {
            get
            {
                return this.__amountTypeQualifier;
            }
            set
            {
                this.__amountTypeQualifier = value;
                // Going through this setter raises the flag, which is why callers should assign
                // the property rather than the field.
                this.__amountTypeQualifierSpecified = true;
            }
        }
        /// <summary>
        /// Reading XML that contains amountTypeQualifier sets this to true. If the attribute is
        /// absent, it stays false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __amountTypeQualifierSpecified;

        /// <summary>
        /// The amount is kept as text, so its digits and decimal separator are emitted exactly as
        /// assigned. Nothing here converts it to a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "monetaryAmount", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __monetaryAmount;
        [System.Xml.Serialization.XmlIgnore()]
        public string monetaryAmount
        {
            get
            {
                return this.__monetaryAmount;
            }
            set
            {
                this.__monetaryAmount = value;
                // Both MOA string values depend on their flags. Reading XML with only
                // monetaryAmount raises this flag alone.
                this.__monetaryAmountSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __monetaryAmountSpecified;

        /// <summary>
        /// currencyCoded is an unsignedShort, so it holds 0 to 65535 and is emitted only when its
        /// flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "currencyCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __currencyCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort currencyCoded
        {
            get
            {
                return this.__currencyCoded;
            }
            set
            {
                this.__currencyCoded = value;
                this.__currencyCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __currencyCodedSpecified;

        /// <summary>
        /// currencyQualifier uses the same range. Its flag is independent of currencyCoded's.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "currencyQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __currencyQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort currencyQualifier
        {
            get
            {
                return this.__currencyQualifier;
            }
            set
            {
                this.__currencyQualifier = value;
                this.__currencyQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __currencyQualifierSpecified;

        /// <summary>
        /// statusCoded defaults to 0 with its flag false until it is set or read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "statusCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __statusCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort statusCoded
        {
            get
            {
                return this.__statusCoded;
            }
            set
            {
                this.__statusCoded = value;
                this.__statusCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __statusCodedSpecified;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "CUX")]
    public partial class CUX
    {
        /// <summary>
        /// CUX holds exchange-rate fields. The backing field name starts with a lower-case r while
        /// the XML attribute is ReferenceDetailsQualifier. XmlSerializer pairs the flag by the
        /// field name __referenceDetailsQualifier, not the attribute name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "ReferenceDetailsQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __referenceDetailsQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort ReferenceDetailsQualifier
        {
            get
            {
                return this.__referenceDetailsQualifier;
            }
            set
            {
                this.__referenceDetailsQualifier = value;
                // The flag makes ReferenceDetailsQualifier appear in the output even when the
                // value is 0.
                this.__referenceDetailsQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __referenceDetailsQualifierSpecified;

        /// <summary>
        /// referenceCoded has no flag and is written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "referenceCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public string referenceCoded
        {
            get
            {
                return this.__referenceCoded;
            }
            set
            {
                this.__referenceCoded = value;
            }
        }

        /// <summary>
        /// The XML attribute is InvoicingQualifier, capitalized to match the property rather than
        /// the backing field.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "InvoicingQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __invoicingQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort InvoicingQualifier
        {
            get
            {
                return this.__invoicingQualifier;
            }
            set
            {
                this.__invoicingQualifier = value;
                this.__invoicingQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __invoicingQualifierSpecified;

        /// <summary>
        /// referenceRateBasis is plain text, omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "referenceRateBasis", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __referenceRateBasis;
        [System.Xml.Serialization.XmlIgnore()]
        public string referenceRateBasis
        {
            get
            {
                return this.__referenceRateBasis;
            }
            set
            {
                this.__referenceRateBasis = value;
            }
        }

        /// <summary>
        /// TargetDetailsQualifier is an unsignedShort with 0 to 65535 and its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "TargetDetailsQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __targetDetailsQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort TargetDetailsQualifier
        {
            get
            {
                return this.__targetDetailsQualifier;
            }
            set
            {
                this.__targetDetailsQualifier = value;
                this.__targetDetailsQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __targetDetailsQualifierSpecified;

        /// <summary>
        /// TargetCoded is the only CUX string with a Specified flag. A non-null value set through
        /// the backing field is left out until __targetCodedSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "TargetCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __targetCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public string TargetCoded
        {
            get
            {
                return this.__targetCoded;
            }
            set
            {
                this.__targetCoded = value;
                // Assigning through the property raises the flag, so the attribute is emitted on
                // the next serialization.
                this.__targetCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __targetCodedSpecified;

        /// <summary>
        /// PaymentQualifier is an unsignedShort, handled like the other CUX qualifiers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "PaymentQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __paymentQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort PaymentQualifier
        {
            get
            {
                return this.__paymentQualifier;
            }
            set
            {
                this.__paymentQualifier = value;
                this.__paymentQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool __paymentQualifierSpecified;

        /// <summary>
        /// targetRateBasis has no flag and is emitted only while non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "targetRateBasis", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __targetRateBasis;
        [System.Xml.Serialization.XmlIgnore()]
        public string targetRateBasis
        {
            get
            {
                return this.__targetRateBasis;
            }
            set
            {
                this.__targetRateBasis = value;
            }
        }

        /// <summary>
        /// The exchange rate is kept as text, so a value like "1.0850" keeps its trailing zero on
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "RateOfExchange", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __rateOfExchange;
        [System.Xml.Serialization.XmlIgnore()]
        public string RateOfExchange
        {
            get
            {
                return this.__rateOfExchange;
            }
            set
            {
                this.__rateOfExchange = value;
            }
        }

        /// <summary>
        /// CurrencyMarketExchange has no flag. A null field leaves it out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "CurrencyMarketExchange", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __currencyMarketExchange;
        [System.Xml.Serialization.XmlIgnore()]
        public string CurrencyMarketExchange
        {
            get
            {
                return this.__currencyMarketExchange;
            }
            set
            {
                this.__currencyMarketExchange = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "COM")]
    public partial class COM
    {
        /// <summary>
        /// COM has two string attributes and no flags, so each is written whenever non-null. The
        /// backing fields are marked EditorBrowsable Advanced, which editors can use to hide them
        /// from completion lists. This does not affect the serializer.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "CommunicationNumber", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __communicationNumber;
        [System.Xml.Serialization.XmlIgnore()]
        public string CommunicationNumber
        {
            get
            {
                return this.__communicationNumber;
            }
            set
            {
                this.__communicationNumber = value;
            }
        }

        /// <summary>
        /// ChannelQualifier maps to an attribute of the same name, and its field is null until set
        /// or read.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "ChannelQualifier", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __channelQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public string ChannelQualifier
        {
            get
            {
                return this.__channelQualifier;
            }
            set
            {
                this.__channelQualifier = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "PIT")]
    public partial class PIT
    {
        /// <summary>
        /// PIT holds line-item fields. Its backing fields and flags are all marked Advanced.
        /// lineItemNumber is an unsignedShort, so it takes 0 to 65535.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "lineItemNumber", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __lineItemNumber;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort lineItemNumber
        {
            get
            {
                return this.__lineItemNumber;
            }
            set
            {
                this.__lineItemNumber = value;
                // Setting any line item number, even 0, makes lineItemNumber appear in the output.
                this.__lineItemNumberSpecified = true;
            }
        }
        /// <summary>
        /// XmlSerializer matches this flag to __lineItemNumber by name. It writes the attribute
        /// only while the flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __lineItemNumberSpecified;

        /// <summary>
        /// actionRequestNotificationCoded is an unsignedShort with its own flag.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "actionRequestNotificationCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __actionRequestNotificationCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort actionRequestNotificationCoded
        {
            get
            {
                return this.__actionRequestNotificationCoded;
            }
            set
            {
                this.__actionRequestNotificationCoded = value;
                this.__actionRequestNotificationCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __actionRequestNotificationCodedSpecified;

        /// <summary>
        /// priceChangeIndicator is stored as a number, so input text must be a whole number from 0
        /// to 65535.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "priceChangeIndicator", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __priceChangeIndicator;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort priceChangeIndicator
        {
            get
            {
                return this.__priceChangeIndicator;
            }
            set
            {
                this.__priceChangeIndicator = value;
                this.__priceChangeIndicatorSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __priceChangeIndicatorSpecified;

        /// <summary>
        /// The value behind codeListQualifier is read from and written to an XML attribute named
        /// SureName. Input that carries it under another attribute name leaves this field at 0 with
        /// its flag false.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "SureName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __codeListQualifier;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort codeListQualifier
        {
            get
            {
                return this.__codeListQualifier;
            }
            set
            {
                this.__codeListQualifier = value;
                this.__codeListQualifierSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __codeListQualifierSpecified;

        /// <summary>
        /// The attribute here is CodeListResponsibleAgency, capitalized, while the property is
        /// lower-case codeListResponsibleAgency.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "CodeListResponsibleAgency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __codeListResponsibleAgency;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort codeListResponsibleAgency
        {
            get
            {
                return this.__codeListResponsibleAgency;
            }
            set
            {
                this.__codeListResponsibleAgency = value;
                this.__codeListResponsibleAgencySpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __codeListResponsibleAgencySpecified;

        /// <summary>
        /// articleAvailabilityCoded is an unsignedShort with its own flag.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "articleAvailabilityCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __articleAvailabilityCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort articleAvailabilityCoded
        {
            get
            {
                return this.__articleAvailabilityCoded;
            }
            set
            {
                this.__articleAvailabilityCoded = value;
                this.__articleAvailabilityCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __articleAvailabilityCodedSpecified;

        /// <summary>
        /// This is an unsignedByte held in a byte, so it takes 0 to 255. An unchecked cast of 256
        /// stores 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedByte", AttributeName = "subLineIndicatorCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __subLineIndicatorCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public byte subLineIndicatorCoded
        {
            get
            {
                return this.__subLineIndicatorCoded;
            }
            set
            {
                this.__subLineIndicatorCoded = value;
                this.__subLineIndicatorCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __subLineIndicatorCodedSpecified;

        /// <summary>
        /// configurationLevel is also a byte, limited to 0 to 255. Larger input text makes
        /// deserialization fail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedByte", AttributeName = "configurationLevel", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __configurationLevel;
        [System.Xml.Serialization.XmlIgnore()]
        public byte configurationLevel
        {
            get
            {
                return this.__configurationLevel;
            }
            set
            {
                this.__configurationLevel = value;
                this.__configurationLevelSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __configurationLevelSpecified;

        /// <summary>
        /// configurationCoded goes back to an unsignedShort, 0 to 65535.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "configurationCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __configurationCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort configurationCoded
        {
            get
            {
                return this.__configurationCoded;
            }
            set
            {
                this.__configurationCoded = value;
                // The last PIT flag follows the same rule: set by the setter or by reading the
                // attribute, and never cleared here.
                this.__configurationCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __configurationCodedSpecified;
    }


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", TypeName = "PGI")]
    public partial class PGI
    {
        /// <summary>
        /// PGI holds pricing-group fields. priceTariffTypeCoded is an unsignedByte in a byte, so it
        /// takes 0 to 255 and is emitted only once its flag is set.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedByte", AttributeName = "priceTariffTypeCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public byte __priceTariffTypeCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public byte priceTariffTypeCoded
        {
            get
            {
                return this.__priceTariffTypeCoded;
            }
            set
            {
                this.__priceTariffTypeCoded = value;
                this.__priceTariffTypeCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __priceTariffTypeCodedSpecified;

        /// <summary>
        /// pricingGroupCoded is an unsignedShort with its own independent flag.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "unsignedShort", AttributeName = "pricingGroupCoded", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public ushort __pricingGroupCoded;
        [System.Xml.Serialization.XmlIgnore()]
        public ushort pricingGroupCoded
        {
            get
            {
                return this.__pricingGroupCoded;
            }
            set
            {
                this.__pricingGroupCoded = value;
                // Assigning the group code raises only this flag. priceTariffTypeCoded stays out
                // of the output unless it is set too.
                this.__pricingGroupCodedSpecified = true;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public bool __pricingGroupCodedSpecified;

        /// <summary>
        /// priceGroup is the only PGI value without a flag. It is written whenever non-null and
        /// omitted when null.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "string", AttributeName = "priceGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace = "http://www.default.com/basetypes")]
        public string __priceGroup;
        [System.Xml.Serialization.XmlIgnore()]
        public string priceGroup
        {
            get
            {
                return this.__priceGroup;
            }
            set
            {
                this.__priceGroup = value;
            }
        }
    }

}
