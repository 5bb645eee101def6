using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using static RalviLor.ObrerenWasteControls;
using RT = ObvaRo.RT.Functions;

public partial class W_OdpadyObreren : DataWindow
{
    /// <summary>
    /// The window is either the browse window or the edit form of one record. PostInit decides
    /// which by uExtra.
    /// </summary>
    protected SingleLineEdit oDCRODCIS, oDCPRIEZVISKO, oDCKS, oDCulica, oDCsupcis, oDCcbytu, oDCrodcis1, oDCDATVYST, oDCod1, oDCdo1, oDCdruh, oDCpocet, oDClozkokap, oDCmnozstvo, oDCstolicky, oDCsadzba, oDCsadzba1, oDCP_DAN, oDCuhrp_dan, oDCzvysp_dan, oDCpokuty, oDCuhrpok, oDCzvyspok, oDCspolu, oDCpoceta, oDCpocetb, oDCpovpopl, oDCulava, oDCpoplnadoba, oDCpopluloz, oDCpoplatok, oDCdatstorno, oDCPOZN, oDCdruhnadoby, oDCtmst;
    protected SingleLineEdit oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oDCidzoznam;
    protected ComboBox oDCtyp_odpad;
    protected CheckBox oDCPrav, oDCkorekcia;
    protected ListView oDCZoznamView;
    protected PushButton oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnOK, oCCbtnOpustit, oCCbtnNuluj;
    protected object oAktBrowser;
    protected bool BolaZmena;

