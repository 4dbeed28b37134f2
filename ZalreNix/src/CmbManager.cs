/*
 * Fills WinForms combo boxes with lookup lists read by SQL through Core.Manager.Instance.GetItems,
 * doing the loading inside each combo property's setter, so assigning a control both stores it and
 * binds it, with "Name" as display member and "Value" as value member. The integer id properties
 * are filters read only at the moment a dependent combo is assigned: IdOblBorn before cmbRnBorn,
 * and IdOblUvz and IdRnUvz before cmbRnUvz and cmbNuvz. Changing an id afterwards does not reload
 * anything; the combo must be assigned again.
 */
using System.Collections;
using System.Data.Common;
using System.Windows.Forms;
using ZalreNix.Entities;
using ZalreNix.Core;

namespace ZalreNix
{
    public class CmbManager
    {
        /// <summary>
        /// Scratch SQL text shared by the cmbRnBorn, cmbRnUvz and cmbNuvz setters; each overwrites
        /// it, so it holds no meaning between calls.
        /// </summary>
        private string query;
        /// <summary>
        /// Region filter for cmbRnBorn; 0 means no filter.
        /// </summary>
        private int _IdOblBorn;
        private ComboBox _cmbOblBorn;
        private ComboBox _cmbRnBorn;
        private ComboBox _cmbLocality;
        private ComboBox _cmbCare;
        private ComboBox _cmbFamilyTyp;
        private int _IdOblUvz;
        private int _IdRnUvz;
        private ComboBox _cmbOblUvz;
        private ComboBox _cmbRnUvz;
        private ComboBox _cmbNuvz;
        private ComboBox _cmbLearnCkro;
        private ComboBox _cmbLearnUvz;
        private ComboBox _cmbInvalid;
        private ComboBox _cmbTransport;
        private ComboBox _cmbTexSredstva;

        /// <summary>
        /// Plain store with no side effect; set it before assigning cmbRnBorn for the filter to
        /// apply.
        /// </summary>
        public int IdOblBorn
        {
            get
            {
                return _IdOblBorn;
            }
            set
            {
                _IdOblBorn = value;
            }
        }
            
        /// <summary>
        /// Each assignment re-runs the query and rebinds; assigning null throws, because the setter
        /// dereferences the new value.
        /// </summary>
        public ComboBox cmbOblBorn
        {
            get
            {
                return _cmbOblBorn;
            }
            set
            {
                 _cmbOblBorn = value;
            	 // SOATO rows with KRN=0 are the region-level rows, so only those are listed here.
            	 _cmbOblBorn.DataSource = Core.Manager.Instance.GetItems(@"SELECT OB,NAIMENOVAN FROM SOATO WHERE (KRN=0) ORDER BY OB,NAIMENOVAN");
			     _cmbOblBorn.DisplayMember = "Name";
			     _cmbOblBorn.ValueMember = "Value";
                // Clears the selection so the form starts with no region chosen.
                _cmbOblBorn.SelectedIndex = -1;
            } 
        }

        public ComboBox cmbRnBorn
        {
            get
            {
                return _cmbRnBorn;
            }
            set
            {
                _cmbRnBorn = value;
                // With IdOblBorn = 5 the text becomes "SELECT KRN,NAIMENOVAN FROM SOATO WHERE
                // (OB=5) AND (KRN<>0) ORDER BY OB,KRN,NAIMENOVAN". With 0, every SOATO row is
                // listed, including the region rows themselves. The id is an int, so only digits
                // are concatenated.
                query = _IdOblBorn != 0 ? @"SELECT KRN,NAIMENOVAN FROM SOATO WHERE (OB=" + _IdOblBorn + @") AND (KRN<>0)" : @"SELECT KRN,NAIMENOVAN FROM SOATO";
				query += @" ORDER BY OB,KRN,NAIMENOVAN";
                _cmbRnBorn.DataSource = Core.Manager.Instance.GetItems(query);
                _cmbRnBorn.DisplayMember = "Name";
                _cmbRnBorn.ValueMember = "Value";
                _cmbRnBorn.SelectedIndex = -1;
            } 
        }

