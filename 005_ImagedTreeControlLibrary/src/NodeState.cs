namespace ImagedTreeControlLibrary
{
    /// <summary>
    /// One node's state as ForeignParser reads it from a foreign string. A node is found by its
    /// parent's ID (null at the top) and its own ID, as UpdateNodesByID looks it up.
    /// </summary>
    internal class NodeState
    {
        public string ParentID
        {
            get;
            set;
        }

        public string SelfID
        {
            get;
            set;
        }

        public bool? Checked
        {
            get;
            set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        public bool Visible
        {
            get;
            set;
        }
    }
}
