/*
 * Fills a waste-fee data window from a record server, unlocks its edit controls, adjusts which
 * count and rate controls are visible, and closes it either by saving or by leaving. NaplnOdpady
 * copies each field of the browser's server, or of a server passed in, into a matching control,
 * and adds euro amounts when GEuro is set. OK records the current RECNO, calls UpdOdpady between
 * the Info and hide messages sent to oHodinyOkno, clears BolaZmena and closes the window. Opustiť
 * closes without saving, and asks first when BolaZmena is set. Both then reopen the fee window at
 * the stored record number.
 */
#pragma warning disable 1591
using ObvaRo;
using static ObvaRo.RT.Functions;

public partial class W_OdpadyRalbelio : VO.DataWindow
{
    /// <summary>
    /// Passes the timestamp edit and the record list view to RalviLor.Functions.btnVymazat, which
    /// does the actual work.
    /// </summary>
    public virtual __Usual btnVymazat(params __Usual[] args)
    {
        RalviLor.Functions.btnVymazat(new __Usual(TimestampEdit), new __Usual(RecordListView));
        return __Usual._NIL;
    }

    public virtual __Usual EnableOdpady(params __Usual[] args)
    {
        // Clears ReadOnly on the data-entry controls; RateEdit, the paid and increase fields,
        // oDCspolu and the euro fields are left untouched.
        oDCrodcis1.ReadOnly = false;
        oDCpocet.ReadOnly = false;
        BedCapacityEdit.ReadOnly = false;
        QuantityEdit.ReadOnly = false;
        oDCstolicky.ReadOnly = false;
        FromEdit.ReadOnly = false;
        ToEdit.ReadOnly = false;
        IssueDateEdit.ReadOnly = false;
        NoteEdit.ReadOnly = false;
        oDCtyp_odpad.Enable();
        oDCkorekcia.Enable();
        // TaxEdit becomes editable only while the correction check box is on; otherwise it keeps
        // its current read-only state.
        if ((bool)oDCkorekcia.Value)
        {
            TaxEdit.ReadOnly = false;
        }
        FirstNameEdit.ReadOnly = false;
        oDCmeno1.ReadOnly = false;
        oDCdatnar1.ReadOnly = false;
        PersonalNumberEdit.ReadOnly = false;
        oDCulica1.ReadOnly = false;
        oDCdatumod1.ReadOnly = false;
        oDCdatumdo1.ReadOnly = false;
        oDCzapocitaj.ReadOnly = false;
        RemarkEdit.ReadOnly = false;
        oDCsupcis.ReadOnly = false;
        ApartmentEdit.ReadOnly = false;
        oDCpoceta.ReadOnly = false;
        oDCpocetb.ReadOnly = false;
        oDCdatstorno.ReadOnly = false;
        oDCulava.ReadOnly = false;

        oDCpokuty.ReadOnly = false;

        return __Usual._NIL;
    }

