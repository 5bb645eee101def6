/*
 * Writes the edited fields of one record back to the database as a single SQL update, and opens
 * further windows of the same kind. UpdOdpady reads values from the form controls and appends them
 * as text fragments to one statement keyed by the server's tmst column. It runs the statement
 * through the owner, then either rolls back or, after an optional journal entry, commits. The two
 * user methods each build a new window with this one as the fourth constructor argument, size and
 * place it, hand it the current server's SQLString through CelkPrepocet, and then call
 * SP4_ReOpenPoplatokOkno with this window.
 */
using System;
using ObvaRo;

public partial class W_OdpadyObreren : VO.DataWindow
{
    // update Popluatnika
    // Updaties daneho popluatnika.
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
    public virtual __Usual UpdOdpady(params __Usual[] x)
    {
        __Usual oServer = __Usual._NIL; // tento server sluzi na zistenie danoveho cisla Platobcu
        // A server passed as the first argument takes precedence; with no argument or a NIL one,
        // the server of oAktBrowser is read instead.
        if (x != null && x.Length >= 1)
        {
            oServer = x[0];
        }
        if (ObvaRo.RT.Functions.IsNil(oServer))
        {
            oServer = ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server");
        }
        // Bolo zmenene danove cislo????
        bool lDanChg; string cMyString = "";
        // The flag is taken before the update runs. It compares the server's stored p_dan with the
        // value now in the form, and is true when they differ; later it decides whether a journal
        // entry is written.
        lDanChg = !(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oServer), "p_dan") == oDCP_DAN.Value);
        // G_FORMAT[0] is placed where the table name goes, and rodcis is written as a bare number
        // without quotes.
        cMyString = (string) ("update "+Global.Functions.G_FORMAT[0]+" set rodcis="+ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCRODCIS.Value)));
        cMyString += ",priezvisko='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCPRIEZVISKO.Value))))+"'";
        cMyString += ",ks='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCKS.Value))))+"'";
        // Logical fields are stored as the text .T. or .F. inside quotes.
        cMyString += ",prav='"+((bool) (oDCPrav.Value) ? ".T." : ".F.")+"'";
        cMyString += ",ulica='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCulica.Value))))+"'";
        cMyString += ",supcis='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCsupcis.Value))))+"'";
        cMyString += ",cbytu='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCcbytu.Value))))+"'";
        // Numbers are formatted by Str to a width and decimal count and then trimmed. Any comma is
        // replaced by a point, so a value formatted as 1234,50 is written as 1234.50 and cannot
        // split the SET list.
        cMyString += ",rodcis1=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCrodcis1.Value,13,2)),",",".");
        // From here on, quoted fields leave their closing quote open: each following fragment
        // begins with the quote that closes the previous value, so the order of these fragments
        // and their leading quotes must stay in step. A date whose displayed text begins with a
        // character that sorts before "0", such as a space, is written as ten spaces instead of
        // its text.
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(((string) (oDCDATVYST.CurrentText)), 1, 1), "0") < 0)
           {cMyString += ",datvyst='"+ObvaRo.Core.Functions.Space(10);}
        else {cMyString += ",datvyst='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCDATVYST.CurrentText))));}
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(((string) (oDCod1.CurrentText)), 1, 1), "0") < 0)
            {cMyString += "',od1='"+ObvaRo.Core.Functions.Space(10);}
        else {cMyString += "',od1='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCod1.CurrentText))));}
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(((string) (oDCdo1.CurrentText)), 1, 1), "0") < 0)
            {cMyString += "',do1='"+ObvaRo.Core.Functions.Space(10);}
        else {cMyString += "',do1='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCdo1.CurrentText))));}
        cMyString += "',typ_odpad='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCtyp_odpad.CurrentText))));

        cMyString += "',druh='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCdruh.CurrentText))));
        // The leading quote closes the druh value, and pocet starts a run of unquoted numbers.
        cMyString += "',pocet=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpocet.Value,13,2)),",",".");
        cMyString += ",lozkokap=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDClozkokap.Value,13,2)),",",".");
        cMyString += ",mnozstvo=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCmnozstvo.Value,13,2)),",",".");
        cMyString += ",stolicky=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCstolicky.Value,13,2)),",",".");

        // sadzba keeps six decimals and sadzba1 three; the other amounts keep two, in widths of 13
        // or 14.
        cMyString += ",sadzba=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCsadzba.Value,8,6)),",",".");
        cMyString += ",p_dan=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCP_DAN.Value,13,2)),",",".");
        cMyString += ",uhrp_dan=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCuhrp_dan.Value,13,2)),",",".");
        cMyString += ",zvysp_dan=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCzvysp_dan.Value,13,2)),",",".");
        cMyString += ",pokuty=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpokuty.Value,14,2)),",",".");
        cMyString += ",uhrpok=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCuhrpok.Value,13,2)),",",".");
        cMyString += ",zvyspok=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCzvyspok.Value,13,2)),",",".");
        cMyString += ",spolu=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCspolu.Value,14,2)),",",".");
        cMyString += ",sadzba1=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCsadzba1.Value,8,3)),",",".");
        cMyString += ",poceta=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpoceta.Value,14,2)),",",".");
        cMyString += ",pocetb=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpocetb.Value,14,2)),",",".");

        cMyString += ",povpopl=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpovpopl.Value,14,2)),",",".");
        cMyString += ",ulava=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCulava.Value,14,2)),",",".");
        cMyString += ",poplnadoba=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpoplnadoba.Value,14,2)),",",".");
        cMyString += ",popluloz=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpopluloz.Value,14,2)),",",".");
        cMyString += ",poplatok=" + ObvaRo.RT.Functions.StrTran(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oDCpoplatok.Value,14,2)),",",".");

        // datstorno restarts the open-quote pattern, and its quote is closed by the leading quote
        // of the pozn fragment.
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(((string) (oDCdatstorno.CurrentText)), 1, 1), "0") < 0)
           {  cMyString += ",datstorno='"+ObvaRo.Core.Functions.Space(10);  }
        else {  cMyString += ",datstorno='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCdatstorno.CurrentText))));  }
        cMyString += "',pozn='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCPOZN.Value))));

        cMyString += "',druhnadoby='"+SqlText(ObvaRo.Core.Functions.AllTrim(((string) (oDCdruhnadoby.Value))));
        // Any korekcia value other than true is written as .F.
        cMyString += "',korekcia='"+((oDCkorekcia.Value == true) ? ".T." : ".F.");


        // Closes the korekcia quote and limits the update to the row whose tmst equals the
        // server's current tmst.
        cMyString += (string) ("' where tmst='"+SqlText((string) ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oServer), "tmst"))+"'");
        // If the statement fails, it is rolled back and the method returns false without clearing
        // BolaZmena or writing a journal entry.
        if (!(bool) ObvaRo.RT.Functions.__InternalSend(Owner, "StmtExec", cMyString))
        {
            ObvaRo.RT.Functions.__InternalSend(Owner, "Rollback");
            return false;
        }
        if (BolaZmena)
        {
            if (lDanChg)
            {
                // The journal entry is written only when the form reports a change and the tax
                // amount differs. It passes the new amount and the server's p_dan value, and it
                // is sent before Commit.
                ObvaRo.RT.Functions.__InternalSend(Owner, "P_Zurnal", ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oServer), "tmst"), Global.Functions.CCODE, oDCRODCIS.Value, "U",
                                    "M", "odpady", oDCP_DAN.Value, __Usual._NIL, ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oServer), "p_dan"));
            }
            // The change flag is cleared only after a successful update; Commit follows whether or
            // not the form reported a change.
            BolaZmena = false;
        }
        ObvaRo.RT.Functions.__InternalSend(Owner, "Commit");
        return true;
    }


    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__1(params __Usual[] x)
    {
        {
        // The new window gets the same owner, with this window as its fourth constructor argument.
        object oOkno = new W_OdpadyObreren(Owner,__Usual._NIL,__Usual._NIL,(__Usual) this);
        // G_POPL_SIZE sets the window size, and the origin is fixed at point (1,1).
        ObvaRo.RT.Functions.IVarPut(oOkno, "Size", Global.Functions.G_POPL_SIZE);
        ObvaRo.RT.Functions.IVarPut(oOkno, "Origin", (VO.Point) new VO.Point((__Usual) 1,(__Usual) 1));
        // CelkPrepocet receives the current server's SQLString, so the new window works on the
        // same query.
        ObvaRo.RT.Functions.__InternalSend(oOkno, "CelkPrepocet", ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "SQLString"));
        }

        // Called only after the new window is set up, with this window as the only non-NIL
        // argument.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL,__Usual._NIL,__Usual._NIL,__Usual._NIL,__Usual._NIL,(__Usual) this);
        return __Usual._NIL;
    }


    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__2(params __Usual[] x)
    {
        {
        object oOkno = new W_OdpadyObreren(Owner,__Usual._NIL,__Usual._NIL,(__Usual) this);
        ObvaRo.RT.Functions.IVarPut(oOkno, "Size", Global.Functions.G_POPL_SIZE);
        ObvaRo.RT.Functions.IVarPut(oOkno, "Origin", (VO.Point) new VO.Point((__Usual) 1,(__Usual) 1));
        // Same as the first user method, except that CelkPrepocet also gets true as a second
        // argument.
        ObvaRo.RT.Functions.__InternalSend(oOkno, "CelkPrepocet", ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "SQLString"), true);
        }
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL,__Usual._NIL,__Usual._NIL,__Usual._NIL,__Usual._NIL,(__Usual) this);
        return __Usual._NIL;
    }
}
