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
        /// The payer of a new fee record: asks for his number and reads his name and kind of person from
        /// evidpopl into G_RODCIS, G_PRIEZV and G_PRAV; the record's ks (G_KSYMBOL) is cKs, when there is one.
        /// G_RODCIS is 0 when no payer is given or found.
        /// </summary>
        public void ZistiIdentUdaje(__Usual cKs)
        {
            if (!ObvaRo.RT.Functions.Empty(cKs)) G_KSYMBOL = ObvaRo.Core.Functions.AllTrim(cKs);
            G_RODCIS = 0;
            var oVstup = new InputBox(this, "Nová veta", "Variabilný symbol poplatníka");
            if (oVstup.Show() != VO.TextBox.BOXREPLYOKAY || oVstup.Value.Length == 0) return;
            int nRodcis = ObvaRo.RT.Functions.Val(oVstup.Value);
            var oSel = new SQLSelect("select priezvisko,prav from evidpopl where rodcis=@p0", Spojenie, (long)nRodcis);
            if (!oSel.Execute() || oSel.EoF)
            {
                WarningMessage(oVstup.Value, "Poplatník neexistuje v evidpopl");
                return;
            }
            G_RODCIS = nRodcis;
            G_PRIEZV = oSel.FIELDGET("priezvisko");
            G_PRAV = oSel.FIELDGET("prav");
        }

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
