/*
 * Prepares data for handling UPVS electronic submissions. Napln_aHeader_RB_TEAM reads a message
 * either from the MESSAGES table, when G_THINK is set, or through a web-service call. It matches
 * the message to its record in r_zaznam and stores the result in the global aHeader list of
 * name/value pairs, which Insertsub_Pes_RB_TEAM later reads by position. The other functions fill
 * the A_FillUsing fee list, turn a legal relationship name into four flag strings, open an
 * attachment, query a table by time stamp and map a service type to a form format. Several of them
 * write changed values back into args in a finally block, so the caller sees them.
 */
using System;
using System.Collections.Generic;
using ObvaRo;

namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns false and leaves aHeader untouched in three cases: the message class is not
        /// EGOV_APPLICATION, the web-service result is empty, or the record date falls outside the
        /// accepted years. Otherwise it overwrites aHeader and returns true.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pid", "pTypPodania", "pxml" })]
        public static __Usual Napln_aHeader_RB_TEAM(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual pid = (0 >= argCount ? __Usual._NIL : args[0]);
            __Usual pTypPodania = (1 >= argCount ? __Usual._NIL : args[1]);
            __Usual result;
            string cIC = "", cSender = "", cUSERNAME = "", cDatum = "", subject = "";
            uint pos;
            string cTimeVyhotovUpozor = "", cFilepath_attch = "";
            int cMsgID = 0; string ceoj = "", occCode = "";
            UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", " Napln_aHeader_RB_TEAM - if trimmel ", "Call from " + Global.Functions.G_TLAC_MIESTO, "IDUSER=" + cIC + " Dátum:" + cDatum + "  Typ podania=" + pTypPodania + " EVC_zaznam_D=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(cMsgID)));
            if (Global.Functions.G_THINK)
            {
                // pid goes into the condition unquoted, so it has to be a numeric message ID. Each
                // column of the same MESSAGES row is fetched with a query of its own.
                occCode = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "Class", "ID = " + pid);
                // Only EGOV_APPLICATION messages go on. Any other class returns false right after
                // its type, sender and subject are read.
                if (occCode == "EGOV_APPLICATION")
                {
                    ceoj = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "MessageType", "ID = " + pid);
                    cSender = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "SenderId", "ID = " + pid);
                    subject = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "MessageSubject", "ID = " + pid);
                }
                else
                {
                    ceoj = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "MessageType", "ID = " + pid);
                    cSender = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "SenderId", "ID = " + pid);
                    subject = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "MessageSubject", "ID = " + pid);
                    return false;   // systemove spravy neevidujeme
                }

                // MessageID links the message to its r_zaznam record through ID_EX_POSTA. That
                // record's evc_zaznam_rok, evidovane_dna and evidovane_dna_cas become the record
                // number, submission date and submission time.
                cFilepath_attch = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_IRSP_DB + ".dbo.MESSAGES", "MessageID", "ID = " + pid);
                cMsgID = (int)UtilityFunctions.Functions.SelectValueNumeric(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evc_zaznam_rok", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                cDatum = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evidovane_dna", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                cTimeVyhotovUpozor = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evidovane_dna_cas", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                // The last four characters of the date must equal G_ROK or, on this path only, the
                // year before. With G_ROK '2024', a date ending in 2023 passes and one ending in
                // 2022 returns false.
                if (Global.Functions.G_ROK != ObvaRo.Core.Functions.Right(cDatum, 4u))
                {
                    if (ObvaRo.RT.Functions.Val(ObvaRo.Core.Functions.Right(cDatum, 4u)) != ObvaRo.RT.Functions.Val(Global.Functions.G_ROK) - 1)
                    {
                        return false;
                    }
                }

                UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader_RB_TEAM - za WS_R2_RB_TEAM (iba podania", "Call from " + Global.Functions.G_TLAC_MIESTO, "ID=" + pid + "  Typ formulára=" + ceoj + " Sender=" + cSender + " subject=" + subject);
                // Only the text before the first comma of pridelene_komu is kept: 'abc,def' has
                // its comma at 4, and SubStr from 1 for 3 characters gives 'abc'. That name is
                // then looked up in popis_zam to get the id_zam stored as IDUSER.
                cUSERNAME = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "pridelene_komu", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                pos = ObvaRo.Core.Functions.At(",", cUSERNAME);
                if (pos != 0)
                {
                    cUSERNAME = (string)ObvaRo.RT.Functions.SubStr(cUSERNAME, 1, pos - 1u);
                }

                cIC = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_adresy", "id_zam", "popis_zam='" + SqlText(cUSERNAME) + "'"));
                UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader_RB_TEAM - naplnenie aHeader", "Call from " + Global.Functions.G_TLAC_MIESTO, "IDUSER=" + cIC + " Dátum:" + cDatum + "  Typ podania=" + pTypPodania + " EVC_zaznam_D=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(cMsgID)));
            }
            else
            {
                if (Global.Functions.G_IRSP2)
                {
                    // Without G_THINK, the message comes from a web-service call chosen by
                    // G_IRSP2, and an empty result ends the call with false.
                    result = EmailDLL.Functions.WS_R2_IRSP2(pid, false);
                }
                else
                {
                    result = EmailDLL.Functions.WS_R2_RB_TEAM(pid, false);
                }

                if (ObvaRo.RT.Functions.Empty(result))
                {
                    return false;
                }

                // The result is walked as an object tree. The class and MessageID sit under
                // HEADER.messageinfo, while type, sender and subject sit under
                // body.MessageContainer.
                occCode = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "HEADER")), "messageinfo")), "MessageClass");
                if (occCode == "EGOV_APPLICATION")
                {
                    ceoj = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "MessageType");
                    cSender = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "senderID");
                    subject = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "MessageSubject");
                }
                else
                {
                    ceoj = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "MessageType");
                    cSender = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "senderID");
                    subject = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "body")), "MessageContainer")), "MessageSubject");
                    return false;   // systemove spravy neevidujeme
                }

                cFilepath_attch = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(result), "HEADER")), "messageinfo")), "MessageID");
                cMsgID = (int)UtilityFunctions.Functions.SelectValueNumeric(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evc_zaznam_rok", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                cDatum = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evidovane_dna", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                cTimeVyhotovUpozor = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "evidovane_dna_cas", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                // Unlike the G_THINK path, this path accepts only a date in the current G_ROK
                // year.
                if (Global.Functions.G_ROK != ObvaRo.Core.Functions.Right(cDatum, 4u))
                {
                    return false;
                }

                UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader_RB_TEAM - za WS_R2_RB_TEAM (iba podania", "Call from " + Global.Functions.G_TLAC_MIESTO, "ID=" + pid + "  Typ formulára=" + ceoj + " Sender=" + cSender + " subject=" + subject);
                cUSERNAME = (string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "pridelene_komu", "ID_EX_POSTA='" + SqlText(cFilepath_attch) + "'");
                pos = ObvaRo.Core.Functions.At(",", cUSERNAME);
                if (pos != 0)
                {
                    cUSERNAME = (string)ObvaRo.RT.Functions.SubStr(cUSERNAME, 1, pos - 1u);
                }

                cIC = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_adresy", "id_zam", "popis_zam='" + SqlText(cUSERNAME) + "'"));
                UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader_RB_TEAM - naplnenie aHeader", "Call from " + Global.Functions.G_TLAC_MIESTO, "IDUSER=" + cIC + " Dátum:" + cDatum + "  Typ podania=" + pTypPodania + " EVC_zaznam_D=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(cMsgID)));
            }

            // The order of these ten pairs is fixed, because Insertsub_Pes_RB_TEAM reads elements
            // 0, 1 and 2 as date, time and output form. Inserting or reordering entries changes
            // what it writes. Output form and person type are always stored empty.
            Global.Functions.aHeader = new __Array(new __Usual[] { new __Array(new __Usual[] { "Dátum podania", cDatum }), new __Array(new __Usual[] { "Čas podania", cTimeVyhotovUpozor }), new __Array(new __Usual[] { "Forma výstupu", "" }), new __Array(new __Usual[] { "IDUSER", cIC }), new __Array(new __Usual[] { "TYpPodania", pTypPodania }), new __Array(new __Usual[] { "TYp osoby", "" }), new __Array(new __Usual[] { "PersonID", cSender }), new __Array(new __Usual[] { "Subject", subject }), new __Array(new __Usual[] { "evc_zaznam_D", cMsgID }), new __Array(new __Usual[] { "MessageId", cFilepath_attch }) });
            UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", " Napln_aHeader_RB_TEAM - KONIEC ", "IDUSER=" + cIC + " Dátum:" + cDatum + "  Typ podania=" + pTypPodania + " EVC_zaznam_D=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(cMsgID)));
            return true;
        }

        /// <summary>
        /// Rebuilds the global A_FillUsing as a list of {popis, poplatok} pairs for symbol pKS and
        /// fee ppoc, ordered by tmst. A missing pKS defaults to G_KSYMBOL. A given pPopis replaces
        /// ppoc with the fee stored for that description under ks 'VE1_2'.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "ppoc", "pKS", "pPopis" })]
        public static __Usual NaplnFillUsing_A_opbk(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual ppoc = (0 >= argCount ? __Usual._NIL : args[0]);
            __Usual pKS = (1 >= argCount ? __Usual._NIL : args[1]);
            __Usual pPopis = (2 >= argCount ? __Usual._NIL : args[2]);
            try
            {
                if (ObvaRo.RT.Functions.IsNil(pKS))
                    pKS = Global.Functions.G_KSYMBOL;
                // The code table is SpravPop_cisel plus the year, except 2011, which uses the
                // table with no suffix. G_ROK '2012' gives SpravPop_cisel2012.
                if (!ObvaRo.RT.Functions.IsNil(pPopis))
                    ppoc = UtilityFunctions.Functions.SelectValueNumeric("SpravPop_cisel" + (!(Global.Functions.G_ROK == "2011") ? Global.Functions.G_ROK : ""), "poplatok", "ks='VE1_2' and popis='" + SqlText(ObvaRo.Core.Functions.AllTrim((string)pPopis)) + "'");
                Global.Functions.A_FillUsing = new __Array(new __Usual[0]);
                // The fee is formatted with Str and trimmed, and any comma is replaced by a dot so
                // the SQL gets a numeric literal: '12,50' becomes 12.50.
                VO.SQLSelect oTemp = new VO.SQLSelect("select * from SpravPop_cisel" + (!(Global.Functions.G_ROK == "2011") ? Global.Functions.G_ROK : "") + " where ks='" + SqlText(pKS) + "' and poplatok=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(ppoc)), ",", ".") + " order by tmst", Global.Functions.oSpojenie1);
                oTemp.Execute();
                // On a query error the function returns NIL, and A_FillUsing stays the empty list
                // created just above.
                if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oTemp))
                {
                    return __Usual._NIL;
                }

                if (!(bool)oTemp.EoF)
                {
                    while (!(bool)oTemp.EoF)
                    {
                        ObvaRo.RT.Functions.AAdd(Global.Functions.A_FillUsing, new __Array(new __Usual[] { oTemp.FIELDGET(ControlSymbols._popis), oTemp.FIELDGET(ControlSymbols._poplatok) }));
                        oTemp.Skip();
                    }
                }

                oTemp.Close();

                return __Usual._NIL;
            }
            finally
            {
                // Writing into args hands the resolved fee and symbol back to the caller, like
                // by-reference parameters. Only slots the caller actually passed are written.
                if (argCount >= 1)
                {
                    args[0] = ppoc;
                    if (argCount >= 2)
                        args[1] = pKS;
                }
            }
        }

        /// <summary>
        /// Turns a name into four text flags, in the order vlastník, správca, nájomca, užívateľ.
        /// The matching position becomes '.T.' and the rest stay '.F.', so 'Správca' gives '.F.',
        /// '.T.', '.F.', '.F.'. Matching ignores case through Lower but is otherwise exact, so any
        /// other name leaves all four '.F.'. The new array is returned and also written into the
        /// second argument slot, replacing any array passed in.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pPravnyVztah", "aPravnyVztahNastavenie" })]
        public static __Usual SetLegalRelationship(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual pPravnyVztah = (0 >= argCount ? __Usual._NIL : args[0]);
            __Usual aPravnyVztahNastavenie = (1 >= argCount ? __Usual._NIL : args[1]);
            try
            {
                string pPr = "";
                pPr = ObvaRo.Core.Functions.Lower((string)pPravnyVztah);
                __Array aNastavenie = new __Array(new __Usual[] { ".F.", ".F.", ".F.", ".F." });
                aPravnyVztahNastavenie = aNastavenie;
                if (pPr == "vlastník")
                {
                    aNastavenie[0] = ".T.";
                }
                else
                {
                    if (pPr == "správca")
                    {
                        aNastavenie[1] = ".T.";
                    }
                    else
                    {
                        if (pPr == "nájomca")
                        {
                            aNastavenie[2] = ".T.";
                        }
                        else
                        {
                            if (pPr == "užívateľ")
                            {
                                aNastavenie[3] = ".T.";
                            }
                        }
                    }
                }

                return aPravnyVztahNastavenie;
            }
            finally
            {
                if (argCount >= 2)
                    args[1] = aPravnyVztahNastavenie;
            }
        }

        /// <summary>
        /// An XML attachment is first passed to Vizualizacia. Only when that reports success is the
        /// file vizualizácia.PDF in the G_TlacVzor folder opened. Any other file is opened directly
        /// with the shell verb 'open' and show command 1. The test upper-cases the last three
        /// characters, so 'a.xml' and 'A.XML' both count as XML.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pSubor" })]
        unsafe public static __Usual OtvorPrilohuUpvs(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual pSubor = (0 >= argCount ? __Usual._NIL : args[0]);
            // gcroot collects the native string buffers made by String2Psz for ShellExecute. The
            // finally block releases them after either branch.
            System.Collections.Generic.List<IntPtr> gcroot = new List<IntPtr>(0);
            try
            {
                if (ObvaRo.Core.Functions.Upper(ObvaRo.Core.Functions.Right((string)pSubor, 3u)) == "XML")
                {
                    if ((bool)EmailDLL.Functions.Vizualizacia(pSubor))
                    {
                        VOWin32APILibrary.Functions.ShellExecute(null,
                            new __Psz(ObvaRo.Internal.CompilerServices.String2Psz("open", gcroot)),
                            new __Psz(ObvaRo.Internal.CompilerServices.String2Psz(Global.Functions.G_TlacVzor + "\\vizualizácia.PDF", gcroot)),
                            System.IntPtr.Zero,
                            System.IntPtr.Zero, 1);
                    }
                }
                else
                {
                    VOWin32APILibrary.Functions.ShellExecute(null,
                        new __Psz(ObvaRo.Internal.CompilerServices.String2Psz("open", gcroot)),
                        new __Psz(ObvaRo.Internal.CompilerServices.String2Psz((string)pSubor, gcroot)),
                        System.IntPtr.Zero,
                        System.IntPtr.Zero, 1);
                }

                return __Usual._NIL;
            }
            finally
            {
                ObvaRo.Internal.CompilerServices.String2PszRelease(gcroot);
            }
        }

        /// <summary>
        /// Selects the rows of the working-year table whose tmst equals pTimeStamp and reports any
        /// query error through ShowSelError_xide. The names stavbyviac and stavbyjeden both map to
        /// the stavby table, so 'stavbyjeden' with G_ROK '2024' queries stavby2024. Any other name
        /// is used as the table prefix as given.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pFile", "pTimeStamp" })]
        public static __Usual PrepocetPoInsert(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual pSubor = (0 >= argCount ? __Usual._NIL : args[0]);
            __Usual pTimeStamp = (1 >= argCount ? __Usual._NIL : args[1]);
            __Usual oOwner = __Usual._NIL;
            string cSql = "";
            if (pSubor == "stavbyviac" || pSubor == "stavbyjeden")
                cSql = "select * from stavby" + Global.Functions.G_ROK + " where tmst='" + SqlText(pTimeStamp) + "'";
            else
                cSql = (string)("select * from " + pSubor + Global.Functions.G_ROK + " where tmst='" + SqlText(pTimeStamp) + "'");
            VO.SQLSelect oTemp = new VO.SQLSelect(cSql, Global.Functions.oSpojenie1);
            oTemp.Execute();
            UtilityFunctions.Functions.ShowSelError_xide(false, false, oTemp);

            ObvaRo.RT.Functions.Send(oOwner, "EndWindow", true);
            return __Usual._NIL;
        }

        /// <summary>
        /// Looks up the form format for a service type in GCISPRISTUP for the working year. It
        /// matches typ_ws against the last three characters of the type, so 'ABC123' searches
        /// '%123%'. With G_RB_TEAM set and G_IRSP2 not set, the type is first converted by
        /// TransformTypWS, and the converted value is written back to the caller's first argument.
        /// An empty result shows a message and is still returned as an empty string.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "ptyp" })]
        public static __Usual PrevodTypNaFormat(params __Usual[] args)
        {
            int argCount = (int)(args != null ? args.Length : 0);
            __Usual pTyPWS = (0 >= argCount ? __Usual._NIL : args[0]);
            try
            {
                string cRet = "";
                string cOldOriginal;
                // G_TLAC_MIESTO holds this function's name while the lookup runs, so messages and
                // logs raised meanwhile show it. It is restored before the normal return.
                cOldOriginal = Global.Functions.G_TLAC_MIESTO;
                Global.Functions.G_TLAC_MIESTO = "PrevodTypNaFormat";
                if (Global.Functions.G_RB_TEAM && !Global.Functions.G_IRSP2)
                    pTyPWS = UtilityFunctions.Functions.TransformTypWS(pTyPWS, 2);
                cRet = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.GCISPRISTUP, "Format", "A_ROK='" + Global.Functions.G_ROK + "' and typ_ws like '%" + SqlText(ObvaRo.Core.Functions.Right((string)pTyPWS, 3u)) + "%'"));
                if (ObvaRo.RT.Functions.Empty(cRet))
                    UtilityFunctions.Functions.OZT("PrevodTypNaFormat", "Neexistujúce TYP_WS " + pTyPWS + " v CISPRISTUP ");
                Global.Functions.G_TLAC_MIESTO = cOldOriginal;
                return cRet;
            }
            finally
            {
                if (argCount >= 1)
                    args[0] = pTyPWS;
            }
        }

        /// <summary>
        /// Converts any value to text with AsString and doubles single quotes for a SQL string
        /// literal. Unlike EscapeSql, it turns null into an empty string and also converts
        /// non-strings.
        /// </summary>
        private static string SqlText(__Usual uValue)
        {
            string cValue = ObvaRo.RT.Functions.AsString(uValue);
            return cValue == null ? "" : cValue.Replace("'", "''");
        }
    }
}
