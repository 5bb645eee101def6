using System.IO;
using System.Linq;
using System.Text;
using ObvaRo;

namespace TLAC
{
    public static partial class Functions
    {
        /// <summary>
        /// Prints a window's current selection, its rows and columns as its browse view shows them,
        /// under the caption, to a text file of the format's name in the print folder (G_TEMP_TLAC).
        /// </summary>
        public static __Usual OpenTlacSQL(__Usual cNadpis, __Usual oOkno)
        {
            var oGrid = ((VO.DataWindow)__Usual.ToObject(oOkno)).Browser.Grid;
            var sb = new StringBuilder(cNadpis.ToString() + "\r\n\r\n");
            var aStlpce = oGrid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().ToList();
            sb.AppendLine(string.Join(" | ", aStlpce.Select(c => c.HeaderText)));
            foreach (System.Windows.Forms.DataGridViewRow r in oGrid.Rows)
                sb.AppendLine(string.Join(" | ", aStlpce.Select(c => (r.Cells[c.Index].Value ?? "").ToString().Trim())));
            Directory.CreateDirectory(Global.Functions.G_TEMP_TLAC);
            string cSubor = Path.Combine(Global.Functions.G_TEMP_TLAC, Global.Functions.G_FORMAT[0] + ".txt");
            File.WriteAllText(cSubor, sb.ToString(), Encoding.UTF8);
            Global.Functions.GPoslednaZostava = cSubor;
            return cSubor;
        }
    }
}
