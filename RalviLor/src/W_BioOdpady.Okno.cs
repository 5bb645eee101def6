using ObvaRo;
using VO;
using static Global.Functions;
using static RalviLor.WasteFormControlIds;
using RT = ObvaRo.RT.Functions;

public partial class W_BioOdpady : DataWindow
{
    protected SingleLineEdit oDCRODCIS, SurnameEdit, SymbolEdit, oDCrodcis1, TimestampEdit, oDCulica, oDCsupcis, ApartmentNumberEdit, IssueDateEdit, From1Edit, To1Edit,
        KindEdit, ContainerTypeEdit, oDCpocet, RateEdit, Rate1Edit, oDCpoceta, oDCpocetb, QuantityEdit, BedCapacityEdit, oDCstolicky, oDCpoplnadoba, oDCpopluloz,
        oDCpoplatok, oDCpovpopl, oDCulava, oDCpokuty, oDCdatstorno, TaxEdit, PaidTaxEdit, IncreasedTaxEdit, PaidPenaltyEdit, SurchargePenaltyEdit, oDCspolu, NoteEdit,
        Surname1Edit, oDCmeno1, oDCdatnar1, oDCulica1, RcEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit, oDCidzoznam;
    protected CheckBox oDCPrav, oDCkorekcia;
    protected ComboBox oDCtyp_odpad;
    protected FixedText oDCtxtpoceta, oDCtxtsadzba, oDCFixedText21, oDCFixedText22, oDCFixedText24, oDCFixedTextpriezv, oDCFixedTextmeno, oDCFixedTextdatnar,
        RcLabel, RemarkLabel, oDCFixedTextDatumOd1, oDCFixedTextDatumDo1, oDCFixedTextZap1;
    protected PushButton oCCbtnstorno, CoefficientButton, oCCbtnAktualizuj, oCCbtnAktualizuj1, oCCbtnFilter, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, ResetButton, oCCbtnOK, oCCbtnOpustit;
    protected ListView ItemsListView;
    protected object oAktBrowser;
    protected bool BolaZmena;
    protected uint Position;
    protected string TypeCode;

