/*
 * Loads one bio-waste fee record into this window's edit controls and manages the list of persons
 * shown with it. PostInit builds the list columns through PridajColumn. When it receives an extra
 * argument, it stores that browser in oAktBrowser, copies the current record into the controls
 * with NaplnBioOdpady, shows and clears the person-entry controls, and fills the list through
 * FillList. OK saves through UpdBioOdpady, and Opustiť asks before discarding changes; both close
 * the window and reopen the fee window at the record that was current. PrepocetDane finds the
 * waste type in the global tables, sets the kind and returns the recomputed tax. NaplnBioOdpady
 * (when called without an argument), OK and Opustiť all read the server from oAktBrowser, so that
 * field must be set first.
 */
using VO;
using ObvaRo;
using ObvaRo.Internal;
using static ObvaRo.RT.Functions;
#pragma warning disable RCS1036,RCS1046,RCS1163,RCS1213
#pragma warning disable CS0219, CS8981
#pragma warning disable 618
    /// <summary>
    /// The W_BioOdpady class.
    /// </summary>
    public partial class W_BioOdpady : DataWindow
    {
        //*************************************************************************************
        [ClipperCallingConvention(new string[] { "pserver" })]
        public virtual __Usual NaplnBioOdpady(params __Usual[] x)
        {
            // Only the first argument is used. If it is missing or NIL, the next line falls back
            // to the server of oAktBrowser.
            __Usual server = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
            object pserver;
            // An explicitly passed server lets a caller fill the form from a source other than the
            // active browser.
            pserver = __Usual.ToObject(server.IsNil ? IVarGet(oAktBrowser, "server") : server);
            ((VO.Control)(this.TimestampEdit)).Value = IVarGet(pserver, "tmst");
            ((VO.Control)(this.oDCRODCIS)).Value = IVarGet(pserver, "rodcis");
            ((VO.Control)(this.SurnameEdit)).Value = IVarGet(pserver, "priezvisko");
            ((VO.Control)(this.SymbolEdit)).Value = IVarGet(pserver, "ks");
            ((VO.Control)(this.oDCPrav)).Value = (IVarGet(pserver, "prav") == ".T.");
            ((VO.Control)(this.oDCrodcis1)).Value = IVarGet(pserver, "rodcis1");
            ((VO.Control)(this.oDCulica)).Value = IVarGet(pserver, "ulica");
            ((VO.Control)(this.oDCpocet)).Value = IVarGet(pserver, "pocet");
            ((VO.Control)(this.oDCtyp_odpad)).Value = IVarGet(pserver, "typ_odpad");
            // Keeps the waste type code in TypeCode after it has been placed in the control.
            TypeCode = (string)((VO.Control)(this.oDCtyp_odpad)).Value;
            ((VO.Control)(this.KindEdit)).Value = IVarGet(pserver, "druh");
            ((VO.Control)(this.RateEdit)).Value = IVarGet(pserver, "sadzba");
            ((VO.Control)(this.TaxEdit)).Value = IVarGet(pserver, "p_dan");
            ((VO.Control)(this.PaidTaxEdit)).Value = IVarGet(pserver, "uhrp_dan");
            ((VO.Control)(this.IncreasedTaxEdit)).Value = IVarGet(pserver, "zvysp_dan");
            ((VO.Control)(this.PaidPenaltyEdit)).Value = IVarGet(pserver, "uhrpok");
            ((VO.Control)(this.SurchargePenaltyEdit)).Value = IVarGet(pserver, "zvyspok");
            ((VO.Control)(this.oDCspolu)).Value = IVarGet(pserver, "spolu");
            ((VO.Control)(this.NoteEdit)).Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(pserver, "pozn"));
            ((VO.Control)(this.IssueDateEdit)).Value = IVarGet(pserver, "datvyst");
            ((VO.Control)(this.BedCapacityEdit)).Value = IVarGet(pserver, "lozkokap");
            ((VO.Control)(this.QuantityEdit)).Value = IVarGet(pserver, "mnozstvo");
            ((VO.Control)(this.oDCstolicky)).Value = IVarGet(pserver, "stolicky");
            ((VO.Control)(this.From1Edit)).Value = IVarGet(pserver, "od1");
            ((VO.Control)(this.To1Edit)).Value = IVarGet(pserver, "do1");
            ((VO.Control)(this.oDCulava)).Value = IVarGet(pserver, "ulava");
            ((VO.Control)(this.oDCdatstorno)).Value = IVarGet(pserver, "datstorno");
            ((VO.Control)(this.oDCpokuty)).Value = IVarGet(pserver, "pokuty");
            ((VO.Control)(this.oDCpovpopl)).Value = IVarGet(pserver, "povpopl");
            ((VO.Control)(this.Rate1Edit)).Value = IVarGet(pserver, "sadzba1");
            ((VO.Control)(this.oDCpoceta)).Value = IVarGet(pserver, "poceta");
            ((VO.Control)(this.oDCpocetb)).Value = IVarGet(pserver, "pocetb");
            ((VO.Control)(this.ContainerTypeEdit)).Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(pserver, "druhnadoby"));
            ((VO.Control)(this.oDCkorekcia)).Value = (IVarGet(pserver, "korekcia") == ".T.");
            ((VO.Control)(this.oDCpoplnadoba)).Value = IVarGet(pserver, "poplnadoba");
            ((VO.Control)(this.oDCpopluloz)).Value = IVarGet(pserver, "popluloz");
            ((VO.Control)(this.oDCpoplatok)).Value = IVarGet(pserver, "poplatok");
            ((VO.Control)(this.oDCsupcis)).Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(pserver, "supcis"));
            ((VO.Control)(this.ApartmentNumberEdit)).Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(pserver, "cbytu"));
            // Every field is copied as stored except the note, container type, supcis and
            // apartment number, which are trimmed; the prav and korekcia fields become checkbox
            // values by comparison with ".T.".
            return __Usual._NIL;
        }
        /// <summary>
        /// Fills the items list view for the timestamp key it is given and always returns true.
        /// </summary>
        [ClipperCallingConvention(new string[] { "ptmst" })]
        public virtual __Usual FillList(params __Usual[] x)
        {
            __Usual ptmst = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
            // The list view is passed in, so NaplnZoznam writes directly into this window's
            // ItemsListView.
            RalviLor.Functions.NaplnZoznam(ptmst, ItemsListView);
            // A fixed true result means callers cannot tell from the return value whether any rows
            // were found.
            __Usual nkde = true;
            return nkde;
        }
        
        
        [ClipperCallingConvention(new string[] { })]
        public override __Usual OK(params __Usual[] x)
        {
            // Reads the server from oAktBrowser, so OK is only usable after PostInit has run with
            // an extra argument.
            object oServer;
            oServer = __Usual.ToObject(IVarGet(oAktBrowser, "server"));
            __Usual __RECNO;
            // The record number is taken before saving and closing, because the fee window is
            // reopened at this record after the window has ended.
            __RECNO = IVarGet(oServer, "RECNO");

            // Shows an "OK" info message in the shared oHodinyOkno window, with the server's Name,
            // while UpdBioOdpady runs. The window is hidden again right after the update.
            Send(Global.Functions.oHodinyOkno, "Info", "OK", IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name"));

            UpdBioOdpady();
            Send(Global.Functions.oHodinyOkno, "hide");
            // Clears the unsaved-change flag that Opustiť checks, so the saved form is not
            // reported as changed.
            BolaZmena = false;

            ((AppWindow)this).EndWindow();
            // Reopens the fee window through the active browser, positioned at the record number
            // captured above. The four NIL arguments are passed as they stand.
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__RECNO, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, oAktBrowser);
            return __Usual._NIL;
        }
        [ClipperCallingConvention(new string[] { })]
        public virtual __Usual Opustiť(params __Usual[] x)
        {
            // These are the standard Win32 message box values: a question icon (0x20), Yes/No
            // buttons (4) and the Yes result (6).
            const int MB_ICONQUESTION = 0x00000020;
            const int MB_YESNO = 0x00000004;
            const int IDYES = 6;

            object oUhr;
            oUhr = __Usual.ToObject(IVarGet(oAktBrowser, "server"));
            __Usual __RECNO;
            // Captured first for the same reason as in OK: the window ends before the fee window
            // is reopened at this record.
            __RECNO = IVarGet(oUhr, "RECNO");
            
            // Without pending changes, the window closes right away with no prompt.
            if (BolaZmena)
            {
                VO.TextBox oBox;
                oBox = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
                // The flags add up to 0x24, a Yes/No box with a question icon.
                oBox.Type = MB_ICONQUESTION + MB_YESNO;
                
                // Yes rolls back the owner's pending changes and closes the window. No returns
                // NIL, so the window stays open with its edits kept.
                if (oBox.Show() == IDYES)
                {
                    Send(this.Owner, "Rollback");
                }
                
                else return __Usual._NIL;
            }
            ((AppWindow)this).EndWindow(true);

            // The fee window is reopened even after a rollback, at the record that was current
            // before leaving.
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__RECNO, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, oAktBrowser);
            return __Usual._NIL;
        }
        [ClipperCallingConvention(new string[] { "plist", "symname", "dlzka", "caption", "right" })]
        public virtual __Usual PridajColumn(params __Usual[] x)
        {
            const int LVCFMT_RIGHT = 1;

            // Arguments are positional. Any that are missing become NIL, so a short call still
            // sets the remaining properties to NIL.
            int count = x == null ? 0 : x.Length;
            __Usual plist = count >= 1 ? x[0] : __Usual._NIL;
            __Usual symname = count >= 2 ? x[1] : __Usual._NIL;
            __Usual dlzka = count >= 3 ? x[2] : __Usual._NIL;
            __Usual caption = count >= 4 ? x[3] : __Usual._NIL;
            __Usual right = count >= 5 ? x[4] : __Usual._NIL;

            VO.ListViewColumn oCol;
            
            // An omitted alignment flag defaults to false, which leaves the column's default
            // alignment in place.
            if (right.IsNil)
            {
                right = false;
            }
            oCol = new VO.ListViewColumn();
            oCol.NameSym = symname;
            oCol.Width = dlzka;
            oCol.Caption = caption;
            // Only a true flag changes the alignment. For example, PostInit passes false for every
            // column, so none of its columns is right-aligned.
            if (right)
            {
                oCol.Alignment = LVCFMT_RIGHT;
            }
            // The column is added through a late-bound addColumn call on the list object passed
            // in, not on this window.
            Send(plist, "addColumn", oCol);

            // Returns the window itself, not the new column.
            return this;
        }
        [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
        public override __Usual PostInit(params __Usual[] x)
        {
            int count = x == null ? 0 : x.Length;
            // Of the four init arguments, only the fourth (uExtra) is read. It decides between
            // browse mode and single-record edit mode.
            __Usual uExtra = count >= 4 ? x[3] : __Usual._NIL;

            // Adds ten columns in a fixed order. The last one, the id column, has zero width and
            // no caption, so it holds a value without taking visible space.
            this.PridajColumn(ItemsListView, FormSymbols._rc, 8, "RČ", false);
            this.PridajColumn(ItemsListView, FormSymbols._priezv, 13, "Priezvisko", false);
            this.PridajColumn(ItemsListView, FormSymbols._meno, 8, "Meno", false);
            this.PridajColumn(ItemsListView, FormSymbols._datnar, 8, "Dát. nar.", false);
            this.PridajColumn(ItemsListView, FormSymbols._ulica, 20, "Ulica", false);
            this.PridajColumn(ItemsListView, FormSymbols._datumod1, 8, "Dátum od", false);
            this.PridajColumn(ItemsListView, FormSymbols._datumdo1, 8, "Dátum do", false);
            this.PridajColumn(ItemsListView, FormSymbols._zapocitaj, 4, "Zap.", false);
            this.PridajColumn(ItemsListView, FormSymbols._poznamka, 40, "Poznámka", false);
            this.PridajColumn(ItemsListView, FormSymbols._idzoznam, 0, "", false);

            // Text background and list background get the same colour, so row text shows no
            // separate band.
            ItemsListView.TextBackgroundColor = new Color(235, 234, 203);
            ItemsListView.BackgroundColor = new Color(235, 234, 203);

            // With no extra argument, the window keeps browse use: standard browser style and the
            // update menu. Nothing is loaded into the controls.
            if (uExtra.IsNil)
            {
                Send(Browser, "SetStandardStyle", 0);
                this.Menu = new Z_UPDATEMENU();
            }

            else
            {
                this.Background = new Brush(new Color(190, 190, 190));

                // The browser must be stored before NaplnBioOdpady is called without an argument,
                // because that method takes its server from oAktBrowser.
                oAktBrowser = __Usual.ToObject(uExtra);

                this.ViewAs(FormSymbols._formview);

                this.Menu = new PaymentMenu();
                this.Caption = "[BioOdpady-oprava]";

                // Filling the controls first matters: the korekcia check just after it reads the
                // value this call has set. When korekcia is true, the fee field becomes editable.
                this.NaplnBioOdpady();

                ((VO.Control)(this.CoefficientButton)).Hide();
                if (((VO.Control)(this.oDCkorekcia)).Value)
                {
                    ((VO.Control)(this.oDCpoplatok)).ReadOnly = false;
                }

                    ((VO.Control)(this.oDCFixedTextpriezv)).Show();
                    ((VO.Control)(this.oDCFixedTextmeno)).Show();
                    ((VO.Control)(this.oDCFixedTextdatnar)).Show();
                    ((VO.Control)(this.RcLabel)).Show();
                    ((VO.Control)(this.RemarkLabel)).Show();

                    ((VO.Control)(this.Surname1Edit)).Show();
                    ((VO.Control)(this.Surname1Edit)).Value = "";
                    
                    ((VO.Control)(this.oDCmeno1)).Show();
                    ((VO.Control)(this.oDCmeno1)).Value = "";
                    
                    ((VO.Control)(this.oDCdatnar1)).Show();
                    ((VO.Control)(this.oDCdatnar1)).Value = "";
                    
                    ((VO.Control)(this.oDCulica1)).Show();
                    ((VO.Control)(this.oDCulica1)).Value = "";
                    
                    ((VO.Control)(this.RcEdit)).Show();
                    ((VO.Control)(this.RcEdit)).Value = "";
                    
                    ((VO.Control)(this.oDCFixedTextDatumOd1)).Show();
                    ((VO.Control)(this.oDCFixedTextDatumDo1)).Show();
                    ((VO.Control)(this.oDCFixedTextZap1)).Show();
                    
                    ((VO.Control)(this.oDCdatumod1)).Show();
                    ((VO.Control)(this.oDCdatumod1)).Value = "";
                    
                    ((VO.Control)(this.oDCdatumdo1)).Show();
                    ((VO.Control)(this.oDCdatumdo1)).Value = "";
                    
                    ((VO.Control)(this.oDCzapocitaj)).Show();
                    ((VO.Control)(this.oDCzapocitaj)).Value = "A";

                    ((VO.Control)(this.RemarkEdit)).Show();
                    ((VO.Control)(this.RemarkEdit)).Value = "";

                    ((VO.Control)(this.oCCbtnPridat)).Show();
                    ((VO.Control)(this.oCCbtnUpravit)).Show();
                    ((VO.Control)(this.oCCbtnVymazat)).Show();
                    ((VO.Control)(this.ResetButton)).Show();


                // The list is filled using the tmst field of the browser's current record. This
                // runs after the person-entry controls have been shown and reset.
                this.FillList(Send(IVarGet(oAktBrowser, "server"), "FIELDGET", FormSymbols._tmst));
            }
            
            // HideShow runs in both modes, after the mode-specific setup.
            this.HideShow();

            return __Usual._NIL;
        }
        
        [ClipperCallingConvention(new string[] { "BezZapisu" })]
        public virtual __Usual PrepocetDane(params __Usual[] x)
        {
            __Usual bezZapisu = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;

            // AScan gives a 1-based position, or 0 when there is no match. A match at position 3
            // reads G_A_DRUH[2] below, because Position - 1 turns it into a 0-based index.
            Position = AScan(Global.Functions.G_A_POPIS, ((VO.Control)(this.oDCtyp_odpad)).Value);
            // An empty type, or one missing from G_A_POPIS, is reported through OZT with "Nenašiel
            // sa v KOEF". The method then returns -1, and neither the kind nor the tax is updated.
            if (Empty(((VO.Control)(this.oDCtyp_odpad)).Value) || (Position == 0))
            {
                UtilityFunctions.Functions.OZT(((VO.Control)(this.oDCtyp_odpad)).Value, "Nenašiel sa v KOEF");
                return -1;
            }
            else
            {
                ((VO.Control)(this.KindEdit)).Value = UtilityFunctions.Functions.leftJustify(Global.Functions.G_A_DRUH[(int)Position - 1], 2);
                // The kind is set before HideShow, so the refreshed visibility reflects the new
                // kind.
                this.HideShow();
                
                // The BezZapisu argument is passed on unchanged to PrepocetDaneFyz, and its float
                // result goes through EuroOdsekni before being returned.
                return UtilityFunctions.Functions.EuroOdsekni(
                    (__Float)this.PrepocetDaneFyz(bezZapisu));
            }
        }
    }
#pragma warning restore RCS1036,RCS1046,RCS1163,RCS1213
#pragma warning restore CS0219, CS8981
#pragma warning restore 618
