/*
 * Shows the attachments held in the shared array Global.Functions.auDataPrilohy as a two-column
 * grid (file name, path) and opens the one the user picks. PostInit sets the window position,
 * caption and owner, and builds the field structure auStruct1. ZadefinujbBrowser1 needs that
 * structure: it binds an array server over auStruct1 and auDataPrilohy, adds the two columns, and
 * can move to a given attachment. Opening goes through btnZobrazPrilohu, which uses either the DMS
 * by SQL id or a file on disk, or through CellDoubleClick. CellEdit limits edits, and Close clears
 * the global reference to the dialog.
 */
using System.Diagnostics;
using ObvaRo;

namespace Z06_OPBK
{
    public partial class InfoPrilohy : VO.DialogWindow
    {
        protected bTools.bBrowser.bBrowser oDCbBrowser1;
        protected VO.PushButton showAttachmentButton;
        protected __Array auStruct1;
        protected __Array auStruct2;

        protected object oZobrazDoklad;
        protected object ownerWindow;

        /// <summary>
        /// Returns NIL when args is null or shorter than index+1, so a call with fewer arguments
        /// reads NIL instead of throwing an index exception.
        /// </summary>
        private static __Usual GetArg(__Usual[] args, int index)
        {
            return args != null && args.Length > index ? args[index] : __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pPohlad" })]
        public virtual __Usual btnTlac(params __Usual[] args)
        {
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual __Usual btnZobrazPrilohu(params __Usual[] args)
        {
            string cSubor = "";
            string cCestaPrilohy = "";
            int nPom;
            int nJeFormular;
            __Usual uDMS;

            // The selection row counts from 1, so it is used as nPom-1 below; 0 means nothing is
            // selected, and the method warns and returns before touching the array.
            nPom = (int)oDCbBrowser1.SelectionFirstRow();
            if (nPom == 0)
            {
                UtilityFunctions.Functions.OZT("Upozornenie", "Vyber konkrétnu prílohu pre zobrazenie");
                return __Usual._NIL;
            }
            // Each entry of auDataPrilohy is an array with the file name at [0] and the path at
            // [1]. In DMS mode the path holds the numeric DMS id, e.g. "1234" gives Val 1234 and
            // the filter "IDDMS=1234".
            cSubor = (string)((__Array)Global.Functions.auDataPrilohy[nPom - 1])[0];
            cCestaPrilohy = (string)((__Array)Global.Functions.auDataPrilohy[nPom - 1])[1];
            // Every return after this line hides the info window again: the missing-DMS branch,
            // the end of the DMS branch, and the end of the file branch.
            Global.Functions.oInfoOkno.info("Čakaj", "Otváram prílohu");

            if (Global.Functions.GDMSCezSQL)
            {
                // Reads JeFormular for this id from DMS_METADATA_ext in the SQL_UCTZDROJ database;
                // only the value 1 takes the form path.
                nJeFormular = (int)UtilityFunctions.Functions.SelectValueNumeric(
                    Global.Functions.SQL_UCTZDROJ + ".dbo.DMS_METADATA_ext",
                    "JeFormular",
                    "IDDMS=" + ((long)ObvaRo.RT.Functions.Val(cCestaPrilohy)).ToString());
                if (nJeFormular == 1)
                {
                    // For forms, WS_OtvorDMS is called with true and its result is kept. An empty
                    // result is reported as a missing DMS file, with a longer message when G_THINK
                    // is set.
                    uDMS = UtilityFunctions.Functions.WS_OtvorDMS(ObvaRo.RT.Functions.Val(cCestaPrilohy), true);
                    if (ObvaRo.RT.Functions.Empty(uDMS))
                    {
                        if (Global.Functions.G_THINK)
                        {
                            UtilityFunctions.Functions.OZT("THINK btnZobrazPrilohu - WS_OtvorDMS", "Neexistujúci súbor v DMS " + cCestaPrilohy + " pravdepodobne nebol restore DMS úradu");
                        }
                        else
                        {
                            UtilityFunctions.Functions.OZT("btnZobrazPrilohu - WS_OtvorDMS", "Neexistujúci súbor v DMS " + cCestaPrilohy);
                        }
                        Global.Functions.oInfoOkno.Hide();
                        return __Usual._NIL;
                    }
                    // When Vizualizacia returns true, vizualizácia.PDF from the G_TlacVzor folder
                    // is opened through the shell. A Win32Exception, such as no program registered
                    // for PDF, is caught so the method still hides the info window.
                    if ((bool)EmailDLL.Functions.Vizualizacia(uDMS))
                    {
                        try
                        {
                            Process.Start(new ProcessStartInfo(Global.Functions.G_TlacVzor + "\\vizualizácia.PDF") { UseShellExecute = true, Verb = "open" });
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    }
                }
                else
                {
                    // Other documents are opened by id alone, and the return value is not checked.
                    UtilityFunctions.Functions.WS_OtvorDMS(ObvaRo.RT.Functions.Val(cCestaPrilohy));
                }
                Global.Functions.oInfoOkno.Hide();
                return __Usual._NIL;
            }

            // In file mode the path and name are joined with a backslash, e.g. "C:\P" and "a.pdf"
            // give "C:\P\a.pdf". The file must exist before it is opened with this window passed
            // as owner.
            if (ObvaRo.Core.Functions.File(cCestaPrilohy + "\\" + cSubor))
            {
                Z06_OPBK.Functions.OtvorPrilohuUpvs(cCestaPrilohy + "\\" + cSubor, new __Usual(this), __Usual._NIL, "F");
            }
            else
            {
                UtilityFunctions.Functions.OZT("Upozornenie", "Príloha " + cCestaPrilohy + "\\" + cSubor + " neexistuje");
            }
            Global.Functions.oInfoOkno.Hide();

            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oControlEvent" })]
        public virtual __Usual CellDoubleClick(params __Usual[] args)
        {
            bTools.bBrowser.bDataColumn oColumn;
            string cSubor = "";
            string cPath = "";

            // In DMS mode the double-click goes through the button handler, so both use the
            // selected row and the DMS lookup.
            if (Global.Functions.GDMSCezSQL) return btnZobrazPrilohu();
            // Columns 1 and 2 are the name and path columns opened at those positions in
            // ZadefinujbBrowser1. Their values come from the current row, and unlike the button
            // there is no check that the file exists.
            oColumn = (bTools.bBrowser.bDataColumn)__Usual.ToObject(oDCbBrowser1.GetColumn(1));
            cSubor = (string)oColumn.Value;
            oColumn = (bTools.bBrowser.bDataColumn)__Usual.ToObject(oDCbBrowser1.GetColumn(2));
            cPath = (string)oColumn.Value;

            Z06_OPBK.Functions.OtvorPrilohuUpvs(cPath + "\\" + cSubor);

            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oCellEditEvent" })]
        public virtual __Usual CellEdit(params __Usual[] args)
        {
            object oCellEditEvent = __Usual.ToObject(GetArg(args, 0));
            string cValue = "";
            __Usual nEditMode = ObvaRo.RT.Functions.IVarGet(oCellEditEvent, "EditMode");

            // Mode 1 refuses editing of columns 1 to 6 by returning false; any other column is
            // accepted.
            if (nEditMode == 1)
            {
                __Usual nColumn = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oCellEditEvent, "EditCell")), "Column");
                if (nColumn == 1 || nColumn == 2 || nColumn == 3 || nColumn == 4 || nColumn == 5 || nColumn == 6)
                {
                    return false;
                }
            }
            else if (nEditMode == 2) //combobox
            {
                // The combobox value is trimmed and compared in upper case, then flipped: N
                // becomes B and B becomes N. Any other value is rejected with a message and the
                // edit fails.
                object oEditControl = __Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oCellEditEvent, "EditControl"));
                cValue = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(oEditControl, "TextValue"));
                if (ObvaRo.Core.Functions.Upper(cValue) == "N")
                {
                    ObvaRo.RT.Functions.IVarPut(oEditControl, "TextValue", "B");
                }
                else if (ObvaRo.Core.Functions.Upper(cValue) == "B")
                {
                    ObvaRo.RT.Functions.IVarPut(oEditControl, "TextValue", "N");
                }
                else
                {
                    UtilityFunctions.Functions.OZT("Chyba", "Povolené hodnoty sú N,B");
                    return false;
                }
                // After the flip the grid's data server is committed so the new value is stored,
                // and true accepts the edit.
                ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oCellEditEvent, "Control")), "Server"), "Commit", new __Usual[0]);
                return true;
            }
            else if (nEditMode == 3) //checkbox
            {
            }
            else if (nEditMode == 7)
            {
                // Mode 7 only commits the server. Mode 3 and unknown modes fall through to return
                // true with no change.
                ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oCellEditEvent, "Control")), "Server"), "Commit", new __Usual[0]);
            }
            return true;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oEvent" })]
        public override __Usual Close(params __Usual[] args)
        {
            // The base window is closed first, then the global reference to this dialog is
            // cleared.
            base.Close(GetArg(args, 0));
            Global.Functions.oInfoPrilohy = null;
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pporcis", "pCaption", "pTyp", "pdlzka", "pColumn", "pColor1", "pColor2" })]
        public virtual __Usual DoplnColumn1(params __Usual[] args)
        {
            __Usual pporcis = GetArg(args, 0);
            __Usual pCaption = GetArg(args, 1);
            __Usual pTyp = GetArg(args, 2);
            __Usual pdlzka = GetArg(args, 3);
            __Usual pColumn = GetArg(args, 4);
            __Usual pColor1 = GetArg(args, 5);
            __Usual pColor2 = GetArg(args, 6);
            // pColumn is expected to hold an existing column object; its properties are set by
            // name.
            object oColumn = __Usual.ToObject(pColumn);

            // Only the first brush is used here, as the column background.
            VO.Brush[] oColorTab1 = { new VO.Brush(new __Usual(new VO.Color(7))), new VO.Brush(new __Usual(new VO.Color(255, 0, 0))) };

            // The incoming position is raised by one before opening, e.g. 2 opens the column at
            // position 3. The new value is written back into args[0] at the end, so a caller
            // passing an array can chain calls.
            pporcis = pporcis + 1;

            ObvaRo.RT.Functions.IVarPut(oColumn, "caption", pCaption);

            // With no type given, the column defaults to character type "C".
            if (__Usual.__InexactEquals(pTyp, __Usual._NIL))
            {
                ObvaRo.RT.Functions.IVarPut(oColumn, "ValType", "C");
            }
            else
            {
                ObvaRo.RT.Functions.IVarPut(oColumn, "ValType", pTyp);
            }

            ObvaRo.RT.Functions.IVarPut(oColumn, "Width", pdlzka);
            ObvaRo.RT.Functions.IVarPut(oColumn, "Background", new __Usual(oColorTab1[0]));

            // Both colour conditions are added to the column's ColorCondition collection, pColor1
            // before pColor2.
            ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(oColumn, "ColorCondition"), "Add", new __Usual[] { pColor1 });
            ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(oColumn, "ColorCondition"), "Add", new __Usual[] { pColor2 });

            // oFont is the font created in ZadefinujbBrowser1, so that method has to have run
            // before this one.
            ObvaRo.RT.Functions.IVarPut(oColumn, "Font", new __Usual(oFont));

            oDCbBrowser1.AddColumn(oColumn);

            oDCbBrowser1.OpenColumn(pColumn, pporcis);

            if (args != null && args.Length >= 1)
            {
                args[0] = pporcis;
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
        public override __Usual PostInit(params __Usual[] args)
        {
            __Usual uExtra = GetArg(args, 1);

            this.Origin = new __Usual(new VO.Point(200, 200));
            this.Caption = "Prílohy";
            // The second PostInit argument is kept as the owner window; the first one is not used
            // here.
            ownerWindow = __Usual.ToObject(uExtra);

            // Describes two character fields of width 100: subor_fs and then cesta_fs, in the same
            // name/path order as the entries of auDataPrilohy.
            auStruct1 = new __Array(new __Usual[] {
                new __Array(new __Usual[] { "subor_fs", "C", 100, 0 }),
                new __Array(new __Usual[] { "cesta_fs", "C", 100, 0 }) });

            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "plist", "symname", "dlzka", "caption", "Right" })]
        public virtual __Usual PridajColumn(params __Usual[] args)
        {
            __Usual plist = GetArg(args, 0);
            __Usual symname = GetArg(args, 1);
            __Usual dlzka = GetArg(args, 2);
            __Usual caption = GetArg(args, 3);
            __Usual right = GetArg(args, 4);
            VO.ListViewColumn pColumn;

            // Alignment defaults to left. When right is true, alignment 1 is set, and the resolved
            // flag is written back into args[4].
            if (__Usual.__InexactEquals(right, __Usual._NIL))
            {
                right = false;
            }

            pColumn = new VO.ListViewColumn();
            pColumn.NameSym = symname;
            pColumn.Width = dlzka;
            pColumn.Caption = caption;
            if ((bool)right)
            {
                pColumn.Alignment = 1;
            }

            // The column is passed to the list object by sending addColumn, so plist can be any
            // object that answers that message.
            ObvaRo.RT.Functions.__InternalSend(plist, "addColumn", new __Usual[] { new __Usual(pColumn) });

            if (args != null && args.Length >= 5)
            {
                args[4] = right;
            }
            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pPocc" })]
        public virtual __Usual ZadefinujbBrowser1(params __Usual[] args)
        {
            __Usual pPocc = GetArg(args, 0);
            bTools.bServer.bArrayServer oServer;
            bTools.bBrowser.bDataColumn pColumn;
            int nPom;

            VO.Brush[] oColorTab1 = { new VO.Brush(new __Usual(new VO.Color(7))), new VO.Brush(new __Usual(new VO.Color(255, 0, 0))) };

            oFont = new VO.Font(__Usual._NIL, 8, "Microsoft Sans Serif");

            // The server reads auDataPrilohy through the auStruct1 field layout, so PostInit must
            // have built auStruct1 first.
            oServer = new bTools.bServer.bArrayServer(auStruct1, Global.Functions.auDataPrilohy, 2);
            oDCbBrowser1.Use(new __Usual(oServer), new __Array(new __Usual[0]));

            pColumn = new bTools.bBrowser.bDataColumn(new __Usual(oDCbBrowser1), new __Usual(oServer), ControlSymbols._subor_fs, ControlSymbols._field);
            pColumn.Caption = "Príloha";
            pColumn.ValType = "M";
            pColumn.Width = 300;
            pColumn.Background = oColorTab1[0];
            pColumn.Font = oFont;
            oDCbBrowser1.AddColumn(pColumn);
            // The name and path columns are opened at positions 1 and 2, which CellDoubleClick
            // reads with GetColumn(1) and GetColumn(2).
            oDCbBrowser1.OpenColumn(new __Usual(pColumn), 1);

            pColumn = new bTools.bBrowser.bDataColumn(new __Usual(oDCbBrowser1), new __Usual(oServer), ControlSymbols._cesta_fs, ControlSymbols._field);
            pColumn.Caption = "Cesta";
            pColumn.ValType = "M";
            pColumn.Width = 300;
            pColumn.Background = oColorTab1[0];
            pColumn.Font = oFont;
            oDCbBrowser1.AddColumn(pColumn);
            oDCbBrowser1.OpenColumn(new __Usual(pColumn), 2);

            oDCbBrowser1.SelectedBackground = new VO.Brush(new __Usual(new VO.Color(1)));
            oDCbBrowser1.SelectedForeground = new VO.Color(7);
            oDCbBrowser1.RowHeight = 28;
            oDCbBrowser1.EnableRowResize(true);
            oDCbBrowser1.EnableSelector(true);
            oDCbBrowser1.CaptionHeight = 22;

            // Layout changes made above take effect only after Recalculate and Refresh.
            oDCbBrowser1.Recalculate();
            oDCbBrowser1.Refresh();

            // When pPocc is given, the grid moves from the top row by row. It stops at the first
            // entry whose file name equals pPocc, or when no row is selected any more.
            if (__Usual.__InexactNotEquals(pPocc, __Usual._NIL))
            {
                oDCbBrowser1.GoTop();
                while (true)
                {
                    nPom = (int)oDCbBrowser1.SelectionFirstRow();
                    if (nPom == 0)
                    {
                        break;
                    }
                    if (__Usual.__InexactEquals(pPocc, ((__Array)Global.Functions.auDataPrilohy[nPom - 1])[0]))
                    {
                        break;
                    }
                    oDCbBrowser1.Skip();
                }
            }

            return __Usual._NIL;
        }
    }
}
