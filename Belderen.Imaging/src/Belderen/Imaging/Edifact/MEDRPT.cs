/*
 * Holds one message's segments as XML-serializable public fields: one field for each single-valued
 * segment type, plus a collection for FTX. Add is the callback that receives each parsed segment.
 * It casts the object to the class named by the type tag and stores it, so a later segment of the
 * same single-valued type replaces an earlier one. FTX segments accumulate instead. A run of
 * consecutive FTX segments with the same subject qualifier is merged into one entry. The getters
 * create their backing objects lazily, so the fields stay null until they are read or set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Belderen.Imaging.Edifact 
{
    [Serializable()]
    [XmlRoot()]
    [XmlTypeAttribute("MEDRPT", Namespace="http://www.default.com/basetypes")]
    public class MEDRPT
    {
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("UNH", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(UNH))]
        public UNH __UNH;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("UNA", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(UNA))]
        public UNA __UNA;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("UNB", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(UNB))]
        public UNB __UNB;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("BGM", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(BGM))]
        public BGM __BGM;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("NAD", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(NAD))]
        public NAD __NAD;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [XmlElement("UNT", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(UNT))]
        public UNT __UNT;
        /// <summary>
        /// This field is serialized under the FTX element name rather than under the collection's
        /// own name.
        /// </summary>
        [XmlElement("FTX", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(FTX))]
        public FTXCollection __FTXCollection;


        #region Interaction Methods
        
        /// <summary>
        /// The cast throws if obj is not the class that matches the type tag. A null obj is stored
        /// as null, and the next property read then replaces it with an empty object.
        /// </summary>
        public void Add(SegmentType type, object obj)
        {
            switch (type)
            {
                case SegmentType.BGM:
                    this.BGM = (BGM)obj;
                    break;
                case SegmentType.FTX:
                    // Only the last entry is compared with the new segment. For example, suppose
                    // the last entry has qualifier X and literal "abc", and the new FTX has
                    // qualifier X and literal "def". The last entry becomes "abcdef", and the new
                    // FTX object is not kept. A sequence with qualifiers X, Y, X gives three
                    // entries.
                    if (this.FTXCollection.Count > 0)
                    {
                        int max = this.FTXCollection.Count - 1;                        
                        if (this.FTXCollection[max].textSubjectQualifier == ((FTX)obj).textSubjectQualifier)
                        {
                            // The literal is written through the FTXCollection getter, so the
                            // stored entry itself is changed in place.
                            FTXCollection[max].textLiteral = this.FTXCollection[max].textLiteral + ((FTX)obj).textLiteral;
                        }
                        else
                            this.FTXCollection.Add((FTX)obj);
                    }
                    else
                        this.FTXCollection.Add((FTX)obj);
                    break;
                case SegmentType.NAD:
                    this.NAD = (NAD)obj;
                    break;
                case SegmentType.UNA:
                    this.UNA = (UNA)obj;
                    break;
                case SegmentType.UNB:
                    this.UNB = (UNB)obj;
                    break;
                case SegmentType.UNH:
                    this.UNH = (UNH)obj;
                    break;
                case SegmentType.UNT:
                    this.UNT = (UNT)obj;
                    break;
                // Segment types with no matching field are dropped without any error.
                default:
                    break;
            }

            if (obj == null)
                return;
            obj = null;
        }
        #endregion

        /// <summary>
        /// Every property below follows the same pattern. The getter creates a default instance
        /// when the field is null, and the setter stores whatever it is given, including null.
        /// </summary>
        [XmlIgnore()]
        public UNH UNH
        {
            get
            {
                if ((this.__UNH == null))
                {
                    this.__UNH = new UNH();
                }
                return this.__UNH;
            }
            set
            {
                this.__UNH = value;
            }
        }
        [XmlIgnore()]
        public UNA UNA
        {
            get
            {
                if ((this.__UNA == null))
                {
                    this.__UNA = new UNA();
                }
                return this.__UNA;
            }
            set
            {
                this.__UNA = value;
            }
        }
        [XmlIgnore()]
        public UNB UNB
        {
            get
            {
                if ((this.__UNB == null))
                {
                    this.__UNB = new UNB();
                }
                return this.__UNB;
            }
            set
            {
                this.__UNB = value;
            }
        }
        [XmlIgnore()]
        public BGM BGM
        {
            get
            {
                if ((this.__BGM == null))
                {
                    this.__BGM = new BGM();
                }
                return this.__BGM;
            }
            set
            {
                this.__BGM = value;
            }
        }
        [XmlIgnore()]
        public NAD NAD
        {
            get
            {
                if ((this.__NAD == null))
                {
                    this.__NAD = new NAD();
                }
                return this.__NAD;
            }
            set
            {
                this.__NAD = value;
            }
        }
        [XmlIgnore()]
        public UNT UNT
        {
            get
            {
                if ((this.__UNT == null))
                {
                    this.__UNT = new UNT();
                }
                return this.__UNT;
            }
            set
            {
                this.__UNT = value;
            }
        }
        /// <summary>
        /// Reading this property on a new message creates an empty collection. Add relies on that
        /// when it reads Count on the first FTX segment.
        /// </summary>
        [XmlIgnore()]
        public FTXCollection FTXCollection
        {
            get
            {
                if ((this.__FTXCollection == null))
                {
                    this.__FTXCollection = new FTXCollection();
                }
                return this.__FTXCollection;
            }
            set
            {
                this.__FTXCollection = value;
            }
        }
    }
}
