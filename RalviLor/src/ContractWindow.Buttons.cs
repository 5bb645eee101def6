/*
 * Runs the button and data actions of a contract window: stepping the active browser back one
 * record, loading the browser's current row into the controls, unlocking the edit fields,
 * confirming with OK, and inserting or deleting addenda rows. Addenda live in a per-year table
 * named by AddendaTable. Insert and delete build SQL text with SqlText and SqlNumber, send it
 * through the owner's StmtExec and Commit, then requery the addenda for the current RODCIS/RODCIS1
 * pair and attach the result to oDodatky with USE. FillContract reads either the browser server or
 * a row passed to it, and fills euro amounts when GEuro is set.
 */
using System.Text;
using ObvaRo;
using VO;
using Rt = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class ContractWindow : DataWindow
{
    /// <summary>
    /// Menu item id that _Späť disables after it has written pending changes.
    /// </summary>
    private const int DisabledMenuItemId = 14182;

    /// <summary>
    /// Steps the browser back one row: it writes pending edits first, skips -1, then refills the
    /// controls from the new current row and updates the status line for the browser.
    /// </summary>
    public virtual __Usual _Späť(params __Usual[] args)
    {
        // RECCOUNT is the server's total row count, not a position, so a set with one row returns
        // before the info window is shown.
        __Usual olastrec = Rt.IVarGet(BrowserServer(), "RECCOUNT");
        if (__Usual.__InexactEquals(olastrec, 1))
        {
            return __Usual._NIL;
        }
        Rt.Send(Global.Functions.oHodinyOkno, "Info", "     <<", " ");
        // Changes must be written before the skip, because FillContract then overwrites every
        // control with the other row's values.
        if (BolaZmena)
        {
            UpdZmluvy();
            Rt.Send(this.Menu, "DisableItem", DisabledMenuItemId);
        }
        Rt.Send(Rt.IVarGet(oAktBrowser, "server"), "skip", -1);
        Rt.Send(Global.Functions.oHodinyOkno, "hide");
        FillContract();
        StavRiadok(oAktBrowser);
        return __Usual._NIL;
    }

    public virtual __Usual btnOK(params __Usual[] args)
    {
        return __Usual._NIL;
    }

    /// <summary>
    /// Returns the window itself, not the timestamp or empty string that InsDodatky returns.
    /// </summary>
    public virtual __Usual Save(params __Usual[] args)
    {
        InsDodatky();
        return this;
    }

    public virtual __Usual Delete(params __Usual[] args)
    {
        string tmst = "";
        string cSql = "";
        string cTable = AddendaTable();
        // The row to delete is chosen by the tmst of the addenda row current in oSFDodatky's
        // server.
        tmst = (string)Rt.IVarGet(__Usual.ToObject(oSFDodatky.Server), "tmst");
        TextBox box = new TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        box.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
        // Any reply other than Yes leaves the table and the list untouched.
        if (__Usual.__InexactNotEquals(box.Show(), VO.TextBox.BOXREPLYYES))
        {
            return __Usual._NIL;
        }
        cSql = "delete from " + cTable + " where tmst='" + SqlText(tmst) + "'";
        bool lerr = !(bool)Rt.Send(this.Owner, "StmtExec", cSql);
        Rt.Send(this.Owner, "Commit");
        // lerr is true when StmtExec returned false; the list is then not requeried.
        if (lerr)
        {
            Rt.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        // The filter compares evc with the RODCIS text reduced to digits, '.' and '/', and the
        // rows are ordered by tmst parsed as a datetime.
        cSql = "select * from " + cTable +
               " where evc=" + SqlNumber(TextOf(oDCRODCIS)) +
               " and rodcis1=" + SqlNumber(TextOf(oDCRODCIS1)) +
               " order by convert(datetime,tmst,103)";
        SQLSelect oSQL = new SQLSelect(cSql, Global.Functions.oSpojenie1);
        oSQL.Execute();
        // A false result from ShowSelError_xide leaves oDodatky on its previous result set.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oSQL))
        {
            return __Usual._NIL;
        }
        Rt.Send(oDodatky, "USE", oSQL);
        return __Usual._NIL;
    }

    /// <summary>
    /// Clears ReadOnly on the contract fields and enables three more controls; controls that
    /// FillContract fills but that are not listed here, such as oDCPRIEZVISKO or the tax and fine
    /// totals, keep their current state.
    /// </summary>
    public virtual __Usual EnableZmluvy(params __Usual[] args)
    {
        oDCRODCIS1.ReadOnly = false;
        oDCEVC.ReadOnly = false;
        oDCparccislo.ReadOnly = false;
        oDCplatzml.ReadOnly = false;
        oDCprev_prav.ReadOnly = false;
        oDCPREDMET.ReadOnly = false;
        oDCcelk_cena.ReadOnly = false;
        oDCperc1.ReadOnly = false;
        oDCperc2.ReadOnly = false;
        oDCVymera.ReadOnly = false;
        oDCsadzba.ReadOnly = false;
        oDCp_dan.ReadOnly = false;
        oDCPLATNOD.ReadOnly = false;
        oDCPLATNDO.ReadOnly = false;
        oDCPOV_EVC.ReadOnly = false;
        oDCpov_dat.ReadOnly = false;
        oDCPOV_UCEL.ReadOnly = false;
        oDCpozn.ReadOnly = false;
        oDCZPico.ReadOnly = false;
        oDCZPnazov.ReadOnly = false;
        oDCZPulica.ReadOnly = false;
        oDCZPmesto.ReadOnly = false;
        oDCZPico1.ReadOnly = false;
        oDCZPnazov1.ReadOnly = false;
        oDCZPulica1.ReadOnly = false;
        oDCZPmesto1.ReadOnly = false;
        oDCCis_druh.ReadOnly = false;
        oDCPopis_druh.ReadOnly = false;
        oDCOddelenie.ReadOnly = false;
        oDCDat_podpis.ReadOnly = false;

        oDCDruh.Enable();
        oDCKorekcia.Enable();
        oDCDodatok.Enable();

        // Hides the save and delete buttons along with the three static controls next to them.
        oCCBtnUloz.Hide();
        oCCBtnVymaz.Hide();
        oDCFixedText44.Hide();
        oDCFixedText45.Hide();
        oDCGroupBox14.Hide();
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts one addenda row keyed by the server's current time and returns that key. It returns
    /// NIL if either select fails and "" if the insert fails.
    /// </summary>
    public virtual __Usual InsDodatky(params __Usual[] args)
    {
        string tmst = "";
        string previousTmst = "";
        string cTable = AddendaTable();
        // Style 113 gives text such as "dd mon yyyy hh:mi:ss:mmm"; the trimmed text becomes the
        // new row's tmst.
        string cSql = "select tmst=convert(char,current_timestamp,113)";
        SQLSelect oSQL = new SQLSelect(cSql, Global.Functions.oSpojenie1);
        oSQL.Execute();
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oSQL))
        {
            return __Usual._NIL;
        }
        tmst = Core.AllTrim((string)oSQL.FIELDGET(FormSymbols._tmst));
        oSQL.Close();

        // Reads tmst from the table named by G_FORMAT[0] for the same RODCIS/RODCIS1 pair, taking
        // it from the row the select is positioned on.
        cSql = "select tmst from " + (string)Global.Functions.G_FORMAT[0] +
               " where rodcis=" + SqlNumber(TextOf(oDCRODCIS)) +
               " and rodcis1=" + SqlNumber(TextOf(oDCRODCIS1));
        SQLSelect oSQL1 = new SQLSelect(cSql, Global.Functions.oSpojenie1);
        oSQL1.Execute();
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oSQL1))
        {
            return __Usual._NIL;
        }
        previousTmst = (string)oSQL1.FIELDGET(FormSymbols._tmst);
        oSQL1.Close();

        // The values are positional, so their order must match the table's columns: tmst, previous
        // tmst, RODCIS text, RODCIS1 number, Dat_podpis, prev_prav, Popis_druh, parccislo, perc2,
        // POV_UCEL and the addendum flag.
        cSql = "insert into " + cTable + " values (" +
               "'" + SqlText(tmst) + "','" + SqlText(previousTmst) + "','" +
               SqlText(TextOf(oDCRODCIS)) + "'," +
               SqlNumber(TextOf(oDCRODCIS1)) + ",'" +
               SqlText(TextOf(oDCDat_podpis)) + "','" +
               SqlText(TextOf(oDCprev_prav)) + "','" +
               SqlText(TextOf(oDCPopis_druh)) + "','" +
               SqlText(TextOf(oDCparccislo)) + "'," +
               Rt.StrTran(Core.AllTrim(Rt.Str(oDCperc2.Value, 13, 2)), ",", ".") + ",'" +
               SqlText(TextOf(oDCPOV_UCEL)) + "','" +
               (!(bool)oDCDodatok.Value ? "Nie" : "Áno") + "')";
        bool lerr = !(bool)Rt.Send(this.Owner, "StmtExec", cSql);
        Rt.Send(this.Owner, "Commit");
        if (lerr)
        {
            return "";
        }
        cSql = "select * from " + cTable +
               " where evc=" + SqlNumber(TextOf(oDCRODCIS)) +
               " and rodcis1=" + SqlNumber(TextOf(oDCRODCIS1)) +
               " order by convert(datetime,tmst,103)";
        oSQL = new SQLSelect(cSql, Global.Functions.oSpojenie1);
        oSQL.Execute();
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oSQL))
        {
            return __Usual._NIL;
        }
        Rt.Send(oDodatky, "USE", oSQL);

        return tmst;
    }

    public virtual __Usual FillContract(params __Usual[] args)
    {
        // An optional first argument gives the row to read; a missing or NIL argument falls back
        // to the active browser's server.
        __Usual pserver = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        if (__Usual.__InexactEquals(pserver, __Usual._NIL))
        {
            pserver = Rt.IVarGet(oAktBrowser, "server");
        }
        object row = __Usual.ToObject(pserver);

        oDCRODCIS.Value       = FieldOf(row, "rodcis");
        oDCRODCIS1.Value      = FieldOf(row, "rodcis1");
        oDCPRIEZVISKO.Value   = TrimmedFieldOf(row, "priezvisko");
        oDCKs.Value           = FieldOf(row, "ks");
        // Logical columns come back as text, and a flag is set only when that text compares
        // inexactly equal to ".T.".
        oDCprav.Value         = __Usual.__InexactEquals(FieldOf(row, "prav"), ".T.");
        oDCEVC.Value          = TrimmedFieldOf(row, "evc");
        oDCPREDMET.Value      = TrimmedFieldOf(row, "predmet");
        oDCDruh.Value         = TrimmedFieldOf(row, "druh");
        oDCVymera.Value       = FieldOf(row, "vymera");
        oDCsadzba.Value       = FieldOf(row, "sadzba");
        oDCp_dan.Value        = FieldOf(row, "p_dan");
        oDCuhrp_dan.Value     = FieldOf(row, "uhrp_dan");
        oDCzvysp_dan.Value    = FieldOf(row, "zvysp_dan");
        oDCpokuty.Value       = FieldOf(row, "pokuty");
        oDCuhrpok.Value       = FieldOf(row, "uhrpok");
        oDCzvyspok.Value      = FieldOf(row, "zvyspok");
        oDCspolu.Value        = FieldOf(row, "spolu");
        oDCPLATNOD.Value      = FieldOf(row, "platnod");
        oDCPLATNDO.Value      = FieldOf(row, "platndo");
        oDCpozn.Value         = TrimmedFieldOf(row, "POZN");
        oDCZPico.Value        = TrimmedFieldOf(row, "zpICO");
        oDCZPnazov.Value      = TrimmedFieldOf(row, "zpnazov");
        oDCZPulica.Value      = TrimmedFieldOf(row, "zpulica");
        oDCZPmesto.Value      = TrimmedFieldOf(row, "zpmesto");
        oDCparccislo.Value    = TrimmedFieldOf(row, "parccislo");
        oDCplatzml.Value      = FieldOf(row, "platzml");
        oDCcelk_cena.Value    = FieldOf(row, "celk_cena");
        oDCperc1.Value        = FieldOf(row, "perc1");
        oDCperc2.Value        = FieldOf(row, "perc2");
        oDCPOV_EVC.Value      = TrimmedFieldOf(row, "pov_evc");
        oDCpov_dat.Value      = FieldOf(row, "pov_dat");
        oDCPOV_UCEL.Value     = TrimmedFieldOf(row, "pov_ucel");
        oDCZPico1.Value       = TrimmedFieldOf(row, "zpico1");
        oDCZPnazov1.Value     = TrimmedFieldOf(row, "zpnazov1");
        oDCZPulica1.Value     = TrimmedFieldOf(row, "zpulica1");
        oDCZPmesto1.Value     = TrimmedFieldOf(row, "zpmesto1");
        oDCprev_prav.Value    = FieldOf(row, "prev_prav");
        oDCKorekcia.Value     = __Usual.__InexactEquals(FieldOf(row, "Korekcia"), ".T.");
        oDCCis_druh.Value     = TrimmedFieldOf(row, "cis_druh");
        oDCPopis_druh.Value   = TrimmedFieldOf(row, "popis_druh");
        oDCOddelenie.Value    = TrimmedFieldOf(row, "oddelenie");
        oDCDat_podpis.Value   = FieldOf(row, "dat_podpis");
        oDCDodatok.Value      = __Usual.__InexactEquals(FieldOf(row, "dodatok"), ".T.");

        // The euro amounts are computed from the control values just assigned. For example, p_dan
        // 100 at a rate of 30.126 gives 3012.6 before ZaokrDualSk rounds it.
        if (Global.Functions.GEuro)
        {
            oDCep_dan.Value    = UtilityFunctions.Functions.ZaokrDualSk((__Float)oDCp_dan.Value * Global.Functions.GEuroKurz);
            oDCeuhrp_dan.Value = UtilityFunctions.Functions.ZaokrDualSk((__Float)oDCuhrp_dan.Value * Global.Functions.GEuroKurz);
            oDCespolu.Value    = UtilityFunctions.Functions.ZaokrDualSk((__Float)oDCspolu.Value * Global.Functions.GEuroKurz);
        }

        return __Usual._NIL;
    }

    public override __Usual OK(params __Usual[] args)
    {
        // RECNO is taken before the save so that the reopened window can return to the same
        // record.
        __Usual lastrec = Rt.IVarGet(BrowserServer(), "RECNO");

        Rt.Send(Global.Functions.oHodinyOkno, "Info", "OK", Rt.IVarGet(BrowserServer(), "Name"));
        UpdZmluvy();
        Rt.Send(Global.Functions.oHodinyOkno, "hide");

        // Marks the edits as written before the window closes and SP4_ReOpenPoplatokOkno reopens
        // it on the saved record.
        BolaZmena = false;
        EndWindow();
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(lastrec, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, oAktBrowser);
        return __Usual._NIL;
    }

    private object BrowserServer()
    {
        return __Usual.ToObject(Rt.IVarGet(oAktBrowser, "server"));
    }

    private static __Usual FieldOf(object row, string name)
    {
        return Rt.IVarGet(row, name);
    }

    private static string TrimmedFieldOf(object row, string name)
    {
        return Core.AllTrim((string)Rt.IVarGet(row, name));
    }

    /// <summary>
    /// Reads the text currently typed in the control, trimmed, rather than its Value.
    /// </summary>
    private static string TextOf(TextControl control)
    {
        return Core.AllTrim((string)control.CurrentText);
    }

    /// <summary>
    /// G_ROK "2011" gives plain zml_dodatky, and any other year is appended, so "2012" gives
    /// zml_dodatky2012.
    /// </summary>
    private static string AddendaTable()
    {
        return "zml_dodatky" + (Rt.__StringEquals(Global.Functions.G_ROK, "2011") ? "" : Global.Functions.G_ROK);
    }

    /// <summary>
    /// Doubling quotes keeps the value inside its quoted literal, so O'Neil becomes O''Neil; null
    /// becomes "".
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits, '.' and '/', so " 12a3 " gives "123" and null gives "".
    /// </summary>
    private static string SqlNumber(string value)
    {
        if (value == null)
        {
            return "";
        }
        StringBuilder digits = new StringBuilder(value.Length);
        foreach (char ch in value)
        {
            if ((ch >= '0' && ch <= '9') || ch == '.' || ch == '/')
            {
                digits.Append(ch);
            }
        }
        return digits.ToString();
    }
}
