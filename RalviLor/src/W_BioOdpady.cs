/*
 * Handlers for a data window that browses records through oAktBrowser's server. They step back one
 * record after saving pending edits, and they rebuild the year-suffixed odpady_zoznam rows for the
 * current record's tmst from an address query on EVIDOBYV. They also set a surname filter before
 * reopening the fee window, open a coefficient panel, reveal the storno fields, and pass the
 * list-editing buttons to shared functions. Database writes go through Global.Functions.oShellOkno
 * as StmtExec calls followed by Commit or Rollback, and table names gain the G_ROK suffix.
 */
#pragma warning disable 1591

using System.Collections.Generic;

public partial class W_BioOdpady : VO.DataWindow
{
    /// <summary>
    /// Menu item ID that _Späť disables once it has saved pending changes.
    /// </summary>
    private const int MN_SAVEBIODISPO = 14182;

    /// <summary>
    /// Doubles each single quote so a value can sit inside a '...' SQL literal, so O'Neil becomes
    /// O''Neil. Null becomes an empty string rather than throwing.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Moves the browser one record back. Before moving it saves any pending changes and disables
    /// the save menu item, and after moving it reloads the fields and the status line.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual _Späť(params ObvaRo.__Usual[] x)
    {
        // On the first record the method returns before saving or moving.
        if (ObvaRo.__Usual.__InexactEquals(
                ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO"), 1))
        {
            return ObvaRo.__Usual._NIL;   // browse sa nehybe
        }

        // The clock window shows a "<<" marker while the move runs and is hidden again after the
        // skip.
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oHodinyOkno), "Info", "     <<", " ");

        // Saving comes before the skip, so UpdBioOdpady is called while the server still sits on
        // the record that was edited.
        if (BolaZmena)
        {
            UpdBioOdpady();
            ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Menu), "DisableItem", MN_SAVEBIODISPO);
        }

        // A skip of -1 moves one record back; the RECNO check above keeps this from running on
        // record 1.
        ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"), "skip", -1);

        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oHodinyOkno), "hide");
        // Fields are refilled from the new current record before the status line is updated for
        // the browser.
        NaplnBioOdpady();
        StavRiadok(new ObvaRo.__Usual(oAktBrowser));
        return ObvaRo.__Usual._NIL;
    }

    // -> btnAktualizuj updatuje cely zoznam skupiny polia
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pIbaUlica" })]
    public virtual ObvaRo.__Usual btnAktualizuj(params ObvaRo.__Usual[] x)
    {
        // A missing argument becomes NIL, which selects the full-address mode.
        ObvaRo.__Usual pIbaUlica = (x == null || x.Length < 1) ? ObvaRo.__Usual._NIL : x[0];
        string storedSQL;
        string adrzoznam;
        string pdatod, pdatdo;
        string bUlica, bIdent, bIdent2;
        int primarybuffer;
        string tmst;

        // If the first character of the edit text sorts below "0", as a leading space in a blank
        // date does, the date is stored as ten spaces. Otherwise the edit value is formatted with
        // DToC.
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(new ObvaRo.__Usual[] { From1Edit.CurrentText, 1, 1 }), "0") < 0)
            pdatod = ObvaRo.Core.Functions.Space(10);
        else
            pdatod = ObvaRo.RT.Functions.DToC((ObvaRo.__Date)From1Edit.Value);

        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(new ObvaRo.__Usual[] { To1Edit.CurrentText, 1, 1 }), "0") < 0)
            pdatdo = ObvaRo.Core.Functions.Space(10);
        else
            pdatdo = ObvaRo.RT.Functions.DToC((ObvaRo.__Date)To1Edit.Value);

        // RECNO and tmst are read before the query. tmst keys the delete and the inserts, and
        // RECNO is passed on when the fee window is reopened.
        primarybuffer = (int)ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO");
        tmst = (string)ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "tmst");
        bUlica = ObvaRo.Core.Functions.AllTrim((string)oDCulica.Value);
        bIdent = ObvaRo.Core.Functions.AllTrim((string)oDCsupcis.Value);
        bIdent2 = ObvaRo.Core.Functions.AllTrim((string)ApartmentNumberEdit.Value);
        // These lists run in parallel: index i in each list holds a field from the same result
        // row.
        List<string> aUlica = new List<string>();
        List<string> asuCIS = new List<string>();
        List<string> acisoby = new List<string>();
        List<string> aPriezv = new List<string>();
        List<string> aMeno = new List<string>();
        List<string> aRodcis = new List<string>();
        List<string> aTrv = new List<string>();
        List<string> aVedene = new List<string>();
        List<string> adat = new List<string>();

        // Only rows whose pobyt is T or P are selected. The address must equal the trimmed street
        // plus one space plus the trimmed orientation number, so "Hlavna 12" matches street
        // "Hlavna" and number "12".
        storedSQL = "select * from " + Global.Functions.G_EVIDOBYV + ".DBO.EVIDOBYV where pobyt in ('T','P') ";
        storedSQL += " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)='" + SqlText(bUlica) + "'";
        // Only full-address mode adds the supisne number and apartment number conditions.
        if (ObvaRo.__Usual.__InexactEquals(pIbaUlica, ObvaRo.__Usual._NIL))
        {
            storedSQL += " and trv_cislo_sup='" + SqlText(bIdent) + "'";
            storedSQL += " and trv_cislo_bytu='" + SqlText(bIdent2) + "'";
        }
        storedSQL += " order by priezvisko";

        VO.SQLSelect oSqlServer = new VO.SQLSelect(new ObvaRo.__Usual[] { storedSQL, new ObvaRo.__Usual(Global.Functions.oSpojenie1) });
        oSqlServer.Execute();

        // When ShowSelError_xide returns false, the select is closed, the info window is hidden
        // and nothing is written.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(new ObvaRo.__Usual[] { false, false, new ObvaRo.__Usual((object)oSqlServer) }))
        {
            oSqlServer.Close();
            ((VO.Window)Global.Functions.oInfoOkno).Hide();
            return ObvaRo.__Usual._NIL;
        }

        // EoF and BoF both true means an empty result. The warning shows the address searched, and
        // the table is left untouched.
        if ((bool)oSqlServer.EoF && (bool)oSqlServer.BoF)
        {
            UtilityFunctions.Functions.OZT(new ObvaRo.__Usual[] { "Upozornenie", bUlica + "\r\nSúp.č. " + bIdent + "\r\nČíslo bytu:" + bIdent2 + "\r\n\r\nŽiaden záznam v Evidencii obyvateľstva" });
            return ObvaRo.__Usual._NIL;
        }

        adrzoznam = "";
        // Each row is trimmed field by field. Numeric columns go through Str before trimming, so
        // they end up as plain digit strings.
        while (!(bool)oSqlServer.EoF)
        {
            string nci3 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._pobyt));
            string nci1 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._priezvisko));
            string nci2 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._meno));
            string nci4 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._rodcis));
            string nci5 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._trv_ulica));
            string nci6 = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oSqlServer.FIELDGET(FormSymbols._trv_cislo_sup)));
            string nci7 = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._trv_cislo_bytu));
            string nci8 = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oSqlServer.FIELDGET(FormSymbols._trv_cislo_or)));
            string nved = ObvaRo.Core.Functions.AllTrim((string)oSqlServer.FIELDGET(FormSymbols._datum_nar));
            adat.Add(nci3);
            aPriezv.Add(nci1);
            aMeno.Add(nci2);
            aRodcis.Add(nci4);
            aUlica.Add(nci5);
            asuCIS.Add(nci6);
            acisoby.Add(nci7);
            aTrv.Add(nci8);
            aVedene.Add(nved);
            // Each person adds one line: pobyt, surname, name, rodcis, birth date, street,
            // orientation number, then the supisne and apartment numbers with labels.
            adrzoznam = adrzoznam + nci3 + " " + nci1 + " " + nci2 + " " + nci4 + " " + nved + " " + nci5 + " " + nci8 + " Súp.č. " + nci6 + " Č.bytu " + nci7 + "\r\n";
            oSqlServer.Skip();
        }
        oSqlServer.Close();

        if (ObvaRo.__Usual.__InexactEquals(pIbaUlica, ObvaRo.__Usual._NIL))
        {
            // The collected list is shown as the body of the question, and writing happens only on
            // a yes.
            if ((bool)UtilityFunctions.Functions.OznamOtazka(new ObvaRo.__Usual[] { "Chceš aktualizovať odpady_zoznam" + Global.Functions.G_ROK, adrzoznam }))
            {
                // All rows with this vla_tmst are deleted first, so a repeated run replaces the
                // list rather than adding duplicates.
                storedSQL = " delete from  odpady_zoznam" + Global.Functions.G_ROK + " where vla_tmst='" + SqlText(tmst) + "'";

                // A failed delete triggers Rollback and returns before any insert and without
                // reopening the fee window.
                if (!(bool)ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "StmtExec", storedSQL))
                {
                    ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "Rollback");
                    return ObvaRo.__Usual._NIL;
                }
                for (int i = 0; i < aPriezv.Count; i++)
                {
                    // Values are positional: tmst, surname, name, birth date, rodcis, then street
                    // and orientation number joined by a space. Then come an empty value, the two
                    // dates (ten spaces when blank) and 'A'.
                    storedSQL = " insert into odpady_zoznam" + Global.Functions.G_ROK + " values('" + SqlText(tmst) + "','" +
                        SqlText(aPriezv[i]) + "','" +
                        SqlText(aMeno[i]) + "','" +
                        SqlText(aVedene[i]) + "','" +
                        SqlText(aRodcis[i]) + "'";
                    storedSQL += ",'" + SqlText(aUlica[i]) + " " + SqlText(aTrv[i]) +
                        "','','" + pdatod + "','" + pdatdo + "','A')";

                    // Any failed insert rolls back and returns, so the Commit below runs only
                    // after the delete and every insert have succeeded.
                    if (!(bool)ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "StmtExec", storedSQL))
                    {
                        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "Rollback");
                        return ObvaRo.__Usual._NIL;
                    }
                }
                ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oShellOkno), "Commit");
            }
            // The fee window is reopened with the saved RECNO whether the user answered yes or no.
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(new ObvaRo.__Usual[] { primarybuffer, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, new ObvaRo.__Usual(oAktBrowser) });
        }
        else
        {
            // Street-only mode just shows the list and writes nothing.
            UtilityFunctions.Functions.OZT(new ObvaRo.__Usual[] { "Zoznam s pobytom na ulici " + bUlica, adrzoznam });
        }

        return ObvaRo.__Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnAktualizuj1(params ObvaRo.__Usual[] x)
    {
        // Passing true makes pIbaUlica non-NIL, which selects the street-only listing.
        btnAktualizuj(new ObvaRo.__Usual[] { true });
        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnFilter(params ObvaRo.__Usual[] x)
    {
        // Whether the browse view is current is captured before EndWindow and passed on to the
        // reopened window.
        bool an = (ObvaRo.__Symbol)CurrentView == FormSymbols._browseview;
        if (!ObvaRo.RT.Functions.Empty(Surname1Edit.Value))
        {
            // The filter keeps records whose tmst appears as vla_tmst in a list row with the
            // surname as a substring. When G_ROK is "2011", the table name gets no suffix. An
            // empty surname leaves UnicavoFilter as it was.
            Global.Functions.UnicavoFilter = "tmst IN (select vla_tmst from odpady_zoznam" + (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_ROK, "2011") ? "" : Global.Functions.G_ROK) + " where priezv like '%" + SqlText((string)Surname1Edit.Value) + "%')";
        }
        // This window is ended first, then the fee window is opened again with the filter in
        // place.
        EndWindow();

        RalviLor.Functions.F_OpenPoplatokOkno(new ObvaRo.__Usual[] { ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, true, ObvaRo.__Usual._NIL, an });
        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnKoef(params ObvaRo.__Usual[] x)
    {
        // The panel gets this window as its owner and the trimmed waste type. Its system menu and
        // minimize box are turned off before it is shown.
        Global.Functions.oMainWindow = new CisKoefPnl(new ObvaRo.__Usual[] { new ObvaRo.__Usual(this), ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.Core.Functions.AllTrim((string)oDCtyp_odpad.Value) });
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oMainWindow), "EnableSystemMenu", false);
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oMainWindow), "EnableMinBox", false);
        ObvaRo.RT.Functions.Send(new ObvaRo.__Usual(Global.Functions.oMainWindow), "show");
        return ObvaRo.__Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnNuluj(params ObvaRo.__Usual[] x)
    {
        // Arguments are positional, so their order must match what RalviLor.Functions.btnNuluj
        // expects. The other forwarding handlers use different orders.
        RalviLor.Functions.btnNuluj(new ObvaRo.__Usual[] {
            new ObvaRo.__Usual(Surname1Edit), new ObvaRo.__Usual(oDCmeno1), new ObvaRo.__Usual(oDCdatnar1),
            new ObvaRo.__Usual(oDCulica1), new ObvaRo.__Usual(RcEdit), new ObvaRo.__Usual(oDCdatumod1),
            new ObvaRo.__Usual(oDCdatumdo1), new ObvaRo.__Usual(oDCzapocitaj), new ObvaRo.__Usual(RemarkEdit) });

        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnOK(params ObvaRo.__Usual[] x)
    {
        // Compared with btnPridat, this passes the ID and timestamp edits and all five action
        // buttons in addition to the list and the entry fields.
        RalviLor.Functions.btnOK(new ObvaRo.__Usual[] {
            new ObvaRo.__Usual(ItemsListView), new ObvaRo.__Usual(Surname1Edit), new ObvaRo.__Usual(oDCmeno1),
            new ObvaRo.__Usual(oDCdatnar1), new ObvaRo.__Usual(oDCulica1), new ObvaRo.__Usual(RcEdit),
            new ObvaRo.__Usual(oDCdatumod1), new ObvaRo.__Usual(oDCdatumdo1), new ObvaRo.__Usual(oDCzapocitaj),
            new ObvaRo.__Usual(RemarkEdit), new ObvaRo.__Usual(oDCidzoznam), new ObvaRo.__Usual(TimestampEdit),
            new ObvaRo.__Usual(oCCbtnPridat), new ObvaRo.__Usual(oCCbtnVymazat), new ObvaRo.__Usual(oCCbtnUpravit),
            new ObvaRo.__Usual(oCCbtnOK), new ObvaRo.__Usual(oCCbtnOpustit) });
        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnOpustit(params ObvaRo.__Usual[] x)
    {
        // The same entry fields as btnNuluj are passed, followed by the five action buttons.
        RalviLor.Functions.btnOpustit(new ObvaRo.__Usual[] {
            new ObvaRo.__Usual(Surname1Edit), new ObvaRo.__Usual(oDCmeno1), new ObvaRo.__Usual(oDCdatnar1),
            new ObvaRo.__Usual(oDCulica1), new ObvaRo.__Usual(RcEdit), new ObvaRo.__Usual(oDCdatumod1),
            new ObvaRo.__Usual(oDCdatumdo1), new ObvaRo.__Usual(oDCzapocitaj), new ObvaRo.__Usual(RemarkEdit),
            new ObvaRo.__Usual(oCCbtnPridat), new ObvaRo.__Usual(oCCbtnVymazat), new ObvaRo.__Usual(oCCbtnUpravit),
            new ObvaRo.__Usual(oCCbtnOK), new ObvaRo.__Usual(oCCbtnOpustit) });
        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnPridat(params ObvaRo.__Usual[] x)
    {
        // Passes the list view, the entry fields and the timestamp edit, but no buttons.
        RalviLor.Functions.btnPridat(new ObvaRo.__Usual[] {
            new ObvaRo.__Usual(ItemsListView), new ObvaRo.__Usual(Surname1Edit), new ObvaRo.__Usual(oDCmeno1),
            new ObvaRo.__Usual(oDCdatnar1), new ObvaRo.__Usual(oDCulica1), new ObvaRo.__Usual(RcEdit),
            new ObvaRo.__Usual(oDCdatumod1), new ObvaRo.__Usual(oDCdatumdo1), new ObvaRo.__Usual(oDCzapocitaj),
            new ObvaRo.__Usual(RemarkEdit), new ObvaRo.__Usual(TimestampEdit) });
        return default(ObvaRo.__Usual);
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnstorno(params ObvaRo.__Usual[] x)
    {
        // The current fee is copied into povpopl and the storno date is cleared. The discount,
        // penalty and storno date fields are shown and made editable, the fee is locked, and the
        // storno button hides itself.
        oDCpovpopl.Value = oDCpoplatok.Value;
        oDCdatstorno.Value = "";
        oDCpovpopl.Show();
        oDCulava.Show();
        oDCpokuty.Show();
        oDCdatstorno.Show();
        oDCFixedText21.Show();
        oDCFixedText22.Show();
        oDCFixedText24.Show();
        oDCulava.ReadOnly = false;
        oDCpokuty.ReadOnly = false;
        oDCdatstorno.ReadOnly = false;
        oDCpoplatok.ReadOnly = true;
        oCCbtnstorno.Hide();

        return ObvaRo.__Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual ObvaRo.__Usual btnUpravit(params ObvaRo.__Usual[] x)
    {
        // In this order oDCidzoznam comes second, and the birth date and street edits follow
        // oDCzapocitaj, unlike in the other forwarding handlers.
        RalviLor.Functions.btnUpravit(new ObvaRo.__Usual[] {
            new ObvaRo.__Usual(ItemsListView), new ObvaRo.__Usual(oDCidzoznam), new ObvaRo.__Usual(Surname1Edit),
            new ObvaRo.__Usual(oDCmeno1), new ObvaRo.__Usual(RcEdit), new ObvaRo.__Usual(oDCdatumod1),
            new ObvaRo.__Usual(oDCdatumdo1), new ObvaRo.__Usual(oDCzapocitaj), new ObvaRo.__Usual(oDCdatnar1),
            new ObvaRo.__Usual(oDCulica1), new ObvaRo.__Usual(RemarkEdit), new ObvaRo.__Usual(oCCbtnPridat),
            new ObvaRo.__Usual(oCCbtnVymazat), new ObvaRo.__Usual(oCCbtnUpravit), new ObvaRo.__Usual(oCCbtnOK),
            new ObvaRo.__Usual(oCCbtnOpustit) });
        return default(ObvaRo.__Usual);
    }
}

#pragma warning restore 1591
