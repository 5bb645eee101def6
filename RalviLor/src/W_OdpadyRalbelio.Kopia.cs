/*
 * Handles the record window's toolbar actions: sorting, continuing, printing, going back, help and
 * copying a record. EditFocusChange stores the focused control's name in the shared
 * Glob.pFokusMenoDBFPrem, and _Index reads it to decide whether sorting is allowed, so the field
 * last entered becomes the sort key. KopiaZaznamu duplicates a row through SQL sent to Owner. It
 * fills a scratch table named Glob.G_FORMAT[0] plus "_KOPIA", rewrites that table's keys and
 * notes, inserts it back, drops the scratch table and commits, then reopens the window on the new
 * row's timestamp.
 */
using ObvaRo;
using ObvaRo.Internal;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;
using Glob = Global.Functions;
using Util = UtilityFunctions.Functions;

/// <summary>
/// The W_OdpadyRalbelio DataWindow class.
/// </summary>
public partial class W_OdpadyRalbelio : VO.DataWindow
{
    /// <summary>
    /// Outside browse view, sorting is refused with a warning and a false result when the focused
    /// control is one of the four listed names or starts with "SINGLE_".
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Index(params __Usual[] args)
    {
        bool lBrowse = CurrentView == FormSymbols._browseview;

        __Array aZoradPole = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });

        // Kontrola nastavenia triedenia
        if (!lBrowse)
        {
            // The stored name is upper-cased before both checks, so "single_x" is rejected just
            // like "SINGLE_X".
            if (RT.AScanExact(aZoradPole, Core.Upper(Glob.pFokusMenoDBFPrem)) > 0
                || RT.__StringEquals(Core.Upper(RT.SubStr(Glob.pFokusMenoDBFPrem, 1, 7)), "SINGLE_"))
            {
                Util.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
                return false;
            }
        }

        // Setnem browse
        RT.Send(Browser, "SetFocus");

        // The window is reopened in the same view mode only when Util.F_Index reports success.
        if (Util.F_Index(Caption, this))
        {
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
        }

        return true;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Pokračuj(params __Usual[] args)
    {
        Util._Pokračuj(this);

        return this;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Tlač(params __Usual[] args)
    {
        // The info window stays visible only while OpenTlacSQL runs and is hidden afterwards.
        Glob.G_TLACOPRAVA = false;

        RT.Send(Glob.oHodinyOkno, "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(Caption, this);

        RT.Send(Glob.oHodinyOkno, "Hide");

        return this;
    }

    [ClipperCallingConvention(new string[] { "pPocet" })]
    public virtual __Usual _Návrat(params __Usual[] args)
    {
        // A missing or empty argument list passes NIL on.
        __Usual pPocet = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;

        Util.F_Návrat(pPocet, this);

        return this;
    }

    [ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
    public override __Usual EditFocusChange(params __Usual[] args)
    {
        __Usual oFocusEvent = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;

        base.EditFocusChange(oFocusEvent);

        // Only gaining focus updates the stored name, so losing focus keeps the last field entered
        // for _Index to use.
        if ((bool)RT.IVarGet(__Usual.ToObject(oFocusEvent), "GotFocus"))
        {
            // Meno controlu s focusom pri tejto obrazovke
            Glob.pFokusMenoDBFPrem = (string)RT.IVarGet(__Usual.ToObject(oFocusEvent), "Name");
        }

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual HelpPreOkno(params __Usual[] args)
    {
        string cInfo = "";

        // The help text is the first G_FORMAT entry followed by two line breaks. A new panel is
        // created on the shell window on every call.
        cInfo = (string)(Glob.G_FORMAT[0] + "\r\n" + "\r\n");

        Glob.oInfoPanel = new InfoPanel(Glob.oShellOkno);
        RT.Send(Glob.oInfoPanel, "napln", "Help", cInfo);
        RT.Send(Glob.oInfoPanel, "show");
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual KopiaZaznamu(params __Usual[] args)
    {
        int nRodcis, nRodcis1, nPocet, nPocetZaznamov;
        string cSql = "", cTMSTKopia = "", cTMST = "";
        string cText1 = "", cVS = "";
        string cRokPred = "";
        string cRok1 = "";

        cRokPred = Glob.G_ROK_PREDCH;
        cRok1 = Glob.G_ROK_LAST;

        // When the working year equals the previous year, both years step back by one. cRok1 takes
        // the previous year and cRokPred becomes that value minus 1, so N gives N-1.
        if (RT.__StringEquals(Glob.G_ROK, cRokPred))
        {
            cRok1 = cRokPred;
            cRokPred = Core.AllTrim(RT.Str(RT.Val(cRokPred) - 1));
        }

        // RODCIS is taken as an absolute value so it matches the abs(rodcis) filters below.
        nRodcis = (int)RT.Abs(RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
        nRodcis1 = (int)RT.IVarGet(__Usual.ToObject(Server), "rodcis1");
        cTMST = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");
        cText1 = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(Server), "priezvisko"));
        cVS = cText1 + ",VS=" + Core.AllTrim(RT.Str(nRodcis)) + ",VS1=" + Core.AllTrim(RT.Str(nRodcis1));

        // For this version with the VEREJDK format, the source row is looked up in the previous
        // year's VEREJDK table by abs(rodcis) instead of using the current row. If there is no
        // such row, the user is warned and nothing is copied.
        if (RT.__StringEquals(Glob.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Glob.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            cTMST = (string)Util.SelectValueString("VEREJDK" + cRokPred, "tmst", "abs(rodcis)=" + Core.AllTrim(RT.Str(nRodcis)));
            if (RT.Empty(cTMST))
            {
                Util.OZT("Upozornenie", "Daňovník " + Core.AllTrim(RT.Str(nRodcis)) + " nemá záznam v roku " + cRokPred);
                return this;
            }

            cText1 = (string)Util.SelectValueString("VEREJDK" + cRokPred, "priezvisko", "abs(rodcis)=" + Core.AllTrim(RT.Str(nRodcis)));
            cVS = cText1 + ",VS=" + Core.AllTrim(RT.Str(nRodcis));

            if (!Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + cRokPred + " - " + cVS))
            {
                return __Usual._NIL;
            }
            // Deletes this key's row that has rodcis1=0 and zero p_dan, spolu and vymera. The
            // delete is committed on its own, before the copy steps.
            cSql = (string)("delete from " + Glob.G_FORMAT[0] + " where rodcis=" + Core.AllTrim(RT.Str(nRodcis)) + " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0");
            if (!RT.Send(Owner, "StmtExec", cSql))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }

            RT.Send(Owner, "commit");
        }
        else
        {
            if (!Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cVS))
            {
                return __Usual._NIL;
            }
        }

        cTMSTKopia = (string)Util.ZistiTimeStamp();

        // The maximum is read after that delete. The copy gets max+1, so existing rodcis1 values
        // 0, 1 and 2 give 3.
        nPocet = (int)Util.SelectValueNumeric(Glob.G_FORMAT[0], "max(rodcis1) as rodcis1", "abs(rodcis)=" + Core.AllTrim(RT.Str(nRodcis)));
        if (RT.__StringEquals(Glob.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Glob.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // SELECT INTO creates the scratch table, so it must not already exist. The drop at the
            // end is what lets the next copy run.
            cSql = (string)("select * into dbo." + Glob.G_FORMAT[0] + "_KOPIA from VEREJDK" + cRokPred + " where tmst='" + EscapeSql(cTMST) + "'");
            if (!RT.Send(Owner, "StmtExec", cSql))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        else
        {
            cSql = (string)("select * into dbo." + Glob.G_FORMAT[0] + "_KOPIA from " + Glob.G_FORMAT[0] + " where tmst='" + EscapeSql(cTMST) + "'");
            if (!RT.Send(Owner, "StmtExec", cSql))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }

        // The new timestamp gives the copy its own tmst, which the window reopens on at the end.
        cSql = (string)("update dbo." + Glob.G_FORMAT[0] + "_KOPIA set tmst='" + EscapeSql(cTMSTKopia) + "'");

        cSql += ", rodcis=abs(rodcis)";
        if (RT.__StringEquals(Glob.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Glob.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            nPocetZaznamov = (int)Util.SelectPocet(Glob.G_FORMAT[0], "abs(rodcis)=" + Core.AllTrim(RT.Str(nRodcis)));
            // If no row remains for the key, the copy gets rodcis1=0 instead of max+1.
            if (nPocetZaznamov == 0)
            {
                cSql += ", rodcis1=0";
            }
            else
            {
                cSql += ", rodcis1=" + Core.AllTrim(RT.Str(nPocet + 1));
            }
        }
        else
        {
            cSql += ", rodcis1=" + Core.AllTrim(RT.Str(nPocet + 1));
        }

        // Optional columns are set only when the server reports the field exists. rodcis_dodv
        // keeps the source's rodcis1, and the note fields are appended with a copy marker naming
        // it.
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "RODCIS_DODV"), __Usual._NIL))
        {
            cSql += ", rodcis_dodv=" + Core.AllTrim(RT.Str(nRodcis1));
        }
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "POZN"), __Usual._NIL))
        {
            cSql += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + Core.AllTrim(RT.Str(nRodcis1)) + "'";
        }
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "POZNAMKA"), __Usual._NIL))
        {
            cSql += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + Core.AllTrim(RT.Str(nRodcis1)) + "'";
        }

        if (RT.__StringEquals(Glob.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Glob.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // datumod and datumdo become the first and last day of cRok1, written as
            // day.month.year text.
            cSql += ",datumod='01.01." + cRok1 + "',datumdo='31.12." + cRok1 + "'";
        }

        if (!RT.Send(Owner, "StmtExec", cSql))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        // A failure in this insert or the drop below rolls back and returns NIL, and the window is
        // not reopened.
        cSql = (string)("insert into " + Glob.G_FORMAT[0] + " select * from dbo." + Glob.G_FORMAT[0] + "_KOPIA");
        if (!RT.Send(Owner, "StmtExec", cSql))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        cSql = (string)("drop table dbo." + Glob.G_FORMAT[0] + "_KOPIA");
        if (!RT.Send(Owner, "StmtExec", cSql))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        RT.Send(Owner, "commit");

        // The window is reopened positioned on the copied row by its new timestamp.
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTMSTKopia, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);

        return this;
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, so a'b becomes a''b. A
    /// null value stays null.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
