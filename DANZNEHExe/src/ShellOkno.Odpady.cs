using System.Linq;
using System;
using ObvaRo;
using static Global.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>
        /// The payer of a new fee record: asks for his variable symbol and reads his name, kind and street from evidpopl
        /// into G_RODCIS (and G_IDENT as text), G_PRIEZV, G_PRAV, G_ULICA (GAktualneKS = cKs, and G_KSYMBOL when cKs is given); false (G_RODCIS 0) when cancelled or unknown.
        /// </summary>
        public bool ZistiIdentUdaje(__Usual cKs)
        {
            GAktualneKS = cKs.IsNil ? "" : cKs.ToString().Trim();
            if (GAktualneKS.Length > 0) G_KSYMBOL = GAktualneKS;
            G_RODCIS = 0;
            G_IDENT = "";
            var oVstup = new VO.InputBox(this, "Nová veta", "Variabilný symbol poplatníka");
            if (oVstup.Show() != VO.TextBox.BOXREPLYOKAY) return false;
            var oSel = new VO.SQLSelect("select priezvisko,prav,ulica from evidpopl where rodcis=@p0", oSpojenie1, (long)ObvaRo.RT.Functions.Val(oVstup.Value));
            if (!oSel.Execute() || oSel.EoF)
            {
                WarningMessage("Nová veta", "Poplatník " + oVstup.Value + " nie je v evidencii");
                return false;
            }
            G_RODCIS = (int)ObvaRo.RT.Functions.Val(oVstup.Value);
            G_IDENT = G_RODCIS.ToString();
            G_PRIEZV = oSel.FIELDGET("priezvisko").ToString().Trim();
            G_PRAV = oSel.FIELDGET("prav").ToString().Trim();
            G_ULICA = oSel.FIELDGET("ulica").ToString().Trim();
            return true;
        }

        /// <summary>Reads an auxiliary fee window's selection again and stands on the payer nRodcis.</summary>
        public void ReopenOkno(__Usual oOkno, __Usual nRodcis) =>
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, nRodcis, __Usual._NIL, __Usual._NIL, oOkno);

        /// <summary>True when a window over the table cTabulka is open (shown).</summary>
        public bool JeObjekt(__Usual cTabulka) => System.Windows.Forms.Application.OpenForms.OfType<VO.DataWindow>()
            .Any(w => w.Visible && string.Equals((__Usual.ToObject(w.Server) as VO.SQLSelect)?.Name, cTabulka.ToString(), StringComparison.OrdinalIgnoreCase));
    }
}
