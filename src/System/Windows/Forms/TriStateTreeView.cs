namespace System.Windows.Forms
{
    /// <summary>
    /// A TreeView whose check boxes follow each other: checking a node checks or clears all of
    /// its children, and a parent is checked while any of its children is (a parent with some
    /// children cleared is shown in grey text as the third, mixed state).
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        private bool bUpdating;

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (this.bUpdating)
                return;
            this.bUpdating = true;
            try
            {
                this.SetChildren(e.Node, e.Node.Checked);
                for (TreeNode oParent = e.Node.Parent; oParent != null; oParent = oParent.Parent)
                    this.SetParentState(oParent);
            }
            finally
            {
                this.bUpdating = false;
            }
        }

        private void SetChildren(TreeNode oNode, bool bChecked)
        {
            foreach (TreeNode oChild in oNode.Nodes)
            {
                oChild.Checked = bChecked;
                this.SetChildren(oChild, bChecked);
            }
            if (oNode.Nodes.Count > 0)
                oNode.ForeColor = this.ForeColor;
        }

        private void SetParentState(TreeNode oParent)
        {
            int nChecked = 0;
            foreach (TreeNode oChild in oParent.Nodes)
            {
                if (oChild.Checked)
                    nChecked++;
            }
            oParent.Checked = nChecked > 0;
            oParent.ForeColor = (nChecked > 0 && nChecked < oParent.Nodes.Count) ? Drawing.SystemColors.GrayText : this.ForeColor;
        }
    }
}