    /// <summary>
    /// Every control is built with an id from ObrerenWasteControls before PostInit runs. PostInit
    /// is called last and gets the constructor's arguments after the owner, so uExtra arrives there
    /// as x[3].
    /// </summary>
    public W_OdpadyObreren(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Odpady]";
        oDCRODCIS = new SingleLineEdit(this, W_ODPADYOBREREN_RODCIS);
        oDCPRIEZVISKO = new SingleLineEdit(this, W_ODPADYOBREREN_PRIEZVISKO);
        oDCKS = new SingleLineEdit(this, W_ODPADYOBREREN_KS);
        oDCPrav = new CheckBox(this, W_ODPADYOBREREN_PRAV, "Právnická osoba");
        oDCulica = new SingleLineEdit(this, W_ODPADYOBREREN_ULICA);
        oDCsupcis = new SingleLineEdit(this, W_ODPADYOBREREN_SUPCIS);
        oDCcbytu = new SingleLineEdit(this, W_ODPADYOBREREN_CBYTU);
        oDCrodcis1 = new SingleLineEdit(this, W_ODPADYOBREREN_RODCIS1);
        oDCDATVYST = new SingleLineEdit(this, W_ODPADYOBREREN_DATVYST);
        oDCod1 = new SingleLineEdit(this, W_ODPADYOBREREN_OD1);
        oDCdo1 = new SingleLineEdit(this, W_ODPADYOBREREN_DO1);
        oDCtyp_odpad = new ComboBox(this, W_ODPADYOBREREN_TYP_ODPAD);
        oDCdruh = new SingleLineEdit(this, W_ODPADYOBREREN_DRUH);
        oDCpocet = new SingleLineEdit(this, W_ODPADYOBREREN_POCET);
        oDClozkokap = new SingleLineEdit(this, W_ODPADYOBREREN_LOZKOKAP);
        oDCmnozstvo = new SingleLineEdit(this, W_ODPADYOBREREN_MNOZSTVO);
        oDCstolicky = new SingleLineEdit(this, W_ODPADYOBREREN_STOLICKY);
        oDCsadzba = new SingleLineEdit(this, W_ODPADYOBREREN_SADZBA);
        oDCsadzba1 = new SingleLineEdit(this, W_ODPADYOBREREN_SADZBA1);
        oDCP_DAN = new SingleLineEdit(this, W_ODPADYOBREREN_P_DAN);
        oDCuhrp_dan = new SingleLineEdit(this, W_ODPADYOBREREN_UHRP_DAN);
        oDCzvysp_dan = new SingleLineEdit(this, W_ODPADYOBREREN_ZVYSP_DAN);
        oDCpokuty = new SingleLineEdit(this, W_ODPADYOBREREN_POKUTY);
        oDCuhrpok = new SingleLineEdit(this, W_ODPADYOBREREN_UHRPOK);
        oDCzvyspok = new SingleLineEdit(this, W_ODPADYOBREREN_ZVYSPOK);
        oDCspolu = new SingleLineEdit(this, W_ODPADYOBREREN_SPOLU);
        oDCpoceta = new SingleLineEdit(this, W_ODPADYOBREREN_POCETA);
        oDCpocetb = new SingleLineEdit(this, W_ODPADYOBREREN_POCETB);
        oDCpovpopl = new SingleLineEdit(this, W_ODPADYOBREREN_POVPOPL);
        oDCulava = new SingleLineEdit(this, W_ODPADYOBREREN_ULAVA);
        oDCpoplnadoba = new SingleLineEdit(this, W_ODPADYOBREREN_POPLNADOBA);
        oDCpopluloz = new SingleLineEdit(this, W_ODPADYOBREREN_POPLULOZ);
        oDCpoplatok = new SingleLineEdit(this, W_ODPADYOBREREN_POPLATOK);
        oDCdatstorno = new SingleLineEdit(this, W_ODPADYOBREREN_DATSTORNO);
        oDCPOZN = new SingleLineEdit(this, W_ODPADYOBREREN_POZN);
        oDCdruhnadoby = new SingleLineEdit(this, W_ODPADYOBREREN_DRUHNADOBY);
        oDCkorekcia = new CheckBox(this, W_ODPADYOBREREN_KOREKCIA, "Korekcia");
        oDCtmst = new SingleLineEdit(this, W_ODPADYOBREREN_TMST);
        oDCZoznamView = new ListView(this, W_ODPADYOBREREN_ZOZNAMVIEW);
        oDCpriezv1 = new SingleLineEdit(this, W_ODPADYOBREREN_PRIEZV1);
        oDCmeno1 = new SingleLineEdit(this, W_ODPADYOBREREN_MENO1);
        oDCdatnar1 = new SingleLineEdit(this, W_ODPADYOBREREN_DATNAR1);
        oDCrc = new SingleLineEdit(this, W_ODPADYOBREREN_RC);
        oDCulica1 = new SingleLineEdit(this, W_ODPADYOBREREN_ULICA1);
        oDCdatumod1 = new SingleLineEdit(this, W_ODPADYOBREREN_DATUMOD1);
        oDCdatumdo1 = new SingleLineEdit(this, W_ODPADYOBREREN_DATUMDO1);
        oDCzapocitaj = new SingleLineEdit(this, W_ODPADYOBREREN_ZAPOCITAJ);
        oDCpoznamka = new SingleLineEdit(this, W_ODPADYOBREREN_POZNAMKA);
        oDCidzoznam = new SingleLineEdit(this, W_ODPADYOBREREN_IDZOZNAM);
        oCCbtnPridat = new PushButton(this, W_ODPADYOBREREN_BTNPRIDAT, "Pridať", "btnPridat");
        oCCbtnUpravit = new PushButton(this, W_ODPADYOBREREN_BTNUPRAVIT, "Upraviť", "btnUpravit");
        oCCbtnVymazat = new PushButton(this, W_ODPADYOBREREN_BTNVYMAZAT, "Vymazať", "btnVymazat");
        oCCbtnOK = new PushButton(this, W_ODPADYOBREREN_BTNOK, "OK", "btnOK");
        oCCbtnOpustit = new PushButton(this, W_ODPADYOBREREN_BTNOPUSTIT, "Opustiť", "btnOpustit");
        oCCbtnNuluj = new PushButton(this, W_ODPADYOBREREN_BTNNULUJ, "Nuluj", "btnNuluj");
        // The combo lists the G_A_POPIS entries in their order and stays empty when that is null.
        // It starts disabled, as does korekcia; EnableOdpady enables both.
        if (G_A_POPIS != null) foreach (__Usual cTyp in G_A_POPIS) oDCtyp_odpad.AddItem(cTyp);
        oDCtyp_odpad.Disable();
        oDCkorekcia.Disable();
        // A server is bound only when one is given. The edit form reads its record through
        // oAktBrowser instead.
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>The entry fields of a person of the list, in the order the list's functions take them.</summary>
    private SingleLineEdit[] Osoba() => new[] { oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka };

