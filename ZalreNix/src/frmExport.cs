/*
 * Export form that turns the user's filters into SQL text, has Core.Manager export the matching
 * cards, and writes the result as an XML file. The filters are region, district, institution, a
 * date range for entry into the data bank, and a disabled-only flag. The three combo boxes are
 * shared with a CmbManager, and the selection handlers pass it the chosen ids. On export, the
 * progress handlers are subscribed and a fresh tblQuery is built and filtered. ExportKART then
 * runs, the handlers are removed, and the returned ExportData is serialized to the chosen path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalreNix.Entities;
using System.IO;
using System.Xml.Serialization;

namespace ZalreNix
{
    /// <summary>
    /// Форма экспорта информации
    /// </summary>
    public partial class frmExport : Form
    {
        private FolderBrowserDialog _fldBrowse;
        /// <summary>
        /// A new instance is created for each export and passed to ExportKART. ProgressBarMaxOn
        /// reads its ProgressBarMax when the manager raises ProgressBarMax.
        /// </summary>
        private PrgBar _prgBar;
        private CmbManager _cmb;
        /// <summary>
        /// Stays false until Load finishes, so cmbOblUvz_SelectedIndexChanged ignores any region
        /// selection that happens earlier.
        /// </summary>
        bool isLoad;
        /// <summary>
        /// Rebuilt on every export so filters from a previous run do not pile up; whereQuery and
        /// whereUVZNAME append to it and need it assigned first.
        /// </summary>
        tblQuery query;

        public frmExport()
        {
            _fldBrowse = new FolderBrowserDialog();
            _fldBrowse.Description = "Выберите папку";
            _fldBrowse.ShowNewFolderButton = false;

            _cmb = new CmbManager();

            isLoad = false;
            InitializeComponent();

            // The combos can be handed over only here, because InitializeComponent is what creates
            // them.
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;
            _cmb.cmbNuvz = cmbNuvz;
        }

        /// <summary>
        /// Raised once on Load, with a new sender and empty arguments, if anything is subscribed.
        /// </summary>
        public event EventHandler CursorDefault;

        private void frmExport_Load(object sender, EventArgs e)
        {
            prgBar.Visible = false;
            if (CursorDefault != null)
                CursorDefault(new object(), new EventArgs());
            Application.DoEvents();
            isLoad = true;
        }

        private void prgBarRun()
        {
            prgBar.Visible = true;
            _prgBar = new PrgBar();

            // The maximum is left unset here. It arrives later through ProgressBarMaxOn, and each
            // record then advances the bar by one step from 1.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            Application.DoEvents();

            // Subscribed on every export. They are removed once ExportKART returns or throws,
            // otherwise a second export would step the bar twice per record.
            Core.Manager.Instance.ProgressBarMax += new EventHandler(ProgressBarMaxOn);
            Core.Manager.Instance.ProgressBar += new EventHandler(ProgressBarOn);
        }

        private void ProgressBarMaxOn(object sender, EventArgs e)
        {
            prgBar.Maximum = _prgBar.ProgressBarMax;
        }

        private void ProgressBarOn(object sender, EventArgs e)
        {
            // The export runs on the UI thread, so pumping messages before each step lets the bar
            // repaint.
            Application.DoEvents();
            prgBar.PerformStep();
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = _fldBrowse.ShowDialog();
            #region Выбран каталог
            if (dialogResult == DialogResult.OK)
            {
                //Имя выбранного каталога
                txtFolder.Text = _fldBrowse.SelectedPath + "\\tbl_KART.xml";
            }
            #endregion
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty combo text gives 0, which means no filter on that level; otherwise
            // SelectedValue is parsed as an int.
            int idOblUvz = cmbOblUvz.Text != string.Empty ? int.Parse(cmbOblUvz.SelectedValue.ToString()) : 0;
            int idRnUvz = cmbRnUvz.Text != string.Empty ? int.Parse(cmbRnUvz.SelectedValue.ToString()) : 0;
            int nUvz = cmbNuvz.Text != string.Empty ? int.Parse(cmbNuvz.SelectedValue.ToString()) : 0;
            string dtFrom = txtFrom.Text;
            string dtTo = txtTo.Text;

            // This is checked before prgBarRun so an early return leaves no progress handlers
            // subscribed.
            if (txtFolder.Text == string.Empty)
            {
                MessageBox.Show("Вы не выбрали каталог для экспорта.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Application.DoEvents();
            prgBarRun();

            query = new tblQuery();
            /* 
             * Формирование запроса для экспорта в файл
             * Запрос без изменения структуры БД
             */
            query.tblKART = "SELECT k.NUM, k.DATE_INB, k.IdOBL_UVZ, UVZ_OBL.NAIMENOVAN AS OBL_UVZ, k.IdRAJON_UVZ, UVZ_RN.NAIMENOVAN AS RAJON_UVZ, k.NP_UVZ, k.NUVZ, UVZ.NAME AS NameUVZ, k.SEX, k.FIO, k.DATE_BORN, " +
                               "k.IdOBL_BORN, BORN_OBL.NAIMENOVAN AS OBL_BORN, k.IdRAJON_BORN, BORN_RN.NAIMENOVAN AS RAJON_BORN, k.NP_BORN, k.PHONE_BORN, k.FioM, k.FioF, k.CLASS, k.KURS, k.DATE_U, k.DATE_ReU, k.IdINV, k.Life, k.NED, k.DATE_RED, k.OSH, k.IdLEARN_CKRO, " +
                               "k.IdLOCALITY, LOCALITY.NAME AS LOCALITY, k.IdTRANSPORT, k.IdTEX_SREDSTVA, k.IdCARE, CARE.NAME AS CARE, k.IdFAMILY_TYP, FAMILY_TYP.NAME AS FAMILY_TYP, k.IdLEARN_UVZ " +
                               "FROM (((((((tbl_KART AS k LEFT JOIN SOATO AS BORN_OBL ON ((k.IdOBL_BORN=BORN_OBL.OB) AND (BORN_OBL.KRN=0))) LEFT JOIN SOATO AS BORN_RN ON (k.IdRAJON_BORN=BORN_RN.KRN) AND (k.IdOBL_BORN=BORN_RN.OB)) " +
                               "LEFT JOIN SOATO AS UVZ_OBL ON ((k.IdOBL_UVZ=UVZ_OBL.OB) AND (UVZ_OBL.KRN=0))) LEFT JOIN SOATO AS UVZ_RN ON (k.IdOBL_UVZ=UVZ_RN.OB) AND (k.IdRAJON_UVZ=UVZ_RN.KRN)) LEFT JOIN LOCALITY ON k.IdLOCALITY=LOCALITY.NUM) " +
                               "LEFT JOIN CARE ON k.IdCARE=CARE.NUM) LEFT JOIN FAMILY_TYP ON k.IdFAMILY_TYP=FAMILY_TYP.NUM) LEFT JOIN tbl_UVZNAME AS UVZ ON (k.NUVZ=UVZ.NNP) AND (k.IdRAJON_UVZ=UVZ.KRAJON) AND (k.IdOBL_UVZ=UVZ.KOBL)" +
                               "WHERE (1=1)";

            // Each child query joins tbl_KART as k on NUM, so the k-based filters added by
            // whereQuery restrict them to the same cards.
            query.tblFAMILY = "SELECT fm.NUM, fm.FAMILY FROM tbl_FAMILY AS fm, tbl_KART AS k WHERE (fm.NUM=k.NUM)";
            query.tblMOTHER = "SELECT m.NUM, m.MOTHER FROM tbl_MOTHER AS m, tbl_KART AS k WHERE (m.NUM=k.NUM)";
            query.tblFATHER = "SELECT f.NUM, f.FATHER FROM tbl_FATHER AS f, tbl_KART AS k WHERE (f.NUM=k.NUM)";
            query.tblTUVZ = "SELECT t.NUM, t.TUVZ, t.idVid FROM tbl_TUVZ AS t, tbl_KART AS k WHERE (t.NUM=k.NUM)";
            query.tblDIA = "SELECT d.NUM, d.DIA, d.idSubDIA FROM tbl_DIA AS d, tbl_KART AS k WHERE (d.NUM=k.NUM)";
            query.tblUVZNAME = "SELECT u.KOBL, u.KRAJON, u.NNP, u.NAME FROM tbl_UVZNAME AS u, tbl_KART AS k WHERE (u.KOBL=k.IdOBL_UVZ) And (u.KRAJON=k.IdRAJON_UVZ) And (u.NNP=k.NUVZ)";

            /*
             * Формирование параметров запроса
            */
            if (chkInvalid.Checked)                                                     //Если инвалиды
                this.whereQuery(" AND (k.IdINV <> 0)");

            #region Параметры запроса
            // Every filter starts with AND because each query already has a WHERE clause. For
            // example, a checked disabled box and region 3 leave tblKART ending in "WHERE (1=1)
            // AND (k.IdINV <> 0) AND (k.IdOBL_UVZ = @IdOBL_UVZ)". The values go to ExportKART as
            // arguments.
            if (idOblUvz != 0)                                                          //Если выбрана область УВЗ
            {
                this.whereQuery(" AND (k.IdOBL_UVZ = @IdOBL_UVZ)");
                this.whereUVZNAME(" AND (u.KOBL = @IdOBL_UVZ)");
            }
            if (idRnUvz != 0)                                                           //Если выбран район УВЗ
            {
                this.whereQuery(" AND (k.IdRAJON_UVZ = @IdRAJON_UVZ)");
                this.whereUVZNAME(" AND (u.KRAJON = @IdRAJON_UVZ)");
            }
            if (nUvz != 0)                                                              //Если выбрано УВЗ
            {
                this.whereQuery(" AND (k.NUVZ = @NUVZ)");
                this.whereUVZNAME(" AND (u.NNP = @NUVZ)");
            }

            // Any text other than the empty mask's literal-only text adds the filter, including a
            // partly typed date.
            if (dtFrom != "  .  .")                                                     //Задана начальная дата в периоде
                this.whereQuery(" AND (k.DATE_INB >=@dtFrom)");
            if (dtTo != "  .  .")                                                       //Задана конечная дата в периоде
                this.whereQuery(" AND (k.DATE_INB <= @dtTo)");
            #endregion

            // Appended only after all WHERE parts, since any later AND would land after GROUP BY.
            // Grouping leaves one row per institution however many cards refer to it.
            query.tblUVZNAME += " GROUP BY u.KOBL, u.KRAJON, u.NNP, u.NAME";

            ExportData expData;
            try
            {
                expData = Core.Manager.Instance.ExportKART(idOblUvz, idRnUvz, nUvz, dtFrom, dtTo, _prgBar, query);
            }
            finally
            {
                // The finally removes the handlers even if ExportKART throws. Removing through a
                // new delegate works because delegates compare equal by target and method.
                Core.Manager.Instance.ProgressBarMax -= new EventHandler(ProgressBarMaxOn);
                Core.Manager.Instance.ProgressBar -= new EventHandler(ProgressBarOn);
            }
            prgBar.Visible = false;

            bool create = true;
            XmlSerializer xml = new XmlSerializer(typeof(ExportData));
            string file = txtFolder.Text;

            // Answering No skips writing entirely and shows no further message.
            if (File.Exists(file))
            {
                if (MessageBox.Show("Такой файл уже существует. Заменить?", "Внимание",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { create = false; }
            }

            if (create)
            {
                // CreateText overwrites an existing file, which is why the prompt above comes
                // first.
                StreamWriter writer = File.CreateText(file);
                try
                {
                    Application.DoEvents();
                    Cursor = Cursors.WaitCursor;
                    xml.Serialize(writer, expData);
                }
                catch
                {
                    // Clearing create suppresses the success message in the finally block.
                    create = false;
                    MessageBox.Show("Информация не была экспортирована.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    // The writer is flushed and closed, and the cursor restored, whether or not
                    // serialization failed.
                    writer.Flush();
                    writer.Close();
                    Cursor = Cursors.Default;
                    // The reported count is the number of cards in the returned listKart.
                    if (create)
                        MessageBox.Show("Информация экспортирована.\n Было экспортировано карт: " + expData.listKart.Count.ToString(), "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (-1) and selections made before Load finishes are both ignored.
            if (_cmb.cmbOblUvz.SelectedIndex != -1)
            {
                if (isLoad)
                {
                    cmbItems cmb = (cmbItems)cmbOblUvz.SelectedItem;
                    // Passes the chosen region id and the district combo back to _cmb.
                    _cmb.IdOblUvz = cmb != null ? int.Parse(cmb.Value) : 0;
                    _cmb.cmbRnUvz = cmbRnUvz;
                }
            }
        }

        private void cmbRnUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the region handler, this one has no isLoad gate. A null selection gives
            // district id 0.
            cmbItems cmb = (cmbItems)cmbRnUvz.SelectedItem;
            _cmb.IdRnUvz = cmb != null ? int.Parse(cmb.Value) : 0;
            _cmb.cmbNuvz = cmbNuvz;
        }

        /// <summary>
        /// Applies a k-based filter to the card query and the five child queries, but never to
        /// tblUVZNAME.
        /// </summary>
        private void whereQuery(string where)
        {
            query.tblKART += where;
            query.tblFAMILY += where;
            query.tblMOTHER += where;
            query.tblFATHER += where;
            query.tblTUVZ += where;
            query.tblDIA += where;
        }

        /// <summary>
        /// Only the institution-name query gets these filters, and they use its u alias.
        /// </summary>
        private void whereUVZNAME(string where)
        {
            query.tblUVZNAME += where;
        }

    }
}
