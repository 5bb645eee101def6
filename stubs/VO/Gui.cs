// Replacement for the VO GUI classes, built on System.Windows.Forms: the application, the shell
// and dialog windows, brushes and the message boxes.
using System.Collections.Generic;
using System.Windows.Forms;

namespace VO
{
    public class Color
    {
        public readonly System.Drawing.Color Value;
        public Color(int r, int g, int b) { Value = System.Drawing.Color.FromArgb(r, g, b); }
    }

    public class Brush
    {
        public readonly Color Color;
        public Brush(Color color) { Color = color; }
    }

    /// <summary>The application: runs the message loop of its shell window.</summary>
    public class App
    {
        public virtual void Start() { }

        public void Exec(Form shell) => Application.Run(shell);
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

    /// <summary>A window that belongs to another window.</summary>
    public class DialogWindow : Form
    {
        public new readonly object Owner;

        public DialogWindow(object owner)
        {
            if (owner is ObvaRo.__Usual u) owner = ObvaRo.__Usual.ToObject(u);
            Owner = owner;
            if (owner is Form f && !f.IsDisposed) base.Owner = f;
        }

        public virtual void EndWindow() => Close();
    }

    /// <summary>
    /// A message or question box. The user answers in a dialog; where Answers is set (the tests'
    /// one hook), Show() takes the next answer from it instead, and OK when it is empty.
    /// </summary>
    public class TextBox
    {
        public const int BUTTONOKAY = 0, BUTTONYESNO = 4, BOXICONQUESTIONMARK = 32, BOXICONHAND = 16, BOXICONEXCLAMATION = 48;
        public const int BOXREPLYOKAY = 1, BOXREPLYYES = 6, BOXREPLYNO = 7;

        public static Queue<int> Answers;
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
            if (Answers != null) return Answers.Count > 0 ? Answers.Dequeue() : BOXREPLYOKAY;
            var buttons = (Type & BUTTONYESNO) == BUTTONYESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            var icon = (Type & 0x70) == BOXICONQUESTIONMARK ? MessageBoxIcon.Question
                     : (Type & 0x70) == BOXICONHAND ? MessageBoxIcon.Error
                     : (Type & 0x70) == BOXICONEXCLAMATION ? MessageBoxIcon.Warning : MessageBoxIcon.None;
            var r = MessageBox.Show(Owner as IWin32Window, Text, Caption, buttons, icon);
            return r == DialogResult.Yes ? BOXREPLYYES : r == DialogResult.No ? BOXREPLYNO : BOXREPLYOKAY;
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