    /// <summary>The browse window (uExtra NIL), or the edit form of the browse window uExtra's record with its persons.</summary>
    public override __Usual PostInit(params __Usual[] x)
    {
        // The columns go in before the branch, so the browse window and the edit form get the same
        // list. The idzoznam column has width 0 and an empty caption, so it is not visible, but
        // each row still carries the id.
        foreach (var (oSym, nSirka, cNadpis) in new[] { (FormSymbols._rc, 8, "RČ"), (FormSymbols._priezv, 13, "Priezvisko"), (FormSymbols._meno, 8, "Meno"),
            (FormSymbols._datnar, 8, "Dát. nar."), (FormSymbols._ulica, 20, "Ulica"), (FormSymbols._datumod1, 8, "Dátum od"), (FormSymbols._datumdo1, 8, "Dátum do"),
            (FormSymbols._zapocitaj, 4, "Zap."), (FormSymbols._poznamka, 40, "Poznámka"), (FormSymbols._idzoznam, 0, "") })
            oDCZoznamView.AddColumn(new ListViewColumn { NameSym = oSym, Width = nSirka, Caption = cNadpis });
        // There are fewer than four arguments or uExtra is NIL, so this is the browse window.
        if (x.Length < 4 || x[3].IsNil)
        {
            RT.Send(Browser, "SetStandardStyle", 0);
            Menu = new Z_UPDATEMENU();
            // The browse window shows no person entry. Concat<Control> is needed because the edits
            // and the buttons are arrays of different types.
            foreach (Control oCtl in Osoba().Concat<Control>(new[] { oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnOK, oCCbtnOpustit, oCCbtnNuluj })) oCtl.Hide();
            return __Usual._NIL;
        }
        Background = new Brush(new Color(190, 190, 190));
        // NaplnOdpady reads its row from oAktBrowser's server, so oAktBrowser must be set before
        // the call below.
        oAktBrowser = __Usual.ToObject(x[3]);
        ViewAs(FormSymbols._formview);
        Menu = new PaymentMenu();
        Caption = "[Odpady-oprava]";
        NaplnOdpady();
        // This must follow NaplnOdpady, because korekcia only then holds the record's value.
        // poplatok becomes editable only under korekcia.
        if ((bool)oDCkorekcia.Value) oDCpoplatok.ReadOnly = false;
        // A person added from here is counted ("A") unless the user changes it.
        oDCzapocitaj.Value = "A";
        // OK and Opustiť start hidden. btnUpravit, btnOK and btnOpustit get these buttons passed
        // to them.
        oCCbtnOK.Hide();
        oCCbtnOpustit.Hide();
        // The list is read by the record's tmst, so it has to come after NaplnOdpady filled
        // oDCtmst.
        RalviLor.Functions.NaplnZoznam(oDCtmst.Value, oDCZoznamView);
        return __Usual._NIL;
    }

