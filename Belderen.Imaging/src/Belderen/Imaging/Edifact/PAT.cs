/*
 * Models one PAT record as XmlSerializer attribute fields: two strings and seven numeric codes or
 * counts, each numeric field paired with an XmlIgnore bool Specified flag. Code works through the
 * properties, whose setters store the value. For numeric fields, the setters also raise the flag
 * so the serializer writes the attribute. The serializer itself bypasses the properties and fills
 * fields and flags straight from the XML.
 */
using System;
using System.Xml.Serialization;


namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="PAT")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class PAT
    {
		
		/// <summary>
		/// The attribute name is TermsTypeQualifier with a capital T, unlike the field. Values are
		/// limited to 0 to 255.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TermsTypeQualifier", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __termsTypeQualifier;
		
		[XmlIgnore()]
		public bool __termsTypeQualifierSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="termsofPaymentID", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __termsofPaymentID;
		
		/// <summary>
		/// Serialized under the attribute name SureName.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore()]
		public bool __codeListQualifierSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CodeListResponsibleAgency", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __codeListResponsibleAgency;
		
		[XmlIgnore()]
		public bool __codeListResponsibleAgencySpecified;
		
		/// <summary>
		/// termOfPayment and termsofPaymentID are separate attributes with different names, and
		/// each is written whenever non-null.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="termOfPayment", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __termOfPayment;
		
		/// <summary>
		/// The three time and period codes below are independent ushort attributes, and nothing
		/// here checks that they are set together.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TimeReferenceCoded", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __timeReferenceCoded;
		
		[XmlIgnore()]
		public bool __timeReferenceCodedSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TimeRelationCoded", DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __timeRelationCoded;
		
		[XmlIgnore()]
		public bool __timeRelationCodedSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TypeOfPeriodCoded", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __typeOfPeriodCoded;
		
		[XmlIgnore()]
		public bool __typeOfPeriodCodedSpecified;
		
		/// <summary>
		/// Example: NumberOfPeriods = 30 through the property writes NumberOfPeriods="30". An
		/// incoming 70000 exceeds the ushort range, and deserialization fails.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="NumberOfPeriods", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified,
                                                        Namespace = "http://www.default.com/basetypes")]
		public ushort __numberOfPeriods;
		
		[XmlIgnore()]
		public bool __numberOfPeriodsSpecified;
		
		
		[XmlIgnore()]
		public byte TermsTypeQualifier {
			get {
				return this.__termsTypeQualifier;
			}
			set {
				this.__termsTypeQualifier = value;
				// The flag is raised on every set and never lowered by this class.
				this.__termsTypeQualifierSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string termsofPaymentID {
			get {
				return this.__termsofPaymentID;
			}
			set {
				// This string has no flag, so only a null value keeps it out of the XML.
				this.__termsofPaymentID = value;
			}
		}
		
		[XmlIgnore()]
		public ushort codeListQualifier {
			get {
				return this.__codeListQualifier;
			}
			set {
				this.__codeListQualifier = value;
				this.__codeListQualifierSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public byte codeListResponsibleAgency {
			get {
				return this.__codeListResponsibleAgency;
			}
			set {
				this.__codeListResponsibleAgency = value;
				this.__codeListResponsibleAgencySpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string termOfPayment {
			get {
				return this.__termOfPayment;
			}
			set {
				this.__termOfPayment = value;
			}
		}
		
		[XmlIgnore()]
		public ushort TimeReferenceCoded {
			get {
				return this.__timeReferenceCoded;
			}
			set {
				this.__timeReferenceCoded = value;
				// Setting TimeReferenceCoded to 0 still writes the attribute, because the flag,
				// not the value, controls output.
				this.__timeReferenceCodedSpecified = true;
			}
		}
		
		
		[XmlIgnore()]
		public ushort TimeRelationCoded {
			get {
				return this.__timeRelationCoded;
			}
			set {
				this.__timeRelationCoded = value;
				this.__timeRelationCodedSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort TypeOfPeriodCoded {
			get {
				return this.__typeOfPeriodCoded;
			}
			set {
				this.__typeOfPeriodCoded = value;
				this.__typeOfPeriodCodedSpecified = true;
			}
		}

		[XmlIgnore()]
		public ushort NumberOfPeriods {
			get {
				return this.__numberOfPeriods;
			}
			set {
				this.__numberOfPeriods = value;
				// Each setter touches only its own field and flag, so the order in which
				// properties are set does not matter.
				this.__numberOfPeriodsSpecified = true;
			}
		}
	}
}
