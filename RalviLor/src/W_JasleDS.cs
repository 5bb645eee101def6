/*
 * Binds a data window to a record server and handles its toolbar and menu actions. The celkom
 * properties read and write same-named fields through FIELDGET/FIELDPUT. EditFocusChange records
 * the name of the last focused field in a global, and _Index reads that global to refuse sorting
 * on certain fields. KopiaZaznamu duplicates a record with SQL sent through Owner. It copies the
 * source row into a helper table named after G_FORMAT[0] plus "_KOPIA", rewrites it there, inserts
 * it back and drops the helper, rolling back and stopping at the first statement that fails.
 */
using ObvaRo;
using static ObvaRo.RT.Functions;
using static ObvaRo.Core.Functions;

public partial class W_JasleDS : VO.DataWindow
{
    /// <summary>
    /// Each celkom property passes the value straight to the field named by its FormSymbols symbol,
    /// with no conversion or check.
    /// </summary>
    public virtual __Usual celkom
    {
        get { return FIELDGET(FormSymbols._celkom); }
        set { FIELDPUT(FormSymbols._celkom, value); }
    }

    public virtual __Usual celkom1
    {
        get { return FIELDGET(FormSymbols._celkom1); }
        set { FIELDPUT(FormSymbols._celkom1, value); }
    }

    public virtual __Usual celkom10
    {
        get { return FIELDGET(FormSymbols._celkom10); }
        set { FIELDPUT(FormSymbols._celkom10, value); }
    }

    public virtual __Usual celkom11
    {
        get { return FIELDGET(FormSymbols._celkom11); }
        set { FIELDPUT(FormSymbols._celkom11, value); }
    }

    public virtual __Usual celkom12
    {
        get { return FIELDGET(FormSymbols._celkom12); }
        set { FIELDPUT(FormSymbols._celkom12, value); }
    }

    public virtual __Usual celkom2
    {
        get { return FIELDGET(FormSymbols._celkom2); }
        set { FIELDPUT(FormSymbols._celkom2, value); }
    }

    public virtual __Usual celkom3
    {
        get { return FIELDGET(FormSymbols._celkom3); }
        set { FIELDPUT(FormSymbols._celkom3, value); }
    }

    public virtual __Usual celkom4
    {
        get { return FIELDGET(FormSymbols._celkom4); }
        set { FIELDPUT(FormSymbols._celkom4, value); }
    }

