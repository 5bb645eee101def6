using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using static RalviLor.ObrerenWasteControls;
using RT = ObvaRo.RT.Functions;

public partial class W_OdpadyTalverix : DataWindow
{
    /// <summary>
    /// This is the browse window. Its ids come from the W_ODPADY_ constants of
    /// ObrerenWasteControls.
    /// </summary>
    protected SingleLineEdit oDCRODCIS, oDCPRIEZVISKO, oDCKS, oDCulica, oDCsupcis, oDCcbytu, oDCrodcis1, oDCDATVYST, oDCod1, oDCdo1, oDCdruh, oDCpocet, oDClozkokap, oDCmnozstvo, oDCstolicky, oDCsadzba, oDCsadzba1, oDCP_DAN, oDCuhrp_dan, oDCzvysp_dan, oDCpokuty, oDCuhrpok, oDCzvyspok, oDCspolu, oDCpoceta, oDCpocetb, oDCpovpopl, oDCulava, oDCpoplnadoba, oDCpopluloz, oDCpoplatok, oDCdatstorno, oDCPOZN, oDCdruhnadoby, oDCtmst;
    protected SingleLineEdit oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka, oDCidzoznam;
    protected FixedText oDCtxtpocet, oDCtxtpocvyvozov, oDCtxtSadzbaLiter, oDCFixedText22, oDCFixedText24, oDCFixedTextpriezv, oDCFixedTextmeno, oDCFixedTextdatnar, oDCtxtRC, oDCFixedTextDatumOd1, oDCFixedTextDatumDo1, oDCFixedTextZap1, oDCtxtPoznamka;
    protected ComboBox oDCtyp_odpad;
    protected CheckBox oDCPrav, oDCkorekcia;
    protected ListView oDCZoznamView;
    protected PushButton oCCbtnstorno, oCCbtnKoef, oCCbtnAktualizuj, oCCbtnAktualizuj1, oCCbtnFilter, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnOK, oCCbtnOpustit, oCCbtnNuluj;
    protected object oAktBrowser;
    protected bool BolaZmena;
    protected string P_TYP;

