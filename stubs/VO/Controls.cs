// Replacement for the VO GUI controls, each wrapping a real System.Windows.Forms control: Value
// keeps the type of what was put in it, as the VO controls do with their field specs.
using System;
using System.Globalization;
using System.Linq;
using ObvaRo;
using WF = System.Windows.Forms;

namespace VO
{
    public class Point
    {
        public int X, Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public class Dimension
    {
        public int Width, Height;
        public Dimension(int w, int h) { Width = w; Height = h; }
    }

    /// <summary>A control of a window; Name is the field it shows (the declaring field's name without oDC/oCC).</summary>
    public abstract class Control
    {
        public readonly WF.Control Ctl;
        public readonly object Owner;
        public string Name;

        protected Control(object owner, int id, WF.Control ctl, string name)
        {
            if (owner is __Usual u) owner = __Usual.ToObject(u);
            Owner = owner;
            Ctl = ctl;
            Name = name;
            if (owner is DataWindow w) w.AddControl(this);
            else if (owner is WF.Form f)
            {
                var panel = f.Controls.OfType<WF.FlowLayoutPanel>().FirstOrDefault();
                if (panel == null) f.Controls.Add(panel = new WF.FlowLayoutPanel { Dock = WF.DockStyle.Fill, AutoScroll = true });
                panel.Controls.Add(ctl);
            }
        }

        public abstract __Usual Value { get; set; }
        public virtual __Usual TextValue { get => Ctl.Text; set => Ctl.Text = value.IsNil ? "" : value.ToString(); }
        public string Caption { get => Ctl.Text; set => Ctl.Text = value; }
        public void Show() => Ctl.Visible = true;
        public void Hide() => Ctl.Visible = false;
        public void Enable() => Ctl.Enabled = true;
        public void Disable() => Ctl.Enabled = false;
        public bool ReadOnly { get => Ctl is WF.TextBoxBase t ? t.ReadOnly : !Ctl.Enabled; set { if (Ctl is WF.TextBoxBase t) t.ReadOnly = value; else Ctl.Enabled = !value; } }
    }

    public class TextControl : Control
    {
        protected object Typ = "";

        public TextControl(object owner, int id, WF.Control ctl, string name) : base(owner, id, ctl, name) { }

        public __Usual CurrentText { get => Ctl.Text; set => Ctl.Text = value.IsNil ? "" : value.ToString(); }

        /// <summary>The text read back as the type of the value last put in.</summary>
        public override __Usual Value
        {
            get
            {
                string t = Ctl.Text;
                switch (Typ)
                {
                    case long _:
                    case double _: return ObvaRo.RT.Functions.Val(t);
                    case __Date _: return ObvaRo.RT.Functions.CToD(t);
                    case bool _: return t.Trim().ToUpperInvariant() == ".T.";
                    default: return t;
                }
            }
            set
            {
                // A date edit stays a date edit when given its text, as with a date field spec.
                Typ = Typ is __Date && __Usual.ToObject(value) is string ? Typ : __Usual.ToObject(value) ?? Typ;
                Ctl.Text = value.IsNil ? "" : value.ToString();
            }
        }
    }

    public class SingleLineEdit : TextControl
    {
        public SingleLineEdit(object owner, int id, string name = null) : this(owner, id, new WF.TextBox { Width = 160 }, name) { }
        protected SingleLineEdit(object owner, int id, WF.TextBox box, string name) : base(owner, id, box, name) { }
    }

    public class MultiLineEdit : SingleLineEdit
    {
        public MultiLineEdit(object owner, int id, string name = null)
            : base(owner, id, new WF.TextBox { Multiline = true, Width = 320, Height = 80, ScrollBars = WF.ScrollBars.Vertical }, name) { }
    }

    public class FixedText : TextControl
    {
        public FixedText(object owner, int id, string caption = "", string name = null) : base(owner, id, new WF.Label { Text = caption, AutoSize = true }, name) { }
    }

    public class GroupBox : TextControl
    {
        public GroupBox(object owner, int id, string caption = "", string name = null) : base(owner, id, new WF.Label { Text = caption, AutoSize = true, Font = new System.Drawing.Font(WF.Control.DefaultFont, System.Drawing.FontStyle.Bold) }, name) { }
    }

    /// <summary>A button; a click runs the window's method of the button's name.</summary>
    public class PushButton : TextControl
    {
        public PushButton(object owner, int id, string caption = "", string name = null) : base(owner, id, new WF.Button { Text = caption, AutoSize = true }, name)
        {
            Ctl.Click += (s, e) => ObvaRo.RT.Functions.Send(Owner, Name);
        }
    }

    public class CheckBox : TextControl
    {
        public CheckBox(object owner, int id, string caption = "", string name = null) : base(owner, id, new WF.CheckBox { Text = caption, AutoSize = true }, name) { }

        public override __Usual Value
        {
            get => ((WF.CheckBox)Ctl).Checked;
            set => ((WF.CheckBox)Ctl).Checked = __Usual.ToObject(value) is string s ? s.Trim().ToUpperInvariant() == ".T." : (bool)value;
        }
    }

    public class ComboBox : TextControl
    {
        public ComboBox(object owner, int id, string name = null) : base(owner, id, new WF.ComboBox { Width = 200 }, name) { }

        public WF.ComboBox Box => (WF.ComboBox)Ctl;

        public void AddItem(__Usual text) => Box.Items.Add(text.ToString());
    }

    /// <summary>A column of a window's browse view, showing the server field of its name.</summary>
    public class DataColumn
    {
        public string Name;
        public string Caption;

        public DataColumn(__Usual field, string caption = null)
        {
            Name = field.ToString();
            Caption = caption ?? Name;
        }
    }

    /// <summary>A menu: the commands it offers, each a method of the window it is put on.</summary>
    public class Menu
    {
        public readonly string[] Commands;

        public Menu(params string[] commands) { Commands = commands; }

        /// <summary>The items here are the commands, with no ids: an item given by id stays as it is.</summary>
        public void DisableItem(__Usual nId) { }

        /// <summary>The path a command name gives: Rôzne_Nová_veta is Rôzne > Nová veta, Užívateľ__1 is Užívateľ > 1, _Tlač is Tlač.</summary>
        public static string[] Path(string command)
        {
            if (command.StartsWith("_")) return new[] { command.Substring(1).Replace('_', ' ') };
            int i = command.IndexOf('_');
            if (i < 0) return new[] { command };
            return new[] { command.Substring(0, i), command.Substring(i + 1).TrimStart('_').Replace('_', ' ') };
        }

        internal WF.MenuStrip Build(object window)
        {
            var strip = new WF.MenuStrip();
            var methods = window.GetType().GetMethods().Select(m => m.Name).ToList();
            foreach (string c in Commands.Where(methods.Contains))
            {
                WF.ToolStripItemCollection items = strip.Items;
                string[] path = Path(c);
                for (int k = 0; k < path.Length; k++)
                {
                    var item = items.OfType<WF.ToolStripMenuItem>().FirstOrDefault(x => x.Text == path[k]);
                    if (item == null) items.Add(item = new WF.ToolStripMenuItem(path[k]));
                    if (k == path.Length - 1) { string cmd = c; item.Click += (s, e) => ObvaRo.RT.Functions.Send(window, cmd); }
                    items = item.DropDownItems;
                }
            }
            return strip;
        }
    }
}
