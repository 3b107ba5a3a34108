/*
 * Holds the values of one ALC record as public fields that XmlSerializer reads and writes as XML
 * attributes in the basetypes namespace, and puts a same-named property over each field for code
 * to use. Every property carries XmlIgnore, so only the double-underscore fields reach the XML,
 * and the properties simply get and set those fields. Three fields have a bool partner ending in
 * Specified. For those, the property setter also raises the flag, and the serializer writes the
 * attribute only while the flag is true. Assigning through the property rather than the field is
 * therefore what makes such a value appear in the output.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
    /// <summary>
    /// XmlRoot with no arguments lets an ALC be serialized on its own as a document root as well as
    /// nested inside another type.
    /// </summary>
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="ALC")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class ALC
    {

		/// <summary>
		/// A string attribute without a Specified partner is written whenever its field is not null
		/// and left out when the field is null. On reading, an absent attribute leaves the field
		/// null.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="allowanceChargeQualifier", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __allowanceChargeQualifier;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="allowanceChargeInformation", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __allowanceChargeInformation;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="allowanceOrChargeNumber", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __allowanceOrChargeNumber;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="chargeAllowanceDescription", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __chargeAllowanceDescription;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="settlementCoded", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __settlementCoded;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="calculationSequenceIndicator", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __calculationSequenceIndicator;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="specialServicesID", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __specialServicesID;
		
		/// <summary>
		/// Unlike the other strings here, this one is gated by __specialServicesCodedSpecified. A
		/// non-null value is still left out of the XML while that flag is false.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="specialServicesCoded", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __specialServicesCoded;
		
		/// <summary>
		/// XmlSerializer pairs a bool named after a member plus Specified with that member. On
		/// writing, it omits the attribute while the flag is false; on reading, it sets the flag
		/// true when the attribute is present. XmlIgnore keeps the flag itself from becoming an
		/// attribute.
		/// </summary>
		[XmlIgnore]
		public bool __specialServicesCodedSpecified;
		
		/// <summary>
		/// Written under the attribute name SureName, not codeListQualifier. As a ushort it
		/// defaults to 0, which looks the same as a real 0, so the Specified flag decides whether
		/// it is written. An incoming value outside 0 to 65535 makes deserialization fail.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore]
		public bool __codeListQualifierSpecified;
		
		/// <summary>
		/// Stored as a byte, so the attribute accepts only 0 to 255. A larger number in incoming
		/// XML makes deserialization fail.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CodeListResponsibleAgency", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __codeListResponsibleAgency;
		
		[XmlIgnore]
		public bool __codeListResponsibleAgencySpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="specialService", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __specialService;
		
		
		/// <summary>
		/// The properties below add no checks: any string, including null or empty, passes straight
		/// into its field.
		/// </summary>
		[XmlIgnore]
		public string allowanceChargeQualifier {
			get {
				return this.__allowanceChargeQualifier;
			}
			set {
				this.__allowanceChargeQualifier = value;
			}
		}
		
		[XmlIgnore]
		public string allowanceChargeInformation {
			get {
				return this.__allowanceChargeInformation;
			}
			set {
				this.__allowanceChargeInformation = value;
			}
		}
		
		[XmlIgnore()]
		public string allowanceOrChargeNumber {
			get {
				return this.__allowanceOrChargeNumber;
			}
			set {
				this.__allowanceOrChargeNumber = value;
			}
		}
		
		[XmlIgnore]
		public string chargeAllowanceDescription {
			get {
				return this.__chargeAllowanceDescription;
			}
			set {
				this.__chargeAllowanceDescription = value;
			}
		}
		
		[XmlIgnore]
		public string settlementCoded {
			get {
				return this.__settlementCoded;
			}
			set {
				this.__settlementCoded = value;
			}
		}
		
		[XmlIgnore()]
		public string calculationSequenceIndicator {
			get {
				return this.__calculationSequenceIndicator;
			}
			set {
				this.__calculationSequenceIndicator = value;
			}
		}
		
		[XmlIgnore()]
		public string specialServicesID {
			get {
				return this.__specialServicesID;
			}
			set {
				this.__specialServicesID = value;
			}
		}
		
		[XmlIgnore]
		public string specialServicesCoded {
			get {
				return this.__specialServicesCoded;
			}
			set {
				this.__specialServicesCoded = value;
				// The flag is raised on every assignment, including null, and nothing in this
				// class lowers it again. Clearing it means writing false to the field directly.
				this.__specialServicesCodedSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort codeListQualifier {
			get {
				return this.__codeListQualifier;
			}
			set {
				this.__codeListQualifier = value;
				// Example: codeListQualifier = 0 sets the flag, so the output carries
				// SureName="0". Writing __codeListQualifier = 5 directly leaves the flag false,
				// and no SureName attribute is written.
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
				// The same pattern holds for the agency: the flag goes true with any byte, 0
				// included.
				this.__codeListResponsibleAgencySpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string specialService {
			get {
				return this.__specialService;
			}
			set {
				// specialService has no Specified flag, so whether it appears in the XML depends
				// only on whether the field is null.
				this.__specialService = value;
			}
		}
	}
}
