using ObvaRo;
using VO;
using static RalviLor.JasleDsDefines;

public partial class W_JasleDS : DataWindow
{
    /// <summary>
    /// Builds the twelve month rows (dates, day count, flat rate, meals, total, payments, balance)
    /// and the browse columns. A server is bound only when one is passed, and PostInit runs last,
    /// after every control exists.
    /// </summary>
    public W_JasleDS(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Jasle]";
        oDCSC_RODCIS = new FixedText(this, W_JASLEDS_SC_RODCIS, "Var. symbol");
        AccommodationLabel = new FixedText(this, W_JASLEDS_SC_UBYTKAP, "Ubytovacia kapacita"); oDCRODCIS = new SingleLineEdit(this, W_JASLEDS_RODCIS);
        oDCrodcis1 = new SingleLineEdit(this, W_JASLEDS_RODCIS1); oDCPRIEZVISKO = new SingleLineEdit(this, W_JASLEDS_PRIEZVISKO);
        oDCKS = new SingleLineEdit(this, W_JASLEDS_KS); oDCPrav = new CheckBox(this, W_JASLEDS_PRAV, "Právnická osoba");
        oDCd_meno = new SingleLineEdit(this, W_JASLEDS_D_MENO); oDCd_priezvisko = new SingleLineEdit(this, W_JASLEDS_D_PRIEZVISKO);
        oDCd_RC = new SingleLineEdit(this, W_JASLEDS_D_RC); oDCd_ulica = new SingleLineEdit(this, W_JASLEDS_D_ULICA);
        oDCd_psc = new SingleLineEdit(this, W_JASLEDS_D_PSC); oDCd_mesto = new SingleLineEdit(this, W_JASLEDS_D_MESTO);
        oDCPOZN = new SingleLineEdit(this, W_JASLEDS_POZN); oDCUBYTKAP = new SingleLineEdit(this, W_JASLEDS_UBYTKAP);
        oDCcelkom = new SingleLineEdit(this, W_JASLEDS_CELKOM); oDCzariadenie = new SingleLineEdit(this, W_JASLEDS_ZARIADENIE);
        oDCdatumod1 = new SingleLineEdit(this, W_JASLEDS_DATUMOD1); oDCdatumdo1 = new SingleLineEdit(this, W_JASLEDS_DATUMDO1);
        DayCount1 = new SingleLineEdit(this, W_JASLEDS_POCDNI1, "pocdni1"); oDCPausal1 = new SingleLineEdit(this, W_JASLEDS_PAUSAL1);
        oDCStrava1 = new SingleLineEdit(this, W_JASLEDS_STRAVA1); oDCcelkom1 = new SingleLineEdit(this, W_JASLEDS_CELKOM1);
        oDCsaldo1 = new SingleLineEdit(this, W_JASLEDS_SALDO1); oDCuhrady1 = new SingleLineEdit(this, W_JASLEDS_UHRADY1);
        oDCdatumod2 = new SingleLineEdit(this, W_JASLEDS_DATUMOD2); oDCdatumdo2 = new SingleLineEdit(this, W_JASLEDS_DATUMDO2);
        DayCount2 = new SingleLineEdit(this, W_JASLEDS_POCDNI2, "pocdni2"); oDCPausal2 = new SingleLineEdit(this, W_JASLEDS_PAUSAL2);
        oDCStrava2 = new SingleLineEdit(this, W_JASLEDS_STRAVA2); oDCcelkom2 = new SingleLineEdit(this, W_JASLEDS_CELKOM2);
        oDCGroupBox3 = new GroupBox(this, W_JASLEDS_GROUPBOX3); NoteLabel = new FixedText(this, W_JASLEDS_SC_POZN1, "Poznámka");
        oDCSC_SALDO1 = new FixedText(this, W_JASLEDS_SC_SALDO1, "Saldo"); oDCFixedText27 = new FixedText(this, W_JASLEDS_FIXEDTEXT27);
        oDCtxtcelkom = new FixedText(this, W_JASLEDS_TXTCELKOM, "Celkom"); oDCGroupBox6 = new GroupBox(this, W_JASLEDS_GROUPBOX6);
        ServiceNumberLabel = new FixedText(this, W_JASLEDS_SC_CIS_VYM); NameLabel1 = new FixedText(this, W_JASLEDS_SC_NAZOV1);
        oDCSC_RODCIS1 = new FixedText(this, W_JASLEDS_SC_RODCIS1, "Poradie"); oDCGroupBox5 = new GroupBox(this, W_JASLEDS_GROUPBOX5);
        oDCtxtMesiac = new FixedText(this, W_JASLEDS_TXTMESIAC, "Mesiac"); oDCGroupBox4 = new GroupBox(this, W_JASLEDS_GROUPBOX4);
        NameLabel2 = new FixedText(this, W_JASLEDS_SC_NAZOV2, "Dátum od"); NameLabel3 = new FixedText(this, W_JASLEDS_SC_NAZOV3, "Dátum do");
        NameLabel4 = new FixedText(this, W_JASLEDS_SC_NAZOV4, "Počet dní"); NameLabel5 = new FixedText(this, W_JASLEDS_SC_NAZOV5, "Paušál");
        NameLabel6 = new FixedText(this, W_JASLEDS_SC_NAZOV6, "Strava"); NameLabel7 = new FixedText(this, W_JASLEDS_SC_NAZOV7, "Celkom");
        oDCtxtmesiac1 = new FixedText(this, W_JASLEDS_TXTMESIAC1, "Január"); oDCtxtmesiac2 = new FixedText(this, W_JASLEDS_TXTMESIAC2, "Február");
        oDCdatumod3 = new SingleLineEdit(this, W_JASLEDS_DATUMOD3); oDCdatumdo3 = new SingleLineEdit(this, W_JASLEDS_DATUMDO3);
        DayCount3 = new SingleLineEdit(this, W_JASLEDS_POCDNI3, "pocdni3"); oDCPausal3 = new SingleLineEdit(this, W_JASLEDS_PAUSAL3);
        oDCStrava3 = new SingleLineEdit(this, W_JASLEDS_STRAVA3); oDCcelkom3 = new SingleLineEdit(this, W_JASLEDS_CELKOM3);
        oDCtxtmesiac3 = new FixedText(this, W_JASLEDS_TXTMESIAC3, "Marec"); oDCdatumod4 = new SingleLineEdit(this, W_JASLEDS_DATUMOD4);
        oDCdatumdo4 = new SingleLineEdit(this, W_JASLEDS_DATUMDO4); DayCount4 = new SingleLineEdit(this, W_JASLEDS_POCDNI4, "pocdni4");
        oDCPausal4 = new SingleLineEdit(this, W_JASLEDS_PAUSAL4); oDCStrava4 = new SingleLineEdit(this, W_JASLEDS_STRAVA4);
        oDCcelkom4 = new SingleLineEdit(this, W_JASLEDS_CELKOM4); oDCtxtmesiac4 = new FixedText(this, W_JASLEDS_TXTMESIAC4, "Apríl");
        oDCdatumod5 = new SingleLineEdit(this, W_JASLEDS_DATUMOD5); oDCdatumdo5 = new SingleLineEdit(this, W_JASLEDS_DATUMDO5);
        DayCount5 = new SingleLineEdit(this, W_JASLEDS_POCDNI5, "pocdni5"); oDCPausal5 = new SingleLineEdit(this, W_JASLEDS_PAUSAL5);
        oDCStrava5 = new SingleLineEdit(this, W_JASLEDS_STRAVA5); oDCcelkom5 = new SingleLineEdit(this, W_JASLEDS_CELKOM5);
        oDCtxtmesiac5 = new FixedText(this, W_JASLEDS_TXTMESIAC5, "Máj"); oDCdatumod6 = new SingleLineEdit(this, W_JASLEDS_DATUMOD6);
        oDCdatumdo6 = new SingleLineEdit(this, W_JASLEDS_DATUMDO6); DayCount6 = new SingleLineEdit(this, W_JASLEDS_POCDNI6, "pocdni6");
        oDCPausal6 = new SingleLineEdit(this, W_JASLEDS_PAUSAL6); oDCStrava6 = new SingleLineEdit(this, W_JASLEDS_STRAVA6);
        oDCcelkom6 = new SingleLineEdit(this, W_JASLEDS_CELKOM6); TotalTax = new SingleLineEdit(this, W_JASLEDS_P_DAN, "p_dan");
        PrepaidTax = new SingleLineEdit(this, W_JASLEDS_UHRP_DAN, "uhrp_dan"); oDCspolu = new SingleLineEdit(this, W_JASLEDS_SPOLU);
        RemainingTax = new SingleLineEdit(this, W_JASLEDS_ZVYSP_DAN, "zvysp_dan"); oDCtxtmesiac6 = new FixedText(this, W_JASLEDS_TXTMESIAC6, "Jún");
        oDCdatumod7 = new SingleLineEdit(this, W_JASLEDS_DATUMOD7); oDCdatumdo7 = new SingleLineEdit(this, W_JASLEDS_DATUMDO7);
        DayCount7 = new SingleLineEdit(this, W_JASLEDS_POCDNI7, "pocdni7"); oDCPausal7 = new SingleLineEdit(this, W_JASLEDS_PAUSAL7);
        oDCStrava7 = new SingleLineEdit(this, W_JASLEDS_STRAVA7); oDCcelkom7 = new SingleLineEdit(this, W_JASLEDS_CELKOM7);
        oDCdatumod8 = new SingleLineEdit(this, W_JASLEDS_DATUMOD8); oDCdatumdo8 = new SingleLineEdit(this, W_JASLEDS_DATUMDO8);
        DayCount8 = new SingleLineEdit(this, W_JASLEDS_POCDNI8, "pocdni8"); oDCPausal8 = new SingleLineEdit(this, W_JASLEDS_PAUSAL8);
        oDCStrava8 = new SingleLineEdit(this, W_JASLEDS_STRAVA8); oDCcelkom8 = new SingleLineEdit(this, W_JASLEDS_CELKOM8);
        oDCdatumod9 = new SingleLineEdit(this, W_JASLEDS_DATUMOD9); oDCdatumdo9 = new SingleLineEdit(this, W_JASLEDS_DATUMDO9);
        DayCount9 = new SingleLineEdit(this, W_JASLEDS_POCDNI9, "pocdni9"); oDCPausal9 = new SingleLineEdit(this, W_JASLEDS_PAUSAL9);
        oDCStrava9 = new SingleLineEdit(this, W_JASLEDS_STRAVA9); oDCcelkom9 = new SingleLineEdit(this, W_JASLEDS_CELKOM9);
        oDCdatumod10 = new SingleLineEdit(this, W_JASLEDS_DATUMOD10); oDCdatumdo10 = new SingleLineEdit(this, W_JASLEDS_DATUMDO10);
        DayCount10 = new SingleLineEdit(this, W_JASLEDS_POCDNI10, "pocdni10"); oDCPausal10 = new SingleLineEdit(this, W_JASLEDS_PAUSAL10);
        oDCStrava10 = new SingleLineEdit(this, W_JASLEDS_STRAVA10); oDCcelkom10 = new SingleLineEdit(this, W_JASLEDS_CELKOM10);
        oDCdatumod11 = new SingleLineEdit(this, W_JASLEDS_DATUMOD11); oDCdatumdo11 = new SingleLineEdit(this, W_JASLEDS_DATUMDO11);
        DayCount11 = new SingleLineEdit(this, W_JASLEDS_POCDNI11, "pocdni11"); oDCPausal11 = new SingleLineEdit(this, W_JASLEDS_PAUSAL11);
        oDCStrava11 = new SingleLineEdit(this, W_JASLEDS_STRAVA11); oDCcelkom11 = new SingleLineEdit(this, W_JASLEDS_CELKOM11);
        oDCdatumod12 = new SingleLineEdit(this, W_JASLEDS_DATUMOD12); oDCdatumdo12 = new SingleLineEdit(this, W_JASLEDS_DATUMDO12);
        DayCount12 = new SingleLineEdit(this, W_JASLEDS_POCDNI12, "pocdni12"); oDCPausal12 = new SingleLineEdit(this, W_JASLEDS_PAUSAL12);
        oDCStrava12 = new SingleLineEdit(this, W_JASLEDS_STRAVA12); oDCcelkom12 = new SingleLineEdit(this, W_JASLEDS_CELKOM12);
        oDCtxtmesiac7 = new FixedText(this, W_JASLEDS_TXTMESIAC7, "Júl"); oDCtxtmesiac8 = new FixedText(this, W_JASLEDS_TXTMESIAC8, "August");
        oDCtxtmesiac9 = new FixedText(this, W_JASLEDS_TXTMESIAC9, "September"); oDCtxtmesiac10 = new FixedText(this, W_JASLEDS_TXTMESIAC10, "Október");
        oDCtxtmesiac11 = new FixedText(this, W_JASLEDS_TXTMESIAC11, "November"); oDCtxtmesiac12 = new FixedText(this, W_JASLEDS_TXTMESIAC12, "December");
        oDCuhrady4 = new SingleLineEdit(this, W_JASLEDS_UHRADY4); oDCuhrady2 = new SingleLineEdit(this, W_JASLEDS_UHRADY2);
        oDCuhrady3 = new SingleLineEdit(this, W_JASLEDS_UHRADY3); oDCuhrady5 = new SingleLineEdit(this, W_JASLEDS_UHRADY5);
        oDCuhrady6 = new SingleLineEdit(this, W_JASLEDS_UHRADY6); oDCuhrady7 = new SingleLineEdit(this, W_JASLEDS_UHRADY7);
        oDCuhrady8 = new SingleLineEdit(this, W_JASLEDS_UHRADY8); oDCuhrady9 = new SingleLineEdit(this, W_JASLEDS_UHRADY9);
        oDCuhrady10 = new SingleLineEdit(this, W_JASLEDS_UHRADY10); oDCuhrady11 = new SingleLineEdit(this, W_JASLEDS_UHRADY11);
        oDCuhrady12 = new SingleLineEdit(this, W_JASLEDS_UHRADY12); oDCsaldo10 = new SingleLineEdit(this, W_JASLEDS_SALDO10);
        oDCsaldo9 = new SingleLineEdit(this, W_JASLEDS_SALDO9); oDCsaldo8 = new SingleLineEdit(this, W_JASLEDS_SALDO8);
        oDCsaldo7 = new SingleLineEdit(this, W_JASLEDS_SALDO7); oDCsaldo6 = new SingleLineEdit(this, W_JASLEDS_SALDO6);
        oDCsaldo5 = new SingleLineEdit(this, W_JASLEDS_SALDO5); oDCsaldo4 = new SingleLineEdit(this, W_JASLEDS_SALDO4);
        oDCsaldo3 = new SingleLineEdit(this, W_JASLEDS_SALDO3); oDCsaldo2 = new SingleLineEdit(this, W_JASLEDS_SALDO2);
        oDCsaldo11 = new SingleLineEdit(this, W_JASLEDS_SALDO11); oDCsaldo12 = new SingleLineEdit(this, W_JASLEDS_SALDO12);
        NameLabel8 = new FixedText(this, W_JASLEDS_SC_NAZOV8, "Úhrady"); NameLabel9 = new FixedText(this, W_JASLEDS_SC_NAZOV9, "Saldo");
        // The browse shows these nine columns in this order. Each DataColumn is also kept in its
        // own field.
        foreach (DataColumn oStlpec in new[] { oDBRODCIS = new DataColumn("rodcis", "Var. symbol"), SurnameColumn = new DataColumn("priezvisko", "Priezvisko"),
            TaxColumn = new DataColumn("p_dan", "Poplatok"), PaidTaxColumn = new DataColumn("uhrp_dan", "Uhradené"), oDBspolu = new DataColumn("spolu", "Spolu"),
            NoteColumn = new DataColumn("pozn", "Poznámka"), AccommodationColumn = new DataColumn("ubytkap", "Ubyt. kapacita"),
            oDBcelkom = new DataColumn("celkom", "Celkom"), oDBzariadenie = new DataColumn("zariadenie", "Zariadenie") })
            Browser.AddColumn(oStlpec);
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>
    /// A new array is built on every read. Index 0 is month 1 and index 11 is month 12, the order
    /// Uhradene and VytvorSplatku index by.
    /// </summary>
    private SingleLineEdit[] MesacneCelkom => new[] { oDCcelkom1, oDCcelkom2, oDCcelkom3, oDCcelkom4, oDCcelkom5, oDCcelkom6, oDCcelkom7, oDCcelkom8, oDCcelkom9, oDCcelkom10, oDCcelkom11, oDCcelkom12 };

