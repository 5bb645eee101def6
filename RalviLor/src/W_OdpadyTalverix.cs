/*
 * Handles the button actions of a DataWindow that works on the year's odpady_zoznam table and on
 * the records shown by oAktBrowser. btnAktualizuj looks up people with pobyt 'T' or 'P' at the
 * address typed into the window and builds a text list of them. It then either only shows that
 * list, or asks the user and replaces the odpady_zoznam rows keyed by the browsed record's tmst
 * before reopening the fee window on the same record. btnFilter stores a global surname filter and
 * reopens that window, and btnKoef opens a CisKoefPnl panel. The list-editing buttons hand their
 * controls to shared Functions helpers, and every value taken from a control or a record is passed
 * through QuoteSql before it goes into SQL text.
 */
using System;
using System.Collections.Generic;
using ObvaRo;
using VO;
using Gfunkcie = Global.Functions;
using Zfunkcie = RalviLor.Functions;
using Ufunkcie = UtilityFunctions.Functions;

public partial class W_OdpadyTalverix : DataWindow
{
    /// <summary>
    /// Runs in one of two modes chosen by the first argument. It reads the validity dates and
    /// address from the window, queries EVIDOBYV, and gathers each row into parallel lists plus one
    /// text line per person.
    /// </summary>
    public virtual __Usual btnAktualizuj(params __Usual[] args)
    {
        // Any non-NIL first argument switches to street-only mode. btnAktualizuj1 passes true.
        __Usual pIbaUlica = (args != null && args.Length > 0) ? args[0] : __Usual._NIL;
        string cSql;
        string cRet = "";
        SQLSelect SQLEvidencia;
        string cmstOdpadyZoznam;
        string cUlica = "";
        string cSupCis = "";
        string cCisByt = "";
        List<string> aTrv_ulica;
        List<string> aTrv_cislo_sup;
        List<string> aTrv_cislo_bytu;
        List<string> aPriezvisko;
        List<string> aMeno;
        List<string> aRod_cislo;
        List<string> aTrv_cislo_or;
        List<string> aDatumNar;
        List<string> aPobyt;
        string cTrv_cislo_or, cPriezvisko, cMeno, cRod_cislo, cTrv_ulica, cTrv_cislo_sup, cTrv_cislo_bytu, cPobyt, cDatumNar;
        string cZac_Platit, cKon_Platit;
        int i;
        int recNo;

        // An empty text gives "", which sorts before "0", so the date becomes ten spaces. A space
        // or any other character below '0' does the same, while text starting with a digit is
        // converted with DToC.
        if (string.CompareOrdinal(ObvaRo.Core.Functions.Left((string)oDCod1.CurrentText, 1), "0") < 0)
        {
            cZac_Platit = ObvaRo.Core.Functions.Space(10);
        }
        else
        {
            cZac_Platit = ObvaRo.RT.Functions.DToC((__Date)oDCod1.Value);
        }
        if (string.CompareOrdinal(ObvaRo.Core.Functions.Left((string)oDCdo1.CurrentText, 1), "0") < 0)
        {
            cKon_Platit = ObvaRo.Core.Functions.Space(10);
        }
        else
        {
            cKon_Platit = ObvaRo.RT.Functions.DToC((__Date)oDCdo1.Value);
        }
        // The record number and tmst are read from the browser's server before any query runs. The
        // reopen at the end returns to this record, and tmst keys both the delete and the inserts.
        recNo = (int)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO");
        cmstOdpadyZoznam = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "tmst");
        cUlica = ObvaRo.Core.Functions.AllTrim((string)oDCulica.Value);
        cSupCis = ObvaRo.Core.Functions.AllTrim((string)oDCsupcis.Value);
        cCisByt = ObvaRo.Core.Functions.AllTrim((string)oDCcbytu.Value);
        aTrv_ulica = new List<string>();
        aTrv_cislo_sup = new List<string>();
        aTrv_cislo_bytu = new List<string>();
        aPriezvisko = new List<string>();
        aMeno = new List<string>();
        aRod_cislo = new List<string>();
        aTrv_cislo_or = new List<string>();
        aDatumNar = new List<string>();
        aPobyt = new List<string>();

