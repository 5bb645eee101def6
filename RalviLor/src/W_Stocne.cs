public partial class W_Stocne : VO.DataWindow
{
    /// <summary>
    /// Copies the current record's fields into the form's controls. An explicit server argument
    /// wins. When it is omitted or NIL, the server of the browser in oAktBrowser is used, so
    /// oAktBrowser must be set before a call without arguments. Text fields are cast to string and
    /// trimmed with AllTrim, so each of those fields must hold a string; other fields are assigned
    /// as they come.
    /// </summary>
    public virtual ObvaRo.__Usual NaplnSto(params ObvaRo.__Usual[] args)
    {
        // Only the first argument is read; a null or empty args array gives NIL.
        ObvaRo.__Usual pServer = args != null && args.Length >= 1 ? args[0] : ObvaRo.__Usual._NIL;

        if (ObvaRo.RT.Functions.IsNil(pServer))
        {
            pServer = ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server");
        }
        object server = ObvaRo.__Usual.ToObject(pServer);

        oDCRODCIS.Value = ObvaRo.RT.Functions.IVarGet(server, "rodcis");
        oDCdico.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "dico"));
        SurnameEdit.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "priezvisko"));
        oDCKS.Value = ObvaRo.RT.Functions.IVarGet(server, "ks");
        // The prav check box is set from an inexact comparison of the field with the text ".T.",
        // not from a logical value.
        oDCPrav.Value = ObvaRo.__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(server, "prav"), ".T.");

        oDCrodcis1.Value = ObvaRo.RT.Functions.IVarGet(server, "rodcis1");
        oDCDATVYST.Value = ObvaRo.RT.Functions.IVarGet(server, "datvyst");
        oDCsplatnost.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "splatnost"));

        oDCobdobie.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie"));
        oDCobdobie1.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie1"));
        oDCObdobie1Od.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie1Od"));
        oDCObdobie1Do.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie1Do"));
        oDCpocstav.Value = ObvaRo.RT.Functions.IVarGet(server, "pocstav");
        oDCmnozstvo.Value = ObvaRo.RT.Functions.IVarGet(server, "mnozstvo");
        oDCjedcena.Value = ObvaRo.RT.Functions.IVarGet(server, "jedcena");
        oDCkonstav.Value = ObvaRo.RT.Functions.IVarGet(server, "konstav");
        oDCP_DAN1.Value = ObvaRo.RT.Functions.IVarGet(server, "p_dan1");
        oDCObdobie2Od.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie2Od"));
        oDCObdobie2Do.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie2Do"));
        oDCpocstav1.Value = ObvaRo.RT.Functions.IVarGet(server, "pocstav1");
        oDCmnozstvo1.Value = ObvaRo.RT.Functions.IVarGet(server, "mnozstvo1");
        oDCjedcena1.Value = ObvaRo.RT.Functions.IVarGet(server, "jedcena1");
        oDCkonstav1.Value = ObvaRo.RT.Functions.IVarGet(server, "konstav1");
        oDCP_DAN2.Value = ObvaRo.RT.Functions.IVarGet(server, "p_dan2");
        oDCObdobie3Od.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie3Od"));
        oDCObdobie3Do.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "obdobie3Do"));
        oDCpocstav2.Value = ObvaRo.RT.Functions.IVarGet(server, "pocstav2");
        oDCmnozstvo2.Value = ObvaRo.RT.Functions.IVarGet(server, "mnozstvo2");
        oDCjedcena2.Value = ObvaRo.RT.Functions.IVarGet(server, "jedcena2");
        oDCkonstav2.Value = ObvaRo.RT.Functions.IVarGet(server, "konstav2");
        oDCP_DAN3.Value = ObvaRo.RT.Functions.IVarGet(server, "p_dan3");
        oDCP_DAN.Value = ObvaRo.RT.Functions.IVarGet(server, "p_dan");
        oDCuhrp_dan.Value = ObvaRo.RT.Functions.IVarGet(server, "uhrp_dan");
        oDCzvysp_dan.Value = ObvaRo.RT.Functions.IVarGet(server, "zvysp_dan");
        oDCPokuty.Value = ObvaRo.RT.Functions.IVarGet(server, "pokuty");
        oDCuhrpok.Value = ObvaRo.RT.Functions.IVarGet(server, "uhrpok");
        oDCzvyspok.Value = ObvaRo.RT.Functions.IVarGet(server, "zvyspok");
        oDCspolu.Value = ObvaRo.RT.Functions.IVarGet(server, "spolu");
        oDCPOZN.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "POZN"));
        // BVS1 and OM are read only when G_ROK, converted with Val, is 2019 or more. For earlier
        // years these two controls keep their previous contents, and the server is never asked for
        // those fields.
        if (ObvaRo.RT.Functions.Val(Global.Functions.G_ROK) >= 2019)
        {
            oDCBVS1.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "BVS1"));
            oDCOM.Value = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(server, "OM"));
        }
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// Saves and closes. The window in oHodinyOkno shows the server's Name while UpdSto runs and is
    /// hidden afterwards. BolaZmena is cleared before EndWindow, and the listing is then reopened
    /// through SP4_ReOpenPoplatokOkno on the record number read at the start.
    /// </summary>
    public override ObvaRo.__Usual OK(params ObvaRo.__Usual[] args)
    {
        object server = ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"));
        // The record number is taken before anything else so the reopen call after EndWindow can
        // return to the same record.
        ObvaRo.__Usual n_Recno = ObvaRo.RT.Functions.IVarGet(server, "RECNO");

        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oHodinyOkno), "Info", "OK", ObvaRo.RT.Functions.IVarGet(server, "Name"));
        UpdSto();
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oHodinyOkno), "hide");
        BolaZmena = false;

        EndWindow();
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(n_Recno, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, new ObvaRo.__Usual(oAktBrowser));
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// Leaves without saving. When BolaZmena is set, the user must confirm: Yes sends Rollback to
    /// the owner and continues, No returns at once and leaves the window open. After that, as in
    /// OK, the window closes and the listing reopens on the record number read first.
    /// </summary>
    public virtual ObvaRo.__Usual Opustiť(params ObvaRo.__Usual[] args)
    {
        ObvaRo.__Usual n_Recno = ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO");
        if (BolaZmena)
        {
            VO.TextBox varochr = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            varochr.Type = VO.TextBox.BOXICONQUESTIONMARK + VO.TextBox.BUTTONYESNO;
            if (varochr.Show() == VO.TextBox.BOXREPLYYES)
            {
                ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
            }
            else
            {
                return ObvaRo.__Usual._NIL;
            }
        }
        EndWindow(true);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(n_Recno, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, new ObvaRo.__Usual(oAktBrowser));
        return ObvaRo.__Usual._NIL;
    }

    // Spustenie
    public override ObvaRo.__Usual PostInit(params ObvaRo.__Usual[] args)
    {
        // Only the fourth argument is used, and it carries the browser object. Without it the
        // window keeps a standard browse style with the update menu. With it the window gets a
        // grey background, form view and the payment menu, and stores the browser in oAktBrowser
        // before NaplnSto runs, because NaplnSto finds its server through oAktBrowser.
        ObvaRo.__Usual uExtra = args != null && args.Length >= 4 ? args[3] : ObvaRo.__Usual._NIL;

        if (ObvaRo.RT.Functions.IsNil(uExtra))
        {
            ObvaRo.RT.Functions.Send(Browser, "SetStandardStyle", 0);
            this.Menu = new ObvaRo.__Usual(new Z_UPDATEMENU());
        }
        else
        {
            this.Background = new ObvaRo.__Usual(new VO.Brush(new ObvaRo.__Usual(new VO.Color(190, 190, 190))));
            oAktBrowser = ObvaRo.__Usual.ToObject(uExtra);
            this.ViewAs(ObvaRo.RT.Functions.String2Symbol("FORMVIEW"));
            this.Menu = new ObvaRo.__Usual(new PaymentMenu());
            this.Caption = "[Stočné-oprava]";
            NaplnSto();
        }
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// Recomputes the tax from three period rows: each row's amount is quantity times unit price,
    /// and the total is their sum rounded by EuroOdsekni. When BezZapisu is NIL, the results and
    /// the end readings are written into the controls and the P_DAN control's value is returned.
    /// Any other argument only returns the rounded total and leaves the form unchanged. For
    /// example, quantities 10, 0 and 5 at prices 1.2, 0 and 2 give 12 + 0 + 10 = 22 before
    /// rounding.
    /// </summary>
    public virtual ObvaRo.__Usual PrepocetDane(params ObvaRo.__Usual[] args)
    {
        ObvaRo.__Usual BezZapisu = args != null && args.Length >= 1 ? args[0] : ObvaRo.__Usual._NIL;

        ObvaRo.__Float nP_DAN1 = (ObvaRo.__Float)(oDCmnozstvo.Value * oDCjedcena.Value);
        ObvaRo.__Float nP_DAN2 = (ObvaRo.__Float)(oDCmnozstvo1.Value * oDCjedcena1.Value);
        ObvaRo.__Float nP_DAN3 = (ObvaRo.__Float)(oDCmnozstvo2.Value * oDCjedcena2.Value);
        ObvaRo.__Float nP_DAN = (ObvaRo.__Float)UtilityFunctions.Functions.EuroOdsekni(nP_DAN1 + nP_DAN2 + nP_DAN3);
        // The remainder is the rounded total minus the uhrp_dan control's value, e.g. 22 - 15 = 7;
        // the same number goes to both zvysp_dan and spolu below.
        ObvaRo.__Float nP_uhrp_dan = (ObvaRo.__Float)((ObvaRo.__Usual)nP_DAN - oDCuhrp_dan.Value);
        ObvaRo.__Float nP_zvysp_dan = nP_uhrp_dan;
        if (ObvaRo.RT.Functions.IsNil(BezZapisu))
        {
            oDCP_DAN.Value = nP_DAN;
            oDCzvysp_dan.Value = nP_uhrp_dan;
            oDCspolu.Value = nP_zvysp_dan;

            oDCP_DAN1.Value = nP_DAN1;
            oDCP_DAN2.Value = nP_DAN2;
            oDCP_DAN3.Value = nP_DAN3;
            // Each end reading is the start reading plus the quantity, e.g. 100 + 10 = 110.
            oDCkonstav.Value = oDCpocstav.Value + oDCmnozstvo.Value;
            oDCkonstav1.Value = oDCpocstav1.Value + oDCmnozstvo1.Value;
            oDCkonstav2.Value = oDCpocstav2.Value + oDCmnozstvo2.Value;

            return oDCP_DAN.Value;
        }
        else
        {
            return nP_DAN;
        }
    }

    /// <summary>
    /// Inserts one row into the table named by G_FORMAT[0] and records it with P_Zurnal. Only
    /// positions 3, 6, 7, 8 and 10 of args are read; missing ones become NIL. On success it returns
    /// the timestamp from ZistiTimeStamp, which is also the row's first value and the journal key.
    /// It returns "" for an unusable record number, an empty timestamp or a failed statement.
    /// </summary>
    public virtual ObvaRo.__Usual InsStocneBVS(params ObvaRo.__Usual[] args)
    {
        int argCount = args != null ? args.Length : 0;
        ObvaRo.__Usual prodcis = argCount > 3 ? args[3] : ObvaRo.__Usual._NIL;
        ObvaRo.__Usual ppriezvisko = argCount > 6 ? args[6] : ObvaRo.__Usual._NIL;
        ObvaRo.__Usual pprav = argCount > 7 ? args[7] : ObvaRo.__Usual._NIL;
        ObvaRo.__Usual pOM = argCount > 8 ? args[8] : ObvaRo.__Usual._NIL;
        ObvaRo.__Usual pPoslednyStavDo_excel = argCount > 10 ? args[10] : ObvaRo.__Usual._NIL;

        string cQry = "";
        ObvaRo.__Usual dZoznamOd = UtilityFunctions.Functions.ZistiTimeStamp();
        // The table for the lookups is "stocne" followed by the text of G_ROK.
        string NazovPola = "stocne" + Global.Functions.G_ROK;

        // The record number goes into SQL text without quotes, so it must parse as a plain number;
        // input such as "12a" or an empty string returns "" before any query runs.
        string cRodcis = NumericLiteral(ObvaRo.RT.Functions.AsString(prodcis));
        if (cRodcis == null)
        {
            return "";
        }

        // Takes the highest rodcis1 already stored for this record number. When no row exists the
        // value stays 0; otherwise the next value is used, e.g. 41 becomes 42.
        int nStavBVS = (int)UtilityFunctions.Functions.SelectValueNumeric(NazovPola, "Max(rodcis1) as maxrodcis1", (ObvaRo.__Usual)("Rodcis=" + cRodcis));
        int nPocetBVS = (int)UtilityFunctions.Functions.SelectValueNumeric(NazovPola, "Count(*) as pocetbvs", (ObvaRo.__Usual)("Rodcis=" + cRodcis));
        if (nPocetBVS != 0)
        {
            nStavBVS++;
        }

        // This check comes after the two lookups, so an empty timestamp still costs those queries
        // but prevents the insert and the journal entry.
        if (ObvaRo.RT.Functions.Len(dZoznamOd) == 0)
        {
            return "";
        }

        string DPrijateKuryra = "01.07.2023";
        string DOdoslaneKuryrom = "12.10.2023";
        int nPocStav = 222;
        int nMnozstvo = 1111;
        string cBvs = "";
        string cOm = "";

        // The amount is derived from the last reading from the spreadsheet row minus the start
        // reading, times the coefficient, then rounded by EuroOdsekni. For example, a last reading of
        // 100 gives 100 - (-555) = 655, times 1 gives 655.
        ObvaRo.__Float nPoslednyStav = (ObvaRo.__Float)pPoslednyStavDo_excel;
        ObvaRo.__Float nPociatok = (ObvaRo.__Float)(-555);
        ObvaRo.__Float nRozdiel = nPoslednyStav - nPociatok;
        ObvaRo.__Float nKoeficient = (ObvaRo.__Float)1;
        ObvaRo.__Float nSuma = nRozdiel * nKoeficient;
        ObvaRo.__Float nP_DAN = (ObvaRo.__Float)UtilityFunctions.Functions.EuroOdsekni(nSuma);

        // Values are listed without column names, so their order must match the target table's
        // columns exactly; adding, dropping or moving one value shifts every later column.
        cQry = (string)((ObvaRo.__Usual)"insert into " + Global.Functions.G_FORMAT[0] + (ObvaRo.__Usual)" Values (");
        cQry = (string)((ObvaRo.__Usual)cQry + ((ObvaRo.__Usual)"'" + dZoznamOd + (ObvaRo.__Usual)"',"));
        cQry += cRodcis + ",' ','";
        // Surname, prav and OM pass through EscapeSql so an apostrophe does not end the literal,
        // e.g. O'Neil is written as O''Neil.
        cQry += EscapeSql(ObvaRo.Core.Functions.AllTrim((string)ppriezvisko)) + "','";
        cQry += Global.Functions.G_KSYMBOL + "','";
        cQry += EscapeSql(ObvaRo.RT.Functions.AsString(pprav)) + "'," + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nStavBVS));
        cQry += ",'','" + ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today()) + "','10.12.2023 '";
        // Str can produce a comma as the decimal separator; StrTran turns it into a point so the
        // SQL sees a number, e.g. "655,00" becomes "655.00".
        cQry += "," + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRozdiel)), ",", ".") + ",";
        cQry += ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nKoeficient)), ",", ".");
        // The tax is formatted with width 13 and two decimals and is not trimmed, so it can carry
        // leading spaces; the same text is repeated later in the row.
        cQry += "," + ObvaRo.RT.Functions.StrTran(ObvaRo.RT.Functions.Str(nP_DAN, 13, 2), ",", ".") + ",";
        cQry += "' ','" + Global.Functions.A_ROK + "'";
        cQry += "," + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nPocStav)) + ",0,"
            + ObvaRo.RT.Functions.StrTran(ObvaRo.RT.Functions.Str(nP_DAN, 13, 2), ",", ".") + ",0,0,"
            + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nMnozstvo));
        cQry += ",''";
        cQry += ",0,";
        cQry += ObvaRo.RT.Functions.StrTran(ObvaRo.RT.Functions.Str(nKoeficient), ",", ".");
        cQry += "," + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nSuma, 13, 2)), ",", ".") + ",0";
        cQry += "," + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nPoslednyStav, 13, 1)), ",", ".") + ",0";
        cQry += "," + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nPociatok, 13, 1)), ",", ".") + ",0";
        cQry += ",'" + DPrijateKuryra + "','" + DOdoslaneKuryrom + "'";
        cQry += ",'" + cBvs + "','" + cOm + "'";
        cQry += ",'','',0,0," + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nKoeficient)), ",", ".") + ",0,0";
        cQry += ",'insert'";
        cQry += ",'" + EscapeSql(ObvaRo.RT.Functions.AsString(pOM)) + "'";
        cQry += ")";

        // StmtExec on oShellOkno runs the statement; when it reports false the method returns ""
        // and writes no journal entry.
        if (!(bool)ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "StmtExec", cQry))
        {
            return "";
        }
        // The journal call receives the same timestamp and record number as the inserted row, so
        // the returned value identifies both.
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "P_Zurnal", dZoznamOd, (ObvaRo.__Usual)Global.Functions.CCODE, prodcis, "N", "M", "stocne", 0);
        return dZoznamOd;
    }

    /// <summary>
    /// Doubles every single quote so the text stays one SQL string literal; null becomes an empty
    /// string.
    /// </summary>
    private static string EscapeSql(string text)
    {
        return text == null ? "" : text.Replace("'", "''");
    }

    /// <summary>
    /// Returns the trimmed text only when it parses as a decimal in the invariant culture. A
    /// leading sign and a decimal point are allowed, but not thousands separators, exponents or
    /// inner spaces. Trimming comes first because these styles reject surrounding spaces. For
    /// example, " -12.5 " gives "-12.5", while "1,000" and null give null.
    /// </summary>
    private static string NumericLiteral(string text)
    {
        if (text == null)
        {
            return null;
        }
        string trimmed = text.Trim();
        decimal value;
        return decimal.TryParse(trimmed, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out value) ? trimmed : null;
    }
}
