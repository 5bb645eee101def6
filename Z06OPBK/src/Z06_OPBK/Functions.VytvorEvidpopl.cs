/*
 * Helpers for registering taxpayers in evidpopl: they map a type code to a constant symbol through
 * CISPRISTUP, pull an identifier out of a sender string, read the largest address ID, join street
 * and house numbers, and find the next free rodcis. VytvorEvidpopl wraps InsEvidPopl and reports
 * its failures through OZT. All of them read shared settings from Global.Functions, such as year,
 * version, connection and number limits. PrevodTypNaKS briefly overwrites G_TLAC_MIESTO and sets
 * it back before returning. Arguments arrive as a params __Usual array, and any missing position
 * becomes NIL.
 */
#pragma warning disable 1591

namespace Z06_OPBK
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Diagnostics;
    using global::ObvaRo;
    using global::ObvaRo.Internal;
    using global::ObvaRo.RDD;
    using global::ObvaRo.RDD.Enums;
    using global::ObvaRo.RT;
    using global::VO;
    using global::System.Collections;
    using global::System.Runtime.CompilerServices;

    public static partial class Functions
    {
        [ClipperCallingConvention(new string[] { "ptyp" })]
        public static __Usual PrevodTypNaKS(params __Usual[] args)
        {
            var ptyp = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
            string KSS, miesto;
            // The current G_TLAC_MIESTO is saved so it can be put back at the end, while it names
            // this method for the calls in between.
            miesto = Global.Functions.G_TLAC_MIESTO; Global.Functions.G_TLAC_MIESTO = "PrevodTypNaKS";
            if (Global.Functions.G_RB_TEAM && !Global.Functions.G_IRSP2)
            {
                // Under G_RB_TEAM without G_IRSP2, the type is first transformed by TransformTypWS
                // in mode 2, so the lookup below uses the transformed code.
                ptyp = UtilityFunctions.Functions.TransformTypWS(ptyp, 2);
            }
            // Only the last three characters take part in the lookup; for example "AB123" gives
            // "123".
            string typKod = ObvaRo.Core.Functions.Right((string)ptyp, 3u) ?? "";
            // Single quotes are doubled so the code stays inside the SQL literal, and LIKE '%123%'
            // accepts any typ_ws containing the code for the current G_ROK.
            KSS = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.GCISPRISTUP, "KSymbol", "A_ROK='" + Global.Functions.G_ROK + "' and typ_ws like '%" + typKod.Replace("'", "''") + "%'"));
            // A missing symbol is only logged, and the empty string is still returned to the
            // caller.
            if (ObvaRo.RT.Functions.Empty(KSS))
            {
                UtilityFunctions.Functions.OZT("PrevodTypNaKS", "Neexistujúce TYP_WS " + ptyp + " v CISPRISTUP ");
            }
            Global.Functions.G_TLAC_MIESTO = miesto;
            return KSS;
        }

        [ClipperCallingConvention(new string[] { "pSender" })]
        public static __Usual SenderNaRC(params __Usual[] args)
        {
            var pSender = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
            string rc, firmaSubor;
            firmaSubor = ObvaRo.Core.Functions.AllTrim((string)pSender);
            // The "rc:" form carries the identifier between position 9 and the first underscore.
            if (ObvaRo.Core.Functions.Left(firmaSubor, 3u) == "rc:")
            {
                uint poz = ObvaRo.Core.Functions.At("_", firmaSubor);
                // SubStr is 1-based, so this takes characters 9 through poz-1; with the underscore
                // at position 19 that is 10 characters. An underscore before position 9 makes the
                // checked subtraction throw OverflowException.
                rc = (string)ObvaRo.RT.Functions.SubStr(firmaSubor, 9, checked(poz - 9u));
                if (Global.Functions.G_RC_LOMITKO)
                {
                    // Inserts a slash after the sixth character, so "1234567890" becomes
                    // "123456/7890".
                    rc = ObvaRo.Core.Functions.Left(rc, 6u) + "/" + (string)ObvaRo.RT.Functions.SubStr(rc, 7);
                }
            }
            else if (ObvaRo.Core.Functions.Left(firmaSubor, 7u) == "mailto:")
            {
                rc = "mailto";
            }
            else if (ObvaRo.Core.Functions.Left(firmaSubor, 4u) == "ico:")
            {
                // For "ico:" everything from position 10 to the end is returned.
                rc = (string)ObvaRo.RT.Functions.SubStr(firmaSubor, 10);
            }
            else
            {
                // Any other prefix yields this fixed placeholder value.
                rc = "000000/0000";
            }
            return rc;
        }

        [ClipperCallingConvention(new string[] { })]
        public static __Usual GetMaxAddressId(params __Usual[] args)
        {
            __Usual sqlS;
            object sqlObj;
            String SQLPOLOZKA;
            int hodn;

            // The table is qualified with the database named in SQL_UCTZDROJ.
            SQLPOLOZKA = "Select hodn=max(ID_ADR) from " + Global.Functions.SQL_UCTZDROJ + ".dbo.ADRESAR";
            sqlS = UtilityFunctions.Functions.SQLSel(SQLPOLOZKA);
            sqlObj = __Usual.ToObject(sqlS);
            ObvaRo.RT.Functions.__InternalSend(sqlS, "Execute");
            // A non-null Status means the query failed; its Description is logged and 0 is
            // returned.
            if (__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(sqlObj, "Status")) != null)
            {
                UtilityFunctions.Functions.OZT("ERROR", ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(sqlObj, "Status")), "Description"));
                return 0;
            }
            // EOF and BOF both true means no row came back, so the result is 0 after closing.
            if ((bool)ObvaRo.RT.Functions.IVarGet(sqlObj, "EOF") && (bool)ObvaRo.RT.Functions.IVarGet(sqlObj, "BOF"))
            {
                ObvaRo.RT.Functions.__InternalSend(sqlS, "close");
                return 0;
            }
            hodn = (int)ObvaRo.RT.Functions.IVarGet(sqlObj, "hodn");
            ObvaRo.RT.Functions.__InternalSend(sqlS, "close");
            return hodn;
        }

        [ClipperCallingConvention(new string[] { "pulica", "lorientcislo", "lsupisnecislo" })]
        public static __Usual UlicaACislo(params __Usual[] args)
        {
            var pulica = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
            var lorientcislo = args != null && args.Length >= 2 ? args[1] : __Usual._NIL;
            var lsupisnecislo = args != null && args.Length >= 3 ? args[2] : __Usual._NIL;
            string s, t;
            // With a NIL street only the numbers are returned, for example "12/3", "12" or "".
            if (ObvaRo.RT.Functions.IsNil(pulica))
            {
                if (ObvaRo.RT.Functions.Empty(lorientcislo) && ObvaRo.RT.Functions.Empty(lsupisnecislo))
                {
                    t = "";
                }
                else if (ObvaRo.RT.Functions.Empty(lorientcislo))
                {
                    t = (string)lsupisnecislo;
                }
                else if (ObvaRo.RT.Functions.Empty(lsupisnecislo))
                {
                    t = (string)lorientcislo;
                }
                else
                {
                    // The two numbers are joined as supisne/orientacne, in that order.
                    t = (string)(lsupisnecislo + "/" + lorientcislo);
                }
                return t;
            }

            // A street that is empty but not NIL lands here, so the result can start with a space,
            // such as " 12/3".
            if (ObvaRo.RT.Functions.Empty(lorientcislo) && ObvaRo.RT.Functions.Empty(lsupisnecislo))
            {
                s = (string)pulica;
            }
            else if (ObvaRo.RT.Functions.Empty(lorientcislo))
            {
                s = (string)(pulica + " " + lsupisnecislo);
            }
            else if (ObvaRo.RT.Functions.Empty(lsupisnecislo))
            {
                s = (string)(pulica + " " + lorientcislo);
            }
            else
            {
                // For example, street "Hlavna" with 12 and 3 gives "Hlavna 12/3".
                s = (string)(pulica + " " + lsupisnecislo + "/" + lorientcislo);
            }
            return s;
        }

        [ClipperCallingConvention(new string[] { "pks", "prcmanzel" })]
        public static __Usual VytvorEvidpopl(params __Usual[] args)
        {
            var pks = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
            var prcmanzel = args != null && args.Length >= 2 ? args[1] : __Usual._NIL;
            int nMaxnmbr;
            // InsEvidPopl signals failure with 0, -1 or NIL. Any other value is the new taxpayer
            // number and is passed through.
            nMaxnmbr = (int)InsEvidPopl(pks, prcmanzel);
            if (nMaxnmbr <= 0)
            {
                // The message names the first item of the second element of aSamoneurAdresar.
                UtilityFunctions.Functions.OZT("Error", "Chyba pri zaradení poplatníka " + ((__Array)aSamoneurAdresar[2])[1]);
                return 0;
            }
            return nMaxnmbr;
        }

        [ClipperCallingConvention(new string[] { "pprav" })]
        public static __Usual ZistiMaxRodcis(params __Usual[] args)
        {
            var pprav = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
            int nn;
            String snn;
            VO.SQLSelect _sqls = null;
            // The base query looks for the largest rodcis+1 below G_NEZNAMY_0. With rodcis 1, 2, 3
            // and 7 it returns 8, because 2 and 3 are taken and 4 and 8 are free.
            snn = "select SelectInt=Max(rodcis+1) from evidpopl where rodcis+1 < " + Global.Functions.G_NEZNAMY_0;
            // Only the first matching branch adds a limit. Checks on specific G_VERSION values,
            // combined with the upper-cased first element of G_FORMAT_BEZ_ROK, come before the
            // general G_MAX* settings.
            if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Dunajská Streda") && ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Upper((string)Global.Functions.G_FORMAT_BEZ_ROK[0]), "JASLE"))
            {
                snn += " and rodcis<200";
            }
            else if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Staré Mesto") && ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Upper((string)Global.Functions.G_FORMAT_BEZ_ROK[0]), "VEREJ"))
            {
                // This replaces the whole query and asks for the lowest free successor, which is 4
                // in the example above.
                snn = "select SelectInt=min(rodcis+1) from evidpopl where rodcis < " + Global.Functions.G_NEZNAMY_0;
            }
            else if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "EkoPodnik"))
            {
            }
            else if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Nové Mesto") && ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Upper((string)Global.Functions.G_FORMAT_BEZ_ROK[0]), "JASLE"))
            {
                snn += " and rodcis<40001";
            }
            else if ((bool)pprav && !ObvaRo.RT.Functions.Empty(Global.Functions.G_MAXPRAV))
            {
                // G_MAXPRAV is appended as written after "rodcis+1 ", so it must hold both an
                // operator and a value, for example "< 5000". The same applies to the G_MAX*
                // settings below.
                snn += " and rodcis+1 " + Global.Functions.G_MAXPRAV;
            }
            else if ((bool)(!pprav) && !ObvaRo.RT.Functions.Empty(Global.Functions.G_MAXFYZ))
            {
                snn += " and rodcis+1 " + Global.Functions.G_MAXFYZ;
            }
            else if (Global.Functions.G_DANZNEHN && !ObvaRo.RT.Functions.Empty(Global.Functions.G_MAXDZN))
            {
                snn += " and rodcis+1 " + Global.Functions.G_MAXDZN;
            }
            else if (!Global.Functions.G_DANZNEHN && !ObvaRo.RT.Functions.Empty(Global.Functions.G_MAXPOPL))
            {
                snn += " and rodcis+1 " + Global.Functions.G_MAXPOPL;
            }
            // Leaves out candidates already used as a rodcis, so only free numbers qualify.
            snn += " and rodcis+1 not IN (select rodcis from evidpopl)";

            _sqls = new VO.SQLSelect(snn, Global.Functions.oSpojenie1);
            _sqls.Execute();
            // When ShowSelError_xide reports an error, NIL is returned instead of a number.
            if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, _sqls))
            {
                return __Usual._NIL;
            }
            else
            {
                // The aggregate is NIL when no candidate fits the condition, and that case goes to
                // the fallback.
                if (!ObvaRo.RT.Functions.IsNil(_sqls.FIELDGET("selectint")))
                {
                    nn = (int)_sqls.FIELDGET("selectint");
                    _sqls.Close();
                }
                else
                {
                    _sqls.Close();
                    UtilityFunctions.Functions.OZT("Upozornenie", "Žiadny voľný variabilný symbol pre nastavenú podmienku, bude použitý prvý voľný variabilný symbol.");
                    // The fallback drops every version and G_MAX* limit and takes the lowest free
                    // successor below G_NEZNAMY_0.
                    snn = "select SelectInt=min(rodcis+1) from evidpopl where rodcis+1 not in(select rodcis from evidpopl)";
                    snn += " and rodcis < " + Global.Functions.G_NEZNAMY_0;
                    _sqls = new VO.SQLSelect(snn, Global.Functions.oSpojenie1);
                    _sqls.Execute();
                    if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, _sqls))
                    {
                        return __Usual._NIL;
                    }
                    else
                    {
                        if (!ObvaRo.RT.Functions.IsNil(_sqls.FIELDGET("selectint")))
                        {
                            nn = (int)_sqls.FIELDGET("selectint");
                            _sqls.Close();
                        }
                        else
                        {
                            _sqls.Close();
                            UtilityFunctions.Functions.OZT("Nie je možné vytvoriť rodcis,všetky pozície 0-" + Global.Functions.G_NEZNAMY_0 + " sú obsadené");
                            // Returns -1 when even the fallback finds nothing, which also happens
                            // when evidpopl has no rows.
                            nn = -1;
                        }
                    }
                }
            }
            return nn;
        }
    }
}
#pragma warning restore 1591
