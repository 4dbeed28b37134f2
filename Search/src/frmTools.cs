/*
 * Dialog that narrows an ITable's column headers: every header starts checked, and OK replaces
 * ColumnHeaderText with only the checked ones, in their listed order; Cancel leaves it untouched.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Search
{
    /// <summary>
    /// Выбор полей результата поиска для просмотра и печати
    /// </summary>
    public class frmTools : Form
    {
        private ITable _table;
        private CheckedListBox chkFields;
        private Button btnOK;
        private Button btnCancel;

        public frmTools(ITable table)
        {
            _table = table;
            chkFields = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();

            // One click toggles a box, rather than first selecting the row.
            chkFields.CheckOnClick = true;
            chkFields.Location = new System.Drawing.Point(10, 10);
            chkFields.Size = new System.Drawing.Size(300, 400);
            // The foreach casts each entry to string, so a non-string header throws
            // InvalidCastException.
            foreach (string header in table.ColumnHeaderText)
                chkFields.Items.Add(header, true);

            btnOK.Location = new System.Drawing.Point(154, 420);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Location = new System.Drawing.Point(235, 420);
            btnCancel.Text = "Отмена";
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(chkFields);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 455);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбрать поля";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new list is assigned instead of changing the old one; with headers A, B, C and B
            // unchecked the result is [A, C], and with none checked it is empty.
            ArrayList headers = new ArrayList();
            foreach (object header in chkFields.CheckedItems)
                headers.Add(header);
            _table.ColumnHeaderText = headers;
        }
    }
}
