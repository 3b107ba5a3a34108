/*
 * Holds one name-and-address party as plain strings and maps it to XML attributes for
 * System.Xml.Serialization. Each public property is marked XmlIgnore and only reads or writes a
 * public backing field, and the serializer reads and writes those fields as unqualified attributes
 * in the basetypes namespace. Two setters also raise a boolean flag alongside their value. A
 * caller who assigns the fields directly bypasses those flags.
 */
namespace Belderen.Imaging.Edifact
{
	using System.Xml.Serialization;


	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.default.com/basetypes", TypeName="NAD")]
	[System.Xml.Serialization.XmlRootAttribute]
	[System.Serializable()]
	public class NAD {
		/// <summary>
		/// Because the property is ignored, a serialized instance carries only the backing field's
		/// attribute, so renaming a field or its AttributeName changes the XML but not this
		/// property's name.
		/// </summary>
		[XmlIgnore()]
		public string PartyQualifier {
			get {
				return this.__partyQualifier;
			}
			set {
				this.__partyQualifier = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="PartyQualifier", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __partyQualifier;
		
		/// <summary>
		/// Title is stored in __partyIDIdentification, and that field is written under the
		/// attribute name "Title", so the property, field and attribute names differ.
		/// </summary>
		[XmlIgnore()]
		public string Title {
			get {
				return this.__partyIDIdentification;
			}
			set {
				this.__partyIDIdentification = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="Title", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __partyIDIdentification;
		
		[XmlIgnore()]
		public string SureName {
			get {
				return this.__sureName;
			}
			set {
				this.__sureName = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="SureName", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __sureName;

		/// <summary>
		/// Setting FirstName, even to null, also sets __codeListResponsibleAgencySpecified to true,
		/// while assigning _firstname directly leaves the flag unchanged.
		/// </summary>
		[XmlIgnore()]
		public string FirstName {
			get {
				return this._firstname;
			}
			set {
				this._firstname = value;
				this.__codeListResponsibleAgencySpecified = true;
			}
		}
		/// <summary>
		/// The FirstName value appears in XML as the attribute "CodeListResponsibleAgency", not
		/// "FirstName".
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName="CodeListResponsibleAgency", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string _firstname;
		
		/// <summary>
		/// Set only by the FirstName setter, this flag is never cleared by the class itself and is
		/// excluded from the XML.
		/// </summary>
		[XmlIgnore()]
		public bool __codeListResponsibleAgencySpecified;

		[XmlIgnore()]
		public string Address {
			get {
				return this._address;
			}
			set {
				this._address = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="Address", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string _address;

		[XmlIgnore()]
		public string PartyName {
			get {
				return this.__partyName;
			}
			set {
				this.__partyName = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="PartyName", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __partyName;

		[XmlIgnore()]
		public string StreetName {
			get {
				return this.__streetName;
			}
			set {
				this.__streetName = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="StreetName", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __streetName;
		
		[XmlIgnore()]
		public string CityName {
			get {
				return this.__cityName;
			}
			set {
				this.__cityName = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="CityName", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __cityName;

		[XmlIgnore()]
		public string CountrySubEntityID {
			get {
				return this.__countrySubEntityID;
			}
			set {
				this.__countrySubEntityID = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="CountrySubEntityID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __countrySubEntityID;
		
		[XmlIgnore()]		
		public string PostCodeID {
			get {
				return this.__postCodeID;
			}
			set {
				this.__postCodeID = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="PostCodeID", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __postCodeID;

		/// <summary>
		/// Setting CountryCoded also sets __countryCodedSpecified to true, so a value given through
		/// the property is written on serialization.
		/// </summary>
		[XmlIgnore()]
		public string CountryCoded {
			get {
				return this.__countryCoded;
			}
			set {
				this.__countryCoded = value;
				this.__countryCodedSpecified = true;
			}
		}
		[System.Xml.Serialization.XmlAttribute(AttributeName="CountryCoded", DataType="string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Namespace="http://www.default.com/basetypes")]
		public string __countryCoded;
		
		/// <summary>
		/// The serializer pairs this flag with __countryCoded by name: the CountryCoded attribute
		/// is written only while it is true, and deserialization sets it when the attribute is
		/// present. Assigning __countryCoded directly leaves it false, so that value is dropped
		/// from output.
		/// </summary>
		[XmlIgnore()]
		public bool __countryCodedSpecified;
	}
}
