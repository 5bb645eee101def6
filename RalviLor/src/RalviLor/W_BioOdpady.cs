/*
 * A data window with event handlers for clearing, unlocking edit fields, showing help, batch tax
 * recalculation, and reacting to a list selection. CelkPrepocet is the largest: it runs a SQL
 * query, rebuilds each record in a shared case-format object and compares the stored tax with the
 * recalculated one. Unless only checking, it updates changed records, journals them through the
 * owner and commits. ListBoxSelect looks up the chosen item in global parallel arrays, fills the
 * dependent fields, then calls HideShow and PrepocetDaneFyz. Every handler returns NIL.
 */
using ObvaRo;
using VO;

#pragma warning disable 1591

using Functions = RalviLor.Functions;

    public partial class W_BioOdpady : VO.DataWindow
    {
        /// <summary>
        /// Delegates clearing to the shared function of the same name, passing only the timestamp
        /// edit and the items list view.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual btnVymazat(params __Usual[] args)
        {
            Functions.btnVymazat(new __Usual(TimestampEdit), new __Usual(ItemsListView));
            return __Usual._NIL;
        }

        /// <summary>
        /// Unlocks the form for editing. Most fields have ReadOnly cleared, while the two controls
        /// oDCtyp_odpad and oDCkorekcia are switched on with Enable().
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual EnableOdpady(params __Usual[] args)
        {
            oDCrodcis1.ReadOnly = false;
            oDCpocet.ReadOnly = false;
            BedCapacityEdit.ReadOnly = false;
            QuantityEdit.ReadOnly = false;
            oDCstolicky.ReadOnly = false;
            From1Edit.ReadOnly = false;
            To1Edit.ReadOnly = false;
            IssueDateEdit.ReadOnly = false;
            NoteEdit.ReadOnly = false;
            ContainerTypeEdit.ReadOnly = false;
            oDCtyp_odpad.Enable();
            oDCkorekcia.Enable();
            // TaxEdit becomes editable only when oDCkorekcia is true. Otherwise its ReadOnly state
            // is left as it was, not forced back on.
            if ((bool)oDCkorekcia.Value)
            {
                TaxEdit.ReadOnly = false;
            }
            Surname1Edit.ReadOnly = false;
            oDCmeno1.ReadOnly = false;
            oDCdatnar1.ReadOnly = false;
            RcEdit.ReadOnly = false;
            oDCulica1.ReadOnly = false;
            oDCdatumod1.ReadOnly = false;
            oDCdatumdo1.ReadOnly = false;
            oDCzapocitaj.ReadOnly = false;
            RemarkEdit.ReadOnly = false;
            oDCsupcis.ReadOnly = false;
            ApartmentNumberEdit.ReadOnly = false;
            oDCpoceta.ReadOnly = false;
            oDCpocetb.ReadOnly = false;
            oDCdatstorno.ReadOnly = false;
            oDCulava.ReadOnly = false;
            oDCpokuty.ReadOnly = false;
            return __Usual._NIL;
        }

        /// <summary>
        /// Builds the help text from G_FORMAT[0] plus two line breaks and creates a new InfoPanel
        /// owned by the shell window. The panel is stored in the global oInfoPanel, replacing any
        /// earlier reference, and must receive "napln" before "show".
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual HelpPreOkno(params __Usual[] args)
        {
            string cText = (string)(Global.Functions.G_FORMAT[0] + "\r\n" + "\r\n");
            Global.Functions.oInfoPanel = new InfoPanel(new __Usual(Global.Functions.oShellOkno));
            ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oInfoPanel), "napln", "Help", cText);
            ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oInfoPanel), "show");
            return __Usual._NIL;
        }

        /// <summary>
        /// Positional arguments: the SQL text, a flag for check-only mode, and a flag to skip the
        /// dialog and the final report. Missing arguments default to NIL, which the code treats as
        /// false.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pstring", "IbaKontrola", "BezDialogu" })]
        public virtual __Usual CelkPrepocet(params __Usual[] args)
        {
            __Usual pstring = args != null && args.Length > 0 ? args[0] : __Usual._NIL;
            __Usual IbaKontrola = args != null && args.Length > 1 ? args[1] : __Usual._NIL;
            __Usual BezDialogu = args != null && args.Length > 2 ? args[2] : __Usual._NIL;
            __Float oldTax, newTax;
            int recordId, errorCount;
            string title = "";
            string message = "";
            string report = "";
            int counter, recordCount;
            VO.SQLSelect select;
            __Usual progress, caseFormat;
            object dialog;
            string choice = "";
            errorCount = 0;
            title = (string)(Global.Functions.G_FORMAT[0] + "- celkový prepočet");
            report = title + "   " + ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today()) + "   " + ObvaRo.Core.Functions.Time() + "\r\n\r\n";
            report = report + "   VS          Pôv.daň         Nová daň          Rozdiel Dátum oslob. Osl.suma\r\n\r\n";
            oldTax = (__Float)0;
            newTax = (__Float)0;
            // One case-format object is created up front. The loop reuses it for every record: it
            // is refilled with "napln" and then asked for PrepocetDane.
            caseFormat = Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "init");
            // Without the dialog, the choice is "Vsetky", so every record is processed, not just
            // those whose tax changed. With the dialog, its result sets the choice.
            if (!ObvaRo.RT.Functions.IsNil(BezDialogu) && (bool)BezDialogu)
            {
                choice = "Vsetky";
            }
            else
            {
                dialog = new DialogPrepocet(new __Usual(this), Global.Functions.G_FORMAT[0]);
                if (!ObvaRo.RT.Functions.IsNil(IbaKontrola) && (bool)IbaKontrola)
                {
                    ObvaRo.RT.Functions.Send(new __Usual(dialog), "IbaKontrola");
                }
                ObvaRo.RT.Functions.Send(new __Usual(dialog), "show");
                // "Navrat" from the dialog cancels the run before any query is made.
                if (ObvaRo.RT.Functions.IVarGet(dialog, "eDialogprepocet") == "Navrat")
                {
                    return __Usual._NIL;
                }
                choice = (string)ObvaRo.RT.Functions.IVarGet(dialog, "eDialogprepocet");
            }
            select = new VO.SQLSelect(pstring, new __Usual(Global.Functions.oSpojenie1));
            select.Execute();
            // A query error ends the method here, so no progress window is opened.
            if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(select)))
            {
                return __Usual._NIL;
            }
            else
            {
                counter = 0;
                recordCount = (int)select.RecCount;
                progress = new __Usual(new InfOznam(new __Usual(Global.Functions.oShellOkno)));
                // The progress window starts at 0/recordCount and is closed with "EndWindow" after
                // the loop, including after a break.
                ObvaRo.RT.Functions.Send(progress, "Info", ObvaRo.RT.Functions.Str(counter, 6) + "/" + ObvaRo.RT.Functions.Str(recordCount, 6), title);
                ObvaRo.RT.Functions.Send(progress, "show");
                while (!(bool)select.EoF)
                {
                    counter += 1;
                    // The record id is read before the case format is filled and recalculated, so
                    // it can be compared again afterwards.
                    recordId = (int)select.FIELDGET(FormSymbols._rodcis);
                    Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "napln", caseFormat, new __Usual(select));
                    oldTax = (__Float)select.FIELDGET(FormSymbols._p_dan);
                    newTax = (__Float)ObvaRo.RT.Functions.Send(caseFormat, "PrepocetDane", IbaKontrola);
                    // The counter is refreshed only every 20th record (20, 40, 60, and so on), not
                    // on each one.
                    if (counter % 20 == 0)
                    {
                        ObvaRo.RT.Functions.Send(progress, "Info", ObvaRo.RT.Functions.Str(counter, 6) + "/" + ObvaRo.RT.Functions.Str(recordCount, 6), title);
                    }

                    // Taxes are compared as strings of width 15 with 2 decimals, so values that
                    // round the same count as equal. For example, 10.004 and 10.001 both become
                    // "10.00" and are treated as unchanged unless the choice is "Vsetky".
                    if (ObvaRo.RT.Functions.Str(oldTax, 15, 2) != ObvaRo.RT.Functions.Str(newTax, 15, 2) || choice == "Vsetky")
                    {
                        // If the current row's id no longer matches the one read at the top, an
                        // error is shown, errorCount rises and the whole loop stops.
                        if (recordId != select.FIELDGET(FormSymbols._rodcis))
                        {
                            message = "VS databázy:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(recordId)) + "  VS okna:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(select.FIELDGET(FormSymbols._rodcis))) + "\n";
                            UtilityFunctions.Functions.OZT("!!! Chyba pri celk.prepočte - rozdielne údaje databázy a okna (VS)", message);
                            errorCount += 1;
                            break;
                        }
                        // Only outside check-only mode is each record updated, journaled through
                        // the owner with old and new tax, and committed one at a time.
                        if (ObvaRo.RT.Functions.IsNil(IbaKontrola) || !(bool)IbaKontrola)
                        {
                            Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "update", caseFormat, new __Usual(select));
                            ObvaRo.RT.Functions.Send(this.Owner, "P_Zurnal", select.FIELDGET(FormSymbols._tmst), Global.Functions.CCODE, select.FIELDGET(FormSymbols._rodcis), "U", "M", Global.Functions.G_FORMAT[0], newTax, __Usual._NIL, oldTax);
                            ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oShellOkno), "commit");
                        }
                        // Report lines and errorCount are added only when G_PRIVILEG is false.
                        // With it set, changed records are neither counted nor listed, and the run
                        // ends with the "Bez závad" message.
                        if (!Global.Functions.G_PRIVILEG)
                        {
                            errorCount += 1;
                            report = report + ObvaRo.RT.Functions.Str(select.FIELDGET(FormSymbols._rodcis), 7) + "  " + ObvaRo.RT.Functions.Str(oldTax, 15, 2) + "  " + ObvaRo.RT.Functions.Str(newTax, 15, 2) + "  " + ObvaRo.RT.Functions.Str(oldTax - newTax, 15, 2);
                            report = report + "\r\n";
                        }
                    }
                    select.Skip();
                }
                select.Close();
                ObvaRo.RT.Functions.Send(progress, "EndWindow", true);
                // A zero errorCount shows the no-faults message. Otherwise the report is
                // displayed, unless BezDialogu is true.
                if (errorCount == 0)
                {
                    UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
                    return __Usual._NIL;
                }
                else
                {
                    if (ObvaRo.RT.Functions.IsNil(BezDialogu) || !(bool)BezDialogu)
                    {
                        UtilityFunctions.Functions.ZobrazCezWrite(report);
                    }
                    return __Usual._NIL;
                }
            }
        }

        /// <summary>
        /// Does nothing when KindEdit is NIL or its value starts with "b". For other kinds, the
        /// rate edit and its two companion controls are hidden when Rate1Edit is 0 and shown
        /// otherwise.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual HideShow(params __Usual[] args)
        {
            if (ObvaRo.RT.Functions.IsNil(KindEdit.Value))
            {
                return __Usual._NIL;
            }
            if (ObvaRo.Core.Functions.Left((string)KindEdit.Value, 1) != "b")
            {
                if (Rate1Edit.Value == 0)
                {
                    Rate1Edit.Hide();
                    oDCpoceta.Hide();
                    oDCtxtpoceta.Hide();
                }
                else
                {
                    Rate1Edit.Show();
                    oDCpoceta.Show();
                    oDCtxtpoceta.Show();
                }
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oControlEvent" })]
        public override __Usual ListBoxSelect(params __Usual[] args)
        {
            __Usual oControlEvent = args != null && args.Length > 0 ? args[0] : __Usual._NIL;
            VO.Control oControl;

            oControl = (VO.Control)__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oControlEvent), "Control"));
            // The base handler runs first. Only a control whose name is "TYP_ODPAD", compared in
            // upper case, triggers the lookup below.
            base.ListBoxSelect(oControlEvent);
            if (ObvaRo.Core.Functions.Upper((string)oControl.Name) == "TYP_ODPAD")
            {
                // AScan returns a 1-based position, or 0 when the value is not in G_A_POPIS.
                Position = ObvaRo.RT.Functions.AScan(Global.Functions.G_A_POPIS, oDCtyp_odpad.Value);

                if (ObvaRo.RT.Functions.Empty(oDCtyp_odpad.Value) || (Position == 0))
                {
                    UtilityFunctions.Functions.OZT(oDCtyp_odpad.Value, "Nenašiel sa v KOEF");
                    return __Usual._NIL;
                }

                // The position is shifted to a 0-based index into the parallel arrays G_A_DRUH,
                // G_A_PARAM1 and G_A_PARAM2. For example, a match at position 3 reads element 2 of
                // each. The kind is left-justified to width 2 before HideShow reads it.
                KindEdit.Value = UtilityFunctions.Functions.leftJustify(Global.Functions.G_A_DRUH[(int)Position - 1], 2);
                HideShow();
                ContainerTypeEdit.Value = Global.Functions.G_A_PARAM1[(int)Position - 1];
                oDCpocet.Value = Global.Functions.G_A_PARAM2[(int)Position - 1];
                // PrepocetDaneFyz is called last, after the container type and count fields have
                // been filled from the arrays.
                PrepocetDaneFyz();
            }
            return __Usual._NIL;
        }
    }
