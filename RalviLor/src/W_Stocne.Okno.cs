using ObvaRo;
using VO;
using static RalviLor.StocneFieldIds;

public partial class W_Stocne : DataWindow
{
    protected SingleLineEdit oDCRODCIS, SurnameEdit, oDCdico, oDCKS, oDCrodcis1, oDCDATVYST, oDCsplatnost, oDCobdobie, oDCobdobie1, oDCObdobie1Od, oDCObdobie1Do, oDCpocstav, oDCmnozstvo, oDCjedcena, oDCkonstav, oDCP_DAN1, oDCObdobie2Od, oDCObdobie2Do, oDCpocstav1, oDCmnozstvo1, oDCjedcena1, oDCkonstav1, oDCP_DAN2, oDCObdobie3Od, oDCObdobie3Do, oDCpocstav2, oDCmnozstvo2, oDCjedcena2, oDCkonstav2, oDCP_DAN3, oDCP_DAN, oDCuhrp_dan, oDCzvysp_dan, oDCPokuty, oDCuhrpok, oDCzvyspok, oDCspolu, oDCPOZN, oDCBVS1, oDCOM;
    protected CheckBox oDCPrav;
    protected object oAktBrowser;
    protected bool BolaZmena;

    public W_Stocne(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Stočné]";
        oDCRODCIS = new SingleLineEdit(this, W_STOCNE_RODCIS);
        SurnameEdit = new SingleLineEdit(this, W_STOCNE_PRIEZVISKO, "PRIEZVISKO");
        oDCdico = new SingleLineEdit(this, W_STOCNE_DICO);
        oDCKS = new SingleLineEdit(this, W_STOCNE_KS);
        oDCPrav = new CheckBox(this, W_STOCNE_PRAV, "Právnická osoba");
        oDCrodcis1 = new SingleLineEdit(this, W_STOCNE_RODCIS1);
        oDCDATVYST = new SingleLineEdit(this, W_STOCNE_DATVYST);
        oDCsplatnost = new SingleLineEdit(this, W_STOCNE_SPLATNOST);
        oDCobdobie = new SingleLineEdit(this, W_STOCNE_OBDOBIE);
        oDCobdobie1 = new SingleLineEdit(this, W_STOCNE_OBDOBIE1);
        oDCObdobie1Od = new SingleLineEdit(this, W_STOCNE_OBDOBIE1OD);
        oDCObdobie1Do = new SingleLineEdit(this, W_STOCNE_OBDOBIE1DO);
        oDCpocstav = new SingleLineEdit(this, W_STOCNE_POCSTAV);
        oDCmnozstvo = new SingleLineEdit(this, W_STOCNE_MNOZSTVO);
        oDCjedcena = new SingleLineEdit(this, W_STOCNE_JEDCENA);
        oDCkonstav = new SingleLineEdit(this, W_STOCNE_KONSTAV);
        oDCP_DAN1 = new SingleLineEdit(this, W_STOCNE_P_DAN1);
        oDCObdobie2Od = new SingleLineEdit(this, W_STOCNE_OBDOBIE2OD);
        oDCObdobie2Do = new SingleLineEdit(this, W_STOCNE_OBDOBIE2DO);
        oDCpocstav1 = new SingleLineEdit(this, W_STOCNE_POCSTAV1);
        oDCmnozstvo1 = new SingleLineEdit(this, W_STOCNE_MNOZSTVO1);
        oDCjedcena1 = new SingleLineEdit(this, W_STOCNE_JEDCENA1);
        oDCkonstav1 = new SingleLineEdit(this, W_STOCNE_KONSTAV1);
        oDCP_DAN2 = new SingleLineEdit(this, W_STOCNE_P_DAN2);
        oDCObdobie3Od = new SingleLineEdit(this, W_STOCNE_OBDOBIE3OD);
        oDCObdobie3Do = new SingleLineEdit(this, W_STOCNE_OBDOBIE3DO);
        oDCpocstav2 = new SingleLineEdit(this, W_STOCNE_POCSTAV2);
        oDCmnozstvo2 = new SingleLineEdit(this, W_STOCNE_MNOZSTVO2);
        oDCjedcena2 = new SingleLineEdit(this, W_STOCNE_JEDCENA2);
        oDCkonstav2 = new SingleLineEdit(this, W_STOCNE_KONSTAV2);
        oDCP_DAN3 = new SingleLineEdit(this, W_STOCNE_P_DAN3);
        oDCP_DAN = new SingleLineEdit(this, W_STOCNE_P_DAN);
        oDCuhrp_dan = new SingleLineEdit(this, W_STOCNE_UHRP_DAN);
        oDCzvysp_dan = new SingleLineEdit(this, W_STOCNE_ZVYSP_DAN);
        oDCPokuty = new SingleLineEdit(this, W_STOCNE_POKUTY);
        oDCuhrpok = new SingleLineEdit(this, W_STOCNE_UHRPOK);
        oDCzvyspok = new SingleLineEdit(this, W_STOCNE_ZVYSPOK);
        oDCspolu = new SingleLineEdit(this, W_STOCNE_SPOLU);
        oDCPOZN = new SingleLineEdit(this, W_STOCNE_POZN);
        oDCBVS1 = new SingleLineEdit(this, W_STOCNE_BVS1);
        oDCOM = new SingleLineEdit(this, W_STOCNE_OM);
        // All controls exist before Use and PostInit run; Use is skipped when no server is given.
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>
    /// Opens for editing only the listed edits. The identity fields, the konstav and P_DAN fields,
    /// uhrp_dan, zvysp_dan, zvyspok and spolu keep whatever ReadOnly they already had.
    /// </summary>
    public virtual __Usual EnableSto(params __Usual[] x)
    {
        foreach (SingleLineEdit oEdit in new[] { oDCDATVYST, oDCsplatnost, oDCobdobie, oDCobdobie1, oDCObdobie1Od, oDCObdobie1Do, oDCpocstav, oDCmnozstvo, oDCjedcena, oDCObdobie2Od, oDCObdobie2Do, oDCpocstav1, oDCmnozstvo1, oDCjedcena1, oDCObdobie3Od, oDCObdobie3Do, oDCpocstav2, oDCmnozstvo2, oDCjedcena2, oDCPokuty, oDCuhrpok, oDCPOZN, oDCBVS1, oDCOM })
            oEdit.ReadOnly = false;
        return __Usual._NIL;
    }

