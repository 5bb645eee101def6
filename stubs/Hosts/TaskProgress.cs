// Plain stand-in for the OLE automation object that the program creates by ProgId and keeps in
// GOLEAutoObjectFenrevia: its task progress window (a caption, a line of text and, when asked for, a
// Cancel button that the running job polls).
using System.Windows.Forms;

namespace Hosts
{
    public class TaskProgressWindow
    {
        private Form _okno;
        private Label _text;
        private Button _zrus;
        private bool _zrusene;

        public void CAVO_TaskProgressWindow_Show(string cNadpis, string cText, bool lZrusit)
        {
            if (_okno == null || _okno.IsDisposed)
            {
                _okno = new Form { Width = 400, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false };
                _okno.Controls.Add(_text = new Label { Left = 10, Top = 10, Width = 370 });
                _okno.Controls.Add(_zrus = new Button { Text = "Zrušiť", Left = 300, Top = 50 });
                _zrus.Click += (s, e) => _zrusene = true;
            }
            _okno.Text = cNadpis;
            _text.Text = cText;
            _zrus.Visible = lZrusit;
            _okno.Show();
            _okno.Refresh();
        }

        /// <summary>True once Cancel was clicked (the clicks waiting are handled first).</summary>
        public bool CAVO_TaskProgressWindow_Canceled()
        {
            Application.DoEvents();
            return _zrusene;
        }

        public void CAVO_TaskProgressWindow_Hide()
        {
            _okno?.Hide();
            _zrusene = false;
        }
    }
}
