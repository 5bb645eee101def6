/*
 * Imports water-charge (stočné) records for the current year from the table named in G_FORMAT[0]
 * into BVS rows, matching each person's consumption point with the BVS_EXCEL_2023_2 import. It
 * works on one person (rodcis from the form control) or, when CheckBox2 on the records window is
 * ticked, on all people selected by EvidStmt. Each row passes duplicate, flat-rate,
 * consumption-point-length, excel-presence and point-equality checks, and the result is written
 * into BVS1 and Evidpopl.datplatztp. Rows that pass go to InsStocneBVS, and each insert is
 * committed or rolled back on its own. In single mode the first failed check shows a message and
 * stops the run, while bulk mode flags the row and moves on.
 */
using System;

public partial class W_Stocne : VO.DataWindow {

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual xxx_20231111_Užívateľ__4(params ObvaRo.__Usual[] args) {
        string prav = "";
        int rodcis;
        int rodcisRef;
        int runResult;
        string priezvisko = "";
        string report = "";
        string insertResult = "";
        string sql = "";
        VO.SQLSelect query;
        string command = "";
        InfOznam progress;
        string evidOm = "";
        string stocneOm = "";
        string tableName = "";
        int rowCount, processed, excelCount;
        bool bulk;
        string stavDo = "";

        if ((bool)ObvaRo.RT.Functions.IVarGet(Global.Functions.oEvidOkno, "CheckBox2")) {
            bulk = true;
        } else {
            bulk = false;
        }

        // The import is refused unless G_ROK parsed as a number equals the current calendar year,
        // for example G_ROK "2024" only during 2024.
        if (ObvaRo.RT.Functions.Val(Global.Functions.G_ROK) == (ObvaRo.__Usual)ObvaRo.RT.Functions.Year(ObvaRo.RT.Functions.Today())) {
        } else {
            UtilityFunctions.Functions.OZT("Upozornenie", "Zápis excelu je povolený iba v aktuálnom roku");
            return new ObvaRo.__Usual(this);
        }

        tableName = (string)Global.Functions.G_FORMAT[0];
        // The target table must be exactly STOCNE followed by G_ROK, so a format pointing at any
        // other table or year stops here before anything is changed.
        if (ObvaRo.RT.Functions.__StringEquals(tableName, "STOCNE" + Global.Functions.G_ROK)) {
        } else {
            UtilityFunctions.Functions.OZT("Upozornenie", "Zápis excelu je povolený iba pre STOCNE" + Global.Functions.G_ROK);
            return new ObvaRo.__Usual(this);
        }

        progress = new InfOznam(new ObvaRo.__Usual(Global.Functions.oShellOkno));
        report = "";
        if (bulk) {
            // The bulk confirmation is asked before the privilege check below, so an unprivileged
            // user is first asked and then refused.
            if (!(bool)UtilityFunctions.Functions.OznamOtazka("Hromadný prevod", "Chceš naozaj?")) {
                return ObvaRo.__Usual._NIL;
            }
        }

        // Bulk mode needs G_THINK or the SQL login "privuser", compared case-insensitively;
        // single-record mode has no such restriction.
        if (!(Global.Functions.G_THINK || ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Lower(Global.Functions.SQL_KOD_LOGIN), "privuser")) && bulk) {
            UtilityFunctions.Functions.OZT("Oznam", "Hromadná úprava je povolená iba pre privilegovaného používateľa.");
            return ObvaRo.__Usual._NIL;
        }

        progress.Show();

