using ObvaRo;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class W_BioOdpady : VO.DataWindow
{
    /// <summary>
    /// Renders a number as an SQL literal. Str pads it to the given width and decimals, AllTrim
    /// drops the padding, and a comma decimal separator becomes a dot. For example, 12.5 with width
    /// 13 and 2 decimals gives "12.50".
    /// </summary>
    private static string SqlNumber(__Usual value, int length, int decimals)
    {
        return RT.StrTran(Core.AllTrim(RT.Str(value, length, decimals)), ",", ".");
    }

    public virtual __Usual UpdBioOdpady(params __Usual[] args)
    {
        // The optional first argument is the server whose current row is updated. If it is missing
        // or NIL, the code below falls back to the current browser.
        __Usual ptrBioOdpady = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        string aSQLCmd = "";
        bool lDanZmena;
        if (ptrBioOdpady.IsNil)                  // Ak ptrBioOdpady nie je definovany (je NIL), nacitam hodnotu z aktualneho servera!
        {
            ptrBioOdpady = RT.IVarGet(oAktBrowser, "server");  // z aktualneho Browseru
        }
        object ptrObject = __Usual.ToObject(ptrBioOdpady);

        // This is read before the update runs, so it compares the row's stored p_dan with the
        // edited tax. It decides below whether the change is journaled.
        lDanZmena = RT.IVarGet(ptrObject, "p_dan") != TaxEdit.Value ? true : false;

        // rodcis is written unquoted, as the trimmed Str of the control value. The table name
        // comes from G_FORMAT[0].
        aSQLCmd = (string)((__Usual)"update " + Global.Functions.G_FORMAT[0] + (__Usual)" set rodcis=" + (__Usual)Core.AllTrim(RT.Str(oDCRODCIS.Value)));
        aSQLCmd = aSQLCmd + ",priezvisko='" + SqlText(Core.AllTrim((string)SurnameEdit.Value)) + "'";
        aSQLCmd = aSQLCmd + ",ks='" + SqlText(Core.AllTrim((string)SymbolEdit.Value)) + "'";
        // Logical flags are stored as the text .T. or .F.
        aSQLCmd = aSQLCmd + ",prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.") + "'";
        aSQLCmd = aSQLCmd + ",ulica='" + SqlText(Core.AllTrim((string)oDCulica.Value)) + "'";
        aSQLCmd = aSQLCmd + ",supcis='" + SqlText(Core.AllTrim((string)oDCsupcis.Value)) + "'";
        aSQLCmd = aSQLCmd + ",cbytu='" + SqlText(Core.AllTrim((string)ApartmentNumberEdit.Value)) + "'";
        aSQLCmd = aSQLCmd + ",rodcis1=" + SqlNumber(oDCrodcis1.Value, 13, 2);
        // A date whose first character sorts below "0", such as a leading space or an empty text,
        // is written as ten spaces. From here on each fragment leaves its quote open and the next
        // fragment starts by closing it, so these steps must stay in this order.
        if (string.CompareOrdinal(RT.SubStr(IssueDateEdit.CurrentText, 1, 1), "0") < 0)
        {
            aSQLCmd = aSQLCmd + ",datvyst='" + Core.Space(10);
        }
        else
        {
            aSQLCmd = aSQLCmd + ",datvyst='" + SqlText(Core.AllTrim((string)IssueDateEdit.CurrentText));
        }
        if (string.CompareOrdinal(RT.SubStr(From1Edit.CurrentText, 1, 1), "0") < 0)
        {
            aSQLCmd = aSQLCmd + "',od1='" + Core.Space(10);
        }
        else
        {
            aSQLCmd = aSQLCmd + "',od1='" + SqlText(Core.AllTrim((string)From1Edit.CurrentText));
        }
        if (string.CompareOrdinal(RT.SubStr(To1Edit.CurrentText, 1, 1), "0") < 0)
        {
            aSQLCmd = aSQLCmd + "',do1='" + Core.Space(10);
        }
        else
        {
            aSQLCmd = aSQLCmd + "',do1='" + SqlText(Core.AllTrim((string)To1Edit.CurrentText));
        }
        aSQLCmd = aSQLCmd + "',typ_odpad='" + SqlText(Core.AllTrim((string)oDCtyp_odpad.CurrentText));
        aSQLCmd = aSQLCmd + "',druh='" + SqlText(Core.AllTrim((string)KindEdit.CurrentText));
        // This closes the last open quote before the numeric columns, which need no quotes.
        aSQLCmd = aSQLCmd + "',pocet=" + SqlNumber(oDCpocet.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",lozkokap=" + SqlNumber(BedCapacityEdit.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",mnozstvo=" + SqlNumber(QuantityEdit.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",stolicky=" + SqlNumber(oDCstolicky.Value, 13, 2);
        // The rates keep more decimals than the amounts: sadzba has 5 in width 8, and sadzba1 has
        // 3.
        aSQLCmd = aSQLCmd + ",sadzba=" + SqlNumber(RateEdit.Value, 8, 5);
        aSQLCmd = aSQLCmd + ",p_dan=" + SqlNumber(TaxEdit.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",uhrp_dan=" + SqlNumber(PaidTaxEdit.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",zvysp_dan=" + SqlNumber(IncreasedTaxEdit.Value, 13, 2);
        aSQLCmd = aSQLCmd + ",pokuty=" + SqlNumber(oDCpokuty.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",spolu=" + SqlNumber(oDCspolu.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",sadzba1=" + SqlNumber(Rate1Edit.Value, 8, 3);

        aSQLCmd = aSQLCmd + ",poceta=" + SqlNumber(oDCpoceta.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",pocetb=" + SqlNumber(oDCpocetb.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",povpopl=" + SqlNumber(oDCpovpopl.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",ulava=" + SqlNumber(oDCulava.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",poplnadoba=" + SqlNumber(oDCpoplnadoba.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",popluloz=" + SqlNumber(oDCpopluloz.Value, 14, 2);
        aSQLCmd = aSQLCmd + ",poplatok=" + SqlNumber(oDCpoplatok.Value, 14, 2);

        if (string.CompareOrdinal(RT.SubStr(oDCdatstorno.CurrentText, 1, 1), "0") < 0)
        {
            aSQLCmd = aSQLCmd + ",datstorno='" + Core.Space(10);
        }
        else
        {
            aSQLCmd = aSQLCmd + ",datstorno='" + SqlText(Core.AllTrim((string)oDCdatstorno.CurrentText));
        }
        aSQLCmd = aSQLCmd + "',pozn='" + SqlText(Core.AllTrim((string)NoteEdit.Value));
        aSQLCmd = aSQLCmd + "',druhnadoby='" + SqlText(Core.AllTrim((string)ContainerTypeEdit.Value));
        // The quote opened here is closed by the where fragment that follows.
        aSQLCmd = aSQLCmd + "',korekcia='" + (oDCkorekcia.Value == true ? ".T." : ".F.");
        aSQLCmd = (string)((__Usual)aSQLCmd + ((__Usual)"' where tmst='" + RT.IVarGet(ptrObject, "tmst") + (__Usual)"'"));                   // TU SI NEPLETI INY ZAZNAM
        // On failure the transaction is rolled back and BolaZmena stays set, so no journal entry
        // is written.
        if ((bool)RT.Send(this.Owner, "StmtExec", aSQLCmd) == false)
        {
            RT.Send(this.Owner, "Rollback");
            return false;
        }
        // A journal entry needs both a pending change and a changed tax. BolaZmena is cleared
        // either way.
        if (BolaZmena)
        {
            if (lDanZmena)
            {
                RT.Send(this.Owner, "P_Zurnal", RT.IVarGet(ptrObject, "tmst"), (__Usual)Global.Functions.CCODE, oDCRODCIS.Value, "U", "M", "bioodpady", TaxEdit.Value, __Usual._NIL, RT.IVarGet(ptrObject, "p_dan"));
            }
            BolaZmena = false;
        }
        // Commit comes after the journal call, so the update and the journal entry end in one
        // commit.
        RT.Send(this.Owner, "Commit");
        return true;
    }

    /// <summary>
    /// Opens a second W_BioOdpady with this window passed in, placed at 1,1 with the size from
    /// G_POPL_SIZE. It then runs CelkPrepocet over the current SQLString and reopens the fee window
    /// for this window.
    /// </summary>
    public virtual __Usual Uzivatel(params __Usual[] args)
    {
        W_BioOdpady oBioWindow;

        oBioWindow = new W_BioOdpady(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        RT.IVarPut(oBioWindow, "Size", new __Usual((object)Global.Functions.G_POPL_SIZE));
        RT.IVarPut(oBioWindow, "Origin", new __Usual(new VO.Point(1, 1)));
        RT.Send(new __Usual(oBioWindow), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return __Usual._NIL;
    }

    /// <summary>
    /// Same as Uzivatel, but passes true as the extra argument to CelkPrepocet.
    /// </summary>
    public virtual __Usual UzivatelPrepocet(params __Usual[] args)
    {
        W_BioOdpady oBioWindow;

        oBioWindow = new W_BioOdpady(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        RT.IVarPut(oBioWindow, "Size", new __Usual((object)Global.Functions.G_POPL_SIZE));
        RT.IVarPut(oBioWindow, "Origin", new __Usual(new VO.Point(1, 1)));
        RT.Send(new __Usual(oBioWindow), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"), true);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return __Usual._NIL;
    }
}
