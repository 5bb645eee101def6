// Replacement for the VO DataWindow on WinForms: a form view (the window's controls, bound to the
// server's fields by name, placed in creation order) and a browse view (a grid of the server's
// rows), with the events and messages the windows use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ObvaRo;
using WF = System.Windows.Forms;

namespace VO
{
    /// <summary>The browse view's grid, with the messages the windows send it.</summary>
    public class DataBrowser
    {
        public readonly WF.DataGridView Grid = new WF.DataGridView
        {
            Dock = WF.DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = WF.DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false
        };
        public readonly List<DataColumn> Columns = new List<DataColumn>();

        public void SetStandardStyle(params __Usual[] x) { }
        public void SetFocus() => Grid.Focus();
        public void RemoveColumn(DataColumn c) => Columns.Remove(c);
        public void AddColumn(DataColumn c) => Columns.Add(c);
        public DataColumn CurrentColumn => Grid.CurrentCell == null ? null : Columns.FirstOrDefault(c => c.Name == Grid.Columns[Grid.CurrentCell.ColumnIndex].Name) ?? new DataColumn(Grid.Columns[Grid.CurrentCell.ColumnIndex].Name);
    }

    public class EditFocusChangeEvent
    {
        public readonly Control Control;
        public readonly bool GotFocus;
        public EditFocusChangeEvent(Control c, bool got) { Control = c; GotFocus = got; }
        public string Name => Control.Name;
    }

    /// <summary>The event of a control (a combo box's selection): the control it came from.</summary>
    public class ControlEvent
    {
        public readonly Control Control;
        public ControlEvent(Control c) { Control = c; }
    }

    public class DataWindow : AppWindow
    {
        public new object Owner;
        public readonly DataBrowser Browser = new DataBrowser();
        protected readonly WF.FlowLayoutPanel FormPanel = new WF.FlowLayoutPanel { Dock = WF.DockStyle.Fill, AutoScroll = true };
        private readonly List<Control> _controls = new List<Control>();
        private readonly Dictionary<Control, WF.Label> _popisy = new Dictionary<Control, WF.Label>();
        private SQLSelect _server;
        private object _menu;
        private bool _plnim, _zatvaram;
        public __Symbol CurrentView = new __Symbol("FORMVIEW");

        public DataWindow(object oOwner = null, __Usual a = default, __Usual b = default, __Usual c = default)
        {
            Owner = oOwner is __Usual u ? __Usual.ToObject(u) : oOwner;
            if (Owner is WF.Form f && !f.IsDisposed) base.Owner = f;
            Width = 900;
            Height = 600;
            Controls.Add(FormPanel);
            Controls.Add(Browser.Grid);
            Browser.Grid.Visible = false;
            Browser.Grid.CellDoubleClick += (s, e) => MouseButtonDoubleClick();
            // A row the user chose becomes the server's record, and the window's row state (StavRiadok) follows it.
            Browser.Grid.SelectionChanged += (s, e) =>
            {
                if (_plnim || _zatvaram || _server == null || Browser.Grid.CurrentRow == null) return;
                _server.Goto(Browser.Grid.CurrentRow.Index + 1);
                ObnovStavRiadok();
            };
            FormPanel.DoubleClick += (s, e) => MouseButtonDoubleClick();
        }

        internal void AddControl(Control c)
        {
            _controls.Add(c);
            // A window's edits are read only until its Enable... method opens them for an edit.
            if (c is SingleLineEdit e) e.ReadOnly = true;
            if (c is SingleLineEdit || c is ComboBox)
            {
                var oDvojica = new WF.FlowLayoutPanel { AutoSize = true, WrapContents = false };
                oDvojica.Controls.Add(_popisy[c] = new WF.Label { AutoSize = true, Padding = new WF.Padding(0, 4, 0, 0) });
                oDvojica.Controls.Add(c.Ctl);
                FormPanel.Controls.Add(oDvojica);
            }
            else FormPanel.Controls.Add(c.Ctl);
            if (c is SingleLineEdit || c is ComboBox || c is CheckBox)
            {
                c.Ctl.Enter += (s, e) => EditFocusChange(new __Usual(new EditFocusChangeEvent(c, true)));
                c.Ctl.Leave += (s, e) => EditFocusChange(new __Usual(new EditFocusChangeEvent(c, false)));
                c.Ctl.Validated += (s, e) => { if (!_plnim && !_zatvaram) PreValidate(new __Usual(c)); };
            }
            if (c is ComboBox cb) cb.Box.SelectionChangeCommitted += (s, e) => ListBoxSelect(new __Usual(new ControlEvent(c)));
        }

        public static implicit operator __Usual(DataWindow w) => new __Usual(w);

        /// <summary>
        /// Mono validates every field when a window closes: that is no leaving of a field, so no
        /// PreValidate; and the server keeps its record, whatever the closing grid selects.
        /// </summary>
        protected override void WndProc(ref WF.Message m)
        {
            if (m.Msg == 0x0010) _zatvaram = true;
            base.WndProc(ref m);
        }

        /// <summary>Showing creates the grid, which selects its first row: the server keeps its record.</summary>
        protected override void SetVisibleCore(bool value)
        {
            bool lPlnim = _plnim;
            _plnim = true;
            try { base.SetVisibleCore(value); }
            finally { _plnim = lPlnim; }
            if (value) Obnov();
        }