    public W_OdpadyTalverix(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Odpady]";
        oDCRODCIS = new SingleLineEdit(this, W_ODPADY_RODCIS);
        oDCPRIEZVISKO = new SingleLineEdit(this, W_ODPADY_PRIEZVISKO);
        oDCKS = new SingleLineEdit(this, W_ODPADY_KS);
        oDCPrav = new CheckBox(this, W_ODPADY_PRAV, "Právnická osoba");
        oDCulica = new SingleLineEdit(this, W_ODPADY_ULICA);
        oDCsupcis = new SingleLineEdit(this, W_ODPADY_SUPCIS);
        oDCcbytu = new SingleLineEdit(this, W_ODPADY_CBYTU);
        oDCrodcis1 = new SingleLineEdit(this, W_ODPADY_RODCIS1);
        oDCDATVYST = new SingleLineEdit(this, W_ODPADY_DATVYST);
        oDCod1 = new SingleLineEdit(this, W_ODPADY_OD1);
        oDCdo1 = new SingleLineEdit(this, W_ODPADY_DO1);
        // Both dates start as the null date rather than NIL.
        oDCod1.Value = oDCdo1.Value = __Date.NullDate();
        oDCtyp_odpad = new ComboBox(this, W_ODPADY_TYP_ODPAD);
        oDCdruh = new SingleLineEdit(this, W_ODPADY_DRUH);
        oDCpocet = new SingleLineEdit(this, W_ODPADY_POCET);
        oDCtxtpocet = new FixedText(this, W_ODPADY_TXTPOCET, "počet osôb");
        oDCtxtpocvyvozov = new FixedText(this, W_ODPADY_TXTPOCVYVOZOV, "počet vývozov");
        oDCpokuty = new SingleLineEdit(this, W_ODPADY_POKUTY);
        oDClozkokap = new SingleLineEdit(this, W_ODPADY_LOZKOKAP);
        oDCmnozstvo = new SingleLineEdit(this, W_ODPADY_MNOZSTVO);
        oDCstolicky = new SingleLineEdit(this, W_ODPADY_STOLICKY);
        // This label takes id TMST+1. TMST+2 to +4 go to the buttons below, and +5 to +10 to the
        // person fields.
        oDCtxtSadzbaLiter = new FixedText(this, W_ODPADY_TMST + 1, "sadzba");
        oDCsadzba = new SingleLineEdit(this, W_ODPADY_SADZBA);
        oDCsadzba1 = new SingleLineEdit(this, W_ODPADY_SADZBA1);
        oDCpoceta = new SingleLineEdit(this, W_ODPADY_POCETA);
        oDCpocetb = new SingleLineEdit(this, W_ODPADY_POCETB);
        oDCpoplatok = new SingleLineEdit(this, W_ODPADY_POPLATOK);
        oDCpoplnadoba = new SingleLineEdit(this, W_ODPADY_POPLNADOBA);
        oDCpopluloz = new SingleLineEdit(this, W_ODPADY_POPLULOZ);
        oDCkorekcia = new CheckBox(this, W_ODPADY_KOREKCIA, "Korekcia");
        oCCbtnstorno = new PushButton(this, W_ODPADY_BTNSTORNO, "Storno", "btnstorno");
        oDCFixedText22 = new FixedText(this, W_ODPADY_FIXEDTEXT22, "Pôvodný poplatok, úľava");
        oDCpovpopl = new SingleLineEdit(this, W_ODPADY_POVPOPL);
        oDCulava = new SingleLineEdit(this, W_ODPADY_ULAVA);
        oDCFixedText24 = new FixedText(this, W_ODPADY_FIXEDTEXT24, "Dátum storna");
        oDCdatstorno = new SingleLineEdit(this, W_ODPADY_DATSTORNO);
        oDCP_DAN = new SingleLineEdit(this, W_ODPADY_P_DAN);
        oDCuhrp_dan = new SingleLineEdit(this, W_ODPADY_UHRP_DAN);
        oDCzvysp_dan = new SingleLineEdit(this, W_ODPADY_ZVYSP_DAN);
        oDCuhrpok = new SingleLineEdit(this, W_ODPADY_UHRPOK);
        oDCzvyspok = new SingleLineEdit(this, W_ODPADY_ZVYSPOK);
        oDCspolu = new SingleLineEdit(this, W_ODPADY_SPOLU);
        oDCPOZN = new SingleLineEdit(this, W_ODPADY_POZN);
        oDCdruhnadoby = new SingleLineEdit(this, W_ODPADY_DRUHNADOBY);
        oDCtmst = new SingleLineEdit(this, W_ODPADY_TMST);
        oCCbtnKoef = new PushButton(this, W_ODPADY_BTNKOEF, "Koeficienty", "btnKoef");
        oCCbtnAktualizuj = new PushButton(this, W_ODPADY_TMST + 2, "Aktualizuj z evidencie", "btnAktualizuj");
        oCCbtnAktualizuj1 = new PushButton(this, W_ODPADY_TMST + 3, "Obyvatelia ulice", "btnAktualizuj1");
        oCCbtnFilter = new PushButton(this, W_ODPADY_TMST + 4, "Filter podľa priezviska", "btnFilter");
        oDCZoznamView = new ListView(this, W_ODPADY_ZOZNAMVIEW);
        oDCFixedTextpriezv = new FixedText(this, W_ODPADY_FIXEDTEXTPRIEZV, "Priezvisko");
        oDCpriezv1 = new SingleLineEdit(this, W_ODPADY_PRIEZV1);
        oDCFixedTextmeno = new FixedText(this, W_ODPADY_FIXEDTEXTMENO, "Meno");
        oDCmeno1 = new SingleLineEdit(this, W_ODPADY_MENO1);
        oDCFixedTextdatnar = new FixedText(this, W_ODPADY_FIXEDTEXTDATNAR, "Dátum nar.");
        oDCdatnar1 = new SingleLineEdit(this, W_ODPADY_DATNAR1);
        oDCulica1 = new SingleLineEdit(this, W_ODPADY_ULICA1);
        oDCtxtRC = new FixedText(this, W_ODPADY_TXTRC, "RČ");
        oDCrc = new SingleLineEdit(this, W_ODPADY_RC);
        // Controls the W_ODPADY_ dialog lacks take the ids after its last one (TMST).
        oDCFixedTextDatumOd1 = new FixedText(this, W_ODPADY_TMST + 5, "Dátum od");
        oDCdatumod1 = new SingleLineEdit(this, W_ODPADY_TMST + 6);
        oDCFixedTextDatumDo1 = new FixedText(this, W_ODPADY_TMST + 7, "Dátum do");
        oDCdatumdo1 = new SingleLineEdit(this, W_ODPADY_TMST + 8);
        oDCFixedTextZap1 = new FixedText(this, W_ODPADY_TMST + 9, "Započítať");
        oDCzapocitaj = new SingleLineEdit(this, W_ODPADY_TMST + 10);
        oDCtxtPoznamka = new FixedText(this, W_ODPADY_TXTPOZNAMKA, "Poznámka");
        oDCpoznamka = new SingleLineEdit(this, W_ODPADY_POZNAMKA);
        oDCidzoznam = new SingleLineEdit(this, W_ODPADY_IDZOZNAM);
        oCCbtnPridat = new PushButton(this, W_ODPADY_BTNPRIDAT, "Pridať", "btnPridat");
        oCCbtnUpravit = new PushButton(this, W_ODPADY_BTNUPRAVIT, "Upraviť", "btnUpravit");
        oCCbtnVymazat = new PushButton(this, W_ODPADY_BTNVYMAZAT, "Vymazať", "btnVymazat");
        oCCbtnOK = new PushButton(this, W_ODPADY_BTNOK, "OK", "btnOK");
        oCCbtnOpustit = new PushButton(this, W_ODPADY_BTNOPUSTIT, "Opustiť", "btnOpustit");
        oCCbtnNuluj = new PushButton(this, W_ODPADY_BTNNULUJ, "Nuluj", "btnNuluj");
        // Hidden until the edit form (PostInit), the storno button or a person's edit shows them.
        foreach (Control oCtl in new Control[] { oDCFixedText22, oDCpovpopl, oDCulava, oDCFixedText24, oDCdatstorno, oDCFixedTextpriezv, oDCpriezv1, oDCFixedTextmeno,
            oDCmeno1, oDCFixedTextdatnar, oDCdatnar1, oDCulica1, oDCtxtRC, oDCrc, oDCFixedTextDatumOd1, oDCdatumod1, oDCFixedTextDatumDo1, oDCdatumdo1, oDCFixedTextZap1,
            oDCzapocitaj, oDCtxtPoznamka, oDCpoznamka, oDCidzoznam, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, oCCbtnOK, oCCbtnOpustit, oCCbtnNuluj })
            oCtl.Hide();
        // The combo lists the G_A_POPIS entries and stays empty when that is null. The combo and
        // korekcia start disabled.
        if (G_A_POPIS != null) foreach (__Usual cTyp in G_A_POPIS) oDCtyp_odpad.AddItem(cTyp);
        oDCtyp_odpad.Disable();
        oDCkorekcia.Disable();
        // A browse window steps through its own server; the correction form gets its browser in PostInit.
        oAktBrowser = this;
        // A server is bound only when one is given.
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    /// <summary>
    /// x[0] is the ListView, x[1] the column symbol, x[2] the width and x[3] the caption. All four
    /// arguments are required.
    /// </summary>
    public virtual __Usual PridajColumn(params __Usual[] x)
    {
        ((ListView)__Usual.ToObject(x[0])).AddColumn(new ListViewColumn { NameSym = x[1], Width = x[2], Caption = x[3] });
        return this;
    }

