/*
 * Fills a tree with one node per capability holder of the assigned TwCapabilities. Each node's
 * children list the holder's description, current and default value, its range or allowed values
 * when present, and its access. The tree is rebuilt only when the property is assigned.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Belderen.Twain.TwainLib
{
    /// <summary>Shows each capability of the source with its values and whether it can be read and written.</summary>
    public class SupportedCapsTree : TreeView
    {
        private TwCapabilities capabilities;

        public TwCapabilities Capabilities
        {
            get { return capabilities; }
            set
            {
                capabilities = value;
                Nodes.Clear();
                // Null leaves the tree empty, since it was cleared just before.
                if (value == null) return;
                foreach (CapabilityHolder holder in value)
                {
                    TreeNode node = Nodes.Add(holder.FriendlyName);
                    node.Nodes.Add(holder.Description);
                    node.Nodes.Add(string.Format("Current: {0}", holder.CurrentValue));
                    node.Nodes.Add(string.Format("Default: {0}", holder.DefaultValue));
                    // A non-null MinValue is taken as the sign that the holder describes a range.
                    if (holder.MinValue != null)
                        node.Nodes.Add(string.Format("Range: {0} - {1}, step {2}", holder.MinValue, holder.MaxValue, holder.StepSize));
                    if (holder.ValidEnums != null)
                        node.Nodes.Add(string.Format("Values: {0}", string.Join(", ", holder.ValidEnums.Select(v => v.ToString()))));
                    // CanWrite is checked first, so a writable capability shows Read/Write
                    // whatever CanRead says.
                    node.Nodes.Add(holder.CanWrite ? "Read/Write" : holder.CanRead ? "Read only" : "Not readable");
                }
            }
        }
    }
}
