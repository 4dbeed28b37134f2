/*
 * Fills Windows Forms check lists and tree views with lookup rows from Manager.Instance.GetItems
 * at the moment each control is assigned to its property. Lists get the returned items as a data
 * source, and trees are built in two levels: a top-level query, then one child query per parent
 * row. The "Select" trees show only entries joined to the card number in currentKartNum, so that
 * number must be set before those trees are assigned. The sort tree places field names under four
 * fixed roots and sends a raw TVM_SETITEM message to remove each root's check box.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using ZalreNix.Core;
using ZalreNix.Entities;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZalreNix
{
    public class ChkManager
    {
        /// <summary>
        /// Overload that passes TVITEM by reference, so the struct reaches the native tree view as
        /// a pointer in lParam; HideCheckBox is its only caller here.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// Mirrors the native tree-view item record, so field order and sequential layout must
        /// match it for SendMessage to fill the right slots; only mask, hItem, state and stateMask
        /// are set below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        struct TVITEM
        {
            public int mask;
            public IntPtr hItem; // Объект TreeNode 
            public int state; // состояние объекта
            public int stateMask;
            /// <summary>
            /// Stays null here because the mask never includes the text flag, so the control
            /// ignores this field.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        };

        /// <summary>
        /// Tells the control that only state and stateMask carry data in this call.
        /// </summary>
        const int TVIF_STATE = 0x8;
        /// <summary>
        /// Selects bits 12 to 15 of state, which hold the state image index; in a check-box tree,
        /// index 0 means no image and so no check box.
        /// </summary>
        const int TVIS_STATEIMAGEMASK = 0xF000;
        const int TV_FIRST = 0x1100;
        /// <summary>
        /// 0x1100 + 63 = 0x113F is the wide-character form of the message, which matches
        /// CharSet.Auto marshalling strings as Unicode.
        /// </summary>
        const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Read only when the Select tree setters run, so changing it later does not refresh trees
        /// that are already built.
        /// </summary>
        private int _currentKartNum;
        private CheckedListBox _chkListFamily, _chkListMother, _chkListFather;
        private TreeView _chkTreeTuvz, _chkTreeTuvzSelect, _chkTreeDia, _chkTreeDiaSelect;
        private CheckedListBox _chkListSort;
        private TreeView _chkTreeSort;

        public int currentKartNum
        {
            get { return _currentKartNum; }
            set { _currentKartNum = value; }
        }

        public CheckedListBox chkListFamily
        {
            get { return _chkListFamily; }
            set
            {
                _chkListFamily = value;
                // The list shows each item's Name property and returns its Value property, and
                // both names refer to members of the objects GetItems returns.
                _chkListFamily.DataSource = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM FAMILY");
                _chkListFamily.DisplayMember = "Name";
                _chkListFamily.ValueMember = "Value";
                // Clears the row highlight that binding places on the first item; checked states
                // are left untouched.
                _chkListFamily.SelectedIndex = -1;
            }
        }
        public CheckedListBox chkListMother
        {
            get { return _chkListMother; }
            set
            {
                _chkListMother = value;
                _chkListMother.DataSource = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM PARENTS");
                _chkListMother.DisplayMember = "Name";
                _chkListMother.ValueMember = "Value";
                _chkListMother.SelectedIndex = -1;
            }
        }
        public CheckedListBox chkListFather
        {
            get { return _chkListFather; }
            set
            {
                _chkListFather = value;
                // Reads the same PARENTS table as the mother list, but through its own GetItems
                // call, so the two lists do not share a source.
                _chkListFather.DataSource = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM PARENTS");
                _chkListFather.DisplayMember = "Name";
                _chkListFather.ValueMember = "Value";
                _chkListFather.SelectedIndex = -1;
            }
        }
        public TreeView chkTreeTuvz
        {
            get { return _chkTreeTuvz; }
            set
            {
                _chkTreeTuvz = value;

                TreeNode node, subnode;
                // Top-level types are the rows with idVid=0 and isShow set, and each becomes a
                // node keyed by its Value.
                ArrayList arrR = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM TIPUVZ WHERE (idVid=0) and (isShow=true) ORDER BY NUM");
                foreach (cmbItems it in arrR)
                {
                    node = _chkTreeTuvz.Nodes.Add(it.Value, it.Name);
                    // Issues one more query for every top-level row, concatenating its Value into
                    // the NUM filter; children are the visible rows of that NUM with a nonzero
                    // idVid.
                    ArrayList arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT idVid,NAME FROM TIPUVZ WHERE (idVid<>0) and (isShow=true) AND (NUM=" + it.Value + ") ORDER BY NUM,idVid");
                    foreach (cmbItems it1 in arrSub)
                    {
                        subnode = node.Nodes.Add(it1.Value, it1.Name);
                    }
                }
            }
        }
        public TreeView chkTreeTuvzSelect
        {
            get { return _chkTreeTuvzSelect; }
            set
            {
                // Nodes are appended to whatever the tree already holds, so the caller passes an
                // empty tree.
                _chkTreeTuvzSelect = value;

                TreeNode node, subnode;
                // Joins the card's tbl_TUVZ records to top-level types, and GROUP BY collapses
                // repeats, so if card 7 has three records with TUVZ=4, type 4 appears as one
                // parent.
                ArrayList arrR = ZalreNix.Core.Manager.Instance.GetItems("SELECT TIPUVZ.NUM,TIPUVZ.NAME FROM tbl_TUVZ, TIPUVZ WHERE (tbl_TUVZ.TUVZ=TIPUVZ.NUM) AND (TIPUVZ.idVid=0) AND (tbl_TUVZ.NUM=" + _currentKartNum + ") GROUP BY TIPUVZ.NUM, TIPUVZ.NAME;");
                foreach (cmbItems it in arrR)
                {
                    node = _chkTreeTuvzSelect.Nodes.Add(it.Value, it.Name);
                    // A child needs both its NUM and its idVid to match a record of the card, and
                    // unlike the full tree there is no isShow filter.
                    ArrayList arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT TIPUVZ.idVid,TIPUVZ.NAME FROM tbl_TUVZ, TIPUVZ WHERE (tbl_TUVZ.TUVZ=TIPUVZ.NUM) AND (tbl_TUVZ.idVid=TIPUVZ.idVid) AND (TIPUVZ.idVid<>0) AND (TIPUVZ.NUM=" + it.Value + ") AND (tbl_TUVZ.NUM=" + _currentKartNum + ");");
                    foreach (cmbItems it1 in arrSub)
                    {
                        subnode = node.Nodes.Add(it1.Value, it1.Name);
                        // Draws the chosen sub-entries in a fixed gray, and ExpandAll below opens
                        // every parent so the whole selection is visible at once.
                        subnode.ForeColor = ColorTranslator.FromHtml("#494848");
                    }
                }
                _chkTreeTuvzSelect.ExpandAll();
            }
        }
        public TreeView chkTreeDia
        {
            get { return _chkTreeDia; }
            set
            {
                _chkTreeDia = value;

                TreeNode node, subnode;
                // Same two-level pattern as the upbringing-type tree, with idSubDIA=0 marking the
                // top level and nonzero idSubDIA the sub-entries.
                ArrayList arrR = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM DIAGNOZ WHERE (idSubDIA=0) ORDER BY NUM");
                foreach (cmbItems it in arrR)
                {
                    node = _chkTreeDia.Nodes.Add(it.Value, it.Name);
                    ArrayList arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT idSubDIA,NAME FROM DIAGNOZ WHERE (idSubDIA<>0) AND (NUM=" + it.Value + ") ORDER BY NUM,idSubDIA");
                    foreach (cmbItems it1 in arrSub)
                    {
                        subnode = node.Nodes.Add(it1.Value, it1.Name);
                    }
                }
            }
        }
        public TreeView chkTreeDiaSelect
        {
            get { return _chkTreeDiaSelect; }
            set
            {
                _chkTreeDiaSelect = value;

                TreeNode node, subnode;
                // Reads the card number through the property, which returns the same field the
                // other Select tree uses.
                ArrayList arrR = ZalreNix.Core.Manager.Instance.GetItems("SELECT DIAGNOZ.NUM,DIAGNOZ.NAME FROM tbl_DIA, DIAGNOZ WHERE (tbl_DIA.DIA=DIAGNOZ.NUM) AND (DIAGNOZ.idSubDIA=0) AND (tbl_DIA.NUM=" + currentKartNum + ") GROUP BY DIAGNOZ.NUM,DIAGNOZ.NAME;");
                foreach (cmbItems it in arrR)
                {
                    // Adds through the property getter, which returns _chkTreeDiaSelect, the tree
                    // just stored.
                    node = chkTreeDiaSelect.Nodes.Add(it.Value, it.Name);
                    ArrayList arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT DIAGNOZ.idSubDIA,DIAGNOZ.NAME FROM tbl_DIA, DIAGNOZ WHERE (tbl_DIA.DIA=DIAGNOZ.NUM) AND (tbl_DIA.idSubDIA=DIAGNOZ.idSubDIA) AND (DIAGNOZ.idSubDIA<>0) AND (DIAGNOZ.NUM=" + it.Value + ") AND (tbl_DIA.NUM=" + currentKartNum + ");");
                    foreach (cmbItems it1 in arrSub)
                    {
                        subnode = node.Nodes.Add(it1.Value, it1.Name);
                        subnode.ForeColor = ColorTranslator.FromHtml("#494848");
                    }
                }
                _chkTreeDiaSelect.ExpandAll();
            }
        }
        public CheckedListBox chkListSort
        {
            get { return _chkListSort; }
            set
            {
                _chkListSort = value;
                // Binds Sort rows the same way as the other lists, so Name and Value come from the
                // items GetItems builds from FieldText and FieldName.
                _chkListSort.DataSource = ZalreNix.Core.Manager.Instance.GetItems("SELECT FieldName,FieldText FROM Sort");
                _chkListSort.DisplayMember = "Name";
                _chkListSort.ValueMember = "Value";
                _chkListSort.SelectedIndex = -1;
            }
        }
        public TreeView chkTreeSort
        {
            get { return _chkTreeSort; }
            set
            {
                _chkTreeSort = value;
                TreeNode root = new System.Windows.Forms.TreeNode();
                TreeNode node = new System.Windows.Forms.TreeNode();
                ArrayList arrR = ZalreNix.Core.Manager.Instance.GetItems("SELECT NUM,NAME FROM TIPUVZ WHERE (idVid=0) and (isShow=true) ORDER BY NUM");

                // Each root has a fixed key and label, and its children are keyed by field name
                // and labelled with the field's display text.
                root = _chkTreeSort.Nodes.Add("Root1", "Личные данные");
                // MOTHER, FATHER and FAMILY are excluded by name, and ORDER BY Id keeps the
                // table's own order.
                ArrayList arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT FieldName,FieldText FROM search_Personal WHERE FieldName<>'MOTHER' AND FieldName<>'FATHER' AND FieldName<>'FAMILY' ORDER BY Id");
                foreach (cmbItems it1 in arrSub)
                {
                    node = root.Nodes.Add(it1.Value, it1.Name);
                }
                // hides the nodes checkbox
                HideCheckBox(_chkTreeSort, root);

                root = _chkTreeSort.Nodes.Add("Root2", "Обучение");
                // Leaves out TUVZ and idVid, the two columns the upbringing-type trees are built
                // from.
                arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT FieldName,FieldText FROM search_Education WHERE FieldName<>'TUVZ' AND FieldName<>'idVid' ORDER BY Id");
                foreach (cmbItems it1 in arrSub)
                {
                    node = root.Nodes.Add(it1.Value, it1.Name);
                }
                // hides the nodes checkbox
                HideCheckBox(_chkTreeSort, root);

                root = _chkTreeSort.Nodes.Add("Root3", "Медицинские сведения");
                // Leaves out DIA and idSubDIA, the two columns the diagnosis trees are built from.
                arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT FieldName,FieldText FROM search_Diagnoz WHERE FieldName<>'DIA' AND FieldName<>'idSubDIA' ORDER BY Id");
                foreach (cmbItems it1 in arrSub)
                {
                    node = root.Nodes.Add(it1.Value, it1.Name);
                }
                // hides the nodes checkbox
                HideCheckBox(_chkTreeSort, root);

                root = _chkTreeSort.Nodes.Add("Root4", "Общая информация");
                arrSub = ZalreNix.Core.Manager.Instance.GetItems("SELECT FieldName,FieldText FROM search_Info  ORDER BY Id");
                foreach (cmbItems it1 in arrSub)
                {
                    node = root.Nodes.Add(it1.Value, it1.Name);
                }
                // Only the first root is expanded and the other three start collapsed.
                _chkTreeSort.Nodes[0].Expand();
                // The last root loses its check box only after its children are added, as the
                // three earlier roots did.
                HideCheckBox(_chkTreeSort, root);

            }
        }
        /// <summary>
        /// Sets the node's state image index to 0 through its native handle, so the tree draws no
        /// check box for it; its children keep theirs, and the node's Checked property is not
        /// changed.
        /// </summary>
        void HideCheckBox(TreeView tvw, TreeNode node)
        {
            TVITEM tvi = new TVITEM();

            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            // With stateMask 0xF000, a zero state clears only bits 12 to 15 and leaves the
            // selected and expanded bits as they were.
            tvi.state = 0;

            // The message is sent synchronously to the tree's window, and the return value is not
            // checked.
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }
    }
}