    /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
    public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

    public override __Usual MouseButtonDoubleClick(params __Usual[] x) => CurrentView == FormSymbols._browseview ? Rôzne_Obraz() : Rôzne_Riadok();

    public virtual __Usual Rôzne_Obraz(params __Usual[] x)
    {
        ViewAs(FormSymbols._formview);
        return this;
    }

    public virtual __Usual Rôzne_Riadok(params __Usual[] x)
    {
        // When G_DANZNEHN is set, oInfoKataster is hidden before switching to the browse view.
        if (G_DANZNEHN) RT.Send(oInfoKataster, "Hide");
        ViewAs(FormSymbols._browseview);
        return this;
    }

    public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x) => Posun(s => s.GoTop());
    public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x) => Posun(s => s.GoBottom());
    /// <summary>
    /// The || short-circuits, so Skip is never called on the first row going back or on the last
    /// row going forward.
    /// </summary>
    public virtual __Usual Rôzne_Späť(params __Usual[] x) => Posun(s => s.RECNO == 1 || s.Skip(-1));
    public virtual __Usual Rôzne_Dopredu(params __Usual[] x) => Posun(s => s.RECNO == s.RECCOUNT || s.Skip());

    private __Usual Posun(System.Func<SQLSelect, bool> fKrok)
    {
        // Server is unwrapped with ToObject before the cast.
        fKrok((SQLSelect)__Usual.ToObject(Server));
        StavRiadok();
        // After moving, the browse grid takes the keyboard focus again.
        if (CurrentView == FormSymbols._browseview) Browser.SetFocus();
        return this;
    }
}
