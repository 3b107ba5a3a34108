namespace Belderen.Imaging.Edifact
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Belderen.Imaging.Properties;

    /// <summary>
    /// Shows a message object as a tree: one node per segment, its values as child nodes, named as
    /// the message's XML form names them.
    /// </summary>
    public class EdifactViewer : Form
    {
        private readonly TreeView _treeView;

        public EdifactViewer()
        {
            _treeView = new TreeView { Dock = DockStyle.Fill };
            Controls.Add(_treeView);
            ClientSize = new Size(500, 450);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.Dialog_EdifactViewer;
        }

        /// <summary>
        /// Fills the tree from the object; a non-empty title is shown in the window caption.
        /// </summary>
        public void FillDataFromObject(object message, string title)
        {
            var xml = new XmlDocument();
            using (var writer = new StringWriter())
            {
                new XmlSerializer(message.GetType()).Serialize(writer, message);
                xml.LoadXml(writer.ToString());
            }

            _treeView.Nodes.Clear();
            _treeView.Nodes.Add(CreateNode(xml.DocumentElement));
            _treeView.ExpandAll();
            if (!string.IsNullOrEmpty(title))
                Text = string.Format("{0} - {1}", Text, title);
        }

        private static TreeNode CreateNode(XmlElement element)
        {
            var node = new TreeNode(element.LocalName);
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns")
                    node.Nodes.Add(string.Format("{0}: {1}", attribute.LocalName, attribute.Value));
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                    node.Nodes.Add(CreateNode((XmlElement)child));
            }
            return node;
        }
    }
}
