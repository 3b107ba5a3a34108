/*
 * Describes one LIN record for XmlSerializer. Each piece of data is a public double-underscore
 * field mapped to an XML attribute, and an XmlIgnore property of the same name wraps it for code.
 * The five ushort and byte fields each have a Specified companion, which their setters raise so
 * the attribute is written. The string fields carry no flag and are written whenever non-null.
 * Reading XML fills the fields and flags directly, without running the property setters.
 */
using System;
using System.Xml.Serialization;


namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="LIN")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class LIN 
    {
		
		/// <summary>
		/// lineItemNumber is a ushort, so an incoming value must fit 0 to 65535. Anything else, or
		/// non-numeric text, makes deserialization throw.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="lineItemNumber", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __lineItemNumber;
		
		/// <summary>
		/// The serializer sets this true when the lineItemNumber attribute is present in incoming
		/// XML, and checks it on output to decide whether to write the attribute.
		/// </summary>
		[XmlIgnore()]
		public bool __lineItemNumberSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="actionRequest", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __actionRequest;
		
		[XmlIgnore()]
		public bool __actionRequestSpecified;
		
		/// <summary>
		/// Unlike in PIA, itemNumberID here is a string, so any text is accepted and null means the
		/// attribute is absent.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="itemNumberID", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __itemNumberID;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="itemNumber", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __itemNumber;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="itemNumberType", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __itemNumberType;
		
		/// <summary>
		/// Mapped to the XML attribute SureName, so code reading the XML must look for that name,
		/// not codeListQualifier.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore()]
		public bool __codeListQualifierSpecified;
		
		/// <summary>
		/// Incoming values must fit the byte range 0 to 255.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CodeListResponsibleAgency", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __codeListResponsibleAgency;
		
		[XmlIgnore()]
		public bool __codeListResponsibleAgencySpecified;
		
		/// <summary>
		/// subLineIndicator and configurationLevel are free text with no flag, written whenever
		/// non-null.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="subLineIndicator", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __subLineIndicator;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="configurationLevel", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __configurationLevel;
		
		/// <summary>
		/// configurationCoded defaults to 0 and stays out of the XML until its flag is raised.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="configurationCoded", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __configurationCoded;
		
		[XmlIgnore()]
		public bool __configurationCodedSpecified;
		
		
		[XmlIgnore()]
		public ushort lineItemNumber {
			get {
				return this.__lineItemNumber;
			}
			set {
				this.__lineItemNumber = value;
				// Setting the property marks the value as present even when it equals the default
				// 0. The flag is never reset here, so dropping the attribute later means writing
				// false to __lineItemNumberSpecified.
				this.__lineItemNumberSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort actionRequest {
			get {
				return this.__actionRequest;
			}
			set {
				this.__actionRequest = value;
				// Example: actionRequest = 3 stores 3 and sets the flag, giving actionRequest="3"
				// in the output.
				this.__actionRequestSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string itemNumberID {
			get {
				return this.__itemNumberID;
			}
			set {
				// String setters store the value without checks, and assigning null removes the
				// attribute from later output.
				this.__itemNumberID = value;
			}
		}
		
		[XmlIgnore()]
		public string itemNumber {
			get {
				return this.__itemNumber;
			}
			set {
				this.__itemNumber = value;
			}
		}
		
		[XmlIgnore()]
		public string itemNumberType {
			get {
				return this.__itemNumberType;
			}
			set {
				this.__itemNumberType = value;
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
		public string subLineIndicator {
			get {
				return this.__subLineIndicator;
			}
			set {
				this.__subLineIndicator = value;
			}
		}
		
		[XmlIgnore()]
		public string configurationLevel {
			get {
				return this.__configurationLevel;
			}
			set {
				this.__configurationLevel = value;
			}
		}
		
		[XmlIgnore()]
		public ushort configurationCoded {
			get {
				return this.__configurationCoded;
			}
			set {
				this.__configurationCoded = value;
				// This follows the same flag-raising rule as the other numeric properties in the
				// class.
				this.__configurationCodedSpecified = true;
			}
		}
	}
}
