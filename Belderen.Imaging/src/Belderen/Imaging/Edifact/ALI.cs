/*
 * Holds the customs-clearance fields of an ALI segment as three optional unsigned 16-bit XML
 * attributes for XmlSerializer. Each value sits in a public backing field, which is what the
 * serializer actually writes. That field is paired with an ignored Specified flag: XmlSerializer
 * checks the flag before writing the value and sets it when reading one back. The public
 * properties are ignored by the serializer; they only route assignments so that setting a value
 * also raises its flag.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// ALI Additional Information
	/// </summary>
	/// Function (2159Y) To give additional information for customs clearance purposes.
	[Serializable]
	[XmlRoot]
	[XmlType("ALI", Namespace="http://www.default.com/basetypes")]
	public class ALI 
	{
		
		[XmlAttribute(AttributeName="countryOfOrigin", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __countryOfOrigin;
		
		[XmlIgnore]
		public bool __countryOfOriginSpecified;
		
		[XmlIgnore]
		public ushort countryOfOrigin
		{
			get {
				return this.__countryOfOrigin;
			}
			// Setting 0 here still marks the attribute as present, so countryOfOrigin="0" is
			// written; to drop the attribute again, clear __countryOfOriginSpecified directly.
			set {
				this.__countryOfOrigin = value;
				this.__countryOfOriginSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="dutyRegimeType", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __dutyRegimeType;
		
		[XmlIgnore]
		public bool __dutyRegimeTypeSpecified;
		
		[XmlIgnore]
		public ushort dutyRegimeType
		{
			get {
				return this.__dutyRegimeType;
			}
			set {
				this.__dutyRegimeType = value;
				this.__dutyRegimeTypeSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="specialConditions", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __specialConditions;
		
		[XmlIgnore]
		public bool __specialConditionsSpecified;
		
		[XmlIgnore]
		public ushort specialConditions
		{
			get {
				return this.__specialConditions;
			}
			set {
				this.__specialConditions = value;
				this.__specialConditionsSpecified = true;
			}
		}
		}
}
