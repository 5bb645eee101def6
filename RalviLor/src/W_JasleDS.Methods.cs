using VO;
using ObvaRo;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;

public partial class W_JasleDS : DataWindow
{
    // ( [server] ) -> success
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
    public virtual __Usual UpdjasleDS(params __Usual[] x)
    {
        // Writes the edited fields of the current row back in one UPDATE, journals a tax change
        // and commits. If the statement fails, it rolls back and returns false.
        string ap = "";
        __Usual server = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
        // With no argument or NIL, the server of the active browser is used.
        if (IsNil(server))
            server = IVarGet(oAktBrowser, "server");
        object row = __Usual.ToObject(server);
        // Read before the update, so it compares the stored p_dan with the edited total tax.
        bool lZmena_dane = IVarGet(row, "p_dan") != ((Control)TotalTax).Value;
        // Here rodcis is quoted text taken from the control's displayed text.
        ap = "update " + Global.Functions.G_FORMAT[0] + " set rodcis='" + SqlText(AllTrim((string)((TextControl)oDCRODCIS).CurrentText)) + "'";
        // Each fragment leaves its quote open and the next one closes it, up to zariadenie, so the
        // order of these steps matters.
        ap += ",priezvisko='" + SqlText(AllTrim((string)((TextControl)oDCPRIEZVISKO).CurrentText));
        ap += "',ks='" + SqlText(AllTrim((string)((TextControl)oDCKS).CurrentText));
        ap += "',prav='" + ((bool)((Control)oDCPrav).Value ? ".T." : ".F.");
        ap += "',zariadenie='" + SqlText(AllTrim((string)((TextControl)oDCzariadenie).CurrentText));
        ap += "',ubytkap=" + AllTrim(Str(((Control)oDCUBYTKAP).Value));
        // The empty date mask "  .  .    " is stored as an empty string; any other text goes in as
        // typed.
        ap += ",datumod1='" + ((string)((TextControl)oDCdatumod1).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod1).CurrentText) + "'";
        ap += ",datumdo1='" + ((string)((TextControl)oDCdatumdo1).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo1).CurrentText) + "'";

        // Each of the twelve periods writes from, to, pausal, strava, day count and total. Pausal
        // and strava use 3 decimals in width 8, and the total uses 2 decimals in width 7. For
        // example, 15.5 gives "15.500" and "15.50".
        ap += ",pausal1=" + StrTran(AllTrim(Str(((Control)oDCPausal1).Value, 8, 3)), ",", ".");
        ap += ",strava1=" + StrTran(AllTrim(Str(((Control)oDCStrava1).Value, 8, 3)), ",", ".");
        // The day count goes in as the raw control text, without quotes.
        ap += ",pocdni1=" + AllTrim((string)((TextControl)DayCount1).CurrentText);
        ap += ",celkom1=" + StrTran(AllTrim(Str(((Control)oDCcelkom1).Value, 7, 2)), ",", ".");
        ap += ",datumod2='" + ((string)((TextControl)oDCdatumod2).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod2).CurrentText) + "'";
        ap += ",datumdo2='" + ((string)((TextControl)oDCdatumdo2).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo2).CurrentText) + "'";
        ap += ",pausal2=" + StrTran(AllTrim(Str(((Control)oDCPausal2).Value, 8, 3)), ",", ".");
        ap += ",strava2=" + StrTran(AllTrim(Str(((Control)oDCStrava2).Value, 8, 3)), ",", ".");
        ap += ",pocdni2=" + AllTrim((string)((TextControl)DayCount2).CurrentText);
        ap += ",celkom2=" + StrTran(AllTrim(Str(((Control)oDCcelkom2).Value, 7, 2)), ",", ".");
        ap += ",datumod3='" + ((string)((TextControl)oDCdatumod3).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod3).CurrentText) + "'";
        ap += ",datumdo3='" + ((string)((TextControl)oDCdatumdo3).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo3).CurrentText) + "'";
        ap += ",pausal3=" + StrTran(AllTrim(Str(((Control)oDCPausal3).Value, 8, 3)), ",", ".");
        ap += ",strava3=" + StrTran(AllTrim(Str(((Control)oDCStrava3).Value, 8, 3)), ",", ".");
        ap += ",pocdni3=" + AllTrim((string)((TextControl)DayCount3).CurrentText);
        ap += ",celkom3=" + StrTran(AllTrim(Str(((Control)oDCcelkom3).Value, 7, 2)), ",", ".");
        ap += ",datumod4='" + ((string)((TextControl)oDCdatumod4).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod4).CurrentText) + "'";
        ap += ",datumdo4='" + ((string)((TextControl)oDCdatumdo4).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo4).CurrentText) + "'";
        ap += ",pausal4=" + StrTran(AllTrim(Str(((Control)oDCPausal4).Value, 8, 3)), ",", ".");
        ap += ",strava4=" + StrTran(AllTrim(Str(((Control)oDCStrava4).Value, 8, 3)), ",", ".");
        ap += ",pocdni4=" + AllTrim((string)((TextControl)DayCount4).CurrentText);
        ap += ",celkom4=" + StrTran(AllTrim(Str(((Control)oDCcelkom4).Value, 7, 2)), ",", ".");
        ap += ",datumod5='" + ((string)((TextControl)oDCdatumod5).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod5).CurrentText) + "'";
        ap += ",datumdo5='" + ((string)((TextControl)oDCdatumdo5).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo5).CurrentText) + "'";
        ap += ",pausal5=" + StrTran(AllTrim(Str(((Control)oDCPausal5).Value, 8, 3)), ",", ".");
        ap += ",strava5=" + StrTran(AllTrim(Str(((Control)oDCStrava5).Value, 8, 3)), ",", ".");
        ap += ",pocdni5=" + AllTrim((string)((TextControl)DayCount5).CurrentText);
        ap += ",celkom5=" + StrTran(AllTrim(Str(((Control)oDCcelkom5).Value, 7, 2)), ",", ".");
        ap += ",datumod6='" + ((string)((TextControl)oDCdatumod6).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod6).CurrentText) + "'";
        ap += ",datumdo6='" + ((string)((TextControl)oDCdatumdo6).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo6).CurrentText) + "'";
        ap += ",pausal6=" + StrTran(AllTrim(Str(((Control)oDCPausal6).Value, 8, 3)), ",", ".");
        ap += ",strava6=" + StrTran(AllTrim(Str(((Control)oDCStrava6).Value, 8, 3)), ",", ".");
        ap += ",pocdni6=" + AllTrim((string)((TextControl)DayCount6).CurrentText);
        ap += ",celkom6=" + StrTran(AllTrim(Str(((Control)oDCcelkom6).Value, 7, 2)), ",", ".");
        ap += ",datumod7='" + ((string)((TextControl)oDCdatumod7).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod7).CurrentText) + "'";
        ap += ",datumdo7='" + ((string)((TextControl)oDCdatumdo7).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo7).CurrentText) + "'";
        ap += ",pausal7=" + StrTran(AllTrim(Str(((Control)oDCPausal7).Value, 8, 3)), ",", ".");
        ap += ",strava7=" + StrTran(AllTrim(Str(((Control)oDCStrava7).Value, 8, 3)), ",", ".");
        ap += ",pocdni7=" + AllTrim((string)((TextControl)DayCount7).CurrentText);
        ap += ",celkom7=" + StrTran(AllTrim(Str(((Control)oDCcelkom7).Value, 7, 2)), ",", ".");
        ap += ",datumod8='" + ((string)((TextControl)oDCdatumod8).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod8).CurrentText) + "'";
        ap += ",datumdo8='" + ((string)((TextControl)oDCdatumdo8).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo8).CurrentText) + "'";
        ap += ",pausal8=" + StrTran(AllTrim(Str(((Control)oDCPausal8).Value, 8, 3)), ",", ".");
        ap += ",strava8=" + StrTran(AllTrim(Str(((Control)oDCStrava8).Value, 8, 3)), ",", ".");
        ap += ",pocdni8=" + AllTrim((string)((TextControl)DayCount8).CurrentText);
        ap += ",celkom8=" + StrTran(AllTrim(Str(((Control)oDCcelkom8).Value, 7, 2)), ",", ".");
        ap += ",datumod9='" + ((string)((TextControl)oDCdatumod9).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod9).CurrentText) + "'";
        ap += ",datumdo9='" + ((string)((TextControl)oDCdatumdo9).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo9).CurrentText) + "'";
        ap += ",pausal9=" + StrTran(AllTrim(Str(((Control)oDCPausal9).Value, 8, 3)), ",", ".");
        ap += ",strava9=" + StrTran(AllTrim(Str(((Control)oDCStrava9).Value, 8, 3)), ",", ".");
        ap += ",pocdni9=" + AllTrim((string)((TextControl)DayCount9).CurrentText);
        ap += ",celkom9=" + StrTran(AllTrim(Str(((Control)oDCcelkom9).Value, 7, 2)), ",", ".");
        ap += ",datumod10='" + ((string)((TextControl)oDCdatumod10).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod10).CurrentText) + "'";
        ap += ",datumdo10='" + ((string)((TextControl)oDCdatumdo10).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo10).CurrentText) + "'";
        ap += ",pausal10=" + StrTran(AllTrim(Str(((Control)oDCPausal10).Value, 8, 3)), ",", ".");
        ap += ",strava10=" + StrTran(AllTrim(Str(((Control)oDCStrava10).Value, 8, 3)), ",", ".");
        ap += ",pocdni10=" + AllTrim((string)((TextControl)DayCount10).CurrentText);
        ap += ",celkom10=" + StrTran(AllTrim(Str(((Control)oDCcelkom10).Value, 7, 2)), ",", ".");
        ap += ",datumod11='" + ((string)((TextControl)oDCdatumod11).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod11).CurrentText) + "'";
        ap += ",datumdo11='" + ((string)((TextControl)oDCdatumdo11).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo11).CurrentText) + "'";
        ap += ",pausal11=" + StrTran(AllTrim(Str(((Control)oDCPausal11).Value, 8, 3)), ",", ".");
        ap += ",strava11=" + StrTran(AllTrim(Str(((Control)oDCStrava11).Value, 8, 3)), ",", ".");
        ap += ",pocdni11=" + AllTrim((string)((TextControl)DayCount11).CurrentText);
        ap += ",celkom11=" + StrTran(AllTrim(Str(((Control)oDCcelkom11).Value, 7, 2)), ",", ".");
        ap += ",datumod12='" + ((string)((TextControl)oDCdatumod12).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumod12).CurrentText) + "'";
        ap += ",datumdo12='" + ((string)((TextControl)oDCdatumdo12).CurrentText == "  .  .    " ? "" : (string)((TextControl)oDCdatumdo12).CurrentText) + "'";
        ap += ",pausal12=" + StrTran(AllTrim(Str(((Control)oDCPausal12).Value, 8, 3)), ",", ".");
        ap += ",strava12=" + StrTran(AllTrim(Str(((Control)oDCStrava12).Value, 8, 3)), ",", ".");
        ap += ",pocdni12=" + AllTrim((string)((TextControl)DayCount12).CurrentText);
        ap += ",celkom12=" + StrTran(AllTrim(Str(((Control)oDCcelkom12).Value, 7, 2)), ",", ".");
        // The overall total is written with no decimals in width 5.
        ap += ",celkom=" + StrTran(AllTrim(Str(((Control)oDCcelkom).Value, 5, 0)), ",", ".");
        ap += ",p_dan=" + StrTran(AllTrim(Str(((Control)TotalTax).Value, 13, 2)), ",", ".");
        ap += ",uhrp_dan=" + StrTran(AllTrim(Str(((Control)PrepaidTax).Value, 13, 2)), ",", ".");
        ap += ",zvysp_dan=" + StrTran(AllTrim(Str(((Control)RemainingTax).Value, 13, 2)), ",", ".");
        ap += ",spolu=" + StrTran(AllTrim(Str(((Control)oDCspolu).Value, 13, 2)), ",", ".");
        // rodcis1 goes in as the raw control text, without quotes.
        ap += ",rodcis1=" + AllTrim((string)((TextControl)oDCrodcis1).CurrentText);
        ap += ",pozn='" + SqlText(AllTrim((string)((Control)oDCPOZN).Value)) + "'";

        // The d_ columns take Value, not CurrentText.
        ap += ",d_meno='" + SqlText(AllTrim((string)((Control)oDCd_meno).Value)) + "'";
        ap += ",d_priezvisko='" + SqlText(AllTrim((string)((Control)oDCd_priezvisko).Value)) + "'";
        ap += ",d_rc='" + SqlText(AllTrim((string)((Control)oDCd_RC).Value)) + "'";
        ap += ",d_ulica='" + SqlText(AllTrim((string)((Control)oDCd_ulica).Value)) + "'";
        ap += ",d_psc='" + SqlText(AllTrim((string)((Control)oDCd_psc).Value)) + "'";
        ap += ",d_mesto='" + SqlText(AllTrim((string)((Control)oDCd_mesto).Value)) + "'";

        // The row's tmst, read through the server, selects the row to update.
        ap += " where tmst='" + IVarGet(row, "tmst").ToString() + "'";
        bool uspech = (bool)Send(this.Owner, "StmtExec", ap);
        if (!uspech)
        {
            Send(this.Owner, "Rollback");
            return false;
        }
        // A journal entry needs both a pending change and a changed tax. BolaZmena is cleared in
        // both cases.
        if (BolaZmena)
        {
            if (lZmena_dane)
            {
                Send(this.Owner, "P_Zurnal", IVarGet(row, "tmst"), Global.Functions.CCODE, ((Control)oDCRODCIS).Value, "U", "M", "Jasle", ((Control)TotalTax).Value, __Usual._NIL, IVarGet(row, "p_dan"));
            }
            BolaZmena = false;
        }
        // Commit follows the journal call, so the update and the entry land in one commit.
        Send(this.Owner, "Commit");
        return true;
    }

    /// <summary>
    /// Doubles single quotes so the text stays one SQL literal, for example a'b becomes a''b. Null
    /// comes back as null, which string concatenation treats as empty.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }
}
