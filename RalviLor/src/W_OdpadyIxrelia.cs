/*
 * Drives a data window over one record set held by oAktBrowser's server: it steps through records,
 * keeps the caption's status text current, syncs a per-year list table from a resident query, sets
 * a filter and reopens the window, and opens a coefficient panel. Forward and back moves save
 * pending edits before the record pointer moves, then refill the form and call StavRiadok to
 * rewrite the caption. btnFilter writes the global UnicavoFilter, which StavRiadok later shows in
 * the caption along with SQL_BYORDER. btnAktualizuj runs its delete and inserts through
 * oShellOkno, which ends them with Commit, or with Rollback at the first failure.
 */
#pragma warning disable 105

using System;
using System.Collections.Generic;
using ObvaRo;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

/// <summary>
/// The W_OdpadyIxrelia class.
/// </summary>
public partial class W_OdpadyIxrelia : VO.DataWindow
{
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
    public virtual __Usual StavRiadok(params __Usual[] args)
    {
        // Takes the window from the first argument and falls back to this window when there is
        // none, so it can be called bare or with the browser.
        __Usual x = (args != null && args.Length > 0) ? args[0] : __Usual._NIL;
        if (x == __Usual._NIL)
        {
            x = this;
        }
        object o = __Usual.ToObject(x);
        string cCapt = (string)RT.IVarGet(o, "Caption");
        // At gives 1-based positions and 0 when the character is missing, so a caption without
        // both brackets is reported and left as it is.
        int np = (int)Core.At("[", cCapt);
        int npz = (int)Core.At("]", cCapt);
        if (np == 0 || npz == 0)
        {
            RT.Send(Global.Functions.oShellOkno, "WarningMessage", "StavRiadok", cCapt + "-caption nemá tvar [...]");
            return __Usual._NIL;
        }

        // Only the bracketed part is kept, so earlier status text is dropped on each call and does
        // not pile up. For "Odpady [ABC] Veta:5/10", np=8 and npz=12, so SubStr(cCapt, 8, 5) gives
        // "[ABC]".
        string cText = (string)RT.SubStr(cCapt, np, npz - np + 1);
        if (x == __Usual._NIL)
        {
            cText += "  Veta:" + Core.AllTrim(RT.Str(RT.IVarGet(__Usual.ToObject(RT.IVarGet(o, "Server")), "RecNo"), 6));
        }
        else
        {
            cText += "  Veta:" + Core.AllTrim(RT.Str(RT.IVarGet(__Usual.ToObject(RT.IVarGet(o, "server")), "RecNo"), 6));
        }
        cText += "/" + Core.AllTrim(RT.Str(RT.IVarGet(__Usual.ToObject(RT.IVarGet(o, "server")), "RecCount"), 6));
        // Filter and index text are added only when the shared globals are non-empty.
        if (RT.Len((__Usual)Global.Functions.UnicavoFilter) != 0)
        {
            cText += " Filter:" + Global.Functions.UnicavoFilter;
        }
        if (RT.Len((__Usual)Global.Functions.SQL_BYORDER) != 0)
        {
            cText += " Index:" + Global.Functions.SQL_BYORDER;
        }
        RT.IVarPut(o, "Caption", cText);
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        object server = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        // Does nothing on the last record, where RECNO equals RECCOUNT.
        if (__Usual.__InexactEquals(RT.IVarGet(server, "RECNO"), RT.IVarGet(server, "RECCOUNT")))
        {
            return __Usual._NIL;
        }
        RT.Send(Global.Functions.oHodinyOkno, "Info", "     >>", " ");
        // Pending edits are saved before the skip so they are written to the record they were made
        // on.
        if (BolaZmena)
        {
            UpdOdpady();
            RT.Send(this.Menu, "DisableItem", 14181);
        }
        RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip");
        RT.Send(Global.Functions.oHodinyOkno, "hide");
        // The form is refilled only after the skip and after the hourglass window is hidden, so it
        // shows the new current record.
        NaplnOdpady();

        StavRiadok(oAktBrowser);
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Späť(params __Usual[] args)
    {
        object server = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
        // Does nothing on the first record.
        if (__Usual.__InexactEquals(RT.IVarGet(server, "RECNO"), 1))
        {
            return __Usual._NIL;
        }
        RT.Send(Global.Functions.oHodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdOdpady();
            RT.Send(this.Menu, "DisableItem", 14182);
        }
        RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip", -1);
        RT.Send(Global.Functions.oHodinyOkno, "hide");
        NaplnOdpady();

        StavRiadok(oAktBrowser);
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pIbaUlica" })]
    public virtual __Usual btnAktualizuj(params __Usual[] args)
    {
        __Usual pIbaUlica = (args != null && args.Length > 0) ? args[0] : __Usual._NIL;
        string cSql;
        string cOd;
        string cDo;

        // A box whose text starts with a character below "0", such as a blank, counts as having no
        // date and gives ten spaces in the insert.
        if (RT.__StringCompare((string)RT.SubStr(ValidFromBox.CurrentText, 1, 1), "0") < 0)
        {
            cOd = Core.Space(10);
        }
        else
        {
            cOd = RT.DToC((__Date)ValidFromBox.Value);
        }
        if (RT.__StringCompare((string)RT.SubStr(ValidToBox.CurrentText, 1, 1), "0") < 0)
        {
            cDo = Core.Space(10);
        }
        else
        {
            cDo = RT.DToC((__Date)ValidToBox.Value);
        }
        // The record number and tmst are read before the query, because the tmst keys the rows
        // that are deleted and inserted and the record number is used to reopen the window.
        int nRecNo = (int)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");

        string cTmst = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "tmst");
        string cUli = Core.AllTrim((string)oDCulica.Value);
        string cSup = Core.AllTrim((string)oDCsupcis.Value);
        string cByt = Core.AllTrim((string)ApartmentNumberBox.Value);
        // An apartment number of "0" counts as no apartment, so it adds no condition.
        if (RT.__StringEquals(cByt, "0"))
        {
            cByt = "";
        }
        cSql = "select * from " + Global.Functions.G_EVIDOBYV + ".DBO.EVIDOBYV where pobyt in ('T','P') ";
        // cUli must equal the resident's street, a space, and both number parts joined with no
        // separator, each part right-trimmed.
        cSql += " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)+rtrim(TRV_CISLO_or1)='" + SqlText(cUli) + "'";
        // With no argument the query also narrows by the other number and the apartment when those
        // are filled in. With any argument it matches on the street text alone.
        if (pIbaUlica == __Usual._NIL)
        {
            if (!RT.Empty(cSup))
            {
                cSql += " and trv_cislo_sup='" + SqlText(cSup) + "'";
            }
            if (!RT.Empty(cByt))
            {
                cSql += " and trv_cislo_bytu='" + SqlText(cByt) + "'";
            }
        }
        cSql += " order by priezvisko";
        VO.SQLSelect oSel = new VO.SQLSelect(cSql, Global.Functions.oSpojenie1);
        oSel.Execute();
        // If the select failed, the cursor is closed and the info window hidden before returning.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oSel))
        {
            oSel.Close();
            Global.Functions.oInfoOkno.Hide();
            return __Usual._NIL;
        }

        if ((bool)oSel.EoF && (bool)oSel.BoF)
        {
            UtilityFunctions.Functions.OZT("Upozornenie", cSql + "\r\n\r\nŽiaden záznam v Evidencii obyvateľstva");
            return __Usual._NIL;
        }

        // Each row is kept twice: as an array for the inserts and as one text line for the user to
        // check.
        string ar = "";
        List<string[]> aSpracovaneZazn = new List<string[]>();
        while (!(bool)oSel.EoF)
        {
            string cPobyt = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._pobyt));
            string cPriezvisko = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._priezvisko));
            string cMeno = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._meno));
            string cRodCislo = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._rodcis));
            string cUlica = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._trv_ulica));
            string cSupCislo = Core.AllTrim(RT.Str(oSel.FIELDGET(FormSymbols._trv_cislo_sup)));
            string cCisloByt = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._trv_cislo_bytu));
            string cCisloOr = Core.AllTrim(RT.Str(oSel.FIELDGET(FormSymbols._trv_cislo_or)));
            string cDatumNar = Core.AllTrim((string)oSel.FIELDGET(FormSymbols._datum_nar));

            aSpracovaneZazn.Add(new string[] { cPobyt, cPriezvisko, cMeno, cRodCislo,
                cDatumNar, cUlica, cCisloOr, cSupCislo, cCisloByt });

            ar += cPobyt + " " + cPriezvisko + " " + cMeno + " " + cRodCislo + " " + cDatumNar + " " + cUlica +
                " " + cCisloOr + " Súp.č. " + cSupCislo + " Č.bytu " + cCisloByt + "\r\n";

            oSel.Skip();
        }
        oSel.Close();
        if (pIbaUlica == __Usual._NIL)
        {
            // Nothing is written unless the user confirms the list. The window is reopened at the
            // saved record whatever the answer.
            if ((bool)UtilityFunctions.Functions.OznamOtazka("Chceš aktualizovať odpady_zoznam" + Global.Functions.G_ROK, ar))
            {
                // Rows for this tmst are deleted first so the inserts replace the old list instead
                // of adding to it.
                cSql = " delete from  odpady_zoznam" + Global.Functions.G_ROK + " where vla_tmst='" + SqlText(cTmst) + "'";
                if (!(bool)RT.Send(Global.Functions.oShellOkno, "StmtExec", cSql))
                {
                    RT.Send(Global.Functions.oShellOkno, "Rollback");
                    return __Usual._NIL;
                }
                foreach (string[] zazn in aSpracovaneZazn)
                {
                    // The values are tmst, surname, first name, birth date, birth number, then
                    // street with number, an empty column, the two dates and 'A'. The stay type
                    // and the other two numbers are not stored.
                    cSql = " insert into odpady_zoznam" + Global.Functions.G_ROK + " values('" + SqlText(cTmst) +
                        "','" + SqlText(zazn[1]) +
                        "','" + SqlText(zazn[2]) +
                        "','" + SqlText(zazn[4]) +
                        "','" + SqlText(zazn[3]) + "'";
                    cSql += ",'" + SqlText(zazn[5] + " " + zazn[6]) + "','','" + cOd + "','" + cDo + "','A')";
                    if (!(bool)RT.Send(Global.Functions.oShellOkno, "StmtExec", cSql))
                    {
                        RT.Send(Global.Functions.oShellOkno, "Rollback");
                        return __Usual._NIL;
                    }
                }
                RT.Send(Global.Functions.oShellOkno, "Commit");
            }
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(nRecNo, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        }
        else
        {
            // The street-only mode just shows the list and changes nothing.
            UtilityFunctions.Functions.OZT("Zoznam s pobytom na ulici " + cUli, ar);
        }
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnAktualizuj1(params __Usual[] args)
    {
        // Any non-NIL argument switches btnAktualizuj to the street-only listing.
        btnAktualizuj(true);
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnFilter(params __Usual[] args)
    {
        // The current view is read before the window closes, so the reopened window can use the
        // same view.
        bool lOBagr = (__Symbol)CurrentView == FormSymbols._browseview;
        if (!RT.Empty(oDCpriezv1.Value))
        {
            // The filter matches records whose tmst has a list entry with a surname containing the
            // typed text. For year "2011" the table name has no suffix. An empty surname box
            // leaves the old UnicavoFilter in place.
            Global.Functions.UnicavoFilter = "tmst IN (select vla_tmst from odpady_zoznam" +
                (RT.__StringEquals(Global.Functions.G_ROK, "2011") ? "" : Global.Functions.G_ROK) +
                " where priezv like '%" + SqlText((string)oDCpriezv1.Value) + "%')";
        }
        EndWindow();
        RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lOBagr);
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnKoef(params __Usual[] args)
    {
        // The panel opens for the trimmed value in oDCtyp_odpad and is kept in the global
        // oMainWindow.
        Global.Functions.oMainWindow = new CisKoefPnl(this, __Usual._NIL, __Usual._NIL, Core.AllTrim((string)oDCtyp_odpad.Value));
        RT.Send(Global.Functions.oMainWindow, "EnableSystemMenu", false);
        RT.Send(Global.Functions.oMainWindow, "EnableMinBox", false);
        RT.Send(Global.Functions.oMainWindow, "show");
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnNuluj(params __Usual[] args)
    {
        // Clearing the listed controls is done by the shared RalviLor.Functions.btnNuluj.
        RalviLor.Functions.btnNuluj(oDCpriezv1, oDCmeno1, oDCdatnar1, oDCulica1, oDCrc, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCpoznamka);
        return __Usual._NIL;
    }

    /// <summary>
    /// Doubles single quotes so a value can go inside a quoted SQL literal, and turns null into an
    /// empty string. For example, O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
}