    public virtual __Usual HideShow(params __Usual[] args)
    {
        // Without a kind value nothing is shown or hidden, so every control keeps its current
        // visibility.
        if (IsNil(KindEdit.Value))
        {
            return __Usual._NIL;
        }
        // Only the first character decides the layout: a kind beginning with "b" shows
        // ShipmentCountLabel in place of oDCtxtpocet, and any other kind takes the else branch.
        if (ObvaRo.Core.Functions.Left((string)KindEdit.Value, 1u) == "b")
        {
            ShipmentCountLabel.Show();
            oDCtxtpocet.Hide();
        }
        else
        {
            oDCtxtpocet.Show();
            ShipmentCountLabel.Hide();
            // A second rate of zero hides its edit, count and label; any nonzero rate shows all
            // three.
            if (__Usual.__InexactEquals(Rate1Edit.Value, 0))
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

    public virtual __Usual NaplnOdpady(params __Usual[] args)
    {
        // The server argument is optional; when it is absent or NIL, the server of oAktBrowser is
        // used.
        int count = args != null ? args.Length : 0;
        __Usual pserver = count >= 1 ? args[0] : __Usual._NIL;
        try
        {
            if (IsNil(pserver))
            {
                pserver = IVarGet(oAktBrowser, "server");
            }
            object server = __Usual.ToObject(pserver);
            TimestampEdit.Value = IVarGet(server, "tmst");
            oDCRODCIS.Value = IVarGet(server, "rodcis");
            SurnameEdit.Value = IVarGet(server, "priezvisko");
            ConstantSymbolEdit.Value = IVarGet(server, "ks");
            // The check box is set only when the stored field compares inexactly equal to the text
            // ".T."; any other value leaves it false.
            oDCPrav.Value = __Usual.__InexactEquals(IVarGet(server, "prav"), ".T.");
            oDCrodcis1.Value = IVarGet(server, "rodcis1");
            oDCulica.Value = IVarGet(server, "ulica");
            oDCpocet.Value = IVarGet(server, "pocet");
            oDCtyp_odpad.Value = IVarGet(server, "typ_odpad");
            // Keeps the loaded waste type in wasteType as well as in the control.
            wasteType = (string)oDCtyp_odpad.Value;
            KindEdit.Value = IVarGet(server, "druh");
            RateEdit.Value = IVarGet(server, "sadzba");
            TaxEdit.Value = IVarGet(server, "p_dan");
            PaidTaxEdit.Value = IVarGet(server, "uhrp_dan");
            IncreaseTaxEdit.Value = IVarGet(server, "zvysp_dan");
            PaidPenaltyEdit.Value = IVarGet(server, "uhrpok");
            IncreasePenaltyEdit.Value = IVarGet(server, "zvyspok");
            oDCspolu.Value = IVarGet(server, "spolu");
            // Text fields such as the note are trimmed before display.
            NoteEdit.Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(server, "pozn"));
            IssueDateEdit.Value = IVarGet(server, "datvyst");
            BedCapacityEdit.Value = IVarGet(server, "lozkokap");
            QuantityEdit.Value = IVarGet(server, "mnozstvo");
            oDCstolicky.Value = IVarGet(server, "stolicky");
            FromEdit.Value = IVarGet(server, "od1");
            ToEdit.Value = IVarGet(server, "do1");
            oDCulava.Value = IVarGet(server, "ulava");
            oDCdatstorno.Value = IVarGet(server, "datstorno");
            oDCpokuty.Value = IVarGet(server, "pokuty");
            oDCpovpopl.Value = IVarGet(server, "povpopl");
            Rate1Edit.Value = IVarGet(server, "sadzba1");
            oDCpoceta.Value = IVarGet(server, "poceta");
            oDCpocetb.Value = IVarGet(server, "pocetb");
            ContainerTypeEdit.Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(server, "druhnadoby"));
            oDCkorekcia.Value = __Usual.__InexactEquals(IVarGet(server, "korekcia"), ".T.");
            oDCpoplnadoba.Value = IVarGet(server, "poplnadoba");
            oDCpopluloz.Value = IVarGet(server, "popluloz");
            oDCpoplatok.Value = IVarGet(server, "poplatok");
            oDCsupcis.Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(server, "supcis"));
            ApartmentEdit.Value = ObvaRo.Core.Functions.AllTrim((string)IVarGet(server, "cbytu"));
            // Runs after TaxEdit, PaidTaxEdit and oDCspolu are loaded, because each euro value is
            // that control's amount times GEuroKurz, rounded by ZaokrDualSk.
            if (Global.Functions.GEuro)
            {
                TaxEuroEdit.Value = UtilityFunctions.Functions.ZaokrDualSk((__Usual)((__Float)TaxEdit.Value * Global.Functions.GEuroKurz));
                PaidTaxEuroEdit.Value = UtilityFunctions.Functions.ZaokrDualSk((__Usual)((__Float)PaidTaxEdit.Value * Global.Functions.GEuroKurz));
                oDCespolu.Value = UtilityFunctions.Functions.ZaokrDualSk((__Usual)((__Float)oDCspolu.Value * Global.Functions.GEuroKurz));
            }

            return __Usual._NIL;
        }
        finally
        {
            // Writes the resolved server back into args[0], so a caller that passed NIL gets the
            // browser's server in its argument array.
            if (count >= 1)
            {
                args[0] = pserver;
            }
        }
    }

    public virtual __Usual FillRecordList(params __Usual[] args)
    {
        // The timestamp is optional; NIL goes on to NaplnZoznam unchanged, and the method returns
        // true whatever happens there.
        __Usual ptmst = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        RalviLor.Functions.NaplnZoznam(ptmst, new __Usual(RecordListView));
        return true;
    }

    public override __Usual OK(params __Usual[] args)
    {
        // The record number is read before saving and closing, so the reopened fee window can
        // return to the same record.
        __Usual aktrecno = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "RECNO");
        __Usual hodiny = new __Usual(Global.Functions.oHodinyOkno);
        __InternalSend(hodiny, "Info", new __Usual[] { "OK", IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name") });
        UpdOdpady();
        __InternalSend(new __Usual(Global.Functions.oHodinyOkno), "hide", new __Usual[0]);
        // Clearing the change flag marks the window as saved before it is closed.
        BolaZmena = false;
        EndWindow();
        // Only the record number and the browser are passed; the other four parameters are NIL.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(aktrecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] args)
    {
        // Standard Windows message box values: the box type is 4 + 32 = 36, a Yes/No box with a
        // question icon, and a Yes answer returns 6.
        const int MB_YESNO = 4;
        const int MB_ICONQUESTION = 32;
        const int IDYES = 6;

        __Usual aktrecno = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "RECNO");
        // With unsaved changes, any answer but Yes returns and leaves the window open; Yes sends
        // Rollback to Owner before the window closes.
        if (BolaZmena)
        {
            VO.TextBox oMB = new VO.TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oMB.Type = MB_YESNO + MB_ICONQUESTION;
            if (oMB.Show() == IDYES)
            {
                __InternalSend(Owner, "Rollback", new __Usual[0]);
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow(true);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(aktrecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));

        return __Usual._NIL;
    }

    public virtual __Usual PridajColumn(params __Usual[] args)
    {
        const int AlignRight = 1;

        // Arguments in order are the list view, the column symbol, the width, the caption and a
        // right-align flag.
        int count = args != null ? args.Length : 0;
        __Usual plist = count >= 1 ? args[0] : __Usual._NIL;
        __Usual symname = count >= 2 ? args[1] : __Usual._NIL;
        __Usual dlzka = count >= 3 ? args[2] : __Usual._NIL;
        __Usual caption = count >= 4 ? args[3] : __Usual._NIL;
        __Usual right = count >= 5 ? args[4] : __Usual._NIL;
        __Usual result;
        try
        {
            // An omitted flag defaults to false, so the column keeps the control's default
            // alignment.
            if (IsNil(right))
            {
                right = false;
            }
            VO.ListViewColumn oCol = new VO.ListViewColumn();
            oCol.NameSym = symname;
            oCol.Width = dlzka;
            oCol.Caption = caption;
            if ((bool)right)
            {
                // Alignment value 1 is used for right alignment.
                oCol.Alignment = AlignRight;
            }
            // The column is added through a late-bound addColumn message to whatever object was
            // passed as the list.
            __InternalSend(plist, "addColumn", new __Usual[] { new __Usual(oCol) });
            // Returns the window itself.
            result = new __Usual(this);
        }
        finally
        {
            // The defaulted flag is copied back to args[4] only when the caller passed all five
            // arguments.
            if (count >= 5)
            {
                args[4] = right;
            }
        }
        return result;
    }
}
