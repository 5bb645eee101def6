/*
 * Loads people registered with pobyt 'T' or 'P' at the address typed in oDCulica. It either shows
 * them as a list or, once the user confirms, rewrites their rows in the year-specific
 * odpady_zoznam table under the current Server record's tmst key. Those writes go through
 * Global.Functions.oShellOkno as one unit that is either committed or rolled back. Most other
 * button handlers pass this window's controls to same-named routines in RalviLor.Functions.
 * btnstorno and EnableOdpady only change which controls are visible, enabled or read-only.
 */
using System;
using System.Linq;
using ObvaRo;
using ObvaRo.RDD;
using ObvaRo.RDD.Enums;
using VO;
#pragma warning disable 1573

namespace RalviLor;

public partial class W_OdpadyJalvizo : DataWindow
{
    /// <summary>
    /// Wraps a control or value so it can be passed to the ObvaRo routines, which take __Usual
    /// arguments.
    /// </summary>
    private static __Usual ToUsual(object value) {
        return new __Usual(value);
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
    /// O'Neil becomes O''Neil; null is returned unchanged.
    /// </summary>
    private static string EscapeSql(string value) {
        return value == null ? null : value.Replace("'", "''");
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pIbaUlica" })]
    public virtual __Usual btnAktualizuj(params __Usual[] x) {
        // The argument is optional: a missing or null argument array gives NIL, and NIL selects
        // the confirm-and-rewrite path further down instead of the list-only path.
        __Usual pIbaUlica = (x == null || x.Length < 1) ? __Usual._NIL : x[0];
        string cZaSql;
        string cZaSqlO;
        string sZaznam;
        string cTmst;
        string cUlica;
        string cUlica1;
        string cMeno;
        string cPriezvisko;
        string cRodCislO;
        string cSudph;
        string cSucislo;
        string cSubcislo;
        string cPobyt;
        string cDatumNar;
        string cdatnar;
        string cdatvyst;
        int nRec;
        SQLSelect oSel;
        __Array aUliceB;
        __Array aMenaB;
        __Array aPriezviskaB;
        __Array aRodCislaB;
        __Array aSuDphB;
        __Array aSuCislaB;
        __Array aSubCislaB;
        __Array aSubOdB;
        __Array aPobyt;
        cZaSql = "";
        cZaSqlO = "";
        sZaznam = "";
        cTmst = "";
        cUlica = "";
        cUlica1 = "";
        cMeno = "";
        cPriezvisko = "";
        cRodCislO = "";
        cSudph = "";
        cSucislo = "";
        cSubcislo = "";
        cPobyt = "";
        cDatumNar = "";
        cdatnar = "";
        cdatvyst = "";
        // If the first character of the displayed text sorts below "0", as a leading blank does,
        // the value becomes ten spaces; otherwise it is the control's date formatted by DToC. Both
        // values are later inserted without quote escaping.
        cdatnar = string.CompareOrdinal(ObvaRo.Core.Functions.SubStr3(FromDate.CurrentText, 1, 1), "0") < 0 ? ObvaRo.Core.Functions.Space(10) : ObvaRo.RT.Functions.DToC((__Date)FromDate.Value);
        cdatvyst = string.CompareOrdinal(ObvaRo.Core.Functions.SubStr3(ToDate.CurrentText, 1, 1), "0") < 0 ? ObvaRo.Core.Functions.Space(10) : ObvaRo.RT.Functions.DToC((__Date)ToDate.Value);
        // Read before the query runs: nRec is used to reopen the window at the same record, and
        // cTmst keys both the delete and the inserts.
        nRec = (int)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RECNO");
        cTmst = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "tmst");
        cUlica = ObvaRo.Core.Functions.AllTrim((string)oDCulica.Value);
        aUliceB = new __Array();
        aMenaB = new __Array();
        aPriezviskaB = new __Array();
        aRodCislaB = new __Array();
        aSuDphB = new __Array();
        aSuCislaB = new __Array();
        aSubCislaB = new __Array();
        aSubOdB = new __Array();
        aPobyt = new __Array();
        cZaSql = "select * from " + Global.Functions.G_EVIDOBYV + ".DBO.EVIDOBYV where pobyt in ('T','P') ";
        // Address matching depends on the last typed character. For "Hlavná 12" the digit branch
        // compares street + space + TRV_CISLO_or. For "Hlavná 12a" the branch also appends
        // TRV_CISLO_or1 with no separator.
        if (ObvaRo.Core.Functions.IsDigit(ObvaRo.Core.Functions.Right(cUlica, 1)))
            cZaSql += " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)='" + EscapeSql(cUlica) + "'";
        else
            cZaSql += " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)+rtrim(TRV_CISLO_or1)='" + EscapeSql(cUlica) + "'";
        cZaSql += " order by priezvisko";
        oSel = new SQLSelect(cZaSql, ToUsual(Global.Functions.oSpojenie1));
        oSel.Execute();
        // A false result from ShowSelError_xide counts as a failed query: the select is closed,
        // oInfoOkno is hidden and nothing is written.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, ToUsual(oSel))) {
            oSel.Close();
            Global.Functions.oInfoOkno.Hide();
            return __Usual._NIL;
        }
        // EoF together with BoF means the result set is empty, so the user is warned and the
        // method ends before any delete can happen.
        if ((bool)oSel.EoF && (bool)oSel.BoF) {
            UtilityFunctions.Functions.OZT("Upozornenie", cUlica + " - žiaden záznam v Evidencii obyvateľstva");
            return __Usual._NIL;
        }
        sZaznam = "";
        // Every row is trimmed and pushed onto each parallel array in the same order, so index i
        // in every array describes the same person. The insert loop relies on this alignment.
        while (!(bool)oSel.EoF) {
            cPobyt = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._pobyt));
            cPriezvisko = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._priezvisko));
            cMeno = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._meno));
            cRodCislO = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._rodcis));
            cUlica1 = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._trv_ulica));
            // These two columns are converted with Str before trimming, unlike the other columns,
            // which are cast straight to string.
            cSudph = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oSel.FIELDGET(FormSymbols._trv_cislo_sup)));
            cSubcislo = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._trv_cislo_bytu));
            cSucislo = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oSel.FIELDGET(FormSymbols._trv_cislo_or)));
            cDatumNar = ObvaRo.Core.Functions.AllTrim((string)oSel.FIELDGET(FormSymbols._datum_nar));

            ObvaRo.RT.Functions.AAdd(aPobyt, cPobyt);
            ObvaRo.RT.Functions.AAdd(aPriezviskaB, cPriezvisko);
            ObvaRo.RT.Functions.AAdd(aMenaB, cMeno);
            ObvaRo.RT.Functions.AAdd(aRodCislaB, cRodCislO);
            ObvaRo.RT.Functions.AAdd(aUliceB, cUlica1);
            ObvaRo.RT.Functions.AAdd(aSuDphB, cSudph);
            ObvaRo.RT.Functions.AAdd(aSubCislaB, cSubcislo);
            ObvaRo.RT.Functions.AAdd(aSuCislaB, cSucislo);
            ObvaRo.RT.Functions.AAdd(aSubOdB, cDatumNar);

            sZaznam = sZaznam + cPobyt + " " + cPriezvisko + " " + cMeno + " " + cRodCislO + " " + cUlica1 +
                " " + cSucislo + " Súp.č." + cSudph + " Č.bytu:" + cSubcislo;
            // With more than 30 rows, records are joined by "****" instead of line breaks, which
            // keeps the confirmation text shorter.
            if (oSel.RecCount > 30)
                sZaznam = sZaznam + "****";
            else
                sZaznam += "\r\n";
            oSel.Skip();
        }
        oSel.Close();
        // With NIL the list is offered for confirmation and the table may be rewritten. With any
        // other argument the list is only displayed.
        if (ObvaRo.RT.Functions.IsNil(pIbaUlica)) {
            if ((bool)UtilityFunctions.Functions.OznamOtazka("Chceš aktualizovať odpady_zoznam" + Global.Functions.G_ROK, sZaznam)) {
                // All existing rows for this tmst are deleted first, so the inserts below replace
                // rather than duplicate them. If the delete fails, the transaction is rolled back
                // and the method returns without reopening the window.
                cZaSqlO = " delete from  odpady_zoznam" + Global.Functions.G_ROK + " where vla_tmst='" + EscapeSql(cTmst) + "'";
                if (!(bool)ObvaRo.RT.Functions.Send(ToUsual(Global.Functions.oShellOkno), "StmtExec", cZaSqlO)) {
                    ObvaRo.RT.Functions.Send(ToUsual(Global.Functions.oShellOkno), "Rollback");
                    return __Usual._NIL;
                }
                // The loop count comes from aPriezviskaB; the loop above grows all the arrays
                // together, so they have the same length.
                for (int i = 0; i < (int)ObvaRo.RT.Functions.ALen(aPriezviskaB); i++) {
                    // The values are positional, in this order: tmst, surname, first name,
                    // datum_nar, rodcis, street and number joined by a space, flat number, the two
                    // form dates, and the constant 'A'.
                    cZaSqlO = " insert into odpady_zoznam" + Global.Functions.G_ROK + " values('" + EscapeSql(cTmst) + "','" + EscapeSql((string)aPriezviskaB[i]) + "','" + EscapeSql((string)aMenaB[i]) + "'";
                    cZaSqlO += ",'" + EscapeSql((string)aSubOdB[i]) + "','" + EscapeSql((string)aRodCislaB[i]) + "'";
                    cZaSqlO += ",'" + EscapeSql((string)aUliceB[i]) + " " + EscapeSql((string)aSuCislaB[i]) + "'";
                    cZaSqlO += ",'" + EscapeSql((string)aSubCislaB[i]) + "'";
                    cZaSqlO += ",'" + cdatnar + "'";
                    cZaSqlO += ",'" + cdatvyst + "'";
                    cZaSqlO += ",'A'";
                    cZaSqlO += ")";
                    // One failed insert rolls back the delete and every earlier insert, leaving
                    // the table as it was.
                    if (!(bool)ObvaRo.RT.Functions.Send(ToUsual(Global.Functions.oShellOkno), "StmtExec", cZaSqlO)) {
                        ObvaRo.RT.Functions.Send(ToUsual(Global.Functions.oShellOkno), "Rollback");
                        return __Usual._NIL;
                    }
                }
                // Commit runs only after the delete and every insert have succeeded.
                ObvaRo.RT.Functions.Send(ToUsual(Global.Functions.oShellOkno), "Commit");
            }
            // The window is reopened at nRec whether the user confirmed or declined, so it shows
            // the current table contents.
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(nRec, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, ToUsual(this));
        } else {
            UtilityFunctions.Functions.OZT("Zoznam s pobytom na ulici " + cUlica, sZaznam);
        }
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnNuluj(params __Usual[] x) {
        // Passes the person-entry controls to the shared routine; the window holds no state of its
        // own here.
        RalviLor.Functions.btnNuluj(ToUsual(Surname), ToUsual(oDCmeno1), ToUsual(oDCdatnar1), ToUsual(oDCulica1), ToUsual(PersonId), ToUsual(oDCdatumod1), ToUsual(oDCdatumdo1), ToUsual(oDCzapocitaj), ToUsual(Remark));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnOK(params __Usual[] x) {
        // Besides the entry fields, the list, the record id, the timestamp edit and all five
        // action buttons are passed, so the shared routine can refresh the list and toggle the
        // buttons.
        RalviLor.Functions.btnOK(ToUsual(RecordList), ToUsual(Surname), ToUsual(oDCmeno1), ToUsual(oDCdatnar1), ToUsual(oDCulica1), ToUsual(PersonId), ToUsual(oDCdatumod1), ToUsual(oDCdatumdo1), ToUsual(oDCzapocitaj), ToUsual(Remark), ToUsual(RecordId), ToUsual(TimestampEdit), ToUsual(oCCbtnPridat), ToUsual(oCCbtnVymazat), ToUsual(oCCbtnUpravit), ToUsual(OkButton), ToUsual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnOpustit(params __Usual[] x) {
        RalviLor.Functions.btnOpustit(ToUsual(Surname), ToUsual(oDCmeno1), ToUsual(oDCdatnar1), ToUsual(oDCulica1), ToUsual(PersonId), ToUsual(oDCdatumod1), ToUsual(oDCdatumdo1), ToUsual(oDCzapocitaj), ToUsual(Remark), ToUsual(oCCbtnPridat), ToUsual(oCCbtnVymazat), ToUsual(oCCbtnUpravit), ToUsual(OkButton), ToUsual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnPridat(params __Usual[] x) {
        RalviLor.Functions.btnPridat(ToUsual(RecordList), ToUsual(Surname), ToUsual(oDCmeno1), ToUsual(oDCdatnar1), ToUsual(oDCulica1), ToUsual(PersonId), ToUsual(oDCdatumod1), ToUsual(oDCdatumdo1), ToUsual(oDCzapocitaj), ToUsual(Remark), ToUsual(TimestampEdit));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnstorno(params __Usual[] x) {
        // Starts a cancellation: the current fee is copied into oDCpovpopl as the starting value,
        // the cancellation date is cleared, and the related fields are shown and made editable.
        this.oDCpovpopl.Value = this.oDCpoplatok.Value;
        this.oDCdatstorno.Value = "";
        this.oDCpovpopl.Show();
        this.oDCulava.Show();
        this.oDCpokuty.Show();
        this.oDCtxtperc.Show();
        this.oDCdatstorno.Show();
        this.oDCFixedText21.Show();
        this.oDCFixedText22.Show();
        this.oDCFixedText24.Show();
        this.oDCulava.ReadOnly = false;
        this.oDCpokuty.ReadOnly = false;
        this.oDCdatstorno.ReadOnly = false;
        // The original fee is locked and the storno button hidden, so the cancellation cannot be
        // started twice while the fields are open.
        this.oDCpoplatok.ReadOnly = true;
        this.oCCbtnstorno.Hide();
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnUpravit(params __Usual[] x) {
        // The shared routine also receives RecordId and the action buttons, which it needs to load
        // the selected record and switch button states.
        RalviLor.Functions.btnUpravit(ToUsual(RecordList), ToUsual(RecordId), ToUsual(Surname), ToUsual(oDCmeno1), ToUsual(PersonId), ToUsual(oDCdatumod1), ToUsual(oDCdatumdo1), ToUsual(oDCzapocitaj), ToUsual(oDCdatnar1), ToUsual(oDCulica1), ToUsual(Remark), ToUsual(oCCbtnPridat), ToUsual(oCCbtnVymazat), ToUsual(oCCbtnUpravit), ToUsual(OkButton), ToUsual(oCCbtnOpustit));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnVymazat(params __Usual[] x) {
        // Only the timestamp edit and the list are passed, which is enough for the shared routine
        // to find the row to delete.
        RalviLor.Functions.btnVymazat(ToUsual(TimestampEdit), ToUsual(RecordList));
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual EnableOdpady(params __Usual[] x) {
        // Unlocks every editable field on the form; the two combo-style controls are enabled
        // rather than un-read-only'd.
        Surname.ReadOnly = false;
        oDCmeno1.ReadOnly = false;
        oDCdatnar1.ReadOnly = false;
        PersonId.ReadOnly = false;
        oDCulica1.ReadOnly = false;
        oDCdatumod1.ReadOnly = false;
        oDCdatumdo1.ReadOnly = false;
        oDCzapocitaj.ReadOnly = false;
        Remark.ReadOnly = false;
        oDCrodcis1.ReadOnly = false;
        oDCpocet.ReadOnly = false;
        oDCstolicky.ReadOnly = false;
        FromDate.ReadOnly = false;
        ToDate.ReadOnly = false;
        ExitDate.ReadOnly = false;
        Note.ReadOnly = false;
        oDCtyp_odpad.Enable();
        ContainerType.ReadOnly = false;
        oDCkorekcia.Enable();
        // TaxAmount becomes editable only if oDCkorekcia is checked at the moment of the call.
        // Otherwise its read-only state is left unchanged.
        if ((bool)oDCkorekcia.Value)
        {
            TaxAmount.ReadOnly = false;
        }
        oDCpoplnadoba.ReadOnly = false;
        return __Usual._NIL;
    }
}
