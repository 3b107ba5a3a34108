/*
 * Carries a PAC package segment as XML attributes for XmlSerializer: package count, packaging
 * level and terms, package type identifiers and descriptions, and the rtnPack members. Numeric
 * members are optional and are emitted only when their Specified flag is true. The property
 * setters set that flag, while writing a backing field directly does not. String members have no
 * flag and are emitted whenever non-null; the public __ fields are the actual serialization
 * surface.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// PAC Package
	/// </summary>
	/// Function (2164) To indicate the number and type of packages at the specified packaging level (e.g. label, content or complete shipping).
	[Serializable]
	[XmlRoot]
	[XmlType("PAC", Namespace="http://www.default.com/basetypes")]
	public class PAC 
	{
		
		/// <summary>
		/// unsignedShort limits the count to 0..65535 on both sides: the C# ushort cannot hold
		/// more, and reading a larger or negative attribute value makes deserialization fail.
		/// </summary>
		[XmlAttribute(AttributeName="numberOfPackages", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __numberOfPackages;
		
		[XmlIgnore]
		public bool __numberOfPackagesSpecified;
		
		[XmlIgnore]
		public ushort numberOfPackages
		{
			get {
				return this.__numberOfPackages;
			}
			// A count of 0 set through this setter is written as numberOfPackages="0", while a
			// never-set count is omitted, so the two cases stay distinguishable in the XML.
			set {
				this.__numberOfPackages = value;
				this.__numberOfPackagesSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="packagingLevel", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __packagingLevel;
		
		[XmlIgnore]
		public bool __packagingLevelSpecified;
		
		[XmlIgnore]
		public ushort packagingLevel
		{
			get {
				return this.__packagingLevel;
			}
			set {
				this.__packagingLevel = value;
				this.__packagingLevelSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="packagingRelatedInformation", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __packagingRelatedInformation;
		
		[XmlIgnore]
		public bool __packagingRelatedInformationSpecified;
		
		[XmlIgnore]
		public ushort packagingRelatedInformation
		{
			get {
				return this.__packagingRelatedInformation;
			}
			set {
				this.__packagingRelatedInformation = value;
				this.__packagingRelatedInformationSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="packagingTermsAndConditions", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __packagingTermsAndConditions;
		
		[XmlIgnore]
		public bool __packagingTermsAndConditionsSpecified;
		
		[XmlIgnore]
		public ushort packagingTermsAndConditions
		{
			get {
				return this.__packagingTermsAndConditions;
			}
			set {
				this.__packagingTermsAndConditions = value;
				this.__packagingTermsAndConditionsSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="packageTypeID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __packageTypeID;
		
		[XmlIgnore]
		public string packageTypeID
		{
			get {
				return this.__packageTypeID;
			}
			set {
				this.__packageTypeID = value;
			}
		}
		
		/// <summary>
		/// Written under the attribute name SureName, the same as IMD.codeListQualifier; XML
		/// produced here uses that name rather than codeListQualifier.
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
		
		/// <summary>
		/// The only byte-typed member in these segment classes: unsignedByte restricts the value to
		/// 0..255. Its attribute name also starts with a capital C, unlike the other attributes
		/// here.
		/// </summary>
		[XmlAttribute(AttributeName="CodeListResponsibleAgency", DataType="unsignedByte", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public byte __codeListResponsibleAgency;
		
		[XmlIgnore]
		public bool __codeListResponsibleAgencySpecified;
		
		/// <summary>
		/// The setter only raises the flag; to omit the attribute again, set
		/// __codeListResponsibleAgencySpecified to false directly.
		/// </summary>
		[XmlIgnore]
		public byte codeListResponsibleAgency
		{
			get {
				return this.__codeListResponsibleAgency;
			}
			set {
				this.__codeListResponsibleAgency = value;
				this.__codeListResponsibleAgencySpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="packageTypeDescription", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __packageTypeDescription;
		
		[XmlIgnore]
		public string packageTypeDescription
		{
			get {
				return this.__packageTypeDescription;
			}
			set {
				this.__packageTypeDescription = value;
			}
		}
		
		/// <summary>
		/// Here itemDescriptionType is an optional numeric attribute, whereas IMD declares an
		/// attribute of the same name as a string, so values copied between the two need
		/// conversion.
		/// </summary>
		[XmlAttribute(AttributeName="itemDescriptionType", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __itemDescriptionType;
		
		[XmlIgnore]
		public bool __itemDescriptionTypeSpecified;
		
		[XmlIgnore]
		public ushort itemDescriptionType
		{
			get {
				return this.__itemDescriptionType;
			}
			set {
				this.__itemDescriptionType = value;
				this.__itemDescriptionTypeSpecified = true;
			}
		}
		
		/// <summary>
		/// typeOfPackages and packageTypeID are separate free-text attributes; no link between
		/// them, or to numberOfPackages, is enforced.
		/// </summary>
		[XmlAttribute(AttributeName="typeOfPackages", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __typeOfPackages;
		
		[XmlIgnore]
		public string typeOfPackages
		{
			get {
				return this.__typeOfPackages;
			}
			set {
				this.__typeOfPackages = value;
			}
		}
		
		[XmlAttribute(AttributeName="itemNumberType", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __itemNumberType;
		
		[XmlIgnore]
		public bool __itemNumberTypeSpecified;
		
		[XmlIgnore]
		public ushort itemNumberType
		{
			get {
				return this.__itemNumberType;
			}
			set {
				this.__itemNumberType = value;
				this.__itemNumberTypeSpecified = true;
			}
		}
		
		/// <summary>
		/// rtnPackFreightPmtResponsibility and rtnPackLoadContents have independent flags, so
		/// either can appear in the XML without the other.
		/// </summary>
		[XmlAttribute(AttributeName="rtnPackFreightPmtResponsibility", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __rtnPackFreightPmtResponsibility;
		
		[XmlIgnore]
		public bool __rtnPackFreightPmtResponsibilitySpecified;
		
		[XmlIgnore]
		public ushort rtnPackFreightPmtResponsibility
		{
			get {
				return this.__rtnPackFreightPmtResponsibility;
			}
			set {
				this.__rtnPackFreightPmtResponsibility = value;
				this.__rtnPackFreightPmtResponsibilitySpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="rtnPackLoadContents", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __rtnPackLoadContents;
		
		[XmlIgnore]
		public bool __rtnPackLoadContentsSpecified;
		
		[XmlIgnore]
		public ushort rtnPackLoadContents
		{
			get {
				return this.__rtnPackLoadContents;
			}
			set {
				this.__rtnPackLoadContents = value;
				this.__rtnPackLoadContentsSpecified = true;
			}
		}
		}
}
