/*
 * Writes the current row's edits back with one SQL UPDATE built from the window's controls and run
 * through the owner's StmtExec. On failure it rolls back; on success it commits. Before the
 * commit, when BolaZmena is set and the p_dan value changed, it also calls the owner's P_Zurnal.
 * Two further handlers open a new W_OdpadyRalbelio over the same owner, hand its CelkPrepocet this
 * window's server SQLString (the second adds true), and then call SP4_ReOpenPoplatokOkno with this
 * window.
 */
#pragma warning disable 1591
using ObvaRo;
using VO;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;

public partial class W_OdpadyRalbelio : DataWindow
{
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
    public virtual __Usual UpdOdpady(params __Usual[] args)
    {
        // The optional first argument names the row's server; when it is absent or NIL, the active
        // browser's server is used instead.
        __Usual pServer = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        string cSql = "";
        bool llOK;
        if (RT.IsNil(pServer))
        {
            pServer = RT.IVarGet(oAktBrowser, "server");
        }
        // This is captured before the update runs, so it compares the server's p_dan with the
        // edited value. It is true only when they differ.
        bool lSetPocet = !(RT.IVarGet(__Usual.ToObject(pServer), "p_dan") == TaxEdit.Value);
        // The table name comes from G_FORMAT[0], and rodcis is written unquoted as a number.
        cSql = (string)("update " + Global.Functions.G_FORMAT[0] + " set rodcis=" + Core.AllTrim(RT.Str(oDCRODCIS.Value)));
        cSql += ",priezvisko='" + SqlQuote(Core.AllTrim((string)SurnameEdit.Value)) + "'";
        cSql += ",ks='" + SqlQuote(Core.AllTrim((string)ConstantSymbolEdit.Value)) + "'";
        // Logical fields are stored as the quoted text .T. or .F.
        cSql += ",prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.") + "'";
        cSql += ",ulica='" + SqlQuote(Core.AllTrim((string)oDCulica.Value)) + "'";
        cSql += ",supcis='" + SqlQuote(Core.AllTrim((string)oDCsupcis.Value)) + "'";
        cSql += ",cbytu='" + SqlQuote(Core.AllTrim((string)ApartmentEdit.Value)) + "'";
        // Numbers are formatted by Str with a fixed width and decimal count, trimmed, and any
        // comma is turned into a dot. For example, 12.5 with 2 decimals becomes 12.50.
        cSql += ",rodcis1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCrodcis1.Value, 13, 2)), ",", ".");
        // A first character sorting below "0", such as the space of an empty date mask, stores ten
        // spaces instead. Each date branch leaves its quote open, and the next append closes it
        // with a leading quote.
        if (RT.__StringCompare(RT.SubStr(IssueDateEdit.CurrentText, 1, 1), "0") < 0)
        {
            cSql += ",datvyst='" + Core.Space(10);
        }
        else
        {
            cSql += ",datvyst='" + SqlQuote(Core.AllTrim((string)IssueDateEdit.CurrentText));
        }
        if (RT.__StringCompare(RT.SubStr(FromEdit.CurrentText, 1, 1), "0") < 0)
        {
            cSql += "',od1='" + Core.Space(10);
        }
        else
        {
            cSql += "',od1='" + SqlQuote(Core.AllTrim((string)FromEdit.CurrentText));
        }
        if (RT.__StringCompare(RT.SubStr(ToEdit.CurrentText, 1, 1), "0") < 0)
        {
            cSql += "',do1='" + Core.Space(10);
        }
        else
        {
            cSql += "',do1='" + SqlQuote(Core.AllTrim((string)ToEdit.CurrentText));
        }
        cSql += "',typ_odpad='" + SqlQuote(Core.AllTrim((string)oDCtyp_odpad.CurrentText));
        cSql += "',druh='" + SqlQuote(Core.AllTrim((string)KindEdit.CurrentText));
        cSql += "',pocet=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpocet.Value, 13, 2)), ",", ".");
        cSql += ",lozkokap=" + RT.StrTran(Core.AllTrim(RT.Str(BedCapacityEdit.Value, 13, 2)), ",", ".");
        cSql += ",mnozstvo=" + RT.StrTran(Core.AllTrim(RT.Str(QuantityEdit.Value, 13, 2)), ",", ".");
        cSql += ",stolicky=" + RT.StrTran(Core.AllTrim(RT.Str(oDCstolicky.Value, 13, 2)), ",", ".");
        // The rate columns use 3 decimals in a width of 8, not 2 in 13.
        cSql += ",sadzba=" + RT.StrTran(Core.AllTrim(RT.Str(RateEdit.Value, 8, 3)), ",", ".");
        cSql += ",p_dan=" + RT.StrTran(Core.AllTrim(RT.Str(TaxEdit.Value, 13, 2)), ",", ".");
        cSql += ",uhrp_dan=" + RT.StrTran(Core.AllTrim(RT.Str(PaidTaxEdit.Value, 13, 2)), ",", ".");
        cSql += ",zvysp_dan=" + RT.StrTran(Core.AllTrim(RT.Str(IncreaseTaxEdit.Value, 13, 2)), ",", ".");
        cSql += ",pokuty=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpokuty.Value, 14, 2)), ",", ".");
        cSql += ",spolu=" + RT.StrTran(Core.AllTrim(RT.Str(oDCspolu.Value, 14, 2)), ",", ".");
        cSql += ",sadzba1=" + RT.StrTran(Core.AllTrim(RT.Str(Rate1Edit.Value, 8, 3)), ",", ".");
        cSql += ",poceta=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpoceta.Value, 14, 2)), ",", ".");
        cSql += ",pocetb=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpocetb.Value, 14, 2)), ",", ".");
        cSql += ",povpopl=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpovpopl.Value, 14, 2)), ",", ".");
        cSql += ",ulava=" + RT.StrTran(Core.AllTrim(RT.Str(oDCulava.Value, 14, 2)), ",", ".");
        cSql += ",poplnadoba=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpoplnadoba.Value, 14, 2)), ",", ".");
        cSql += ",popluloz=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpopluloz.Value, 14, 2)), ",", ".");
        cSql += ",poplatok=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpoplatok.Value, 14, 2)), ",", ".");

