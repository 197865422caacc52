/*
 * Models a checkbox tree of nodes, each holding an ID, title, image file name and tri-state check
 * and expand flags, built from an XML file whose Tree element nests Node elements. Setting a
 * node's Checked pushes the value down to every descendant. Each child collection turns a child's
 * Checked change into a SummaryState event, which the owning node copies into its own state and
 * re-raises, so states roll up to the root. Trees can be pruned by allowed (parent ID, node ID)
 * pairs and synced with a foreign string through ForeignParser. Ignorable nodes are skipped as
 * parents, so their children match against the nearest non-ignorable ancestor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System;
using System.Text.RegularExpressions;
namespace ImagedTreeControlLibrary
{
    public class ImagedNodes : ObservableCollection<ImagedNodeInfo>
    {
        
        /// <summary>
        /// When the filter text, after all whitespace is removed, equals this string, FilterItems
        /// leaves the tree untouched.
        /// </summary>
        private const string ALL_FILTER = "(0,0,on)";

        public object Tag
        {
            get;
            set;
        }
        /// <summary>
        /// Hides the base Add, so only items added through this method are subscribed for Checked
        /// changes that feed SummaryState.
        /// </summary>
        public new void Add(ImagedNodeInfo item)
        {
            item.PropertyChanged += item_PropertyChanged;
            base.Add(item);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only Checked changes are forwarded, renamed to SummaryState so the node owning this
        /// collection can recompute its own state.
        /// </summary>
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Checked")
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SummaryState"));
            }
        }
        public void RefreshItemsState()
        {
            RefreshItemsState(this);
        }
        /// <summary>
        /// Only leaves raise Checked directly; parents are refreshed indirectly because each leaf
        /// event bubbles up through SummaryState.
        /// </summary>
        private void RefreshItemsState(ImagedNodes nodes)
        {
            foreach (ImagedNodeInfo node in nodes)
            {
                if (node.Children != null)
                {
                    if (node.Children.Count > 0)
                    {
                        RefreshItemsState(node.Children);
                    }
                    else
                    {
                        node.Refresh();
                    }
                }
                else
                {
                    if (node != null) node.Refresh();
                }
            }
        }
        /// <summary>
        /// Any null child gives null, and a mix of true and false also gives null. With no true
        /// child the result is false, which includes an empty collection, and it is true only when
        /// every child is true. For example, [true, false] leaves isOne true and isAllTrue false,
        /// which returns null.
        /// </summary>
        public bool? SummaryState
        { 
            get
            {
                bool isOne = false;
                bool isAllTrue = true;
                foreach (ImagedNodeInfo node in this)
                {
                    if (node.Checked != null)
                    {
                        if (node.Checked == true)
                            isOne = true;
                        else
                            isAllTrue = false;
                    }
                    else
                    {
                        return null;
                    }
                }
                if (!isAllTrue && isOne)
                    return null;
                else if (!isOne)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// The recursion dereferences Children, so every node needs a non-null Children collection,
        /// which BuildTreeFromXMLFile always assigns, possibly empty.
        /// </summary>
        public void CollapseAll()
        {
            if (this.Items != null)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.Items[i].Expanded = false;
                    this.Items[i].Children.CollapseAll();
                }
            }
        }
        public void ExpandAll()
        {
            if (this.Items != null)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.Items[i].Expanded = true;
                    this.Items[i].Children.ExpandAll();
                }
            }
        }
        public void UpdateNodesFromForeignString(string param)
        {
            ImagedNodeInfo.UpdateNodesFromForeignString(this, param);
        }
        public string GenerateForeignString(int format)
        {
            return ImagedNodeInfo.GenerateForeignString(this, format);
        }
        /// <summary>
        /// Each parenthesised group with exactly two comma-separated parts becomes a pair. For
        /// example, "(A,0),(A,B)" splits into "A,0", "," and "A,B"; the lone comma has no parts and
        /// is dropped, leaving pairs (A,0) and (A,B).
        /// </summary>
        public void FilterItems(string Filter)
        {
            
            Filter = Regex.Replace(Filter, @"\s+", "");
            if (ALL_FILTER != Filter)
            {
                List<KeyValuePair<String, String>> allowedIDPairs;
                allowedIDPairs = Filter.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Split(new char[] { ',', ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length == 2).Select(s => new KeyValuePair<string, string>(s.Split(new char[] { ',', ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries)[0], s.Split(new char[] { ',', ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries)[1])).ToList();
                FilterItems(this, null, ref allowedIDPairs);
            }
        }
        /// <summary>
        /// Keeps a root only if (ID, "0") is allowed, and a non-ignorable child only if (Parent.ID,
        /// ID) is allowed. Removals are collected first because removing during the foreach would
        /// invalidate the enumerator.
        /// </summary>
        private void FilterTopItems(ImagedNodes nodes, ref List<KeyValuePair<String, String>> allowedIDPairs)
        {
            try
            {
                ImagedNodes nodesToRemove = new ImagedNodes();
                foreach (ImagedNodeInfo node in nodes)
                {
                    if (node.Parent == null && !allowedIDPairs.Contains(new KeyValuePair<string, string>(node.ID, "0")))
                    {
                        nodesToRemove.Add(node);
                    }
                    if (node.Parent != null && !node.Ignorable && !allowedIDPairs.Contains(new KeyValuePair<string, string>(node.Parent.ID, node.ID)))
                    {
                        nodesToRemove.Add(node);
                    }
                }
                foreach (ImagedNodeInfo node in nodesToRemove)
                {
                    nodes.Remove(node);
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Only nodes that have children are tested, so leaves are always kept. A top-level node
        /// needs (ID, "0") and a deeper one needs (parent ID, ID). Ignorable nodes are never
        /// removed by the pair test, and their children are matched against the ignorable node's
        /// own parent.
        /// </summary>
        private void FilterItems(ImagedNodes nodes, ImagedNodeInfo parent, ref List<KeyValuePair<String, String>> allowedIDPairs)
        {
            try
            {
                ImagedNodes nodesToRemove = new ImagedNodes();
                foreach (ImagedNodeInfo node in nodes)
                {
                    if (node.Children != null && node.Children.Count > 0)
                    {
                        if (parent == null && !node.Ignorable && !allowedIDPairs.Contains(new KeyValuePair<string, string>(node.ID, "0")))
                        {
                            nodesToRemove.Add(node);
                        }
                        if (parent != null && !node.Ignorable && !allowedIDPairs.Contains(new KeyValuePair<string, string>(parent.ID, node.ID)))
                        {
                            nodesToRemove.Add(node);
                        }
                        if (node.Ignorable) FilterItems(node.Children, parent, ref allowedIDPairs);
                        else FilterItems(node.Children, node, ref allowedIDPairs);
                        // After its subtree is filtered, a node left with no children is removed
                        // even if its own pair was allowed; it may already be in the list, and a
                        // second Remove simply finds nothing.
                        if (node.Children.Count == 0)
                        {
                            nodesToRemove.Add(node);
                        }
                    }
                }
                foreach (ImagedNodeInfo node in nodesToRemove)
                {
                    nodes.Remove(node);
                }
            }
            catch (Exception)
            {
            }
        }
    }
    public class ImagedNodeInfo : INotifyPropertyChanged
    {
        private bool? _checked = false;
        private bool? _expanded = false;

        /// <summary>
        /// Static fallback that the parameterized constructor uses when it is given an empty
        /// initial directory.
        /// </summary>
        public static string GeneralInitialDirectory
        {
            get;
            set;
        }

        private ImagedNodes _children;

        public string ID
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public string Image
        {
            get;
            set;
        }
        public string InitialDirectory
        {
            get;
            set;
        }
        public Visibility Visible
        {
            get;
            set;
        }

        public bool Enable
        {
            get;
            set;
        }
        public bool Ignorable
        {
            get;
            set;
        }
        public ImagedNodeInfo Parent
        {
            get;
            set;
        }
        /// <summary>
        /// The setter subscribes to the new collection's SummaryState, so the value must not be
        /// null.
        /// </summary>
        public ImagedNodes Children
        {
            get
            {
                return this._children;
            }
            set
            {
                this._children = value;
                this._children.PropertyChanged += _children_PropertyChanged;
            }
        }

        /// <summary>
        /// Writes the backing field rather than Checked, because the Checked setter would push the
        /// summary back down and overwrite the children's individual states.
        /// </summary>
        void _children_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SummaryState")
            {
                this._checked = ((ImagedNodes)sender).SummaryState;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Checked"));
            }
        }

        /// <summary>
        /// Image is resolved relative to InitialDirectory. An empty directory, as the default
        /// constructor sets, makes the path relative to the process working directory. The result
        /// is null when there is no directory or no such file.
        /// </summary>
        public BitmapImage Bitmap
        {
            get {
                if (this.InitialDirectory != null)
                {
                    string imageFileName = Path.Combine(this.InitialDirectory, this.Image);
                    if (File.Exists(imageFileName))
                    {
                        return new BitmapImage(new Uri(Path.GetFullPath(imageFileName)));
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Tracing Checked = true on a node with two children: after the first child is set, the
        /// SummaryState handler briefly overwrites _checked with null for the mixed state, and
        /// after the second it becomes true. For a non-empty child list the final state therefore
        /// equals the assigned value, and the same holds for false and null.
        /// </summary>
        public bool? Checked
        {
            get
            { 
                return _checked;
            }
            set
            {
                _checked = value;
                if (Children != null)
                {
                    foreach (ImagedNodeInfo node in Children)
                    {
                        node.Checked = value;
                    }
                }
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Checked"));
            }
        }

        public bool? Expanded
        {
            get
            {
                return _expanded;
            }
            set
            {
                _expanded = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Expanded"));
            }
        }

        /// <summary>
        /// Visible is not set and so keeps Visibility.Visible, the enum default. Checked is
        /// assigned while Children is still null, so nothing cascades.
        /// </summary>
        public ImagedNodeInfo()
        {
            Checked = false;
            Title = "";
            ID = "";
            Image = "";
            Enable = true;
            this.Ignorable = false;
            InitialDirectory = "";
        }

        /// <summary>
        /// An empty initialDirectory falls back to GeneralInitialDirectory when it is set.
        /// Otherwise InitialDirectory stays null, so Bitmap returns null.
        /// </summary>
        public ImagedNodeInfo(string id, string title, string image, string initialDirectory = "",ImagedNodeInfo parent = null)
        {
            this.Ignorable = false;
            this.Enable = true;
            this.Title = title;
            this.Image = image;
            this.Parent = parent;
            this.ID = id;
            this.Checked = false;
            
            if (initialDirectory.Length == 0)
            {
                if (GeneralInitialDirectory != null)
                {
                    InitialDirectory = GeneralInitialDirectory;
                }
            }
            else
            {
                InitialDirectory = initialDirectory;
            }

        }

        /// <summary>
        /// The root element must be named Tree. DTDs are parsed, but with no XmlResolver external
        /// resources are not fetched. A missing file shows a message box and yields an empty
        /// collection.
        /// </summary>
        public static ImagedNodes BuildTreeFromXMLFile(string XMLFile)
        {
            if (File.Exists(XMLFile))
            {
                XDocument doc;
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(XMLFile, settings))
                {
                    doc = XDocument.Load(reader);
                }
                return ImagedNodeInfo.GetChildrenFromXML(doc.Element("Tree"), null);
            }
            else
            {
                MessageBox.Show("Can't find target XML file " + XMLFile);
            }
            return new ImagedNodes();
        }
        /// <summary>
        /// Each Node must carry ID, Title and Image attributes. DefaultState and Ignorable count as
        /// true only for "1"; any other value gives false, and when absent they keep the
        /// constructor's false. Because Checked is set before Children is assigned, a node's
        /// DefaultState does not cascade into its XML children, and its state is not recomputed
        /// from them.
        /// </summary>
        private static ImagedNodes GetChildrenFromXML(XElement element, ImagedNodeInfo parent)
        {
            ImagedNodes nodes = new ImagedNodes();
            foreach (XElement child in element.Elements("Node"))
            {
                ImagedNodeInfo node = new ImagedNodeInfo(
                    child.Attribute("ID").Value,
                    child.Attribute("Title").Value,
                    child.Attribute("Image").Value,parent: parent);
                nodes.Add(node);
                if (child.Attribute("DefaultState") != null)
                {
                    if (child.Attribute("DefaultState").Value == "1")
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }
                if (child.Attribute("Ignorable") != null)
                {
                    if (child.Attribute("Ignorable").Value == "1")
                    {
                        node.Ignorable = true;
                    }
                    else
                    {
                        node.Ignorable = false;
                    }
                }
                node.Children = ImagedNodeInfo.GetChildrenFromXML(child, node);
            }
            return nodes;
        }

        /// <summary>
        /// A top-level node takes the first state with a null ParentID, and a deeper node takes the
        /// first state whose ParentID is its nearest non-ignorable ancestor's ID. Assigning Checked
        /// cascades to all descendants, but the recursion that follows lets each descendant's own
        /// state override it. Visible is only ever set to Collapsed, never restored.
        /// </summary>
        private static void UpdateNodesByID(ImagedNodes nodes, ImagedNodeInfo parent, List<NodeState> states)
        {
            if (nodes.Count > 0)
            {
                foreach (ImagedNodeInfo node in nodes)
                {
                    NodeState state = null;
                    if (parent == null)
                    {
                        state = states.Where(s => s.ParentID == null && s.SelfID == node.ID).FirstOrDefault();
                    }
                    else
                    {
                        state = states.Where(s => s.ParentID == parent.ID && s.SelfID == node.ID).FirstOrDefault();
                    }
                    if (state != null)
                    {
                        node.Checked = state.Checked;
                        node.Enable = state.Enabled;
                        if (!state.Visible) node.Visible = Visibility.Collapsed;
                    }
                    if (node.Children != null)
                    {
                        if (node.Ignorable) UpdateNodesByID(node.Children, parent, states);
                        else UpdateNodesByID(node.Children, node, states);
                    }
                }
            }
        }
        public static void UpdateNodesFromForeignString(ImagedNodes nodes, string param)
        {
            ForeignParser parser = new ForeignParser();
            // The states are matched to nodes by ParentID and SelfID in UpdateNodesByID.
            var states = parser.Parse(param, 0);
            UpdateNodesByID(nodes, null, states);
        }
        public static string GenerateForeignString(ImagedNodes nodes, int format)
        {
            ForeignParser parser = new ForeignParser();
            return parser.Convert(nodes, format);
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises Checked without changing the value, so bindings re-read it and the parent
        /// collection recomputes its SummaryState.
        /// </summary>
        internal void Refresh()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Checked"));
        }
    }
}
