using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using static Global.Functions;
using static ObvaRo.Core.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>
        /// The payer a new fee record is made for: the payer of the current row of the open fee window
        /// (G_RODCIS, G_PRIEZV, G_PRAV), with the constant symbol cKs (G_KSYMBOL).
        /// </summary>
        public void ZistiIdentUdaje(__Usual cKs)
        {
            var oOkno = (VO.DataWindow)oAktualneOkno;
            G_RODCIS = oOkno.FIELDGET("rodcis");
            G_PRIEZV = AllTrim(oOkno.FIELDGET("priezvisko"));
            G_PRAV = AllTrim(oOkno.FIELDGET("prav"));
            G_KSYMBOL = AllTrim(cKs);
        }

        /// <summary>True when a window over the table cTabulka is open.</summary>
        public bool JeObjekt(string cTabulka) => Application.OpenForms.OfType<VO.DataWindow>()
            .Any(w => string.Equals((__Usual.ToObject(w.Server) as VO.SQLSelect)?.Name, cTabulka, System.StringComparison.OrdinalIgnoreCase));
    }
}