        public new object Menu
        {
            get => _menu;
            set
            {
                _menu = value is __Usual u ? __Usual.ToObject(u) : value;
                if (MainMenuStrip != null) Controls.Remove(MainMenuStrip);
                MainMenuStrip = (_menu as Menu)?.Build(this);
                if (MainMenuStrip != null) Controls.Add(MainMenuStrip);
            }
        }

        public object Background
        {
            set { if ((value is __Usual u ? __Usual.ToObject(u) : value) is Brush b) BackColor = b.Color.Value; }
        }

        public __Usual Server => new __Usual(_server);

        public new object Size
        {
            get => new Dimension(Width, Height);
            set { if ((value is __Usual u ? __Usual.ToObject(u) : value) is Dimension d) base.Size = new System.Drawing.Size(d.Width, d.Height); }
        }

        public object Origin
        {
            get => new Point(Left, Top);
            set { if ((value is __Usual u ? __Usual.ToObject(u) : value) is Point p) Location = new System.Drawing.Point(p.X, p.Y); }
        }

        /// <summary>Makes the select the window's server; the views show its rows.</summary>
        public virtual bool Use(object oServer)
        {
            _server = (SQLSelect)(oServer is __Usual u ? __Usual.ToObject(u) : oServer);
            _server.Notify += Obnov;
            Obnov();
            return true;
        }

        public void ViewAs(__Symbol view)
        {
            CurrentView = view;
            bool browse = view.Name == "BROWSEVIEW";
            Browser.Grid.Visible = browse;
            FormPanel.Visible = !browse;
            Obnov();
        }

        /// <summary>Shows the server's current state: the grid's rows and the form's field values.</summary>
        protected void Obnov()
        {
            if (_plnim) return;
            Pomenuj();
            if (_server == null) return;
            _plnim = true;
            try
            {
                int recno = _server.RECNO, pocet = _server.RECCOUNT;
                var nazvy = Enumerable.Range(1, _server.FCOUNT).Select(i => _server.FieldName(i)).ToList();
                var stlpce = Browser.Columns.Count > 0 ? Browser.Columns.Select(c => c.Name).ToList() : nazvy;
                var g = Browser.Grid;
                int nStlpec = g.CurrentCell?.ColumnIndex ?? 0;
                g.Rows.Clear();
                g.Columns.Clear();
                foreach (string s in stlpce) g.Columns.Add(s, Browser.Columns.FirstOrDefault(c => c.Name == s)?.Caption ?? s);
                for (int i = 1; i <= pocet; i++)
                {
                    _server.Goto(i);
                    g.Rows.Add(stlpce.Select(s => _server.FIELDGET(s)).Select(v => (object)(v.IsNil ? "" : v.ToString())).ToArray());
                }
                _server.Goto(recno);
                if (recno >= 1 && recno <= pocet) g.CurrentCell = g.Rows[recno - 1].Cells[System.Math.Min(nStlpec, g.Columns.Count - 1)];
                foreach (Control c in _controls.Where(c => c.Name != null && nazvy.Any(n => string.Equals(n, c.Name, StringComparison.OrdinalIgnoreCase))))
                    c.Value = _server.FIELDGET(c.Name);
            }
            finally { _plnim = false; }
        }

        /// <summary>Names each control without a name after the field that declares it (oDCRODCIS shows RODCIS), and labels the edits with their names.</summary>
        private void Pomenuj()
        {
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => typeof(Control).IsAssignableFrom(f.FieldType)))
                if (f.GetValue(this) is Control c && c.Name == null)
                    c.Name = f.Name.StartsWith("oDC") || f.Name.StartsWith("oCC") ? f.Name.Substring(3) : f.Name;
            foreach (var p in _popisy) p.Value.Text = p.Key.Name?.ToLowerInvariant();
        }

        /// <summary>Runs the window's row-state method StavRiadok (its caption's "Veta:n/m"), where it has one.</summary>
        public void ObnovStavRiadok()
        {
            if (GetType().GetMethod("StavRiadok", BindingFlags.Instance | BindingFlags.Public) != null) ObvaRo.RT.Functions.Send(this, "StavRiadok");
        }

        public __Usual FIELDGET(__Usual field) => _server.FIELDGET(field);
        public __Usual FIELDPUT(__Usual field, __Usual value) => _server.FIELDPUT(field, value);
        /// <summary>The same with the arguments as one array, as the runtime's calling convention passes them.</summary>
        public __Usual FIELDGET(__Usual[] x) => FIELDGET(x[0]);
        public __Usual FIELDPUT(__Usual[] x) => FIELDPUT(x[0], x[1]);

        /// <summary>Unknown names read the server's field, as the VO window does.</summary>
        public __Usual NoIVarGet(string name) => _server == null ? __Usual._NIL : _server.FIELDGET(name);

        public virtual __Usual PreValidate(params __Usual[] x) => __Usual._NIL;
        public virtual __Usual EditFocusChange(params __Usual[] x) => __Usual._NIL;
        public virtual __Usual MouseButtonDoubleClick(params __Usual[] x) => __Usual._NIL;
        public virtual __Usual OK(params __Usual[] x) => __Usual._NIL;
        public virtual __Usual ListBoxSelect(params __Usual[] x) => __Usual._NIL;
    }
}