    /// <summary>Loads the form from the row of pServer (default: the browse window's server).</summary>
    public virtual __Usual NaplnOdpady(params __Usual[] x)
    {
        // When called with no argument, this needs oAktBrowser to be set, which PostInit does only
        // for the edit form.
        object oServer = __Usual.ToObject(x.Length > 0 && !x[0].IsNil ? x[0] : RT.IVarGet(oAktBrowser, "server"));
        foreach (var (oCtl, cPole) in new (Control, string)[] { (oDCtmst, "tmst"), (oDCRODCIS, "rodcis"), (oDCPRIEZVISKO, "priezvisko"), (oDCKS, "ks"),
            (oDCulica, "ulica"), (oDCsupcis, "supcis"), (oDCcbytu, "cbytu"), (oDCrodcis1, "rodcis1"), (oDCDATVYST, "datvyst"), (oDCod1, "od1"), (oDCdo1, "do1"),
            (oDCtyp_odpad, "typ_odpad"), (oDCdruh, "druh"), (oDCpocet, "pocet"), (oDClozkokap, "lozkokap"), (oDCmnozstvo, "mnozstvo"), (oDCstolicky, "stolicky"),
            (oDCsadzba, "sadzba"), (oDCsadzba1, "sadzba1"), (oDCP_DAN, "p_dan"), (oDCuhrp_dan, "uhrp_dan"), (oDCzvysp_dan, "zvysp_dan"), (oDCpokuty, "pokuty"),
            (oDCuhrpok, "uhrpok"), (oDCzvyspok, "zvyspok"), (oDCspolu, "spolu"), (oDCpoceta, "poceta"), (oDCpocetb, "pocetb"), (oDCpovpopl, "povpopl"),
            (oDCulava, "ulava"), (oDCpoplnadoba, "poplnadoba"), (oDCpopluloz, "popluloz"), (oDCpoplatok, "poplatok"), (oDCdatstorno, "datstorno"),
            (oDCPOZN, "pozn"), (oDCdruhnadoby, "druhnadoby") })
        {
            __Usual uHodnota = RT.IVarGet(oServer, cPole);
            // Strings are trimmed so the edits show no padding. Other values, NIL included, pass
            // through unchanged.
            oCtl.Value = __Usual.ToObject(uHodnota) is string cText ? (__Usual)cText.Trim() : uHodnota;
        }
        // Each checkbox is checked only when the column compares equal to ".T.". Any other value
        // leaves it unchecked.
        oDCPrav.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "prav"), ".T.");
        oDCkorekcia.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "korekcia"), ".T.");
        return __Usual._NIL;
    }

    /// <summary>Opens the edit form's fields (the tax itself only under korekcia).</summary>
    public virtual __Usual EnableOdpady(params __Usual[] x)
    {
        // RODCIS, PRIEZVISKO, KS, the rates and the sums stay read-only. The person fields of
        // Osoba are opened with the rest.
        foreach (SingleLineEdit oEdit in new[] { oDCulica, oDCsupcis, oDCcbytu, oDCrodcis1, oDCDATVYST, oDCod1, oDCdo1, oDCpocet, oDClozkokap, oDCmnozstvo, oDCstolicky,
            oDCpokuty, oDCuhrpok, oDCzvyspok, oDCpoceta, oDCpocetb, oDCulava, oDCdatstorno, oDCPOZN, oDCdruhnadoby }.Concat(Osoba()))
            oEdit.ReadOnly = false;
        oDCtyp_odpad.Enable();
        oDCkorekcia.Enable();
        // korekcia is read once, at this call. Checking it afterwards does not open P_DAN here.
        if ((bool)oDCkorekcia.Value) oDCP_DAN.ReadOnly = false;
        return __Usual._NIL;
    }

    /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
    public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

    /// <summary>
    /// The argument order follows each list function's own signature, and these differ; btnUpravit,
    /// for one, passes oDCrc before oDCdatnar1. Keep each order when editing.
    /// </summary>
    public virtual __Usual btnPridat(params __Usual[] x) => RalviLor.Functions.btnPridat(oDCZoznamView, oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oDCtmst);
    public virtual __Usual btnUpravit(params __Usual[] x) => RalviLor.Functions.btnUpravit(oDCZoznamView, oDCidzoznam, oDCpriezv1, oDCmeno1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCdatnar1, oDCulica1, oDCpoznamka, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit);
    public virtual __Usual btnOK(params __Usual[] x) => RalviLor.Functions.btnOK(oDCZoznamView, oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oDCidzoznam, oDCtmst, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit);
    public virtual __Usual btnOpustit(params __Usual[] x) => RalviLor.Functions.btnOpustit(oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit);
    public virtual __Usual btnVymazat(params __Usual[] x) => RalviLor.Functions.btnVymazat(oDCtmst, oDCZoznamView);
    public virtual __Usual btnNuluj(params __Usual[] x) => RalviLor.Functions.btnNuluj(oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka);
}
