/*
 * Fills a tree view with diagnosis groups and their sub-entries when it is assigned, running one
 * extra query per group to fetch that group's children.
 */
using Report.Core;
using Report.Entities;
using System.Windows.Forms;

namespace Report
{
    public class ChkManager
    {
        private TreeView _chkTreeDia;
        public TreeView chkTreeDia
        {
            get { return _chkTreeDia; }
            // Assigning adds nodes to the given tree without clearing it first.
            set {
                _chkTreeDia = value;
                TreeNode ND;
                foreach (cmbItems TD in  ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM DIAGNOZ WHERE (idSubDIA=0) ORDER BY NUM"))
                {
                    ND = _chkTreeDia.Nodes.Add(TD.Value, TD.Name); //Group
                    // Children are rows with non-zero idSubDIA sharing the group's NUM, keyed by
                    // idSubDIA.
                    foreach (cmbItems TD1 in ManagerGetData.Instance.GetItems("SELECT idSubDIA,NAME FROM DIAGNOZ WHERE (idSubDIA<>0) AND (NUM=" + TD.Value + ") ORDER BY NUM,idSubDIA"))
                        ND.Nodes.Add(TD1.Value, TD1.Name);
                }
            }
        }
    }
}
