using ObvaRo;
using VO;
using static Global.Functions;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;

namespace RalviLor
{
    /// <summary>The waste fee windows' member lists (odpady_zoznam of the year) and new fee rows.</summary>
    public static partial class Functions
    {
        /// <summary>
        /// Inserts the new waste fee row of the payer ZistiIdentUdaje found (G_RODCIS, G_PRIEZV, G_PRAV, G_ULICA, code G_KSYMBOL)
        /// with the sub-number nRodcis1, and its journal row; its tmst, or "" when there is no payer or the insert fails.
        /// </summary>
        public static string InsOdpadyRalbelio(__Usual nRodcis1)
        {
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            if (G_RODCIS == 0 || !VykonajSQL("insert into " + G_FORMAT[0] + "(tmst,rodcis,rodcis1,priezvisko,ks,prav,ulica) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                cTmst, G_RODCIS, (int)nRodcis1, G_PRIEZV, G_KSYMBOL, G_PRAV, G_ULICA))
                return "";
            return (bool)RT.Send(oShellOkno, "P_Zurnal", cTmst, CCODE, G_RODCIS, "N", "M", "odpady", 0, __Usual._NIL, 0) ? cTmst : "";
        }
    }
}
