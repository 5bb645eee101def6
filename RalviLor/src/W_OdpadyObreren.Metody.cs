using System;
using ObvaRo;
using VO;
using static Global.Functions;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_OdpadyObreren : DataWindow
{
    public override __Usual PreValidate(params __Usual[] x)
    {
        // Only the edit form recalculates and counts as changed.
        if (__Usual.__InexactEquals(Caption, "[Odpady-oprava]"))
        {
            PrepocetDane();
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// The fee by the waste type's row of the tariff (G_A_POPIS, G_A_DRUH, G_A_ZAKL, G_A_PARAM1, G_A_PARAM2), by the first
    /// letter of its kind: "a" persons x PARAM2 for the whole year, else x ZAKL a day; "c" x ZAKL; "d" x ZAKL x pocetb;
    /// "e" x days x ZAKL; "b" (legal persons) pickups (pocet, ZAKL when 0) x PARAM1 a litre x PARAM2 litres x containers
    /// (stolicky, at least 1). Under korekcia the fee (poplatok) is typed. Containers add lozkokap and mnozstvo each; the
    /// relief is pokuty per cent of the fee ("b": the typed ulava, not above the fee). Returns p_dan; an argument only returns it.
    /// </summary>
    public virtual __Usual PrepocetDane(params __Usual[] x)
    {
        string cTyp = Core.AllTrim(oDCtyp_odpad.CurrentText);
        int nPoz = cTyp.Length == 0 || G_A_POPIS == null ? 0 : (int)RT.AScan(G_A_POPIS, cTyp);
        if (nPoz == 0)
        {
            Util.OZT(cTyp, "Nenašiel sa v KOEF");
            return -1;
        }
        string cDruh = Core.AllTrim(G_A_DRUH[nPoz - 1]);
        char cK = cDruh.Length > 0 ? cDruh[0] : ' ';
        double nZakl = (double)G_A_ZAKL[nPoz - 1], nParam1 = (double)G_A_PARAM1[nPoz - 1], nParam2 = (double)G_A_PARAM2[nPoz - 1];
        double nPocet = (double)oDCpocet.Value, nKont = (double)oDCstolicky.Value, nUlava = (double)oDCulava.Value, nPoplatok;
        double nNadoba = (double)oDCpoplnadoba.Value, nUloz = (double)oDCpopluloz.Value, nSadzba = cK == 'b' ? nParam1 : nZakl;
        __Date dOd = RT.CToD(Core.AllTrim(oDCod1.CurrentText)), dDo = RT.CToD(Core.AllTrim(oDCdo1.CurrentText));
        int nDniRok = RT.CToD("31.12." + G_ROK) - RT.CToD("01.01." + G_ROK) + 1, nDni = dOd.IsEmpty || dDo.IsEmpty ? nDniRok : dDo - dOd + 1;
        if (cK == 'b')
        {
            if (nPocet == 0) nPocet = nZakl;
            if (nKont == 0) nKont = 1;
        }
        if ((bool)oDCkorekcia.Value) nPoplatok = (double)oDCpoplatok.Value;
        else if (cK == 'a') nPoplatok = nDni == nDniRok ? nPocet * nParam2 : nPocet * nZakl * nDni;
        else if (cK == 'b') nPoplatok = nPocet * nParam1 * nParam2 * nKont;
        else if (cK == 'c') nPoplatok = nPocet * nZakl;
        else if (cK == 'd') nPoplatok = nPocet * nZakl * (double)oDCpocetb.Value;
        else if (cK == 'e') nPoplatok = nPocet * nDni * nZakl;
        else
        {
            Util.OZT(cDruh + "/" + cTyp, "Neexistuje v KOEF");
            return -1;
        }
        if (!(bool)oDCkorekcia.Value && nKont > 0)
        {
            nUloz = nKont * (double)oDCmnozstvo.Value;
            nNadoba = nKont * (double)oDClozkokap.Value;
        }
        nPoplatok = (double)Util.EuroOdsekni(nPoplatok);
        if (cK != 'b' && (double)oDCpokuty.Value > 0) nUlava = nPoplatok / 100 * (double)oDCpokuty.Value;
        if (cK == 'b' && Math.Abs(nUlava) > Math.Abs(nPoplatok))
        {
            Util.OZT("Chyba", "Zadaná úľava nesmie byť väčšia ako vyrubený poplatok");
            nUlava = 0;
        }
        double nDan = (double)Util.EuroOdsekni(nPoplatok + nNadoba + nUloz - nUlava);
        if (x.Length > 0 && !x[0].IsNil) return nDan;
        oDCdruh.Value = cDruh;
        oDCsadzba.Value = nSadzba;
        oDCpocet.Value = nPocet;
        oDCstolicky.Value = nKont;
        oDCpoplatok.Value = nPoplatok;
        oDCpoplnadoba.Value = nNadoba;
        oDCpopluloz.Value = nUloz;
        oDCulava.Value = nUlava;
        oDCzvysp_dan.Value = oDCspolu.Value = Util.EuroOdsekni(nDan - (double)oDCuhrp_dan.Value);
        oDCP_DAN.Value = nDan;
        if (cK == 'b') oDCdruhnadoby.Value = Core.AllTrim(RT.Str((long)nParam2));
        return nDan;
    }

    public override __Usual OK(params __Usual[] x)
    {
        object oServer = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        __Usual nRecno = RT.IVarGet(oServer, "RECNO");
        RT.Send(oHodinyOkno, "Info", "OK", RT.IVarGet(oServer, "Name"));
        UpdOdpady();
        RT.Send(oHodinyOkno, "hide");
        BolaZmena = false;
        EndWindow();
        Util.SP4_ReOpenPoplatokOkno(nRecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] x)
    {
        __Usual nRecno = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");
        if (BolaZmena)
        {
            if (new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?", TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES)
                return __Usual._NIL;
            RT.Send(Owner, "Rollback");
        }
        EndWindow(true);
        Util.SP4_ReOpenPoplatokOkno(nRecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    /// <summary>Opens the current record in the edit form.</summary>
    public virtual __Usual Rôzne_Oprava(params __Usual[] x)
    {
        if ((bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        var oOkno = new W_OdpadyObreren(Owner, __Usual._NIL, __Usual._NIL, this);
        RT.IVarPut(oOkno, "Size", G_POPL_SIZE);
        RT.IVarPut(oOkno, "Origin", new Point(1, 1));
        oOkno.EnableOdpady();
        oOkno.Show();
        oOkno.StavRiadok(this);
        return __Usual._NIL;
    }

    /// <summary>A new record (the next rodcis1 in the selection) for the payer the shell asks for, opened in the edit form.</summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] x)
    {
        string cWhere = (string)RT.Send(Owner, "ZistiWhere", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
        var oSel = new SQLSelect("select PocetViet=Max(rodcis1) from " + G_FORMAT[0] + (cWhere.Length > 0 ? " where " + cWhere : ""), oSpojenie1);
        oSel.Execute();
        if (!Util.ShowSelError_xide(false, false, oSel)) return __Usual._NIL;
        int nVeta = (int)oSel.FIELDGET(FormSymbols._pocetviet) + 1;
        RT.Send(oHodinyOkno, "Info", "Odpady", "Nová veta");
        RT.Send(Owner, "ZistiIdentUdaje", RT.IVarGet(__Usual.ToObject(Server), "ks"));
        string cTmst = RalviLor.Functions.InsOdpadyObreren(nVeta);
        RT.Send(oHodinyOkno, "hide");
        if (cTmst.Length == 0)
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        RT.Send(Owner, "Commit");
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return Rôzne_Oprava();
    }

    /// <summary>Deletes the current record (journal "V" with its tax) and stands on the next one.</summary>
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
    {
        var oServer = (SQLSelect)__Usual.ToObject(Server);
        if (new TextBox(Owner, "Vymazanie", "Skutočne chceš vymazať ?", TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES)
            return __Usual._NIL;
        int nRecno = oServer.RECNO, nPocet = oServer.RECCOUNT;
        string cTmst = Core.AllTrim(oServer.FIELDGET("tmst")), cDalsi = "EOF";
        __Usual nRodcis = oServer.FIELDGET("rodcis"), nDan = oServer.FIELDGET("p_dan");
        if (nRecno < nPocet)
        {
            oServer.Skip();
            cDalsi = Core.AllTrim(oServer.FIELDGET("tmst"));
            oServer.Skip(-1);
        }
        if (!RalviLor.Functions.VykonajSQL("delete from " + G_FORMAT[0] + " where tmst=@p0", cTmst))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        RT.Send(Owner, "P_Zurnal", cTmst, CCODE, nRodcis, "V", "M", "odpady", 0, __Usual._NIL, nDan);
        RT.Send(Owner, "Commit");
        if (nPocet == 1) return _Návrat(-1);
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cDalsi, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return this;
    }

    /// <summary>Recalculates every row of the select x[0] in this hidden edit form (RalviLor.Functions.CelkPrepocetOdpady).</summary>
    public virtual __Usual CelkPrepocet(params __Usual[] x) => RalviLor.Functions.CelkPrepocetOdpady(this, x);

    public virtual __Usual _Index(params __Usual[] x)
    {
        bool lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
        if (!lBrowse && (RT.AScanExact(new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" }), Core.Upper(pFokusMenoDBFPrem)) > 0
            || RT.__StringEquals(Core.Upper(RT.SubStr(pFokusMenoDBFPrem, 1, 7)), "SINGLE_")))
        {
            Util.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
            return false;
        }
        RT.Send(Browser, "SetFocus");
        if ((bool)Util.F_Index(Caption, this)) RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
        return true;
    }

    public virtual __Usual _Pokračuj(params __Usual[] x) => Util._Pokračuj(this);

    public virtual __Usual _Tlač(params __Usual[] x)
    {
        G_TLACOPRAVA = false;
        RT.Send(oHodinyOkno, "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(Caption, this);
        RT.Send(oHodinyOkno, "Hide");
        return this;
    }

    public virtual __Usual _Návrat(params __Usual[] x) => Util.F_Návrat(x.Length > 0 ? x[0] : __Usual._NIL, this);

    /// <summary>Keeps the name of the field the cursor is in (sort, search and filter work on it in form view).</summary>
    public override __Usual EditFocusChange(params __Usual[] x)
    {
        object oUdalost = __Usual.ToObject(x[0]);
        if ((bool)RT.IVarGet(oUdalost, "GotFocus")) pFokusMenoDBFPrem = (string)RT.IVarGet(oUdalost, "Name") ?? "";
        return __Usual._NIL;
    }
}
