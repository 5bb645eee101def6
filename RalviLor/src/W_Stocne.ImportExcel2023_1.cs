/*
 * Imports spreadsheet meter readings from bvs_excel_2023_1 into the current year's STOCNE table.
 * It handles either the one rodcis shown in the window or, when CheckBox2 on oEvidOkno is ticked,
 * every rodcis returned by EvidStmt. The single method checks the year, the table and, for bulk
 * runs, privilege, and then walks the selected STOCNE rows one at a time. Each row's outcome is
 * written into BVS1 and, for some failures, into Evidpopl.datplatztp. Rows that pass every check
 * get one UPDATE committed through oShellOkno, after which the matching spreadsheet rows are
 * marked and linked back by rodcis.
 */
using System;
using VO;
using ObvaRo;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_Stocne : VO.DataWindow
{
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual xxx_20231109_Užívateľ__4(params __Usual[] args)
    {
        __Float consumption, startReading, rate, unitPrice, amount;
        int rodcis, count, processed, excelCount, excelId;
        string selectStmt, omEvid, omStocne, tableName, updateStmt, meterReading;
        VO.SQLSelect query;
        InfOznam progress;
        bool bulk;

        // The bulk flag decides two things: which rows are selected, and whether a failed check
        // stops the run or skips to the next row.
        bulk = (bool)RT.IVarGet(Global.Functions.oEvidOkno, "CheckBox2");

        // G_ROK is converted with Val and compared with the calendar year of today. This check
        // runs before the progress window exists, so nothing needs closing.
        if (RT.Val(Global.Functions.G_ROK) != RT.Year(RT.Today()))
        {
            Util.OZT("Upozornenie", "Zápis excelu je povolený iba v aktuálnom roku");
            return this;
        }

        // unitPrice is written unchanged to jedcena1, and rate keeps four decimals.
        unitPrice = 1;
        rate = new __Float(0.8718, 0, 4);
        // The first G_FORMAT entry must equal "STOCNE" followed by G_ROK exactly, otherwise the
        // method stops.
        tableName = (string)Global.Functions.G_FORMAT[0];

        if (!RT.__StringEquals(tableName, "STOCNE" + Global.Functions.G_ROK))
        {
            Util.OZT("Upozornenie", "Zápis excelu je povolený iba pre STOCNE" + Global.Functions.G_ROK);
            return this;
        }

        // The progress window is created before the confirmation and privilege checks but is only
        // shown after them, so the returns at 45 and 54 leave it unshown.
        progress = new InfOznam(Global.Functions.oShellOkno);

        if (bulk)
        {
            if (!(bool)Util.OznamOtazka("Hromadný prevod", "Chceš naozaj?"))
            {
                return __Usual._NIL;
            }
        }

        // Users who are neither G_THINK nor logged in as supervisor (compared in lower case) can
        // still run single mode; only bulk mode is refused.
        if (!(Global.Functions.G_THINK || RT.__StringEquals(Core.Lower(Global.Functions.SQL_KOD_LOGIN), "supervisor")))
        {
            if (bulk)
            {
                Util.OZT("Oznam", "Hromadná úprava je povolená iba pre privilegovaného používateľa.");
                return __Usual._NIL;
            }
        }
        progress.Show();

        if (bulk)
        {
            // Bulk mode clears BVS1 on every table row and IdExcel1 on every spreadsheet row
            // before selecting, so a select that then fails still leaves them cleared.
            Util.UpdateTable(Global.Functions.G_FORMAT[0], "BVS1=''", "1=1", true);
            Util.UpdateTable("BVS_EXCEL_2023_1", "IdExcel1=''", "1=1", true);
        }

        if (!bulk)
        {
            selectStmt = "Select * from " + tableName + " where rodcis=" + Core.AllTrim(RT.Str(oDCRODCIS.Value));
        }
        else
        {
            selectStmt = "Select * from " + tableName + " where rodcis in (" + Global.Functions.EvidStmt + ")";
        }

        selectStmt += " order by priezvisko";

        query = new VO.SQLSelect(selectStmt, Global.Functions.oSpojenie1);
        query.Execute();

        // If the select reports an error, the progress window is closed before returning.
        if (!(bool)Util.ShowSelError_xide(false, false, query))
        {
            progress.EndWindow();
            return __Usual._NIL;
        }

        processed = 0;
        Util.debugwrite(1, "DEBUG_CELKOVÝ_VÝMER", "Užívateľ__4 ", "Počet Evidpopl:" + Core.AllTrim(RT.Str(query.RecCount)));

        // Every branch that continues calls Skip first; without it the loop would revisit the same
        // row forever.
        while (!(bool)query.EoF)
        {
            processed++;
            // Progress updates every 50 rows, so a 120-row run reports at 50 and 100 only.
            if (processed % 50 == 0)
            {
                progress.info("Stočné BVS insert", Core.AllTrim(RT.Str(processed)) + "/" + Core.AllTrim(RT.Str(query.RecCount)));
                Util.debugwrite(__Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", "Užívateľ__4", Core.AllTrim(RT.Str(processed)) + "/" + Core.AllTrim(RT.Str(query.RecCount)));
            }

            rodcis = (int)query.FIELDGET(FormSymbols._rodcis);
            omStocne = Core.AllTrim((string)query.FIELDGET(FormSymbols._om));

            // Counts rows for this rodcis across the whole table, because the later updates filter
            // by rodcis alone and would touch every copy.
            count = (int)Util.SelectPocet(Global.Functions.G_FORMAT[0], "rodcis=" + Core.AllTrim(RT.Str(rodcis)));

            if (count > 1)
            {
                if (!bulk)
                {
                    progress.EndWindow();
                    Util.OZT("Upozornenie", "Počet viet " + tableName + " pre rodcis:" + Core.AllTrim(RT.Str(rodcis)) + " je >1");
                    return __Usual._NIL;
                }
                // Each duplicate row comes back from the select, so each one is visited and marked
                // again in turn.
                Util.UpdateTable(tableName, "BVS1='Počet viet >1'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                query.Skip();
                continue;
            }

            omEvid = Core.AllTrim((string)Util.SelectValueString("evidpopl", "ico_dph", "rodcis=" + Core.AllTrim(RT.Str(rodcis))));

            // Flat rate is detected from the first four lower-case characters of either the STOCNE
            // or the Evidpopl value.
            if (RT.__StringEquals(Core.Left(Core.Lower(omStocne), 4), "pauš") || RT.__StringEquals(Core.Left(Core.Lower(omEvid), 4), "pauš"))
            {
                Util.UpdateTable(tableName, "BVS1='paušál'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                Util.UpdateTable("Evidpopl", "datplatztp='paušál'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                if (!bulk)
                {
                    progress.EndWindow();
                    Util.OZT("Upozornenie", "Paušál ");
                    return __Usual._NIL;
                }
                query.Skip();
                continue;
            }

            // A trimmed value shorter than six characters fails here, including an empty value
            // when no Evidpopl row matches.
            if (RT.Len(omEvid) < 6)
            {
                Util.UpdateTable(tableName, "BVS1='Odberné miesto " + EscapeSql(omEvid) + " v Evidpopl je nesprávne'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                Util.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                if (!bulk)
                {
                    progress.EndWindow();
                    Util.OZT("Upozornenie", "OM:" + omEvid + " v Evidpopl je nesprávne");
                    return __Usual._NIL;
                }

                query.Skip();
                continue;
            }

            excelCount = (int)Util.SelectPocet("bvs_excel_2023_1", "OdberneMiesto='" + EscapeSql(omEvid) + "'");
            if (excelCount == 0)
            {
                Util.UpdateTable(tableName, "BVS1='OM:" + EscapeSql(omEvid) + " neexistuje v excel'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                Util.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                if (!bulk)
                {
                    progress.EndWindow();
                    Util.OZT("Upozornenie", "OM:" + omEvid + " neexistuje v excel");
                    return __Usual._NIL;
                }

                query.Skip();
                continue;
            }

            // In bulk mode a mismatch is only recorded, and processing goes on using omEvid for
            // the spreadsheet lookup.
            if (RT.__StringEquals(omEvid, omStocne))
            {
                Util.UpdateTable(tableName, "BVS1='OM OM'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
            }
            else
            {
                Util.UpdateTable(tableName, "BVS1='OM " + EscapeSql(omEvid) + " nie je rovnaké ako " + EscapeSql(omStocne) + " v " + tableName + "'", "rodcis=" + Core.AllTrim(RT.Str(rodcis)), true);
                if (!bulk)
                {
                    progress.EndWindow();
                    Util.OZT("Upozornenie", "OM:" + omEvid + " <> " + omStocne + " v " + tableName);
                    return __Usual._NIL;
                }
            }

            meterReading = Core.AllTrim((string)Util.SelectValueString("bvs_excel_2023_1", "stavdo", "OdberneMiesto='" + EscapeSql(omEvid) + "'"));
            excelId = (int)Util.SelectValueNumeric("bvs_excel_2023_1", "IDExcel", "OdberneMiesto='" + EscapeSql(omEvid) + "'");

            startReading = (__Float)query.FIELDGET(FormSymbols._pocstav);
            // Consumption is Val of the spreadsheet stavdo minus pocstav; for example, "150"
            // against 120 gives 30, and 30 times the rate gives 26.154.
            consumption = (__Float)(RT.Val(meterReading) - (__Usual)startReading);

            // m3*0,8718
            amount = consumption * rate;

            // Numbers go through Str with fixed width and decimals, and any comma is replaced by a
            // dot so the SQL text gets a dot separator.
            updateStmt = "update " + tableName + " set obdobie1do='31.12.2022'";
            updateStmt += ",konstav='" + EscapeSql(Core.AllTrim(meterReading)) + "'";
            updateStmt += ",mnozstvo=" + RT.StrTran(RT.Str(consumption, 9, 1), ",", ".");
            updateStmt += ",p_dan1=" + RT.StrTran(RT.Str(amount, 14, 4), ",", ".");
            updateStmt += ",obdobie2od='01.01.2023'";
            updateStmt += ",obdobie2do='30.06.2023'";
            // Both pocstav1 and konstav1 receive the same reading, so the second period opens and
            // closes at it.
            updateStmt += ",pocstav1='" + EscapeSql(Core.AllTrim(meterReading)) + "'";
            updateStmt += ",konstav1='" + EscapeSql(Core.AllTrim(meterReading)) + "'";
            updateStmt += ",jedcena1=" + RT.StrTran(RT.Str(unitPrice, 11, 4), ",", ".");
            // ' OK' is appended to whatever BVS1 already holds, such as 'OM OM' or a mismatch
            // note.
            updateStmt += ",BVS1=RTrim(ltrim(BVS1))+' OK'";
            // zvyspok stores the spreadsheet IDExcel, which links the row back to the spreadsheet.
            updateStmt += ",zvyspok=" + Core.AllTrim(RT.Str(excelId));
            updateStmt += ",pokuty=0";
            updateStmt += " where  rodcis=" + Core.AllTrim(RT.Str(rodcis));

            // A failed update rolls back only this statement; the spreadsheet row is then left
            // unmarked and unlinked.
            if (!(bool)RT.Send(Global.Functions.oShellOkno, "StmtExec", updateStmt))
            {
                RT.Send(Global.Functions.oShellOkno, "Rollback");
                query.Skip();
                continue;
            }
            else
            {
                // The spreadsheet marks below run only after the commit succeeds.
                RT.Send(Global.Functions.oShellOkno, "Commit");
            }

            // Both updates filter on OdberneMiesto, so every spreadsheet row sharing that value is
            // marked and linked.
            Util.UpdateTable("BVS_EXCEL_2023_1", "IdExcel1='OK'", "OdberneMiesto='" + EscapeSql(omEvid) + "'", true);
            Util.UpdateTable("BVS_EXCEL_2023_1", "ExcelRodcis=" + Core.AllTrim(RT.Str(rodcis)), "OdberneMiesto='" + EscapeSql(omEvid) + "'", true);

            query.Skip();
        }

        progress.EndWindow();

        query.Close();

        // Spreadsheet rows never linked to a rodcis get 0 instead of null.
        Util.UpdateTable("BVS_EXCEL_2023_1", "ExcelRodcis=0", "excelRodcis is null", true);

        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, "", __Usual._NIL, __Usual._NIL, __Usual._NIL, this);

        // processed counts every visited row, including skipped ones, so the total is not the
        // number of successful updates.
        Util.OZT("Stočné insert ", Core.AllTrim(RT.Str(processed)) + " - Koniec");
        return __Usual._NIL;
    }

}
