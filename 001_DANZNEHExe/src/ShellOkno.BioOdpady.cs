using System.Linq;
using System.Windows.Forms;
using ObvaRo;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>True when a window over the table cNazov (a format's year table) is open.</summary>
        public bool JeObjekt(string cNazov) => Application.OpenForms.OfType<VO.DataWindow>()
            .Any(o => string.Equals((__Usual.ToObject(o.Server) as VO.SQLSelect)?.Name, cNazov, System.StringComparison.OrdinalIgnoreCase));
    }
}
