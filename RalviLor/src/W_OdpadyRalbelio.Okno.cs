using ObvaRo;
using VO;
using static RalviLor.RalbelioWasteControls;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;
using Glob = Global.Functions;

public partial class W_OdpadyRalbelio : DataWindow
{
    /// <summary>
    /// The browse window has a NIL uExtra. Rôzne_Oprava opens a second instance with the browse
    /// window as uExtra, and that instance is the correction form "[Odpady-oprava]".
    /// </summary>
    protected SingleLineEdit oDCRODCIS, SurnameEdit, ConstantSymbolEdit, oDCulica, oDCsupcis, ApartmentEdit, oDCrodcis1, IssueDateEdit, FromEdit, ToEdit,
        KindEdit, oDCpocet, BedCapacityEdit, QuantityEdit, oDCstolicky, RateEdit, Rate1Edit, oDCpoceta, oDCpocetb, ContainerTypeEdit, oDCpoplatok,
        oDCpoplnadoba, oDCpopluloz, TaxEdit, TaxEuroEdit, PaidTaxEdit, PaidTaxEuroEdit, IncreaseTaxEdit, PaidPenaltyEdit, IncreasePenaltyEdit, oDCspolu,
        oDCespolu, oDCpovpopl, oDCulava, oDCpokuty, oDCdatstorno, NoteEdit, TimestampEdit, FirstNameEdit, oDCmeno1, oDCdatnar1, PersonalNumberEdit,
        oDCulica1, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit, oDCidzoznam;
    protected FixedText oDCtxtpocet, ShipmentCountLabel, oDCtxtsadzba, oDCtxtsadzba1, oDCtxtpoceta, oDCtxtep_dan, oDCFixedText21, oDCFixedText22,
        oDCFixedText24, oDCFixedTextpriezv, oDCFixedTextmeno, oDCFixedTextdatnar, oDCtxtRC, oDCFixedTextDatumOd1, oDCFixedTextDatumDo1, oDCFixedTextZap1,
        oDCtxtPoznamka;
    protected CheckBox oDCPrav, oDCkorekcia;
    protected ComboBox oDCtyp_odpad;
    protected PushButton oCCbtnstorno, oCCbtnKoef, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnNuluj, oCCbtnOK, oCCbtnOpustit;
    protected ListView RecordListView;
    protected object oAktBrowser;
    protected bool BolaZmena;
    protected uint P_poz;
    protected string wasteType;

