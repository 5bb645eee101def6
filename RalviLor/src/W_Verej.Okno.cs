using System.Linq;
using ObvaRo;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;
using static Global.Functions;
using static RalviLor.VerejFieldIds;

public partial class W_Verej : DataWindow
{
    public W_Verej(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Verejné]";
        oDCRODCIS = new SingleLineEdit(this, W_VEREJ_RODCIS);
        oDCrodcis1 = new SingleLineEdit(this, W_VEREJ_RODCIS1);
        oDCPRIEZVISKO = new SingleLineEdit(this, W_VEREJ_PRIEZVISKO);
        oDCKS = new SingleLineEdit(this, W_VEREJ_KS);
        oDCprav = new CheckBox(this, W_VEREJ_PRAV, "Právnická osoba");
        oDCciskon = new SingleLineEdit(this, W_VEREJ_CISKON);
        oDCR_Z = new SingleLineEdit(this, W_VEREJ_R_Z);
        oDCDAT_ROZ = new SingleLineEdit(this, W_VEREJ_DAT_ROZ);
        oDCziadost = new SingleLineEdit(this, W_VEREJ_ZIADOST);
        oDCsplatnost = new SingleLineEdit(this, W_VEREJ_SPLATNOST);
        oDCztp = new CheckBox(this, W_VEREJ_ZTP, "ZŤP");
        oDCZrusenie = new CheckBox(this, W_VEREJ_ZRUSENIE, "Zrušenie");
        oDCVYUZITIE = new SingleLineEdit(this, W_VEREJ_VYUZITIE);
        oDCUMIESTNENIE = new SingleLineEdit(this, W_VEREJ_UMIESTNENIE);
        oDCSPZ = new SingleLineEdit(this, W_VEREJ_SPZ);
        oDCdruh = new ComboBox(this, W_VEREJ_DRUH);
        oDCpopis = new ComboBox(this, W_VEREJ_POPIS);
        oDCDATUMOD = new SingleLineEdit(this, W_VEREJ_DATUMOD);
        oDCDATUMDO = new SingleLineEdit(this, W_VEREJ_DATUMDO);
        oDCDNI = new SingleLineEdit(this, W_VEREJ_DNI);
        oDCVYMERA = new SingleLineEdit(this, W_VEREJ_VYMERA);
        oDCSADZBA = new SingleLineEdit(this, W_VEREJ_SADZBA);
        oDCMA_DAT = new SingleLineEdit(this, W_VEREJ_MA_DAT);
        oDCvymera1 = new SingleLineEdit(this, W_VEREJ_VYMERA1);
        oDCFYZ_SADZBA = new SingleLineEdit(this, W_VEREJ_FYZ_SADZBA);
        oDCFYZ_MA_DAT = new SingleLineEdit(this, W_VEREJ_FYZ_MA_DAT);
        oDCkorekcia = new CheckBox(this, W_VEREJ_KOREKCIA, "Korekcia");
        oDCperc = new SingleLineEdit(this, W_VEREJ_PERC);
        oDCulava = new SingleLineEdit(this, W_VEREJ_ULAVA);
        oDCP_DAN = new SingleLineEdit(this, W_VEREJ_P_DAN);
        oDCuhrp_dan = new SingleLineEdit(this, W_VEREJ_UHRP_DAN);
        oDCzvysp_dan = new SingleLineEdit(this, W_VEREJ_ZVYSP_DAN);
        oDCPokuty = new SingleLineEdit(this, W_VEREJ_POKUTY);
        oDCuhrpok = new SingleLineEdit(this, W_VEREJ_UHRPOK);
        oDCzvyspok = new SingleLineEdit(this, W_VEREJ_ZVYSPOK);
        oDCspolu = new SingleLineEdit(this, W_VEREJ_SPOLU);
        oDCPOZN = new SingleLineEdit(this, W_VEREJ_POZN);
        oDCpopis_ws = new SingleLineEdit(this, W_VEREJ_POPIS_WS);
        UpvsIdEdit = new SingleLineEdit(this, W_VEREJ_ID_UPVS, "ID_UPVS");
        oDCtyp_ws = new SingleLineEdit(this, W_VEREJ_TYP_WS);
        oDCFormaVystupu = new SingleLineEdit(this, W_VEREJ_FORMAVYSTUPU);
        oDCDatumPodania = new SingleLineEdit(this, W_VEREJ_DATUMPODANIA);
        oDCCasPodania = new SingleLineEdit(this, W_VEREJ_CASPODANIA);
        oDCPocetPriloh = new SingleLineEdit(this, W_VEREJ_POCETPRILOH);
        oDCDatumPrevzatia = new SingleLineEdit(this, W_VEREJ_DATUMPREVZATIA);
        oDCDatumNotifikacie = new SingleLineEdit(this, W_VEREJ_DATUMNOTIFIKACIE);
        // The date fields hold dates, also while empty.
        foreach (var oEdit in new[] { oDCDAT_ROZ, oDCziadost, oDCsplatnost, oDCDATUMOD, oDCDATUMDO }) oEdit.Value = __Date.NullDate();
        // A NIL list leaves the combo empty instead of failing.
        foreach (__Usual u in G_A_DRUH ?? new __Array()) oDCdruh.AddItem(u);
        foreach (__Usual u in G_A_POPIS ?? new __Array()) oDCpopis.AddItem(u);
        // Stlpec adds each column to the Browser, so the order of these calls is the browse column
        // order.
        oDBRODCIS = Stlpec("rodcis"); oDBrodcis1 = Stlpec("rodcis1"); PriezviskoColumn = Stlpec("priezvisko"); VyuzitieColumn = Stlpec("vyuzitie");
        oDBUMIESTNENIE = Stlpec("umiestnenie"); oDBDATUMOD = Stlpec("datumod"); DateToColumn = Stlpec("datumdo"); DaysColumn = Stlpec("dni");
        oDBVYMERA = Stlpec("vymera"); RateColumn = Stlpec("sadzba"); PDanColumn = Stlpec("p_dan"); oDBPokuty = Stlpec("pokuty");
        UhrpDanColumn = Stlpec("uhrp_dan"); oDBspolu = Stlpec("spolu"); ExtendedPDanColumn = Stlpec("ep_dan"); ExtendedUhrpDanColumn = Stlpec("euhrp_dan");
        oDBespolu = Stlpec("espolu");
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }

    private DataColumn Stlpec(string cPole)
    {
        var oStlpec = new DataColumn(cPole);
        Browser.AddColumn(oStlpec);
        return oStlpec;
    }

    /// <summary>
    /// Server must be an SQLSelect here; the cast throws otherwise.
    /// </summary>
    private SQLSelect Riadok => (SQLSelect)__Usual.ToObject(Server);

    /// <summary>Runs a statement with its values (@p0, ...) in the shell's transaction; on an error shows it, rolls back and gives false.</summary>
    private bool Prikaz(string cSQL, params object[] aHodnoty)
    {
        // On failure the shell's transaction is rolled back, so the caller must return without
        // Commit.
        if (RalviLor.Functions.VykonajSQL(cSQL, aHodnoty)) return true;
        RT.Send(Owner, "Rollback");
        return false;
    }

    /// <summary>Writes the edit form into the record it was opened on; a changed tax goes to the journal.</summary>
    public virtual __Usual UpdVerej(params __Usual[] x)
    {
        // The row written is the one oAktBrowser's server stands on, not this form's own Server.
        var oPointer = (SQLSelect)__Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        // The old tax is read before the update, for the journal below.
        __Usual nStara = oPointer.FIELDGET("p_dan");
        // The position in this list gives the parameter number. The 37 fields take @p0 to @p36,
        // and tmst becomes @p37.
        var aPolia = new (string, Control)[] { ("rodcis", oDCRODCIS), ("rodcis1", oDCrodcis1), ("priezvisko", oDCPRIEZVISKO), ("ks", oDCKS),
            ("prav", oDCprav), ("r_z", oDCR_Z), ("dat_roz", oDCDAT_ROZ), ("vyuzitie", oDCVYUZITIE), ("umiestnenie", oDCUMIESTNENIE),
            ("ciskon", oDCciskon), ("ztp", oDCztp), ("korekcia", oDCkorekcia), ("druh", oDCdruh), ("popis", oDCpopis), ("ziadost", oDCziadost),
            ("splatnost", oDCsplatnost), ("zrusenie", oDCZrusenie), ("vymera", oDCVYMERA), ("vymera1", oDCvymera1), ("datumod", oDCDATUMOD),
            ("datumdo", oDCDATUMDO), ("dni", oDCDNI), ("sadzba", oDCSADZBA), ("ma_dat", oDCMA_DAT), ("fyz_sadzba", oDCFYZ_SADZBA),
            ("fyz_ma_dat", oDCFYZ_MA_DAT), ("perc", oDCperc), ("ulava", oDCulava), ("p_dan", oDCP_DAN), ("pokuty", oDCPokuty),
            ("uhrp_dan", oDCuhrp_dan), ("uhrpok", oDCuhrpok), ("zvysp_dan", oDCzvysp_dan), ("zvyspok", oDCzvyspok), ("spolu", oDCspolu),
            ("pozn", oDCPOZN), ("spz", oDCSPZ) };
        // Numbers go as numbers, dates as dates, flags as .T./.F. and texts trimmed, by the column's type.
        var aHodnoty = aPolia.Select(p => (object)((string)oPointer.FIELDInfo(2, p.Item1) == "N" ? (object)(double)p.Item2.Value
            : p.Item2 is CheckBox || (string)oPointer.FIELDInfo(2, p.Item1) == "D" ? __Usual.ToObject(p.Item2.Value) : Core.AllTrim(p.Item2.Value))).ToList();
        // tmst goes last to match "where tmst=@p" + aPolia.Length. It is also the aHodnoty.Last()
        // passed to the journal.
        aHodnoty.Add((string)oPointer.FIELDGET("tmst"));
        if (!Prikaz("update " + G_FORMAT[0] + " set " + string.Join(",", aPolia.Select((p, i) => p.Item1 + "=@p" + i)) + " where tmst=@p" + aPolia.Length, aHodnoty.ToArray()))
            return false;
        // The journal entry is written only when BolaZmena is set and p_dan differs. BolaZmena is
        // cleared even when the tax stayed the same.
        if (BolaZmena)
        {
            if (nStara != oDCP_DAN.Value)
                RT.Send(Owner, "P_Zurnal", aHodnoty.Last(), CCODE, oDCRODCIS.Value, "U", "M", G_FORMAT[0], oDCP_DAN.Value, __Usual._NIL, nStara);
            BolaZmena = false;
        }
        // The commit runs even when nothing was journaled, and it ends the update's transaction.
        RT.Send(Owner, "Commit");
        return true;
    }

    /// <summary>Rates that no piece holds for Stupava and Senec: the rule every variant shares, the kind's KOEF rate × area × days (a leap year billed as 365 days), less the relief.</summary>
    public virtual __Usual StupavaPrepocetDane(params __Usual[] x)
    {
        // With korekcia, the rate, days and amount stay as typed, and the rate edit is opened
        // instead.
        if (!oDCkorekcia.Value)
        {
            // x[0] is a 1-based kind, so kind 3 takes G_A_PARAM1[2].
            oDCSADZBA.Value = G_A_PARAM1[(int)x[0] - 1];
            // Days are counted inclusively: 01.03. to 31.03. gives 31. Only when both dates are
            // empty is the count 0.
            oDCDNI.Value = __Usual.__InexactEquals(oDCDATUMOD.Value, __Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMDO.Value, __Date.NullDate()) ? (__Usual)0 : oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
            // Only exactly 366 is cut, to 365.
            if (oDCDNI.Value == 366) oDCDNI.Value = 365;
            // Area × days × rate: 10 × 31 × 0.5 gives 155 before EuroOdsekni.
            oDCMA_DAT.Value = Util.EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);
            // This rule has no physical-person part, so its amount, area and rate are zeroed.
            oDCFYZ_MA_DAT.Value = 0;
            oDCvymera1.Value = 0;
            oDCFYZ_SADZBA.Value = 0;
        }
        else oDCSADZBA.ReadOnly = false;
        // The relief is recomputed only for a positive percent; otherwise the typed ulava stays.
        // 155 at 10 % gives 15.5.
        if (oDCperc.Value > 0) oDCulava.Value = (oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / 100 * oDCperc.Value;
        // The tax is amount minus relief, so 155 − 15.5 gives 139.5 before EuroOdsekni.
        oDCP_DAN.Value = Util.EuroOdsekni(oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value - oDCulava.Value);
        // Balances are due minus paid, for the tax and for the fines; spolu is their sum.
        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
        oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
        oDCspolu.Value = Util.EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);
        return oDCP_DAN.Value;
    }

    public virtual __Usual SenecPrepocetDane(params __Usual[] x) => StupavaPrepocetDane(x);

    public virtual __Usual Rôzne_Oprava(params __Usual[] x)
    {
        // Both BoF and EoF mean an empty selection.
        if (Riadok.BoF && Riadok.EoF)
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        // The edit form gets this window as uExtra.
        var oOprava = new W_Verej(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        RT.IVarPut(oOprava, "Size", new __Usual(G_POPL_SIZE));
        RT.IVarPut(oOprava, "Origin", new __Usual(new Point(1, 1)));
        // Fields are opened before Show, so the form never appears locked.
        oOprava.EnableVerej();
        oOprava.Show();
        oOprava.StavRiadok(new __Usual(this));
        return __Usual._NIL;
    }

    /// <summary>A new record of the current row's payer, under the next rodcis1; it opens in the edit form.</summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] x)
    {
        if (Riadok.EoF)
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        string cTmst = Util.ZistiTimeStamp(), cTab = G_FORMAT[0];
        __Usual nRodcis = Riadok.FIELDGET("rodcis");
        RT.Send(new __Usual(oHodinyOkno), "Info", "Verejné", "Nová veta");
        // The new rodcis1 is the payer's highest plus one (records 0, 1 and 2 give 3). The payer
        // fields are copied from the current row, found by tmst.
        if (!Prikaz("insert into " + cTab + "(tmst,rodcis,rodcis1,priezvisko,ks,prav) select @p0,rodcis,(select max(rodcis1)+1 from " + cTab
            + " where rodcis=@p1),priezvisko,ks,prav from " + cTab + " where tmst=@p2", cTmst, (double)nRodcis, (string)Riadok.FIELDGET("tmst")))
            return __Usual._NIL;
        // The new record is journaled with kind "N" and tax 0.
        RT.Send(Owner, "P_Zurnal", cTmst, CCODE, nRodcis, "N", "M", cTab, 0);
        RT.Send(Owner, "Commit");
        // The window is reopened on the new tmst first, so Rôzne_Oprava edits the new record.
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        Rôzne_Oprava();
        RT.Send(new __Usual(oHodinyOkno), "hide");
        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
    {
        // Nothing happens on an empty selection or a No answer.
        if (Riadok.EoF || new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?", TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES)
            return __Usual._NIL;
        string cTmst = (string)Riadok.FIELDGET("tmst");
        // The window then stands on the next row (or the last one).
        string cDalsi = "EOF";
        // On the last row the marker "EOF" goes to the reopen instead of a tmst.
        if (Riadok.RECNO < Riadok.RECCOUNT)
        {
            Riadok.Skip(1);
            cDalsi = (string)Riadok.FIELDGET("tmst");
            // It steps back so that the journal below reads the deleted row's rodcis and p_dan.
            Riadok.Skip(-1);
        }
        if (!Prikaz("delete from " + G_FORMAT[0] + " where tmst=@p0", cTmst)) return __Usual._NIL;
        RT.Send(Owner, "P_Zurnal", cTmst, CCODE, Riadok.FIELDGET("rodcis"), "V", "M", G_FORMAT[0], 0, __Usual._NIL, Riadok.FIELDGET("p_dan"));
        RT.Send(Owner, "Commit");
        // When the only row is deleted, the window closes through _Návrat(-1).
        if (Riadok.RECCOUNT == 1) return _Návrat(-1);
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cDalsi, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    /// <summary>
    /// Copies the current record under the payer's next rodcis1. For Ixtevik the copy is the payer's record of the year
    /// before (VEREJDK of G_ROK_PREDCH), dated over the whole year G_ROK_LAST, and an empty record of the payer (rodcis1 0,
    /// nothing due) is dropped first.
    /// </summary>
    public virtual __Usual KopiaZaznamu(params __Usual[] x)
    {
        if (Riadok.EoF) return __Usual._NIL;
        string cRokPredch = G_ROK_PREDCH, cRokCiel = G_ROK_LAST, cTab = G_FORMAT[0];
        // When the working year is the previous one, the copy lands in G_ROK_PREDCH and the source
        // is the year before it.
        if (G_ROK == G_ROK_PREDCH)
        {
            cRokCiel = G_ROK_PREDCH;
            cRokPredch = Core.AllTrim(RT.Str(RT.Val(G_ROK_PREDCH) - 1));
        }
        // The payer is matched by abs(rodcis), so a negative rodcis finds the same records. The
        // copy is stored with abs(rodcis).
        double nVS = System.Math.Abs((double)Riadok.FIELDGET("rodcis"));
        __Usual nVS1 = Riadok.FIELDGET("rodcis1");
        string cTmst = (string)Riadok.FIELDGET("tmst"), cZdroj = cTab;
        string cText = Core.AllTrim(Riadok.FIELDGET("priezvisko")) + ",VS=" + nVS;
        // The previous-year copy applies only to Ixtevik on the VEREJDK table.
        bool lMinulyRok = G_VERSION == "Ixtevik" && __Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "VEREJDK");
        if (lMinulyRok)
        {
            cZdroj = "VEREJDK" + cRokPredch;
            var oMinuly = new SQLSelect("select tmst,priezvisko from " + cZdroj + " where abs(rodcis)=@p0", oSpojenie1, nVS);
            oMinuly.Execute();
            // With no previous-year record it warns and copies nothing.
            if (oMinuly.EoF)
            {
                Util.OZT("Upozornenie", "Daňovník " + nVS + " nemá záznam v roku " + cRokPredch);
                return new __Usual(this);
            }
            cTmst = (string)oMinuly.FIELDGET("tmst");
            cText = Core.AllTrim(oMinuly.FIELDGET("priezvisko")) + ",VS=" + nVS;
            if (!Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + cRokPredch + " - " + cText)) return __Usual._NIL;
            // An empty placeholder row is dropped and committed by itself, so the drop stays even
            // if the copy below fails.
            if (!Prikaz("delete from " + cTab + " where rodcis=@p0 and rodcis1=0 and p_dan=0 and spolu=0 and vymera=0", nVS)) return __Usual._NIL;
            RT.Send(Owner, "Commit");
        }
        else if (!Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cText + ",VS1=" + nVS1)) return __Usual._NIL;
        string cNovy = Util.ZistiTimeStamp();
        // With no record of the payer left, the copy is his record 0.
        var oMax = new SQLSelect("select coalesce(max(rodcis1)+1,0) as rodcis1 from " + cTab + " where abs(rodcis)=@p0", oSpojenie1, nVS);
        oMax.Execute();
        double nRodcis1 = (double)oMax.FIELDGET("rodcis1");
        // The chain stops at the first failed step, which Prikaz has rolled back. @p3 and @p4 are
        // used only for the previous-year copy.
        if (!(Prikaz("select * into temp kopia from " + cZdroj + " where tmst=@p0", cTmst)
            && Prikaz("update kopia set tmst=@p0,rodcis=abs(rodcis),rodcis1=@p1,pozn=concat(rtrim(ltrim(pozn)),@p2)" + (lMinulyRok ? ",datumod=@p3,datumdo=@p4" : ""),
                cNovy, nRodcis1, " kópia zaznamu VS1=" + nVS1, RT.CToD("01.01." + cRokCiel), RT.CToD("31.12." + cRokCiel))
            && Prikaz("insert into " + cTab + " select * from kopia") && Prikaz("drop table kopia")))
            return __Usual._NIL;
        RT.Send(Owner, "Commit");
        // The window is reopened on the copy.
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cNovy, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    /// <summary>Moves the current record to another payer, who must be in evidpopl with the current ks.</summary>
    public virtual __Usual PoplZmenaVlastnika(params __Usual[] x) => RalviLor.Functions.PoplZmenaVlastnika(this);

    /// <summary>In form view sort, search and filter take the focused field; these are no fields.</summary>
    private bool PoleNenastavene(string cCo)
    {
        // Browse view always has a current column, so there is nothing to check.
        if ((__Symbol)CurrentView == FormSymbols._browseview) return false;
        string cPole = Core.Upper(pFokusMenoDBFPrem);
        // Names from this list, or any name starting with SINGLE_, are edits outside the record.
        if (!new[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" }.Contains(cPole) && !cPole.StartsWith("SINGLE_")) return false;
        Util.OZT("Nenastavená " + cCo + " položka", "Nastav kurzor na položku, podľa ktorej chceš " + (cCo == "triediaca" ? "triediť!" : cCo == "vyhľadávacia" ? "vyhľadávať!" : "filtrovať!"));
        return true;
    }

    public virtual __Usual _Index(params __Usual[] x)
    {
        // The view is read before the focus moves, so the reopened window keeps it.
        bool lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
        if (PoleNenastavene("triediaca")) return false;
        Browser.SetFocus();
        if ((bool)Util.F_Index(Caption, new __Usual(this)))
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
        return true;
    }

    public virtual __Usual _Hľadaj(params __Usual[] x)
    {
        if (PoleNenastavene("vyhľadávacia")) return __Usual._NIL;
        Browser.SetFocus();
        Util._Hladaj(new __Usual(this), Server);
        return new __Usual(this);
    }

    public virtual __Usual _Filter(params __Usual[] x)
    {
        bool lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
        // The filter still runs when no field is set; the flag tells _Filter so.
        bool lNenastavena = PoleNenastavene("filtrovacia");
        Browser.SetFocus();
        if ((bool)Util._Filter(Caption, __Usual._NIL, lNenastavena, new __Usual(this)))
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
        return __Usual._NIL;
    }

    public virtual __Usual _Pokračuj(params __Usual[] x)
    {
        Util._Pokračuj(new __Usual(this));
        return new __Usual(this);
    }

    public virtual __Usual _Tlač(params __Usual[] x)
    {
        // G_TLACOPRAVA is cleared before every print from this window.
        G_TLACOPRAVA = false;
        RT.Send(new __Usual(oHodinyOkno), "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(Caption, new __Usual(this));
        RT.Send(new __Usual(oHodinyOkno), "Hide");
        return new __Usual(this);
    }

    public virtual __Usual _Návrat(params __Usual[] x)
    {
        Util.F_Návrat(x.Length > 0 ? x[0] : __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    /// <summary>Keeps the name of the field that got the focus: sort, search and filter in form view work on it.</summary>
    public override __Usual EditFocusChange(params __Usual[] x)
    {
        // The base handler runs first. The name is kept only on gaining focus, so leaving a field
        // keeps it.
        base.EditFocusChange(x);
        var oUdalost = (EditFocusChangeEvent)__Usual.ToObject(x[0]);
        if (oUdalost.GotFocus) pFokusMenoDBFPrem = oUdalost.Name;
        return __Usual._NIL;
    }
}
