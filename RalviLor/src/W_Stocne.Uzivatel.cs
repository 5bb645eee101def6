public partial class W_Stocne : VO.DataWindow
{
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual Užívateľ__5(params ObvaRo.__Usual[] x)
    {
        // Passes true to Užívateľ__4, then returns this window wrapped as a usual value instead of
        // NIL.
        this.Užívateľ__4(true);
        return new ObvaRo.__Usual(this);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual Užívateľ__7(params ObvaRo.__Usual[] x)
    {
        // Hands the current value of the oDCRODCIS control to PoplZmenaVlastnika, then returns
        // NIL.
        this.PoplZmenaVlastnika(oDCRODCIS.Value);
        return ObvaRo.__Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual xxx_20231109_Užívateľ__3(params ObvaRo.__Usual[] x)
    {
        int k, pocet, pocet1, idexcel, nRet;
        string s, cSelect, cPath, cItem, cSubor;
        string odbernemiesto, zakaznik, ulicaom, mestoom, vodomer, cisloparcely;
        string d1, d2, od1, do1, odomcinnost, domcinnost, idexcel1, idexcel2;
        VO.SQLSelect oData1;

        int rodcis = (int)this.oDCRODCIS.Value;
        string PriezviskoNazov = (string)this.SurnameEdit.Value;
        ObvaRo.__Date datdo = (ObvaRo.__Date)this.oDCObdobie1Od.Value;

        string cMiesto = "";

        //----------------NAPLNIT POLIA A ZAKLADNE UDAJE----------------
        cMiesto = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("evidpopl", "ico_dph", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(rodcis))));
        //----------------NAPLNIT POLIA A ZAKLADNE UDAJE---------------
        //Kontrola, ci je odberne miesto spravne
        if (ObvaRo.RT.Functions.Len(cMiesto) < 6)
        {
            // A trimmed value shorter than six characters, including an empty one, stops the
            // method here before any query runs.
            UtilityFunctions.Functions.OZT("Upozornenie", "Odberné miesto " + cMiesto + " je nesprávne alebo neexistuje v Evidpopl");
            return ObvaRo.__Usual._NIL;
        }

        // The table name is the prefix, the current G_ROK value and the suffix _1, so the query
        // follows the global year setting.
        cPath = "BVS_EXCEL_" + Global.Functions.G_ROK + "_1";
        // Single quotes in the place value are doubled so it stays one SQL string literal; the
        // CONVERT style 104 columns are aliased OD and DO and read back later through _od and _do.
        cSelect = "select CONVERT(char(10),datumodpoctuod,104) as OD,CONVERT(char(10),datumodpoctudo,104) as DO,* from " + cPath + " where OdberneMiesto='" + cMiesto.Replace("'", "''") + "'";
        cSelect = cSelect + " order by idexcel";
        oData1 = new VO.SQLSelect(cSelect, new ObvaRo.__Usual(Global.Functions.oSpojenie1));
        oData1.Execute();

        // When ShowSelError_xide returns false, the method ends without building any text.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new ObvaRo.__Usual((object)oData1))) { return ObvaRo.__Usual._NIL; }
        // EoF and BoF both true means the select returned no rows at all.
        if ((bool)oData1.EoF && (bool)oData1.BoF)
        {
            UtilityFunctions.Functions.OZT("Oznam", "Prázdny výber");
            return ObvaRo.__Usual._NIL;
        }

        k = 0;
        pocet = 0;
        s = "";
        // pocet1 takes the row count of the result, and pocet counts the rows formatted below.
        pocet1 = (int)oData1.RecCount;

        // Only the current row, the first one in idexcel order, is read and formatted; no move to
        // later rows happens here.
        if (!(bool)oData1.EoF)
        {
            idexcel = (int)oData1.FIELDGET(FormSymbols._idexcel);
            pocet = pocet + 1;
            odbernemiesto = (string)oData1.FIELDGET(FormSymbols._odbernemiesto);
            zakaznik = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._zakaznik));
            ulicaom = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._ulicaom)) + " " + ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._cislodomu));
            mestoom = (string)oData1.FIELDGET(FormSymbols._mestoom);
            vodomer = (string)oData1.FIELDGET(FormSymbols._vodomer);
            cisloparcely = (string)oData1.FIELDGET(FormSymbols._cisloparcely);
            d1 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._od));
            d2 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._do));
            od1 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._stavod));
            do1 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._stavdo));
            odomcinnost = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._dovododpoctuodpopis));
            domcinnost = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._dovododpoctudopopis));
            idexcel1 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._idexcel1));
            idexcel2 = ObvaRo.Core.Functions.AllTrim((string)oData1.FIELDGET(FormSymbols._idexcel2));

            // Str with width 5 and no decimals right-aligns the id, so 42 becomes three spaces
            // followed by 42.
            s = s + "ID:" + ObvaRo.RT.Functions.Str(idexcel, 5, 0) + "\r\n";
            s = s + "OdberneMiesto:" + odbernemiesto + "\r\n";
            s = s + "Zakaznik:" + zakaznik + "\r\n";
            s = s + "Ulica:" + ulicaom + "\r\n";
            s = s + "Mesto:" + mestoom + "\r\n";
            s = s + "Vodomer:" + vodomer + "\r\n";
            s = s + "Číslo parcely:" + cisloparcely + "\r\n";
            s = s + "DatumOdpoctuOd:" + d1 + "  DatumOdpoctuDo: " + d2 + "\r\n";
            s = s + "StavOd:" + od1 + " StavDo:" + do1 + " Spotreba:" + do1 + "\r\n";
            s = s + "DovodOdpoctuOdPopis:" + odomcinnost + "\r\n";
            s = s + "idexcel1:" + idexcel1 + "\r\n";
            s = s + "\r\n";
        }
        // The output file is deleted first so MemoWrit writes only this run's text; a failed
        // delete shows a message but the write still goes ahead.
        cSubor = "c:\\tlac\\hrmtlac\\BVS1_uzivatel3.txt";
        if (ObvaRo.Core.Functions.File(cSubor))
        {
            if (!ObvaRo.Core.Functions.FErase(cSubor))
            {
                UtilityFunctions.Functions.OZT("Chyba erase");
            }
        }
        ObvaRo.Core.Functions.MemoWrit(cSubor, s);

        // spustenie textecu z OA
        cPath = cSubor;
        cItem = "notepad " + cPath;
        // Sends a run message with the notepad command line to the owner of oShellOkno; the
        // returned number is kept to check for failure.
        nRet = (int)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(Global.Functions.oShellOkno, "owner"), "run", cItem);
        // A result from 1 to 32 is reported as an error with the command text, while zero and
        // values above 32 pass silently.
        if (nRet > 0 && nRet <= 32)
        {
            UtilityFunctions.Functions.OZT(cItem, "Chyba");
        }
        return ObvaRo.__Usual._NIL;
    }
}
