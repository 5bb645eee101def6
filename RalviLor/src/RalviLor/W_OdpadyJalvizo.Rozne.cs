using System;
using System.Linq;
using ObvaRo;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

namespace RalviLor
{
    public partial class W_OdpadyJalvizo : DataWindow
    {
        /// <summary>
        /// Info kind passed to FIELDInfo in Rôzne_Vyplň. Its result is compared with "C" to decide
        /// whether the fill value is quoted.
        /// </summary>
        private const int DBS_TYPE = 2;

        /// <summary>
        /// Loads the SMK rows of KOEF for the current year into four parallel global arrays: popis,
        /// param1, param2 and ppodn. Index i of each array belongs to the same KOEF row, so all
        /// four are appended in one pass.
        /// </summary>
        public virtual __Usual xxxNaplnKoef(params __Usual[] x)
        {
            // BOF and EOF together mean the window's server has no rows, so nothing is loaded.
            if ((bool)RT.IVarGet(__Usual.ToObject(Server), "BOF") && (bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
            {
                UtilityFunctions.Functions.OZT("Oznam", "Prázdny výber");
                return __Usual._NIL;
            }
            // The arrays are reset before the query. On any early return below they hold only the
            // rows read up to that point.
            Global.Functions.G_CIS_ROZNE = new __Array();
            Global.Functions.G_PLIMIT = new __Array();
            Global.Functions.G_FLIMIT = new __Array();
            Global.Functions.G_SUMAKS = new __Array();
            SQLSelect oKoef;
            oKoef = new SQLSelect("select * from koef where " + Global.Functions.G_RokPodmienka + " and skratka='SMK'", new __Usual(Global.Functions.oSpojenie1));
            oKoef.Execute();
            // A failed query ends the load with all four arrays empty.
            if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual((object)oKoef)))
            {
                return __Usual._NIL;
            }
            // An empty KOEF selection is reported rather than left as silently empty arrays.
            if ((bool)oKoef.EoF && (bool)oKoef.BoF)
            {
                oKoef.Close();
                UtilityFunctions.Functions.OZT("ODPADY", "Nenaplnený číselník KOEF");
                return __Usual._NIL;
            }
            while (!(bool)oKoef.EoF)
            {
                // A row without popis stops the load. Rows read before it stay, so the arrays can
                // be shorter than the table.
                if (RT.Empty(oKoef.FIELDGET(FormSymbols._popis)))
                {
                    oKoef.Close();
                    UtilityFunctions.Functions.OZT("Chyba", "Prázdny popis v KOEF");
                    return __Usual._NIL;
                }
                RT.AAdd(Global.Functions.G_CIS_ROZNE, oKoef.FIELDGET(FormSymbols._popis));
                // A row is rejected only when both param1 and param2 are empty; one of them is
                // enough. Its popis is already appended by then, so G_CIS_ROZNE ends one entry
                // longer than the other three.
                if (RT.Empty(oKoef.FIELDGET(FormSymbols._param1)) && RT.Empty(oKoef.FIELDGET(FormSymbols._param2)))
                {
                    oKoef.Close();
                    UtilityFunctions.Functions.OZT("Chyba", "Nulová sadzba v KOEF");
                    return __Usual._NIL;
                }
                RT.AAdd(Global.Functions.G_PLIMIT, oKoef.FIELDGET(FormSymbols._param1));
                RT.AAdd(Global.Functions.G_FLIMIT, oKoef.FIELDGET(FormSymbols._param2));
                RT.AAdd(Global.Functions.G_SUMAKS, oKoef.FIELDGET(FormSymbols._ppodn));
                oKoef.Skip();
            }
            oKoef.Close();
            return __Usual._NIL;
        }

