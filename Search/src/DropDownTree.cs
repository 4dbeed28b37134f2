/*
 * Provides a tree control for a drop-down host. It raises ValueChanged when a leaf node becomes
 * selected, and FinishEditing when the user double-clicks a leaf, presses Enter or presses Escape.
 * The selected node is exposed through Value.
 */
using System;
using System.Windows.Forms; // для TreeView
using System.Drawing;       // для Point
using AT.STO.UI.Win;        // для IDropDownAware

namespace Search
{
    internal class DropDownTree :
    TreeView, IDropDownAware
    {
        public DropDownTree()
        {
        }

        // Тут при выборе конечной ноды - вызываем ValueChanged
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            if (ValueChanged != null)
            {
                // Nodes with children are skipped, so selecting a branch never reports a value.
                if (e.Node.Nodes.Count == 0)
                    ValueChanged(this, new DropDownValueChangedEventArgs(e.Node));
            }
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // The event carries no coordinates, so the node is located from the current cursor
            // position.
            TreeNode node = HitTest(PointToClient(
                Cursor.Position)).Node; // находим ноду под указателем 

            if (FinishEditing != null && node != null &&
                node.Nodes.Count == 0)
            {
                FinishEditing(this,
                    new DropDownValueChangedEventArgs(node));
            }
        }


        // Тут по нажатию Enter тоже вызываем ValueChanged
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (FinishEditing != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        // Enter sends the current SelectedNode whether or not it is a leaf, and
                        // sends null when nothing is selected.
                        FinishEditing(
                            this, new DropDownValueChangedEventArgs(Value));
                        break;

                    // Добавим также реакцию на клавишу ESCAPE
                    case Keys.Escape:
                        // Escape finishes editing with a null value instead of the selection.
                        FinishEditing(this,
                            new DropDownValueChangedEventArgs(null));
                        break;
                }
            }
        }

        // часть IDropDownAware
        public event DropDownValueChangedEventHandler FinishEditing;

        public event DropDownValueChangedEventHandler ValueChanged;

        public object Value
        {
            get
            {
                return SelectedNode;
            }
            set
            {
                // Values that are not a DropDownNode, including null, are ignored, so the previous
                // selection stays.
                if (value is DropDownNode)
                {
                    SelectedNode = (value as DropDownNode);
                }
            }
        }
    }
}
