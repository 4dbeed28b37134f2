/*
 * Lets the user build a search over person records one criterion at a time, then runs it and
 * passes the result to a separate result form. Picking a field in the tree combo
 * (DropDown_ValueChanged, then DataSetField) fills the shared _sqlItems buffer and decides which
 * value input is visible. The operation and value handlers add to that buffer, and btnPlus_Click
 * turns it into a nine-column row in listView1, with ready SQL fragments kept in hidden sub-items.
 * btnOK_Click reads only those rows to build the SELECT, FROM and WHERE text, asks
 * Manager.Instance for the match count and opens frmResultSearch, with progress reported through
 * Manager events. The menu dialogs save, reload and delete whole criteria lists.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;

using AT.STO.UI.Win;

using Search.Entities;
using Search.Properties;
using Search.BusinessLayer;

#endregion

namespace Search
{
    /// <summary>
    /// Implements ISearch. After a search, Parameter and SqlQuery expose the criteria and query
    /// built by btnOK_Click, and CellEnter passes on a row pick from the result form.
    /// </summary>
    public class MainForm : Form, ISearch
    {

        #region Private Fields

        private MenuStrip MainMenu;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuExit;
        private ToolTip toolTip1;
        private ToolStripMenuItem mnuSaveQuery;
        private ToolStripMenuItem mnuDeleteQuery;
        private ToolStripMenuItem mnuSelectQuery;

        private IContainer components = null;

        /// <summary>
        /// Result window of the latest search. btnOK_Click replaces it on each run, and
        /// CurrentKartOnSearch reads it back for curNum.
        /// </summary>
        private frmResultSearch _frmResultSearch = null;
        /// <summary>
        /// Created in prgBarRun and passed to frmResultSearch. ProgressBarMaxOn reads its
        /// ProgressBarMax to size prgBar.
        /// </summary>
        private PrgBar _prgBar;

        /// <summary>
        /// Receives the value combo and the parent keys chosen in earlier criteria. It is created
        /// in OnLoad.
        /// </summary>
        private CmbManager _cmbManager;
        /// <summary>
        /// Criterion under construction. The field, operation and value handlers each fill part of
        /// it, btnPlus_Click reads it, and ClearItems swaps in a fresh instance. btnOK_Click also
        /// reuses this field for each row it reads back.
        /// </summary>
        private sqlItems _sqlItems;
        private sqlQuery _sqlQuery;

        /// <summary>
        /// Captions of each criterion in the last search. btnOK_Click rebuilds it from scratch.
        /// </summary>
        private List<sqlItems> _parameter;
        /// <summary>
        /// Id of the tree node last picked, matched against column 0 of the field catalogues.
        /// </summary>
        private long Id;

        /// <summary>
        /// Field catalogues loaded by CreateNodes. In each row, column 0 is the node id, 1 the
        /// database field name, 2 the caption shown in the tree, 3 the table holding the field, and
        /// 4 the lookup table name, which is empty when the value is typed.
        /// </summary>
        private DataTable search_Education;
        private DataTable search_Personal;
        private DataTable search_Diagnoz;
        private DataTable search_Info;

        /// <summary>
        /// Group nodes of the field tree, with ids -1 to -4. DropDown_ValueChanged uses whichever
        /// one is expanded to choose the catalogue to search.
        /// </summary>
        private DropDownNode root1;
        private DropDownNode root2;
        private DropDownNode root3;
        private DropDownNode root4;

        private Label lblSearch;
        private ListView listView1;
        private Button btnPlus;
        private DerivedTreeCombo derivedTreeCombo;
        private ComboBox cmbOperation;
        private TextBox txtValue;
        /// <summary>
        /// Shown instead of txtValue for the five date fields.
        /// </summary>
        private MaskedTextBox dateValue;
        private Label lblFormatDate;
        /// <summary>
        /// Value list for fields with a lookup table. txtValue, dateValue and cmbValue share one
        /// location, and DataSetField keeps only one of them visible.
        /// </summary>
        private ComboBox cmbValue;
        private Button btnOK;
        private Button btnCancel;
        private ProgressBar prgBar;

        #endregion Private Fields

        #region Fields

        /// <summary>
        /// Record number picked in the result form. CurrentKartOnSearch copies it before raising
        /// CellEnter and leaves it unchanged when the result form reports 0.
        /// </summary>
        public int curNum = 0;

        #endregion Fields

        #region Constructor

        public MainForm()
        {
            // Builds the criterion controls and the field tree first; the designer part then adds
            // the menu and sets the form size.
            InitComponent();
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Disposing the designer container also releases toolTip1, which was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the menu strip and tooltip. The short InitialDelay and ReshowDelay
        /// make the long-caption tooltip in cmbValue_DrawItem appear almost at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuSaveQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveQuery,
            this.mnuSelectQuery,
            this.mnuDeleteQuery,
            this.mnuExit});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(975, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            // 
            // mnuSaveQuery
            // 
            this.mnuSaveQuery.Name = "mnuSaveQuery";
            this.mnuSaveQuery.Size = new System.Drawing.Size(111, 20);
            this.mnuSaveQuery.Text = "Сохранить запрос";
            this.mnuSaveQuery.Click += new System.EventHandler(this.mnuSaveQuery_Click);
            // 
            // mnuSelectQuery
            // 
            this.mnuSelectQuery.Name = "mnuSelectQuery";
            this.mnuSelectQuery.Size = new System.Drawing.Size(100, 20);
            this.mnuSelectQuery.Text = "Выбрать запрос";
            this.mnuSelectQuery.Click += new System.EventHandler(this.mnuSelectQuery_Click);
            // 
            // mnuDeleteQuery
            // 
            this.mnuDeleteQuery.Name = "mnuDeleteQuery";
            this.mnuDeleteQuery.Size = new System.Drawing.Size(100, 20);
            this.mnuDeleteQuery.Text = "Удалить запрос";
            this.mnuDeleteQuery.Click += new System.EventHandler(this.mnuDeleteQuery_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = global::Search.Properties.Resources.exit;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(68, 20);
            this.mnuExit.Text = "Выход";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(90, 20);
            this.mnuTools.Text = "Настройка БД";
            this.mnuTools.Click += new System.EventHandler(this.mnuTools_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 50;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.ClientSize = new System.Drawing.Size(975, 460);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Поиск данных по параметрам";
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Creates the helper objects the input handlers read. The handlers use _sqlItems and
        /// _cmbManager without null checks, so they work only once the form has loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            _cmbManager = new CmbManager();
            _sqlItems = new sqlItems();

            // This form never adds items to cmbOperation itself; the combo is handed to CmbManager
            // here, and cmbOperation_SelectedIndexChanged reads its items as cmbItems.
            _cmbManager.cmbOperation = cmbOperation;
            prgBar.Visible = false;

        }

        /// <summary>
        /// Creates and places the criterion row. The list of added criteria sits on top; below it
        /// are the plus button, the field tree, the operation combo and the three alternative value
        /// inputs. These positions are the zero-row layout, and ResizeListView moves the same
        /// controls down as rows are added.
        /// </summary>
        private void InitComponent()
        {
            lblSearch = new System.Windows.Forms.Label();

            listView1 = new System.Windows.Forms.ListView();
            btnPlus = new System.Windows.Forms.Button();
            derivedTreeCombo = new DerivedTreeCombo();
            cmbOperation = new System.Windows.Forms.ComboBox();
            txtValue = new System.Windows.Forms.TextBox();
            dateValue = new System.Windows.Forms.MaskedTextBox();
            lblFormatDate = new System.Windows.Forms.Label();
            cmbValue = new System.Windows.Forms.ComboBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            prgBar = new System.Windows.Forms.ProgressBar();

            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Font = new System.Drawing.Font("Helvetica", 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSearch.Location = new System.Drawing.Point(50, 45);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(202, 17);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Укажите критерии поиска:";
            this.Controls.Add(this.lblSearch);
            
            // 
            // listView1
            // 
            listView1.Bounds = new System.Drawing.Rectangle(new System.Drawing.Point(50, 70), new System.Drawing.Size(910, 25));
            listView1.View = System.Windows.Forms.View.Details;
            listView1.LabelEdit = false;
            listView1.AllowColumnReorder = true;
            listView1.FullRowSelect = false;
            listView1.GridLines = true;
            listView1.Scrollable = true;
            // The 34-pixel image height gives each row room for the minus icon, and ResizeListView
            // assumes a step of 35 pixels per row.
            ImageList smallImageList = new ImageList();
            smallImageList.ImageSize = new System.Drawing.Size(32, 34);
            // The unlabelled first column shows the minus icon at image index 0. Only four columns
            // exist, so sub-items 4 to 8 of each row carry SQL parts that are never displayed.
            listView1.Columns.Add("", 40, HorizontalAlignment.Right);
            listView1.Columns.Add("Параметр", 370, HorizontalAlignment.Left);
            listView1.Columns.Add("Операция", 113, HorizontalAlignment.Left);
            listView1.Columns.Add("Значение", 360, HorizontalAlignment.Left);
            listView1.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            smallImageList.Images.Add(Resources.btnMinus);
            listView1.SmallImageList = smallImageList;
            this.Controls.Add(this.listView1);
            listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(listView1_ItemSelectionChanged);

            // 
            // btnPlus
            // 
            btnPlus.Image = global::Search.Properties.Resources.Plus;
            this.btnPlus.Location = new System.Drawing.Point(55, 96);
            btnPlus.Name = "btnPlus";
            btnPlus.Size = new System.Drawing.Size(34, 32);
            btnPlus.TabIndex = 0;
            btnPlus.UseVisualStyleBackColor = true;
            btnPlus.Click += new System.EventHandler(btnPlus_Click);
            this.Controls.Add(this.btnPlus);
            
            // 
            // derivedTreeCombo1
            // 
            this.derivedTreeCombo.DropDownControl.Size = new System.Drawing.Size(362, 300);
            // Loads the field tree from the database while the form is still being constructed, so
            // a catalogue error message appears before the form is shown.
            this.CreateNodes(this.derivedTreeCombo.DropDownControl);
            this.derivedTreeCombo.ValueChanged += new AT.STO.UI.Win.DropDownValueChangedEventHandler(DropDown_ValueChanged);
            this.derivedTreeCombo.Location = new System.Drawing.Point(96, 99);
            this.derivedTreeCombo.Name = "derivedTreeCombo";
            this.derivedTreeCombo.Size = new System.Drawing.Size(364, 28);
            this.derivedTreeCombo.TabIndex = 0;
            this.derivedTreeCombo.Value = null;
            this.Controls.Add(this.derivedTreeCombo);

            // 
            // cmbOperation
            // 
            cmbOperation.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // DropDownList limits the operation to listed items, so OperationId can only come from
            // a cmbItems value or be empty.
            cmbOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOperation.FormattingEnabled = true;
            this.cmbOperation.Location = new System.Drawing.Point(468, 99);
            this.cmbOperation.Name = "cmbOperation";
            this.cmbOperation.Size = new System.Drawing.Size(107, 28);
            this.cmbOperation.TabIndex = 0;
            cmbOperation.SelectedIndexChanged += new System.EventHandler(cmbOperation_SelectedIndexChanged);
            this.Controls.Add(this.cmbOperation);
            
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtValue.Location = new System.Drawing.Point(581, 99);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(355, 28);
            this.txtValue.TabIndex = 0;
            // Text is captured when focus leaves the box. Clicking btnPlus takes focus first, so
            // the text is stored before btnPlus_Click reads it.
            this.txtValue.LostFocus += new System.EventHandler(txtValue_LostFocus);
            this.Controls.Add(this.txtValue);

            // 
            // dateValue
            // 
            this.dateValue.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateValue.Location = new System.Drawing.Point(581, 99);
            // Requires eight digits. MaskedTextBox shows the '/' placeholders as the current
            // culture's date separator, and ValidatingType lets the text be parsed as a DateTime.
            this.dateValue.Mask = "00/00/0000";
            this.dateValue.Name = "dateValue";
            this.dateValue.Size = new System.Drawing.Size(100, 28);
            this.dateValue.TabIndex = 0;
            this.dateValue.ValidatingType = typeof(System.DateTime);
            this.dateValue.Visible = false;
            dateValue.LostFocus += new System.EventHandler(dateValue_LostFocus);
            this.Controls.Add(this.dateValue);
            
            // 
            // lblFormatDate
            // 
            this.lblFormatDate.AutoSize = true;
            this.lblFormatDate.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFormatDate.ForeColor = System.Drawing.Color.Red;
            this.lblFormatDate.Location = new System.Drawing.Point(683, 101);
            this.lblFormatDate.Name = "lblFormatDate";
            this.lblFormatDate.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDate.TabIndex = 0;
            this.lblFormatDate.Text = "(дд.мм.гггг)";
            this.lblFormatDate.Visible = false;
            this.Controls.Add(this.lblFormatDate);
            
            // 
            // cmbValue
            // 
            this.cmbValue.Font = new System.Drawing.Font("Helvetica", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValue.FormattingEnabled = true;
            this.cmbValue.Location = new System.Drawing.Point(581, 99);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(355, 28);
            this.cmbValue.TabIndex = 0;
            this.cmbValue.Visible = false;
            cmbValue.SelectedIndexChanged += new System.EventHandler(cmbValue_SelectedIndexChanged);
            // Owner drawing is what lets cmbValue_DrawItem show a tooltip for long captions.
            cmbValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbValue.DrawItem += new System.Windows.Forms.DrawItemEventHandler(cmbValue_DrawItem);
            cmbValue.DropDownClosed += new System.EventHandler(cmbValue_DropDownClosed);
            this.Controls.Add(this.cmbValue);

            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(820, 425);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            this.Controls.Add(this.btnOK);
            
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(900, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Сбросить";
            this.btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            
            // 
            // prgbar
            // 
            prgBar.Location = new System.Drawing.Point(50, 427);
            prgBar.Name = "prgBar";
            prgBar.Size = new System.Drawing.Size(760, 20);
            prgBar.TabIndex = 0;
            prgBar.Visible = false;
            this.Controls.Add(prgBar);
            
        }

        /// <summary>
        /// Criteria of the last search run by btnOK_Click; null until the first run.
        /// </summary>
        public List<sqlItems> Parameter
        {
            get
            {
                return _parameter;
            }
        }

        /// <summary>
        /// Query of the last search: its Select, From and Where parts, plus the full text with
        /// ORDER BY. Null until btnOK_Click builds it.
        /// </summary>
        public sqlQuery SqlQuery
        {
            get
            {
                return _sqlQuery;
            }
        }

        /// <summary>
        /// Only the expanded root's catalogue is searched, and Tree_BeforeExpand keeps at most one
        /// root expanded. root1 starts expanded after CreateNodes, so picks are matched against
        /// search_Personal until another group is opened.
        /// </summary>
        private void DropDown_ValueChanged(object sender, DropDownValueChangedEventArgs e)
        {

            if (root1.IsExpanded) DataSetField(search_Personal);
            if (root2.IsExpanded) DataSetField(search_Education);
            if (root3.IsExpanded) DataSetField(search_Diagnoz);
            if (root4.IsExpanded) DataSetField(search_Info);
            
        }

        /// <summary>
        /// Collapses all four groups before any node expands, so opening a group closes the others.
        /// </summary>
        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            root1.Collapse();
            root2.Collapse();
            root3.Collapse();
            root4.Collapse();

            e.Cancel = false;
        }

        /// <summary>
        /// Stores the chosen operation's id and caption. A null SelectedItem, as after ClearItems
        /// sets index -1, stores empty strings. Ids 6 and 7 lock the value inputs, and
        /// btnPlus_Click gives these two ids their own SQL branches.
        /// </summary>
        private void cmbOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbItems item = cmbOperation.SelectedItem as cmbItems;
            _sqlItems.OperationId = item != null ? item.Value : string.Empty;
            _sqlItems.OperationText = item != null ? item.Name : string.Empty;

            if (_sqlItems.OperationId == "6" || _sqlItems.OperationId == "7")
            {
                txtValue.ReadOnly = true;
                dateValue.ReadOnly = true;
                cmbValue.Enabled = false;
            }
            else
            {
                txtValue.ReadOnly = false;
                dateValue.ReadOnly = false;
                cmbValue.Enabled = true;
            }
                
                
        }

        private void txtValue_LostFocus(object sender, EventArgs e)
        {
            _sqlItems.ValueText = txtValue.Text;
        }

        /// <summary>
        /// Stored as typed, in the layout lblFormatDate shows; btnOK_Click parses it later.
        /// </summary>
        private void dateValue_LostFocus(object sender, EventArgs e)
        {
            _sqlItems.ValueText = dateValue.Text;
        }
        
        /// <summary>
        /// A lookup choice stores both the key, which goes into the SQL, and the caption, which is
        /// shown in the list. Clearing the selection stores empty strings, and an empty ValueId
        /// makes operations 6 and 7 compare with 0.
        /// </summary>
        private void cmbValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbItems item = cmbValue.SelectedItem as cmbItems;
            _sqlItems.ValueId = item != null ? item.Value : string.Empty;
            _sqlItems.ValueText = item != null ? item.Name : string.Empty;
        }

        /// <summary>
        /// Once the list closes, its tooltip is hidden and focus moves to the plus button, ready to
        /// add the criterion.
        /// </summary>
        private void cmbValue_DropDownClosed(object sender, EventArgs e)
        {
            toolTip1.Hide(sender as ComboBox);
            btnPlus.Focus();
        }

        /// <summary>
        /// Draws each cmbValue item as plain text and manages the tooltip for the highlighted item.
        /// </summary>
        private void cmbValue_DrawItem(object sender, DrawItemEventArgs e)
        {
            // If the index is valid, we draw the string value.
            if (e.Index >= 0)
            {
                // Get the string value from the item at the passed index.
                ComboBox cbo = (ComboBox)sender;
                string itemText = cbo.GetItemText(cbo.Items[e.Index]);

                e.DrawBackground();

                using (SolidBrush sb = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(itemText, e.Font, sb, e.Bounds);

                }

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // Captions longer than 45 characters get a tooltip, placed 45 pixels below the
                    // item's top edge; shorter ones hide it.
                    if (itemText.Length > 45)
                    {
                        toolTip1.Show(itemText, sender as ComboBox, e.Bounds.Left, e.Bounds.Location.Y + 45);
                    }
                    else
                    {
                        toolTip1.Hide(sender as ComboBox);
                    }
                }
                else
                {
                    toolTip1.Hide(sender as ComboBox);
                }

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Selecting a row deletes it, so a click on a row is how a single criterion is removed.
        /// ResizeListView then shrinks the list and moves the input row back up.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Mono: the item is removed after the selection change, not inside it
            BeginInvoke(new MethodInvoker(delegate { e.Item.Remove(); ResizeListView(); }));
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: a'b becomes
        /// a''b. Null is returned as null, which gives '' once placed between quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Leaves the text bare when it parses as a decimal under the invariant culture with Float
        /// style (sign, decimal point and exponent allowed; no thousands separator). Otherwise it
        /// quotes the text through SqlText. So 12 and -1.5 stay as they are, while 1,5 and abc
        /// become '1,5' and 'abc'.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                ? value
                : "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// Turns the buffered criterion into a list row if it is complete, then resets the inputs.
        /// The nine strings are: icon placeholder, field caption, operation caption, value caption,
        /// field name, SQL operator, SQL value, source table, and an optional extra OR clause that
        /// btnOK_Click wraps in brackets.
        /// </summary>
        private void btnPlus_Click(object sender, EventArgs e)
        {
            #region Something to do

            // Parent keys are handed to CmbManager as a criterion is added. DataSetField checks
            // them before offering a dependent field and clears the pick while the parent key is
            // still null.
            if (_sqlItems.FieldName == "IdOBL_BORN")    _cmbManager.IdOblProzh      = _sqlItems.ValueId;
            if (_sqlItems.FieldName == "IdOBL_UVZ")     _cmbManager.IdUzObl         = _sqlItems.ValueId;
            if (_sqlItems.FieldName == "IdRAJON_UVZ")   _cmbManager.IdUzRn          = _sqlItems.ValueId;
            if (_sqlItems.FieldName == "TUVZ")          _cmbManager.IdUzTip         = _sqlItems.ValueId;
            if (_sqlItems.FieldName == "DIA")           _cmbManager.IdDiagnoz       = _sqlItems.ValueId;

            #endregion Something to do

            #region check valid of entries
            
            // A criterion needs a field, an operation, and either a value or an operation of пусто
            // or не пусто. Typed text counts only when it is not the blank date mask '  .  .', and
            // a lookup key counts when it is non-empty. Because && binds tighter than ||, the
            // inner test reads: empty-test operation, or usable text, or usable key. If none
            // holds, the click does nothing.
            if (_sqlItems.FieldText      != null &&
                _sqlItems.OperationText  != null &&
                _sqlItems.OperationText  != ""   &&
                (_sqlItems.OperationText == "пусто" ||
                 _sqlItems.OperationText == "не пусто" ||
                _sqlItems.ValueText      != null &&
                _sqlItems.ValueText      != ""   &&
                _sqlItems.ValueText      != "  .  ." ||
                _sqlItems.ValueId        != null &&
                _sqlItems.ValueId        != ""))
            #endregion check valid of entries

            {
                // Indices 5, 6 and 8 start null and are filled below. A null index 8 reads back as
                // empty text, which btnOK_Click treats as no extra clause.
                string[] item = { null, _sqlItems.FieldText, _sqlItems.OperationText, _sqlItems.ValueText, _sqlItems.FieldName, null, null, _sqlItems.Table, null };
                
                switch (_sqlItems.OperationId)
                {
                    // For id 6, a numeric field or an empty lookup key compares with 0; anything
                    // else compares with the quoted value text. A typed field (null key) also gets
                    // ' or FIELD Is Null '. Example: FIO with nothing typed yields (k.FIO = '' or
                    // FIO Is Null ) in btnOK_Click.
                    case "6":  //=
                        item[5] = " = ";
                        if (_sqlItems.ValueId == "" ||
                            _sqlItems.FieldName == "NUM" ||
                            _sqlItems.FieldName == "CLASS" ||
                            _sqlItems.FieldName == "KURS")
                            item[6] = "0";
                        else
                            item[6] = "'" + SqlText(_sqlItems.ValueText) + "'";

                        if (_sqlItems.ValueId == null &&
                            _sqlItems.FieldName != "NUM" &&
                            _sqlItems.FieldName != "CLASS" &&
                            _sqlItems.FieldName != "KURS")
                            item[8] = " or " + _sqlItems.FieldName + " Is Null ";


                        break;
                    // Id 7 mirrors id 6 with <>. For typed fields it adds ' or Len(FIELD) > 0 ',
                    // so FIO yields (k.FIO <> '' or Len(FIO) > 0 ).
                    case "7":  //<>
                        item[5] = " <> ";

                        if (_sqlItems.ValueId == "" ||
                            _sqlItems.FieldName == "NUM" ||
                            _sqlItems.FieldName == "CLASS" ||
                            _sqlItems.FieldName == "KURS")
                            item[6] = "0";
                        else
                            item[6] = "'" + SqlText(_sqlItems.ValueText) + "'";

                        if (_sqlItems.ValueId == null &&
                            _sqlItems.FieldName != "NUM" &&
                            _sqlItems.FieldName != "CLASS" &&
                            _sqlItems.FieldName != "KURS")
                            item[8] = " or Len(" + _sqlItems.FieldName + ") > 0 ";


                        break;

                    // Other ids use the operation caption itself as the SQL operator; the block
                    // below may replace it with like or not like.
                    default:
                        item[5] = _sqlItems.OperationText;
                        break;
                }

                // For ids other than 6 and 7, a lookup key is used bare and typed text is quoted.
                // The checks below then override the value for particular fields.
                if (_sqlItems.OperationId != "6" && _sqlItems.OperationId != "7")
                {
                    item[6] = _sqlItems.ValueId != null ? _sqlItems.ValueId : "'" + SqlText(_sqlItems.ValueText) + "'";
                    

                    // SEX compares by caption rather than by key. The date fields keep their raw
                    // text, because btnOK_Click re-parses and reformats it. NUM, CLASS and KURS go
                    // through SqlNumber.
                    if      (_sqlItems.FieldName == "SEX")
                            item[6] = "'" + SqlText(_sqlItems.ValueText) + "'";
                    else if (_sqlItems.FieldName == "DATE_BORN"||
                             _sqlItems.FieldName == "DATE_U"   ||
                             _sqlItems.FieldName == "DATE_ReU" ||
                             _sqlItems.FieldName == "DATE_INB" ||
                             _sqlItems.FieldName == "DATE_RED")
                            item[6] = _sqlItems.ValueText;
                    else if (_sqlItems.FieldName == "NUM" ||
                             _sqlItems.FieldName == "CLASS" ||
                             _sqlItems.FieldName == "KURS")
                            item[6] = SqlNumber(_sqlItems.ValueText);
                    else if (_sqlItems.TableSprav == "" && _sqlItems.OperationId == "0")
                    {
                        // On typed fields, ids 0 and 1 become substring matches: abc yields like
                        // '%abc%' or not like '%abc%'.
                        item[5] = " like ";
                        item[6] = "'%" + SqlText(_sqlItems.ValueText) + "%'";
                    }
                    else if (_sqlItems.TableSprav == "" && _sqlItems.OperationId == "1")
                    {
                        item[5] = " not like ";
                        item[6] = "'%" + SqlText(_sqlItems.ValueText) + "%'";
                    }
                }


                // Image index 0 is the minus icon from the list's ImageList.
                ListViewItem listViewItem = new ListViewItem(item, 0)
                {
                    Font = new Font("Times New Roman", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)))
                };

                listView1.Items.Add(listViewItem);

                ResizeListView();
                // Also replaces _sqlItems, so the next criterion starts from an empty buffer.
                ClearItems();
            }
        }
        
        /// <summary>
        /// Builds the search SQL from the list rows, not from the inputs, then counts matches and
        /// opens the result form. Each row can join its table under an alias numbered by its
        /// position and appends its condition followed by AND. The final (1=1) closes the last AND.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region initialize variables

            // Alias prefix for the current row's field; the switch below resets it for every row.
            string tables = "k.";
            _parameter = new List<sqlItems>();

            // Fixed column list read from tbl_KART, aliased k. Each lookup is a correlated
            // subselect, so a missing lookup row gives null in that column rather than dropping
            // the record.
            string sqlSelect =
                "SELECT k.NUM, k.FIO, k.DATE_BORN, k.SEX, " +
                "(Select obl.NAIMENOVAN from SOATO AS obl where (obl.KRN=0) AND (k.IdOBL_BORN=obl.OB)) AS [OBL_BORN], " +
                "(Select rn.NAIMENOVAN from SOATO AS rn where (k.IdOBL_BORN=rn.OB) AND (k.IdRAJON_BORN=rn.KRN)) AS [RAJON_BORN], " +
                "k.NP_BORN, (Select loc.NAME from LOCALITY AS loc where (loc.NUM=k.IdLOCALITY)) AS LOCALITY, k.PHONE_BORN, " +
                "(Select care.NAME from CARE AS care where (care.NUM=k.IdCARE)) AS [CARE], " +
                "(Select ft.NAME from FAMILY_TYP AS ft where (ft.NUM=k.IdFAMILY_TYP)) AS [FAMILY_TYP], " +
                "k.FioM, k.FioF, " +
                "(Select oblUVZ.NAIMENOVAN from SOATO AS oblUVZ where (oblUVZ.KRN=0) AND (k.IdOBL_UVZ=oblUVZ.OB)) AS [OBL_UVZ], " +
                "(Select rnUVZ.NAIMENOVAN from SOATO AS rnUVZ where (k.IdOBL_UVZ=rnUVZ.OB) AND (k.IdRAJON_UVZ=rnUVZ.KRN)) AS [RAJON_UVZ], " +
                "(Select tu.NAME from tbl_UVZNAME AS tu where (k.IdOBL_UVZ=tu.KOBL) AND (k.IdRAJON_UVZ=tu.KRAJON) AND (k.NUVZ=tu.NNP)) AS [NameUVZ], " +
                "k.NP_UVZ AS [AddressUVZ], k.CLASS, k.KURS, " +
                "(Select lckro.NAME from LSTCKRO AS lckro where (lckro.NUM=k.IdLEARN_CKRO)) AS [LSTCKRO], " +
                "(Select lu.NAME from LSTUVZ AS lu where (lu.NUM=k.IdLEARN_UVZ)) AS [LSTUVZ], " +
                "(Select t.NAME from TRANSPORT AS t where (t.NUM=k.IdTRANSPORT)) AS [TRANSPORT], " +
                "(Select ts.NAME from TEX_SREDSTVA AS ts where (ts.NUM=k.IdTEX_SREDSTVA)) AS [TEX_SREDSTVA], " +
                "(Select inv.NAME from INVALIDN AS inv where (inv.NUM=k.IdINV)) AS [INVALIDN], " +
                "k.DATE_U AS [DATE_U], k.DATE_ReU AS [DATE_ReU], k.DATE_INB AS [DATE_INB], k.DATE_RED AS [DATE_RED], k.Life AS [Life], k.NED AS [NED], k.OSH AS [OSH] ";

            string sqlFrom =
                "FROM tbl_KART AS k ";

            string sqlWhere =
                "WHERE ";

            // count numbers the rows from 1 and makes each alias unique. indexTU and indexDIA
            // remember the alias number of the latest tbl_TUVZ and tbl_DIA rows, defaulting to 1.
            int count = 1;
            int indexTU = 1;
            int indexDIA = 1;

            #endregion initialize variables

            #region create query string

            foreach (ListViewItem item in listView1.Items)
            {
                // Each row gets a fresh sqlItems in _parameter, so every entry keeps its own
                // captions. The shared _sqlItems ends the loop pointing at the last row's entry.
                _sqlItems = new sqlItems();

                _sqlItems.FieldText = item.SubItems[1].Text;
                _sqlItems.OperationText = item.SubItems[2].Text;
                _sqlItems.ValueText = item.SubItems[3].Text;
                _parameter.Add(_sqlItems);

                // Sub-item 7 names the table. tbl_FAMILY, tbl_MOTHER, tbl_FATHER, tbl_TUVZ and
                // tbl_DIA are joined again for each row that uses them. For example, rows 1 and 3
                // on tbl_DIA give d1 and d3, each with its own NUM=k.NUM link, so two diagnosis
                // criteria can match different diagnosis rows.
                switch (item.SubItems[7].Text)
                {
                    case "tbl_FAMILY":
                        sqlFrom += ", tbl_FAMILY AS fml" + count + " ";
                        sqlWhere += "fml" + count + ".NUM=k.NUM AND ";
                        tables = "fml" + count + ".";
                        break;

                    case "tbl_MOTHER":
                        sqlFrom += ", tbl_MOTHER AS m" + count + " ";
                        sqlWhere += "m" + count + ".NUM=k.NUM AND ";
                        tables = "m" + count + ".";
                        break;

                    case "tbl_FATHER":
                        sqlFrom += ", tbl_FATHER AS f" + count + " ";
                        sqlWhere += "f" + count + ".NUM=k.NUM AND ";
                        tables = "f" + count + ".";
                        break;

                    case "tbl_TUVZ":
                        sqlFrom += ", tbl_TUVZ AS tu" + count + " ";
                        sqlWhere += "tu" + count + ".NUM=k.NUM AND ";
                        tables = "tu" + count + ".";
                        indexTU = count;
                        break;

                    // Adds no join and reads the alias of the latest tbl_TUVZ row before it.
                    case "tbl_VidUVZ":
                        tables = "tu" + indexTU + ".";
                        break;

                    case "tbl_DIA":
                        sqlFrom += ", tbl_DIA AS d" + count + " ";
                        sqlWhere += "d" + count + ".NUM=k.NUM AND ";
                        tables = "d" + count + ".";
                        indexDIA = count;
                        break;

                    // Adds no join. Example: tbl_DIA in row 2 followed by tbl_SubDIA in row 3
                    // makes both filter on d2.
                    case "tbl_SubDIA":
                        tables = "d" + indexDIA + ".";
                        break;

                    // Any other table name, including an empty one, filters on tbl_KART.
                    default:
                        tables = "k.";
                        break;
                }

                // Non-date rows become alias + field + operator + value. When sub-item 8 holds a
                // clause, the condition is wrapped in brackets with it. Example: a k row with SEX,
                // ' = ' and 'X' gives k.SEX = 'X' AND.
                if (item.SubItems[4].Text != "DATE_BORN" &&
                    item.SubItems[4].Text != "DATE_U" &&
                    item.SubItems[4].Text != "DATE_ReU" &&
                    item.SubItems[4].Text != "DATE_INB" &&
                    item.SubItems[4].Text != "DATE_RED")

                    sqlWhere += item.SubItems[8].Text != "" ? 
                            "(" + tables + item.SubItems[4].Text + item.SubItems[5].Text + item.SubItems[6].Text + item.SubItems[8].Text + ") AND " :
                            tables + item.SubItems[4].Text + item.SubItems[5].Text + item.SubItems[6].Text + " AND ";

                else
                {
                    // A date row that is not an empty-test must parse with Convert.ToDateTime
                    // under the current culture. Otherwise the search stops with a warning and
                    // nothing is opened.
                    if (item.SubItems[2].Text != "пусто" && item.SubItems[2].Text != "не пусто" && !ControlDate(item.SubItems[6].Text))
                    {
                        MessageBox.Show("Неверная дата: " + item.SubItems[3].Text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A parsable date becomes a hash-delimited month/day/year literal. For an
                    // empty-test without a parsable date, Convert.ToDateTime(null) gives
                    // DateTime.MinValue, so the literal is #1/1/1#, and sub-item 8 is appended
                    // inside the brackets.
                    sqlWhere = ControlDate(item.SubItems[6].Text) ?
                        sqlWhere + tables + item.SubItems[4].Text + item.SubItems[5].Text + FormatAccessDate(Convert.ToDateTime(item.SubItems[6].Text)) + " AND " :
                        sqlWhere + "(" + tables + item.SubItems[4].Text + item.SubItems[5].Text + FormatAccessDate(Convert.ToDateTime(null)) + item.SubItems[8].Text + ") AND ";
                }

                count++;
            }

            // Stored before the count check, so SqlQuery reflects this attempt even if the user
            // declines at the prompt. With no rows the WHERE is just WHERE (1=1).
            _sqlQuery = new sqlQuery { Select = sqlSelect, From = sqlFrom, Where = sqlWhere, Query = sqlSelect + sqlFrom + sqlWhere + "(1=1) ORDER BY k.FIO" };

            #endregion create query string

            if (listView1.Items.Count != 0)
            {
                // The count uses the same FROM and WHERE, without ORDER BY.
                string sqlCountRecords = "Select Count(k.NUM) " + sqlFrom + sqlWhere + "(1=1)";
                int recordCount = Manager.Instance.CountRecords(sqlCountRecords);

                // Above 1000 matches the user may decline; No returns before any progress bar or
                // result form appears.
                if (recordCount > 1000)
                    if (MessageBox.Show("Найдено записей: " + recordCount + "\n " +
                        "Для формирования списка найденных записей уйдет много времени, попробуйте задать другой запрос. \n " +
                        "Хотите продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

                // Progress handlers are subscribed here and removed once Show returns, so only
                // events raised while the result form is built and shown reach prgBar.
                prgBarRun();

                // The result form receives this ISearch and the PrgBar instance. Its CellEnter,
                // frmShowOn and frmShowOff events drive CurrentKartOnSearch and this form's
                // visibility.
                _frmResultSearch = new frmResultSearch(this, _prgBar);
                _frmResultSearch.CellEnter += CurrentKartOnSearch;
                /* Отключение основной формы и ее включение только по 
                 * запросу от вызванной формы */
                _frmResultSearch.frmShowOn += frmShowOn;
                _frmResultSearch.frmShowOff += frmShowOff;
                _frmResultSearch.Show();

                Manager.Instance.ProgressBarMax -= ProgressBarMaxOn;
                Manager.Instance.ProgressBar -= ProgressBarOn;

                #region Clear
                // The criteria list is kept so the same search can be adjusted and rerun; only the
                // input row is reset.
                prgBar.Visible = false;

                ClearItems();
                #endregion Clear
            }
            else
                MessageBox.Show("Введите параметры для поиска!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Drops all criteria; whatever is being entered in the input row stays.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            ResizeListView();
        }
        
        private void mnuTools_Click(object sender, EventArgs e)
        {
            
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the field tree from the database, replacing the four roots and the cached
        /// catalogues.
        /// </summary>
        private void derivedTreeCombo_Update(object sender, EventArgs e)
        {
            CreateNodes(this.derivedTreeCombo.DropDownControl);
        }

        /// <summary>
        /// Adds four group roots (ids -1 to -4) and fills each from its catalogue, ordered by Id,
        /// using each row's id and caption. A catalogue whose first column is named Error counts as
        /// a failed load: its group stays empty, the message is shown, and the other groups still
        /// load.
        /// </summary>
        private void CreateNodes(DropDownTree Tree)
        {
            Tree.Nodes.Clear();
            root1 = new DropDownNode(-1, "Личные данные");
            Tree.Nodes.Add(root1);

            search_Personal = Manager.Instance.GetTable("SELECT * FROM search_Personal ORDER BY Id");
            
            if (search_Personal.Columns[0].ColumnName != "Error")
            {
                foreach (DataRow row in search_Personal.Rows)
                {
                    DropDownNode child = new DropDownNode((int)row[0], row[2].ToString());
                    root1.Nodes.Add(child);
                }
            }
            else
            {
                ErrorMessage(search_Personal);
            }
            // Only the first group starts open, which also makes it the group
            // DropDown_ValueChanged searches by default.
            root1.Expand();
            
            root2 = new DropDownNode(-2, "Обучение");
            Tree.Nodes.Add(root2);

            search_Education = Manager.Instance.GetTable("SELECT * FROM search_Education ORDER BY Id");

            if (search_Education.Columns[0].ColumnName != "Error")
            {
                foreach (DataRow row in search_Education.Rows)
                {
                    DropDownNode child = new DropDownNode((int)row[0], row[2].ToString());
                    root2.Nodes.Add(child);
                }
            }
            else
            {
                ErrorMessage(search_Education);
            }

            root3 = new DropDownNode(-3, "Медицинские сведения");
            Tree.Nodes.Add(root3);

            search_Diagnoz = Manager.Instance.GetTable("SELECT * FROM search_Diagnoz ORDER BY Id");

            if (search_Diagnoz.Columns[0].ColumnName != "Error")
            {
                foreach (DataRow row in search_Diagnoz.Rows)
                {
                    DropDownNode child = new DropDownNode((int)row[0], row[2].ToString());
                    root3.Nodes.Add(child);
                }
            }
            else
            {
                ErrorMessage(search_Diagnoz);
            }

            root4 = new DropDownNode(-4, "Общая информация");
            Tree.Nodes.Add(root4);

            search_Info = Manager.Instance.GetTable("SELECT * FROM search_Info ORDER BY Id");

            if (search_Info.Columns[0].ColumnName != "Error")
            {
                foreach (DataRow row in search_Info.Rows)
                {
                    DropDownNode child = new DropDownNode((int)row[0], row[2].ToString());
                    root4.Nodes.Add(child);
                }
            }
            else
            {
                ErrorMessage(search_Info);
            }

            // Subscribed after all four roots exist, because the handler collapses each of them.
            Tree.BeforeExpand += Tree_BeforeExpand;
        }

        /// <summary>
        /// Shows the Error text of the last row of a failed catalogue, or empty text if it has no
        /// rows, followed by a note about the database version.
        /// </summary>
        private void ErrorMessage(DataTable tbl)
        {
            string st = string.Empty;
            foreach (DataRow row in tbl.Rows)
            {
                st = row["Error"].ToString();
            }
            
            MessageBox.Show(st + "\nВы используете старую версию базы данных!\nПодключите новую версию или обратитесь к администратору.");
        }

        /// <summary>
        /// Fills _sqlItems from the catalogue row whose id equals the picked node, then chooses the
        /// value input. If no row matches, as for a group node with a negative id, FieldText stays
        /// null, so btnPlus_Click rejects the criterion; FieldName and the table names keep their
        /// earlier values.
        /// </summary>
        private void DataSetField(DataTable tbl)
        {
            if (derivedTreeCombo.Value == null) return;
            Id = derivedTreeCombo.Value.Id;
            _sqlItems.FieldText = null;

            foreach (DataRow row in tbl.Rows)
            {
                if ((int)row[0] == Id)
                {
                    _sqlItems.FieldText = derivedTreeCombo.Value.Text;
                    _sqlItems.FieldName = row[1].ToString();
                    _sqlItems.Table = row[3].ToString();
                    _sqlItems.TableSprav = row[4].ToString();
                }
            }

            // Fields with a lookup table use cmbValue, handed to the CmbManager slot for that
            // table. Dependent fields first check the parent key stored by btnPlus_Click and clear
            // the tree pick while it is null, so they cannot be chosen before their parent
            // criterion has been added.
            if (_sqlItems.TableSprav != "")
            {
                cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
                switch (_sqlItems.TableSprav)
                {
                    case "SOATO":
                        if (_sqlItems.FieldName == "IdOBL_BORN") _cmbManager.cmbOblProzh = cmbValue;
                        if (_sqlItems.FieldName == "IdRAJON_BORN")
                        {
                            if (_cmbManager.IdOblProzh == null) derivedTreeCombo.Value = null;
                            _cmbManager.cmbRnProzh = cmbValue;
                        }
                        if (_sqlItems.FieldName == "IdOBL_UVZ") _cmbManager.cmbUzObl = cmbValue;
                        if (_sqlItems.FieldName == "IdRAJON_UVZ")
                        {
                            if (_cmbManager.IdUzObl == null) derivedTreeCombo.Value = null;
                            _cmbManager.cmbUzRn = cmbValue;
                        }
                        
                        break;
                    case "SEX":
                        _cmbManager.cmbSex = cmbValue;
                        
                        break;
                    case "LOCALITY":
                        _cmbManager.cmbLocality = cmbValue;
                        
                        break;
                    case "CARE":
                        _cmbManager.cmbCare = cmbValue;
                        
                        break;
                    case "FAMILY_TYP":
                        _cmbManager.cmbFamily_typ = cmbValue;
                        
                        break;
                    case "FAMILY":
                        _cmbManager.cmbFamily = cmbValue;
                        
                        break;
                    case "PARENTS":
                        if (_sqlItems.FieldName == "MOTHER") _cmbManager.cmbMother = cmbValue;
                        if (_sqlItems.FieldName == "FATHER") _cmbManager.cmbFather = cmbValue;
                        
                        break;
                    case "tbl_UVZNAME":
                        if (_cmbManager.IdUzObl == null || _cmbManager.IdUzRn == null) derivedTreeCombo.Value = null;
                        _cmbManager.cmbUzName = cmbValue;
                        
                        break;
                    case "TIPUVZ":
                        if (_sqlItems.FieldName == "TUVZ") _cmbManager.cmbUzTip = cmbValue;
                        if (_sqlItems.FieldName == "idVid")
                        {
                            if (_cmbManager.IdUzTip == null) derivedTreeCombo.Value = null;
                            _cmbManager.cmbUzVid = cmbValue;
                        }
                        
                        break;
                    case "LSTCKRO":
                        _cmbManager.cmbLSTCKRO = cmbValue;
                        
                        break;
                    case "LSTUVZ":
                        _cmbManager.cmbLSTUVZ = cmbValue;
                        
                        break;
                    case "INVALIDN":
                        _cmbManager.cmbInvalid = cmbValue;
                        
                        break;
                    case "TRANSPORT":
                        _cmbManager.cmbTransport = cmbValue;
                        
                        break;
                    case "TEX_SREDSTVA":
                        _cmbManager.cmbTex_sredstva = cmbValue;
                        
                        break;
                    case "DIAGNOZ":
                        if (_sqlItems.FieldName == "DIA") _cmbManager.cmbDiagnoz = cmbValue;
                        if (_sqlItems.FieldName == "idSubDIA")
                        {
                            if (_cmbManager.IdDiagnoz == null) derivedTreeCombo.Value = null;
                            _cmbManager.cmbSubDiagnoz = cmbValue;
                        }
                        
                        break;
                    case "S_Profil":
                        _cmbManager.cmbProfil = cmbValue;
                        
                        break;
                    case "S_Nagrada":
                        _cmbManager.cmbNagrada = cmbValue;
                        
                        break;
                    case "S_Zaslugi":
                        _cmbManager.cmbZaslugi = cmbValue;
                        
                        break;
                    case "S_Priz":
                        _cmbManager.cmbPriz = cmbValue;
                        
                        break;
                    case "S_OKOGU":
                        _cmbManager.cmbOtrasl = cmbValue;
                        
                        break;
                    
                }
            }

            // Three visibility rules run in order. The date rule comes last, so it overrides the
            // typed-text rule for date fields.
            if (_sqlItems.TableSprav == "" && _sqlItems.FieldName != "Дата_рожд")
            {
                cmbValue.Visible = false;
                txtValue.Visible = true;
                dateValue.Visible = false;
                lblFormatDate.Visible = false;
            }

            if (_sqlItems.TableSprav != "")
            {
                cmbValue.Visible = true;
                txtValue.Visible = false;
                dateValue.Visible = false;
                lblFormatDate.Visible = false;
            }

            if (_sqlItems.FieldName == "DATE_BORN" ||
                _sqlItems.FieldName == "DATE_U" ||
                _sqlItems.FieldName == "DATE_ReU" ||
                _sqlItems.FieldName == "DATE_INB" ||
                _sqlItems.FieldName == "DATE_RED")
            {
                cmbValue.Visible = false;
                txtValue.Visible = false;
                dateValue.Visible = true;
                lblFormatDate.Visible = true;
            }
            
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture, and any exception gives false.
        /// Null converts to DateTime.MinValue and therefore counts as valid.
        /// </summary>
        public bool ControlDate(string value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes a hash-delimited #month/day/year# literal without zero padding, so
        /// DateTime.MinValue gives #1/1/1#.
        /// </summary>
        private string FormatAccessDate(DateTime dt)
        {
            string dtValue = "#";

            dtValue += dt.Month.ToString() + "/";
            dtValue += dt.Day.ToString() + "/";
            dtValue += dt.Year.ToString() + "#";

            return dtValue;
        }

        /// <summary>
        /// Grows the list by 35 pixels per row and moves the input row down by the same step, up to
        /// eight rows. From nine rows on, the layout stays where it is and the list scrolls.
        /// Example: three rows give a height of 28 + 105 = 133 and put the plus button at y 204.
        /// </summary>
        private void ResizeListView()
        {
            if (listView1.Items.Count < 9)
            {
                listView1.Height = 28 + 35 * listView1.Items.Count;
                btnPlus.Location = new System.Drawing.Point(55, 99 + 35 * listView1.Items.Count);
                derivedTreeCombo.Location = new System.Drawing.Point(96, 103 + 35 * listView1.Items.Count);
                cmbOperation.Location = new System.Drawing.Point(468, 103 + 35 * listView1.Items.Count);
                txtValue.Location = new System.Drawing.Point(581, 103 + 35 * listView1.Items.Count);
                dateValue.Location = new System.Drawing.Point(581, 103 + 35 * listView1.Items.Count);
                lblFormatDate.Location = new System.Drawing.Point(683, 105 + 35 * listView1.Items.Count);
                cmbValue.Location = new System.Drawing.Point(581, 103 + 35 * listView1.Items.Count);
            }
        }

        /// <summary>
        /// Resets the input row for the next criterion and makes the text box the visible value
        /// input again.
        /// </summary>
        private void ClearItems()
        {
            #region Clear
            // If this raises ValueChanged, DataSetField returns at once because the value is null.
            derivedTreeCombo.Value  = null;
            cmbOperation.SelectedIndex  = -1;
            cmbOperation.SelectedIndex  = -1;   // Mono: the first -1 lands on item 0
            txtValue.Text           = null;
            dateValue.Text          = "";
            cmbValue.SelectedIndex  = -1;
            cmbValue.SelectedIndex  = -1;   // Mono: the first -1 lands on item 0

            cmbValue.Visible    = false;
            dateValue.Visible   = false;
            txtValue.Visible    = true;

            // A new instance drops the field, table and lookup data of the criterion just added.
            _sqlItems           = new sqlItems();
            #endregion Clear
        }

        /* Отключение основной формы и ее включение только по 
         * запросу от вызванной формы */
        //Включение
        private void frmShowOn(object sender, EventArgs e)
        {
            // Activate brings this form to the front when the result form asks for it back.
            Visible = true;
            this.Activate();
        }

        //Выключение
        private void frmShowOff(object sender, EventArgs e)
        {
            Visible = false;
        }

        /// <summary>
        /// Shows prgBar starting at 1 and subscribes to Manager's progress events. DoEvents lets
        /// the bar paint before the following work runs on the UI thread.
        /// </summary>
        private void prgBarRun()
        {
            _prgBar = new PrgBar();
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            prgBar.Visible = true;
            Application.DoEvents();

            Manager.Instance.ProgressBarMax += ProgressBarMaxOn;
            Manager.Instance.ProgressBar += ProgressBarOn;
        }

        /// <summary>
        /// The maximum comes from the PrgBar object given to the result form, not from the event
        /// arguments.
        /// </summary>
        private void ProgressBarMaxOn(object sender, EventArgs e)
        {
            prgBar.Maximum = _prgBar.ProgressBarMax;
        }

        /// <summary>
        /// Each Manager progress event advances the bar one step, and DoEvents keeps the form
        /// painted in between.
        /// </summary>
        private void ProgressBarOn(object sender, EventArgs e)
        {
            Application.DoEvents();
            prgBar.PerformStep();
        }

        /// <summary>
        /// Copies all nine sub-items of each row, SQL parts included, so a reloaded query runs
        /// without being rebuilt. When the list is empty, no dialog opens.
        /// </summary>
        private void mnuSaveQuery_Click(object sender, EventArgs e)
        {
            List<ViewItem> query = new List<ViewItem>();
            ViewItem item;
            foreach (ListViewItem qItem in listView1.Items)
            {
                item = new ViewItem();
                item.Item0 = qItem.SubItems[0].Text;
                item.Item1 = qItem.SubItems[1].Text;
                item.Item2 = qItem.SubItems[2].Text;
                item.Item3 = qItem.SubItems[3].Text;
                item.Item4 = qItem.SubItems[4].Text;
                item.Item5 = qItem.SubItems[5].Text;
                item.Item6 = qItem.SubItems[6].Text;
                item.Item7 = qItem.SubItems[7].Text;
                item.Item8 = qItem.SubItems[8].Text;
                query.Add(item);
            }

            if (listView1.Items.Count != 0)
            {
                Application.DoEvents();
                frmSaveQuery frmSQ = new frmSaveQuery(query);
                frmSQ.ShowDialog();
                frmSQ.Dispose();

                //обнуляем объект
                if (frmSQ != null)
                    frmSQ = null;
            }
            else
            {
                MessageBox.Show("Вы не создали запрос!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Replaces the current criteria with a saved query's rows. The list is cleared before the
        /// dialog opens, so cancelling leaves it empty. The chosen cmbItems.Value is appended to
        /// the SQL text as the query id, and GetQuery returns the rows as ViewItems.
        /// </summary>
        private void mnuSelectQuery_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            ResizeListView();

            string sqlquery = "select * from search_Query_Items where QueryId = ";

            frmSelectQuery frmSQ = new frmSelectQuery();
            DialogResult dr = frmSQ.ShowDialog();
            frmSQ.Dispose();
            
            if (dr == DialogResult.Cancel)
                return;
                
            if (frmSQ.cmbItems != null)
            {
                sqlquery = sqlquery + frmSQ.cmbItems.Value;
                // One array is refilled for every saved row and passed to a new ListViewItem each
                // time.
                string[] item = new string[9];
                List<ViewItem> list = Manager.Instance.GetQuery(sqlquery);
                foreach (ViewItem vitem in list)
                {
                    item[0] = vitem.Item0;
                    item[1] = vitem.Item1;
                    item[2] = vitem.Item2;
                    item[3] = vitem.Item3;
                    item[4] = vitem.Item4;
                    item[5] = vitem.Item5;
                    item[6] = vitem.Item6;
                    item[7] = vitem.Item7;
                    item[8] = vitem.Item8;

                    ListViewItem listViewItem = new ListViewItem(item, 0)
                    {
                        Font = new Font("Times New Roman", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)))
                    };
                    listView1.Items.Add(listViewItem);
                }

                ResizeListView();

                Application.DoEvents(); 
            }
            else
            {
                MessageBox.Show("Вы не выбрали запрос!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            

            //обнуляем объект
            if (frmSQ != null)
                frmSQ = null;
            
            Application.DoEvents();
        }

        /// <summary>
        /// Deletes a saved query by the id chosen in the selection dialog. The criteria list is
        /// cleared only when at least one row was deleted.
        /// </summary>
        private void mnuDeleteQuery_Click(object sender, EventArgs e)
        {
            string sqlquery = "delete from search_Query where Id = ";

            frmSelectQuery frmSQ = new frmSelectQuery();
            DialogResult dr = frmSQ.ShowDialog();
            frmSQ.Dispose();

            if (dr == DialogResult.Cancel)
                return;

            if (frmSQ.cmbItems != null)
            {
                sqlquery = sqlquery + frmSQ.cmbItems.Value;
                int deleted = Manager.Instance.DeleteQuery(sqlquery);
                if (deleted > 0)
                {
                    MessageBox.Show("Запрос удален.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    listView1.Items.Clear();
                    ResizeListView();
                    Application.DoEvents();
                }
            }
            else
            {
                MessageBox.Show("Вы не выбрали запрос!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            //обнуляем объект
            if (frmSQ != null)
                frmSQ = null;

            Application.DoEvents();
        }

        /// <summary>
        /// Takes the result form's current record number when it is non-zero, minimizes this form
        /// and raises CellEnter so listeners can read curNum.
        /// </summary>
        private void CurrentKartOnSearch(object sender, EventArgs e)
        {
            Application.DoEvents();
            if (_frmResultSearch.curNum != 0)
                curNum = _frmResultSearch.curNum;

            WindowState = FormWindowState.Minimized;
            if (CellEnter != null) CellEnter(new object(), new EventArgs());
        }

        //обработчик необходимости передачи данных
        public event EventHandler CellEnter;
        
        #endregion Methods
    }
}