        if (bulk) {
            // Bulk mode first blanks BVS1 on every stočné row and IdExcel1 on every excel row, so
            // the marks left afterwards come only from this run.
            UtilityFunctions.Functions.UpdateTable(Global.Functions.G_FORMAT[0], "BVS1=''", "1=1", true);
            UtilityFunctions.Functions.UpdateTable("BVS_EXCEL_2023_2", "IdExcel1=''", "1=1", true);
        }
        if (!bulk) {
            // Single mode reads the rodcis from the form's RODCIS control, and bulk mode uses
            // EvidStmt as a subquery that yields the rodcis list.
            sql = "Select * from " + tableName + " where rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCRODCIS.Value));
        } else {
            sql = "Select * from " + tableName + " where rodcis in (" + Global.Functions.EvidStmt + ")";
        }
        sql += " order by priezvisko";
        query = new VO.SQLSelect(sql, new ObvaRo.__Usual(Global.Functions.oSpojenie1));
        query.Execute();
        // If the select reports an error, the progress window is closed and the method returns
        // without touching any row.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new ObvaRo.__Usual(query))) {
            progress.EndWindow();
            return default(ObvaRo.__Usual);
        }
        processed = 0;
        UtilityFunctions.Functions.debugwrite(1, "DEBUG_CELKOVÝ_VÝMER", "Užívateľ__4 ", "Počet Evidpopl:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(query.RecCount)));
        while (!(bool)query.EoF) {
            processed++;
            // Progress and the debug log are refreshed only on every 50th row, for example at
            // 50/730 and 100/730.
            if (processed % 50 == 0) {
                progress.info("Stočné BVS insert", ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(processed)) + "/" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(query.RecCount)));
                UtilityFunctions.Functions.debugwrite(ObvaRo.__Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", "Užívateľ__4", ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(processed)) + "/" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(query.RecCount)));
            }
            rodcis = (int)query.FIELDGET(FormSymbols._rodcis);
            priezvisko = ObvaRo.Core.Functions.AllTrim((string)query.FIELDGET(FormSymbols._priezvisko));
            // Reads the same rodcis field as above, so the two rodcis arguments passed to
            // InsStocneBVS are always equal.
            rodcisRef = (int)query.FIELDGET(FormSymbols._rodcis);
            stocneOm = ObvaRo.Core.Functions.AllTrim((string)query.FIELDGET(FormSymbols._om));
            // More than one row for this rodcis in the target table is treated as ambiguous:
            // single mode aborts, while bulk mode marks every such row and skips it.
            rowCount = (int)UtilityFunctions.Functions.SelectPocet(Global.Functions.G_FORMAT[0], "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)));
            if (rowCount > 1) {
                if (!bulk) {
                    progress.EndWindow();
                    UtilityFunctions.Functions.OZT("Upozornenie", "Počet viet " + tableName + " pre rodcis:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)) + " je >1");
                    return ObvaRo.__Usual._NIL;
                }
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='Počet viet >1'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                query.Skip();
                continue;
            }
            prav = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("evidpopl", "prav", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis))));
            evidOm = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("evidpopl", "ico_dph", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis))));
            // A row counts as flat-rate when either consumption point, lowercased, starts with
            // "pauš", for example "Paušál" becomes "pauš". Such rows are marked in both tables and
            // never inserted.
            if (ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Left(ObvaRo.Core.Functions.Lower(stocneOm), 4), "pauš") || ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Left(ObvaRo.Core.Functions.Lower(evidOm), 4), "pauš")) { // paušál
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='paušál'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                UtilityFunctions.Functions.UpdateTable("Evidpopl", "datplatztp='paušál'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                if (!bulk) {
                    progress.EndWindow();
                    UtilityFunctions.Functions.OZT("Upozornenie", "Paušál ");
                    return ObvaRo.__Usual._NIL;
                }
                query.Skip();
                continue;
            }
            // A consumption point in Evidpopl shorter than six characters is rejected, for example
            // "12345" or an empty value.
            if (ObvaRo.RT.Functions.Len(evidOm) < 6) {
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='Odberné miesto " + SqlText(evidOm) + " v Evidpopl je nesprávne'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                UtilityFunctions.Functions.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                if (!bulk) {
                    progress.EndWindow();
                    UtilityFunctions.Functions.OZT("Upozornenie", "OM:" + evidOm + " v Evidpopl je nesprávne");
                    return ObvaRo.__Usual._NIL;
                }
                query.Skip();
                continue;
            }
            // The Evidpopl consumption point must appear at least once in OdberneMiesto of the
            // excel import; with a count of zero the row is flagged "neex. OM" like the
            // short-point case.
            excelCount = (int)UtilityFunctions.Functions.SelectPocet("bvs_excel_2023_2", "OdberneMiesto='" + SqlText(evidOm) + "'");
            if (excelCount == 0) {
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='OM:" + SqlText(evidOm) + " neexistuje v excel'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                UtilityFunctions.Functions.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                if (!bulk) {
                    progress.EndWindow();
                    UtilityFunctions.Functions.OZT("Upozornenie", "OM:" + evidOm + " neexistuje v excel");
                    return ObvaRo.__Usual._NIL;
                }
                query.Skip();
                continue;
            }
            // When the two consumption points differ, single mode stops, but bulk mode only
            // records the mismatch in BVS1 and still inserts the row using the Evidpopl point.
            if (ObvaRo.RT.Functions.__StringEquals(evidOm, stocneOm)) {
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='OM OM'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
            } else {
                UtilityFunctions.Functions.UpdateTable(tableName, "BVS1='OM " + SqlText(evidOm) + " nie je rovnaké ako " + SqlText(stocneOm) + " v " + SqlText(tableName) + "'", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis)), true);
                if (!bulk) {
                    progress.EndWindow();
                    UtilityFunctions.Functions.OZT("Upozornenie", "OM:" + evidOm + " <> " + stocneOm + " v " + tableName);
                    return ObvaRo.__Usual._NIL;
                }
            }

            // The final reading (stavdo) comes from the excel row with the same consumption point
            // and is passed on to the insert.
            stavDo = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("bvs_excel_2023_2", "stavdo", "OdberneMiesto='" + SqlText(evidOm) + "'"));

            // An empty result from InsStocneBVS rolls back through the shell window; any other
            // result commits, so each person's insert is its own transaction.
            insertResult = (string)this.InsStocneBVS((ObvaRo.__Usual)(ObvaRo.__Array)null, 1, ObvaRo.__Usual._NIL, rodcis, rodcisRef, ObvaRo.__Usual._NIL, priezvisko, prav, evidOm, 0, stavDo);
            if (ObvaRo.RT.Functions.Empty(insertResult)) {
                ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "Rollback");
            } else {
                ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "Commit");
            }
            query.Skip();
        }
        progress.EndWindow();
        query.Close();
        // Excel rows that no insert linked to a rodcis get ExcelRodcis 0 instead of null.
        UtilityFunctions.Functions.UpdateTable("BVS_EXCEL_2023_2", "ExcelRodcis=0", "excelRodcis is null", true);

        // Only the insert result of the last processed row is handed to the window reopen.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(ObvaRo.__Usual._NIL, insertResult, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, new ObvaRo.__Usual(this));
        // The final count includes rows that were flagged and skipped, not only inserted ones.
        UtilityFunctions.Functions.OZT("Stočné insert ", ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(processed)) + " - Koniec");
        if (!ObvaRo.RT.Functions.Empty(report)) {
            // When a report exists, it is written to a fixed text file and the owner of the shell
            // window is asked to open it with a write command; a run result from 1 to 32 is shown
            // as an error.
            Global.Functions.GPoslednaZostava = "c:\\tlac\\hrmtlac\\" + "BVS_Excel_2023_2.txt";
            ObvaRo.Core.Functions.MemoWrit(Global.Functions.GPoslednaZostava, report);
            command = "write " + Global.Functions.GPoslednaZostava;
            runResult = (int)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(Global.Functions.oShellOkno, "owner"), "run", command);
            if (runResult > 0 && runResult <= 32) {
                UtilityFunctions.Functions.OZT(command, "Chyba");
            }
        }
        return default(ObvaRo.__Usual);
    }

}