    public virtual __Usual _Index(params __Usual[] x)
    {
        // True only in browse view. The focused-field check below is skipped there.
        bool lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
        __Array aIndexy = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
        // Sorting is refused when the last focused field, upper-cased, is one of the four listed
        // names or starts with "SINGLE_". For example, "single_x" becomes "SINGLE_X", and its
        // first seven characters are "SINGLE_". AScanExact returns a position above zero on a
        // match.
        if (!lBrowse && (AScanExact(aIndexy, Upper(Global.Functions.pFokusMenoDBFPrem)) > 0
            || Upper(SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)) == "SINGLE_"))
        {
            UtilityFunctions.Functions.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
            return false;
        }
        Send(Browser, "SetFocus");
        // The window is reopened only when F_Index reports true, and lBrowse is passed as the last
        // argument.
        if ((bool)UtilityFunctions.Functions.F_Index(Caption, new __Usual(this)))
        {
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
        }
        // True is returned even when F_Index fails. False is returned only for a refused field.
        return true;
    }

    public virtual __Usual _Pokračuj(params __Usual[] x)
    {
        UtilityFunctions.Functions._Pokračuj(new __Usual(this));
        return new __Usual(this);
    }

    public virtual __Usual _Tlač(params __Usual[] x)
    {
        // G_TLACOPRAVA is cleared before printing. The hour window shows an Info message while
        // OpenTlacSQL runs and is hidden afterwards.
        Global.Functions.G_TLACOPRAVA = false;
        Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(Caption, new __Usual(this));
        Send(new __Usual(Global.Functions.oHodinyOkno), "Hide");

        return new __Usual(this);
    }

    public virtual __Usual _Návrat(params __Usual[] x)
    {
        // The first optional argument is forwarded as pPocet, or NIL when no argument is given.
        __Usual pPocet = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
        UtilityFunctions.Functions.F_Návrat(pPocet, new __Usual(this));

        return new __Usual(this);
    }

    public override __Usual EditFocusChange(params __Usual[] x)
    {
        __Usual oEditFocusChangeEvent = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
        // The base handler runs first. The field name is stored only when a field gains focus, so
        // losing focus keeps the previous name for _Index.
        base.EditFocusChange(oEditFocusChangeEvent);
        if ((bool)IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "GotFocus"))
        {
            Global.Functions.pFokusMenoDBFPrem = (string)IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "Name");
        }
        return __Usual._NIL;
    }

    public virtual __Usual HelpPreOkno(params __Usual[] x)
    {
        string pHelp = "";

        pHelp = "ZMLUVY - ZMLUVY, Splátky, Úhrady - DOKLADY NIE \r\n\r\n";
        pHelp = pHelp + "Kontrola za predchádzajúci rok\r\n";
        pHelp = pHelp + "  Celkový výmer bez dátumu ciszmluvy_vc_2022 a zmluvy_vc_2022 k 31.12.2022 by mali byť rovnaké, ak nie kontrola cez SQL:\r\n";
        pHelp = pHelp + "                -----------                                     -------------\r\n";
        pHelp = pHelp + "select * from ciszmluvy_vc_2022 O, zmluvy_vc_2022 n where o.rodcis=n.rodcis and o.saldo<>n.saldo\r\n";
        pHelp = pHelp + "------------------------------------\r\n";
        pHelp = pHelp + "Aktuálny rok napr. k 31.01.2023\r\n";
        pHelp = pHelp + " porovnať sumy z výmeru zo skutočnými sumami:\r\n";
        pHelp = pHelp + "            predpis zmluvy suma Celkom za Január , nedoplatok, Úhrady (cez filter Január)\r\n";
        pHelp = pHelp + "---------------------------------------------------";
        pHelp = pHelp + "ak je úhrara spárovaná na predpis ktorý neexistuje (nemá splátku) - CHYBA - zoznam bad úhrad:\r\n";
        pHelp = pHelp + "--drop table uhrady_sum\r\n";
        pHelp = pHelp + "select rodcis,sum(suma) as suma into uhrady_sum from uhrady2023 where kspopl='17'\r\n";
        pHelp = pHelp + "and convert(datetime,datprev,103)>=convert(datetime,'01.01.2023',103) and convert(datetime,datprev,103)<convert(datetime,'01.02.2023',103)\r\n";
        pHelp = pHelp + "group by rodcis\r\n";
        pHelp = pHelp + "select v.rodcis,v.uhradene,u.suma from zmluvy_vc_2023 V,uhrady_sum as U where v.rodcis=u.rodcis and  v.uhradene<>u.suma\r\n";

        // Each call creates a new InfoPanel and stores it in the global, replacing any earlier
        // reference. The panel is then filled and shown.
        Global.Functions.oInfoPanel = new InfoPanel(new __Usual(Global.Functions.oShellOkno));
        Send(new __Usual(Global.Functions.oInfoPanel), "napln", "Úrok", pHelp);
        Send(new __Usual(Global.Functions.oInfoPanel), "show");
        return new __Usual(this);
    }

    public virtual __Usual KopiaZaznamu(params __Usual[] x)
    {
        int RODCIS, rodcis1, nMaxRodcis1, nPocet;
        string cSql = "", cStamp1 = "", tmst = "", PRIEZVISKO = "", cText = "";
        // Local copies keep the shifts below from changing the globals.
        string G_ROK_PREDCH = Global.Functions.G_ROK_PREDCH, G_ROK_LAST = Global.Functions.G_ROK_LAST;
        // When the current year equals the previous-year global, both years move back by one. For
        // example, G_ROK_PREDCH "2023" makes G_ROK_LAST "2023" and G_ROK_PREDCH "2022". Otherwise
        // G_ROK_LAST stays as the global value.
        if (__StringEquals(Global.Functions.G_ROK, G_ROK_PREDCH))
        {
            G_ROK_LAST = G_ROK_PREDCH;
            G_ROK_PREDCH = AllTrim(Str(Val(G_ROK_PREDCH) - 1));
        }

        // RODCIS is taken as an absolute value, so all lookups below match on abs(rodcis).
        RODCIS = (int)Abs(IVarGet(__Usual.ToObject(Server), "RODCIS"));
        rodcis1 = (int)IVarGet(__Usual.ToObject(Server), "rodcis1");
        tmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");
        PRIEZVISKO = AllTrim((string)IVarGet(__Usual.ToObject(Server), "priezvisko"));
        cText = PRIEZVISKO + ",VS=" + AllTrim(Str(RODCIS)) + ",VS1=" + AllTrim(Str(rodcis1));
        // In this branch the source row comes from the VEREJDK table of the previous year, not the
        // current table. If that table has no tmst for RODCIS, a notice is shown and nothing is
        // copied.
        if (__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            tmst = (string)UtilityFunctions.Functions.SelectValueString("VEREJDK" + G_ROK_PREDCH, "tmst", "abs(rodcis)=" + AllTrim(Str(RODCIS)));
            if (Empty(tmst))
            {
                UtilityFunctions.Functions.OZT("Upozornenie", "Daňovník " + AllTrim(Str(RODCIS)) + " nemá záznam v roku " + G_ROK_PREDCH);
                return new __Usual(this);
            }
            PRIEZVISKO = (string)UtilityFunctions.Functions.SelectValueString("VEREJDK" + G_ROK_PREDCH, "priezvisko", "abs(rodcis)=" + AllTrim(Str(RODCIS)));
            cText = PRIEZVISKO + ",VS=" + AllTrim(Str(RODCIS));
            if (!(bool)UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + G_ROK_PREDCH + " - " + cText))
            {
                return __Usual._NIL;
            }
            // Rows of the current table for this rodcis that have rodcis1 0 and zero p_dan, spolu
            // and vymera are deleted. This delete is committed before the copy starts, so a later
            // rollback does not restore them.
            cSql = "delete from " + (string)Global.Functions.G_FORMAT[0] + " where rodcis=" + AllTrim(Str(RODCIS)) +
                " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0";
            if (!(bool)Send(Owner, "StmtExec", cSql))
            {
                Send(Owner, "Rollback");
                return __Usual._NIL;
            }
            Send(Owner, "Commit");
        }
        else
        {
            if (!(bool)UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cText))
            {
                return __Usual._NIL;
            }
        }

        cStamp1 = (string)UtilityFunctions.Functions.ZistiTimeStamp();
        // The maximum rodcis1 is read before copying. The copy normally gets this maximum plus
        // one, so a maximum of 2 gives 3.
        nMaxRodcis1 = (int)UtilityFunctions.Functions.SelectValueNumeric(Global.Functions.G_FORMAT[0], "max(rodcis1) as rodcis1", "abs(rodcis)=" + AllTrim(Str(RODCIS)));
        if (__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // SELECT INTO creates the helper table. It fails if the table already exists, and then
            // the method rolls back and returns NIL.
            cSql = "select * into dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA " +
                "from VEREJDK" + G_ROK_PREDCH + " where tmst='" + (tmst ?? "").Replace("'", "''") + "'";
            if (!(bool)Send(Owner, "StmtExec", cSql))
            {
                Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        else
        {
            cSql = "select * into dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA " +
                "from " + (string)Global.Functions.G_FORMAT[0] + " where tmst='" + (tmst ?? "").Replace("'", "''") + "'";
            if (!(bool)Send(Owner, "StmtExec", cSql))
            {
                Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        // The copy gets a fresh timestamp from ZistiTimeStamp and a positive rodcis, so it no
        // longer matches the source row's tmst.
        cSql = "update dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA set tmst='" + cStamp1 + "'";
        cSql = cSql + ", rodcis=abs(rodcis)";
        if (__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // If no rows for this rodcis remain in the current table, for example after the delete
            // above, the copy gets rodcis1 0.
            nPocet = (int)UtilityFunctions.Functions.SelectPocet(Global.Functions.G_FORMAT[0], "abs(rodcis)=" + AllTrim(Str(RODCIS)));
            if (nPocet == 0)
            {
                cSql = cSql + ", rodcis1=0";
            }
            else
            {
                cSql = cSql + ", rodcis1=" + AllTrim(Str(nMaxRodcis1 + 1));
            }
        }
        else
        {
            cSql = cSql + ", rodcis1=" + AllTrim(Str(nMaxRodcis1 + 1));
        }

        // Optional columns are changed only when the server reports them through FIELDInfo.
        // rodcis_dodv receives the source's rodcis1, and the notes get a marker naming it.
        if (!IsNil(Send(Server, "FIELDInfo", 1, "RODCIS_DODV")))
        {
            cSql = cSql + ", rodcis_dodv=" + AllTrim(Str(rodcis1));
        }

        if (!IsNil(Send(Server, "FIELDInfo", 1, "POZN")))
        {
            cSql = cSql + ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + AllTrim(Str(rodcis1)) + "'";
        }
        if (!IsNil(Send(Server, "FIELDInfo", 1, "POZNAMKA")))
        {
            cSql = cSql + ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + AllTrim(Str(rodcis1)) + "'";
        }
        if (__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // The validity range covers the whole of G_ROK_LAST, for example 01.01.2023 to
            // 31.12.2023.
            cSql = cSql + ",datumod='01.01." + G_ROK_LAST + "',datumdo='" + "31.12." + G_ROK_LAST + "'";
        }
        if (!(bool)Send(Owner, "StmtExec", cSql))
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // INSERT … SELECT * matches columns by position. In the VEREJDK branch, that table's
        // column order must therefore match the target table.
        cSql = "insert into " + (string)Global.Functions.G_FORMAT[0] + " select * " +
            "from dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA";

        if (!(bool)Send(Owner, "StmtExec", cSql))
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // The helper table is dropped before the single Commit that covers the update, the insert
        // and the drop.
        cSql = "drop table dbo." + (string)Global.Functions.G_FORMAT[0] + "_KOPIA";
        if (!(bool)Send(Owner, "StmtExec", cSql))
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(Owner, "Commit");

        // The window is reopened with the new stamp cStamp1.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cStamp1, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    public override __Usual MouseButtonDoubleClick(params __Usual[] x)
    {
        // A double click runs Rôzne_Riadok outside browse view and Rôzne_Obraz in browse view.
        if (!((__Symbol)CurrentView == FormSymbols._browseview))
        {
            Rôzne_Riadok();
        }
        else
        {
            Rôzne_Obraz();
        }
        return new __Usual(this);
    }
}
