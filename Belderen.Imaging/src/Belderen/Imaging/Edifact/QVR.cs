/*
 * Represents a QVR quantity-variance-in-response segment as XML attributes for XmlSerializer,
 * close in shape to QVA but with its own attribute names. The backing fields carry
 * EditorBrowsable(Advanced), which lets editors hide them from completion lists while leaving them
 * public for the serializer. The int and ushort members are optional and gated by Specified flags
 * raised in their setters, while the strings are written whenever non-null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
	/// <summary>
	/// QVR Quantity Variance in Response
	/// </summary>
	/// Function (2148) To indicate quantity in variance, including discrepancy coding.
	[Serializable]
	[XmlRoot]
	[XmlType("QVR", Namespace="http://www.default.com/basetypes")]
	public class QVR 
	{
		/// <summary>
		/// The attribute name is qtyDifference, not quantityDifferenceInformation as in QVA, so the
		/// two classes cannot read each other's XML for this value.
		/// </summary>
		[XmlAttribute(AttributeName="qtyDifference", DataType="int", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __qtyDifference;
		
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __qtyDifferenceSpecified;
		
		[XmlIgnore]
		public int qtyDifference
		{
			get {
				return this.__qtyDifference;
			}
			// Raising the flag here is what makes the value reach the XML; a difference of 0 set
			// this way is written, while a never-set one is omitted.
			set {
				this.__qtyDifference = value;
				this.__qtyDifferenceSpecified = true;
			}
		}
		
		[XmlAttribute(AttributeName="quantityQualifier", DataType="unsignedShort", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ushort __quantityQualifier;
		
		[XmlIgnore]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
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
		
		/// <summary>
		/// Binds only to an attribute named exactly discrepencyCode; QVA's discrepancyCoded is a
		/// different attribute name.
		/// </summary>
		[XmlAttribute(AttributeName="discrepencyCode", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __discrepencyCode;
		
		[XmlIgnore]
		public string discrepencyCode
		{
			get {
				return this.__discrepencyCode;
			}
			set {
				this.__discrepencyCode = value;
			}
		}
		
		[XmlAttribute(AttributeName="changeReason", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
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
		
		[XmlAttribute(AttributeName="changeText", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __changeText;
		
		[XmlIgnore]
		public string changeText
		{
			get {
				return this.__changeText;
			}
			set {
				this.__changeText = value;
			}
		}
		}
}
