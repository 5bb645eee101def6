/*
 * Window actions for one table's records: sorting, continue, return, printing, double-click and
 * copying the current record. EditFocusChange stores the name of the control that gained focus in
 * Global.Functions.pFokusMenoDBFPrem, and _Index later reads that name to decide whether sorting
 * is allowed. KopiaZaznamu copies rows through a temporary dbo.<table>_KOPIA table. It selects the
 * source rows into that table, rewrites their keys, inserts them back, drops the table and
 * commits. It then reopens the window on the new timestamp. Every failed SQL step in it rolls back
 * and returns NIL.
 */
using ObvaRo;

public partial class W_OdpadyIxrelia : VO.DataWindow
{
    public virtual __Usual _Index(params __Usual[] x)
    {
        // In browse view the focused-field check below is skipped, and the flag is passed on so
        // the reopened window keeps the same view.
        bool lZoznam = (__Symbol)CurrentView == FormSymbols._browseview;

        if (!lZoznam)
        {
            // Sorting is refused when the focused control is one of these names or when its first
            // seven characters, uppercased, are "SINGLE_". For example, "single_x" gives "SINGLE_"
            // and shows the warning.
            __Array aPolozky = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
            if (ObvaRo.RT.Functions.AScanExact(aPolozky, ObvaRo.Core.Functions.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0
                || ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Upper((string)ObvaRo.RT.Functions.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)), "SINGLE_"))
            {
                UtilityFunctions.Functions.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
                // Returns false only for this refusal; every other path returns true, whether or
                // not F_Index succeeds.
                return false;
            }
        }
        // Focus moves to the browser before F_Index runs.
        ObvaRo.RT.Functions.Send(Browser, "SetFocus");
        if ((bool)UtilityFunctions.Functions.F_Index(this.Caption, this))
        {
            // The window is reopened only when F_Index reports success.
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lZoznam);
        }
        return true;
    }

    public virtual __Usual _Pokračuj(params __Usual[] x)
    {
        UtilityFunctions.Functions._Pokračuj(this);
        return this;
    }

    public virtual __Usual _Návrat(params __Usual[] x)
    {
        // Passes the first argument, or NIL when none is given, as the count to F_Návrat.
        __Usual pPocet = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
        UtilityFunctions.Functions.F_Návrat(pPocet, this);
        return this;
    }

    public override __Usual EditFocusChange(params __Usual[] x)
    {
        __Usual uValue = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
        bool lHasFocus;
        // The base handler runs before the focus state is read from the event object.
        base.EditFocusChange(uValue);
        lHasFocus = (bool)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(uValue), "GotFocus");
        if (lHasFocus)
        {
            // Only a gain of focus updates the stored name, so losing focus leaves the last name
            // in place for _Index.
            Global.Functions.pFokusMenoDBFPrem = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(uValue), "Name");
        }
        return __Usual._NIL;
    }

    public virtual __Usual _Tlač(params __Usual[] x)
    {
        // The print-correction flag is cleared before every print, and the info window is shown
        // only while OpenTlacSQL runs.
        Global.Functions.G_TLACOPRAVA = false;
        ObvaRo.RT.Functions.Send(Global.Functions.oHodinyOkno, "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(this.Caption, this);
        ObvaRo.RT.Functions.Send(Global.Functions.oHodinyOkno, "Hide");
        return this;
    }

    public virtual __Usual KopiaZaznamu(params __Usual[] x)
    {
        int nRodCis, nRodCis1, nMaxRodCis1, nPocet;
        string cSql, cTimeStamp, cTmst, cText, citame, citame_dodv;

        // citame is the year table that records are copied from, and citame_dodv is the year
        // written into datumod/datumdo.
        citame = Global.Functions.G_ROK_PREDCH;
        citame_dodv = Global.Functions.G_ROK_LAST;
        // When the current year equals the previous-year setting, both move back one step.
        // citame_dodv takes citame's value, and citame becomes its numeric value minus 1, trimmed
        // of Str padding.
        if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_ROK, citame))
        {
            citame_dodv = citame;
            citame = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(ObvaRo.RT.Functions.Val(citame) - 1));
        }
        // The key is taken as an absolute value, and every later SQL filter matches on
        // abs(rodcis), so negative keys are treated as the same taxpayer.
        nRodCis = (int)ObvaRo.RT.Functions.Abs(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RODCIS"));
        nRodCis1 = (int)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "rodcis1");
        cTmst = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "tmst");
        // The confirmation text has the form "surname,VS=<rodcis>,VS1=<rodcis1>".
        cText = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "priezvisko")) + ",VS=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)) + ",VS1=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis1));
        // In the VEREJDK branch, the source row's tmst and surname come from the year table
        // VEREJDK+citame, not from the open server row.
        if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            cTmst = (string)UtilityFunctions.Functions.SelectValueString("VEREJDK" + citame, "tmst", "abs(rodcis)=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)));
            if (ObvaRo.RT.Functions.Empty(cTmst))
            {
                UtilityFunctions.Functions.OZT("Upozornenie", "Daňovník " + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)) + " nemá záznam v roku " + citame);
                return this;
            }
            cText = (string)UtilityFunctions.Functions.SelectValueString("VEREJDK" + citame, "priezvisko", "abs(rodcis)=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis))) + ",VS=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis));
            if (!(bool)UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + citame + " - " + cText))
            {
                return __Usual._NIL;
            }
            // Before copying, this taxpayer's rows with rodcis1=0 and zero p_dan, spolu and vymera
            // are deleted from the current table, and the deletion is committed on its own.
            cSql = "delete from " + (string)Global.Functions.G_FORMAT[0] + " where rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)) + " and rodcis1=0 and  p_dan=0" +
                " and spolu=0" +
                " and vymera=0";
            if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
            {
                ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
                return __Usual._NIL;
            }
            ObvaRo.RT.Functions.Send(this.Owner, "commit");
        }
        else
        {
            if (!(bool)UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cText))
            {
                return __Usual._NIL;
            }
        }
        // The new timestamp becomes the tmst of every copied row and is later used to position the
        // reopened window.
        cTimeStamp = (string)UtilityFunctions.Functions.ZistiTimeStamp();
        // The highest existing rodcis1 is read after the delete above, so a copy gets the next
        // free number.
        nMaxRodCis1 = (int)UtilityFunctions.Functions.SelectValueNumeric(Global.Functions.G_FORMAT[0], "max(rodcis1) as rodcis1", "abs(rodcis)=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)));
        if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // SELECT INTO creates the _KOPIA table with the source's columns from all rows sharing
            // the source tmst. Quotes in tmst are doubled for the SQL literal.
            cSql = "select * into dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA" +
                " from VEREJDK" + citame +
                " where tmst='" + (cTmst ?? "").Replace("'", "''") + "'";
            if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
            {
                ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        else
        {
            cSql = "select * into dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA" +
                " from " + (string)Global.Functions.G_FORMAT[0] +
                " where tmst='" + (cTmst ?? "").Replace("'", "''") + "'";
            if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
            {
                ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        // This update has no WHERE clause, so it rewrites every row in _KOPIA.
        cSql = "update dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA" +
            " set tmst='" + (cTimeStamp ?? "").Replace("'", "''") + "'";
        cSql += ", rodcis=abs(rodcis)";
        if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // If the delete left no row for this taxpayer, the copy takes rodcis1=0. Otherwise it
            // takes max+1; for example, a maximum of 2 gives 3.
            nPocet = (int)UtilityFunctions.Functions.SelectPocet(Global.Functions.G_FORMAT[0], "abs(rodcis)=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis)));
            if (nPocet == 0)
            {
                cSql += ", rodcis1=0";
            }
            else
            {
                cSql += ", rodcis1=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nMaxRodCis1 + 1));
            }
        }
        else
        {
            cSql += ", rodcis1=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nMaxRodCis1 + 1));
        }
        // Each optional column is set only when FIELDInfo on the server returns a non-NIL value
        // for it.
        if (__Usual.__InexactNotEquals(ObvaRo.RT.Functions.Send(Server, "FIELDInfo", 1, "RODCIS_DODV"), __Usual._NIL))
        {
            // rodcis_dodv records the rodcis1 of the record the copy came from.
            cSql += ", rodcis_dodv=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis1));
        }
        if (__Usual.__InexactNotEquals(ObvaRo.RT.Functions.Send(Server, "FIELDInfo", 1, "POZN"), __Usual._NIL))
        {
            cSql += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis1)) + "'";
        }
        if (__Usual.__InexactNotEquals(ObvaRo.RT.Functions.Send(Server, "FIELDInfo", 1, "POZNAMKA"), __Usual._NIL))
        {
            cSql += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nRodCis1)) + "'";
        }
        if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // The copy's validity covers the whole year citame_dodv, from 01.01. to 31.12.
            cSql += ",datumod='01.01." + citame_dodv + "',datumdo='31.12." + citame_dodv + "'";
        }
        if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
        {
            ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        // insert ... select * depends on _KOPIA having the same column order as the target, which
        // SELECT INTO gives.
        cSql = "insert into " + (string)Global.Functions.G_FORMAT[0] +
            " select * from dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA";
        if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
        {
            ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        cSql = "drop table dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA";
        if (!(bool)ObvaRo.RT.Functions.Send(this.Owner, "StmtExec", cSql))
        {
            ObvaRo.RT.Functions.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        // The copy is committed before the window reopens on cTimeStamp.
        ObvaRo.RT.Functions.Send(this.Owner, "commit");
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTimeStamp, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return this;
    }

    public override __Usual MouseButtonDoubleClick(params __Usual[] x)
    {
        // A double-click calls Rôzne_Riadok in form view and Rôzne_Obraz in browse view.
        bool lZoznam = (__Symbol)CurrentView == FormSymbols._browseview;

        if (!lZoznam)
        {
            Rôzne_Riadok();
        }
        else
        {
            Rôzne_Obraz();
        }

        return this;
    }
}
