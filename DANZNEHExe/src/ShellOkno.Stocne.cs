using System.Windows.Forms;
using ObvaRo;
using VO;
using static Global.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        private readonly ToolStripMenuItem oHromadne = new ToolStripMenuItem("Hromadne (všetci poplatníci výberu)") { CheckOnClick = true };

        /// <summary>
        /// The taxpayer register's check box "hromadne" (the shell stands for the register, oEvidOkno):
        /// a fee window's job then takes every taxpayer of the register's selection (EvidStmt), not one.
        /// </summary>
        public bool CheckBox2 => oHromadne.Checked;

        /// <summary>
        /// Inserts the sewage fee record of the payer G_RODCIS (his next rodcis1, issued today) and its
        /// journal row, in the open transaction; its tmst, or "" when there is no payer or it fails.
        /// </summary>
        public string InsStocne()
        {
            if (G_RODCIS == 0) return "";
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp(), cTab = G_FORMAT[0];
            if (!Vykonaj(new SQLStatement("insert into " + cTab + "(tmst,rodcis,priezvisko,ks,prav,rodcis1,datvyst) select @p0,@p1,@p2,@p3,@p4,coalesce(max(rodcis1),0)+1,@p5 from "
                + cTab + " where rodcis=@p1", Spojenie, cTmst, (long)G_RODCIS, G_PRIEZV, G_KSYMBOL, G_PRAV, ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today())), true))
                return "";
            return P_Zurnal(cTmst, CCODE, G_RODCIS, "N", "M", cTab) ? cTmst : "";
        }
    }
}