    /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
    public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

    /// <summary>
    /// Recalculates every row of the select pstring in this form (NaplnjasleDS, PrepocetDane); a row whose fee
    /// changed is saved with its journal row (UpdjasleDS), unless IbaKontrola. The changed rows are listed.
    /// </summary>
    public virtual __Usual CelkPrepocet(params __Usual[] x)
    {
        // x[0] is the select text and must be present. A true x[1] means check only; a missing or
        // NIL x[1] means the changed rows are saved.
        bool lIbaKontrola = x.Length > 1 && !x[1].IsNil && (bool)x[1];
        var oSel = new SQLSelect(x[0], Global.Functions.oSpojenie1);
        oSel.Execute();
        // On a select error nothing is recalculated or saved, and NIL is returned.
        if (!UtilityFunctions.Functions.ShowSelError_xide(false, false, oSel)) return __Usual._NIL;
        string cZostava = "";
        for (; !oSel.EoF; oSel.Skip())
        {
            // The form must be filled from the row before PrepocetDane, which computes from what
            // the form holds.
            NaplnjasleDS(oSel);
            __Usual nStara = oSel.FIELDGET("p_dan"), nNova = PrepocetDane();
            // Old and new fee are compared as text with two decimals, so values that print the
            // same count as unchanged. 12.341 and 12.344 both give 12.34 and are skipped.
            if (ObvaRo.RT.Functions.Str(nStara, 15, 2) == ObvaRo.RT.Functions.Str(nNova, 15, 2)) continue;
            if (!lIbaKontrola)
            {
                // BolaZmena is raised only when a row is written, never in check-only mode.
                BolaZmena = true;
                UpdjasleDS(oSel);
            }
            // The row is listed whether saved or not: rodcis in 7 characters, then old, new and
            // old minus new in 15 each. Old 120.00 and new 100.00 give a difference of 20.00, so a
            // fall shows as positive.
            cZostava += ObvaRo.RT.Functions.Str(oSel.FIELDGET("rodcis"), 7) + ObvaRo.RT.Functions.Str(nStara, 15, 2) + ObvaRo.RT.Functions.Str(nNova, 15, 2)
                + ObvaRo.RT.Functions.Str(nStara - nNova, 15, 2) + "\r\n";
        }
        oSel.Close();
        // With no differing row the user only gets the "Bez závad" message, and no panel opens.
        if (cZostava.Length == 0)
        {
            UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
            return __Usual._NIL;
        }
        // A new panel replaces whatever Global.Functions.oInfoPanel held.
        Global.Functions.oInfoPanel = new InfoPanel(Global.Functions.oShellOkno);
        ((InfoPanel)Global.Functions.oInfoPanel).Napln(Global.Functions.G_FORMAT[0] + "- celkový prepočet",
            "   VS          Pôv.daň         Nová daň          Rozdiel\r\n\r\n" + cZostava);
        ((InfoPanel)Global.Functions.oInfoPanel).Show();
        return __Usual._NIL;
    }

