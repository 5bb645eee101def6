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

        /// <summary>
        /// A fee window's PoplZmenaVlastnika: moves its current record to another payer, who must be in evidpopl with the
        /// current ks, under his next rodcis1, with its journal row; true when moved, NIL when cancelled or unknown.
        /// </summary>
        public static __Usual PoplZmenaVlastnika(VO.DataWindow oOkno)
        {
            var oDialog = new Dialog(oOkno);
            oDialog.Show();
            if (ObvaRo.RT.Functions.Empty(oDialog.P_RODCIS)) return __Usual._NIL;
            var oSel = new VO.SQLSelect("select priezvisko,prav from evidpopl where rodcis=@p0 and rodcis in (select rodcis from " + G_DBESKRATKA
                + " where ks=@p1)", oSpojenie1, (long)oDialog.P_RODCIS, (string)G_INDKS[0]);
            if (!oSel.Execute() || oSel.EoF)
            {
                ObvaRo.RT.Functions.Send(oShellOkno, "WarningMessage", oDialog.P_RODCIS.ToString(), "Var.symbol neexistuje v poplatku" + G_FORMAT[0]);
                return __Usual._NIL;
            }
            var oServer = (VO.SQLSelect)__Usual.ToObject(oOkno.Server);
            string cTmst = oServer.FIELDGET("tmst").ToString();
            if (!VykonajSQL("update " + G_FORMAT[0] + " set rodcis=@p0,priezvisko=@p1,prav=@p2,rodcis1=(select coalesce(max(rodcis1)+1,0) from " + G_FORMAT[0]
                + " where rodcis=@p0) where tmst=@p3", (long)oDialog.P_RODCIS, (string)oSel.FIELDGET("priezvisko"), (string)oSel.FIELDGET("prav"), cTmst))
            {
                ObvaRo.RT.Functions.Send(oShellOkno, "Rollback");
                return false;
            }
            ObvaRo.RT.Functions.Send(oShellOkno, "P_Zurnal", cTmst, CCODE, oServer.FIELDGET("rodcis"), "U", "Z", G_FORMAT[0], oDialog.P_RODCIS);
            ObvaRo.RT.Functions.Send(oShellOkno, "Commit");
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oOkno));
            return true;
        }
    }
}
