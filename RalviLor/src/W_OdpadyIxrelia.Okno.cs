using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using static RalviLor.ObrerenWasteControls;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_OdpadyIxrelia : DataWindow
{
    /// <summary>
    /// NaplnOdpady fills these from the server by position in its two parallel lists, not by
    /// control name.
    /// </summary>
    protected SingleLineEdit oDCRODCIS, SurnameBox, CodeBox, oDCulica, oDCsupcis, ApartmentNumberBox, oDCrodcis1, IssueDateBox, ValidFromBox, ValidToBox, KindBox, oDCpocet,
        BedCapacityBox, QuantityBox, oDCstolicky, RateBox, AltRateBox, oDCpoceta, oDCpocetb, TaxBox, TaxPaymentBox, TaxSurchargeBox, oDCpokuty, PenaltyPaymentBox,
        PenaltySurchargeBox, oDCspolu, oDCpovpopl, oDCulava, oDCpoplnadoba, oDCpopluloz, oDCpoplatok, oDCdatstorno, NoteBox, ContainerTypeBox, oDCtyp_ws, oDCpopis_ws, oDCtmst;
    protected SingleLineEdit oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oDCidzoznam;
    protected ComboBox oDCtyp_odpad;
    protected CheckBox oDCPrav, oDCkorekcia;
    protected ListView oDCZoznamView;
    protected PushButton oCCbtnKoef, oCCbtnAktualizuj, oCCbtnAktualizuj1, oCCbtnFilter, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnOK, oCCbtnOpustit, oCCbtnNuluj;
    protected object oAktBrowser;
    protected bool BolaZmena;

    /// <summary>
    /// In browse mode oAktBrowser is this window. PostInit switches to the edit form when uExtra
    /// holds a browse window.
    /// </summary>
    public W_OdpadyIxrelia(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Odpady]";
        oDCRODCIS = new SingleLineEdit(this, W_ODPADY_RODCIS);
        SurnameBox = new SingleLineEdit(this, W_ODPADY_PRIEZVISKO, "PRIEZVISKO");
        CodeBox = new SingleLineEdit(this, W_ODPADY_KS, "KS");
        oDCPrav = new CheckBox(this, W_ODPADY_PRAV, "Právnická osoba");
        oDCulica = new SingleLineEdit(this, W_ODPADY_ULICA);
        oDCsupcis = new SingleLineEdit(this, W_ODPADY_SUPCIS);
        ApartmentNumberBox = new SingleLineEdit(this, W_ODPADY_CBYTU, "CBYTU");
        oDCrodcis1 = new SingleLineEdit(this, W_ODPADY_RODCIS1);
        IssueDateBox = new SingleLineEdit(this, W_ODPADY_DATVYST, "DATVYST");
        ValidFromBox = new SingleLineEdit(this, W_ODPADY_OD1, "OD1");
        ValidToBox = new SingleLineEdit(this, W_ODPADY_DO1, "DO1");
        oDCtyp_odpad = new ComboBox(this, W_ODPADY_TYP_ODPAD);
        KindBox = new SingleLineEdit(this, W_ODPADY_DRUH, "DRUH");
        oDCpocet = new SingleLineEdit(this, W_ODPADY_POCET);
        BedCapacityBox = new SingleLineEdit(this, W_ODPADY_LOZKOKAP, "LOZKOKAP");
        QuantityBox = new SingleLineEdit(this, W_ODPADY_MNOZSTVO, "MNOZSTVO");
        oDCstolicky = new SingleLineEdit(this, W_ODPADY_STOLICKY);
        RateBox = new SingleLineEdit(this, W_ODPADY_SADZBA, "SADZBA");
        AltRateBox = new SingleLineEdit(this, W_ODPADY_SADZBA1, "SADZBA1");
        oDCpoceta = new SingleLineEdit(this, W_ODPADY_POCETA);
        oDCpocetb = new SingleLineEdit(this, W_ODPADY_POCETB);
        oDCpoplatok = new SingleLineEdit(this, W_ODPADY_POPLATOK);
        oDCpoplnadoba = new SingleLineEdit(this, W_ODPADY_POPLNADOBA);
        oDCpopluloz = new SingleLineEdit(this, W_ODPADY_POPLULOZ);
        oDCkorekcia = new CheckBox(this, W_ODPADY_KOREKCIA, "Korekcia");
        oDCpovpopl = new SingleLineEdit(this, W_ODPADY_POVPOPL);
        oDCulava = new SingleLineEdit(this, W_ODPADY_ULAVA);
        oDCpokuty = new SingleLineEdit(this, W_ODPADY_POKUTY);
        oDCdatstorno = new SingleLineEdit(this, W_ODPADY_DATSTORNO);
        TaxBox = new SingleLineEdit(this, W_ODPADY_P_DAN, "P_DAN");
        TaxPaymentBox = new SingleLineEdit(this, W_ODPADY_UHRP_DAN, "UHRP_DAN");
        TaxSurchargeBox = new SingleLineEdit(this, W_ODPADY_ZVYSP_DAN, "ZVYSP_DAN");
        PenaltyPaymentBox = new SingleLineEdit(this, W_ODPADY_UHRPOK, "UHRPOK");
        PenaltySurchargeBox = new SingleLineEdit(this, W_ODPADY_ZVYSPOK, "ZVYSPOK");
        oDCspolu = new SingleLineEdit(this, W_ODPADY_SPOLU);
        NoteBox = new SingleLineEdit(this, W_ODPADY_POZN, "POZN");
        ContainerTypeBox = new SingleLineEdit(this, W_ODPADY_DRUHNADOBY, "DRUHNADOBY");
        oDCtmst = new SingleLineEdit(this, W_ODPADY_TMST);
        // Controls the W_ODPADY_ dialog lacks take the ids after its last one (TMST).
        oDCtyp_ws = new SingleLineEdit(this, W_ODPADY_TMST + 1);
        oDCpopis_ws = new SingleLineEdit(this, W_ODPADY_TMST + 2);
        oCCbtnKoef = new PushButton(this, W_ODPADY_BTNKOEF, "Koeficienty", "btnKoef");
        oCCbtnAktualizuj = new PushButton(this, W_ODPADY_TMST + 3, "Aktualizuj z evidencie", "btnAktualizuj");
        oCCbtnAktualizuj1 = new PushButton(this, W_ODPADY_TMST + 4, "Obyvatelia ulice", "btnAktualizuj1");
        oCCbtnFilter = new PushButton(this, W_ODPADY_TMST + 5, "Filter podľa priezviska", "btnFilter");
        oDCZoznamView = new ListView(this, W_ODPADY_ZOZNAMVIEW);
        oDCpriezv1 = new SingleLineEdit(this, W_ODPADY_PRIEZV1);
        oDCmeno1 = new SingleLineEdit(this, W_ODPADY_MENO1);
        oDCdatnar1 = new SingleLineEdit(this, W_ODPADY_DATNAR1);
        oDCulica1 = new SingleLineEdit(this, W_ODPADY_ULICA1);
        oDCrc = new SingleLineEdit(this, W_ODPADY_RC);
        // These continue the ids after TMST, since +1 to +5 are taken above. +8 is the last one
        // used, so another control without a dialog id needs +9 or higher.
        oDCdatumod1 = new SingleLineEdit(this, W_ODPADY_TMST + 6);
        oDCdatumdo1 = new SingleLineEdit(this, W_ODPADY_TMST + 7);
        oDCzapocitaj = new SingleLineEdit(this, W_ODPADY_TMST + 8);
        oDCpoznamka = new SingleLineEdit(this, W_ODPADY_POZNAMKA);
        oDCidzoznam = new SingleLineEdit(this, W_ODPADY_IDZOZNAM);
        oCCbtnPridat = new PushButton(this, W_ODPADY_BTNPRIDAT, "Pridať", "btnPridat");
        oCCbtnUpravit = new PushButton(this, W_ODPADY_BTNUPRAVIT, "Upraviť", "btnUpravit");
        oCCbtnVymazat = new PushButton(this, W_ODPADY_BTNVYMAZAT, "Vymazať", "btnVymazat");
        oCCbtnOK = new PushButton(this, W_ODPADY_BTNOK, "OK", "btnOK");
        oCCbtnOpustit = new PushButton(this, W_ODPADY_BTNOPUSTIT, "Opustiť", "btnOpustit");
        oCCbtnNuluj = new PushButton(this, W_ODPADY_BTNNULUJ, "Nuluj", "btnNuluj");
        // Date fields, as their field specs are.
        foreach (SingleLineEdit oDatum in new[] { IssueDateBox, ValidFromBox, ValidToBox, oDCdatstorno }) oDatum.Value = __Date.NullDate();
        // A null G_A_POPIS leaves the typ_odpad list empty.
        foreach (__Usual cTyp in G_A_POPIS ?? new __Array()) oDCtyp_odpad.AddItem(cTyp);
        // Type and korekcia stay disabled until EnableOdpady.
        oDCtyp_odpad.Disable();
        oDCkorekcia.Disable();
        // Browse mode reads its own server. PostInit replaces this in the edit form.
        oAktBrowser = this;
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>The entry fields of a person of the list, in the order the list's functions take them.</summary>
    private SingleLineEdit[] Osoba() => new[] { oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka };
    /// <summary>
    /// These are the buttons PostInit hides in browse mode, and the ones btnOK and btnOpustit take.
    /// </summary>
    private PushButton[] Tlacidla() => new[] { oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit };

    /// <summary>The browse window (uExtra NIL), or the edit form of the browse window uExtra's record with its persons.</summary>
    public override __Usual PostInit(params __Usual[] x)
    {
        // Columns are added in both modes. idzoznam has width 0 and no caption, so each row
        // carries its id without showing it.
        foreach (var (oSym, nSirka, cNadpis) in new[] { (FormSymbols._rc, 8, "RČ"), (FormSymbols._priezv, 13, "Priezvisko"), (FormSymbols._meno, 8, "Meno"),
            (FormSymbols._datnar, 8, "Dát. nar."), (FormSymbols._ulica, 20, "Ulica"), (FormSymbols._datumod1, 8, "Dátum od"), (FormSymbols._datumdo1, 8, "Dátum do"),
            (FormSymbols._zapocitaj, 4, "Zap."), (FormSymbols._poznamka, 40, "Poznámka"), (FormSymbols._idzoznam, 0, "") })
            oDCZoznamView.AddColumn(new ListViewColumn { NameSym = oSym, Width = nSirka, Caption = cNadpis });
        // Fewer than four arguments or a NIL uExtra means browse mode: the person fields and list
        // buttons are hidden.
        if (x.Length < 4 || x[3].IsNil)
        {
            Menu = new Z_UPDATEMENU();
            foreach (Control oCtl in Osoba().Concat<Control>(Tlacidla()).Append(oCCbtnNuluj)) oCtl.Hide();
            return __Usual._NIL;
        }
        // Must be set before NaplnOdpady, which reads this window's server by default. NaplnZoznam
        // then needs the tmst that NaplnOdpady fills in.
        oAktBrowser = __Usual.ToObject(x[3]);
        ViewAs(FormSymbols._formview);
        Menu = new PaymentMenu();
        Caption = "[Odpady-oprava]";
        NaplnOdpady();
        // New persons default to counted ("A").
        oDCzapocitaj.Value = "A";
        oCCbtnOK.Hide();
        oCCbtnOpustit.Hide();
        RalviLor.Functions.NaplnZoznam(oDCtmst.Value, oDCZoznamView);
        return __Usual._NIL;
    }

    /// <summary>Loads the form from the row of pServer (default: the browse window's server).</summary>
    public virtual __Usual NaplnOdpady(params __Usual[] x)
    {
        // A non-NIL x[0] is used as the server instead.
        object oServer = __Usual.ToObject(x.Length > 0 && !x[0].IsNil ? x[0] : RT.IVarGet(oAktBrowser, "server"));
        TextControl[] aPolia = { oDCtmst, oDCRODCIS, SurnameBox, CodeBox, oDCulica, oDCsupcis, ApartmentNumberBox, oDCrodcis1, IssueDateBox, ValidFromBox, ValidToBox,
            oDCtyp_odpad, KindBox, oDCpocet, BedCapacityBox, QuantityBox, oDCstolicky, RateBox, AltRateBox, TaxBox, TaxPaymentBox, TaxSurchargeBox, oDCpokuty,
            PenaltyPaymentBox, PenaltySurchargeBox, oDCspolu, oDCpoceta, oDCpocetb, oDCpovpopl, oDCulava, oDCpoplnadoba, oDCpopluloz, oDCpoplatok, oDCdatstorno,
            NoteBox, ContainerTypeBox, oDCtyp_ws, oDCpopis_ws };
        // Column names pair with aPolia by index, and both hold 38 entries in the same order. The
        // loop runs over aPolia, so a missing name throws and a shifted one fills the wrong field.
        string[] aStlpce = ("tmst rodcis priezvisko ks ulica supcis cbytu rodcis1 datvyst od1 do1 typ_odpad druh pocet lozkokap mnozstvo stolicky sadzba sadzba1 p_dan "
            + "uhrp_dan zvysp_dan pokuty uhrpok zvyspok spolu poceta pocetb povpopl ulava poplnadoba popluloz poplatok datstorno pozn druhnadoby typ_ws popis_ws").Split(' ');
        for (int i = 0; i < aPolia.Length; i++)
        {
            __Usual uHodnota = RT.IVarGet(oServer, aStlpce[i]);
            // Strings are trimmed; other values pass unchanged.
            aPolia[i].Value = __Usual.ToObject(uHodnota) is string cText ? (__Usual)cText.Trim() : uHodnota;
        }
        // Both check boxes are set by comparing the column with the text ".T." through
        // __InexactEquals, not by reading it as a logical value.
        oDCPrav.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "prav"), ".T.");
        oDCkorekcia.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "korekcia"), ".T.");
        return __Usual._NIL;
    }

    /// <summary>Opens the edit form's fields (the tax itself only under korekcia).</summary>
    public virtual __Usual EnableOdpady(params __Usual[] x)
    {
        foreach (SingleLineEdit oEdit in new[] { oDCulica, oDCsupcis, ApartmentNumberBox, oDCrodcis1, IssueDateBox, ValidFromBox, ValidToBox, oDCpocet, BedCapacityBox,
            QuantityBox, oDCstolicky, oDCpokuty, PenaltyPaymentBox, PenaltySurchargeBox, oDCpoceta, oDCpocetb, oDCulava, oDCdatstorno, NoteBox, ContainerTypeBox }.Concat(Osoba()))
            oEdit.ReadOnly = false;
        oDCtyp_odpad.Enable();
        oDCkorekcia.Enable();
        // Read once: checking korekcia after this call does not unlock the tax field.
        if ((bool)oDCkorekcia.Value) TaxBox.ReadOnly = false;
        return __Usual._NIL;
    }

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

    public virtual __Usual btnPridat(params __Usual[] x) => RalviLor.Functions.btnPridat(Osoba().Prepend<Control>(oDCZoznamView).Append(oDCtmst).Select(c => (__Usual)c).ToArray());
    /// <summary>
    /// Spelled out because this order differs from Osoba(): rc comes before the dates, and datnar
    /// after zapocitaj.
    /// </summary>
    public virtual __Usual btnUpravit(params __Usual[] x) => RalviLor.Functions.btnUpravit(oDCZoznamView, oDCidzoznam, oDCpriezv1, oDCmeno1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCdatnar1, oDCulica1, oDCpoznamka, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit);
    public virtual __Usual btnOK(params __Usual[] x) => RalviLor.Functions.btnOK(Osoba().Prepend<Control>(oDCZoznamView).Concat(new Control[] { oDCidzoznam, oDCtmst }).Concat(Tlacidla()).Select(c => (__Usual)c).ToArray());
    public virtual __Usual btnOpustit(params __Usual[] x) => RalviLor.Functions.btnOpustit(Osoba().Concat<Control>(Tlacidla()).Select(c => (__Usual)c).ToArray());
    public virtual __Usual btnVymazat(params __Usual[] x) => RalviLor.Functions.btnVymazat(oDCtmst, oDCZoznamView);
}