        if (RT.__StringCompare(RT.SubStr(oDCdatstorno.CurrentText, 1, 1), "0") < 0)
        {
            cSql += ",datstorno='" + Core.Space(10);
        }
        else
        {
            cSql += ",datstorno='" + SqlQuote(Core.AllTrim((string)oDCdatstorno.CurrentText));
        }
        cSql += "',pozn='" + SqlQuote(Core.AllTrim((string)NoteEdit.Value));
        cSql += "',druhnadoby='" + SqlQuote(Core.AllTrim((string)ContainerTypeEdit.Value));
        cSql += "',korekcia='" + (oDCkorekcia.Value == true ? ".T." : ".F.");
        // The row is matched by the server's tmst value, so at most the rows sharing that key are
        // changed.
        cSql += "' where tmst='" + SqlQuote((string)RT.IVarGet(__Usual.ToObject(pServer), "tmst")) + "'";

        // StmtExec's result is cast to bool, and a false result abandons the whole save.
        llOK = (bool)RT.__InternalSend(Owner, "StmtExec", cSql);
        if (!llOK)
        {
            // After the rollback, BolaZmena is left set, so a later successful save can still
            // reach the journaling step.
            RT.__InternalSend(Owner, "Rollback");
            return false;
        }
        if (BolaZmena)
        {
            // P_Zurnal receives the key, CCODE, rodcis, the new p_dan and the server's old p_dan.
            if (lSetPocet)
            {
                RT.__InternalSend(Owner, "P_Zurnal", RT.IVarGet(__Usual.ToObject(pServer), "tmst"), Global.Functions.CCODE, oDCRODCIS.Value, "U", "M", "odpady", TaxEdit.Value, __Usual._NIL, RT.IVarGet(__Usual.ToObject(pServer), "p_dan"));
            }
            // The flag is cleared whether or not P_Zurnal ran, and always before the commit.
            BolaZmena = false;
        }
        RT.__InternalSend(Owner, "Commit");
        return true;
    }

    private static string SqlQuote(string value)
    {
        // A null value is passed through unchanged; otherwise each single quote is doubled so the
        // text stays inside its SQL literal.
        return value == null ? value : value.Replace("'", "''");
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__1(params __Usual[] args)
    {
        object dw;
        dw = new W_OdpadyRalbelio(Owner);
        RT.IVarPut(dw, "Size", new __Usual(Global.Functions.G_POPL_SIZE));

        RT.IVarPut(dw, "Origin", new __Usual(new Point(1, 1)));
        // The new window's CelkPrepocet gets this window's server SQLString, so it works from the
        // same query.
        RT.__InternalSend(new __Usual(dw), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__2(params __Usual[] args)
    {
        object dw;
        dw = new W_OdpadyRalbelio(Owner);
        RT.IVarPut(dw, "Size", new __Usual(Global.Functions.G_POPL_SIZE));

        RT.IVarPut(dw, "Origin", new __Usual(new Point(1, 1)));
        // This handler is the same as the one above, except that true is passed as an extra
        // argument to CelkPrepocet.
        RT.__InternalSend(new __Usual(dw), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"), true);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return __Usual._NIL;
    }
}
#pragma warning restore 1591
