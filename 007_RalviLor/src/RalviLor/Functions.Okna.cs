using System.Linq;
using ObvaRo;
using static Global.Functions;

namespace RalviLor
{
    public static partial class Functions
    {
        /// <summary>
        /// Opens the fee window of the current format (G_FORMAT_BEZ_ROK[0]; for waste the variant that
        /// G_VERSION names) over "select * from G_FORMAT[0]" with the filter (UnicavoFilter) and
        /// order (SQL_BYORDER, else the key tmst, so that the rows keep one order from one reading to
        /// the next) in force, in browse view unless the fifth argument is false. The window open
        /// before is closed.
        /// </summary>
        public static __Usual F_OpenPoplatokOkno(params __Usual[] x)
        {
            bool lBrowse = x.Length < 5 || x[4].IsNil || (bool)x[4];
            string cFormat = ((string)G_FORMAT_BEZ_ROK[0]).ToUpperInvariant();
            string cTrieda = cFormat == "STOCNE" ? "W_Stocne" : cFormat == "JASLE" ? "W_JasleDS" : cFormat == "BIOODPADY" ? "W_BioOdpady"
                : cFormat == "ODPADY" ? "W_Odpady" + G_VERSION : cFormat == "VEREJDK" ? "W_Verej" : "ContractWindow";
            var oTyp = typeof(Functions).Assembly.GetTypes().First(t => t.Name == cTrieda);
            string cSQL = "select * from " + G_FORMAT[0] + (UnicavoFilter.Length > 0 ? " where " + UnicavoFilter : "")
                + " order by " + (SQL_BYORDER.Length > 0 ? SQL_BYORDER : "tmst");
            var oServer = new VO.SQLSelect(cSQL, oSpojenie1);
            oServer.Execute();
            if (!UtilityFunctions.Functions.ShowSelError_xide(true, false, oServer)) return false;
            (oAktualneOkno as System.Windows.Forms.Form)?.Close();
            var oOkno = (VO.DataWindow)System.Activator.CreateInstance(oTyp, new __Usual(oShellOkno), __Usual._NIL, new __Usual(oServer), __Usual._NIL);
            oAktualneOkno = oOkno;
            oOkno.ViewAs(new __Symbol(lBrowse ? "BROWSEVIEW" : "FORMVIEW"));
            oOkno.Show();
            return new __Usual(oOkno);
        }
    }
}
