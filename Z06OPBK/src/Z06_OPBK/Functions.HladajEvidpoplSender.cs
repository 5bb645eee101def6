/*
 * Resolves the rodcis of the evidpopl row that matches a submission's sender. It searches first by
 * the stored sender text, and failing that by the value SenderNaRC derives from the sender. The
 * matched column depends on G_VERSION: datum_podania for the two named versions, otherwise
 * idgovis, narrowed by an e_skratka subquery built from G_ROK and G_INDKS[0]. If the fallback
 * finds a row whose stored sender is blank, that row is filled in with the sender. A mismatch
 * writes a status text into the third argument, which the finally block copies back into the
 * caller's array.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;

#pragma warning disable

namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns -1 on a query error, 0 when no row or several rows match, and otherwise the
        /// found rodcis. The third argument acts as an output slot for status text.
        /// </summary>
        [ClipperCallingConvention(new string[] { "pSender", "pIDpodania", "lstatus_hladaj" })]
        public static __Usual HladajEvidpoplSender(params __Usual[] args)
        {
            // Missing trailing arguments become NIL, so a call with fewer than three values still
            // runs; a null array counts as zero arguments.
            int argCount = args == null ? 0 : args.Length;
            __Usual pSender = argCount < 1 ? __Usual._NIL : args[0];
            __Usual pIDpodania = argCount < 2 ? __Usual._NIL : args[1];
            __Usual lstatus_hladaj = argCount < 3 ? __Usual._NIL : args[2];
            string lcParams, cRC_evidpopl, cRC_edesk, cRC_podania, cIdgovis, cSender;
            VO.SQLSelect loSelect;
            int lnrodcis;
            try
            {
                lcParams = "";
                cRC_evidpopl = "";
                cRC_edesk = "";
                cRC_podania = "";
                cIdgovis = "";
                cSender = "";
                lnrodcis = 0;
                cRC_podania = (string)pSender;
                cRC_edesk = (string)SenderNaRC(cRC_podania);
                // Logged before any lookup, so only the sender and the derived value carry data at
                // this point.
                UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "HladajEvidpoplSender", "Call from " + G_TLAC_MIESTO, "RC_evidpopl=" + cRC_evidpopl + "  RC_edesk=" + cRC_edesk + " Sender:" + cRC_podania + "  IdGovis=" + cIdgovis);
                if (G_VERSION == "Obsanor" || G_VERSION == "Staré Mesto")
                {
                    lcParams = "select rodcis," + Rc + " as rc from evidpopl where  RTrim(LTrim(datum_podania))='" + SqlText(cRC_podania) + "'";
                }
                else // ESO
                {
                    lcParams = "select rodcis," + Rc + " as rc from evidpopl where  RTrim(LTrim(idgovis))='" + SqlText(cRC_podania) + "'";
                    // The subquery keeps only rodcis listed in the year's e_skratka table for the
                    // current ks. For example, ks "02" with G_ROZDEL 3 ends the subquery with
                    // "where ks='02' and rozdel=3)".
                    lcParams += " and rodcis in (select rodcis from e_skratka" + G_ROK + " where ks='" + (string)G_INDKS[0] + "'";
                    if ((string)G_INDKS[0] == "02")
                    {
                        lcParams += " and rozdel=" + AllTrim(Str(G_ROZDEL));
                    }
                    // Closes the parenthesis opened by the "in (" subquery.
                    lcParams += ")";
                }

                loSelect = (VO.SQLSelect)__Usual.ToObject(UtilityFunctions.Functions.SQLSel(lcParams));
                loSelect.Execute();
                // A non-NIL Status means the query failed; its Description is reported through OZT
                // before the method returns -1.
                if (!IsNil(loSelect.Status))
                {
                    UtilityFunctions.Functions.OZT("ERROR", IVarGet(__Usual.ToObject(loSelect.Status), "Description"));
                    lstatus_hladaj = "ERROR HladajEvidpoplSender ";
                    return -1;
                }
                // BoF and EoF both true means the result set is empty.
                if ((bool)loSelect.BoF && (bool)loSelect.EoF) // nenasiel sa
                {
                    // With "mailto" there is no identifier to search by, so lnrodcis is returned
                    // while it is still 0.
                    if (cRC_edesk == "mailto") //z emailu posielajúci
                    {
                        return lnrodcis;
                    }
                    // The fallback matches the Rc expression against the derived value and ignores
                    // the sender column entirely.
                    lcParams = "select rodcis,idgovis,datum_podania,rc from evidpopl where  " + Rc + "='" + SqlText(cRC_edesk) + "'";
                    loSelect = (VO.SQLSelect)__Usual.ToObject(UtilityFunctions.Functions.SQLSel(lcParams));
                    loSelect.Execute();
                    if (!IsNil(loSelect.Status))
                    {
                        UtilityFunctions.Functions.OZT("ERROR", IVarGet(__Usual.ToObject(loSelect.Status), "Description"));
                        lstatus_hladaj = "ERROR HladajEvidpoplSender ";
                        return -1;
                    }
                    if ((bool)loSelect.BoF && (bool)loSelect.EoF) // nenasiel sa
                    {
                        return 0;
                    }
                    // Only the first fallback row is read, however many rows match.
                    lnrodcis = (int)loSelect.FIELDGET(ControlSymbols._rodcis);
                    if (G_VERSION == "Obsanor" || G_VERSION == "Staré Mesto")
                    {
                        cIdgovis = (string)loSelect.FIELDGET(ControlSymbols._datum_podania);
                    }
                    else
                    {
                        cIdgovis = (string)loSelect.FIELDGET(ControlSymbols._idgovis);
                    }
                    loSelect.Close();
                    // A blank stored sender lets this row claim the sender by writing it into the
                    // version's column. A later call then matches in the first query instead.
                    if (Empty(cIdgovis))
                    {
                        if (G_VERSION == "Obsanor" || G_VERSION == "Staré Mesto")
                        {
                            UtilityFunctions.Functions.UpdateTable("evidpopl", "datum_podania='" + SqlText(cRC_podania) + "'", "rodcis=" + AllTrim(Str(lnrodcis)), true);
                        }
                        else
                        {
                            UtilityFunctions.Functions.UpdateTable("evidpopl", "idgovis='" + SqlText(cRC_podania) + "'", "rodcis=" + AllTrim(Str(lnrodcis)), true);
                        }
                        return lnrodcis;
                    }
                    if (cIdgovis == cRC_podania) // v poriadku
                    {
                    }
                    else
                    {
                        cSender = (string)("Elektronické podanie ID:" + pIDpodania + "\r\n" + "\r\n");
                        cSender += "Pre VS:" + AllTrim(Str(lnrodcis));
                        cSender += " sa nezhoduje Sender " + cIdgovis + " ale sa zhoduje RČ/IČO:" + cRC_edesk + " vyrobené zo Sendera\r\n\r\n";
                        cSender += "Adresa elektronickej schránky v Evidpopl:" + cIdgovis + " sa nerovná adrese elektronickej schránky odosielateľa elektronického podania:" + cRC_podania + "\r\n" + "\r\n";
                        cSender += "Prevzatie podania je blokované - je nutné pre VS " + AllTrim(Str(lnrodcis)) + " opraviť  adresu elektronickej schránky";
                        // The rodcis is still returned, so only this status text tells the caller
                        // that the stored sender differs.
                        lstatus_hladaj = "Adresa Edesk v Evidpopl\r\n sa nerovná adrese odosielateľa";
                    }
                    return lnrodcis;
                }

                // Several rows with the same sender are reported and yield 0 rather than picking
                // one.
                if (loSelect.RecCount > 1)
                {
                    UtilityFunctions.Functions.OZT("Upozornenie-zatiaľ,neskoršie zoznam", "V evidencii poplatníkov existuje viac adries elektronickej schránky :" + pSender + " (" + AllTrim(Str(loSelect.RecCount)) + " krát)");
                    return 0;
                }
                lnrodcis = (int)loSelect.FIELDGET(ControlSymbols._rodcis);
                // Senders marked "mailto" skip the identifier comparison that follows.
                if (cRC_edesk == "mailto") //z emailu posielajúci
                {
                    return lnrodcis;
                }
                // The stored value is trimmed before the comparison, but the derived value is not.
                cRC_evidpopl = AllTrim((string)loSelect.FIELDGET(ControlSymbols.RcSymbol));
                loSelect.Close();
                // Test na Edesku
                if (cRC_evidpopl != cRC_edesk)
                {
                    cSender = (string)("Elektronické podanie ID:" + pIDpodania + "\r\n" + "\r\n");
                    cSender += "Pre VS:" + AllTrim(Str(lnrodcis));
                    cSender += " sa zhoduje adresa elektronickej schránky:" + cRC_podania + "\r\n\r\n";
                    cSender += "RČ/IČO v Evidpopl:" + cRC_evidpopl + " sa ale nerovná RČ/IČO odosielateľa elektronického podania:" + cRC_edesk + "\r\n\r\n";
                    cSender += "Prevzatie podania je blokované - je nutné opraviť  RČ/IČO";
                    // The status names both values so the mismatch can be shown without further
                    // lookups.
                    lstatus_hladaj = "RČ/IČO:" + cRC_evidpopl + " Evidpopl\r\n sa nerovná RČ/IČO:" + cRC_edesk + " odosielateľa";
                    return lnrodcis;
                }
                return lnrodcis;
            }
            finally
            {
                // The status is written back only when the caller supplied a third slot. Because
                // this is a finally block, it runs on every return path, including the -1 paths.
                if (argCount >= 3)
                {
                    args[2] = lstatus_hladaj;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. A null value yields an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
