/*
 * Models a QVA quantity-variance segment as XML attributes for XmlSerializer: a signed difference,
 * a numeric quantity qualifier and three string codes or reasons. The numeric members are optional
 * and are gated by Specified flags that their setters raise. The strings are written whenever
 * non-null.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// QVA Quantity variance
	/// </summary>
	/// Function (2384) To indicate quantity difference details.
	[Serializable]
	[XmlRoot]
	[XmlType("QVA", Namespace="http://www.default.com/basetypes")]
	public class QVA 
	{
		
		/// <summary>
		/// The field is a signed int, so negative differences can be represented; for example, -3
		/// is written as quantityDifferenceInformation="-3".
		/// </summary>
		[XmlAttribute(AttributeName="quantityDifferenceInformation", DataType="int", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public int __quantityDifferenceInformation;
		
		[XmlIgnore]
		public bool __quantityDifferenceInformationSpecified;
		
		[XmlIgnore]
		public int quantityDifferenceInformation
		{
			get {
				return this.__quantityDifferenceInformation;
			}
			set {
				this.__quantityDifferenceInformation = value;
				this.__quantityDifferenceInformationSpecified = true;
			}
		}
		
		/// <summary>
		/// Unlike the difference, the qualifier is unsigned, so a negative value in the XML makes
		/// deserialization fail.
		/// </summary>
		[XmlAttribute(AttributeName="quantityQualifier", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public ushort __quantityQualifier;
		
		[XmlIgnore]
		public bool __quantityQualifierSpecified;
		
		[XmlIgnore]
		public ushort quantityQualifier
		{
			get {
				return this.__quantityQualifier;
			}
			set {
				this.__quantityQualifier = value;
				this.__quantityQualifierSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="discrepancyCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __discrepancyCoded;
		
		[XmlIgnore]
		public string discrepancyCoded
		{
			get {
				return this.__discrepancyCoded;
			}
			set {
				this.__discrepancyCoded = value;
			}
		}
		
		/// <summary>
		/// changeReasonCoded and changeReason are separate attributes, and nothing keeps them
		/// consistent with each other.
		/// </summary>
		[XmlAttribute(AttributeName="changeReasonCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __changeReasonCoded;
		
		[XmlIgnore]
		public string changeReasonCoded
		{
			get {
				return this.__changeReasonCoded;
			}
			set {
				this.__changeReasonCoded = value;
			}
		}
		
		[XmlAttribute(AttributeName="changeReason", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __changeReason;
		
		[XmlIgnore]
		public string changeReason
		{
			get {
				return this.__changeReason;
			}
			set {
				this.__changeReason = value;
			}
		}
		}
}
