/*
 * Holds a QTY record as three string attributes for XmlSerializer, two of them gated by Specified
 * flags that the property setters raise. A copy constructor builds a new instance from another one
 * through those setters.
 */
using System;
using System.Xml.Serialization;

namespace Belderen.Imaging.Edifact
{
    [System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.default.com/basetypes", 
                                                TypeName="QTY")]
	[System.Xml.Serialization.XmlRootAttribute()]
    
	public class QTY 
    {
		
		/// <summary>
		/// Even though it is a string, qtyQualifier is written only while its flag is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qtyQualifier", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __qtyQualifier;
		
		[XmlIgnore()]
		public bool __qtyQualifierSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="quantity", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __quantity;
		
		[XmlIgnore()]
		public bool __quantitySpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="measureUnitQualifier", 
                                                        DataType="string", 
                                                        Form=System.Xml.Schema.XmlSchemaForm.Unqualified, 
                                                        Namespace="http://www.default.com/basetypes")]
		public string __measureUnitQualifier;
		
		
		[XmlIgnore()]
		public string qtyQualifier 
        {
			get 
            {
				return this.__qtyQualifier;
			}
			set 
            {
				this.__qtyQualifier = value;
				this.__qtyQualifierSpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string quantity 
        {
			get 
            {
				return this.__quantity;
			}
			set 
            {
				this.__quantity = value;
				this.__quantitySpecified = true;
			}
		}
		
		[XmlIgnore()]
		public string measureUnitQualifier 
        {
			get 
            {
				return this.__measureUnitQualifier;
			}
			set 
            {
				this.__measureUnitQualifier = value;
			}
		}


        /// <summary>
        /// XmlSerializer needs this parameterless constructor because the class also declares a
        /// copy constructor.
        /// </summary>
        public QTY()
        {
         
        }


        /// <summary>
        /// Copying goes through the properties, so qtyQualifier and quantity come out flagged as
        /// specified even when the source had its flags false. A null qtyObject throws
        /// NullReferenceException. The copy shares the source's string instances, which cannot
        /// change.
        /// </summary>
        public QTY(QTY qtyObject)
        {
          this.measureUnitQualifier = qtyObject.measureUnitQualifier;
          this.qtyQualifier = qtyObject.qtyQualifier;
          this.quantity = qtyObject.quantity;
        }
	}
}
