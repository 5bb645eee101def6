// Replacement for the VO GUI classes, built on System.Windows.Forms: the application, the shell
// and dialog windows, brushes and the message boxes; App.Run is a plain stand-in for the Windows
// editors (write, notepad) that the program starts on a text file.
using System.Collections.Generic;
using System.Windows.Forms;

namespace VO
{
    public class Color
    {
        public readonly System.Drawing.Color Value;
        public Color(int r, int g, int b) { Value = System.Drawing.Color.FromArgb(r, g, b); }
        public static implicit operator Color(ObvaRo.__Usual u) => (Color)ObvaRo.__Usual.ToObject(u);

        /// <summary>One of the eight named colours: 0 black, 1 blue, 2 green, 3 cyan, 4 red, 5 magenta, 6 yellow, 7 white.</summary>
        public Color(int n) { Value = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(new[] { 0, 0xFF, 0x8000, 0xFFFF, 0xFF0000, 0xFF00FF, 0xFFFF00, 0xFFFFFF }[n & 7])); }
    }

    public class Font
    {
        public readonly System.Drawing.Font Value;
        public Font(ObvaRo.__Usual family, int size, string name) { Value = new System.Drawing.Font(name, size); }
    }

    public class Brush
    {
        public readonly Color Color;
        public Brush(object color) { Color = (Color)(color is ObvaRo.__Usual u ? ObvaRo.__Usual.ToObject(u) : color); }
    }

    /// <summary>The application: runs the message loop of its shell window.</summary>
    public class App
    {
        public virtual void Start() { }

        public void Exec(Form shell) => Application.Run(shell);

        /// <summary>
        /// Stand-in for running a Windows editor (write, notepad) on a text file: the command is
        /// shown in a window; 33 is a started program's answer.
        /// </summary>
        public int Run(string cCommand)
        {
            string cSubor = cCommand.Substring(cCommand.IndexOf(' ') + 1).Trim();
            var f = new Form { Text = cSubor, Width = 800, Height = 500 };
            f.Controls.Add(new System.Windows.Forms.TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
                WordWrap = false, Text = ObvaRo.Core.Functions.File(cSubor) ? System.IO.File.ReadAllText(cSubor) : "" });
            f.Show();
            return 33;
        }
    }

    /// <summary>The base of the windows: its caption, a warning box over the window, and PostInit for the window's own setup.</summary>
    public class Window : Form
    {
        public string Caption { get => Text; set => Text = value; }
        public void WarningMessage(ObvaRo.__Usual cNadpis, ObvaRo.__Usual cText) => new WarningBox(this, cNadpis.ToString(), cText.ToString()).Show();
        public virtual ObvaRo.__Usual PostInit(params ObvaRo.__Usual[] x) => ObvaRo.__Usual._NIL;
    }

    /// <summary>The program's main window: the owner of the windows it opens.</summary>
    public class ShellWindow : Form
    {
        public new readonly object Owner;

        public ShellWindow(object owner)
        {
            Owner = owner;
            IsMdiContainer = false;
        }
    }

    /// <summary>An AppWindow (a data window) ends with EndWindow.</summary>
    public class AppWindow : Window
    {
        public virtual ObvaRo.__Usual EndWindow(params ObvaRo.__Usual[] x)
        {
            Close();
            return ObvaRo.__Usual._NIL;
        }
    }

    /// <summary>A window that belongs to another window.</summary>
    public class DialogWindow : Window
    {
        public DialogWindow(object owner)
        {
            if (owner is ObvaRo.__Usual u) owner = ObvaRo.__Usual.ToObject(u);
            if (owner is Form f && !f.IsDisposed) base.Owner = f;
        }

        public virtual void EndWindow() => Close();

        protected Font oFont;
        private bool _zatvorene;

        public object Origin { set { if ((value is ObvaRo.__Usual u ? ObvaRo.__Usual.ToObject(u) : value) is Point p) { StartPosition = FormStartPosition.Manual; Location = new System.Drawing.Point(p.X, p.Y); } } }
        public void EndDialog() => Close();

        /// <summary>The window's closing, whether the code or the user closes it: overrides run once.</summary>
        public virtual ObvaRo.__Usual Close(params ObvaRo.__Usual[] x)
        {
            if (!_zatvorene) { _zatvorene = true; base.Close(); }
            return ObvaRo.__Usual._NIL;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!_zatvorene) { _zatvorene = true; Close(new ObvaRo.__Usual(e)); }
        }
    }

    /// <summary>
    /// A message or question box. The user answers in a dialog; where Answers is set (the tests'
    /// one hook), Show() takes the next answer from it instead, and OK when it is empty.
    /// </summary>
    public class TextBox
    {
        public const int BUTTONOKAY = 0, BUTTONYESNO = 4, BOXICONQUESTIONMARK = 32, BOXICONHAND = 16, BOXICONEXCLAMATION = 48;
        public const int BOXREPLYOKAY = 1, BOXREPLYYES = 6, BOXREPLYNO = 7;

        public static Queue<object> Answers;
        public static readonly List<string> Shown = new List<string>();

        protected readonly object Owner;
        public string Caption;
        public string Text;
        public int Type;

        public TextBox(object owner, string caption, string text, int type = BUTTONOKAY)
        {
            Owner = owner;
            Caption = caption;
            Text = text;
            Type = type;
        }

        public int Show()
        {
            Shown.Add(Caption + ": " + Text);
            if (Answers != null) return Answers.Count > 0 ? (int)Answers.Dequeue() : BOXREPLYOKAY;
            var buttons = (Type & BUTTONYESNO) == BUTTONYESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            var icon = (Type & 0x70) == BOXICONQUESTIONMARK ? MessageBoxIcon.Question
                     : (Type & 0x70) == BOXICONHAND ? MessageBoxIcon.Error
                     : (Type & 0x70) == BOXICONEXCLAMATION ? MessageBoxIcon.Warning : MessageBoxIcon.None;
            var r = MessageBox.Show(Owner as IWin32Window, Text, Caption, buttons, icon);
            return r == DialogResult.Yes ? BOXREPLYYES : r == DialogResult.No ? BOXREPLYNO : BOXREPLYOKAY;
        }
    }

    /// <summary>Asks for one value (Value) under a caption and a label; Show() is OK or 0 on cancel. Tests answer with a string.</summary>
    public class InputBox : TextBox
    {
        public string Value = "";

        public InputBox(object owner, string caption, string text) : base(owner, caption, text) { }

        public new int Show()
        {
            Shown.Add(Caption + ": " + Text);
            if (Answers != null)
            {
                if (Answers.Count == 0) return 0;
                Value = (string)Answers.Dequeue();
                return BOXREPLYOKAY;
            }
            var f = new Form { Text = Caption, Width = 360, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog };
            var box = new System.Windows.Forms.TextBox { Left = 10, Top = 30, Width = 320 };
            var ok = new Button { Text = "OK", Left = 250, Top = 60, DialogResult = DialogResult.OK };
            f.Controls.AddRange(new System.Windows.Forms.Control[] { new Label { Text = Text, Left = 10, Top = 8, Width = 320 }, box, ok });
            f.AcceptButton = ok;
            if (f.ShowDialog(Owner as IWin32Window) != DialogResult.OK) return 0;
            Value = box.Text.Trim();
            return BOXREPLYOKAY;
        }
    }

    public class ErrorBox : TextBox
    {
        public ErrorBox(object owner, string text) : base(owner, "Chyba", text, BUTTONOKAY | BOXICONHAND) { }
    }

    public class WarningBox : TextBox
    {
        public WarningBox(object owner, string caption, string text) : base(owner, caption, text, BUTTONOKAY | BOXICONEXCLAMATION) { }
    }
}
