/*
 * Builds plain-text reports from rows of an imported Excel table and opens them in an external
 * program. Užívateľ__3 finds the record key for the current form value, reads that key's rows from
 * a year-specific table and lists them with computed consumption. Užívateľ__4 first checks the
 * year and the active format. It then either runs Užívateľ__4_IbaJeden for the current record and
 * shows its text, or loops over every record in EvidStmt, calling the same helper with a progress
 * window and optional prompts. The helper hands its text back through the third element of the
 * parameter array, which is passed by reference.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using VO;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static UtilityFunctions.Functions;
using static Global.Functions;

public partial class W_Stocne : DataWindow
{
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__3(params __Usual[] args)
    {
        int evidpopl, result, im, nCount;
        string cSpam = "", cOdberneMiesto = "", cZakaznik = "", cParam = "", cAdresa2 = "", cMesto = "", cOd = "", cDo = "", cVodomer = "", cFiles = "";
        string cBVS1, cRodcis1, cmuster, cDovodOdpocOD, cDovodOdpocDO, cStavOd, cStavDo;
        SQLSelect oSQL1;

        // The numeric value of oDCRODCIS serves as the rodcis filter for every lookup below.
        evidpopl = (int)oDCRODCIS.Value;

        cBVS1 = AllTrim((string)SelectValueString("evidpopl", "ico_dph", "rodcis=" + AllTrim(Str(evidpopl))));
        // An empty or too-short result (fewer than six characters) stops here with a warning,
        // before the Excel table is queried.
        if (Len(cBVS1) < 6)
        {
            OZT("Upozornenie", "Odberné miesto " + cBVS1 + " je nesprávne alebo neexistuje v Evidpopl");
            return __Usual._NIL;
        }
        // Two tmst lookups for the same rodcis, with rodcis1 set to 1 and 2; they appear only in
        // the report's first line.
        cRodcis1 = (string)SelectValueString("stocne" + G_ROK, "tmst", "rodcis=" + AllTrim(Str(evidpopl)) + " and rodcis1=1");
        cmuster = (string)SelectValueString("stocne" + G_ROK, "tmst", "rodcis=" + AllTrim(Str(evidpopl)) + " and rodcis1=2");

        cSpam = "tmst=" + cRodcis1 + "   " + cmuster + "\r\n" + "\r\n";
        // Only 2024 and 2023 map to a table, and any other year ends with an error message. Single
        // quotes are doubled so the value stays inside the SQL literal.
        if (G_ROK == "2024")
        {
            cParam = "select datumodpoctuod as OD,datumodpoctudo as DO,* from BVS_EXCEL_2024_1 where OdberneMiesto='" + cBVS1.Replace("'", "''") + "'";
        }
        else if (G_ROK == "2023")
        {
            cParam = "select datumodpoctuod as OD,datumodpoctudo as DO,* from BVS_EXCEL_2023_2 where OdberneMiesto='" + cBVS1.Replace("'", "''") + "'";
        }
        else
        {
            OZT("Chyba", "Nezaradený rok " + G_ROK);
            return __Usual._NIL;
        }
        cParam += " order by idexcel";

        oSQL1 = new SQLSelect(cParam, oSpojenie1);
        oSQL1.Execute();
        // When ShowSelError_xide reports a failed query, the method returns NIL without building a
        // report.
        if (!(bool)ShowSelError_xide(false, false, oSQL1))
        {
            return __Usual._NIL;
        }
        // EoF and BoF both true means the query returned no rows.
        if ((bool)oSQL1.EoF && (bool)oSQL1.BoF)
        {
            OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        nCount = 0;
        while (!(bool)oSQL1.EoF)
        {
            nCount++;
            im = (int)oSQL1.FIELDGET(FormSymbols._idexcel);
            cOdberneMiesto = (string)oSQL1.FIELDGET(FormSymbols._odbernemiesto);
            cZakaznik = AllTrim((string)oSQL1.FIELDGET(FormSymbols._zakaznik));
            cAdresa2 = AllTrim((string)oSQL1.FIELDGET(FormSymbols._ulicaom)) + " " + AllTrim((string)oSQL1.FIELDGET(FormSymbols._cislodomu));
            cMesto = (string)oSQL1.FIELDGET(FormSymbols._mestoom);
            cVodomer = (string)oSQL1.FIELDGET(FormSymbols._vodomer);
            cOd = AllTrim((string)oSQL1.FIELDGET(FormSymbols._od));
            cDo = AllTrim((string)oSQL1.FIELDGET(FormSymbols._do));
            cStavOd = AllTrim((string)oSQL1.FIELDGET(FormSymbols._stavod));
            cStavDo = AllTrim((string)oSQL1.FIELDGET(FormSymbols._stavdo));
            cDovodOdpocOD = AllTrim((string)oSQL1.FIELDGET(FormSymbols._dovododpoctuodpopis));
            cDovodOdpocDO = AllTrim((string)oSQL1.FIELDGET(FormSymbols._dovododpoctudopopis));

            // The customer and address header is taken from the first row only; later rows add
            // just their reading details.
            if (nCount == 1)
            {
                cSpam += "OdberneMiesto:" + cOdberneMiesto + " Zakaznik:" + cZakaznik + " Ulica:" + cAdresa2 + " Mesto:" + cMesto + "\r\n" + "\r\n";
            }
            cSpam += "IDexcel:" + Str(im, 5, 0) + "\r\n";

            cSpam += "Vodomer:" + cVodomer + " DatumOdpoctuOd:" + cOd + "  DatumOdpoctuDo: " + cDo + "\r\n";
            // Consumption is end reading minus start reading, e.g. StavOd "120" and StavDo "135"
            // give "15".
            cSpam += "StavOd:" + cStavOd + " StavDo:" + cStavDo + " Spotreba:" + AllTrim(Str(Val(cStavDo) - Val(cStavOd))) + "\r\n";
            cSpam += "DovodOdpoctuOdPopis:" + cDovodOdpocOD + "DovodOdpoctuDoPopis:" + cDovodOdpocDO;
            cSpam += "\r\n" + "\r\n";

            oSQL1.Skip();
        }
        oSQL1.Close();

        // An existing report is erased first; if the erase fails, the error is reported but
        // MemoWrit still runs.
        cFiles = "c:\\tlac\\hrmtlac\\BVS1_uzivatel3.txt";
        if (File(cFiles))
        {
            if (!FErase(cFiles))
            {
                OZT("Chyba erase");
            }
        }
        MemoWrit(cFiles, cSpam);
        cFiles = "notepad " + cFiles;
        // A return value from 1 to 32 is treated as failure; 0 and values above 32 are not.
        result = (int)Send(IVarGet(oShellOkno, "owner"), "run", cFiles);
        if (result > 0 && result <= 32)
        {
            OZT(cFiles, "Chyba");
        }

        return this;
    }

    [ClipperCallingConvention(new string[] { "pIbaKontrola" })]
    public virtual __Usual Užívateľ__4(params __Usual[] args)
    {
        // pIbaKontrola is an optional first argument; NIL becomes false just below.
        __Usual pIbaKontrola = (args != null && args.Length >= 1) ? args[0] : __Usual._NIL;
        string cSpam, cSpamJeden = "", cSpam1, cExcelSubor, im = "";
        int result, nPos;
        SQLSelect oSQL2;
        bool lMsg;
        bool lIbaAnalyza = false;
        __Usual[] aParam;

        if (IsNil(pIbaKontrola))
        {
            pIbaKontrola = false;
        }
        cSpam = DToC(Today()) + "  " + Time() + "\r\n" + "\r\n";

        // The current year is required, e.g. with G_ROK "2023" while today is in 2024, the method
        // stops.
        if (Val(G_ROK) != Year(Today()))
        {
            OZT("Upozornenie", "Zápis excelu je povolený iba v aktuálnom roku");
            return this;
        }
        if (G_FORMAT[0] != "STOCNE" + G_ROK)
        {
            OZT("Upozornenie", "Zápis excelu je povolený iba pre STOCNE" + G_ROK);
            return this;
        }

        // CheckBox2 chooses the mode: unchecked processes only the current record, checked runs
        // the bulk loop.
        lIbaAnalyza = (bool)IVarGet(oEvidOkno, "CheckBox2");
        cSpam += "Užívateľ__4 " + (!lIbaAnalyza ? "iba " + oDCRODCIS.TextValue + " nasleduje Užívateľ__4_IbaJeden" : "Hromadná") + "\r\n" + "\r\n";
        debugwrite(1, "DEBUG_CELKOVÝ_VÝMER", "Užívateľ__4 ", !lIbaAnalyza ? "iba " + oDCRODCIS.TextValue + " nasleduje Užívateľ__4_IbaJeden" : "Hromadná");

        if ((bool)IVarGet(oEvidOkno, "CheckBox2"))
        {
            lIbaAnalyza = true;
        }
        else
        {
            lIbaAnalyza = false;
            // The third element wraps cSpamJeden by reference, so the helper's text is read back
            // from aParam[2] after the call.
            aParam = new __Usual[] { AllTrim(Str(oDCRODCIS.Value)), lIbaAnalyza, new __Usual(cSpamJeden, true), pIbaKontrola };
            this.Užívateľ__4_IbaJeden(aParam);
            cSpamJeden = (string)aParam[2];
            if (!Empty(cSpamJeden))
            {
                // The fixed report file is written and opened only when the helper returned
                // non-empty text, prefixed with the date and time header.
                GPoslednaZostava = "c:\\tlac\\hrmtlac\\BVS_Excel_2024_1.txt";
                MemoWrit(GPoslednaZostava, cSpam + cSpamJeden);
                cExcelSubor = "write " + GPoslednaZostava;
                result = (int)Send(IVarGet(oShellOkno, "owner"), "run", cExcelSubor);
                if (result > 0 && result <= 32)
                {
                    OZT(cExcelSubor, "Chyba");
                }
            }

            return this;
        }

        // The prompt title differs between check mode and transfer mode; declining returns NIL.
        if ((bool)pIbaKontrola)
        {
            if (!(bool)OznamOtazka("Hromadná kontrola", "Chceš naozaj?"))
            {
                return __Usual._NIL;
            }
        }
        else
        {
            if (!(bool)OznamOtazka("Hromadný prevod", "Chceš naozaj?"))
            {
                return __Usual._NIL;
            }
        }
        // This permission test applies only in transfer mode. It passes if G_THINK is true or the
        // login matches case-insensitively.
        if (!G_THINK && Lower(SQL_KOD_LOGIN) != "spravca01" && !(bool)pIbaKontrola)
        {
            OZT("Oznam", "Hromadná úprava je povolená iba pre privilegovaného používateľa.");
            return __Usual._NIL;
        }

        // In transfer mode, IdExcel1 is cleared on every row of BVS_EXCEL_2024_1 and BVS1/Obdobie
        // are reset on every row of the format table before any record is processed.
        if (!(bool)pIbaKontrola)
        {
            UpdateTable("BVS_EXCEL_2024_1", "IdExcel1=''", "1=1", true);
            UpdateTable(G_FORMAT[0], "BVS1='x',Obdobie=''", "1=1", true);
        }

        lMsg = true;

        // EvidStmt supplies the contents of the IN list, and records are visited in rodcis order.
        cSpam1 = "Select * from evidpopl where rodcis  IN (" + EvidStmt + ")";

        cSpam1 += " order by rodcis";

        oSQL2 = new SQLSelect(cSpam1, oSpojenie1);
        oSQL2.Execute();
        if (!(bool)ShowSelError_xide(false, false, oSQL2))
        {
            return __Usual._NIL;
        }

        nPos = 0;
        while (!(bool)oSQL2.EoF)
        {
            nPos++;
            // Cancellation is checked before each record; the loop then hides the progress window
            // and stops.
            if ((bool)Send(GOLEAutoObjectFenrevia, "CAVO_TaskProgressWindow_Canceled"))
            {
                Send(GOLEAutoObjectFenrevia, "CAVO_TaskProgressWindow_Hide");
                break;
            }
            Send(GOLEAutoObjectFenrevia, "CAVO_TaskProgressWindow_Show", "Užívateľ__4", Str(nPos) + " / " + Str(oSQL2.RecCount), true);
            im = AllTrim(Str(oSQL2.FIELDGET(FormSymbols._rodcis)));
            // cSpamJeden is reset for each record so that one record's messages are not carried
            // into the next.
            cSpamJeden = "";
            aParam = new __Usual[] { im, lIbaAnalyza, new __Usual(cSpamJeden, true), pIbaKontrola };
            this.Užívateľ__4_IbaJeden(aParam);
            cSpamJeden = (string)aParam[2];
            // While lMsg is true, non-empty text prompts the user. Answering no leads to a second
            // question: yes turns prompts off, no ends the loop.
            if (!Empty(cSpamJeden) && lMsg)
            {
                if ((bool)OznamOtazka(im + " Chceš pokračovať?", cSpamJeden))
                {
                    lMsg = true;
                }
                else
                {
                    if ((bool)OznamOtazka(im, " Chceš pokračovať bez oznamu?"))
                    {
                        lMsg = false;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            oSQL2.Skip();
        }
        // Hide is called after the loop as well, including after a cancel that already hid the
        // window.
        Send(GOLEAutoObjectFenrevia, "CAVO_TaskProgressWindow_Hide");
        oSQL2.Close();

        OZT("Užívateľ__4", "KONIEC nasleduje ReOpenPoplatokOkno");
        // im holds the last key processed, or "" if the query returned no rows.
        SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, im, __Usual._NIL, __Usual._NIL, this);

        return this;
    }
}
