using ObvaRo;
using VO;
using static Global.Functions;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_OdpadyIxrelia : DataWindow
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
    /// The fee of the row by its type's place in the KOEF tables (G_A_POPIS, G_A_DRUH, G_A_ZAKL, G_A_PARAM2) and its kind's first
    /// letter: a per day at ZAKL, or for the whole year at PARAM2; c per piece; d per piece and pocetb; e per piece and day; f per
    /// piece, rate and container volume (or pocetb); f and korekcia keep the fee typed in. Bins and storage come from stolicky; a
    /// pokuty percentage gives the relief. Returns p_dan; with an argument only returns it.
    /// </summary>
    public virtual __Usual PrepocetDane(params __Usual[] x)
    {
        int nPoz = G_A_POPIS == null ? 0 : (int)RT.AScan(G_A_POPIS, oDCtyp_odpad.Value);
        if (RT.Empty(oDCtyp_odpad.Value) || nPoz == 0)
        {
            Util.OZT(oDCtyp_odpad.Value, "Nenašiel sa v KOEF");
            return -1;
        }
        KindBox.Value = Util.leftJustify(G_A_DRUH[nPoz - 1], 2);
        string cDruh = KindBox.Value.ToString();
        double pocet = (double)oDCpocet.Value, sadzba = (double)RateBox.Value, stolicky = (double)oDCstolicky.Value, uloz = (double)oDCpopluloz.Value,
            nadoba = (double)oDCpoplnadoba.Value, ulava = (double)oDCulava.Value, pokuty = (double)oDCpokuty.Value, poplatok;
        __Date dOd = (__Date)ValidFromBox.Value, dDo = (__Date)ValidToBox.Value;
        int nDniRoka = RT.CToD("31.12." + G_ROK) - RT.CToD("01.01." + G_ROK) + 1;
        int nDni = dOd.IsEmpty || dDo.IsEmpty ? nDniRoka : Util.VypocetPoctuDni(dOd, dDo);
        if ((bool)oDCkorekcia.Value || cDruh.StartsWith("f"))
        {
            int nObjem = ContainerTypeBox.TextValue.ToString().Trim().Length;
            poplatok = !cDruh.StartsWith("f") ? (double)oDCpoplatok.Value
                : pocet * sadzba * (nObjem == 3 || nObjem == 4 ? (double)RT.Val(ContainerTypeBox.TextValue) * stolicky : (double)oDCpocetb.Value);
        }
        else
        {
            sadzba = (double)G_A_ZAKL[nPoz - 1];
            if (cDruh.StartsWith("a"))
            {
                if (nDni == nDniRoka) sadzba = (double)G_A_PARAM2[nPoz - 1];
                poplatok = nDni == nDniRoka ? pocet * sadzba : pocet * sadzba * nDni;
            }
            else if (cDruh.StartsWith("c")) poplatok = pocet * sadzba;
            else if (cDruh.StartsWith("d")) poplatok = pocet * sadzba * (double)oDCpocetb.Value;
            else if (cDruh.StartsWith("e")) poplatok = pocet * nDni * sadzba;
            else
            {
                Util.OZT(cDruh.Trim() + "/" + G_A_POPIS[nPoz - 1], "Neexistuje v KOEF");
                return -1;
            }
            if (stolicky > 0)
            {
                uloz = stolicky * (double)QuantityBox.Value;
                nadoba = stolicky * (double)BedCapacityBox.Value;
            }
        }
        poplatok = Util.EuroOdsekni(poplatok);
        if (pokuty > 0) ulava = poplatok / 100 * pokuty;
        double dan = Util.EuroOdsekni(poplatok + nadoba + uloz - ulava);
        if (x.Length > 0 && !x[0].IsNil) return dan;
        RateBox.Value = sadzba;
        oDCpocetb.Value = nDni;
        oDCpoplatok.Value = poplatok;
        oDCpoplnadoba.Value = nadoba;
        oDCpopluloz.Value = uloz;
        oDCulava.Value = ulava;
        TaxSurchargeBox.Value = oDCspolu.Value = Util.EuroOdsekni(dan - (double)TaxPaymentBox.Value);
        TaxBox.Value = dan;
        return dan;
    }

    public override __Usual OK(params __Usual[] x)
    {
        object oServer = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        __Usual nRecno = RT.IVarGet(oServer, "RECNO");
        UpdOdpady();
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
        var oOkno = new W_OdpadyIxrelia(Owner, __Usual._NIL, __Usual._NIL, this);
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
        int nVeta = (int)(double)Util.SelectValueNumeric(G_FORMAT[0], "max(rodcis1)", cWhere.Length > 0 ? cWhere : "1=1") + 1;
        RT.Send(Owner, "ZistiIdentUdaje", RT.IVarGet(__Usual.ToObject(Server), "ks"));
        string cTmst = RalviLor.Functions.InsOdpadyObreren(nVeta);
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

    /// <summary>A search or filter needs a field: the browse view's column or a focused field of the form (not a search box).</summary>
    private bool BezPolozky() => CurrentView != FormSymbols._browseview && (RT.AScanExact(new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" }),
        Core.Upper(pFokusMenoDBFPrem)) > 0 || Core.Upper(pFokusMenoDBFPrem).StartsWith("SINGLE_"));

    public virtual __Usual _Hľadaj(params __Usual[] x)
    {
        if (BezPolozky()) return Util.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
        Util._Hladaj(this, Server);
        return this;
    }

    public virtual __Usual _Filter(params __Usual[] x)
    {
        bool lBez = BezPolozky();
        if (lBez) Util.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
        if ((bool)Util._Filter(Caption, __Usual._NIL, lBez, this))
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, CurrentView == FormSymbols._browseview);
        return __Usual._NIL;
    }
}
