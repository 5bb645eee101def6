/*
 * Defines the commands and helpers of a browse/form data window. Field focus changes record the
 * focused control's name in a global, which `_Index` checks before it allows sorting.
 * `CelkPrepocet` runs an SQL query and recomputes each row's tax through a format-specific object
 * from `F2_CaseFormat`. It saves and journals the changed rows unless the run is check-only, then
 * reports differences in a text listing. The other commands pass this window to shared utility
 * functions for continuing, printing, returning and help.
 */
using VO;
using ObvaRo;

    public partial class W_OdpadyTalverix : DataWindow
    {
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual _Index(params __Usual[] args)
        {
            // `lVsetky` is true in browse view. In that view the focused-field check below is
            // skipped, and the flag is later passed on when the window is reopened.
            bool lVsetky = (__Symbol)CurrentView == FormSymbols._browseview;
            __Array arr = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
            // In form view, sorting is refused if the focused field's upper-cased name is exactly
            // one of the listed names or starts with "SINGLE_". The name is the one
            // `EditFocusChange` stored.
            if (!lVsetky &&
                (ObvaRo.RT.Functions.AScanExact(arr, ObvaRo.Core.Functions.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 ||
                 ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Upper(ObvaRo.RT.Functions.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)), "SINGLE_")))
            {
                UtilityFunctions.Functions.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
                return false;
            }
            // Focus goes to the browser before `F_Index` runs. When `F_Index` reports true, the
            // window is reopened in the same view mode.
            ObvaRo.RT.Functions.__InternalSend(Browser, "SetFocus", new __Usual[0]);
            if ((bool)UtilityFunctions.Functions.F_Index(Caption, new __Usual(this)))
            {
                RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lVsetky);
            }
            return true;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual _Pokračuj(params __Usual[] args)
        {
            UtilityFunctions.Functions._Pokračuj(new __Usual(this));
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual _Tlač(params __Usual[] args)
        {
            // Clears the global flag, then shows the info window for the whole time the SQL print
            // runs. The info window is hidden again afterwards.
            Global.Functions.G_TLACOPRAVA = false;
            ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oHodinyOkno), "Info", new __Usual[] { "Tlač", "" });
            TLAC.Functions.OpenTlacSQL(Caption, new __Usual(this));
            ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oHodinyOkno), "Hide", new __Usual[0]);
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pPocet" })]
        public virtual __Usual _Návrat(params __Usual[] args)
        {
            // `pPocet` is optional and becomes NIL when no argument is given. `F_Navrat` then
            // receives NIL.
            __Usual pPocet = args != null && args.Length > 0 ? args[0] : __Usual._NIL;
            UtilityFunctions.Functions.F_Návrat(pPocet, new __Usual(this));
            return new __Usual(this);
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
        public override __Usual EditFocusChange(params __Usual[] args)
        {
            __Usual oEditFocusChangeEvent = args != null && args.Length > 0 ? args[0] : __Usual._NIL;
            // The base handler runs first. The field name is stored only when the control gains
            // focus, so losing focus leaves the last stored name in place.
            base.EditFocusChange(new __Usual[] { oEditFocusChangeEvent });
            object oControl = __Usual.ToObject(oEditFocusChangeEvent);
            if ((bool)ObvaRo.RT.Functions.IVarGet(oControl, "GotFocus"))
            {
                Global.Functions.pFokusMenoDBFPrem = (string)ObvaRo.RT.Functions.IVarGet(oControl, "Name");
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual HelpPreOkno(params __Usual[] args)
        {
            // The online guide opens only when the user answers yes. Any other answer just returns
            // NIL.
            if ((bool)UtilityFunctions.Functions.OznamOtazka("Príručka", "Offline príručka nie je k dispozícii.\r\nChcete otvoriť online príručku?"))
            {
                ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oEvidOkno), "PriruckaPouzivatela", new __Usual[0]);
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pstring", "IbaKontrola", "BezDialogu" })]
        public virtual __Usual CelkPrepocet(params __Usual[] args)
        {
            // `pstring` is the SQL query text. `IbaKontrola` asks for a check without saving, and
            // `BezDialogu` skips both the dialog and the final listing. `IsSet` treats NIL as
            // false.
            __Usual pstring = args != null && args.Length > 0 ? args[0] : __Usual._NIL;
            __Usual IbaKontrola = args != null && args.Length > 1 ? args[1] : __Usual._NIL;
            __Usual BezDialogu = args != null && args.Length > 2 ? args[2] : __Usual._NIL;
            __Float odan, onplnex;
            int oRod;
            string celkpat = (string)(Global.Functions.G_FORMAT[0] + "- celkový prepočet");
            string vsetky = "";
            string vypis;
            int pocz, pocv;
            int pocx = 0;
            vypis = celkpat + "   " + ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today()) + "   " + ObvaRo.Core.Functions.Time() + "\r\n\r\n";
            vypis += "   VS          Pôv.daň         Nová daň          Rozdiel Dátum oslob. Osl.suma\r\n\r\n";
            odan = 0;
            onplnex = 0;
            // The format object is created once with "init". It is refilled from each row with
            // "napln" and reused for every tax computation in the loop.
            __Usual ocaseformat = RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "init");
            // Without a dialog, `vsetky` is "Vsetky", so every row is processed whether or not its
            // tax changed. With the dialog, the dialog's answer decides, and "Navrat" cancels
            // before any query runs.
            if (IsSet(BezDialogu))
            {
                vsetky = "Vsetky";
            }
            else
            {
                object prerusit = new DialogPrepocet(new __Usual(this), Global.Functions.G_FORMAT[0]);
                if (IsSet(IbaKontrola))
                {
                    ObvaRo.RT.Functions.__InternalSend(new __Usual(prerusit), "IbaKontrola", new __Usual[0]);
                }
                ObvaRo.RT.Functions.__InternalSend(new __Usual(prerusit), "show", new __Usual[0]);
                if (__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(prerusit, "eDialogprepocet"), "Navrat"))
                {
                    return __Usual._NIL;
                }
                vsetky = (string)ObvaRo.RT.Functions.IVarGet(prerusit, "eDialogprepocet");
            }
            SQLSelect oSQL = new SQLSelect(pstring, new __Usual(Global.Functions.oSpojenie1));
            oSQL.Execute();
            // If `ShowSelError_xide` returns false, the method ends here. The progress window has
            // not been created yet at this point.
            if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oSQL)))
            {
                return __Usual._NIL;
            }
            pocv = 0;
            pocz = (int)oSQL.RecCount;
            // This progress window shows "processed/total". It is refreshed only on every 20th
            // row, for example at rows 20 and 40, to limit redraws.
            object testoczak = new InfOznam(new __Usual(Global.Functions.oShellOkno));
            ObvaRo.RT.Functions.__InternalSend(new __Usual(testoczak), "Info", new __Usual[] { ObvaRo.RT.Functions.Str(pocv, 6) + "/" + ObvaRo.RT.Functions.Str(pocz, 6), celkpat });
            ObvaRo.RT.Functions.__InternalSend(new __Usual(testoczak), "show", new __Usual[0]);
            while (!oSQL.EoF)
            {
                pocv = pocv + 1;
                // The row key is read before the format object is filled and the tax is
                // recomputed. It is compared again below.
                oRod = (int)oSQL.FIELDGET(FormSymbols._rodcis);
                RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "napln", ocaseformat, new __Usual(oSQL));
                odan = (__Float)oSQL.FIELDGET(FormSymbols._p_dan);
                onplnex = (__Float)ObvaRo.RT.Functions.__InternalSend(ocaseformat, "PrepocetDane", new __Usual[] { IbaKontrola });
                if (pocv % 20 == 0)
                {
                    ObvaRo.RT.Functions.__InternalSend(new __Usual(testoczak), "Info", new __Usual[] { ObvaRo.RT.Functions.Str(pocv, 6) + "/" + ObvaRo.RT.Functions.Str(pocz, 6), celkpat });
                }
                // Both taxes are compared as fixed-width strings with two decimals, so values that
                // format alike count as equal. For example, 10.001 and 10.004 both give "10.00".
                if (ObvaRo.RT.Functions.Str(odan, 15, 2) != ObvaRo.RT.Functions.Str(onplnex, 15, 2) || ObvaRo.RT.Functions.__StringEquals(vsetky, "Vsetky"))
                {
                    // If the key read now differs from the one read before the recomputation, a
                    // message shows both values and the loop stops. The stop is counted in `pocx`,
                    // so the partial listing is still shown.
                    if (__Usual.__InexactNotEquals(oRod, oSQL.FIELDGET(FormSymbols._rodcis)))
                    {
                        string sprava = "VS databázy:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oRod))
                            + "  VS okna:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(oSQL.FIELDGET(FormSymbols._rodcis))) + "\n";
                        UtilityFunctions.Functions.OZT("!!! Chyba pri celk.prepočte - rozdielne údaje databázy a okna (VS)", sprava);
                        pocx = pocx + 1;
                        break;
                    }
                    // Outside check-only mode, each differing row is written back with "update".
                    // It is journaled with the new and old tax and committed individually.
                    if (!IsSet(IbaKontrola))
                    {
                        RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "update", ocaseformat, new __Usual(oSQL));
                        ObvaRo.RT.Functions.__InternalSend(Owner, "P_Zurnal", new __Usual[] { oSQL.FIELDGET(FormSymbols._tmst), Global.Functions.CCODE, oSQL.FIELDGET(FormSymbols._rodcis), "U", "M", Global.Functions.G_FORMAT[0], onplnex, __Usual._NIL, odan });
                        ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oShellOkno), "commit", new __Usual[0]);
                    }
                    // Report lines and the `pocx` count are added only when `G_PRIVILEG` is false.
                    // With the flag set, a run without key mismatches ends with the "Bez závad"
                    // message.
                    if (!Global.Functions.G_PRIVILEG)
                    {
                        pocx = pocx + 1;
                        // Each listing line holds the key in 7 columns, then the old tax, the new
                        // tax and old minus new, each 15 wide with 2 decimals.
                        vypis = vypis + ObvaRo.RT.Functions.Str(oSQL.FIELDGET(FormSymbols._rodcis), 7) + "  " + ObvaRo.RT.Functions.Str(odan, 15, 2) + "  " + ObvaRo.RT.Functions.Str(onplnex, 15, 2) + "  " + ObvaRo.RT.Functions.Str(odan - onplnex, 15, 2);
                        vypis = vypis + "\r\n";
                    }
                }
                oSQL.Skip();
            }
            oSQL.Close();
            ObvaRo.RT.Functions.__InternalSend(new __Usual(testoczak), "EndWindow", new __Usual[] { true });
            // When nothing was counted, only the "Bez závad" message is shown. This message also
            // appears in no-dialog mode.
            if (pocx == 0)
            {
                UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
                return __Usual._NIL;
            }
            if (!IsSet(BezDialogu))
            {
                UtilityFunctions.Functions.ZobrazCezWrite(vypis);
            }
            return __Usual._NIL;
        }

        /// <summary>
        /// Returns false for NIL. Otherwise the value is cast to a logical and returned.
        /// </summary>
        private static bool IsSet(__Usual value)
        {
            return __Usual.__InexactNotEquals(value, __Usual._NIL) && (bool)value;
        }
    }
