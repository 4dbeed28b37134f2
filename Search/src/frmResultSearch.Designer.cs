namespace Search
{
    partial class frmResultSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdSearchResult = new System.Windows.Forms.DataGridView();
            this.NUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OBL_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RAJON_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NP_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LOCALITY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PHONE_BORN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CARE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FAMILY_TYP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FAMILY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FioM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FioF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MOTHER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FATHER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OBL_UVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RAJON_UVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLASS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KURS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LSTCKRO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LSTUVZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TRANSPORT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TEX_SREDSTVA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.INVALIDN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DIA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubDIA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_U = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_ReU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_INB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATE_RED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Life = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OSH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectFields = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatCells = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCount = new System.Windows.Forms.Label();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.lblBar = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResult)).BeginInit();
            this.MainMenu.SuspendLayout();
            this.pnlBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdSearchResult
            // 
            this.grdSearchResult.AllowUserToAddRows = false;
            this.grdSearchResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSearchResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NUM,
            this.FIO,
            this.DATE_BORN,
            this.SEX,
            this.OBL_BORN,
            this.RAJON_BORN,
            this.NP_BORN,
            this.LOCALITY,
            this.PHONE_BORN,
            this.CARE,
            this.FAMILY_TYP,
            this.FAMILY,
            this.FioM,
            this.FioF,
            this.MOTHER,
            this.FATHER,
            this.OBL_UVZ,
            this.RAJON_UVZ,
            this.NameUVZ,
            this.AddressUVZ,
            this.TUVZ,
            this.VUVZ,
            this.CLASS,
            this.KURS,
            this.LSTCKRO,
            this.LSTUVZ,
            this.TRANSPORT,
            this.TEX_SREDSTVA,
            this.INVALIDN,
            this.DIA,
            this.SubDIA,
            this.DATE_U,
            this.DATE_ReU,
            this.DATE_INB,
            this.DATE_RED,
            this.Life,
            this.NED,
            this.OSH});
            this.grdSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSearchResult.Location = new System.Drawing.Point(0, 24);
            this.grdSearchResult.Name = "grdSearchResult";
            this.grdSearchResult.Size = new System.Drawing.Size(992, 442);
            this.grdSearchResult.TabIndex = 0;
            this.grdSearchResult.Sorted += new System.EventHandler(this.grdSearchResult_Sorted);
            this.grdSearchResult.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSearchResult_CellEnter);
            // 
            // NUM
            // 
            this.NUM.DataPropertyName = "NUM";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NUM.DefaultCellStyle = dataGridViewCellStyle1;
            this.NUM.HeaderText = "Номер карточки";
            this.NUM.Name = "NUM";
            this.NUM.ReadOnly = true;
            this.NUM.Width = 60;
            // 
            // FIO
            // 
            this.FIO.DataPropertyName = "FIO";
            this.FIO.HeaderText = "ФИО ребенка";
            this.FIO.Name = "FIO";
            this.FIO.ReadOnly = true;
            this.FIO.Width = 150;
            // 
            // DATE_BORN
            // 
            this.DATE_BORN.DataPropertyName = "DATE_BORN";
            this.DATE_BORN.HeaderText = "Дата рождения";
            this.DATE_BORN.Name = "DATE_BORN";
            this.DATE_BORN.ReadOnly = true;
            this.DATE_BORN.Width = 70;
            // 
            // SEX
            // 
            this.SEX.DataPropertyName = "SEX";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SEX.DefaultCellStyle = dataGridViewCellStyle2;
            this.SEX.HeaderText = "Пол ребенка";
            this.SEX.Name = "SEX";
            this.SEX.ReadOnly = true;
            this.SEX.Width = 60;
            // 
            // OBL_BORN
            // 
            this.OBL_BORN.DataPropertyName = "OBL_BORN";
            this.OBL_BORN.HeaderText = "Область проживания";
            this.OBL_BORN.Name = "OBL_BORN";
            this.OBL_BORN.ReadOnly = true;
            this.OBL_BORN.Width = 130;
            // 
            // RAJON_BORN
            // 
            this.RAJON_BORN.DataPropertyName = "RAJON_BORN";
            this.RAJON_BORN.HeaderText = "Район проживания";
            this.RAJON_BORN.Name = "RAJON_BORN";
            this.RAJON_BORN.ReadOnly = true;
            this.RAJON_BORN.Width = 130;
            // 
            // NP_BORN
            // 
            this.NP_BORN.DataPropertyName = "NP_BORN";
            this.NP_BORN.HeaderText = "Место жительства";
            this.NP_BORN.Name = "NP_BORN";
            this.NP_BORN.ReadOnly = true;
            this.NP_BORN.Width = 150;
            // 
            // LOCALITY
            // 
            this.LOCALITY.DataPropertyName = "LOCALITY";
            this.LOCALITY.HeaderText = "Местность";
            this.LOCALITY.Name = "LOCALITY";
            this.LOCALITY.ReadOnly = true;
            this.LOCALITY.Width = 70;
            // 
            // PHONE_BORN
            // 
            this.PHONE_BORN.DataPropertyName = "PHONE_BORN";
            this.PHONE_BORN.HeaderText = "Телефон";
            this.PHONE_BORN.Name = "PHONE_BORN";
            this.PHONE_BORN.ReadOnly = true;
            this.PHONE_BORN.Width = 70;
            // 
            // CARE
            // 
            this.CARE.DataPropertyName = "CARE";
            this.CARE.HeaderText = "Форма устройства ребенка";
            this.CARE.Name = "CARE";
            this.CARE.ReadOnly = true;
            this.CARE.Width = 130;
            // 
            // FAMILY_TYP
            // 
            this.FAMILY_TYP.DataPropertyName = "FAMILY_TYP";
            this.FAMILY_TYP.HeaderText = "Категория семьи (тип)";
            this.FAMILY_TYP.Name = "FAMILY_TYP";
            this.FAMILY_TYP.ReadOnly = true;
            this.FAMILY_TYP.Width = 120;
            // 
            // FAMILY
            // 
            this.FAMILY.DataPropertyName = "FAMILY";
            this.FAMILY.HeaderText = "Категория семьи (соц. положение)";
            this.FAMILY.Name = "FAMILY";
            this.FAMILY.ReadOnly = true;
            this.FAMILY.Width = 130;
            // 
            // FioM
            // 
            this.FioM.DataPropertyName = "FioM";
            this.FioM.HeaderText = "ФИО (матери/опекуна)";
            this.FioM.Name = "FioM";
            this.FioM.ReadOnly = true;
            this.FioM.Width = 150;
            // 
            // FioF
            // 
            this.FioF.DataPropertyName = "FioF";
            this.FioF.HeaderText = "ФИО (отца/опекуна)";
            this.FioF.Name = "FioF";
            this.FioF.ReadOnly = true;
            this.FioF.Width = 150;
            // 
            // MOTHER
            // 
            this.MOTHER.DataPropertyName = "MOTHER";
            this.MOTHER.HeaderText = "Статус матери";
            this.MOTHER.Name = "MOTHER";
            this.MOTHER.ReadOnly = true;
            this.MOTHER.Width = 200;
            // 
            // FATHER
            // 
            this.FATHER.DataPropertyName = "FATHER";
            this.FATHER.HeaderText = "Статус отца";
            this.FATHER.Name = "FATHER";
            this.FATHER.ReadOnly = true;
            this.FATHER.Width = 200;
            // 
            // OBL_UVZ
            // 
            this.OBL_UVZ.DataPropertyName = "OBL_UVZ";
            this.OBL_UVZ.HeaderText = "Область учреждения";
            this.OBL_UVZ.Name = "OBL_UVZ";
            this.OBL_UVZ.ReadOnly = true;
            this.OBL_UVZ.Width = 130;
            // 
            // RAJON_UVZ
            // 
            this.RAJON_UVZ.DataPropertyName = "RAJON_UVZ";
            this.RAJON_UVZ.HeaderText = "Район учреждения";
            this.RAJON_UVZ.Name = "RAJON_UVZ";
            this.RAJON_UVZ.ReadOnly = true;
            this.RAJON_UVZ.Width = 130;
            // 
            // NameUVZ
            // 
            this.NameUVZ.DataPropertyName = "NameUVZ";
            this.NameUVZ.HeaderText = "Название учреждения";
            this.NameUVZ.Name = "NameUVZ";
            this.NameUVZ.ReadOnly = true;
            this.NameUVZ.Width = 200;
            // 
            // AddressUVZ
            // 
            this.AddressUVZ.DataPropertyName = "AddressUVZ";
            this.AddressUVZ.HeaderText = "Адрес учреждения";
            this.AddressUVZ.Name = "AddressUVZ";
            this.AddressUVZ.ReadOnly = true;
            this.AddressUVZ.Width = 180;
            // 
            // TUVZ
            // 
            this.TUVZ.DataPropertyName = "TUVZ";
            this.TUVZ.HeaderText = "Тип учреждения";
            this.TUVZ.Name = "TUVZ";
            this.TUVZ.ReadOnly = true;
            this.TUVZ.Width = 150;
            // 
            // VUVZ
            // 
            this.VUVZ.DataPropertyName = "VUVZ";
            this.VUVZ.HeaderText = "Вид учреждения";
            this.VUVZ.Name = "VUVZ";
            this.VUVZ.ReadOnly = true;
            this.VUVZ.Width = 150;
            // 
            // CLASS
            // 
            this.CLASS.DataPropertyName = "CLASS";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CLASS.DefaultCellStyle = dataGridViewCellStyle3;
            this.CLASS.HeaderText = "Класс";
            this.CLASS.Name = "CLASS";
            this.CLASS.ReadOnly = true;
            this.CLASS.Width = 50;
            // 
            // KURS
            // 
            this.KURS.DataPropertyName = "KURS";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.KURS.DefaultCellStyle = dataGridViewCellStyle4;
            this.KURS.HeaderText = "Курс";
            this.KURS.Name = "KURS";
            this.KURS.ReadOnly = true;
            this.KURS.Width = 50;
            // 
            // LSTCKRO
            // 
            this.LSTCKRO.DataPropertyName = "LSTCKRO";
            this.LSTCKRO.HeaderText = "Форма обучения в ЦКРОиР";
            this.LSTCKRO.Name = "LSTCKRO";
            this.LSTCKRO.ReadOnly = true;
            this.LSTCKRO.Width = 200;
            // 
            // LSTUVZ
            // 
            this.LSTUVZ.DataPropertyName = "LSTUVZ";
            this.LSTUVZ.HeaderText = "Форма обучения в других УО";
            this.LSTUVZ.Name = "LSTUVZ";
            this.LSTUVZ.ReadOnly = true;
            this.LSTUVZ.Width = 200;
            // 
            // TRANSPORT
            // 
            this.TRANSPORT.DataPropertyName = "TRANSPORT";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TRANSPORT.DefaultCellStyle = dataGridViewCellStyle5;
            this.TRANSPORT.HeaderText = "Средства передвижения";
            this.TRANSPORT.Name = "TRANSPORT";
            this.TRANSPORT.ReadOnly = true;
            this.TRANSPORT.Width = 120;
            // 
            // TEX_SREDSTVA
            // 
            this.TEX_SREDSTVA.DataPropertyName = "TEX_SREDSTVA";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TEX_SREDSTVA.DefaultCellStyle = dataGridViewCellStyle6;
            this.TEX_SREDSTVA.HeaderText = "Тех. средства соц. реабилитации";
            this.TEX_SREDSTVA.Name = "TEX_SREDSTVA";
            this.TEX_SREDSTVA.ReadOnly = true;
            this.TEX_SREDSTVA.Width = 125;
            // 
            // INVALIDN
            // 
            this.INVALIDN.DataPropertyName = "INVALIDN";
            this.INVALIDN.HeaderText = "Инвалидность";
            this.INVALIDN.Name = "INVALIDN";
            this.INVALIDN.ReadOnly = true;
            this.INVALIDN.Width = 120;
            // 
            // DIA
            // 
            this.DIA.DataPropertyName = "DIA";
            this.DIA.HeaderText = "Общий  диагноз";
            this.DIA.Name = "DIA";
            this.DIA.ReadOnly = true;
            this.DIA.Width = 150;
            // 
            // SubDIA
            // 
            this.SubDIA.DataPropertyName = "SubDIA";
            this.SubDIA.HeaderText = "Детализированный  диагноз";
            this.SubDIA.Name = "SubDIA";
            this.SubDIA.ReadOnly = true;
            this.SubDIA.Width = 200;
            // 
            // DATE_U
            // 
            this.DATE_U.DataPropertyName = "DATE_U";
            this.DATE_U.HeaderText = "Дата заключения ЦКРОиР";
            this.DATE_U.Name = "DATE_U";
            this.DATE_U.ReadOnly = true;
            this.DATE_U.Width = 120;
            // 
            // DATE_ReU
            // 
            this.DATE_ReU.DataPropertyName = "DATE_ReU";
            this.DATE_ReU.HeaderText = "Дата переобследования";
            this.DATE_ReU.Name = "DATE_ReU";
            this.DATE_ReU.ReadOnly = true;
            this.DATE_ReU.Width = 110;
            // 
            // DATE_INB
            // 
            this.DATE_INB.DataPropertyName = "DATE_INB";
            this.DATE_INB.HeaderText = "Дата ввода";
            this.DATE_INB.Name = "DATE_INB";
            this.DATE_INB.ReadOnly = true;
            this.DATE_INB.Width = 95;
            // 
            // DATE_RED
            // 
            this.DATE_RED.DataPropertyName = "DATE_RED";
            this.DATE_RED.HeaderText = "Дата корректировки";
            this.DATE_RED.Name = "DATE_RED";
            this.DATE_RED.ReadOnly = true;
            this.DATE_RED.Width = 105;
            // 
            // Life
            // 
            this.Life.DataPropertyName = "Life";
            this.Life.HeaderText = "Дальнейшее жизнеустройство";
            this.Life.Name = "Life";
            this.Life.ReadOnly = true;
            this.Life.Width = 130;
            // 
            // NED
            // 
            this.NED.DataPropertyName = "NED";
            this.NED.HeaderText = "Примечание";
            this.NED.Name = "NED";
            this.NED.ReadOnly = true;
            this.NED.Width = 120;
            // 
            // OSH
            // 
            this.OSH.DataPropertyName = "OSH";
            this.OSH.HeaderText = "Ошибка";
            this.OSH.Name = "OSH";
            this.OSH.ReadOnly = true;
            this.OSH.Width = 120;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTools,
            this.mnuView,
            this.mnuPrint,
            this.mnuExit});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(992, 24);
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "menuStrip1";
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectFields,
            this.mnuFormatCells});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(115, 20);
            this.mnuTools.Text = "Настройка данных";
            // 
            // mnuSelectFields
            // 
            this.mnuSelectFields.Name = "mnuSelectFields";
            this.mnuSelectFields.Size = new System.Drawing.Size(204, 22);
            this.mnuSelectFields.Text = "Выбор полей";
            this.mnuSelectFields.Click += new System.EventHandler(this.mnuSelectFields_Click);
            // 
            // mnuFormatCells
            // 
            this.mnuFormatCells.Name = "mnuFormatCells";
            this.mnuFormatCells.Size = new System.Drawing.Size(204, 22);
            this.mnuFormatCells.Text = "Форматирование ячеек";
            this.mnuFormatCells.Click += new System.EventHandler(this.mnuFormatCells_Click);
            // 
            // mnuView
            // 
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(109, 20);
            this.mnuView.Text = "Просмотр данных";
            this.mnuView.Click += new System.EventHandler(this.mnuView_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new System.Drawing.Size(98, 20);
            this.mnuPrint.Text = "Печать данных";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(52, 20);
            this.mnuExit.Text = "Выход";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // lblCount
            // 
            this.lblCount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCount.Location = new System.Drawing.Point(855, 5);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(133, 16);
            this.lblCount.TabIndex = 2;
            this.lblCount.Text = "Найдено записей : ";
            // 
            // pnlBar
            // 
            this.pnlBar.BackColor = System.Drawing.SystemColors.Info;
            this.pnlBar.Controls.Add(this.lblBar);
            this.pnlBar.Controls.Add(this.prgBar);
            this.pnlBar.Location = new System.Drawing.Point(329, 198);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(335, 71);
            this.pnlBar.TabIndex = 20;
            // 
            // lblBar
            // 
            this.lblBar.AutoSize = true;
            this.lblBar.Location = new System.Drawing.Point(58, 16);
            this.lblBar.Name = "lblBar";
            this.lblBar.Size = new System.Drawing.Size(208, 13);
            this.lblBar.TabIndex = 18;
            this.lblBar.Text = "Идет подготовка данных к просмотру...";
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(11, 32);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(308, 17);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 17;
            this.prgBar.Value = 1;
            // 
            // frmResultSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 466);
            this.Controls.Add(this.pnlBar);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.grdSearchResult);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "frmResultSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Результат поиска";
            this.Load += new System.EventHandler(this.frmResultSearch_Load);
            this.SizeChanged += new System.EventHandler(this.frmResultSearch_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmResultSearch_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResult)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.pnlBar.ResumeLayout(false);
            this.pnlBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView grdSearchResult;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Panel pnlBar;
        private System.Windows.Forms.Label lblBar;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn NUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn FIO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEX;
        private System.Windows.Forms.DataGridViewTextBoxColumn OBL_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn RAJON_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn NP_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn LOCALITY;
        private System.Windows.Forms.DataGridViewTextBoxColumn PHONE_BORN;
        private System.Windows.Forms.DataGridViewTextBoxColumn CARE;
        private System.Windows.Forms.DataGridViewTextBoxColumn FAMILY_TYP;
        private System.Windows.Forms.DataGridViewTextBoxColumn FAMILY;
        private System.Windows.Forms.DataGridViewTextBoxColumn FioM;
        private System.Windows.Forms.DataGridViewTextBoxColumn FioF;
        private System.Windows.Forms.DataGridViewTextBoxColumn MOTHER;
        private System.Windows.Forms.DataGridViewTextBoxColumn FATHER;
        private System.Windows.Forms.DataGridViewTextBoxColumn OBL_UVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn RAJON_UVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddressUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn TUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn VUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn CLASS;
        private System.Windows.Forms.DataGridViewTextBoxColumn KURS;
        private System.Windows.Forms.DataGridViewTextBoxColumn LSTCKRO;
        private System.Windows.Forms.DataGridViewTextBoxColumn LSTUVZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn TRANSPORT;
        private System.Windows.Forms.DataGridViewTextBoxColumn TEX_SREDSTVA;
        private System.Windows.Forms.DataGridViewTextBoxColumn INVALIDN;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIA;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubDIA;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_U;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_ReU;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_INB;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATE_RED;
        private System.Windows.Forms.DataGridViewTextBoxColumn Life;
        private System.Windows.Forms.DataGridViewTextBoxColumn NED;
        private System.Windows.Forms.DataGridViewTextBoxColumn OSH;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectFields;
        private System.Windows.Forms.ToolStripMenuItem mnuFormatCells;
    }
}
