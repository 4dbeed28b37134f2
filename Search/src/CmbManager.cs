/*
 * Binds WinForms comboboxes to lookup lists. Each ComboBox property setter stores the control,
 * fills its DataSource from Manager.Instance.GetItems, binds display and value to the items' Name
 * and Value members, and clears the selection. GetItems receives either a fixed list of strings or
 * the text of a SQL query. Five boxes are dependent: their queries filter by an id string
 * (IdOblProzh, IdUzObl, IdUzRn, IdUzTip, IdDiagnoz) that the caller must set before assigning the
 * box. When that id is missing, the setter shows a warning and unbinds the box instead. Ids reach
 * the SQL only after SqlNumber has rewritten them as integers.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Search.BusinessLayer;
using Search.Entities;

namespace Search
{
    /// <summary>
    /// Keeps no lookup data between assignments. The lists are fetched again each time a ComboBox
    /// property is set, so assigning the same control again is how it gets refreshed after an id
    /// changes.
    /// </summary>
    public class CmbManager
    {
        #region Combobox manager
        /// <summary>
        /// Turns an id string into canonical integer text for splicing into SQL.
        /// NumberStyles.Integer accepts surrounding whitespace and a leading sign, so " 042 "
        /// becomes "42" and "-3" stays "-3". Empty text, letters, decimals such as "4.5" and values
        /// outside the long range throw ArgumentException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new ArgumentException("Некорректный идентификатор: " + value);
            // Formatting the parsed number with the invariant culture, rather than returning the
            // input, means only digits and an optional minus sign reach the query text.
            return number.ToString(CultureInfo.InvariantCulture);
        }

        private ComboBox _cmbSex;
        /// <summary>
        /// Setting this property fills the box from a fixed two-item list rather than a query, and
        /// the getter only returns the last control assigned. Like every setter here, it
        /// dereferences the assigned control at once, so the control must be non-null.
        /// </summary>
        public ComboBox cmbSex 
        {
            get
            {
                return _cmbSex;
            }
            set
            {
                _cmbSex = value;
                _cmbSex.DataSource = Manager.Instance.GetItems("М", "Ж");
                _cmbSex.DisplayMember = "Name";
                _cmbSex.ValueMember = "Value";
                // WinForms selects the first item when DataSource is bound, so the index is reset
                // to -1 to start with no choice made. The same final step recurs in every setter.
                _cmbSex.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbOblProzh;
        public ComboBox cmbOblProzh
        {
            get
            {
                return _cmbOblProzh;
            }
            set
            {
                _cmbOblProzh = value;
                // Top-level SOATO rows are picked by KRN=0 and SEL='000' and ordered by OB.
                // cmbUzObl runs the identical query.
                _cmbOblProzh.DataSource = Manager.Instance.GetItems("SELECT SOATO.OB, SOATO.NAIMENOVAN FROM SOATO WHERE (((SOATO.KRN)=0) AND ((SOATO.SEL)='000')) ORDER BY SOATO.OB");
                _cmbOblProzh.DisplayMember = "Name";
                _cmbOblProzh.ValueMember = "Value";
                _cmbOblProzh.SelectedIndex = -1;
            }
        }
        private string _IdOblProzh;
        /// <summary>
        /// Plain storage with no effect of its own. It is read only when cmbRnProzh is next
        /// assigned, so setting it after that assignment leaves the dependent list unchanged.
        /// </summary>
        public string IdOblProzh
        {
            get
            {
                return _IdOblProzh;
            }
            set
            {
                _IdOblProzh = value;
            }
        }
        private ComboBox _cmbRnProzh;
        public ComboBox cmbRnProzh
        {
            get
            {
                return _cmbRnProzh;
            }
            set
            {
                _cmbRnProzh = value;
                // Checks only for null. An empty or non-numeric id reaches SqlNumber and throws
                // ArgumentException instead of showing the warning.
                if (_IdOblProzh != null)
                {
                    // Lists rows with nonzero KRN under the chosen OB. For example, an IdOblProzh
                    // of "5" yields the clause KRN<>0 AND OB=5, ordered by NAIMENOVAN.
                    _cmbRnProzh.DataSource = Manager.Instance.GetItems("SELECT SOATO.KRN, SOATO.NAIMENOVAN FROM SOATO WHERE (((SOATO.KRN)<>0) AND ((SOATO.OB)=" + SqlNumber(_IdOblProzh) + ")) ORDER BY SOATO.NAIMENOVAN");
                    _cmbRnProzh.DisplayMember = "Name";
                    _cmbRnProzh.ValueMember = "Value";
                    _cmbRnProzh.SelectedIndex = -1;
                }
                else
                {
                    // The field has already been replaced above, so on this path the new control
                    // is kept but left unbound.
                    MessageBox.Show("Сначала выберите область проживания!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    // Clearing DataSource removes any list from an earlier binding, so the box
                    // cannot keep showing rows for a previous OB.
                    _cmbRnProzh.DataSource =null ;
                }
            }
        }
        private ComboBox _cmbLocality;
        public ComboBox cmbLocality
        {
            get
            {
                return _cmbLocality;
            }
            set
            {
                _cmbLocality = value;
                // Fills the box from LOCALITY with no filter, so every row of the table is
                // offered; the other query-backed independent setters below follow the same
                // pattern with their own table.
                _cmbLocality.DataSource = Manager.Instance.GetItems("SELECT LOCALITY.NUM, LOCALITY.NAME FROM LOCALITY  ORDER BY LOCALITY.NUM");
                _cmbLocality.DisplayMember = "Name";
                _cmbLocality.ValueMember = "Value";
                _cmbLocality.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbCare;
        public ComboBox cmbCare
        {
            get
            {
                return _cmbCare;
            }
            set
            {
                _cmbCare = value;
                _cmbCare.DataSource = Manager.Instance.GetItems("SELECT CARE.NUM, CARE.NAME FROM CARE ORDER BY CARE.NUM");
                _cmbCare.DisplayMember = "Name";
                _cmbCare.ValueMember = "Value";
                _cmbCare.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbFamily_typ;
        public ComboBox cmbFamily_typ
        {
            get
            {
                return _cmbFamily_typ;
            }
            set
            {
                _cmbFamily_typ = value;
                _cmbFamily_typ.DataSource = Manager.Instance.GetItems("SELECT FAMILY_TYP.NUM, FAMILY_TYP.NAME FROM FAMILY_TYP  ORDER BY FAMILY_TYP.NUM");
                _cmbFamily_typ.DisplayMember = "Name";
                _cmbFamily_typ.ValueMember = "Value";
                _cmbFamily_typ.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbFamily;
        public ComboBox cmbFamily
        {
            get
            {
                return _cmbFamily;
            }
            set
            {
                _cmbFamily = value;
                _cmbFamily.DataSource = Manager.Instance.GetItems("SELECT FAMILY.NUM, FAMILY.NAME FROM FAMILY  ORDER BY FAMILY.NUM");
                _cmbFamily.DisplayMember = "Name";
                _cmbFamily.ValueMember = "Value";
                _cmbFamily.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbMother;
        public ComboBox cmbMother
        {
            get
            {
                return _cmbMother;
            }
            set
            {
                _cmbMother = value;
                _cmbMother.DataSource = Manager.Instance.GetItems("SELECT PARENTS.NUM, PARENTS.NAME FROM PARENTS  ORDER BY PARENTS.NUM");
                _cmbMother.DisplayMember = "Name";
                _cmbMother.ValueMember = "Value";
                _cmbMother.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbFather;
        public ComboBox cmbFather
        {
            get
            {
                return _cmbFather;
            }
            set
            {
                _cmbFather = value;
                // cmbMother and cmbFather read the same PARENTS rows, but each setter makes its
                // own GetItems call.
                _cmbFather.DataSource = Manager.Instance.GetItems("SELECT PARENTS.NUM, PARENTS.NAME FROM PARENTS  ORDER BY PARENTS.NUM");
                _cmbFather.DisplayMember = "Name";
                _cmbFather.ValueMember = "Value";
                _cmbFather.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbUzObl;
        public ComboBox cmbUzObl
        {
            get
            {
                return _cmbUzObl;
            }
            set
            {
                _cmbUzObl = value;
                // Lists the same top-level SOATO rows as cmbOblProzh. IdUzObl, which both cmbUzRn
                // and cmbUzName read, is set separately by the caller; nothing here copies this
                // box's selection into it.
                _cmbUzObl.DataSource = Manager.Instance.GetItems("SELECT SOATO.OB, SOATO.NAIMENOVAN FROM SOATO WHERE (((SOATO.KRN)=0) AND ((SOATO.SEL)='000')) ORDER BY SOATO.OB");
                _cmbUzObl.DisplayMember = "Name";
                _cmbUzObl.ValueMember = "Value";
                _cmbUzObl.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Shared precondition of two setters: cmbUzRn needs only this id, while cmbUzName needs it
        /// together with IdUzRn.
        /// </summary>
        private string _IdUzObl;
        public string IdUzObl
        {
            get
            {
                return _IdUzObl;
            }
            set
            {
                _IdUzObl = value;
            }
        }
        private ComboBox _cmbUzRn;
        public ComboBox cmbUzRn
        {
            get
            {
                return _cmbUzRn;
            }
            set
            {
                _cmbUzRn = value;
                // Uses the same null-only check as cmbRnProzh, so an empty string still ends in
                // ArgumentException from SqlNumber.
                if (_IdUzObl != null)
                {
                    _cmbUzRn.DataSource = Manager.Instance.GetItems("SELECT SOATO.KRN, SOATO.NAIMENOVAN FROM SOATO WHERE (((SOATO.KRN)<>0) AND ((SOATO.OB)=" + SqlNumber(_IdUzObl) + ")) ORDER BY SOATO.NAIMENOVAN");
                    _cmbUzRn.DisplayMember = "Name";
                    _cmbUzRn.ValueMember = "Value";
                    _cmbUzRn.SelectedIndex = -1;
                }
                else
                {
                    MessageBox.Show("Сначала выберите область учебного заведения!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    _cmbUzRn.DataSource = null;
                }
            }
        }
        /// <summary>
        /// Read only by cmbUzName, where it becomes the KRAJON filter matched against tbl_UVZNAME.
        /// </summary>
        private string _IdUzRn;
        public string IdUzRn
        {
            get
            {
                return _IdUzRn;
            }
            set
            {
                _IdUzRn = value;
            }
        }
        private ComboBox _cmbUzName;
        public ComboBox cmbUzName
        {
            get
            {
                return _cmbUzName;
            }
            set
            {
                _cmbUzName = value;
                // IdUzObl is checked before IdUzRn, so when both are null only the outer warning
                // is shown.
                if ((_IdUzObl != null))
                {
                    if ((_IdUzRn != null))
                    {
                        // Both ids filter together: with IdUzObl "3" and IdUzRn "12" the clause is
                        // KOBL=3 AND KRAJON=12. SqlNumber runs on each id while the string is
                        // built, so either one being non-numeric throws before any query runs.
                        _cmbUzName.DataSource = Manager.Instance.GetItems("SELECT tbl_UVZNAME.NNP, tbl_UVZNAME.NAME FROM tbl_UVZNAME WHERE (((tbl_UVZNAME.KOBL)=" + SqlNumber(_IdUzObl) + ") AND ((tbl_UVZNAME.KRAJON)=" + SqlNumber(_IdUzRn) + ")) ORDER BY tbl_UVZNAME.NAME");
                        _cmbUzName.DisplayMember = "Name";
                        _cmbUzName.ValueMember = "Value";
                        _cmbUzName.SelectedIndex = -1;
                    }
                    else
                    {
                        // Reached when IdUzObl is set but IdUzRn is null. The box is unbound just
                        // as in the outer branch.
                        MessageBox.Show("Сначала выберите район учебного заведения!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        _cmbUzName.DataSource = null;
                    }
                }
                else
                {
                    MessageBox.Show("Сначала выберите область учебного заведения!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    _cmbUzName.DataSource = null;
                }
            }
        }
        private ComboBox _cmbUzTip;
        public ComboBox cmbUzTip
        {
            get
            {
                return _cmbUzTip;
            }
            set
            {
                _cmbUzTip = value;
                // Only rows with idVid=0 are offered here. TIPUVZ rows with a nonzero idVid are
                // listed by cmbUzVid under the NUM held in IdUzTip.
                _cmbUzTip.DataSource = Manager.Instance.GetItems("SELECT TIPUVZ.NUM, TIPUVZ.NAME FROM TIPUVZ WHERE (TIPUVZ.idVid=0) ORDER BY TIPUVZ.NUM");
                _cmbUzTip.DisplayMember = "Name";
                _cmbUzTip.ValueMember = "Value";
                _cmbUzTip.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Holds the TIPUVZ NUM that cmbUzVid filters by; no setter here changes it.
        /// </summary>
        private string _IdUzTip;
        public string IdUzTip
        {
            get
            {
                return _IdUzTip;
            }
            set
            {
                _IdUzTip = value;
            }
        }
        private ComboBox _cmbUzVid;
        public ComboBox cmbUzVid
        {
            get
            {
                return _cmbUzVid;
            }
            set
            {
                _cmbUzVid = value;
                if ((_IdUzTip != null))
                {
                    // Reads the same table as cmbUzTip, split by idVid. With IdUzTip "2" this
                    // lists rows where idVid<>0 and NUM=2, ordered by idVid.
                    _cmbUzVid.DataSource = Manager.Instance.GetItems("SELECT TIPUVZ.idVid, TIPUVZ.NAME FROM TIPUVZ WHERE (((TIPUVZ.idVid)<>0) AND ((TIPUVZ.NUM)=" + SqlNumber(_IdUzTip) + ")) ORDER BY TIPUVZ.idVid");
                    _cmbUzVid.DisplayMember = "Name";
                    _cmbUzVid.ValueMember = "Value";
                    _cmbUzVid.SelectedIndex = -1;
                }
                else
                {
                    // A null IdUzTip leaves the box unbound after the warning; assigning cmbUzVid
                    // again after setting the id is what fills it.
                    MessageBox.Show("Сначала выберите тип учебного заведения!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    _cmbUzVid.DataSource = null;
                }
            }
        }


        private ComboBox _cmbLSTCKRO;
        public ComboBox cmbLSTCKRO
        {
            get
            {
                return _cmbLSTCKRO;
            }
            set
            {
                _cmbLSTCKRO = value;
                // Display text here comes from the NAME_P column rather than a NAME column.
                _cmbLSTCKRO.DataSource = Manager.Instance.GetItems("SELECT LSTCKRO.NUM, LSTCKRO.NAME_P FROM LSTCKRO  ORDER BY LSTCKRO.NUM");
                _cmbLSTCKRO.DisplayMember = "Name";
                _cmbLSTCKRO.ValueMember = "Value";
                _cmbLSTCKRO.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbLSTUVZ;
        public ComboBox cmbLSTUVZ
        {
            get
            {
                return _cmbLSTUVZ;
            }
            set
            {
                _cmbLSTUVZ = value;
                _cmbLSTUVZ.DataSource = Manager.Instance.GetItems("SELECT LSTUVZ.NUM, LSTUVZ.NAME FROM LSTUVZ  ORDER BY LSTUVZ.NUM");
                _cmbLSTUVZ.DisplayMember = "Name";
                _cmbLSTUVZ.ValueMember = "Value";
                _cmbLSTUVZ.SelectedIndex = -1;
            }
        }



        private ComboBox _cmbInvalid;
        public ComboBox cmbInvalid
        {
            get
            {
                return _cmbInvalid;
            }
            set
            {
                _cmbInvalid = value;
                _cmbInvalid.DataSource = Manager.Instance.GetItems("SELECT INVALIDN.NUM, INVALIDN.NAME FROM INVALIDN  ORDER BY INVALIDN.NUM");
                _cmbInvalid.DisplayMember = "Name";
                _cmbInvalid.ValueMember = "Value";
                _cmbInvalid.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbTransport;
        public ComboBox cmbTransport
        {
            get
            {
                return _cmbTransport;
            }
            set
            {
                _cmbTransport = value;
                _cmbTransport.DataSource = Manager.Instance.GetItems("SELECT TRANSPORT.NUM, TRANSPORT.NAME FROM TRANSPORT  ORDER BY TRANSPORT.NUM");
                _cmbTransport.DisplayMember = "Name";
                _cmbTransport.ValueMember = "Value";
                _cmbTransport.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbTex_sredstva;
        public ComboBox cmbTex_sredstva
        {
            get
            {
                return _cmbTex_sredstva;
            }
            set
            {
                _cmbTex_sredstva = value;
                _cmbTex_sredstva.DataSource = Manager.Instance.GetItems("SELECT TEX_SREDSTVA.NUM, TEX_SREDSTVA.NAME FROM TEX_SREDSTVA  ORDER BY TEX_SREDSTVA.NUM");
                _cmbTex_sredstva.DisplayMember = "Name";
                _cmbTex_sredstva.ValueMember = "Value";
                _cmbTex_sredstva.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbDiagnoz;
        public ComboBox cmbDiagnoz
        {
            get
            {
                return _cmbDiagnoz;
            }
            set
            {
                _cmbDiagnoz = value;
                // Like TIPUVZ, DIAGNOZ holds two levels: rows with idSubDIA=0 fill this box, and
                // rows with a nonzero idSubDIA are listed by cmbSubDiagnoz.
                _cmbDiagnoz.DataSource = Manager.Instance.GetItems("SELECT DIAGNOZ.NUM, DIAGNOZ.NAME FROM DIAGNOZ WHERE (DIAGNOZ.idSubDIA=0) ORDER BY DIAGNOZ.NUM");
                _cmbDiagnoz.DisplayMember = "Name";
                _cmbDiagnoz.ValueMember = "Value";
                _cmbDiagnoz.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Must hold the DIAGNOZ NUM before cmbSubDiagnoz is assigned; changing it later has no
        /// effect until that property is set again.
        /// </summary>
        private string _IdDiagnoz;
        public string IdDiagnoz
        {
            get
            {
                return _IdDiagnoz;
            }
            set
            {
                _IdDiagnoz = value;
            }
        }
        private ComboBox _cmbSubDiagnoz;
        public ComboBox cmbSubDiagnoz
        {
            get
            {
                return _cmbSubDiagnoz;
            }
            set
            {
                _cmbSubDiagnoz = value;
                if ((_IdDiagnoz != null))
                {
                    // With IdDiagnoz "7" the clause is idSubDIA<>0 AND NUM=7, so only the sub-rows
                    // under that NUM appear, ordered by idSubDIA.
                    _cmbSubDiagnoz.DataSource = Manager.Instance.GetItems("SELECT DIAGNOZ.idSubDIA, DIAGNOZ.NAME FROM DIAGNOZ WHERE (((DIAGNOZ.idSubDIA)<>0) AND ((DIAGNOZ.NUM)=" + SqlNumber(_IdDiagnoz) + ")) ORDER BY DIAGNOZ.idSubDIA");
                    _cmbSubDiagnoz.DisplayMember = "Name";
                    _cmbSubDiagnoz.ValueMember = "Value";
                    _cmbSubDiagnoz.SelectedIndex = -1;
                }
                else
                {
                    // As in the other dependent setters, the box keeps no list after this warning.
                    MessageBox.Show("Сначала выберите общий  диагноз!","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    _cmbSubDiagnoz.DataSource = null;
                }
            }
        }

        private ComboBox _cmbOperation;
        public ComboBox cmbOperation
        {
            get
            {
                return _cmbOperation;
            }
            set
            {
                _cmbOperation = value;
                // A fixed list of six symbolic comparison operators followed by two word
                // operators; nothing in this class builds a condition from the selection.
                _cmbOperation.DataSource = Manager.Instance.GetItems("=", "<>", ">", "<", ">=", "<=", "пусто", "не пусто");
                _cmbOperation.DisplayMember = "Name";
                _cmbOperation.ValueMember = "Value";
                _cmbOperation.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbProfil;
        public ComboBox cmbProfil
        {
            get
            {
                return _cmbProfil;
            }
            set
            {
                _cmbProfil = value;
                _cmbProfil.DataSource = Manager.Instance.GetItems("SELECT S_Profil.Kod, S_Profil.Naimen FROM S_Profil  ORDER BY S_Profil.Kod");
                _cmbProfil.DisplayMember = "Name";
                _cmbProfil.ValueMember = "Value";
                _cmbProfil.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbNagrada;
        public ComboBox cmbNagrada
        {
            get
            {
                return _cmbNagrada;
            }
            set
            {
                _cmbNagrada = value;
                _cmbNagrada.DataSource = Manager.Instance.GetItems("SELECT S_Nagrada.Kod, S_Nagrada.Nagrada FROM S_Nagrada  ORDER BY S_Nagrada.Kod");
                _cmbNagrada.DisplayMember = "Name";
                _cmbNagrada.ValueMember = "Value";
                _cmbNagrada.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbZaslugi;
        public ComboBox cmbZaslugi
        {
            get
            {
                return _cmbZaslugi;
            }
            set
            {
                _cmbZaslugi = value;
                _cmbZaslugi.DataSource = Manager.Instance.GetItems("SELECT S_Zaslugi.Kod, S_Zaslugi.Zaslugi FROM S_Zaslugi  ORDER BY S_Zaslugi.Kod");
                _cmbZaslugi.DisplayMember = "Name";
                _cmbZaslugi.ValueMember = "Value";
                _cmbZaslugi.SelectedIndex = -1;
            }
        }
        private ComboBox _cmbPriz;
        public ComboBox cmbPriz
        {
            get
            {
                return _cmbPriz;
            }
            set
            {
                _cmbPriz = value;
                _cmbPriz.DataSource = Manager.Instance.GetItems("SELECT S_Priz.Kod, S_Priz.Поощрение FROM S_Priz  ORDER BY S_Priz.Kod");
                _cmbPriz.DisplayMember = "Name";
                _cmbPriz.ValueMember = "Value";
                _cmbPriz.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbProtokolNum;
        public ComboBox cmbProtokolNum
        {
            get
            {
                return _cmbProtokolNum;
            }
            set
            {
                _cmbProtokolNum = value;
                // The same Номер_п column is selected twice, so the second field of each row
                // duplicates the first.
                _cmbProtokolNum.DataSource = Manager.Instance.GetItems("SELECT S_Protokol.Номер_п, S_Protokol.Номер_п FROM S_Protokol  ORDER BY S_Protokol.Номер_п");
                _cmbProtokolNum.DisplayMember = "Name";
                _cmbProtokolNum.ValueMember = "Value";
                _cmbProtokolNum.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbWorkTip;
        public ComboBox cmbWorkTip
        {
            get
            {
                return _cmbWorkTip;
            }
            set
            {
                _cmbWorkTip = value;
                _cmbWorkTip.DataSource = Manager.Instance.GetItems("SELECT S_TIP.Kod, S_TIP.Tip FROM S_TIP  ORDER BY S_TIP.Kod");
                _cmbWorkTip.DisplayMember = "Name";
                _cmbWorkTip.ValueMember = "Value";
                _cmbWorkTip.SelectedIndex = -1;
            }
        }

        private ComboBox _cmbOtrasl;
        public ComboBox cmbOtrasl
        {
            get
            {
                return _cmbOtrasl;
            }
            set
            {
                _cmbOtrasl = value;
                // Rows are ordered by Наименование rather than by Kod.
                _cmbOtrasl.DataSource = Manager.Instance.GetItems("SELECT S_OKOGU.Kod, S_OKOGU.Наименование FROM S_OKOGU  ORDER BY S_OKOGU.Наименование");
                _cmbOtrasl.DisplayMember = "Name";
                _cmbOtrasl.ValueMember = "Value";
                _cmbOtrasl.SelectedIndex = -1;
            }
        }

        #endregion
    }
}
