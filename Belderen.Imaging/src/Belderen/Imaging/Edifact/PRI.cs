/*
 * Holds a PRI price segment as string XML attributes for XmlSerializer, including the price
 * itself, its qualifiers, the unit basis and the unit. Most members are written whenever non-null.
 * priceType and subLinePriceChange also need their Specified flag, which their setters raise. No
 * member is parsed, so prices travel as text exactly as assigned or read.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// PRI Price Information
	/// </summary>
	/// Function (2137) To convey price information.
	[Serializable]
	[XmlRoot]
	[XmlType("PRI", Namespace="http://www.default.com/basetypes")]
	public class PRI 
	{
		
		[XmlAttribute(AttributeName="priceQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __priceQualifier;
		
		[XmlIgnore]
		public string priceQualifier
		{
			get {
				return this.__priceQualifier;
			}
			set {
				this.__priceQualifier = value;
			}
		}
		
		/// <summary>
		/// The price is kept as a string, so no rounding, culture formatting or range check
		/// applies; a value such as "12.50" is written and read back as those exact characters.
		/// </summary>
		[XmlAttribute(AttributeName="price", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __price;
		
		[XmlIgnore]
		public string price
		{
			get {
				return this.__price;
			}
			set {
				this.__price = value;
			}
		}
		
		[XmlAttribute(AttributeName="priceType", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __priceType;
		
		/// <summary>
		/// This string is gated by a Specified flag: a non-null priceType is still left out of the
		/// XML unless the flag is true, and assigning __priceType directly does not set it.
		/// </summary>
		[XmlIgnore]
		public bool __priceTypeSpecified;
		
		[XmlIgnore]
		public string priceType
		{
			get {
				return this.__priceType;
			}
			set {
				this.__priceType = value;
				this.__priceTypeSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="priceTypeQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __priceTypeQualifier;
		
		[XmlIgnore]
		public string priceTypeQualifier
		{
			get {
				return this.__priceTypeQualifier;
			}
			set {
				this.__priceTypeQualifier = value;
			}
		}
		
		[XmlAttribute(AttributeName="unitPriceBasis", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __unitPriceBasis;
		
		[XmlIgnore]
		public string unitPriceBasis
		{
			get {
				return this.__unitPriceBasis;
			}
			set {
				this.__unitPriceBasis = value;
			}
		}
		
		[XmlAttribute(AttributeName="measureUnitQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measureUnitQualifier;
		
		[XmlIgnore]
		public string measureUnitQualifier
		{
			get {
				return this.__measureUnitQualifier;
			}
			set {
				this.__measureUnitQualifier = value;
			}
		}
		
		[XmlAttribute(AttributeName="subLinePriceChange", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __subLinePriceChange;
		
		/// <summary>
		/// Same gating as priceType: for the attribute to be written, either set subLinePriceChange
		/// through its property or set this flag yourself.
		/// </summary>
		[XmlIgnore]
		public bool __subLinePriceChangeSpecified;
		
		[XmlIgnore]
		public string subLinePriceChange
		{
			get {
				return this.__subLinePriceChange;
			}
			set {
				this.__subLinePriceChange = value;
				this.__subLinePriceChangeSpecified = true;
			}
		}
		}
}
