/*
 * Maps an IMD item-description segment onto XML attributes for XmlSerializer, mixing plain string
 * attributes with optional unsigned 16-bit codes. Strings without a flag are written whenever they
 * are non-null. itemCharacteristics and the numeric codes are written only when their Specified
 * flag is true; their property setters raise the flag, and deserialization sets it when the
 * attribute is read. The XmlIgnore properties only wrap the public backing fields that the
 * serializer actually uses.
 */
using System;
using System.Xml.Serialization;
namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// IMD Item description.
	/// </summary>
	/// Function (2000) Specifies a description for an item not in itself adequate to identify it for the purpose of trade but
	/// normally needed to confirm an order line. The description can be provided as a code or as free form text.
	[Serializable]
	[XmlRoot]
	[XmlType("IMD", Namespace="http://www.default.com/basetypes")]
	public class IMD 
	{
		/// <summary>
		/// This member has no Specified flag: a null value leaves the attribute out, and any
		/// non-null value is written.
		/// </summary>
		[XmlAttribute(AttributeName="itemDescriptionType", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __itemDescriptionType;
		
		[XmlIgnore]
		public string itemDescriptionType
		{
			get {
				return this.__itemDescriptionType;
			}
			set {
				this.__itemDescriptionType = value;
			}
		}
		
		[XmlAttribute(AttributeName="itemCharacteristics", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __itemCharacteristics;
		
		/// <summary>
		/// Unlike the other strings, itemCharacteristics needs this flag even when non-null;
		/// assigning __itemCharacteristics directly leaves the flag false, and the attribute is
		/// left out of the output.
		/// </summary>
		[XmlIgnore]
		public bool __itemCharacteristicsSpecified;
		
		[XmlIgnore]
		public string itemCharacteristics
		{
			get {
				return this.__itemCharacteristics;
			}
			set {
				this.__itemCharacteristics = value;
				this.__itemCharacteristicsSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="itemDescriptionID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __itemDescriptionID;
		
		[XmlIgnore]
		public string itemDescriptionID
		{
			get {
				return this.__itemDescriptionID;
			}
			set {
				this.__itemDescriptionID = value;
			}
		}
		
		/// <summary>
		/// Serialized under the attribute name SureName, so the XML never contains a
		/// codeListQualifier attribute; readers must look for SureName.
		/// </summary>
		[XmlAttribute(AttributeName="SureName", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __codeListQualifier;
		
		[XmlIgnore]
		public bool __codeListQualifierSpecified;
		
		[XmlIgnore]
		public ushort codeListQualifier
		{
			get {
				return this.__codeListQualifier;
			}
			set {
				this.__codeListQualifier = value;
				this.__codeListQualifierSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="codeListResponsAgency", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __codeListResponsAgency;
		
		[XmlIgnore]
		public bool __codeListResponsAgencySpecified;
		
		[XmlIgnore]
		public ushort codeListResponsAgency
		{
			get {
				return this.__codeListResponsAgency;
			}
			set {
				this.__codeListResponsAgency = value;
				this.__codeListResponsAgencySpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="itemDescription", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __itemDescription;
		
		[XmlIgnore]
		public string itemDescription
		{
			get {
				return this.__itemDescription;
			}
			set {
				this.__itemDescription = value;
			}
		}
		
		/// <summary>
		/// The getter returns 0 both when the attribute was absent and when it held 0; only
		/// __surfaceLayerIndicatorSpecified tells these two cases apart.
		/// </summary>
		[XmlAttribute(AttributeName="surfaceLayerIndicator", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __surfaceLayerIndicator;
		
		[XmlIgnore]
		public bool __surfaceLayerIndicatorSpecified;
		
		[XmlIgnore]
		public ushort surfaceLayerIndicator
		{
			get {
				return this.__surfaceLayerIndicator;
			}
			set {
				this.__surfaceLayerIndicator = value;
				this.__surfaceLayerIndicatorSpecified = true;
			}
		}
		}
}