    /// <summary>The payments of the record (G_DBUHRADY, by rodcis and rodcis1) month by month of datprev, and each month's fee less them.</summary>
    public virtual __Usual Uhradene(params __Usual[] x)
    {
        // Index 0 collects month 1. Months with no payment stay 0.
        var nUhrady = new double[12];
        var oSel = new SQLSelect("select datprev,suma from " + Global.Functions.G_DBUHRADY + " where rodcis=@p0 and rodcis1=@p1", Global.Functions.oSpojenie1,
            (long)oDCRODCIS.Value, (long)oDCrodcis1.Value);
        // A failed select returns NIL with no message and leaves the payment and balance fields as
        // they were.
        if (!oSel.Execute()) return __Usual._NIL;
        for (; !oSel.EoF; oSel.Skip())
        {
            // The month is read as characters 4 and 5 of datprev, the mm of a dd.mm.yyyy text. A
            // result outside 1–12 is dropped, so that payment appears in no month.
            int nMesiac = ObvaRo.RT.Functions.Val(ObvaRo.RT.Functions.SubStr(oSel.FIELDGET("datprev"), 4, 2));
            // Several payments in one month add up.
            if (nMesiac >= 1 && nMesiac <= 12) nUhrady[nMesiac - 1] += (double)oSel.FIELDGET("suma");
        }
        SingleLineEdit[] aUhrady = { oDCuhrady1, oDCuhrady2, oDCuhrady3, oDCuhrady4, oDCuhrady5, oDCuhrady6, oDCuhrady7, oDCuhrady8, oDCuhrady9, oDCuhrady10, oDCuhrady11, oDCuhrady12 },
            aSaldo = { oDCsaldo1, oDCsaldo2, oDCsaldo3, oDCsaldo4, oDCsaldo5, oDCsaldo6, oDCsaldo7, oDCsaldo8, oDCsaldo9, oDCsaldo10, oDCsaldo11, oDCsaldo12 },
            aCelkom = MesacneCelkom;
        for (int i = 0; i < 12; i++)
        {
            aUhrady[i].Value = nUhrady[i];
            // The balance is the month's total less its payments. A total of 50 with payments of
            // 30 and 10 gives payments 40 and balance 10; overpaying makes it negative.
            aSaldo[i].Value = (double)aCelkom[i].Value - nUhrady[i];
        }
        return __Usual._NIL;
    }

