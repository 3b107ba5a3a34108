/*
 * Represents an MEA measurement segment as XML attributes for XmlSerializer. Nearly every element
 * is kept as a string; only surfaceLayerIndicator is an optional unsigned 16-bit number. Each
 * property is a pass-through wrapper over a public backing field, and the serializer reads and
 * writes those fields, not the properties. String attributes appear in the XML whenever non-null,
 * while surfaceLayerIndicator appears only when its Specified flag is true.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// MEA Measurements
	/// </summary>
	/// Function (2104) To specify physical measurements.
	[Serializable]
	[XmlRoot]
	[XmlType("MEA", Namespace="http://www.default.com/basetypes")]
	public class MEA 
	{	
		[XmlAttribute(AttributeName="measurementApplicationQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measurementApplicationQualifier;
		
		[XmlIgnore]
		public string measurementApplicationQualifier
		{
			get {
				return this.__measurementApplicationQualifier;
			}
			set {
				this.__measurementApplicationQualifier = value;
			}
		}
		
		[XmlAttribute(AttributeName="measurementDimensionCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measurementDimensionCoded;
		
		[XmlIgnore]
		public string measurementDimensionCoded
		{
			get {
				return this.__measurementDimensionCoded;
			}
			set {
				this.__measurementDimensionCoded = value;
			}
		}
		
		[XmlAttribute(AttributeName="measurementSignificanceCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measurementSignificanceCoded;
		
		[XmlIgnore]
		public string measurementSignificanceCoded
		{
			get {
				return this.__measurementSignificanceCoded;
			}
			set {
				this.__measurementSignificanceCoded = value;
			}
		}
		
		[XmlAttribute(AttributeName="measurementAttributeCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measurementAttributeCoded;
		
		[XmlIgnore]
		public string measurementAttributeCoded
		{
			get {
				return this.__measurementAttributeCoded;
			}
			set {
				this.__measurementAttributeCoded = value;
			}
		}
		
		/// <summary>
		/// The unit code is free text, and nothing ties it to measurementValue or the range bounds,
		/// so callers have to keep the three consistent.
		/// </summary>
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
		
		/// <summary>
		/// Stored as text with no parsing or validation, so decimal separators, signs and precision
		/// pass through unchanged in both directions.
		/// </summary>
		[XmlAttribute(AttributeName="measurementValue", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __measurementValue;
		
		[XmlIgnore]
		public string measurementValue
		{
			get {
				return this.__measurementValue;
			}
			set {
				this.__measurementValue = value;
			}
		}
		
		/// <summary>
		/// The range bounds are independent strings: nothing checks that rangeMinimum is below
		/// rangeMaximum, that either parses as a number, or how they relate to measurementValue.
		/// </summary>
		[XmlAttribute(AttributeName="rangeMinimum", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __rangeMinimum;
		
		[XmlIgnore]
		public string rangeMinimum
		{
			get {
				return this.__rangeMinimum;
			}
			set {
				this.__rangeMinimum = value;
			}
		}
		
		[XmlAttribute(AttributeName="rangeMaximum", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __rangeMaximum;
		
		[XmlIgnore]
		public string rangeMaximum
		{
			get {
				return this.__rangeMaximum;
			}
			set {
				this.__rangeMaximum = value;
			}
		}
		
		/// <summary>
		/// Same attribute name and type as IMD.surfaceLayerIndicator, but declared separately; the
		/// two classes share no base type, so a change to one is not picked up by the other.
		/// </summary>
		[XmlAttribute(AttributeName="surfaceLayerIndicator", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __surfaceLayerIndicator;
		
		[XmlIgnore]
		public bool __surfaceLayerIndicatorSpecified;
		
		/// <summary>
		/// The setter raises the flag on any assignment. So copying the value from an instance
		/// whose flag was false still causes surfaceLayerIndicator="0" to be written.
		/// </summary>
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
