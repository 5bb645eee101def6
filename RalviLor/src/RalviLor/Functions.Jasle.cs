using ObvaRo;
using static Global.Functions;

namespace RalviLor
{
    public static partial class Functions
    {
        /// <summary>
        /// A new nursery record rodcis1 of the payer that the shell's ZistiIdentUdaje found (G_IDENT, G_PRIEZV, G_PRAV,
        /// G_KSYMBOL), with its journal row, in the open transaction; its tmst, or "" when there is no payer or a write fails.
        /// </summary>
        public static __Usual InsJasleDS(__Usual nRodcis1)
        {
            if (G_IDENT.Length == 0) return "";
            var oShell = (OknaPriStarte.ShellOkno)oShellOkno;
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            long nRodcis = (long)ObvaRo.RT.Functions.Val(G_IDENT);
            if (!oShell.StmtExecPar("insert into " + G_FORMAT[0] + "(tmst,rodcis,rodcis1,priezvisko,ks,prav) values(@p0,@p1,@p2,@p3,@p4,@p5)",
                    cTmst, nRodcis, (long)nRodcis1, G_PRIEZV, G_KSYMBOL, G_PRAV)
                || !oShell.P_Zurnal(cTmst, CCODE, nRodcis, "N", "M", "Jasle", 0, __Usual._NIL, 0))
                return "";
            return cTmst;
        }
    }
}
