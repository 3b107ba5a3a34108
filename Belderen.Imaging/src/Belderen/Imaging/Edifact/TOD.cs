/*
 * Maps a TOD record to XML attributes through XmlSerializer, with public double-underscore fields
 * carrying the data and XmlIgnore properties wrapping them. TodFunction, TransportMethodOfPayment,
 * codeListQualifier and codeListResponsibleAgency each have a Specified flag that their setter
 * raises. TodCoded and termOfDelivery have no flag and are written whenever non-null.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                               TypeName="TOD")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class TOD {
		
        /// <summary>
        /// TodFunction is a string but is gated by a flag, so writing __todFunction directly
        /// without setting __todFunctionSpecified leaves it out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TodFunction", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __todFunction;
		
		[XmlIgnore()]
		public bool __todFunctionSpecified;
		
		/// <summary>
		/// Incoming values must fit the ushort range 0 to 65535.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TransportMethodOfPayment", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __transportMethodOfPayment;
		
		[XmlIgnore()]
		public bool __transportMethodOfPaymentSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TodCoded", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __todCoded;
		
		/// <summary>
		/// Emitted under the attribute name SureName.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore()]
		public bool __codeListQualifierSpecified;
		
		/// <summary>
		/// Stored as a byte, so incoming values must be 0 to 255.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CodeListResponsibleAgency", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __codeListResponsibleAgency;
		
		[XmlIgnore()]
		public bool __codeListResponsibleAgencySpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="termOfDelivery", 
                                                        DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __termOfDelivery;

		[XmlIgnore()]
		public string TodFunction {
			get {
				return this.__todFunction;
			}
			set {
				this.__todFunction = value;
				this.__todFunctionSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort TransportMethodOfPayment {
			get {
				return this.__transportMethodOfPayment;
			}
			set {
				this.__transportMethodOfPayment = value;
				// Example: TransportMethodOfPayment = 0 still writes TransportMethodOfPayment="0",
				// because the setter raises the flag.
				this.__transportMethodOfPaymentSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string TodCoded {
			get {
				return this.__todCoded;
			}
			set {
				this.__todCoded = value;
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
		public string termOfDelivery {
			get {
				return this.__termOfDelivery;
			}
			set {
				// This is a plain store with no flag, so null keeps termOfDelivery out of the
				// output.
				this.__termOfDelivery = value;
			}
		}
	}
}
