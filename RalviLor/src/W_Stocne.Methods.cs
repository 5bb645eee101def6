/*
 * Handles the menu and mouse actions of a data window over the table named by G_FORMAT[0]:
 * sorting, continuing, printing, returning, copying a record and deleting one. EditFocusChange
 * stores the name of each newly focused field in a global, which _Index later reads to decide
 * whether sorting is allowed. KopiaZaznamu and Rôzne_Vymaž_vetu change data through SQL sent to
 * the owner's StmtExec. They roll back and return NIL at the first failed statement and commit
 * otherwise, then reopen the window through SP4_ReOpenPoplatokOkno with a timestamp.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_Stocne : VO.DataWindow
{

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Index(params __Usual[] x)
    {
        // True when the window shows the browse view rather than the form view; the value is
        // passed on to F_OpenPoplatokOkno as its last argument.
        bool lTypBrowsu = (__Symbol)CurrentView == FormSymbols._browseview;
        // AScanExact compares these names with the upper-cased focused field name, so the stored
        // name's case does not matter.
        __Array oAryFilter = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });

        // Outside browse view, sorting is refused when the focused field is in the list or starts
        // with SINGLE_. EditFocusChange records that name.
        if (!lTypBrowsu && (RT.AScanExact(oAryFilter, Core.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0u ||
            RT.__StringEquals(Core.Upper(RT.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)), "SINGLE_")))
        {
            Util.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
            // A refused sort returns false; otherwise the method returns true whether or not
            // F_Index succeeded.
            return false;
        }
        // Focus returns to the browser before F_Index runs, and the window is reopened only when
        // F_Index returns true.
        RT.Send(Browser, "SetFocus");
        if ((bool)Util.F_Index(this.Caption, new __Usual(this)))
        {
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lTypBrowsu);
        }
        return true;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Pokračuj(params __Usual[] x)
    {
        Util._Pokračuj(new __Usual(this));
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Tlač(params __Usual[] x)
    {
        // The print flag is cleared, and oHodinyOkno shows an info message while OpenTlacSQL runs
        // and is hidden afterwards.
        Global.Functions.G_TLACOPRAVA = false;
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Tlač", "");
        TLAC.Functions.OpenTlacSQL(this.Caption, new __Usual(this));
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Hide");
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "pPocet" })]
    public virtual __Usual _Návrat(params __Usual[] x)
    {
        // pPocet is optional and NIL is passed to F_Návrat when it is absent; Rôzne_Vymaž_vetu
        // calls this with -1 once no rows remain.
        __Usual pPocet = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;

        Util.F_Návrat(pPocet, new __Usual(this));
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
    public override __Usual EditFocusChange(params __Usual[] x)
    {
        __Usual oEditFocusChangeEvent = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;

        base.EditFocusChange(oEditFocusChangeEvent);

        // Only a gain of focus updates pFokusMenoDBFPrem, so the global keeps the last focused
        // field after focus leaves it.
        if ((bool)RT.IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "GotFocus"))
        {
            Global.Functions.pFokusMenoDBFPrem = (string)RT.IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "Name");
        }

        return __Usual._NIL;
    }

    /// <summary>
    /// Copies the current record through a temporary table named G_FORMAT[0] plus _KOPIA. The
    /// source row is selected into it by timestamp, given a new timestamp, a positive rodcis and a
    /// new rodcis1, inserted back into G_FORMAT[0], and the temporary table is dropped. When
    /// G_VERSION is "Ixtevik" and G_FORMAT_BEZ_ROK[0] is VEREJDK, the source row comes from the
    /// VEREJDK table of year cProcRok instead.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual KopiaZaznamu(params __Usual[] x)
    {
        string cSqlPrikaz = "";
        string cTmstNovy = "";
        string cTmst = "";
        string cPriezvisko = "";
        int nVS = 0;
        int nVS1;
        int nRodcis1;
        int nPocet;
        string cdRok = "";
        string cProcRok = "";
        string c1Rok = "";

        cProcRok = Global.Functions.G_ROK_PREDCH;
        c1Rok = Global.Functions.G_ROK_LAST;
        cdRok = Global.Functions.G_ROK;

        // When the current year equals the previous-year setting, both shift back by one: with
        // G_ROK and G_ROK_PREDCH both "5", c1Rok becomes "5" and cProcRok "4".
        if (RT.__StringEquals(cdRok, cProcRok))
        {
            c1Rok = cProcRok;
            cProcRok = Core.AllTrim(RT.Str(RT.Val(cProcRok) - 1));
        }

        // nVS uses the absolute value of RODCIS, so later lookups match rows by magnitude whatever
        // the sign on the current row.
        nVS = (int)RT.Abs(RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
        nVS1 = (int)RT.IVarGet(__Usual.ToObject(Server), "rodcis1");
        cTmst = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");
        cPriezvisko = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(Server), "priezvisko")) + ",VS=" + Core.AllTrim(RT.Str(nVS)) + ",VS1=" + Core.AllTrim(RT.Str(nVS1));

        if (RT.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // In this branch the source timestamp and name come from VEREJDK plus cProcRok by
            // abs(rodcis). An empty timestamp means no row in that year, and the copy stops with a
            // notice.
            cTmst = (string)Util.SelectValueString("VEREJDK" + cProcRok, "tmst", "abs(rodcis)=" + Core.AllTrim(RT.Str(nVS)));
            if (RT.Empty(cTmst))
            {
                Util.OZT("Upozornenie", "Daňovník " + Core.AllTrim(RT.Str(nVS)) + " nemá záznam v roku " + cProcRok);
                return new __Usual(this);
            }
            cPriezvisko = (string)Util.SelectValueString("VEREJDK" + cProcRok, "priezvisko", "abs(rodcis)=" + Core.AllTrim(RT.Str(nVS)));
            cPriezvisko = cPriezvisko + ",VS=" + Core.AllTrim(RT.Str(nVS));
            if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + cProcRok + " - " + cPriezvisko))
            {
                return __Usual._NIL;
            }

            // Rows of this rodcis whose rodcis1, p_dan, spolu and vymera are all zero are deleted
            // and committed separately, so this delete stays even if a later step rolls back.
            cSqlPrikaz = (string)("delete from " + Global.Functions.G_FORMAT[0] + " where rodcis=" + Core.AllTrim(RT.Str(nVS)) + " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0");
            if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
            RT.Send(Owner, "commit");
        }
        else
        {
            if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cPriezvisko))
            {
                return __Usual._NIL;
            }
        }

        cTmstNovy = (string)Util.ZistiTimeStamp();

        // The maximum rodcis1 is read before the copy exists; the copy gets that plus one, so
        // existing rows with rodcis1 0 and 1 give 2, and checked makes an int overflow throw.
        nRodcis1 = (int)Util.SelectValueNumeric(Global.Functions.G_FORMAT[0], "max(rodcis1) as rodcis1", "abs(rodcis)=" + Core.AllTrim(RT.Str(nVS)));
        if (RT.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // select into creates the _KOPIA table from the rows with the source timestamp; the
            // drop near the end removes it.
            cSqlPrikaz = (string)("select * into dbo." + Global.Functions.G_FORMAT[0] + "_KOPIA from VEREJDK" + cProcRok
                + " where tmst='" + SqlLiteral(cTmst) + "'");
            if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        else
        {
            cSqlPrikaz = (string)("select * into dbo." + Global.Functions.G_FORMAT[0] + "_KOPIA from " + Global.Functions.G_FORMAT[0]
                + " where tmst='" + SqlLiteral(cTmst) + "'");
            if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
            {
                RT.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }

        // The update has no where clause, so every row in _KOPIA gets the new timestamp; the set
        // list is extended below.
        cSqlPrikaz = (string)("update dbo." + Global.Functions.G_FORMAT[0] + "_KOPIA set tmst='"
            + SqlLiteral(cTmstNovy) + "'");

        cSqlPrikaz = cSqlPrikaz + ", rodcis=abs(rodcis)";
        if (RT.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // nPocet counts rows of this rodcis in the current table after the earlier delete:
            // with none the copy gets rodcis1 0, otherwise the maximum plus one.
            nPocet = (int)Util.SelectPocet(Global.Functions.G_FORMAT[0], "abs(rodcis)=" + Core.AllTrim(RT.Str(nVS)));
            if (nPocet == 0)
            {
                cSqlPrikaz = cSqlPrikaz + ", rodcis1=0";
            }
            else
            {
                cSqlPrikaz = cSqlPrikaz + ", rodcis1=" + Core.AllTrim(RT.Str(checked(nRodcis1 + 1)));
            }
        }
        else
        {
            cSqlPrikaz = cSqlPrikaz + ", rodcis1=" + Core.AllTrim(RT.Str(checked(nRodcis1 + 1)));
        }
        // Each of rodcis_dodv, pozn and poznamka is set only when FIELDInfo for that name returns
        // something other than NIL.
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "RODCIS_DODV"), __Usual._NIL))
        {
            cSqlPrikaz = cSqlPrikaz + ", rodcis_dodv=" + Core.AllTrim(RT.Str(nVS1));
        }
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "POZN"), __Usual._NIL))
        {
            // Appends a copy note with the source VS1 to the trimmed existing note.
            cSqlPrikaz = cSqlPrikaz + ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + Core.AllTrim(RT.Str(nVS1)) + "'";
        }
        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, "POZNAMKA"), __Usual._NIL))
        {
            cSqlPrikaz = cSqlPrikaz + ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + Core.AllTrim(RT.Str(nVS1)) + "'";
        }
        if (RT.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") && __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // In the VEREJDK branch the copy's datumod and datumdo span the whole of year c1Rok,
            // written as day.month.year strings.
            cSqlPrikaz = cSqlPrikaz + ",datumod='01.01." +
                c1Rok + "',datumdo='31.12." + c1Rok + "'";
        }

        if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        // The changed rows go back into the current table, then _KOPIA is dropped; both statements
        // and the update run before the single commit.
        cSqlPrikaz = (string)("insert into " + Global.Functions.G_FORMAT[0] + " select * from dbo." + Global.Functions.G_FORMAT[0] + "_KOPIA");
        if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        cSqlPrikaz = (string)("drop table dbo." + Global.Functions.G_FORMAT[0] + "_KOPIA");
        if (!(bool)RT.Send(Owner, "StmtExec", cSqlPrikaz))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        RT.Send(Owner, "commit");

        // The window is reopened with the new timestamp.
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmstNovy, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oMouseEvent" })]
    public override __Usual MouseButtonDoubleClick(params __Usual[] x)
    {
        bool lTypBrowsu = (__Symbol)CurrentView == FormSymbols._browseview;

        // A double click runs Rôzne_Riadok in form view and Rôzne_Obraz in browse view.
        if (!lTypBrowsu)
        {
            Rôzne_Riadok();
        }
        else
        {
            Rôzne_Obraz();
        }
        return new __Usual(this);
    }

    /// <summary>
    /// Deletes the current row by timestamp after a yes/no prompt, logs it through P_Zurnal and
    /// reopens the window with the following row's timestamp, or calls _Návrat(-1) when no rows
    /// remain.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
    {
        // RECNO, rodcis, p_dan and reccount are read before any skip, so they describe the row
        // being deleted.
        __Usual nRC = RT.IVarGet(__Usual.ToObject(Server), "RECNO");
        string cSqlPrikaz = "";
        __Usual nVS = RT.IVarGet(__Usual.ToObject(Server), "rodcis");
        __Usual nPDan = RT.IVarGet(__Usual.ToObject(Server), "p_dan");
        string cTmst = "";
        string cTmstOpta = "";
        VO.TextBox oMB;
        bool lOk;
        __Usual nReccount = RT.IVarGet(__Usual.ToObject(Server), "reccount");

        oMB = new VO.TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať?");
        oMB.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
        if (__Usual.__InexactNotEquals(oMB.Show(), VO.TextBox.BOXREPLYYES))
        {
            return __Usual._NIL;
        }
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Stočné", "Vymazanie vety");
        cTmst = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");

        // The next row's timestamp is kept for reopening. On the last record it is "EOF";
        // otherwise a skip reads the following tmst and skips back. If that skip reaches EOF,
        // cTmstOpta stays empty and no skip back is sent.
        if (__Usual.__InexactEquals(nRC, nReccount))
        {
            cTmstOpta = "EOF";
        }
        else
        {
            RT.Send(Server, "skip");
            if (!(bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
            {
                cTmstOpta = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");
                RT.Send(Server, "skip", -1);
            }
        }
        cSqlPrikaz = (string)("delete from " + Global.Functions.G_FORMAT[0] + " where tmst='" + SqlLiteral(cTmst) + "'");
        lOk = (bool)RT.Send(Owner, "StmtExec", cSqlPrikaz);
        if (!lOk)
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // The count is lowered only in this local; at zero the window closes through _Návrat
        // instead of reopening.
        nReccount = nReccount - 1;
        // The journal entry gets the deleted timestamp, CCODE, rodcis, the codes "V" and "M", the
        // table name and p_dan, and is sent before Commit.
        RT.Send(Owner, "P_Zurnal", cTmst, Global.Functions.CCODE, nVS, "V", "M", Global.Functions.G_FORMAT[0], 0, __Usual._NIL, nPDan);
        RT.Send(Owner, "Commit");
        if (__Usual.__InexactEquals(nReccount, 0))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            this._Návrat(-1);
            return __Usual._NIL;
        }
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmstOpta, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));

        return new __Usual(this);
    }
}
