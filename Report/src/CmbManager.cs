/*
 * Binds a set of WinForms combo boxes to lookup lists. Each property setter stores the assigned
 * box, runs a SQL query through ManagerGetData.Instance.GetItems, and binds the returned items by
 * their Name and Value properties with nothing selected. Most lists come from fixed tables, but
 * three setters build their query from other boxes' current selections. So cmbOblBorn must be
 * assigned before cmbRnBorn, cmbOblUvz before cmbRnUvz, and both of those before cmbNuvz;
 * otherwise the setter dereferences a null field. Reassigning a dependent property re-runs its
 * query, refreshing that list for the current selection.
 */
using Report.Core;
using Report.Entities;
using System.Windows.Forms;
using System.Collections;

namespace Report
{
    public class CmbManager
    {
        /// <summary>
        /// Scratch text for the queries built from selections, shared by the dependent setters and
        /// overwritten on each call, so it carries nothing from one setter to the next.
        /// </summary>
        string query;


        private ComboBox _cmbOblBorn;
        public ComboBox cmbOblBorn
        {
            get { return _cmbOblBorn; }
            set
            {
                _cmbOblBorn = value;
                _cmbOblBorn.DataSource = ManagerGetData.Instance.GetItems("SELECT OB,NAIMENOVAN FROM SOATO WHERE (KRN=0) ORDER BY OB,NAIMENOVAN");
                _cmbOblBorn.DisplayMember = "Name";
                _cmbOblBorn.ValueMember = "Value";
                // Leaves nothing selected, so SelectedValue stays null until the user picks an
                // item; a cmbRnBorn assigned right after this gets a null data source.
                _cmbOblBorn.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbRnBorn;
        public ComboBox cmbRnBorn
        {
            get { return _cmbRnBorn; }
            set
            {
                _cmbRnBorn = value;
                // With nothing selected in cmbOblBorn, the else branch clears this list instead of
                // querying, so no stale items from an earlier selection remain.
                if (_cmbOblBorn.SelectedValue != null)
                {
                    // The selected value is parsed as an int before being spliced into the text,
                    // so a non-numeric value throws FormatException; for a selected value "5" the
                    // filter reads WHERE (OB=5) AND (KRN<>0).
                    query = "SELECT KRN,NAIMENOVAN FROM SOATO WHERE (OB=" + int.Parse(_cmbOblBorn.SelectedValue.ToString()) + ") AND (KRN<>0) ORDER BY OB,KRN,NAIMENOVAN";
                    _cmbRnBorn.DataSource = ManagerGetData.Instance.GetItems(query);
                    _cmbRnBorn.DisplayMember = "Name";
                    _cmbRnBorn.ValueMember = "Value";
                    _cmbRnBorn.SelectedIndex = -1;
                }
                else _cmbRnBorn.DataSource = null;
            }
        }


        private ComboBox _cmbLocality;
        public ComboBox cmbLocality
        {
            get { return _cmbLocality; }
            set
            {
                _cmbLocality = value;
                // Fixed lookup lists like this one read no other box, so these setters can be
                // assigned in any order.
                _cmbLocality.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM LOCALITY");
                _cmbLocality.DisplayMember = "Name";
                _cmbLocality.ValueMember = "Value";
                _cmbLocality.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbCare;
        public ComboBox cmbCare
        {
            get { return _cmbCare; }
            set
            {
                _cmbCare = value;
                _cmbCare.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM CARE");
                _cmbCare.DisplayMember = "Name";
                _cmbCare.ValueMember = "Value";
                _cmbCare.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbFamilyTyp;
        public ComboBox cmbFamilyTyp
        {
            get { return _cmbFamilyTyp; }
            set
            {
                _cmbFamilyTyp = value;
                _cmbFamilyTyp.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM FAMILY_TYP");
                _cmbFamilyTyp.DisplayMember = "Name";
                _cmbFamilyTyp.ValueMember = "Value";
                _cmbFamilyTyp.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbOblUvz;
        public ComboBox cmbOblUvz
        {
            get { return _cmbOblUvz; }
            set
            {
                _cmbOblUvz = value;
                _cmbOblUvz.DataSource = ManagerGetData.Instance.GetItems("SELECT OB,NAIMENOVAN FROM SOATO WHERE (KRN=0) ORDER BY OB,NAIMENOVAN");
                _cmbOblUvz.DisplayMember = "Name";
                _cmbOblUvz.ValueMember = "Value";
                _cmbOblUvz.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbRnUvz;
        public ComboBox cmbRnUvz
        {
            get { return _cmbRnUvz; }
            set
            {
                _cmbRnUvz = value;
                if (_cmbOblUvz.SelectedValue != null)
                {
                    // Here the number comes from the Value of the selected item cast to cmbItems
                    // rather than from SelectedValue, so the items bound to cmbOblUvz must be
                    // cmbItems.
                    query = "SELECT KRN, NAIMENOVAN FROM SOATO WHERE (OB=" + int.Parse(((cmbItems)cmbOblUvz.SelectedItem).Value) + ") AND (KRN<>0)  ORDER BY OB,KRN,NAIMENOVAN";
                    _cmbRnUvz.DataSource = ManagerGetData.Instance.GetItems(query);
                    _cmbRnUvz.DisplayMember = "Name";
                    _cmbRnUvz.ValueMember = "Value";
                    _cmbRnUvz.SelectedIndex = -1;
                }
                else _cmbRnUvz.DataSource = null;
            }
        }


        private ComboBox _cmbNuvz;
        public ComboBox cmbNuvz
        {
            get { return _cmbNuvz; }
            set
            {
                _cmbNuvz = value;
                ArrayList items = new ArrayList();
                // The always-true (1=1) term lets each optional filter below be appended with a
                // leading AND, whichever of them are present.
                query = "SELECT NNP, NAME FROM tbl_UVZNAME WHERE (1=1)";
                if (_cmbOblUvz.SelectedValue != null)
                {
                    query += " AND (KOBL = " + int.Parse(_cmbOblUvz.SelectedValue.ToString()) + ")";
                }
                // Each filter is added only when its box has a selection: with selected values 3
                // and 7 the query becomes WHERE (1=1) AND (KOBL = 3) AND (KRAJON = 7) ORDER BY
                // KOBL,KRAJON,NAME, and with neither selected it lists every row of the table.
                if (_cmbRnUvz.SelectedValue != null)
                {
                    query += " AND (KRAJON = " + int.Parse(_cmbRnUvz.SelectedValue.ToString()) + ")";
                }
                query += " ORDER BY KOBL,KRAJON,NAME";
                items = ManagerGetData.Instance.GetItems(query);
                // An empty result gets one default cmbItems, so the box is never bound to an empty
                // list.
                if (items.Count == 0) items.Add(new cmbItems());
                _cmbNuvz.DataSource = items;
                _cmbNuvz.DisplayMember = "Name";
                _cmbNuvz.ValueMember = "Value";
                _cmbNuvz.SelectedIndex = -1;


            }
        }


        private ComboBox _cmbLearnCkro;
        public ComboBox cmbLearnCkro
        {
            get { return _cmbLearnCkro; }
            set
            {
                _cmbLearnCkro = value;
                _cmbLearnCkro.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM LSTCKRO");
                _cmbLearnCkro.DisplayMember = "Name";
                _cmbLearnCkro.ValueMember = "Value";
                _cmbLearnCkro.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbLearnUvz;
        public ComboBox cmbLearnUvz
        {
            get { return _cmbLearnUvz; }
            set
            {
                _cmbLearnUvz = value;
                _cmbLearnUvz.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM LSTUVZ");
                _cmbLearnUvz.DisplayMember = "Name";
                _cmbLearnUvz.ValueMember = "Value";
                _cmbLearnUvz.SelectedIndex = -1;
            }
        }


        private ComboBox _cmbInvalid;
        public ComboBox cmbInvalid
        {
            get { return _cmbInvalid; }
            set
            {
                _cmbInvalid = value;
                _cmbInvalid.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM INVALIDN");
                _cmbInvalid.DisplayMember = "Name";
                _cmbInvalid.ValueMember = "Value";
                _cmbInvalid.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbTransport;
        public ComboBox cmbTransport
        {
            get { return _cmbTransport; }
            set
            {
                _cmbTransport = value;
                _cmbTransport.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM TRANSPORT");
                _cmbTransport.DisplayMember = "Name";
                _cmbTransport.ValueMember = "Value";
                _cmbTransport.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same pattern as the other fixed lists: each assignment re-queries TEX_SREDSTVA and
        /// replaces any earlier data source and selection.
        /// </summary>
        private ComboBox _cmbTexSredstva;
        public ComboBox cmbTexSredstva
        {
            get { return _cmbTexSredstva; }
            set
            {
                _cmbTexSredstva = value;
                _cmbTexSredstva.DataSource = ManagerGetData.Instance.GetItems("SELECT NUM,NAME FROM TEX_SREDSTVA");
                _cmbTexSredstva.DisplayMember = "Name";
                _cmbTexSredstva.ValueMember = "Value";
                _cmbTexSredstva.SelectedIndex = -1;
            }
        }


    }
}
