/*
 * Modal picker over saved queries: the constructor fills the combo from search_Query through
 * Manager.GetItems, and OK copies the chosen item into the public cmbItems field, which the caller
 * reads after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Search.BusinessLayer;
using Search.Entities;

namespace Search
{
    /// <summary>
    /// Выбор сохраненного запроса; выбранный - в cmbItems (Value - Id запроса)
    /// </summary>
    public class frmSelectQuery : Form
    {
        /// <summary>
        /// Stays null after Cancel, when the list is empty, or when the selected item is not a
        /// cmbItems.
        /// </summary>
        public cmbItems cmbItems = null;
        private ComboBox cmbQuery;
        private Button btnOK;
        private Button btnCancel;

        public frmSelectQuery()
        {
            cmbQuery = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();

            // DropDownList allows only an existing entry, never free text.
            cmbQuery.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbQuery.Location = new System.Drawing.Point(10, 12);
            cmbQuery.Size = new System.Drawing.Size(300, 21);
            // Read once when the form is built, sorted by Name; queries saved later appear only in
            // a new dialog.
            cmbQuery.DataSource = Manager.Instance.GetItems("SELECT Id, Name FROM search_Query ORDER BY Name");
            cmbQuery.DisplayMember = "Name";
            // Both members name properties of the items GetItems returns.
            cmbQuery.ValueMember = "Value";

            btnOK.Location = new System.Drawing.Point(154, 42);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Location = new System.Drawing.Point(235, 42);
            btnCancel.Text = "Отмена";
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(cmbQuery);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбрать запрос";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            cmbItems = cmbQuery.SelectedItem as cmbItems;
        }
    }
}
