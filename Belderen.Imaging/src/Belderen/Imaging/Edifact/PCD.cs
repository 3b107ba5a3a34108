/*
 * Holds a PCD record for XmlSerializer with every field gated by a Specified flag. No attribute is
 * written until a value is assigned through its property or read from XML. The percentage is kept
 * as a string, so its text is never parsed, while the qualifier, basis and code list values are
 * ushort.
 */
using System;
using System.Xml.Serialization;


namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="PCD")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class PCD
    {
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="percentageQualifier", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __percentageQualifier;
		
		[XmlIgnore()]
		public bool __percentageQualifierSpecified;
		
		/// <summary>
		/// This string also has a Specified flag, so a non-null percentage assigned straight to the
		/// field is still omitted unless __percentageSpecified is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="percentage", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __percentage;
		
		[XmlIgnore()]
		public bool __percentageSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="percentageBasisCoded", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __percentageBasisCoded;
		
		[XmlIgnore()]
		public bool __percentageBasisCodedSpecified;
		
		/// <summary>
		/// Written under the attribute name SureName.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore()]
		public bool __codeListQualifierSpecified;
		
		/// <summary>
		/// The agency here is a ushort, accepting 0 to 65535, while ALC, LIN, PAT and TOD hold the
		/// same attribute name as a byte.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="CodeListResponsibleAgency", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListResponsibleAgency;
		
		[XmlIgnore()]
		public bool __codeListResponsibleAgencySpecified;
		
		
		[XmlIgnore()]
		public ushort percentageQualifier {
			get {
				return this.__percentageQualifier;
			}
			set {
				this.__percentageQualifier = value;
				this.__percentageQualifierSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string percentage {
			get {
				return this.__percentage;
			}
			set {
				this.__percentage = value;
				// Example: percentage = "12.5" stores that text as-is and sets the flag, producing
				// percentage="12.5".
				this.__percentageSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort percentageBasisCoded {
			get {
				return this.__percentageBasisCoded;
			}
			set {
				this.__percentageBasisCoded = value;
				this.__percentageBasisCodedSpecified = true;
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
		public ushort codeListResponsibleAgency {
			get {
				return this.__codeListResponsibleAgency;
			}
			set {
				this.__codeListResponsibleAgency = value;
				// Every setter in this class raises its flag, and none clears it.
				this.__codeListResponsibleAgencySpecified = true;
			}
		}
	}
}