        // G_EVIDOBYV names the database holding EVIDOBYV, so the same query can run against a
        // different database.
        cSql = "select * from " + Gfunkcie.G_EVIDOBYV + ".DBO.EVIDOBYV where pobyt in ('T','P') ";
        // The typed street must equal the trimmed street plus a space plus the trimmed orientation
        // number. For example, street "A  " with number "12" gives "A 12", which matches only if
        // oDCulica holds exactly "A 12" after AllTrim.
        cSql += " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)='" + QuoteSql(cUlica) + "'";
        // In full mode the descriptive and flat numbers must also match. In street-only mode every
        // flat on that street and number is listed.
        if (ObvaRo.RT.Functions.IsNil(pIbaUlica))
        {
            cSql += " and trv_cislo_sup='" + QuoteSql(cSupCis) + "'";
            cSql += " and trv_cislo_bytu='" + QuoteSql(cCisByt) + "'";
        }
        cSql += " order by priezvisko";
        SQLEvidencia = new SQLSelect(cSql, new __Usual(Gfunkcie.oSpojenie1));
        SQLEvidencia.Execute();
        // A failed select closes the cursor, hides the shared info window and returns, so no
        // delete or insert is attempted.
        if (!(bool)Ufunkcie.ShowSelError_xide(false, false, new __Usual(SQLEvidencia)))
        {
            SQLEvidencia.Close();
            Gfunkcie.oInfoOkno.Hide();
            return __Usual._NIL;
        }
        // EoF and BoF both true means the select returned no rows. The user is told the address
        // and nothing is changed.
        if ((bool)SQLEvidencia.EoF && (bool)SQLEvidencia.BoF)
        {
            Ufunkcie.OZT("Upozornenie", cUlica + "\r\nSúp.č. " + cSupCis + "\r\nČíslo bytu:" + cCisByt +
                            "\r\n\r\nŽiaden záznam v Evidencii obyvateľstva");
            return __Usual._NIL;
        }
        cRet = "";
        // All nine lists receive one entry per row in the same order, so index i refers to the
        // same person in each list.
        while (!(bool)SQLEvidencia.EoF)
        {
            cPobyt = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._pobyt));
            cPriezvisko = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._priezvisko));
            cMeno = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._meno));
            cRod_cislo = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._rodcis));
            cTrv_ulica = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._trv_ulica));
            // The descriptive and orientation numbers are read through Str rather than a string
            // cast, so a non-string field value is turned into text before trimming.
            cTrv_cislo_sup = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(SQLEvidencia.FIELDGET(FormSymbols._trv_cislo_sup)));
            cTrv_cislo_bytu = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._trv_cislo_bytu));
            cTrv_cislo_or = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(SQLEvidencia.FIELDGET(FormSymbols._trv_cislo_or)));
            cDatumNar = ObvaRo.Core.Functions.AllTrim((string)SQLEvidencia.FIELDGET(FormSymbols._datum_nar));
            aPobyt.Add(cPobyt);
            aPriezvisko.Add(cPriezvisko);
            aMeno.Add(cMeno);
            aRod_cislo.Add(cRod_cislo);
            aTrv_ulica.Add(cTrv_ulica);
            aTrv_cislo_sup.Add(cTrv_cislo_sup);
            aTrv_cislo_bytu.Add(cTrv_cislo_bytu);
            aTrv_cislo_or.Add(cTrv_cislo_or);
            aDatumNar.Add(cDatumNar);
            // Each person adds one CRLF-terminated line: pobyt, surname, name, birth number, birth
            // date, street and orientation number, then "Súp.č." and "Č.bytu" with their numbers.
            // This text is what the confirmation or list dialog shows.
            cRet += cPobyt + " " + cPriezvisko + " " + cMeno + " " + cRod_cislo + " " + cDatumNar
                + " " + cTrv_ulica + " " + cTrv_cislo_or + " Súp.č. " + cTrv_cislo_sup + " Č.bytu " + cTrv_cislo_bytu + "\r\n";
            SQLEvidencia.Skip();
        }
        SQLEvidencia.Close();

        // Only full mode writes to the database; street-only mode just displays the list.
        if (ObvaRo.RT.Functions.IsNil(pIbaUlica))
        {
            if ((bool)Ufunkcie.OznamOtazka("Chceš aktualizovať odpady_zoznam" + Gfunkcie.G_ROK, cRet))
            {
                // zmazem pod danym clenom vysporiadania
                cSql = " delete from  odpady_zoznam" + Gfunkcie.G_ROK + " where vla_tmst='" + QuoteSql(cmstOdpadyZoznam) + "'";
                // If the delete fails, Rollback is sent to oShellOkno and the method returns
                // without inserting or reopening the window.
                if (!(bool)ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oShellOkno), "StmtExec", cSql))
                {
                    ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oShellOkno), "Rollback");
                    return __Usual._NIL;
                }

                // The rows are inserted one per person in surname order. The first failed insert
                // sends Rollback and returns, so Commit is sent only after every insert succeeds.
                for (i = 0; i < aPriezvisko.Count; i++)
                {
                    // The insert gives no column list, so these ten values must follow the table's
                    // column order. Street and orientation number are joined into one value, the
                    // seventh value is empty, and the last is the constant 'A'.
                    cSql = " insert into odpady_zoznam" + Gfunkcie.G_ROK + " values('" + QuoteSql(cmstOdpadyZoznam) + "','" + QuoteSql(aPriezvisko[i]) + "','" + QuoteSql(aMeno[i]) + "','" + QuoteSql(aDatumNar[i]) + "','" + QuoteSql(aRod_cislo[i]) + "'"
                                + ",'" + QuoteSql(aTrv_ulica[i] + " " + aTrv_cislo_or[i]) + "','','" + QuoteSql(cZac_Platit) + "','" + QuoteSql(cKon_Platit) + "','A')";
                    if (!(bool)ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oShellOkno), "StmtExec", cSql))
                    {
                        ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oShellOkno), "Rollback");
                        return __Usual._NIL;
                    }
                }
                ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oShellOkno), "Commit");
            }
            // This reopen runs whether the user confirmed or declined. It does not run after a
            // failed delete or insert, because those paths return first.
            Ufunkcie.SP4_ReOpenPoplatokOkno(recNo, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        }
        else
        {
            // In street-only mode the list goes to a notice dialog titled with the street, and
            // nothing is written.
            Ufunkcie.OZT("Zoznam s pobytom na ulici " + cUlica, cRet);
        }
        return __Usual._NIL;
    }

    public virtual __Usual btnAktualizuj1(params __Usual[] args)
    {
        // Calls btnAktualizuj in street-only mode, which shows the residents and does not update
        // odpady_zoznam.
        this.btnAktualizuj(true);
        return __Usual._NIL;
    }

    public virtual __Usual btnFilter(params __Usual[] args)
    {
        // The archive flag is true only when the window is in browse view, and it is passed on to
        // the reopened window.
        bool lJeArchiv = (__Symbol)CurrentView == FormSymbols._browseview;
        if (!ObvaRo.RT.Functions.Empty(oDCpriezv1.Value))
        {
            // LIKE with '%' on both sides matches the surname anywhere in the field. An empty
            // surname leaves UnicavoFilter as it was.
            Gfunkcie.UnicavoFilter = "tmst IN (select vla_tmst from odpady_zoznam" + Gfunkcie.G_ROK + " where priezv like '%" + QuoteSql((string)oDCpriezv1.Value) + "%')";
        }
        // The window is closed before the fee window is reopened with its filter flag set to true.
        // UnicavoFilter is global, so it keeps whatever value it had if no surname was entered.
        this.EndWindow();
        Zfunkcie.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lJeArchiv);
        return __Usual._NIL;
    }

    public virtual __Usual btnKoef(params __Usual[] args)
    {
        // The panel receives this window, two NIL slots and the trimmed content of oDCtyp_odpad.
        __Usual[] aData = { new __Usual(this), __Usual._NIL, __Usual._NIL, ObvaRo.Core.Functions.AllTrim((string)oDCtyp_odpad.Value) };
        // The new panel replaces the global oMainWindow. It is shown with its system menu and
        // minimise box disabled.
        Gfunkcie.oMainWindow = new CisKoefPnl(aData);
        ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oMainWindow), "EnableSystemMenu", false);
        ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oMainWindow), "EnableMinBox", false);
        ObvaRo.RT.Functions.Send(new __Usual(Gfunkcie.oMainWindow), "show");
        return __Usual._NIL;
    }

    public virtual __Usual btnNuluj(params __Usual[] args)
    {
        // Passes the list-entry controls to the shared btnNuluj helper.
        Zfunkcie.btnNuluj(new __Usual(oDCpriezv1),
                     new __Usual(oDCmeno1),
                     new __Usual(oDCdatnar1),
                     new __Usual(oDCulica1),
                     new __Usual(oDCrc),
                     new __Usual(oDCdatumod1),
                     new __Usual(oDCdatumdo1),
                     new __Usual(oDCzapocitaj),
                     new __Usual(oDCpoznamka));
        return __Usual._NIL;
    }

    public virtual __Usual btnOK(params __Usual[] args)
    {
        // Passes the list view, entry controls, the idzoznam and tmst fields and the five action
        // buttons to the shared btnOK helper.
        Zfunkcie.btnOK(new __Usual(oDCZoznamView),
                        new __Usual(oDCpriezv1),
                        new __Usual(oDCmeno1),
                        new __Usual(oDCdatnar1),
                        new __Usual(oDCulica1),
                        new __Usual(oDCrc),
                        new __Usual(oDCdatumod1),
                        new __Usual(oDCdatumdo1),
                        new __Usual(oDCzapocitaj),
                        new __Usual(oDCpoznamka),
                        new __Usual(oDCidzoznam),
                        new __Usual(oDCtmst),
                        new __Usual(oCCbtnPridat),
                        new __Usual(oCCbtnVymazat),
                        new __Usual(oCCbtnUpravit),
                        new __Usual(oCCbtnOK),
                        new __Usual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    public virtual __Usual btnOpustit(params __Usual[] args)
    {
        // Passes the entry controls and the five action buttons to the shared btnOpustit helper.
        Zfunkcie.btnOpustit(new __Usual(oDCpriezv1),
                        new __Usual(oDCmeno1),
                        new __Usual(oDCdatnar1),
                        new __Usual(oDCulica1),
                        new __Usual(oDCrc),
                        new __Usual(oDCdatumod1),
                        new __Usual(oDCdatumdo1),
                        new __Usual(oDCzapocitaj),
                        new __Usual(oDCpoznamka),
                        new __Usual(oCCbtnPridat),
                        new __Usual(oCCbtnVymazat),
                        new __Usual(oCCbtnUpravit),
                        new __Usual(oCCbtnOK),
                        new __Usual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    public virtual __Usual btnPridat(params __Usual[] args)
    {
        // Passes the list view, entry controls and the tmst field to the shared btnPridat helper.
        Zfunkcie.btnPridat(new __Usual(oDCZoznamView),
                        new __Usual(oDCpriezv1),
                        new __Usual(oDCmeno1),
                        new __Usual(oDCdatnar1),
                        new __Usual(oDCulica1),
                        new __Usual(oDCrc),
                        new __Usual(oDCdatumod1),
                        new __Usual(oDCdatumdo1),
                        new __Usual(oDCzapocitaj),
                        new __Usual(oDCpoznamka),
                        new __Usual(oDCtmst));
        return __Usual._NIL;
    }

    public virtual __Usual btnstorno(params __Usual[] args)
    {
        // The current poplatok is copied into povpopl and datstorno is cleared. The storno fields
        // become visible and editable, poplatok is locked, and the storno button is hidden.
        oDCpovpopl.Value = oDCpoplatok.Value;
        oDCdatstorno.Value = "";
        oDCpovpopl.Show();
        oDCulava.Show();
        oDCpokuty.Show();
        oDCdatstorno.Show();
        oDCFixedText22.Show();
        oDCFixedText24.Show();
        oDCulava.ReadOnly = false;
        oDCpokuty.ReadOnly = false;
        oDCdatstorno.ReadOnly = false;
        oDCpoplatok.ReadOnly = true;
        oCCbtnstorno.Hide();
        return __Usual._NIL;
    }

    public virtual __Usual btnUpravit(params __Usual[] args)
    {
        // Passes the list view, the idzoznam field, entry controls and the five action buttons to
        // the shared btnUpravit helper. The argument order here differs from btnOK.
        Zfunkcie.btnUpravit(new __Usual(oDCZoznamView),
                            new __Usual(oDCidzoznam),
                            new __Usual(oDCpriezv1),
                            new __Usual(oDCmeno1),
                            new __Usual(oDCrc),
                            new __Usual(oDCdatumod1),
                            new __Usual(oDCdatumdo1),
                            new __Usual(oDCzapocitaj),
                            new __Usual(oDCdatnar1),
                            new __Usual(oDCulica1),
                            new __Usual(oDCpoznamka),
                            new __Usual(oCCbtnPridat),
                            new __Usual(oCCbtnVymazat),
                            new __Usual(oCCbtnUpravit),
                            new __Usual(oCCbtnOK),
                            new __Usual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    public virtual __Usual btnVymazat(params __Usual[] args)
    {
        // Deletion is delegated with only the tmst field and the list view.
        Zfunkcie.btnVymazat(new __Usual(oDCtmst), new __Usual(oDCZoznamView));
        return __Usual._NIL;
    }

    /// <summary>
    /// Doubles each single quote so a value stays inside its SQL string literal, for example O'K
    /// becomes O''K. A null value becomes an empty string.
    /// </summary>
    private static string QuoteSql(string cValue)
    {
        return cValue == null ? "" : cValue.Replace("'", "''");
    }
}
