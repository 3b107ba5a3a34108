/*
 * Represents a PIA record for XmlSerializer: public double-underscore fields become XML
 * attributes, and the XmlIgnore properties are the wrappers that code uses. The four ushort fields
 * have Specified flags that their setters turn on. Those attributes appear only after assignment
 * or after being read from XML, while the two string fields appear whenever non-null.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="PIA")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class PIA {
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="idFunctionQualifier", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __idFunctionQualifier;
		
		[XmlIgnore()]
		public bool __idFunctionQualifierSpecified;
		
		/// <summary>
		/// itemNumberID is numeric in this class, so non-numeric incoming text fails
		/// deserialization. LIN keeps the same attribute name as a string.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="itemNumberID", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __itemNumberID;
		
		[XmlIgnore()]
		public bool __itemNumberIDSpecified;
		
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
		/// SureName is the attribute name used in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SureName", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore()]
		public bool __codeListQualifierSpecified;
		
		/// <summary>
		/// The XML attribute is codeListResponsAgency, not CodeListResponsibleAgency as in the
		/// other record classes, so documents must use this spelling for PIA.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="codeListResponsAgency", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __codeListResponsAgency;
		
		[XmlIgnore()]
		public bool __codeListResponsAgencySpecified;
		
		
		[XmlIgnore()]
		public ushort idFunctionQualifier 
        {
			get 
            {
				return this.__idFunctionQualifier;
			}
			set 
            {
				this.__idFunctionQualifier = value;
				// Setting the property, even to 0, marks the attribute for output.
				this.__idFunctionQualifierSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public ushort itemNumberID 
        {
			get 
            {
				return this.__itemNumberID;
			}
			set 
            {
				this.__itemNumberID = value;
				// Example: itemNumberID = 4 sets both the field and the flag. Reading an element
				// without itemNumberID leaves the field 0 and the flag false.
				this.__itemNumberIDSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string itemNumber 
        {
			get 
            {
				return this.__itemNumber;
			}
			set 
            {
				// There is no flag here, so a null itemNumber simply leaves the attribute out.
				this.__itemNumber = value;
			}
		}
		
		[XmlIgnore()]
		public string itemNumberType 
        {
			get 
            {
				return this.__itemNumberType;
			}
			set 
            {
				this.__itemNumberType = value;
			}
		}
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
		public ushort codeListResponsAgency 
        {
			get 
            {
				return this.__codeListResponsAgency;
			}
			set 
            {
				this.__codeListResponsAgency = value;
				// The flag is raised on every set, and this class never lowers it.
				this.__codeListResponsAgencySpecified = true;
			}
		}
	}
}
