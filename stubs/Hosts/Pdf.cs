// Plain stand-in for the PDF viewer that the system opens PDF files with: a window showing the
// lines of text that the file's page writes.
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Hosts
{
    public static class PdfPrehliadac
    {
        public static void Otvor(string cSubor)
        {
            string c = File.ReadAllText(cSubor, Encoding.GetEncoding(28591));
            var aRiadky = Regex.Matches(c, @"\(((?:\\.|[^\\)])*)\)\s*(?:'|Tj)").Cast<Match>().Select(m => Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
            var f = new Form { Text = cSubor, Width = 600, Height = 700 };
            f.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Text = string.Join("\r\n", aRiadky) });
            f.Show();
        }
    }
}