        public virtual __Usual Rôzne_Obraz(params __Usual[] x)
        {
            this.ViewAs(FormSymbols._formview);
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Riadok(params __Usual[] x)
        {
            if (Global.Functions.G_DANZNEHN)
            {
                RT.Send(new __Usual(Global.Functions.oInfoKataster), "hide");
            }
            this.ViewAs(FormSymbols._browseview);
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Späť(params __Usual[] x)
        {
            // On the first row the position is kept. Skip(-1) runs only from row 2 onward.
            if ((int)RT.IVarGet(__Usual.ToObject(Server), "RECNO") == 1)
            {
            }
            else
            {
                RT.Send(Server, "Skip", -1);
            }
            // StavRiadok runs even when the row did not change.
            StavRiadok();
            // Only the browse view gets focus back. The form view keeps its focused control.
            if ((__Symbol)CurrentView == FormSymbols._browseview)
            {
                RT.Send(Browser, "SetFocus");
            }
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x)
        {
            RT.Send(Server, "GoTop");
            StavRiadok();
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x)
        {
            RT.Send(Server, "GoBottom");
            StavRiadok();
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Dopredu(params __Usual[] x)
        {
            // On the last row (recno equal to RECCOUNT) nothing moves, and StavRiadok is not
            // called, unlike in Rôzne_Späť.
            if (RT.IVarGet(__Usual.ToObject(Server), "recno") == RT.IVarGet(__Usual.ToObject(Server), "RECCOUNT"))
            {
                return new __Usual(this);
            }
            RT.Send(Server, "Skip");
            StavRiadok();
            if ((__Symbol)CurrentView == FormSymbols._browseview)
            {
                RT.Send(Browser, "SetFocus");
            }
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Info(params __Usual[] x)
        {
            // The field passed is the current browse column in browse view, and otherwise the
            // focused field name held in pFokusMenoDBFPrem.
            UtilityFunctions.Functions.InfoSQL(new __Usual(this), new __Usual(Global.Functions.oShellOkno), __Usual._NIL,
                (__Symbol)CurrentView == FormSymbols._browseview
                    ? RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name")
                    : (__Usual)Global.Functions.pFokusMenoDBFPrem);
            return new __Usual(this);
        }

        public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] x)
        {
            // The G_DBUHRADY table goes to the journal by its id, and every other table by tmst.
            // The name comparison ignores case.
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

        /// <summary>
        /// Fills the focused field of every row in the current selection with one expression, using
        /// a single UPDATE after confirmation, and then reopens or closes the window.
        /// </summary>
        public virtual __Usual Rôzne_Vyplň(params __Usual[] x)
        {
            string POLE = "";
            TextBox MsgBox;
            string Update = "";
            __Usual lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
            string PokNieVysl = "";
            __Usual uSQLString = RT.IVarGet(__Usual.ToObject(Server), "SQLString");
            string WH = "";
            __Usual POPISbrw = this.Caption;
            __Usual uTyp;
            object oVyplnOkno;
            bool lOk;

            // Preset to END. Unless it is changed while the dialog is shown, the fill is cancelled
            // below.
            Global.Functions.VyplnBUTTON = "END";
            POLE = (string)UtilityFunctions.Functions.ZistiMenoPola(new __Usual((object)this));
            // Case is ignored when matching the table name.
            if (Core.Upper((string)RT.IVarGet(__Usual.ToObject(Server), "Name")) == Core.Upper(Global.Functions.G_DBUHRADY))
            {
                UtilityFunctions.Functions.OZT(POLE, "Tabuľku " + (string)RT.IVarGet(__Usual.ToObject(Server), "Name") + " nie je možné meniť príkazom Vyplň");
                return __Usual._NIL;
            }
            else if (POLE == "RODCIS" ||
                POLE == "PRIEZVISKO" ||
                POLE == "KS" ||
                POLE == "POCET")
            {
                UtilityFunctions.Functions.OZT(POLE, "Položku nie je možné meniť príkazom Vyplň");
                return __Usual._NIL;
            }
            else if (POLE == "P_DAN" && !(bool)UtilityFunctions.Functions.OznamOtazka(POLE, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?"))
            {
                return __Usual._NIL;
            }

            // The field type is read before the dialog opens, from the server's field info.
            uTyp = RT.Send(Server, "FIELDInfo", DBS_TYPE, POLE);
            oVyplnOkno = new VyplnOkno(new __Usual(Global.Functions.oShellOkno));
            RT.Send(new __Usual(oVyplnOkno), "SetText", POLE);
            RT.Send(new __Usual(oVyplnOkno), "show");
            if (Global.Functions.VyplnBUTTON == "END")
            {
                return __Usual._NIL;
            }

            // PodmVypln forms: a leading & evaluates the rest and uses the result. A leading (
            // takes the text up to the first ). Anything else is used as typed.
            if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "&")
            {
                PokNieVysl = (string)RT.Evaluate(RT.SubStr(Global.Functions.PodmVypln, 2));
            }
            else if (RT.SubStr(Global.Functions.PodmVypln, 1, 1) == "(")
            {
                // For example, "(abc)def" gives "abc". Without a closing ) everything after the (
                // is used. At returns at least 2 here, because position 1 holds the (, so the
                // subtraction cannot go below zero.
                PokNieVysl = Core.At(")", Global.Functions.PodmVypln) > 0
                    ? RT.SubStr(Global.Functions.PodmVypln, 2, checked(Core.At(")", Global.Functions.PodmVypln) - 2u))
                    : RT.SubStr(Global.Functions.PodmVypln, 2);
            }
            else
            {
                PokNieVysl = Global.Functions.PodmVypln;
            }

            // An exact "Euro" selects the conversion branch, and the prepared expression is not
            // used in the UPDATE.
            if (Global.Functions.PodmVypln == "Euro")
            {
                MsgBox = new TextBox(new __Usual(Global.Functions.oShellOkno), "Prepočet pola " + POLE + " na Euro", "Zaokrúhlenie:" + (string)RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie") +
                    " Počet miest:" + Core.AllTrim(RT.Str(RT.IVarGet(oVyplnOkno, "E_PocetMiest"))) + " - Pokračovať ?");
            }
            else
            {
                MsgBox = new TextBox(new __Usual(Global.Functions.oShellOkno), "Vyplnenie poľa výrazom " + PokNieVysl, "Pokračovať ?");
            }
            MsgBox.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
            if ((int)MsgBox.Show() != VO.TextBox.BOXREPLYYES)
            {
                return __Usual._NIL;
            }

            Update = "UPDATE " + (string)RT.IVarGet(__Usual.ToObject(Server), "NAME") + " set " + POLE + "=";

            // Each value is divided by 30.126 and cut to E_PocetMiest places: M rounds, D
            // truncates through convert(int, …), and H rounds up through ceiling. For example, 100
            // gives 3.3194…, so M/2 gives 3.32, D/2 gives 3.31 and H/2 gives 3.32. D and H build
            // an expression only for 2, 3 or 4 places.
            if (Global.Functions.PodmVypln == "Euro")
            {
                if ((string)RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie") == "M")
                {
                    Update += "round(" + POLE + "/30.126," + Core.AllTrim(RT.Str(RT.IVarGet(oVyplnOkno, "E_PocetMiest"))) + ")";
                }
                else if ((string)RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie") == "D")
                {
                    if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 2)
                    {
                        // Dividing by 100.00 rather than 100 keeps the quotient decimal. An int
                        // divided by an int would drop the places.
                        Update += "convert(int,(" + POLE + "/30.126)*100)/100.00";
                    }
                    else if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 3)
                    {
                        Update += "convert(int,(" + POLE + "/30.126)*1000)/1000.00";
                    }
                    else if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 4)
                    {
                        Update += "convert(int,(" + POLE + "/30.126)*10000)/10000.00";
                    }
                }
                else if ((string)RT.IVarGet(oVyplnOkno, "E_Zaokruhlenie") == "H")
                {
                    if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 2)
                    {
                        Update += "ceiling((" + POLE + "/30.126)*100)/100.00";
                    }
                    else if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 3)
                    {
                        Update += "ceiling((" + POLE + "/30.126)*1000)/1000.00";
                    }
                    else if ((int)RT.IVarGet(oVyplnOkno, "E_PocetMiest") == 4)
                    {
                        Update += "ceiling((" + POLE + "/30.126)*10000)/10000.00";
                    }
                }
            }
            else
            {
                // Character fields get the value quoted, with embedded quotes doubled, so O'Neil
                // becomes 'O''Neil'. Other types take the text as an SQL expression.
                if ((string)uTyp == "C")
                {
                    Update += "'";
                }
                Update += (string)uTyp == "C" ? PokNieVysl.Replace("'", "''") : PokNieVysl;
                if ((string)uTyp == "C")
                {
                    Update += "'";
                }
            }
            // The trailing space separates the value from the optional where clause.
            Update += " ";

            // The owner turns the server's SQL string into its where part. An empty result means
            // the UPDATE covers every row of the table.
            WH = (string)RT.Send(this.Owner, "ZistiWhere", uSQLString);
            if (RT.Len(WH) != 0)
            {
                Update = Update + "where " + WH;
            }
            Global.Functions.oInfoOkno.info("Vyplň:" + POLE, "[" + PokNieVysl + "]");
            // Commit or Rollback is sent here, after StmtExec, depending on its result.
            lOk = (bool)RT.Send(this.Owner, "StmtExec", Update, false);
            Global.Functions.oInfoOkno.Hide();
            if (!lOk)
            {
                this.WarningMessage("Chybný výraz", Update);
                RT.Send(this.Owner, "Rollback");
                return __Usual._NIL;
            }
            else
            {
                RT.Send(this.Owner, "Commit");
                // je dôležité toto volať po commite
                Global.Functions.oInfoOkno.Hide();
                // When JePomocna finds the caption, the window is reopened in place on the current
                // RODCIS instead of being closed.
                if (!RT.Empty(UtilityFunctions.Functions.JePomocna(POPISbrw)))
                {
                    RT.Send(this.Owner, "ReopenOkno", new __Usual(this), RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
                    return __Usual._NIL;
                }

                // Otherwise this window closes first. A new poplatok window opens, in the view
                // mode this one had, only when the shell has no object named after G_FORMAT[0].
                this.EndWindow(true);
                if ((bool)RT.Send(new __Usual(Global.Functions.oShellOkno), "JeObjekt", Core.Lower((string)Global.Functions.G_FORMAT[0])))
                {
                }
                else
                {
                    RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL,
                        true, __Usual._NIL, lBrowse);
                }
            }
            return __Usual._NIL;
        }
    }
}