    /// <summary>The record's instalments (splatky): one a month that has a fee, of that month's total; they replace the record's earlier ones.</summary>
    public virtual __Usual VytvorSplatku(params __Usual[] x)
    {
        // Owner must be the shell window, which runs the statements and the commit or rollback.
        var oShell = (OknaPriStarte.ShellOkno)Owner;
        // tmst of the browser's current row, trimmed, keys the instalments in splatky.
        string cTmst = ObvaRo.RT.Functions.IVarGet(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"), "tmst").ToString().Trim();
        // Deleting first makes a repeated run replace the earlier instalments rather than add to
        // them.
        bool lOk = oShell.StmtExecPar("delete from splatky where tmst=@p0", cTmst);
        SingleLineEdit[] aCelkom = MesacneCelkom;
        // The loop stops at the first failed statement. A month whose total is 0 gets no row, and
        // mesiac is stored as 1–12.
        for (int i = 0; i < 12 && lOk; i++)
            if ((double)aCelkom[i].Value != 0)
                lOk = oShell.StmtExecPar("insert into splatky(tmst,rodcis,rodcis1,mesiac,suma) values(@p0,@p1,@p2,@p3,@p4)", cTmst,
                    (long)oDCRODCIS.Value, (long)oDCrodcis1.Value, i + 1, (double)aCelkom[i].Value);
        // Commit only when the delete and every insert succeeded; otherwise Rollback is called and
        // false is returned.
        if (lOk) oShell.Commit();
        else oShell.Rollback();
        return lOk;
    }

    /// <summary>Moves the current fee record to another payer, who must be in evidpopl with the current ks.</summary>
    public virtual __Usual PoplZmenaVlastnika(params __Usual[] x) => RalviLor.Functions.PoplZmenaVlastnika(this);
}