    /// <summary>
    /// The defaults let the window be created from its owner alone, as a browse window.
    /// </summary>
    public W_OdpadyRalbelio(object oOwner, __Usual nId = default, __Usual oServer = default, __Usual uExtra = default) : base(oOwner)
    {
        Caption = "[Odpady]";
        oDCRODCIS = new SingleLineEdit(this, W_ODPADYRALBELIO_RODCIS);
        SurnameEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_PRIEZVISKO, "PRIEZVISKO");
        ConstantSymbolEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_KS, "KS");
        oDCPrav = new CheckBox(this, W_ODPADYRALBELIO_PRAV, "Právnická osoba");
        oDCulica = new SingleLineEdit(this, W_ODPADYRALBELIO_ULICA);
        oDCsupcis = new SingleLineEdit(this, W_ODPADYRALBELIO_SUPCIS);
        ApartmentEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_CBYTU, "CBYTU");
        oDCrodcis1 = new SingleLineEdit(this, W_ODPADYRALBELIO_RODCIS1);
        IssueDateEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_DATVYST, "DATVYST");
        FromEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_OD1, "OD1");
        ToEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_DO1, "DO1");
        FromEdit.Value = ToEdit.Value = __Date.NullDate();
        oDCtyp_odpad = new ComboBox(this, W_ODPADYRALBELIO_TYP_ODPAD);
        KindEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_DRUH, "DRUH");
        oDCpocet = new SingleLineEdit(this, W_ODPADYRALBELIO_POCET);
        oDCtxtpocet = new FixedText(this, W_ODPADYRALBELIO_TXTPOCET, "osôb");
        ShipmentCountLabel = new FixedText(this, W_ODPADYRALBELIO_TXTPOCVYVOZOV, "vývozov");
        BedCapacityEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_LOZKOKAP, "LOZKOKAP");
        QuantityEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_MNOZSTVO, "MNOZSTVO");
        oDCstolicky = new SingleLineEdit(this, W_ODPADYRALBELIO_STOLICKY);
        RateEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_SADZBA, "SADZBA");
        oDCtxtsadzba = new FixedText(this, W_ODPADYRALBELIO_TXTSADZBA);
        Rate1Edit = new SingleLineEdit(this, W_ODPADYRALBELIO_SADZBA1, "SADZBA1");
        oDCtxtsadzba1 = new FixedText(this, W_ODPADYRALBELIO_TXTSADZBA1);
        oDCpoceta = new SingleLineEdit(this, W_ODPADYRALBELIO_POCETA);
        oDCtxtpoceta = new FixedText(this, W_ODPADYRALBELIO_TXTPOCETA, "počet");
        oDCpocetb = new SingleLineEdit(this, W_ODPADYRALBELIO_POCETB);
        ContainerTypeEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_DRUHNADOBY, "DRUHNADOBY");
        oDCkorekcia = new CheckBox(this, W_ODPADYRALBELIO_KOREKCIA, "Korekcia");
        oDCpoplatok = new SingleLineEdit(this, W_ODPADYRALBELIO_POPLATOK);
        oDCpoplnadoba = new SingleLineEdit(this, W_ODPADYRALBELIO_POPLNADOBA);
        oDCpopluloz = new SingleLineEdit(this, W_ODPADYRALBELIO_POPLULOZ);
        TaxEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_P_DAN, "P_DAN");
        oDCtxtep_dan = new FixedText(this, W_ODPADYRALBELIO_TXTEP_DAN, "Euro");
        TaxEuroEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_EP_DAN, "EP_DAN");
        PaidTaxEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_UHRP_DAN, "UHRP_DAN");
        PaidTaxEuroEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_EUHRP_DAN, "EUHRP_DAN");
        IncreaseTaxEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_ZVYSP_DAN, "ZVYSP_DAN");
        PaidPenaltyEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_UHRPOK, "UHRPOK");
        IncreasePenaltyEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_ZVYSPOK, "ZVYSPOK");
        oDCspolu = new SingleLineEdit(this, W_ODPADYRALBELIO_SPOLU);
        oDCespolu = new SingleLineEdit(this, W_ODPADYRALBELIO_ESPOLU);
        oDCFixedText21 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXT21, "Pôvodný poplatok");
        oDCpovpopl = new SingleLineEdit(this, W_ODPADYRALBELIO_POVPOPL);
        oDCFixedText22 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXT22, "Úľava");
        oDCulava = new SingleLineEdit(this, W_ODPADYRALBELIO_ULAVA);
        oDCpokuty = new SingleLineEdit(this, W_ODPADYRALBELIO_POKUTY);
        oDCFixedText24 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXT24, "Dátum storna");
        oDCdatstorno = new SingleLineEdit(this, W_ODPADYRALBELIO_DATSTORNO);
        oCCbtnstorno = new PushButton(this, W_ODPADYRALBELIO_BTNSTORNO, "Storno");
        oCCbtnKoef = new PushButton(this, W_ODPADYRALBELIO_BTNKOEF, "Koeficienty");
        NoteEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_POZN, "POZN");
        TimestampEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_TMST, "TMST");
        // These two buttons keep no field. They are reached only through their event names
        // btnAktualizuj and btnAktualizuj1.
        new PushButton(this, W_ODPADYRALBELIO_BTNAKTUALIZUJ, "Aktualizuj z evidencie obyvateľov", "btnAktualizuj");
        new PushButton(this, W_ODPADYRALBELIO_BTNAKTUALIZUJ1, "Obyvatelia ulice", "btnAktualizuj1");
        RecordListView = new ListView(this, W_ODPADYRALBELIO_ZOZNAMVIEW);
        oDCFixedTextpriezv = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTPRIEZV, "Priezvisko");
        FirstNameEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_PRIEZV1, "PRIEZV1");
        oDCFixedTextmeno = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTMENO, "Meno");
        oDCmeno1 = new SingleLineEdit(this, W_ODPADYRALBELIO_MENO1);
        oDCFixedTextdatnar = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTDATNAR, "Dát. nar.");
        oDCdatnar1 = new SingleLineEdit(this, W_ODPADYRALBELIO_DATNAR1);
        oDCtxtRC = new FixedText(this, W_ODPADYRALBELIO_TXTRC, "RČ");
        PersonalNumberEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_RC, "RC");
        oDCulica1 = new SingleLineEdit(this, W_ODPADYRALBELIO_ULICA1);
        oDCFixedTextDatumOd1 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTDATUMOD1, "Dátum od");
        oDCdatumod1 = new SingleLineEdit(this, W_ODPADYRALBELIO_DATUMOD1);
        oDCFixedTextDatumDo1 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTDATUMDO1, "Dátum do");
        oDCdatumdo1 = new SingleLineEdit(this, W_ODPADYRALBELIO_DATUMDO1);
        oDCFixedTextZap1 = new FixedText(this, W_ODPADYRALBELIO_FIXEDTEXTZAP1, "Zap.");
        oDCzapocitaj = new SingleLineEdit(this, W_ODPADYRALBELIO_ZAPOCITAJ);
        oDCtxtPoznamka = new FixedText(this, W_ODPADYRALBELIO_TXTPOZNAMKA, "Poznámka");
        RemarkEdit = new SingleLineEdit(this, W_ODPADYRALBELIO_POZNAMKA, "POZNAMKA");
        oDCidzoznam = new SingleLineEdit(this, W_ODPADYRALBELIO_IDZOZNAM);
        oCCbtnPridat = new PushButton(this, W_ODPADYRALBELIO_BTNPRIDAT, "Pridať");
        oCCbtnUpravit = new PushButton(this, W_ODPADYRALBELIO_BTNUPRAVIT, "Upraviť");
        oCCbtnVymazat = new PushButton(this, W_ODPADYRALBELIO_BTNVYMAZAT, "Vymazať");
        oCCbtnNuluj = new PushButton(this, W_ODPADYRALBELIO_BTNNULUJ, "Nulovať");
        oCCbtnOK = new PushButton(this, W_ODPADYRALBELIO_BTNOK, "OK");
        oCCbtnOpustit = new PushButton(this, W_ODPADYRALBELIO_BTNOPUSTIT, "Opustiť");
        // The person entry stands hidden until PostInit shows it in the edit form; OK and Opustiť until btnUpravit.
        foreach (Control c in new Control[] { oDCFixedTextpriezv, FirstNameEdit, oDCFixedTextmeno, oDCmeno1, oDCFixedTextdatnar, oDCdatnar1, oDCtxtRC,
            PersonalNumberEdit, oDCulica1, oDCFixedTextDatumOd1, oDCdatumod1, oDCFixedTextDatumDo1, oDCdatumdo1, oDCFixedTextZap1, oDCzapocitaj,
            oDCtxtPoznamka, RemarkEdit, oDCidzoznam, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnNuluj, oCCbtnOK, oCCbtnOpustit })
            c.Hide();
        if (Glob.G_A_POPIS != null) foreach (__Usual cTyp in Glob.G_A_POPIS) oDCtyp_odpad.AddItem(cTyp);
        // A browse window steps through its own server; the correction form gets its browser in PostInit.
        oAktBrowser = this;
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
    public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

    /// <summary>
    /// A double click toggles between the browse view and the form view.
    /// </summary>
    public override __Usual MouseButtonDoubleClick(params __Usual[] x) => CurrentView == FormSymbols._browseview ? Rôzne_Obraz() : Rôzne_Riadok();

    public virtual __Usual Rôzne_Obraz(params __Usual[] x)
    {
        ViewAs(FormSymbols._formview);
        return this;
    }

    public virtual __Usual Rôzne_Riadok(params __Usual[] x)
    {
        ViewAs(FormSymbols._browseview);
        return this;
    }

    /// <summary>
    /// Posun moves the server and then refreshes the caption. The bool the mover returns is
    /// ignored.
    /// </summary>
    public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x) => Posun(s => s.GoTop());
    public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x) => Posun(s => s.GoBottom());
    /// <summary>
    /// The || short-circuits, so Skip is never called on the first row when going back or on the
    /// last row when going forward.
    /// </summary>
    public virtual __Usual Rôzne_Späť(params __Usual[] x) => Posun(s => s.RECNO == 1 || s.Skip(-1));
    public virtual __Usual Rôzne_Dopredu(params __Usual[] x) => Posun(s => s.RECNO == s.RECCOUNT || s.Skip());

    private __Usual Posun(System.Func<SQLSelect, bool> fKam)
    {
        fKam((SQLSelect)Server);
        StavRiadok();
        return this;
    }

    /// <summary>The edit form: next payer of the browser, pending changes saved first.</summary>
    public virtual __Usual _Dopredu(params __Usual[] x)
    {
        // This steps the browser's server, not the correction form's own server.
        object oServer = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        // On the last row nothing happens, so a pending change is not saved by this step.
        if (__Usual.__InexactEquals(RT.IVarGet(oServer, "RECNO"), RT.IVarGet(oServer, "RECCOUNT"))) return __Usual._NIL;
        RT.Send(Glob.oHodinyOkno, "Info", "     >>", " ");
        if (BolaZmena)
        {
            // The save runs before the skip and before NaplnOdpady refills the form from the next
            // row. This menu item is disabled after saving.
            UpdOdpady();
            RT.Send(Menu, "DisableItem", 14181);
        }
        RT.Send(oServer, "skip");
        // The hourglass is hidden before the form is refilled.
        RT.Send(Glob.oHodinyOkno, "hide");
        NaplnOdpady();
        StavRiadok(oAktBrowser);
        return __Usual._NIL;
    }

    public override __Usual PreValidate(params __Usual[] x)
    {
        base.PreValidate();
        // Without a payer (RODCIS 0 or NIL) there is nothing to recalculate or list.
        if (__Usual.__InexactEquals(oDCRODCIS.Value, 0) || __Usual.__InexactEquals(oDCRODCIS.Value, __Usual._NIL)) return __Usual._NIL;
        // The edit form recalculates and marks the record changed; the browse window's form shows the row's persons.
        if (__Usual.__InexactEquals(Caption, "[Odpady-oprava]"))
        {
            PrepocetDane();
            // This mark is what makes _Dopredu save before it moves to another payer.
            BolaZmena = true;
            return __Usual._NIL;
        }
        // The persons are listed by the current row's tmst.
        FillRecordList(TimestampEdit.Value);
        HideShow();
        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] x)
    {
        // An empty selection opens no correction form.
        if (((SQLSelect)Server).RECCOUNT == 0)
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        // Passing this window as uExtra makes the new instance the correction form, with this
        // window as its browser.
        var oOkno = new W_OdpadyRalbelio(Owner, __Usual._NIL, __Usual._NIL, this);
        RT.IVarPut(oOkno, "Size", new __Usual(Glob.G_POPL_SIZE));
        RT.IVarPut(oOkno, "Origin", new Point(1, 1));
        // The fields are opened before the form is shown.
        oOkno.EnableOdpady();
        oOkno.Show();
        oOkno.StavRiadok(this);
        return __Usual._NIL;
    }

    /// <summary>A new fee row (rodcis1 next after the selection's highest) for the payer ZistiIdentUdaje gives, opened for editing.</summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] x)
    {
        // The max is taken under the selection's own where clause; with none, it runs over the
        // whole table. If the highest rodcis1 is 41, the new row gets 42.
        string cWhere = (string)RT.Send(Owner, "ZistiWhere", RT.IVarGet(Server, "SQLString"));
        var oSel = new SQLSelect("select PocetViet=Max(rodcis1) from " + Glob.G_FORMAT[0] + (cWhere.Length > 0 ? " where " + cWhere : ""), Glob.oSpojenie1);
        oSel.Execute();
        if (!Util.ShowSelError_xide(false, false, oSel)) return __Usual._NIL;
        int nRodcis1 = oSel.FIELDGET(FormSymbols._pocetviet) + 1;
        RT.Send(Glob.oHodinyOkno, "Info", "Odpady", "Nová veta");
        // ZistiIdentUdaje gets the current row's ks before the insert runs.
        RT.Send(Owner, "ZistiIdentUdaje", RT.IVarGet(Server, "ks"));
        string cTmst = RalviLor.Functions.InsOdpadyRalbelio(nRodcis1);
        RT.Send(Glob.oHodinyOkno, "hide");
        // An empty tmst means the insert failed, so everything is rolled back. Otherwise the
        // window reopens on the new row and the correction form opens on it.
        if (cTmst.Length == 0)
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        RT.Send(Owner, "Commit");
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return Rôzne_Oprava();
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
    {
        var oServer = (SQLSelect)Server;
        if (new TextBox(Owner, "Vymazanie", "Skutočne chceš vymazať?", TextBox.BUTTONYESNO | TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES) return __Usual._NIL;
        // cDalsi stays "EOF" when the last row is deleted, and the window reopens at "EOF".
        string cTmst = oServer.FIELDGET("tmst"), cDalsi = "EOF";
        __Usual nRodcis = oServer.FIELDGET("rodcis"), nDan = oServer.FIELDGET("p_dan");
        int nPocet = oServer.RECCOUNT;
        // The row after the deleted one is where the window stands again.
        if (oServer.RECNO != nPocet)
        {
            oServer.Skip();
            cDalsi = oServer.FIELDGET("tmst");
            // Stepping back returns the server to the row being deleted.
            oServer.Skip(-1);
        }
        // @p0 is bound to cTmst.
        if (!RalviLor.Functions.VykonajSQL("delete from " + Glob.G_FORMAT[0] + " where tmst=@p0", cTmst))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // The journal entry is written after the delete and before the commit, so both are
        // committed together.
        RT.Send(Owner, "P_Zurnal", cTmst, Glob.CCODE, nRodcis, "V", "M", "odpady", 0, __Usual._NIL, nDan);
        RT.Send(Owner, "Commit");
        // With the only row gone there is no row to reopen on.
        if (nPocet == 1) return _Návrat(-1);
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cDalsi, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return this;
    }

    /// <summary>Fills the chosen column of the selection's rows with an expression (or converts it to euro), then opens the window again.</summary>
    public virtual __Usual Rôzne_Vyplň(params __Usual[] x)
    {
        // The view is taken before EndWindow, so the reopened window keeps it.
        bool lBrowse = CurrentView == FormSymbols._browseview;
        string cPole = Util.ZistiMenoPola(this);
        // VyplnBUTTON is preset to "END". If the dialog leaves it unchanged, the fill stops below.
        Glob.VyplnBUTTON = "END";
        // These identifying columns cannot be filled.
        if (cPole == "RODCIS" || cPole == "PRIEZVISKO" || cPole == "KS" || cPole == "POCET")
        {
            Util.OZT(cPole, "Položku nie je možné meniť príkazom Vyplň");
            return __Usual._NIL;
        }
        if (cPole == "P_DAN" && !Util.OznamOtazka(cPole, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?")) return __Usual._NIL;
        var oVypln = new VyplnOkno(Glob.oShellOkno);
        oVypln.SetText(cPole);
        oVypln.Show();
        if (Glob.VyplnBUTTON == "END") return __Usual._NIL;
        // k is 1 followed by PocetMiest zeros; 2 places give "100".
        string c = Glob.PodmVypln, k = "1" + new string('0', oVypln.E_PocetMiest);
        // "&" evaluates the rest as an expression. "(" takes the text up to the first ")", or the
        // rest when there is none, so "(abc)x" gives "abc". Anything else is used as it stands.
        string cVyraz = c.StartsWith("&") ? (string)RT.Evaluate(c.Substring(1)) : c.StartsWith("(") ? (c.IndexOf(')') > 0 ? c.Substring(1, c.IndexOf(')') - 1) : c.Substring(1)) : c;
        // The Euro test looks at the raw input, not at cVyraz.
        bool lEuro = c.StartsWith("Euro");
        if (new TextBox(Glob.oShellOkno, lEuro ? "Prepočet pola " + cPole + " na Euro" : "Vyplnenie poľa výrazom " + cVyraz, (lEuro ? "Zaokrúhlenie:"
            + oVypln.E_Zaokruhlenie + " Počet miest:" + oVypln.E_PocetMiest + " - " : "") + "Pokračovať ?", TextBox.BUTTONYESNO | TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES)
            return __Usual._NIL;
        // Euro: the crown amount / 30.126, rounded (M), cut (D) or raised (H) to the places asked.
        string cSql = "UPDATE " + ((SQLSelect)Server).Name + " set " + cPole + "=" + (!lEuro ? ((string)RT.Send(Server, "FIELDInfo", 2, cPole) == "C" ? "'" + cVyraz.Replace("'", "''") + "'" : cVyraz)
            : oVypln.E_Zaokruhlenie == "M" ? "round(" + cPole + "/30.126," + oVypln.E_PocetMiest + ")"
            : (oVypln.E_Zaokruhlenie == "H" ? "ceiling(" : "convert(int,") + "(" + cPole + "/30.126)*" + k + ")/" + k + ".00");
        // The update uses the selection's where clause, so only its rows change. With none, the
        // whole table changes.
        string cWhere = (string)RT.Send(Owner, "ZistiWhere", RT.IVarGet(Server, "SQLString"));
        if (cWhere.Length > 0) cSql += " where " + cWhere;
        if (!RalviLor.Functions.VykonajSQL(cSql))
        {
            RT.Send(Owner, "Rollback");
            RT.Send(Owner, "WarningMessage", "Chybný výraz", cSql);
            return __Usual._NIL;
        }
        RT.Send(Owner, "Commit");
        // The window is closed and opened again so that it shows the updated values.
        EndWindow();
        return RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
    }

    /// <summary>A search or filter needs a field: the browse view's column or a focused field of the form (not a search box).</summary>
    private bool BezPolozky() => CurrentView != FormSymbols._browseview && (RT.AScanExact(new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" }),
        Core.Upper(Glob.pFokusMenoDBFPrem)) > 0 || Core.Upper(Glob.pFokusMenoDBFPrem).StartsWith("SINGLE_"));

    public virtual __Usual _Hľadaj(params __Usual[] x)
    {
        if (BezPolozky())
        {
            Util.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
            return __Usual._NIL;
        }
        Util._Hladaj(this, Server);
        return this;
    }

    public virtual __Usual _Filter(params __Usual[] x)
    {
        // The filter still runs without a field, and is told so through lBez. The window reopens
        // only when _Filter returns true.
        bool lBez = BezPolozky();
        if (lBez) Util.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
        if ((bool)Util._Filter(Caption, __Usual._NIL, lBez, this))
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, CurrentView == FormSymbols._browseview);
        return __Usual._NIL;
    }

    /// <summary>Recalculates every row of the select x[0] in this hidden edit form (RalviLor.Functions.CelkPrepocetOdpady).</summary>
    public virtual __Usual CelkPrepocet(params __Usual[] x) => RalviLor.Functions.CelkPrepocetOdpady(this, x);
}
