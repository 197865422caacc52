using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
namespace ImagedTreeControlLibrary
{
    /// <summary>
    /// Reads and writes the foreign string, the states of a tree's nodes in this library's own
    /// format (format 0, the only one; the format argument is not read). One group a node:
    ///   (ParentID,ID,STATE[,disabled][,hidden])
    /// ParentID is the ID of the nearest ancestor that is not Ignorable, 0 for a node at the top,
    /// as UpdateNodesByID matches them; so no node has the ID 0, and IDs hold no comma, parenthesis
    /// or whitespace, as in a filter string. STATE is on (checked), off (unchecked) or mixed (any
    /// other word: neither). disabled and hidden are written only for a node that is not Enable or
    /// not Visible; without them a node is enabled and visible. Whitespace is ignored and a group
    /// with fewer than three parts, such as a filter pair, is skipped.
    /// Example: (0,A,mixed)(A,A1,on)(A,A2,off,disabled,hidden)
    /// </summary>
    internal class ForeignParser
    {
        private const string TOP_ID = "0";

        public List<NodeState> Parse(string param, int format)
        {
            List<NodeState> states = new List<NodeState>();
            param = Regex.Replace(param, @"\s+", "");
            foreach (string group in param.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = group.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3)
                    continue;
                NodeState state = new NodeState();
                state.ParentID = parts[0] == TOP_ID ? null : parts[0];
                state.SelfID = parts[1];
                if (parts[2] == "on")
                    state.Checked = true;
                else if (parts[2] == "off")
                    state.Checked = false;
                else
                    state.Checked = null;
                state.Enabled = !parts.Skip(3).Contains("disabled");
                state.Visible = !parts.Skip(3).Contains("hidden");
                states.Add(state);
            }
            return states;
        }

        public string Convert(ImagedNodes nodes, int format)
        {
            StringBuilder result = new StringBuilder();
            Convert(nodes, null, result);
            return result.ToString();
        }

        /// <summary>
        /// Ignorable nodes are written but pass the parent through, as UpdateNodesByID reads them.
        /// </summary>
        private void Convert(ImagedNodes nodes, ImagedNodeInfo parent, StringBuilder result)
        {
            foreach (ImagedNodeInfo node in nodes)
            {
                result.Append("(").Append(parent == null ? TOP_ID : parent.ID).Append(",").Append(node.ID).Append(",");
                if (node.Checked == true)
                    result.Append("on");
                else if (node.Checked == false)
                    result.Append("off");
                else
                    result.Append("mixed");
                if (!node.Enable) result.Append(",disabled");
                if (node.Visible != Visibility.Visible) result.Append(",hidden");
                result.Append(")");
                if (node.Children != null)
                {
                    if (node.Ignorable) Convert(node.Children, parent, result);
                    else Convert(node.Children, node, result);
                }
            }
        }
    }
}
