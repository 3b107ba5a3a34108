/*
 * Carries three small numeric values of a CPS record for XmlSerializer. Each is a public field
 * written as an XML attribute and paired with a bool Specified flag that decides whether the
 * attribute is emitted. The XmlIgnore properties wrap the fields and raise the matching flag on
 * every set. Values assigned through them therefore appear in the output, while zero defaults left
 * untouched are omitted.
 */
using System;
using System.Xml.Serialization;


namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="CPS")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class CPS
    {
		
		/// <summary>
		/// An incoming HierarchicalIdNumber outside 0 to 255 fails to deserialize, since the field
		/// is a byte.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="HierarchicalIdNumber", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __hierarchicalIdNumber;
		
		[XmlIgnore()]
		public bool __hierarchicalIdNumberSpecified;
		
		/// <summary>
		/// Written under the attribute name HierachticalParentID, spelled exactly as here. Changing
		/// the name changes the XML, so existing documents would no longer map onto this field.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="HierachticalParentID", 
                                                        DataType="unsignedByte", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public byte __hierachticalParentID;
		
		[XmlIgnore()]
		public bool __hierachticalParentIDSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="PackagingLevelCoded", 
                                                        DataType="unsignedShort", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public ushort __packagingLevelCoded;
		
		[XmlIgnore()]
		public bool __packagingLevelCodedSpecified;
		
		
		[XmlIgnore()]
		public byte HierarchicalIdNumber {
			get {
				return this.__hierarchicalIdNumber;
			}
			set {
				this.__hierarchicalIdNumber = value;
				// Example: HierarchicalIdNumber = 0 sets the flag, so HierarchicalIdNumber="0" is
				// written. With no assignment the field is also 0, but the attribute is left out.
				this.__hierarchicalIdNumberSpecified = true;
			}
		}
		
		
		[XmlIgnore()]
		public byte HierachticalParentID {
			get {
				return this.__hierachticalParentID;
			}
			set {
				this.__hierachticalParentID = value;
				this.__hierachticalParentIDSpecified = true;
			}
		}
		
		
		[XmlIgnore()]
		public ushort PackagingLevelCoded {
			get {
				return this.__packagingLevelCoded;
			}
			set {
				this.__packagingLevelCoded = value;
				this.__packagingLevelCodedSpecified = true;
			}
		}
	}
}