    /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
    public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

    public virtual __Usual Rôzne_Obraz(params __Usual[] x)
    {
        ViewAs(FormSymbols._formview);
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Riadok(params __Usual[] x)
    {
        ViewAs(FormSymbols._browseview);
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Späť(params __Usual[] x)
    {
        // On the first record it stays there.
        if (!__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RECNO"), 1)) ObvaRo.RT.Functions.Send(Server, "Skip", -1);
        // The caption is refreshed even when the record did not move.
        StavRiadok();
        // The browser gets the focus back only in browse view; form view keeps its focused field.
        if ((__Symbol)CurrentView == FormSymbols._browseview) Browser.SetFocus();
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x)
    {
        // Unlike Späť and Dopredu, this leaves the focus where it is.
        ObvaRo.RT.Functions.Send(Server, "GoTop");
        StavRiadok();
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x)
    {
        ObvaRo.RT.Functions.Send(Server, "GoBottom");
        StavRiadok();
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Dopredu(params __Usual[] x)
    {
        // On the last record it stays there.
        if (__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "recno"), ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RECCOUNT")))
            return new __Usual(this);
        // This is reached only when the current record is not the last one, so an early return
        // skips StavRiadok as well.
        ObvaRo.RT.Functions.Send(Server, "Skip");
        StavRiadok();
        if ((__Symbol)CurrentView == FormSymbols._browseview) Browser.SetFocus();
        return new __Usual(this);
    }

    /// <summary>
    /// Recalculates each row of the select x[0]: the row is put in the form (NaplnSto) and PrepocetDane
    /// gives its fee. A changed fee is saved (UpdSto) and journaled, unless x[1] asks for a check
    /// only, and listed (G_PRIVILEG lists nothing): "Bez závad" or the list opened in write. With
    /// x[2] (no dialog) every row is saved and nothing is shown.
    /// </summary>
    public virtual __Usual CelkPrepocet(params __Usual[] x)
    {
        // A missing or NIL flag counts as false: x[1] means check only, and x[2] means every row.
        bool lIbaKontrola = x.Length > 1 && !x[1].IsNil && (bool)x[1], lVsetky = x.Length > 2 && !x[2].IsNil && (bool)x[2];
        string cNadpis = Global.Functions.G_FORMAT[0] + "- celkový prepočet";
        string cVystup = "   " + ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today()) + "   " + ObvaRo.Core.Functions.Time() + "\r\n\r\n"
            + "   VS          Pôv.daň         Nová daň          Rozdiel\r\n\r\n";
        int nChyb = 0, nPoc = 0;
        var oSel = new SQLSelect(x[0], Global.Functions.oSpojenie1);
        oSel.Execute();
        // On a select error it stops before any progress window opens.
        if (!UtilityFunctions.Functions.ShowSelError_xide(false, false, oSel)) return __Usual._NIL;
        var oOznam = new InfOznam(Global.Functions.oShellOkno);
        // Progress starts at 0/N and is refreshed every 20th row. For 45 rows it shows 0, 20 and
        // 40, never 45.
        oOznam.info(ObvaRo.RT.Functions.Str(0, 6) + "/" + ObvaRo.RT.Functions.Str(oSel.RecCount, 6), cNadpis);
        for (; !oSel.EoF; oSel.Skip())
        {
            if (++nPoc % 20 == 0) oOznam.info(ObvaRo.RT.Functions.Str(nPoc, 6) + "/" + ObvaRo.RT.Functions.Str(oSel.RecCount, 6), cNadpis);
            NaplnSto(oSel);
            // The check-only run calls PrepocetDane(true). The form already holds the row, filled
            // by NaplnSto above.
            __Usual nStara = oSel.FIELDGET("p_dan"), nNova = lIbaKontrola ? PrepocetDane(true) : PrepocetDane();
            // The fees are compared as text with 2 decimals, so 12.341 and 12.344 count as equal.
            // With x[2] even an equal row goes on.
            if (ObvaRo.RT.Functions.Str(nStara, 15, 2) == ObvaRo.RT.Functions.Str(nNova, 15, 2) && !lVsetky) continue;
            // Each saved row is journaled and committed by itself, inside the loop.
            if (!lIbaKontrola)
            {
                UpdSto(oSel);
                ObvaRo.RT.Functions.Send(Owner, "P_Zurnal", oSel.FIELDGET("tmst"), Global.Functions.CCODE, oSel.FIELDGET("rodcis"), "U", "M", Global.Functions.G_FORMAT[0], nNova, __Usual._NIL, nStara);
                ObvaRo.RT.Functions.Send(Owner, "Commit");
            }
            // With G_PRIVILEG, rows are still saved but never counted or listed, so the end shows
            // "Bez závad".
            if (Global.Functions.G_PRIVILEG) continue;
            nChyb++;
            // Columns are rodcis (width 7), old fee, new fee and old minus new. For example,
            // 120.00 against 100.00 gives 20.00.
            cVystup += ObvaRo.RT.Functions.Str(oSel.FIELDGET("rodcis"), 7) + "  " + ObvaRo.RT.Functions.Str(nStara, 15, 2) + "  " + ObvaRo.RT.Functions.Str(nNova, 15, 2)
                + "  " + ObvaRo.RT.Functions.Str(nStara - nNova, 15, 2) + "\r\n";
        }
        // The progress window closes before the result is shown.
        oOznam.EndWindow();
        // An empty select shows "Bez závad" even with x[2].
        if (nChyb == 0) UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
        else if (!lVsetky) UtilityFunctions.Functions.ZobrazCezWrite(cVystup);
        return __Usual._NIL;
    }

    /// <summary>Moves the current fee record to another payer, who must be in evidpopl with the current ks.</summary>
    public virtual __Usual PoplZmenaVlastnika(params __Usual[] x) => RalviLor.Functions.PoplZmenaVlastnika(this);
}
