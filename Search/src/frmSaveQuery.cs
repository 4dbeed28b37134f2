/*
 * Modal dialog that takes a name and, on OK, stores the given condition rows under it through the
 * shared Manager; Cancel closes it without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Search.BusinessLayer;
using Search.Entities;

namespace Search
{
    /// <summary>
    /// Сохранение условий поиска под названием
    /// </summary>
    public class frmSaveQuery : Form
    {
        private List<ViewItem> _query;
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public frmSaveQuery(List<ViewItem> query)
        {
            // Only the reference is kept, so rows the caller changes before OK are saved as they
            // are at that moment.
            _query = query;
            lblName = new Label();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();

            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(10, 12);
            lblName.Text = "Название запроса:";

            txtName.Location = new System.Drawing.Point(10, 32);
            txtName.Size = new System.Drawing.Size(300, 20);

            btnOK.Location = new System.Drawing.Point(154, 62);
            btnOK.Text = "Сохранить";
            // The button's DialogResult closes the modal dialog, but only after its Click handler
            // has run, so the save happens first.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Location = new System.Drawing.Point(235, 62);
            btnCancel.Text = "Отмена";
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter in the name box also clicks OK and saves; Esc maps to Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Сохранить запрос";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name goes as typed, an empty one included.
            Manager.Instance.SaveQuery(txtName.Text, _query);
        }
    }
}
