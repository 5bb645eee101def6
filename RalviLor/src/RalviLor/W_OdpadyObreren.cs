using ObvaRo;
using Global;
using UtilityFunctions;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

    public partial class W_OdpadyObreren : VO.DataWindow
    {
        /// <summary>
        /// Info kind passed to FIELDInfo in Rôzne_Vyplň. The result is compared with "C" to decide
        /// quoting.
        /// </summary>
        private const int FieldInfoType = 2;

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Obraz(params __Usual[] x)
        {
            ViewAs(FormSymbols._formview);
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Riadok(params __Usual[] x)
        {
            if (Global.Functions.G_DANZNEHN)
            {
                RT.Send(new __Usual(Global.Functions.oInfoKataster), "Hide");
            }

            ViewAs(FormSymbols._browseview);
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Späť(params __Usual[] x)
        {
            // On the first row nothing moves, but StavRiadok and the focus step still run.
            if (RT.IVarGet(__Usual.ToObject(Server), "RECNO") != 1)
            {
                RT.Send(Server, "Skip", -1);
            }
            StavRiadok();
            if ((__Symbol)CurrentView == FormSymbols._browseview)
            {
                RT.Send(Browser, "SetFocus");
            }
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x)
        {
            RT.Send(Server, "GoTop");
            StavRiadok();
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x)
        {
            RT.Send(Server, "GoBottom");
            StavRiadok();
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Dopredu(params __Usual[] x)
        {
            // On the last row the whole step is skipped, including StavRiadok and the focus.
            if (RT.IVarGet(__Usual.ToObject(Server), "recno") != RT.IVarGet(__Usual.ToObject(Server), "RECCOUNT"))
            {
                RT.Send(Server, "Skip");
                StavRiadok();
                if ((__Symbol)CurrentView == FormSymbols._browseview)
                {
                    RT.Send(Browser, "SetFocus");
                }
            }
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Info(params __Usual[] x)
        {
            __Usual cMenoPola;
            // Browse view passes the current column's name, and form view passes the focused field
            // name kept in pFokusMenoDBFPrem.
            if ((__Symbol)CurrentView == FormSymbols._browseview)
            {
                cMenoPola = RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name");
            }
            else
            {
                cMenoPola = Global.Functions.pFokusMenoDBFPrem;
            }
            UtilityFunctions.Functions.InfoSQL(new __Usual(this), new __Usual(Global.Functions.oShellOkno), __Usual._NIL, cMenoPola);
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] x)
        {
            // The G_DBUHRADY table is journaled by id and every other table by tmst. Case is
            // ignored.
            if (RT.__StringEquals(Core.Lower((string)RT.IVarGet(__Usual.ToObject(Server), "name")), Core.Lower(Global.Functions.G_DBUHRADY)))
            {
                RT.Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", RT.IVarGet(__Usual.ToObject(Server), "id"));
            }
            else
            {
                RT.Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", RT.IVarGet(__Usual.ToObject(Server), "tmst"));
            }
            return __Usual._NIL;
        }

        /// <summary>
        /// Fills the focused field of every row in the current selection with one expression
        /// through a single UPDATE, after a Yes/No confirmation.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual Rôzne_Vyplň(params __Usual[] x)
        {
            string nPole = "";
            __Usual cOkno;
            string cVyrazSQL = "";
            __Usual lBol = (__Symbol)CurrentView == FormSymbols._browseview;
            string cVyrazVymer = "";
            __Usual cSqlString = RT.IVarGet(__Usual.ToObject(Server), "SQLString");
            string cWhere = "";
            __Usual cNazovOkna = Caption;
            __Usual typ;
            object oVypln;
            bool lUpdate;

            // Preset to END. Unless it is changed while the dialog is shown, the fill is cancelled
            // below.
            Global.Functions.VyplnBUTTON = "END";
            nPole = (string)UtilityFunctions.Functions.ZistiMenoPola(new __Usual(this));

            // Vyznac ci je polozka editovatelna
            if (RT.__StringEquals(Core.Upper((string)RT.IVarGet(__Usual.ToObject(Server), "Name")), Core.Upper(Global.Functions.G_DBUHRADY)))
            {
                UtilityFunctions.Functions.OZT(nPole, "Tabuľku " + (string)RT.IVarGet(__Usual.ToObject(Server), "Name") + " nie je možné meniť príkazom Vyplň");
                return __Usual._NIL;
            }
            if (nPole == "RODCIS" || nPole == "PRIEZVISKO" || nPole == "KS" || nPole == "POCET")
            {
                UtilityFunctions.Functions.OZT(nPole, "Položku nie je možné meniť príkazom Vyplň");
                return __Usual._NIL;
            }
            // P_DAN holds a computed tax, so filling it needs an extra confirmation. Declining
            // ends the call.
            if (nPole == "P_DAN")
            {
                if (!(bool)UtilityFunctions.Functions.OznamOtazka(nPole, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?"))
                {
                    return __Usual._NIL;
                }
            }

            // Zistenie typu premennej podla pola z dict.
            typ = RT.Send(Server, "FIELDInfo", FieldInfoType, nPole);

            // Okienko na vyplnenie premennej
            oVypln = new VyplnOkno(new __Usual(Global.Functions.oShellOkno));
            RT.Send(new __Usual(oVypln), "SetText", nPole);
            RT.Send(new __Usual(oVypln), "show");

            if (Global.Functions.VyplnBUTTON == "END")
            {
                return __Usual._NIL;
            }

            // Ziskanie podmienky vymeru do okna
            if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "&")
            {
                // The text after & is evaluated, and its result is the value.
                cVyrazVymer = (string)RT.Evaluate(RT.SubStr(Global.Functions.PodmVypln, 2));
            }
            else if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "(")
            {
                // Takes the text between the leading ( and the first ), so "(abc)def" gives "abc".
                cVyrazVymer = RT.SubStr(Global.Functions.PodmVypln, 2, Core.At(")", Global.Functions.PodmVypln) - 2u);
            }
            else
            {
                cVyrazVymer = Global.Functions.PodmVypln;
            }

            // Vypisanie okna na Potvrdenie
            if (RT.__StringEquals(Global.Functions.PodmVypln, "Euro"))
            {
                cOkno = new __Usual(new VO.TextBox(new __Usual(Global.Functions.oShellOkno), "Prepočet pola " + nPole + " na Euro",
                    "Zaokrúhlenie:" + (string)RT.IVarGet(oVypln, "E_Zaokruhlenie") + " Počet miest:" + Core.AllTrim(RT.Str(RT.IVarGet(oVypln, "E_PocetMiest"))) + " - Pokračovať ?"));
            }
            else
            {
                cOkno = new __Usual(new VO.TextBox(new __Usual(Global.Functions.oShellOkno), "Vyplnenie poľa výrazom " + cVyrazVymer, "Pokračovať ?"));
            }

            // Yes/No buttons with a question icon. Only a Yes reply continues.
            RT.IVarPut(__Usual.ToObject(cOkno), "Type", VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK);

            if (RT.Send(cOkno, "show") != VO.TextBox.BOXREPLYYES)
            {
                return __Usual._NIL;
            }

            // Zostavenie vyrazu pre update
            cVyrazSQL = "UPDATE " + (string)RT.IVarGet(__Usual.ToObject(Server), "NAME") + " set ";
            cVyrazSQL += nPole + "=";
            // Each value is divided by 30.126 and cut to E_PocetMiest places: M rounds, D
            // truncates and H rounds up. For example, 100 gives 3.3194…, so M/2 gives 3.32, D/2
            // gives 3.31 and H/2 gives 3.32. D and H build an expression only for 2, 3 or 4
            // places.
            if (RT.__StringEquals(Global.Functions.PodmVypln, "Euro"))
            {
                if (RT.IVarGet(oVypln, "E_Zaokruhlenie") == "M")
                {
                    cVyrazSQL = cVyrazSQL + "round(" + nPole + "/30.126," + Core.AllTrim(RT.Str(RT.IVarGet(oVypln, "E_PocetMiest"))) + ")";
                }
                else if (RT.IVarGet(oVypln, "E_Zaokruhlenie") == "D")
                {
                    if (RT.IVarGet(oVypln, "E_PocetMiest") == 2)
                    {
                        cVyrazSQL = cVyrazSQL + "convert(int,(" + nPole + "/30.126)*100)/100.00";
                    }
                    else if (RT.IVarGet(oVypln, "E_PocetMiest") == 3)
                    {
                        cVyrazSQL = cVyrazSQL + "convert(int,(" + nPole + "/30.126)*1000)/1000.00";
                    }
                    else if (RT.IVarGet(oVypln, "E_PocetMiest") == 4)
                    {
                        cVyrazSQL = cVyrazSQL + "convert(int,(" + nPole + "/30.126)*10000)/10000.00";
                    }
                }
                else if (RT.IVarGet(oVypln, "E_Zaokruhlenie") == "H")
                {
                    if (RT.IVarGet(oVypln, "E_PocetMiest") == 2)
                    {
                        cVyrazSQL = cVyrazSQL + "ceiling((" + nPole + "/30.126)*100)/100.00";
                    }
                    else if (RT.IVarGet(oVypln, "E_PocetMiest") == 3)
                    {
                        cVyrazSQL = cVyrazSQL + "ceiling((" + nPole + "/30.126)*1000)/1000.00";
                    }
                    else if (RT.IVarGet(oVypln, "E_PocetMiest") == 4)
                    {
                        cVyrazSQL = cVyrazSQL + "ceiling((" + nPole + "/30.126)*10000)/10000.00";
                    }
                }
            }
            else
            {
                // Character fields are quoted with embedded quotes doubled, so O'Neil becomes
                // 'O''Neil'. A null value is appended unchanged. Other types take the text as an
                // SQL expression.
                if (typ == "C")
                {
                    cVyrazSQL += "'";
                }
                cVyrazSQL += (typ == "C" && cVyrazVymer != null) ? cVyrazVymer.Replace("'", "''") : cVyrazVymer;
                if (typ == "C")
                {
                    cVyrazSQL += "'";
                }
            }
            cVyrazSQL += " ";

            // An empty where part means the UPDATE covers every row of the table.
            cWhere = (string)RT.Send(Owner, "ZistiWhere", cSqlString);

            if (RT.Len(cWhere) != 0)
            {
                cVyrazSQL += "where " + cWhere;
            }

            // Vypisanie textu na nastenku
            Global.Functions.oInfoOkno.info("Vyplň:" + nPole, "[" + cVyrazVymer + "]");

            // Update
            lUpdate = (bool)RT.Send(Owner, "StmtExec", cVyrazSQL, false);
            ((VO.Window)Global.Functions.oInfoOkno).Hide();

            // Commit comes first. Then the window either reopens in place on RODCIS or closes, and
            // a new poplatok window opens only when the shell has no object named after
            // G_FORMAT[0].
            if (lUpdate)
            {
                RT.Send(Owner, "Commit");
                ((VO.Window)Global.Functions.oInfoOkno).Hide();

                if (!RT.Empty(UtilityFunctions.Functions.JePomocna(cNazovOkna)))
                {
                    RT.Send(Owner, "ReopenOkno", new __Usual(this), RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
                    return __Usual._NIL;
                }

                EndWindow(true);

                if (!(bool)RT.Send(new __Usual(Global.Functions.oShellOkno), "JeObjekt", Core.Lower((string)Global.Functions.G_FORMAT[0])))
                {
                    RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBol);
                }
            }
            else
            {
                WarningMessage("Chybný výraz", cVyrazSQL);
                RT.Send(Owner, "Rollback");
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual _Hľadaj(params __Usual[] x)
        {
            // In form view the focused field must be searchable. RODCISHLADAJ, PRIEZVHLADAJ,
            // RCHLADAJ, ZOZNAM and any SINGLE_ field are refused. Browse view skips this check.
            bool lFokus = (__Symbol)CurrentView == FormSymbols._browseview;
            __Array aLok = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
            if (!lFokus &&
                (RT.AScanExact(aLok, Core.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 ||
                 RT.__StringEquals(Core.Upper(RT.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)), "SINGLE_")))
            {
                UtilityFunctions.Functions.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
                return __Usual._NIL;
            }
            RT.Send(Browser, "SetFocus");
            UtilityFunctions.Functions._Hladaj(new __Usual(this), Server);
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual _Filter(params __Usual[] x)
        {
            // Same field check as _Hľadaj, but a refused field does not end the call. It sets
            // lPoplatokDBF for the filter helper instead.
            bool lFokus = (__Symbol)CurrentView == FormSymbols._browseview;
            bool lPoplatokDBF = false;
            __Array aLok = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
            if (!lFokus &&
                (RT.AScanExact(aLok, Core.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 ||
                 RT.__StringEquals(Core.Upper(RT.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)), "SINGLE_")))
            {
                UtilityFunctions.Functions.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
                lPoplatokDBF = true;
            }
            RT.Send(Browser, "SetFocus");
            if ((bool)UtilityFunctions.Functions._Filter(Caption, __Usual._NIL, lPoplatokDBF, new __Usual(this)))
            {
                // An open oVymerOkno is closed and cleared before the poplatok window reopens with
                // the new filter.
                if (Global.Functions.oVymerOkno != null)
                {
                    RT.Send(new __Usual(Global.Functions.oVymerOkno), "EndWindow", true);
                    Global.Functions.oVymerOkno = null;
                }
                RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lFokus);
            }
            // The document list is refreshed for G_RODCIS whether or not the filter applied.
            UtilityFunctions.Functions.InfoDokladyListview(Global.Functions.G_RODCIS);
            return __Usual._NIL;
        }
    }
