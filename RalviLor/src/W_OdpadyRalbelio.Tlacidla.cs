/*
 * Handlers for this DataWindow's buttons act on the record under the browser held in oAktBrowser,
 * its server and a per-year list table named odpady_zoznam plus G_ROK. The back button saves
 * pending edits, skips the server back one record and redraws the form. The update buttons query
 * the resident register (EVIDOBYV) for people at the entered address and either rewrite the
 * payer's list rows in one transaction or only show them. The filter button sets the global
 * UnicavoFilter and reopens the payer window. The list-editing buttons pass their controls
 * positionally to shared RalviLor functions, and every SQL string is built by concatenation with
 * SqlText applied to most text values.
 */
#pragma warning disable 1591
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::ObvaRo;


/// <summary>
/// The W_OdpadyRalbelio DataWindow.
/// </summary>
public partial class W_OdpadyRalbelio : VO.DataWindow {

    /// <summary>
    /// The _Späť method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual _Späť([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // Stepping back is refused when the browser's server is positioned on its first record,
        // so the method returns before saving or moving.
        if (ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO") == 1) {
            return ObvaRo.__Usual._NIL;
        }
        // The clock window shows "<<" while the step runs and is hidden again after the skip.
        ObvaRo.RT.Functions.Send(Global.Functions.oHodinyOkno, "Info", "     <<", " ");
        // Pending changes are written with UpdOdpady before the skip, while the server still
        // points at the record they belong to; the menu item with that ID is then disabled.
        if (BolaZmena) {
            this.UpdOdpady();
            ObvaRo.RT.Functions.Send(this.Menu, "DisableItem", 14182);
        }
        // The skip must precede NaplnOdpady and StavRiadok, so both act on the new position of the
        // server.
        ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"), "skip", -1);
        ObvaRo.RT.Functions.Send(Global.Functions.oHodinyOkno, "hide");
        this.NaplnOdpady();
        this.StavRiadok(new ObvaRo.__Usual[] {oAktBrowser});
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnAktualizuj method.
    /// </summary>
    /// <param name="pIbaUlica">The pIbaUlica parameter.</param>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pIbaUlica" })]
   public virtual ObvaRo.__Usual btnAktualizuj([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        ObvaRo.__Usual ibaUlica;
        // An omitted argument gives NIL, which is full mode: the query also matches the house
        // number and flat, and the user is offered a rewrite of the list. Any other value, such as
        // the true passed by btnAktualizuj1, selects street-only mode, which only displays the
        // residents.
        ibaUlica = (x == null || x.Length < 1 ? ObvaRo.__Usual._NIL : x[0]);
        string cSql = "";
        string sReset = "";
        string cZoznam = "";
        VO.SQLSelect oSel;
        string cTmst = "";
        string cUlica = "";
        string cSupcis = "";
        string cBytu = "";
        ObvaRo.__Array pa_Ulica;
        ObvaRo.__Array pa_Priezv;
        ObvaRo.__Array pa_Meno;
        ObvaRo.__Array pa_Rodcis;
        ObvaRo.__Array pa_Supcis;
        ObvaRo.__Array pa_Bytu;
        ObvaRo.__Array pa_Orcis;
        ObvaRo.__Array pa_Pobyt;
        ObvaRo.__Array pa_Dat_nar;
        string pa_Ulica_s = "";
        string pa_Priezv_s = "";
        string pa_Meno_s = "";
        string pa_Rodcis_s = "";
        string pa_Supcis_s = "";
        string pa_Bytu_s = "";
        string pa_Orcis_s = "";
        string pa_Pobyt_s = "";
        string pa_Dat_nar_s = "";
        int a;
        int lnAt_rec;
        string cCislomod;
        string cCislododo;
        // When the first character of the date edit's text sorts below "0", for example a blank,
        // the bound becomes 10 spaces; otherwise it is the date from DToC. These strings go
        // unescaped into each inserted row.
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(new ObvaRo.__Usual[] {FromEdit.CurrentText, 1, 1}), "0") < 0) {
            cCislomod = ObvaRo.Core.Functions.Space(10u);
        }
        else {
            cCislomod = ObvaRo.RT.Functions.DToC((ObvaRo.__Date)FromEdit.Value);
        }
        if (ObvaRo.RT.Functions.__StringCompare(ObvaRo.RT.Functions.SubStr(new ObvaRo.__Usual[] {ToEdit.CurrentText, 1, 1}), "0") < 0) {
            cCislododo = ObvaRo.Core.Functions.Space(10u);
        }
        else {
            cCislododo = ObvaRo.RT.Functions.DToC((ObvaRo.__Date)ToEdit.Value);
        }
        // The current record number is kept so that SP4_ReOpenPoplatokOkno can return to the same
        // record.
        lnAt_rec = (int)ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "RECNO");
        // parametre
        cTmst = (string)ObvaRo.RT.Functions.IVarGet(ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server")), "tmst");
        // The street edit must hold street and orientation number as one string, for example
        // "Hlavná 12", because the SQL compares it with rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or).
        cUlica = ObvaRo.Core.Functions.AllTrim((string)oDCulica.Value);
        cSupcis = ObvaRo.Core.Functions.AllTrim((string)oDCsupcis.Value);
        cBytu = ObvaRo.Core.Functions.AllTrim((string)ApartmentEdit.Value);
        // The nine arrays are parallel: element i of each belongs to the same result row, and the
        // insert loop reads them all at one index.
        pa_Ulica = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Priezv = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Meno = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Rodcis = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Supcis = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Bytu = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Orcis = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Pobyt = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        pa_Dat_nar = new ObvaRo.__Array(new ObvaRo.__Usual[] {});
        // naplnit pole osob a vyhladaj poplatnikov
        cSql = "select * from " + Global.Functions.G_EVIDOBYV + ".DBO.EVIDOBYV where pobyt in ('T','P') ";
        cSql = cSql + " and rtrim(trv_ulica)+' '+rtrim(TRV_CISLO_or)='" + SqlText(cUlica) + "'";
        // In full mode the number columns trv_cislo_sup and trv_cislo_bytu must equal the trimmed
        // edit texts exactly, so an empty edit matches only rows holding an empty value.
        if (ibaUlica == ObvaRo.__Usual._NIL) {
            cSql = cSql + " and trv_cislo_sup='" + SqlText(cSupcis) + "'";
            cSql = cSql + " and trv_cislo_bytu='" + SqlText(cBytu) + "'";
        }
        cSql = cSql + " order by priezvisko";
        oSel = new VO.SQLSelect(new ObvaRo.__Usual[] {cSql, Global.Functions.oSpojenie1});
        oSel.Execute();
        // If ShowSelError_xide reports a failed select, the cursor is closed, the info window
        // hidden and nothing else happens.
        if (! (bool)UtilityFunctions.Functions.ShowSelError_xide(new ObvaRo.__Usual[] {false, false, oSel})) {
            ((VO.DataServer)oSel).Close();
            ((VO.Window)Global.Functions.oInfoOkno).Hide();
            return ObvaRo.__Usual._NIL;
        }
        // The result has rows unless EoF and BoF are both true.
        if (! (bool)((VO.DataServer)oSel).EoF || ! (bool)((VO.DataServer)oSel).BoF) {
            cZoznam = "";
            while (! (bool)((VO.DataServer)oSel).EoF) {
                pa_Pobyt_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._pobyt));
                pa_Priezv_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._priezvisko));
                pa_Meno_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._meno));
                pa_Rodcis_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._rodcis));
                pa_Ulica_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._trv_ulica));
                // The supcis and orientation number columns go through Str before AllTrim, which
                // turns their values into text.
                pa_Supcis_s = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(((VO.DataServer)oSel).FIELDGET(FormSymbols._trv_cislo_sup)));
                pa_Bytu_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._trv_cislo_bytu));
                pa_Orcis_s = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(((VO.DataServer)oSel).FIELDGET(FormSymbols._trv_cislo_or)));
                pa_Dat_nar_s = ObvaRo.Core.Functions.AllTrim((string)((VO.DataServer)oSel).FIELDGET(FormSymbols._datum_nar));
                ObvaRo.RT.Functions.AAdd(pa_Pobyt,(ObvaRo.__Usual)pa_Pobyt_s);
                ObvaRo.RT.Functions.AAdd(pa_Priezv,(ObvaRo.__Usual)pa_Priezv_s);
                ObvaRo.RT.Functions.AAdd(pa_Meno,(ObvaRo.__Usual)pa_Meno_s);
                ObvaRo.RT.Functions.AAdd(pa_Rodcis,(ObvaRo.__Usual)pa_Rodcis_s);
                ObvaRo.RT.Functions.AAdd(pa_Ulica,(ObvaRo.__Usual)pa_Ulica_s);
                ObvaRo.RT.Functions.AAdd(pa_Supcis,(ObvaRo.__Usual)pa_Supcis_s);
                ObvaRo.RT.Functions.AAdd(pa_Bytu,(ObvaRo.__Usual)pa_Bytu_s);
                ObvaRo.RT.Functions.AAdd(pa_Orcis,(ObvaRo.__Usual)pa_Orcis_s);
                ObvaRo.RT.Functions.AAdd(pa_Dat_nar,(ObvaRo.__Usual)pa_Dat_nar_s);
                // Each person adds one CRLF-terminated line to cZoznam, which is the text shown in
                // every dialog below.
                cZoznam = cZoznam + pa_Pobyt_s + " " + pa_Priezv_s + " " + pa_Meno_s + " " + pa_Rodcis_s + " " + pa_Dat_nar_s + " " + pa_Ulica_s + " " + pa_Orcis_s + " Súp.č. " + pa_Supcis_s + " Č.bytu " + pa_Bytu_s + "\r\n";
                ((VO.DataServer)oSel).Skip();
            }
            ((VO.DataServer)oSel).Close();
            if (ibaUlica == ObvaRo.__Usual._NIL) {
                // trans
                if ((bool)UtilityFunctions.Functions.OznamOtazka(new ObvaRo.__Usual[] {"Chceš aktualizovať odpady_zoznam" + Global.Functions.G_ROK, cZoznam})) {
                    // Every existing list row for this payer's tmst is deleted before the new rows
                    // are inserted, all through oShellOkno. A failed statement rolls back and
                    // returns at once, which skips the reopen at the end.
                    cSql = " delete from  odpady_zoznam" + Global.Functions.G_ROK + " where vla_tmst='" + SqlText(cTmst) + "'";
                    if (! (bool)ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "StmtExec", cSql)) {
                        ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "Rollback");
                        return ObvaRo.__Usual._NIL;
                    }
                    // The loop counts from 1 up to the length of pa_Ulica, which equals the length
                    // of every other array, and indexes them with a - 1.
                    for (a = 1;a<=(int)ObvaRo.RT.Functions.Len((ObvaRo.__Usual)pa_Ulica);a+=1) {
                        cSql = " insert into odpady_zoznam" + Global.Functions.G_ROK + " values('" + SqlText(cTmst) + "','";
                        cSql = cSql + SqlText((string)pa_Priezv[a - 1]) + "','" + SqlText((string)pa_Meno[a - 1]) + "','" + SqlText((string)pa_Dat_nar[a - 1]) + "','" + SqlText((string)pa_Rodcis[a - 1]) + "'";
                        // The insert is positional: tmst, surname, first name, birth date, rodcis,
                        // street plus orientation number, an empty value, both date bounds and
                        // 'A'. The order must match the table's column order.
                        cSql = cSql + ",'" + SqlText((string)pa_Ulica[a - 1]) + " " + SqlText((string)pa_Orcis[a - 1]) + "','','" + cCislomod + "','" + cCislododo + "','A')";
                        if (! (bool)ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "StmtExec", cSql)) {
                            ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "Rollback");
                            return ObvaRo.__Usual._NIL;
                        }
                    }
                    // The commit runs only after the delete and every insert have succeeded.
                    ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "Commit");
                }
                // The payer window is reopened at the remembered record whether or not the user
                // confirmed the rewrite.
                UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(new ObvaRo.__Usual[] {lnAt_rec, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, new ObvaRo.__Usual(oAktBrowser)});
            }
            else {
                // Street-only mode lists every resident whose street and orientation number match,
                // regardless of house number or flat.
                UtilityFunctions.Functions.OZT(new ObvaRo.__Usual[] {"Zoznam s pobytom na ulici " + cUlica, cZoznam});
            }
        }
        else {
            // The warning repeats the three address values used in the search.
            UtilityFunctions.Functions.OZT(new ObvaRo.__Usual[] {"Upozornenie", cUlica + "\r\nSúp.č. " + cSupcis + "\r\nČíslo bytu:" + cBytu + "\r\n\r\nŽiaden záznam v Evidencii obyvateľstva"});
        }
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnAktualizuj1 method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnAktualizuj1([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // True selects street-only mode, so this button never changes the list table.
        this.btnAktualizuj(new ObvaRo.__Usual[] {true});
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnFilter method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnFilter([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // Whether the form is in browse view is captured before EndWindow, so the reopened window
        // can be given the same view.
        ObvaRo.__Usual iTmpValomok = (ObvaRo.__Usual)((ObvaRo.__Symbol)CurrentView == FormSymbols._browseview);
        // An empty surname edit leaves any earlier UnicavoFilter unchanged. Otherwise payers are
        // kept whose list rows hold a surname containing the text, for example "ova" matches
        // "Nováková".
        if (! ObvaRo.RT.Functions.Empty(FirstNameEdit.Value)) {
            // Payers are kept whose list (odpady_zoznam plus G_ROK) holds a surname containing the
            // entered text.
            Global.Functions.UnicavoFilter = "tmst IN (select vla_tmst from odpady_zoznam" + Global.Functions.G_ROK + " where priezv like '%" + SqlText((string)FirstNameEdit.Value) + "%')";
        }
        // This window is closed before F_OpenPoplatokOkno builds the new one, which is expected to
        // read the filter that was just set.
        this.EndWindow();
        RalviLor.Functions.F_OpenPoplatokOkno(new ObvaRo.__Usual[] {ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, true, ObvaRo.__Usual._NIL, iTmpValomok});
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnKoef method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnKoef([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // The panel receives this window as its first argument and the trimmed waste type; it is
        // stored in the global oMainWindow, replacing any earlier value.
        Global.Functions.oMainWindow = new CisKoefPnl(new ObvaRo.__Usual[] {this, ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, ObvaRo.Core.Functions.AllTrim((string)((VO.Control)oDCtyp_odpad).Value)});
        // The system menu and minimize box are turned off before the panel is shown.
        ObvaRo.RT.Functions.Send(Global.Functions.oMainWindow, "EnableSystemMenu", false);
        ObvaRo.RT.Functions.Send(Global.Functions.oMainWindow, "EnableMinBox", false);
        ObvaRo.RT.Functions.Send(Global.Functions.oMainWindow, "show");
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnNuluj method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnNuluj([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // The shared functions take the controls by position, so each button's array order must
        // match what its function expects; the orders differ between buttons.
        RalviLor.Functions.btnNuluj(new ObvaRo.__Usual[] {FirstNameEdit, oDCmeno1, oDCdatnar1, oDCulica1, PersonalNumberEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit});
        ObvaRo.__Usual hide = ObvaRo.__Usual._NIL;
        return hide;
    }

    /// <summary>
    /// The btnOK method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnOK([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // Besides the edits, btnOK passes the list view, the id and timestamp edits and the five
        // list buttons, so the function can change which of them are enabled.
        RalviLor.Functions.btnOK(new ObvaRo.__Usual[] {RecordListView, FirstNameEdit, oDCmeno1, oDCdatnar1, oDCulica1, PersonalNumberEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit, oDCidzoznam, TimestampEdit, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit});
        ObvaRo.__Usual hide = ObvaRo.__Usual._NIL;
        return hide;
    }

    /// <summary>
    /// The btnOpustit method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnOpustit([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // Unlike btnOK, btnOpustit passes neither the list view nor the id and timestamp edits.
        RalviLor.Functions.btnOpustit(new ObvaRo.__Usual[] {FirstNameEdit, oDCmeno1, oDCdatnar1, oDCulica1, PersonalNumberEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit});
        ObvaRo.__Usual hide = ObvaRo.__Usual._NIL;
        return hide;
    }

    /// <summary>
    /// The btnPridat method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnPridat([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // btnPridat passes the timestamp edit last, and passes no buttons.
        RalviLor.Functions.btnPridat(new ObvaRo.__Usual[] {RecordListView, FirstNameEdit, oDCmeno1, oDCdatnar1, oDCulica1, PersonalNumberEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, RemarkEdit, TimestampEdit});
        ObvaRo.__Usual hide = ObvaRo.__Usual._NIL;
        return hide;
    }

    /// <summary>
    /// The btnstorno method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnstorno([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        ((VO.Control)oDCpovpopl).Value = ((VO.Control)oDCpoplatok).Value;
        ((VO.Control)oDCdatstorno).Value = "";
        ((VO.Control)oDCpovpopl).Show();
        ((VO.Control)oDCulava).Show();
        ((VO.Control)oDCpokuty).Show();
        ((VO.Control)oDCdatstorno).Show();
        ((VO.Control)oDCFixedText21).Show();
        ((VO.Control)oDCFixedText22).Show();
        ((VO.Control)oDCFixedText24).Show();
        ((VO.Control)oDCulava).ReadOnly = false;
        ((VO.Control)oDCpokuty).ReadOnly = false;
        ((VO.Control)oDCdatstorno).ReadOnly = false;
        ((VO.Control)oDCpoplatok).ReadOnly = true;
        ((VO.Control)oCCbtnstorno).Hide();
        // By this point the edited fee starts from the current fee, the storno date is cleared,
        // the storno fields and labels are shown and editable, the fee field is read-only, and the
        // storno button is hidden.
        return ObvaRo.__Usual._NIL;
    }

    /// <summary>
    /// The btnUpravit method.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
   public virtual ObvaRo.__Usual btnUpravit([System.Runtime.CompilerServices.CompilerGenerated()] params ObvaRo.__Usual[] x)
    {
        // Here oDCidzoznam follows the list view, and PersonalNumberEdit and the date fields come
        // before the birth date and street edits, an order that differs from btnOK.
        RalviLor.Functions.btnUpravit(new ObvaRo.__Usual[] {RecordListView, oDCidzoznam, FirstNameEdit, oDCmeno1, PersonalNumberEdit, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, oDCdatnar1, oDCulica1, RemarkEdit, oCCbtnPridat, oCCbtnVymazat, oCCbtnUpravit, oCCbtnOK, oCCbtnOpustit});
        ObvaRo.__Usual hide = ObvaRo.__Usual._NIL;
        return hide;
    }

    /// <summary>
    /// Doubles single quotes so that a value can stand inside an SQL string literal.
    /// </summary>
    private static string SqlText(string text)
    {
        // A null value becomes an empty string, and O'Neil becomes O''Neil.
        return text == null ? "" : text.Replace("'", "''");
    }
}
#pragma warning restore 1591
