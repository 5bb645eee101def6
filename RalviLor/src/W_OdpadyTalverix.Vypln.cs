using System;
using ObvaRo;
using ObvaRo.Internal;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class W_OdpadyTalverix : VO.DataWindow
{
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Info(params __Usual[] args)
    {
        // In browse view the current column name is passed, otherwise the focused field name.
        UtilityFunctions.Functions.InfoSQL(new __Usual(this), new __Usual(Global.Functions.oShellOkno), __Usual._NIL,
            (__Symbol)CurrentView == FormSymbols._browseview
                ? RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name")
                : (__Usual)Global.Functions.pFokusMenoDBFPrem);

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] args)
    {
        // The G_DBUHRADY table keys its journal by "id", all other tables by "tmst". Names are
        // compared in lower case.
        if (Core.Lower((string)RT.IVarGet(__Usual.ToObject(Server), "name")) == Core.Lower(Global.Functions.G_DBUHRADY))
        {
            RT.Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", RT.IVarGet(__Usual.ToObject(Server), "id"));
        }
        else
        {
            RT.Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", RT.IVarGet(__Usual.ToObject(Server), "tmst"));
        }

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vyplň(params __Usual[] args)
    {
        const int DBS_TYPE = 2;

        string cPOLEpom, cPodmVypln, cWHERE, cSQLV;
        __Usual cdTyp, cSQL1, cTabOK, oEuroVyplFrm;
        object oVyplnOkno;

        // Captured up front because EndWindow below closes this window before the browse/form
        // choice is passed on.
        bool lBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
        cPOLEpom = "";
        cSQL1 = RT.IVarGet(__Usual.ToObject(Server), "SQLString");
        cSQLV = "";
        cTabOK = Caption;
        // "END" is set before the dialog opens. Unless something changes VyplnBUTTON while the
        // dialog is shown, the check after show() returns without touching data.
        Global.Functions.VyplnBUTTON = "END";

        cPOLEpom = (string)UtilityFunctions.Functions.ZistiMenoPola(new __Usual(this));

        if (Core.Upper((string)RT.IVarGet(__Usual.ToObject(Server), "Name")) == Core.Upper(Global.Functions.G_DBUHRADY))
        {
            UtilityFunctions.Functions.OZT(cPOLEpom, "Tabuľku " + RT.IVarGet(__Usual.ToObject(Server), "Name") + " nie je možné meniť príkazom Vyplň");
            return __Usual._NIL;
        }

        if (cPOLEpom == "RODCIS" || cPOLEpom == "PRIEZVISKO" || cPOLEpom == "KS" ||
            cPOLEpom == "POCET")
        {
            UtilityFunctions.Functions.OZT(cPOLEpom, "Položku nie je možné meniť príkazom Vyplň");
            return __Usual._NIL;
        }

        if (cPOLEpom == "P_DAN")
        {
            if (!(bool)UtilityFunctions.Functions.OznamOtazka(cPOLEpom, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?"))
            {
                return __Usual._NIL;
            }
        }

        // The column type is read before the dialog, because it decides below whether the value is
        // quoted.
        cdTyp = RT.Send(Server, "FIELDInfo", DBS_TYPE, cPOLEpom);

        oVyplnOkno = new VyplnOkno(new __Usual(Global.Functions.oShellOkno));
        RT.Send(new __Usual(oVyplnOkno), "SetText", cPOLEpom);
        RT.Send(new __Usual(oVyplnOkno), "show");

        if (Global.Functions.VyplnBUTTON == "END")
        {
            return __Usual._NIL;
        }

        // PodmVypln has three forms. "&expr" is evaluated and its string result is used. "(text)"
        // uses only the text between "(" and the first ")", so "(abc)x" gives "abc". Anything else
        // is used as is. Since the first character is "(", At() returns 0 (no ")") or at least 2,
        // and with no ")" everything after "(" is kept.
        if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "&")
        {
            cPodmVypln = (string)RT.Evaluate(RT.SubStr(Global.Functions.PodmVypln, 2));
        }
        else
        {
            if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "(")
            {
                cPodmVypln = Core.At(")", Global.Functions.PodmVypln) >= 2u
                    ? RT.SubStr(Global.Functions.PodmVypln, 2, checked(Core.At(")", Global.Functions.PodmVypln) - 2u))
                    : RT.SubStr(Global.Functions.PodmVypln, 2);
            }
            else
            {
                cPodmVypln = Global.Functions.PodmVypln;
            }
        }

        // The literal "Euro" in PodmVypln switches from a plain fill to conversion of the column's
        // existing values.
        if (Global.Functions.PodmVypln == "Euro")
        {
            oEuroVyplFrm = new __Usual(new VO.TextBox(new __Usual(Global.Functions.oShellOkno), "Prepočet pola " + cPOLEpom + " na Euro",
                "Zaokrúhlenie:" + RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie") + " Počet miest:" + Core.AllTrim(RT.Str(RT.IVarGet(oVyplnOkno, "E_PocetMiest"))) + " - Pokračovať ?"));
        }
        else
        {
            oEuroVyplFrm = new __Usual(new VO.TextBox(new __Usual(Global.Functions.oShellOkno), "Vyplnenie poľa výrazom " + cPodmVypln, "Pokračovať ?"));
        }
        RT.IVarPut(__Usual.ToObject(oEuroVyplFrm), "Type", VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK);
        if (__Usual.__InexactNotEquals(RT.Send(oEuroVyplFrm, "show"), VO.TextBox.BOXREPLYYES))
        {
            return __Usual._NIL;
        }

        cSQLV = (string)("UPDATE " + RT.IVarGet(__Usual.ToObject(Server), "NAME") + " set ");
        cSQLV += cPOLEpom;
        cSQLV += "=";
        if (Global.Functions.PodmVypln == "Euro")
        {
            // Rounding modes: "M" uses SQL round() to E_PocetMiest places, "D" truncates through
            // convert(int,...) and "H" rounds up through ceiling(). For a value of 100 at 2
            // places, 100/30.126 is about 3.3194, giving M 3.32, D 3.31 and H 3.32. Only 2, 3 and
            // 4 places have a D or H branch.
            if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "M"))
            {
                cSQLV += "round(" + cPOLEpom + "/30.126," + Core.AllTrim(RT.Str(RT.IVarGet(oVyplnOkno, "E_PocetMiest"))) + ")";
            }
            else
            {
                if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "D"))
                {
                    if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 2))
                    {
                        cSQLV += "convert(int,(" + cPOLEpom + "/30.126)*100)/100.00";
                    }
                    else
                    {
                        if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 3))
                        {
                            cSQLV += "convert(int,(" + cPOLEpom + "/30.126)*1000)/1000.00";
                        }
                        else
                        {
                            if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 4))
                            {
                                cSQLV += "convert(int,(" + cPOLEpom + "/30.126)*10000)/10000.00";
                            }
                        }
                    }
                }
                else
                {
                    if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "H"))
                    {
                        if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 2))
                        {
                            cSQLV += "ceiling((" + cPOLEpom + "/30.126)*100)/100.00";
                        }
                        else
                        {
                            if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 3))
                            {
                                cSQLV += "ceiling((" + cPOLEpom + "/30.126)*1000)/1000.00";
                            }
                            else
                            {
                                if (__Usual.__InexactEquals(RT.IVarGet(oVyplnOkno, "E_PocetMiest"), 4))
                                {
                                    cSQLV += "ceiling((" + cPOLEpom + "/30.126)*10000)/10000.00";
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Only character columns are quoted, with embedded quotes doubled (O'Neil becomes
            // 'O''Neil'). For any other type the text goes into SQL as an expression, so it may
            // refer to other columns.
            if (__Usual.__InexactEquals(cdTyp, "C"))
            {
                cSQLV += "'";
            }
            cSQLV += __Usual.__InexactEquals(cdTyp, "C") ? (cPodmVypln ?? "").Replace("'", "''") : cPodmVypln;
            if (__Usual.__InexactEquals(cdTyp, "C"))
            {
                cSQLV += "'";
            }
        }
        cSQLV += " ";

        // The WHERE comes from the window's own SQLString, so only the rows now shown are updated.
        // An empty WHERE updates the whole table.
        cWHERE = (string)RT.Send(Owner, "ZistiWhere", cSQL1);
        if (RT.Len(cWHERE) != 0)
        {
            cSQLV += "where " + cWHERE;
        }

        Global.Functions.oInfoOkno.info("Vyplň:" + cPOLEpom, "[" + cPodmVypln + "]");
        // The info window is hidden before any error message so it does not stay on screen. A
        // failed statement is rolled back.
        bool lStmtOk = (bool)RT.Send(Owner, "StmtExec", cSQLV, false);
        Global.Functions.oInfoOkno.Hide();
        if (!lStmtOk)
        {
            WarningMessage("Chybný výraz", cSQLV);
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        RT.Send(Owner, "Commit");
        Global.Functions.oInfoOkno.Hide();
        // A helper table is reopened on the same RODCIS. Any other table closes this window, and
        // the poplatok window is reopened unless the G_FORMAT[0] window already exists.
        if (!RT.Empty(UtilityFunctions.Functions.JePomocna(cTabOK)))
        {
            RT.Send(Owner, "ReopenOkno", new __Usual(this), RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
            return __Usual._NIL;
        }
        EndWindow(true);
        if (!(bool)RT.Send(new __Usual(Global.Functions.oShellOkno), "JeObjekt", Core.Lower((string)Global.Functions.G_FORMAT[0])))
        {
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowseView);
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Hľadaj(params __Usual[] args)
    {
        bool lRodCis = (__Symbol)CurrentView == FormSymbols._browseview;
        __Array aPOLA = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });

        // In form view, a search needs a real data field under the cursor. The listed helper
        // fields and names starting with "SINGLE_" are refused, in any case. Browse view skips
        // this check.
        if (!lRodCis && (RT.AScanExact(aPOLA, Core.Upper(Global.Functions.pFokusMenoDBFPrem)) != 0 || Core.Upper(RT.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)) == "SINGLE_"))
        {
            UtilityFunctions.Functions.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
            return __Usual._NIL;
        }

        RT.Send(Browser, "SetFocus");

        UtilityFunctions.Functions._Hladaj(new __Usual(this), Server);

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Filter(params __Usual[] args)
    {
        __Array aPOLA = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
        bool lErrorFit = false;
        bool lRodCis = (__Symbol)CurrentView == FormSymbols._browseview;

        // Unlike search, a bad field does not return here. lErrorFit is passed to _Filter instead.
        if (!lRodCis && (RT.AScanExact(aPOLA, Core.Upper(Global.Functions.pFokusMenoDBFPrem)) != 0 || Core.Upper(RT.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)) == "SINGLE_"))
        {
            UtilityFunctions.Functions.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
            lErrorFit = true;
        }

        RT.Send(Browser, "SetFocus");

        // When the filter applies, any open oVymerOkno is closed and cleared before the poplatok
        // window is reopened. The listview is refreshed either way.
        if ((bool)UtilityFunctions.Functions._Filter(Caption, __Usual._NIL, lErrorFit, new __Usual(this)))
        {
            if (Global.Functions.oVymerOkno != null)
            {
                RT.Send(new __Usual(Global.Functions.oVymerOkno), "EndWindow", true);
                Global.Functions.oVymerOkno = null;
            }
            RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lRodCis);
        }

        UtilityFunctions.Functions.InfoDokladyListview(Global.Functions.G_RODCIS);

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Suma(params __Usual[] args)
    {
        const int DBS_TYPE = 2;

        __Usual nSuma = 0;
        __Usual cPOLE;
        object oRSSum, oSumaOkno;
        string cSQL, cWhere = "";
        int nPOSrec;
        Global.Functions.PodmSuma = "";
        if ((__Symbol)CurrentView == FormSymbols._browseview)
        {
            Global.Functions.PodmSuma = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name");
        }
        else
        {
            if ((__Symbol)CurrentView == FormSymbols._formview)
            {
                Global.Functions.PodmSuma = Global.Functions.pFokusMenoDBFPrem;
            }
        }

        cPOLE = Global.Functions.PodmSuma;

        if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", DBS_TYPE, Global.Functions.PodmSuma), "N"))
        {
            UtilityFunctions.Functions.OZT("Upozornenie", "Nenumerické pole");
            return __Usual._NIL;
        }

        cSQL = (string)("select PoplSuma = SUM(" + cPOLE + ") from ");
        cSQL = (string)(cSQL + RT.IVarGet(__Usual.ToObject(Server), "NAME"));

        cWhere = (string)RT.Send(Owner, "ZistiWhere", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));

        if (RT.Len(cWhere) != 0)
        {
            cSQL += " where " + cWhere;
        }

        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "info", "Suma", cPOLE);

        oRSSum = new VO.SQLSelect(cSQL, new __Usual(Global.Functions.oSpojenie1));
        RT.Send(new __Usual(oRSSum), "execute");

        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");

        // A NIL SUM (no matching rows) leaves the total at 0. If the SELECT fails, the rows are
        // summed on the client instead.
        if ((bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oRSSum)))
        {
            if (__Usual.__InexactNotEquals(RT.IVarGet(oRSSum, "PoplSuma"), __Usual._NIL))
            {
                nSuma = RT.IVarGet(oRSSum, "PoplSuma");
            }
        }
        else
        {
            // The record position is saved and restored, and notifications are suspended, so the
            // browser is not moved or repainted on each skip.
            nPOSrec = (int)RT.IVarGet(__Usual.ToObject(Server), "REcNO");
            RT.Send(Server, "gotop");
            RT.Send(Server, "SuspendNotification");
            while (!(bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
            {
                nSuma += RT.Send(Server, "GetData", cPOLE);
                RT.Send(Server, "skip");
            }
            RT.Send(Server, "goto", nPOSrec);
            RT.Send(Server, "ResetNotification");
        }
        RT.Send(new __Usual(oRSSum), "close");
        oRSSum = null;
        oSumaOkno = new SumaDlg(new __Usual(this));
        RT.Send(new __Usual(oSumaOkno), "SetText", nSuma);
        RT.Send(new __Usual(oSumaOkno), "show");
        StavRiadok();

        return new __Usual(this);
    }
}
