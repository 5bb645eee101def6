using System.Collections.Generic;
using System.Linq;
using ObvaRo;
using static Global.Functions;

namespace RalviLor
{
    public static partial class Functions
    {
        /// <summary>
        /// Inserts a new contract under number nRodcis1 for the payer that the shell's ZistiIdentUdaje set
        /// (G_RODCIS, G_PRIEZV, G_PRAV, G_KSYMBOL), with its journal row; its tmst, or "" when there is no payer or the insert failed.
        /// </summary>
        public static __Usual InsZmluvy(__Usual nRodcis1)
        {
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            if (G_RODCIS == 0 || !VykonajSQL("insert into " + G_FORMAT[0] + "(tmst,rodcis,rodcis1,priezvisko,ks,prav) values(@p0,@p1,@p2,@p3,@p4,@p5)",
                cTmst, G_RODCIS, (long)nRodcis1, G_PRIEZV, G_KSYMBOL, G_PRAV)) return "";
            ObvaRo.RT.Functions.Send(oShellOkno, "P_Zurnal", cTmst, CCODE, G_RODCIS, "N", "M", "zmluvy", 0, __Usual._NIL, 0);
            return cTmst;
        }

        /// <summary>Per format (without the year): the window that computes its rows (for waste the variant G_VERSION names), and that window's fill and save methods.</summary>
        private static readonly Dictionary<string, string[]> aCaseFormat = new Dictionary<string, string[]>
        {
            ["ZMLUVY"] = new[] { "ContractWindow", "FillContract", "UpdZmluvy" },
            ["BIOODPADY"] = new[] { "W_BioOdpady", "NaplnBioOdpady", "UpdBioOdpady" },
            ["ODPADY"] = new[] { "W_Odpady", "NaplnOdpady", "UpdOdpady" },
        };

        /// <summary>
        /// The bulk recalculation's window for a format: "init" makes it (not shown), "napln" fills it from
        /// the select's current row, "update" writes that row from it.
        /// </summary>
        public static __Usual F2_CaseFormat(params __Usual[] x)
        {
            string[] a = aCaseFormat[((string)x[0]).ToUpperInvariant().TrimEnd("0123456789".ToCharArray())];
            string cAkcia = ((string)x[1]).ToLowerInvariant();
            if (cAkcia == "init")
                return new __Usual(System.Activator.CreateInstance(typeof(Functions).Assembly.GetTypes().First(t => t.Name == a[0] + (a[0] == "W_Odpady" ? G_VERSION : "")),
                    new __Usual(oShellOkno), __Usual._NIL, __Usual._NIL, __Usual._NIL));
            return ObvaRo.RT.Functions.Send(x[2], cAkcia == "napln" ? a[1] : a[2], x[3]);
        }
    }
}
