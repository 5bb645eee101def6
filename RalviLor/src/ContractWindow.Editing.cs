/*
 * Editing handlers for a contract window that works in two modes: a browse window, and an edit
 * form opened from a browser. A form is in edit mode when it is given a browser as its fourth init
 * argument. Rôzne_Oprava opens the edit form and reloads the lookup arrays Glob.G_NAZKU and
 * Glob.G_CISNAZKU. PreValidate reads those arrays and loads the addenda for the current contract.
 * Opustiť, Rôzne_Nová_veta and Rôzne_Vymaž_vetu end their work in the owner's transaction with
 * Commit or Rollback. They share oAktBrowser, oDodatky and BolaZmena.
 */
using ObvaRo;
using ObvaRo.Internal;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Glob = Global.Functions;
using Util = UtilityFunctions.Functions;
using Contracts = RalviLor.Functions;

public partial class ContractWindow : DataWindow
{

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        // The record number is read from the originating browser's server before the window
        // closes, so it can be handed back when that window is reopened.
        __Usual nDno = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");

        // BolaZmena is set in PreValidate in edit mode, so any edited form asks before leaving;
        // answering yes discards the owner's pending changes.
        if (BolaZmena)
        {
            TextBox oMB = new TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oMB.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
            if (oMB.Show() == VO.TextBox.BOXREPLYYES)
            {
                RT.Send(this.Owner, "Rollback");
            }
            else
            {
                // Returning without EndWindow keeps the form open when the user declines.
                return __Usual._NIL;
            }
        }
        this.EndWindow(true);
        // Passes the saved record number and the browser this form was opened from.
        Util.SP4_ReOpenPoplatokOkno(nDno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        // The fourth argument decides the mode: NIL gives a browse window, and any other value is
        // taken as the browser this edit form belongs to.
        __Usual uExtra = (args != null && args.Length > 3) ? args[3] : __Usual._NIL;

        // Without euro mode, the three euro field pairs are hidden and their browser columns are
        // removed. PrepocetDane and PreValidate then skip filling them.
        if (!Glob.GEuro)
        {
            oDCep_dan.Hide();
            oDCtxtep_dan.Hide();
            oDCeuhrp_dan.Hide();
            oDCtxteuhrp_dan.Hide();
            oDCespolu.Hide();
            oDCtxtespolu.Hide();
            RT.Send(this.Browser, "RemoveColumn", new __Usual(oDBEP_DAN));
            RT.Send(this.Browser, "RemoveColumn", new __Usual(oDBEUHRP_DAN));
            RT.Send(this.Browser, "RemoveColumn", new __Usual(oDBESPOLU));
        }
        // oDodatky aliases the addenda subform; PreValidate later attaches a query result to it.
        oDodatky = oSFDodatky;
        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            RT.Send(this.Browser, "SetStandardStyle", 0);
            this.Menu = new __Usual(new Z_UPDATEMENU());
        }
        else
        {
            // In edit mode the form view, PaymentMenu and a fixed caption are used. PreValidate
            // compares against this caption to detect edit mode.
            this.Background = new __Usual(new Brush(new __Usual(new Color(190, 190, 190))));
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(FormSymbols._formview);
            this.Menu = new __Usual(new PaymentMenu());
            this.Caption = "[Zmluvy-oprava]";
            oSFDodatky.Hide();
            this.FillContract();
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual PrepocetDane(params __Usual[] args)
    {
        int nPocetDni, nPocetDniVRoku;
        __Float nDaniSpolu;

        // If the correction box is unchecked, tax is the base times the rate. It is prorated by
        // day only when both validity dates are set and the period is not a whole span of years.
        if (!(bool)oDCKorekcia.Value)
        {
            nDaniSpolu = (__Float)(oDCVymera.Value * oDCsadzba.Value);
            if (__Usual.__InexactNotEquals(oDCPLATNOD.Value, __Date.NullDate()) && __Usual.__InexactNotEquals(oDCPLATNDO.Value, __Date.NullDate()))
            {
                nPocetDni = (int)(oDCPLATNDO.Value - oDCPLATNOD.Value + 1);
                // The divisor runs from the first of January of the start year to the last of
                // December of the end year. A period of 275 days within one 365-day year, with
                // base times rate of 500, gives 500 / 365 * 275 = 376.71. A period spanning two
                // years divides by 730 or 731.
                nPocetDniVRoku = RT.CToD("31.12." + Core.AllTrim(RT.Str(RT.Year((__Date)oDCPLATNDO.Value)))) - RT.CToD("01.01." + Core.AllTrim(RT.Str(RT.Year((__Date)oDCPLATNOD.Value)))) + 1;
                if (nPocetDni != nPocetDniVRoku)
                {
                    nDaniSpolu = (__Float)(oDCVymera.Value * oDCsadzba.Value / nPocetDniVRoku * nPocetDni);
                }
            }
        }
        else
        {
            // With the correction box checked, the manually entered perc2 value becomes the tax,
            // and the field is made editable.
            oDCperc2.ReadOnly = false;
            nDaniSpolu = (__Float)oDCperc2.Value;
        }
        // The rounded tax is copied into p_dan. The outstanding amount is p_dan minus the paid
        // amount, and the total equals that outstanding amount.
        oDCperc2.Value = RT.Round(nDaniSpolu, 2);
        oDCp_dan.Value = oDCperc2.Value;
        oDCzvysp_dan.Value = oDCp_dan.Value - oDCuhrp_dan.Value;
        oDCspolu.Value = oDCzvysp_dan.Value;
        if (Glob.GEuro)
        {
            oDCep_dan.Value = Util.ZaokrDualSk((__Float)oDCp_dan.Value * Glob.GEuroKurz);
            oDCeuhrp_dan.Value = Util.ZaokrDualSk((__Float)oDCuhrp_dan.Value * Glob.GEuroKurz);
            oDCespolu.Value = Util.ZaokrDualSk((__Float)oDCspolu.Value * Glob.GEuroKurz);
        }

        // Returns the computed tax so callers can use it directly.
        return oDCp_dan.Value;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        uint nVets;
        SQLSelect oSel;
        string cSql;

        base.PreValidate();
        // Without a contract number (zero or NIL), neither the addenda nor the recalculation are
        // loaded.
        if (__Usual.__InexactEquals(oDCRODCIS.Value, 0) || __Usual.__InexactEquals(oDCRODCIS.Value, __Usual._NIL))
        {
            return __Usual._NIL;
        }
        // The addenda table name gets the year suffix except for year 2011. Rows are matched on
        // both contract keys and ordered by their timestamp, read as a dd/mm/yyyy datetime.
        cSql = "select * from zml_dodatky" + (Glob.G_ROK == "2011" ? "" : Glob.G_ROK) + " where evc=" + RT.NTrim(RT.Val((string)oDCRODCIS.CurrentText));
        cSql += " and rodcis1=" + RT.NTrim(RT.Val((string)oDCRODCIS1.CurrentText));
        cSql += " order by convert(datetime,tmst,103)";
        oSel = new SQLSelect(cSql, new __Usual(Glob.oSpojenie1));
        oSel.Execute();
        // A false result from the error check stops here, leaving the subform on its previous
        // data.
        if (!(bool)Util.ShowSelError_xide(false, false, new __Usual(oSel)))
        {
            return __Usual._NIL;
        }
        RT.Send(new __Usual(oDodatky), "USE", new __Usual(oSel));
        if (__Usual.__InexactEquals(this.Caption, "[Zmluvy-oprava]"))
        {
            PrepocetDane();
            // AScanExact returns a 1-based position, or 0 when the type code is not in the lookup,
            // hence the fallback text and the index minus one.
            nVets = RT.AScanExact(Glob.G_CISNAZKU, Core.AllTrim((string)oDCCis_druh.CurrentText));
            if (nVets == 0)
            {
                oDCPopis_druh.Value = "Iná zmluva";
            }
            else
            {
                oDCPopis_druh.Value = Glob.G_NAZKU[(int)nVets - 1];
            }
            BolaZmena = true;
        }
        else
        {
            // Outside edit mode only the euro equivalents are refreshed, from the stored values
            // without recalculating tax.
            if (Glob.GEuro)
            {
                oDCep_dan.Value = Util.ZaokrDualSk((__Float)oDCp_dan.Value * Glob.GEuroKurz);
                oDCeuhrp_dan.Value = Util.ZaokrDualSk((__Float)oDCuhrp_dan.Value * Glob.GEuroKurz);
                oDCespolu.Value = Util.ZaokrDualSk((__Float)oDCspolu.Value * Glob.GEuroKurz);
            }
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        __Usual cWhere;
        string cZn;
        int nMax;
        SQLSelect oSel;

        cWhere = RT.Send(this.Owner, "ZistiWhere", RT.IVarGet(__Usual.ToObject(this.Server), "SQLString"));
        // The next rodcis1 is one more than the largest in the main table. It is limited to the
        // rows matching the current server query's where clause, as returned by the owner's
        // ZistiWhere.
        oSel = new SQLSelect("select POcetViet=Max(rodcis1) from " + Glob.G_FORMAT[0] + (RT.Empty(cWhere) ? "" : " where " + cWhere), new __Usual(Glob.oSpojenie1));
        oSel.Execute();
        if (!(bool)Util.ShowSelError_xide(false, false, new __Usual(oSel)))
        {
            Util.OZT("Chyba pri hľadaní max.rodcis1", cWhere);
            return __Usual._NIL;
        }
        nMax = (int)(oSel.FIELDGET(FormSymbols._pocetviet) + 1);
        oSel.Close();

        RT.Send(new __Usual(Glob.oHodinyOkno), "Info", "zmluvy", "Nová veta");
        RT.Send(this.Owner, "ZistiIdentUdaje", RT.IVarGet(__Usual.ToObject(this.Server), "ks"));
        // An empty string from InsZmluvy means the insert failed and the transaction is rolled
        // back.
        cZn = (string)Contracts.InsZmluvy(nMax);
        if (RT.Len(cZn) == 0)
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            RT.Send(this.Owner, "Commit");
            // After commit, the window is reopened with the new record's key and then the edit
            // form is opened on it.
            Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cZn, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
            this.Rôzne_Oprava();
            RT.Send(new __Usual(Glob.oHodinyOkno), "hide");
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        object oZml;
        SQLSelect oSel;

        // BOF and EOF both true means the server holds no rows, so there is nothing to edit.
        if ((bool)RT.IVarGet(__Usual.ToObject(this.Server), "BOF") && (bool)RT.IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        // Passing this window as the fourth argument makes the new window start in edit mode.
        oZml = new ContractWindow(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        RT.IVarPut(oZml, "Size", new __Usual(Glob.G_POPL_SIZE));
        RT.IVarPut(oZml, "Origin", new __Usual(new Point(1, 1)));
        RT.Send(new __Usual(oZml), "show");
        RT.Send(new __Usual(oZml), "EnableZmluvy");
        RT.Send(new __Usual(oZml), "StavRiadok", new __Usual(this));

        // Both arrays are rebuilt on every call and filled in step, so a code and its description
        // share an index. If the select fails they stay empty, and PreValidate then shows the
        // fallback description.
        Glob.G_NAZKU = new __Array();
        Glob.G_CISNAZKU = new __Array();
        oSel = new SQLSelect("select * from ciszml", new __Usual(Glob.oSpojenie1));
        oSel.Execute();
        if ((bool)Util.ShowSelError_xide(false, false, new __Usual(oSel)))
        {
            while (!(bool)oSel.EoF)
            {
                RT.AAdd(Glob.G_NAZKU, Core.AllTrim((string)oSel.FIELDGET(FormSymbols._popis)));
                RT.AAdd(Glob.G_CISNAZKU, Core.AllTrim((string)oSel.FIELDGET(FormSymbols._druh)));
                oSel.Skip();
            }
            oSel.Close();
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        // Record number, key, tax and record count are captured before any cursor movement or
        // deletion.
        __Usual nDno = RT.IVarGet(__Usual.ToObject(this.Server), "RECNO");
        string cWhere = "";
        __Usual cN = RT.IVarGet(__Usual.ToObject(this.Server), "rodcis");
        __Usual nDanSpolu = RT.IVarGet(__Usual.ToObject(this.Server), "p_dan");
        string cSubor = "";
        string cTmst = "";
        TextBox oMB;
        bool lOk;
        __Usual nPoc = RT.IVarGet(__Usual.ToObject(this.Server), "reccount");

        oMB = new TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oMB.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
        if (__Usual.__InexactNotEquals(oMB.Show(), VO.TextBox.BOXREPLYYES))
        {
            return __Usual._NIL;
        }

        RT.Send(new __Usual(Glob.oHodinyOkno), "Info", "zmluvy", "Vymazanie vety");
        cTmst = (string)RT.IVarGet(__Usual.ToObject(this.Server), "tmst");
        // The timestamp of the row after the deleted one is kept for repositioning. On the last
        // row the marker "EOF" is used. Otherwise the cursor steps forward and back, and cSubor
        // stays empty if that step reaches EOF.
        if (__Usual.__InexactEquals(nDno, nPoc))
        {
            cSubor = "EOF";
        }
        else
        {
            RT.Send(this.Server, "skip");
            if (!(bool)RT.IVarGet(__Usual.ToObject(this.Server), "EOF"))
            {
                cSubor = (string)RT.IVarGet(__Usual.ToObject(this.Server), "tmst");
                RT.Send(this.Server, "skip", -1);
            }
        }
        // Addenda are deleted before the contract row, and any failed statement rolls back the
        // whole transaction.
        cWhere = "delete from zml_dodatky" + (Glob.G_ROK == "2011" ? "" : Glob.G_ROK) + " where evc = " + RT.NTrim(RT.Val((string)oDCRODCIS.CurrentText));
        cWhere += " and rodcis1 = " + RT.NTrim(RT.Val((string)oDCRODCIS1.CurrentText));
        lOk = (bool)RT.Send(this.Owner, "StmtExec", cWhere);
        if (!lOk)
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }

        // The contract row is deleted by its timestamp, with single quotes doubled for the SQL
        // literal.
        cWhere = (string)("delete from " + Glob.G_FORMAT[0] + " where tmst='" + (cTmst ?? "").Replace("'", "''") + "'");
        lOk = (bool)RT.Send(this.Owner, "StmtExec", cWhere);
        if (!lOk)
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }

        nPoc = nPoc - 1;
        // The journal entry is written before the one commit, so it is committed together with
        // the addenda and contract deletes.
        RT.Send(this.Owner, "P_Zurnal", cTmst, Glob.CCODE, cN, "V", "M", "zmluvy", 0, __Usual._NIL, nDanSpolu);
        RT.Send(this.Owner, "Commit");

        // When the last remaining record was deleted, the window returns via _Návrat; otherwise it
        // is reopened positioned by cSubor.
        if (__Usual.__InexactEquals(nPoc, 0))
        {
            RT.Send(new __Usual(Glob.oHodinyOkno), "hide");
            this._Návrat(-1);
            return __Usual._NIL;
        }
        else
        {
            RT.Send(new __Usual(Glob.oHodinyOkno), "hide");
            Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cSubor, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        }

        return __Usual._NIL;
    }
}
