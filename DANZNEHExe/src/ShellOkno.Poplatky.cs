using System.Windows.Forms;
using ObvaRo;
using static Global.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>The fee windows: each entry sets the format (the year's table) and opens its window, without the filter and order another window left.</summary>
        private ToolStripMenuItem PoplatkyMenu()
        {
            var oPoplatky = new ToolStripMenuItem("Poplatky");
            foreach (var (cNazov, cFormat) in new[] { ("Stočné", "STOCNE"), ("Jasle", "JASLE"), ("Bioodpady", "BIOODPADY"), ("Odpady", "ODPADY"),
                ("Verejné priestranstvo", "VEREJDK"), ("Zmluvy", "ZMLUVY") })
                oPoplatky.DropDownItems.Add(cNazov, null, (s, e) => OtvorPoplatok(cFormat));
            return oPoplatky;
        }

        public void OtvorPoplatok(string cFormat)
        {
            G_FORMAT_BEZ_ROK = new __Array(new __Usual[] { cFormat });
            G_FORMAT = new __Array(new __Usual[] { cFormat + G_ROK });
            UnicavoFilter = SQL_BYORDER = "";
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, true);
        }

        /// <summary>The condition of a select's where clause, without its order by; "" when it has none.</summary>
        public string ZistiWhere(string cSQL)
        {
            string c = cSQL ?? "";
            int n = c.ToLowerInvariant().IndexOf(" where ");
            if (n < 0) return "";
            c = c.Substring(n + 7);
            int k = c.ToLowerInvariant().IndexOf(" order by ");
            return (k < 0 ? c : c.Substring(0, k)).Trim();
        }

        public void WarningMessage(__Usual cNadpis, __Usual cText) => new VO.WarningBox(this, cNadpis.ToString(), cText.ToString()).Show();
    }
}