        public ComboBox cmbLocality
        {
            get
            {
                return _cmbLocality;
            }
            set
            {
                _cmbLocality = value;
                _cmbLocality.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM LOCALITY");
                _cmbLocality.DisplayMember = "Name";
                _cmbLocality.ValueMember = "Value";                
                _cmbLocality.SelectedIndex = -1;
            }
        }

        public ComboBox cmbCare
        {
            get
            {
                return _cmbCare;
            }
            set
            {
                _cmbCare = value;
                _cmbCare.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM CARE");
                _cmbCare.DisplayMember = "Name";
                _cmbCare.ValueMember = "Value";                
                _cmbCare.SelectedIndex = -1;
            }
        }

        public ComboBox cmbFamilyTyp
        {
            get
            {
                return _cmbFamilyTyp;
            }
            set
            {
                _cmbFamilyTyp = value;
                _cmbFamilyTyp.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM FAMILY_TYP");
                _cmbFamilyTyp.DisplayMember = "Name";
                _cmbFamilyTyp.ValueMember = "Value";                
                _cmbFamilyTyp.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Read by both cmbRnUvz (OB filter) and cmbNuvz (KOBL filter); 0 disables the filter in
        /// both.
        /// </summary>
        public int IdOblUvz
        {
            get
            {
                return _IdOblUvz;
            }
            set
            {
                _IdOblUvz = value;
            }
        }
        /// <summary>
        /// Read only by cmbNuvz, as the KRAJON filter; 0 disables it.
        /// </summary>
        public int IdRnUvz
        {
            get
            {
                return _IdRnUvz;
            }
            set
            {
                _IdRnUvz = value;
            }
        }

        /// <summary>
        /// Same region list as cmbOblBorn, but bound to its own control, so the two selections are
        /// independent.
        /// </summary>
        public ComboBox cmbOblUvz
        {
            get
            {
                return _cmbOblUvz;
            }
            set
            {
                 _cmbOblUvz = value;
            	 _cmbOblUvz.DataSource = Core.Manager.Instance.GetItems(@"SELECT OB,NAIMENOVAN FROM SOATO WHERE (KRN=0) ORDER BY OB,NAIMENOVAN");
			     _cmbOblUvz.DisplayMember = "Name";
			     _cmbOblUvz.ValueMember = "Value";
                _cmbOblUvz.SelectedIndex = -1;
            } 
        }

        public ComboBox cmbRnUvz
        {
            get
            {
                return _cmbRnUvz;
            }
            set
            {
                _cmbRnUvz = value;
                // Mirrors cmbRnBorn but uses IdOblUvz; for example, IdOblUvz = 3 lists only the
                // non-region SOATO rows with OB=3.
                query = _IdOblUvz != 0 ? @"SELECT KRN, NAIMENOVAN FROM SOATO WHERE (OB=" + _IdOblUvz + @") AND (KRN<>0)" : @"SELECT KRN,NAIMENOVAN FROM SOATO";
				query += @" ORDER BY OB,KRN,NAIMENOVAN";
                _cmbRnUvz.DataSource = Core.Manager.Instance.GetItems(query);
                _cmbRnUvz.DisplayMember = "Name";
                _cmbRnUvz.ValueMember = "Value";
                _cmbRnUvz.SelectedIndex = -1;
            }
        }

        public ComboBox cmbNuvz
        {
            get
            {
                return _cmbNuvz;
            }
            set
            {
                _cmbNuvz = value;
                // This empty list is replaced by the GetItems result a few lines below.
                ArrayList promResult = new ArrayList();
                // (1=1) lets each optional filter be appended with AND without tracking whether it
                // is the first condition. For example, IdOblUvz = 3 and IdRnUvz = 0 give "...
                // WHERE (1=1) AND (KOBL = 3) ORDER BY KOBL,KRAJON,NAME".
                query = @"SELECT NNP, NAME FROM tbl_UVZNAME WHERE (1=1)";
				if (_IdOblUvz != 0)
				    query += @" AND (KOBL = " + _IdOblUvz + ")";
				if (_IdRnUvz != 0)
					query += @" AND (KRAJON = " + _IdRnUvz + ")";
				query += @" ORDER BY KOBL,KRAJON,NAME";
                promResult = Core.Manager.Instance.GetItems(query);
                // When the filters match no rows, a single default-constructed cmbItems is bound
                // instead of an empty list.
                if (promResult.Count == 0)
					promResult.Add(new ZalreNix.Entities.cmbItems());
                _cmbNuvz.DataSource = promResult;
                _cmbNuvz.DisplayMember = "Name";
                _cmbNuvz.ValueMember = "Value";
                _cmbNuvz.SelectedIndex = -1;
            }
        }

        public ComboBox cmbLearnCkro
        {
            get
            {
                return _cmbLearnCkro;
            }
            set
            {
                _cmbLearnCkro = value;
                // Unlike the other lists, this one gets a fixed first entry and no SelectedIndex
                // reset.
                ArrayList promResult = new ArrayList();
                promResult = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM LSTCKRO");
                // Puts the "Нет" item, with value "0", at index 0, ahead of every LSTCKRO row.
                promResult.Insert(0,new ZalreNix.Entities.cmbItems("0","Нет"));
				_cmbLearnCkro.DataSource = promResult;
                _cmbLearnCkro.DisplayMember = "Name";
                _cmbLearnCkro.ValueMember = "Value";
            }
        }

        public ComboBox cmbLearnUvz
        {
            get
            {
                return _cmbLearnUvz;
            }
            set
            {
                _cmbLearnUvz = value;
                ArrayList promResult = new ArrayList();
                promResult = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM LSTUVZ");
                // Same leading "Нет"/"0" entry as cmbLearnCkro, here placed ahead of the LSTUVZ
                // rows.
                promResult.Insert(0,new ZalreNix.Entities.cmbItems("0","Нет"));
				_cmbLearnUvz.DataSource = promResult;
                _cmbLearnUvz.DisplayMember = "Name";
                _cmbLearnUvz.ValueMember = "Value";                
            }
        }

        public ComboBox cmbInvalid
        {
            get
            {
                return _cmbInvalid;
            }
            set
            {
                _cmbInvalid = value;
                // Like cmbLocality, cmbCare and cmbFamilyTyp, this is an unfiltered NUM/NAME list
                // that is reloaded on every assignment.
                _cmbInvalid.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM INVALIDN");
                _cmbInvalid.DisplayMember = "Name";
                _cmbInvalid.ValueMember = "Value";                
                _cmbInvalid.SelectedIndex = -1;
            }
        }

        public ComboBox cmbTransport
        {
            get
            {
                return _cmbTransport;
            }
            set
            {
                _cmbTransport = value;
                _cmbTransport.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM TRANSPORT");
                _cmbTransport.DisplayMember = "Name";
                _cmbTransport.ValueMember = "Value";                
                _cmbTransport.SelectedIndex = -1;
            }
        }

        public ComboBox cmbTexSredstva
        {
            get
            {
                return _cmbTexSredstva;
            }
            set
            {
                _cmbTexSredstva = value;
                // Same unfiltered pattern as cmbInvalid and cmbTransport; the selection is cleared
                // after binding.
                _cmbTexSredstva.DataSource = Core.Manager.Instance.GetItems(@"SELECT NUM,NAME FROM TEX_SREDSTVA");
                _cmbTexSredstva.DisplayMember = "Name";
                _cmbTexSredstva.ValueMember = "Value";                
                _cmbTexSredstva.SelectedIndex = -1;
            }
        }

    }
}
