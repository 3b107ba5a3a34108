/*
 * Wraps one MEDRPT message as the XML root element and fills it from an array of parsed segments.
 * PopulateMessage passes MEDRPT.Add to a SegmentProcessor as its callback, so each segment the
 * processor handles is routed into the inner MEDRPT. That inner object is created the first time
 * the property is read.
 */
namespace Belderen.Imaging.Edifact 
{
    [System.Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("KAVMEDRPT", Namespace="http://www.default.com/basetypes", IsNullable=false)]
    public class KAVMEDRPT : Belderen.Imaging.Edifact.IMessage
    {
        
        /// <summary>
        /// XmlSerializer reads and writes this public field, since the property below is marked
        /// XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MEDRPT", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.default.com/basetypes", IsNullable=false, Type=typeof(MEDRPT))]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MEDRPT __MEDRPT;
        
        /// <summary>
        /// The getter creates an empty MEDRPT on first read and never returns null. Setting null
        /// makes the next read create a fresh one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MEDRPT MEDRPT
        {
            get
            {
                if ((this.__MEDRPT == null))
                {
                    this.__MEDRPT = new MEDRPT();
                }
                return this.__MEDRPT;
            }
            set
            {
                this.__MEDRPT = value;
            }
        }

        ~KAVMEDRPT()
        {
            MEDRPT = null;
        }

        #region Interaction Methods

        public void PopulateMessage(ref Segment[] segments)
        {
            // The delegate is bound to the MEDRPT instance that exists at this moment. Replacing
            // MEDRPT later does not redirect segments that are processed through this delegate.
            SegmentProcessor s = new SegmentProcessor(
                new AddSegmentDelegate(MEDRPT.Add));

            s.ProcessSegments(segments);
        }

        #endregion

        public KAVMEDRPT()
        {
        }
        
        private SegmentProcessor sp = new SegmentProcessor();
    }
}