    /// <summary>
    /// Rôzne_Oprava opens the correction form with a NIL server and the browse window as uExtra.
    /// </summary>
    public W_BioOdpady(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[BioOdpady]";
        oDCRODCIS = new SingleLineEdit(this, W_BIOODPADY_RODCIS);
        SurnameEdit = new SingleLineEdit(this, W_BIOODPADY_PRIEZVISKO, "PRIEZVISKO");
        SymbolEdit = new SingleLineEdit(this, W_BIOODPADY_KS, "KS");
        oDCPrav = new CheckBox(this, W_BIOODPADY_PRAV, "Právnická osoba");
        oDCrodcis1 = new SingleLineEdit(this, W_BIOODPADY_RODCIS1);
        TimestampEdit = new SingleLineEdit(this, W_BIOODPADY_TMST, "TMST");
        oDCulica = new SingleLineEdit(this, W_BIOODPADY_ULICA);
        oDCsupcis = new SingleLineEdit(this, W_BIOODPADY_SUPCIS);
        ApartmentNumberEdit = new SingleLineEdit(this, W_BIOODPADY_CBYTU, "CBYTU");
        IssueDateEdit = new SingleLineEdit(this, W_BIOODPADY_DATVYST, "DATVYST");
        From1Edit = new SingleLineEdit(this, W_BIOODPADY_OD1, "OD1");
        To1Edit = new SingleLineEdit(this, W_BIOODPADY_DO1, "DO1");
        oDCtyp_odpad = new ComboBox(this, W_BIOODPADY_TYP_ODPAD);
        KindEdit = new SingleLineEdit(this, W_BIOODPADY_DRUH, "DRUH");
        ContainerTypeEdit = new SingleLineEdit(this, W_BIOODPADY_DRUHNADOBY, "DRUHNADOBY");
        oDCpocet = new SingleLineEdit(this, W_BIOODPADY_POCET);
        oDCtxtsadzba = new FixedText(this, W_BIOODPADY_TXTSADZBA);
        RateEdit = new SingleLineEdit(this, W_BIOODPADY_SADZBA, "SADZBA");
        oDCtxtpoceta = new FixedText(this, W_BIOODPADY_TXTPOCETA, "Sadzba 1 a počet:");
        Rate1Edit = new SingleLineEdit(this, W_BIOODPADY_SADZBA1, "SADZBA1");
        oDCpoceta = new SingleLineEdit(this, W_BIOODPADY_POCETA);
        oDCpocetb = new SingleLineEdit(this, W_BIOODPADY_POCETB);
        QuantityEdit = new SingleLineEdit(this, W_BIOODPADY_MNOZSTVO, "MNOZSTVO");
        BedCapacityEdit = new SingleLineEdit(this, W_BIOODPADY_LOZKOKAP, "LOZKOKAP");
        oDCstolicky = new SingleLineEdit(this, W_BIOODPADY_STOLICKY);
        oDCpoplnadoba = new SingleLineEdit(this, W_BIOODPADY_POPLNADOBA);
        oDCpopluloz = new SingleLineEdit(this, W_BIOODPADY_POPLULOZ);
        oDCpoplatok = new SingleLineEdit(this, W_BIOODPADY_POPLATOK);
        oDCkorekcia = new CheckBox(this, W_BIOODPADY_KOREKCIA, "Korekcia");
        oCCbtnstorno = new PushButton(this, W_BIOODPADY_BTNSTORNO, "Storno");
        oDCFixedText21 = new FixedText(this, W_BIOODPADY_FIXEDTEXT21, "Pôvodný poplatok:");
        oDCpovpopl = new SingleLineEdit(this, W_BIOODPADY_POVPOPL);
        oDCFixedText22 = new FixedText(this, W_BIOODPADY_FIXEDTEXT22, "Úľava, pokuty %:");
        oDCulava = new SingleLineEdit(this, W_BIOODPADY_ULAVA);
        oDCpokuty = new SingleLineEdit(this, W_BIOODPADY_POKUTY);
        oDCFixedText24 = new FixedText(this, W_BIOODPADY_FIXEDTEXT24, "Dátum storna:");
        oDCdatstorno = new SingleLineEdit(this, W_BIOODPADY_DATSTORNO);
        TaxEdit = new SingleLineEdit(this, W_BIOODPADY_P_DAN, "P_DAN");
        PaidTaxEdit = new SingleLineEdit(this, W_BIOODPADY_UHRP_DAN, "UHRP_DAN");
        IncreasedTaxEdit = new SingleLineEdit(this, W_BIOODPADY_ZVYSP_DAN, "ZVYSP_DAN");
        PaidPenaltyEdit = new SingleLineEdit(this, W_BIOODPADY_UHRPOK, "UHRPOK");
        SurchargePenaltyEdit = new SingleLineEdit(this, W_BIOODPADY_ZVYSPOK, "ZVYSPOK");
        oDCspolu = new SingleLineEdit(this, W_BIOODPADY_SPOLU);
        NoteEdit = new SingleLineEdit(this, W_BIOODPADY_POZN, "POZN");
        CoefficientButton = new PushButton(this, W_BIOODPADY_BTNKOEF, "Koeficienty", "btnKoef");
        oCCbtnAktualizuj = new PushButton(this, W_BIOODPADY_BTNAKTUALIZUJ, "Aktualizuj zoznam z evidencie");
        oCCbtnAktualizuj1 = new PushButton(this, W_BIOODPADY_BTNAKTUALIZUJ1, "Obyvatelia ulice");
        ItemsListView = new ListView(this, W_BIOODPADY_ZOZNAMVIEW);
        oDCFixedTextpriezv = new FixedText(this, W_BIOODPADY_FIXEDTEXTPRIEZV, "Priezvisko:");
        Surname1Edit = new SingleLineEdit(this, W_BIOODPADY_PRIEZV1, "PRIEZV1");
        oDCFixedTextmeno = new FixedText(this, W_BIOODPADY_FIXEDTEXTMENO, "Meno:");
        oDCmeno1 = new SingleLineEdit(this, W_BIOODPADY_MENO1);
        oDCFixedTextdatnar = new FixedText(this, W_BIOODPADY_FIXEDTEXTDATNAR, "Dát. nar.:");
        oDCdatnar1 = new SingleLineEdit(this, W_BIOODPADY_DATNAR1);
        oDCulica1 = new SingleLineEdit(this, W_BIOODPADY_ULICA1);
        RcLabel = new FixedText(this, W_BIOODPADY_TXTRC, "RČ:");
        RcEdit = new SingleLineEdit(this, W_BIOODPADY_RC, "RC");
        oDCFixedTextDatumOd1 = new FixedText(this, W_BIOODPADY_FIXEDTEXTDATUMOD1, "Dátum od:");
        oDCdatumod1 = new SingleLineEdit(this, W_BIOODPADY_DATUMOD1);
        oDCFixedTextDatumDo1 = new FixedText(this, W_BIOODPADY_FIXEDTEXTDATUMDO1, "Dátum do:");
        oDCdatumdo1 = new SingleLineEdit(this, W_BIOODPADY_DATUMDO1);
        oDCFixedTextZap1 = new FixedText(this, W_BIOODPADY_FIXEDTEXTZAP1, "Započítaj:");
        oDCzapocitaj = new SingleLineEdit(this, W_BIOODPADY_ZAPOCITAJ);
        RemarkLabel = new FixedText(this, W_BIOODPADY_TXTPOZNAMKA, "Poznámka:");
        RemarkEdit = new SingleLineEdit(this, W_BIOODPADY_POZNAMKA, "POZNAMKA");
        oDCidzoznam = new SingleLineEdit(this, W_BIOODPADY_IDZOZNAM);
        oCCbtnPridat = new PushButton(this, W_BIOODPADY_BTNPRIDAT, "Pridaj");
        oCCbtnUpravit = new PushButton(this, W_BIOODPADY_BTNUPRAVIT, "Uprav");
        oCCbtnVymazat = new PushButton(this, W_BIOODPADY_BTNVYMAZAT, "Vymaž");
        oCCbtnOK = new PushButton(this, W_BIOODPADY_BTNOK, "OK");
        oCCbtnOpustit = new PushButton(this, W_BIOODPADY_BTNOPUSTIT, "Opusti");
        ResetButton = new PushButton(this, W_BIOODPADY_BTNNULUJ, "Nuluj", "btnNuluj");
        // The form's ids name no filter button; btnFilter gets one without an id.
        oCCbtnFilter = new PushButton(this, 0, "Filter podľa priezviska");
        // Date fields, as their field specs are.
        foreach (SingleLineEdit oDatum in new[] { IssueDateEdit, From1Edit, To1Edit, oDCdatstorno }) oDatum.Value = __Date.NullDate();
        // A null G_A_POPIS leaves the combo empty. The combo is only shown and stays disabled.
        foreach (__Usual cTyp in G_A_POPIS ?? new __Array()) oDCtyp_odpad.AddItem(cTyp);
        oDCtyp_odpad.Disable();
        oDCkorekcia.Disable();
        // Hidden at construction. Nothing in this constructor shows them again.
        foreach (Control oSkryte in new Control[] { oDCFixedText21, oDCFixedText22, oDCFixedText24, oDCpovpopl, oDCulava, oDCpokuty, oDCdatstorno, oDCFixedTextpriezv, Surname1Edit,
            oDCFixedTextmeno, oDCmeno1, oDCFixedTextdatnar, oDCdatnar1, oDCulica1, RcLabel, RcEdit, oDCFixedTextDatumOd1, oDCdatumod1, oDCFixedTextDatumDo1, oDCdatumdo1,
            oDCFixedTextZap1, oDCzapocitaj, RemarkLabel, RemarkEdit, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, ResetButton, oCCbtnOK, oCCbtnOpustit })
            oSkryte.Hide();
        // A browse window steps through its own server; the correction form gets its browser in PostInit.
        oAktBrowser = this;
        // With a NIL server, as from Rôzne_Oprava, no server is attached here.
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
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

    /// <summary>Opens the current row in the correction form, its fields open for an edit.</summary>
    public virtual __Usual Rôzne_Oprava(params __Usual[] x)
    {
        // The new form receives this window as uExtra. After Show, this window is also passed to
        // its StavRiadok.
        var oOkno = new W_BioOdpady(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        RT.IVarPut(oOkno, "Size", new __Usual(G_POPL_SIZE));
        RT.IVarPut(oOkno, "Origin", new __Usual(new Point(1, 1)));
        // Called before Show, so the form appears with its fields already enabled.
        oOkno.EnableOdpady();
        oOkno.Show();
        oOkno.StavRiadok(new __Usual(this));
        return __Usual._NIL;
    }

    /// <summary>In the correction form a changed field recalculates the fee and marks the row changed.</summary>
    public override __Usual PreValidate(params __Usual[] x)
    {
        // The base validation runs first. The fee is recomputed only when the caption matches the
        // correction form's.
        base.PreValidate();
        if (__Usual.__InexactEquals(Caption, "[BioOdpady-oprava]"))
        {
            PrepocetDane();
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    /// <summary>Deletes the current row (journaled) and reopens the window on the next one.</summary>
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
    {
        var oServer = (SQLSelect)__Usual.ToObject(Server);
        // Row number and count are read before the delete. nPocet equal to 1 later means the table
        // is now empty.
        int nRecno = oServer.RECNO, nPocet = oServer.RECCOUNT;
        __Usual nRodcis = oServer.FIELDGET("rodcis"), nDan = oServer.FIELDGET("p_dan");
        if (new TextBox(Owner, "Vymazanie", "Skutočne chceš vymazať?", TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES) return __Usual._NIL;
        // cTmstDalsi stays "EOF" when the deleted row is the last one. It is handed to the reopen
        // as the row to land on.
        string cTmst = oServer.FIELDGET("tmst").ToString(), cTmstDalsi = "EOF";
        // The next row's tmst is read and the server stepped back, so the window reopens there.
        if (nRecno != nPocet)
        {
            oServer.Skip();
            cTmstDalsi = oServer.FIELDGET("tmst").ToString();
            oServer.Skip(-1);
        }
        // The row is deleted by its tmst from G_FORMAT[0]. On failure a rollback is sent and no
        // journal entry is written.
        if (!RalviLor.Functions.VykonajSQL("delete from " + G_FORMAT[0] + " where tmst=@p0", cTmst))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // The journal entry is written before Commit is sent.
        RT.Send(Owner, "P_Zurnal", cTmst, CCODE, nRodcis, "V", "M", "bioodpady", 0, __Usual._NIL, nDan);
        RT.Send(Owner, "Commit");
        // When the only row is deleted there is nothing to reopen on, so the window returns
        // through _Návrat(-1).
        if (nPocet == 1) return _Návrat(-1);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmstDalsi, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    /// <summary>
    /// The fee of the row by its kind (druh's first letter; the type's place Position in the KOEF
    /// tables G_A_*): a per day at G_A_ZAKL, or for the whole year at G_A_PARAM2; c per piece; d per
    /// piece and pocetb; e per piece and day; f per piece, rate and container volume (or pocetb); f and
    /// korekcia keep the fee typed in. Bin and storage amounts come from stolicky; a pokuty percentage
    /// gives the relief. Without BezZapisu the results are written to the form.
    /// </summary>
    public virtual __Usual PrepocetDaneFyz(params __Usual[] x)
    {
        // Any non-NIL first argument returns the tax without writing to the form.
        bool lZapis = x.Length == 0 || x[0].IsNil;
        string cDruh = KindEdit.TextValue.ToString();
        double pocet = (double)oDCpocet.Value, sadzba = (double)RateEdit.Value, stolicky = (double)oDCstolicky.Value, uloz = (double)oDCpopluloz.Value,
            nadoba = (double)oDCpoplnadoba.Value, ulava = (double)oDCulava.Value, pokuty = (double)oDCpokuty.Value, poplatok;
        __Date dOd = (__Date)From1Edit.Value, dDo = (__Date)To1Edit.Value;
        // Days in G_ROK: 365, or 366 in a leap year.
        int nDniRoka = RT.CToD("31.12." + G_ROK) - RT.CToD("01.01." + G_ROK) + 1;
        // A missing from or to date counts as the whole year.
        int nDni = dOd.IsEmpty || dDo.IsEmpty ? nDniRoka : UtilityFunctions.Functions.VypocetPoctuDni(dOd, dDo);
        // Position is 1-based, so Position 1 reads G_A_ZAKL[0].
        double zaklad = (double)G_A_ZAKL[(int)Position - 1];
        // With korekcia or kind f the typed amounts are kept, and the fee, bin and storage fields
        // become editable.
        if ((bool)oDCkorekcia.Value || cDruh.StartsWith("f"))
        {
            oDCpoplatok.ReadOnly = oDCpoplnadoba.ReadOnly = oDCpopluloz.ReadOnly = false;
            if (cDruh.StartsWith("f"))
            {
                RateEdit.ReadOnly = ContainerTypeEdit.ReadOnly = false;
                // A container type of 3 or 4 characters is read as a number and multiplied by
                // stolicky. For example, "120" with stolicky 2, pocet 1 and sadzba 0.5 gives 1 ×
                // 0.5 × 240 = 120. Other lengths use pocetb.
                int nDlzka = ContainerTypeEdit.TextValue.ToString().Trim().Length;
                poplatok = pocet * sadzba * (nDlzka == 3 || nDlzka == 4 ? (double)RT.Val(ContainerTypeEdit.TextValue) * stolicky : (double)oDCpocetb.Value);
            }
            else poplatok = (double)oDCpoplatok.Value;
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            // Outside korekcia and kind f the rate always comes from KOEF and replaces what was
            // typed.
            sadzba = zaklad;
            if (cDruh.StartsWith("a"))
            {
                // For a whole year, kind a uses G_A_PARAM2 as a yearly rate with no day factor, so
                // 2 pieces at 10 give 20. For part of a year it charges per day, so 2 pieces at
                // 0.05 for 100 days give 10.
                if (nDni == nDniRoka) sadzba = (double)G_A_PARAM2[(int)Position - 1];
                poplatok = nDni == nDniRoka ? pocet * sadzba : pocet * sadzba * nDni;
            }
            else if (cDruh.StartsWith("c")) poplatok = pocet * sadzba;
            else if (cDruh.StartsWith("d")) poplatok = pocet * sadzba * (double)oDCpocetb.Value;
            else if (cDruh.StartsWith("e")) poplatok = pocet * nDni * sadzba;
            else
            {
                // An unknown kind is reported and -1 is returned. The form is left unchanged.
                UtilityFunctions.Functions.OZT(cDruh.Trim() + "/" + G_A_POPIS[(int)Position - 1], "Neexistuje v KOEF");
                return -1;
            }
            // The rate label shows 2 decimals for c and 3 for a.
            if (cDruh.StartsWith("a") || cDruh.StartsWith("c")) oDCtxtsadzba.Value = "* " + RT.Str(sadzba, 8, cDruh.StartsWith("c") ? 2 : 3);
            // With stolicky set, storage comes from MNOZSTVO and bin from LOZKOKAP. Otherwise the
            // typed amounts stay.
            if (stolicky > 0)
            {
                uloz = stolicky * (double)QuantityEdit.Value;
                nadoba = stolicky * (double)BedCapacityEdit.Value;
            }
        }
        // The fee is cut by EuroOdsekni before the relief, so the percentage applies to the cut
        // amount.
        poplatok = UtilityFunctions.Functions.EuroOdsekni(poplatok);
        // A pokuty percentage replaces the typed relief, so a fee of 120 at 25 gives a relief of
        // 30.
        if (pokuty > 0) ulava = poplatok / 100 * pokuty;
        // Tax is fee + bin + storage − relief, for example 120 + 10 + 5 − 30 = 105.
        double dan = UtilityFunctions.Functions.EuroOdsekni(poplatok + nadoba + uloz - ulava);
        if (!lZapis) return dan;
        RateEdit.Value = sadzba;
        // pocetb is overwritten with the day count, including for kinds d and f, which read it as
        // a multiplier above.
        oDCpocetb.Value = nDni;
        oDCpoplatok.Value = poplatok;
        oDCpoplnadoba.Value = nadoba;
        oDCpopluloz.Value = uloz;
        oDCulava.Value = ulava;
        // The increase is the tax minus UHRP_DAN, and spolu mirrors it.
        IncreasedTaxEdit.Value = UtilityFunctions.Functions.EuroOdsekni(dan - (double)PaidTaxEdit.Value);
        oDCspolu.Value = IncreasedTaxEdit.Value;
        TaxEdit.Value = dan;
        return TaxEdit.Value;
    }
}
