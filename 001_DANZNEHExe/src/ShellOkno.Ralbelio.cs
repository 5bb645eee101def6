using ObvaRo;
using VO;
using static Global.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>
        /// The payer of a new fee record: asks the variable symbol and reads the payer from evidpopl into G_RODCIS,
        /// G_PRIEZV, G_PRAV and G_ULICA; G_KSYMBOL is the record's code cKs. G_RODCIS stays 0 when there is none.
        /// </summary>
        public bool ZistiIdentUdaje(__Usual cKs)
        {
            G_KSYMBOL = ObvaRo.Core.Functions.AllTrim(cKs);
            G_RODCIS = 0;
            var oDialog = new Dialog(this);
            oDialog.Show();
            if (oDialog.P_RODCIS.IsNil) return false;
            var oSel = new SQLSelect("select priezvisko,prav,ulica from evidpopl where rodcis=@p0", oSpojenie1, (long)oDialog.P_RODCIS);
            if (!oSel.Execute() || oSel.EoF)
            {
                WarningMessage(oDialog.P_RODCIS.ToString(), "Var.symbol neexistuje v evidencii poplatníkov");
                return false;
            }
            G_RODCIS = oDialog.P_RODCIS;
            G_PRIEZV = ObvaRo.Core.Functions.AllTrim(oSel.FIELDGET("priezvisko"));
            G_PRAV = oSel.FIELDGET("prav");
            G_ULICA = ObvaRo.Core.Functions.AllTrim(oSel.FIELDGET("ulica"));
            return true;
        }
    }
}
