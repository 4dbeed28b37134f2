// Stand-in for the drop-down control library AT.STO.UI.Win: a read-only box that, when clicked,
// shows the hosted control in a popup under it and takes the value the control picks.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AT.STO.UI.Win
{
    public delegate void DropDownValueChangedEventHandler(object sender, DropDownValueChangedEventArgs e);

    public class DropDownValueChangedEventArgs : EventArgs
    {
        public DropDownValueChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public interface IDropDownAware
    {
        event DropDownValueChangedEventHandler FinishEditing;
        event DropDownValueChangedEventHandler ValueChanged;
        object Value { get; set; }
    }

    public class DropDownNode : TreeNode
    {
        public DropDownNode(int id, string text) : base(text)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }

    public class DropDownCombo<TControl> : Control where TControl : Control, IDropDownAware, new()
    {
        private readonly TextBox _box = new TextBox();
        private readonly TControl _control = new TControl();
        private readonly ToolStripControlHost _host;
        private readonly ToolStripDropDown _popup = new ToolStripDropDown();
        private object _value;

        public event DropDownValueChangedEventHandler ValueChanged;

        public DropDownCombo()
        {
            _box.ReadOnly = true;
            _box.BackColor = SystemColors.Window;
            _box.Dock = DockStyle.Fill;
            _box.Click += delegate { ShowDropDown(); };
            Controls.Add(_box);

            _host = new ToolStripControlHost(_control);
            _host.AutoSize = false;
            _host.Margin = Padding.Empty;
            _popup.Padding = Padding.Empty;
            _popup.Items.Add(_host);

            _control.ValueChanged += delegate(object sender, DropDownValueChangedEventArgs e)
            {
                Value = e.Value;
                _popup.Close();
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
            _control.FinishEditing += delegate { _popup.Close(); };
            // The popup took keyboard focus for its control; closing gives it back to the form.
            _popup.Closed += delegate { _box.Focus(); };
        }

        public TControl DropDownControl
        {
            get { return _control; }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _box.Text = value is TreeNode ? ((TreeNode)value).Text : Convert.ToString(value);
            }
        }

        private void ShowDropDown()
        {
            _host.Size = _control.Size;
            // Mono keeps the control where the host centred it before the size was set.
            _control.Location = _host.Bounds.Location;
            _popup.Show(this, new Point(0, Height));
            _control.Focus();
        }
    }
}
