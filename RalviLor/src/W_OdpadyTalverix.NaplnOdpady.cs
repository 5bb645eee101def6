/*
 * Code-behind for a window that edits one waste fee record and the list of people attached to it.
 * PostInit builds the people list columns and then picks a mode. If a fourth argument is given,
 * that argument becomes oAktBrowser, and the window opens as an edit form: NaplnOdpady copies the
 * browser server's current record into the controls, and NaplnZoznam fills the people list by the
 * record's tmst. OK saves through UpdOdpady, and Opustiť leaves after asking about unsaved
 * changes. Both then reopen the fee window at the record number read on entry. HideShow or
 * HideShow2024 switch labels and fields by the first letter of druh.
 */
using ObvaRo;
using VO;
using Rt = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class W_OdpadyTalverix : DataWindow
{
    public virtual __Usual EnableOdpady(params __Usual[] x)
    {
        oDCulica.ReadOnly = false;
        oDCuhrpok.ReadOnly = false;
        oDCzvyspok.ReadOnly = false;
        oDCpokuty.ReadOnly = false;
        oDCrodcis1.ReadOnly = false;
        oDCpocet.ReadOnly = false;
        oDClozkokap.ReadOnly = false;
        oDCmnozstvo.ReadOnly = false;
        oDCstolicky.ReadOnly = false;
        oDCod1.ReadOnly = false;
        oDCdo1.ReadOnly = false;
        oDCDATVYST.ReadOnly = false;
        oDCPOZN.ReadOnly = false;
        oDCtyp_odpad.Enable();
        oDCdruhnadoby.ReadOnly = false;
        oDCkorekcia.Enable();
        if (oDCkorekcia.Value)
        {
            oDCP_DAN.ReadOnly = false;
        }
        oDCpriezv1.ReadOnly = false;
        oDCmeno1.ReadOnly = false;
        oDCdatnar1.ReadOnly = false;
        oDCrc.ReadOnly = false;
        oDCulica1.ReadOnly = false;
        oDCdatumod1.ReadOnly = false;
        oDCdatumdo1.ReadOnly = false;
        oDCzapocitaj.ReadOnly = false;
        oDCpoznamka.ReadOnly = false;
        oDCsupcis.ReadOnly = false;
        oDCcbytu.ReadOnly = false;
        oDCpoceta.ReadOnly = false;
        oDCpocetb.ReadOnly = false;
        oDCdatstorno.ReadOnly = false;
        oDCulava.ReadOnly = false;
        return __Usual._NIL;
    }

    public virtual __Usual HideShow(params __Usual[] x)
    {
        // Pre-2024 layout: a druh starting with "b" shows the pokuty field and the txtpocvyvozov
        // label in place of txtpocet. Any other first letter does the reverse.
        if (Core.Left((string)oDCdruh.Value, 1) == "b")
        {
            oDCtxtpocvyvozov.Show();
            oDCpokuty.Show();
            oDCtxtpocet.Hide();
        }
        else
        {
            oDCtxtpocet.Show();
            oDCtxtpocvyvozov.Hide();
            oDCpokuty.Hide();
        }
        return __Usual._NIL;
    }

    public virtual __Usual HideShow2024(params __Usual[] x)
    {
        // Returns before any cast, so a NIL druh leaves the current layout unchanged.
        if (Rt.IsNil(oDCdruh.Value))
        {
            return __Usual._NIL;
        }
        // From 2024 the test letter is "a". For example, druh "a1" shows pocet and the
        // per-person-per-day rate label, while "b1" hides pocet, shows pokuty and labels the rate
        // per litre.
        if (Core.Left((string)oDCdruh.Value, 1) == "a")
        {
            oDCtxtpocet.Show();
            oDCtxtpocvyvozov.Hide();
            oDCpocet.Show();
            oDCpokuty.Hide();
            oDCtxtSadzbaLiter.CurrentText = "sadzba za osobu/deň";
        }
        else
        {
            oDCtxtpocvyvozov.Show();
            oDCtxtpocet.Hide();
            oDCpocet.Hide();
            oDCpokuty.Show();
            oDCtxtSadzbaLiter.CurrentText = "sadzba za liter";
        }
        return __Usual._NIL;
    }

    public virtual __Usual NaplnOdpady(params __Usual[] x)
    {
        // The server argument is optional. Without it the record comes from the server behind
        // oAktBrowser, so oAktBrowser must already be set, as PostInit does before calling this.
        __Usual pServer = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
        if (Rt.IsNil(pServer))
        {
            pServer = Rt.IVarGet(oAktBrowser, "server");
        }
        // Each field is read by name from the server's current record. Text fields are trimmed
        // with AllTrim and the others are assigned as they are.
        object source = __Usual.ToObject(pServer);
        oDCtmst.Value = Rt.IVarGet(source, "tmst");
        oDCRODCIS.Value = Rt.IVarGet(source, "rodcis");
        oDCPRIEZVISKO.Value = Core.AllTrim((string)Rt.IVarGet(source, "PRIEZVISKO"));
        oDCKS.Value = Core.AllTrim((string)Rt.IVarGet(source, "ks"));
        // prav and korekcia become logic values by comparing the field inexactly with the text
        // ".T.".
        oDCPrav.Value = __Usual.__InexactEquals(Rt.IVarGet(source, "prav"), ".T.");

        oDCrodcis1.Value = Rt.IVarGet(source, "rodcis1");
        oDCulica.Value = Core.AllTrim((string)Rt.IVarGet(source, "ulica"));
        oDCpocet.Value = Rt.IVarGet(source, "pocet");
        oDCtyp_odpad.Value = Core.AllTrim((string)Rt.IVarGet(source, "typ_odpad"));
        oDCdruh.Value = Core.AllTrim((string)Rt.IVarGet(source, "druh"));
        oDCsadzba.Value = Rt.IVarGet(source, "sadzba");
        oDCP_DAN.Value = Rt.IVarGet(source, "p_dan");
        oDCuhrp_dan.Value = Rt.IVarGet(source, "uhrp_dan");
        oDCzvysp_dan.Value = Rt.IVarGet(source, "zvysp_dan");
        oDCuhrpok.Value = Rt.IVarGet(source, "uhrpok");
        oDCzvyspok.Value = Rt.IVarGet(source, "zvyspok");
        oDCspolu.Value = Rt.IVarGet(source, "spolu");
        oDCPOZN.Value = Core.AllTrim((string)Rt.IVarGet(source, "pozn"));
        oDCDATVYST.Value = Rt.IVarGet(source, "datvyst");
        oDClozkokap.Value = Rt.IVarGet(source, "lozkokap");
        oDCmnozstvo.Value = Rt.IVarGet(source, "mnozstvo");
        oDCstolicky.Value = Rt.IVarGet(source, "stolicky");
        oDCod1.Value = Rt.IVarGet(source, "od1");
        oDCdo1.Value = Rt.IVarGet(source, "do1");
        oDCulava.Value = Rt.IVarGet(source, "ulava");
        oDCdatstorno.Value = Rt.IVarGet(source, "datstorno");
        oDCpokuty.Value = Rt.IVarGet(source, "pokuty");
        oDCpovpopl.Value = Rt.IVarGet(source, "povpopl");
        oDCsadzba1.Value = Rt.IVarGet(source, "sadzba1");
        oDCpoceta.Value = Rt.IVarGet(source, "poceta");
        oDCpocetb.Value = Rt.IVarGet(source, "pocetb");
        oDCdruhnadoby.Value = Core.AllTrim((string)Rt.IVarGet(source, "druhnadoby"));
        oDCkorekcia.Value = __Usual.__InexactEquals(Rt.IVarGet(source, "korekcia"), ".T.");
        oDCpoplnadoba.Value = Rt.IVarGet(source, "poplnadoba");
        oDCpopluloz.Value = Rt.IVarGet(source, "popluloz");
        oDCpoplatok.Value = Rt.IVarGet(source, "poplatok");
        oDCsupcis.Value = Core.AllTrim((string)Rt.IVarGet(source, "supcis"));
        oDCcbytu.Value = Core.AllTrim((string)Rt.IVarGet(source, "cbytu"));

        return __Usual._NIL;
    }

    public virtual __Usual NaplnZoznam(params __Usual[] x)
    {
        __Usual ptmst = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
        // The list view is refilled by the shared routine for the given tmst, which links the
        // people to the fee record.
        RalviLor.Functions.NaplnZoznam(ptmst, oDCZoznamView);
        // Always returns true, whatever the shared routine did.
        return true;
    }

    public override __Usual OK(params __Usual[] x)
    {
        __Usual nRecnoPoplatokObcan;
        // The record number is read before saving and closing, so the fee window can be reopened
        // on the same record afterwards.
        nRecnoPoplatokObcan = Rt.IVarGet(__Usual.ToObject(Rt.IVarGet(oAktBrowser, "server")), "RECNO");

        // The info window shows the server name while UpdOdpady writes, and it is hidden once the
        // write returns.
        Rt.Send(Global.Functions.oHodinyOkno, "Info", "OK", Rt.IVarGet(__Usual.ToObject(Rt.IVarGet(oAktBrowser, "server")), "Name"));
        UpdOdpady();
        Rt.Send(Global.Functions.oHodinyOkno, "hide");
        // Clearing the change flag marks the saved window as unchanged before it ends.
        BolaZmena = false;
        EndWindow();
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(nRecnoPoplatokObcan, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, oAktBrowser);
        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] x)
    {
        __Usual nRecnoPoplatokObcan;
        nRecnoPoplatokObcan = Rt.IVarGet(__Usual.ToObject(Rt.IVarGet(oAktBrowser, "server")), "RECNO");
        // Unsaved changes need a Yes to leave. Yes rolls the owner back before closing, and No
        // returns at once, keeping the window open and the fee window not reopened.
        if (BolaZmena)
        {
            TextBox oBox = new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oBox.Type = TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK;
            if (oBox.Show() == VO.TextBox.BOXREPLYYES)
            {
                Rt.Send(Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow(true);
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(nRecnoPoplatokObcan, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, oAktBrowser);
        return __Usual._NIL;
    }

    public override __Usual PostInit(params __Usual[] x)
    {
        // The fourth argument decides the mode: NIL gives the browse style with the update menu,
        // and anything else is the browser for edit mode.
        __Usual uExtra = x != null && x.Length >= 4 ? x[3] : __Usual._NIL;
        PridajColumn(oDCZoznamView, FormSymbols._rc, 8, "RČ");
        PridajColumn(oDCZoznamView, FormSymbols._priezv, 13, "Priezvisko");
        PridajColumn(oDCZoznamView, FormSymbols._meno, 8, "Meno");
        PridajColumn(oDCZoznamView, FormSymbols._datnar, 8, "Dát. nar.");

        PridajColumn(oDCZoznamView, FormSymbols._ulica, 20, "Ulica");
        PridajColumn(oDCZoznamView, FormSymbols._datumod1, 8, "Dátum od");
        PridajColumn(oDCZoznamView, FormSymbols._datumdo1, 8, "Dátum do");
        PridajColumn(oDCZoznamView, FormSymbols._zapocitaj, 4, "Zap.");
        PridajColumn(oDCZoznamView, FormSymbols._poznamka, 40, "Poznámka");
        // The id column has zero width and no title, so it sits in the view without visible space.
        PridajColumn(oDCZoznamView, FormSymbols._idzoznam, 0, "");
        oDCZoznamView.TextBackgroundColor = new Color(235, 234, 203);
        oDCZoznamView.BackgroundColor = new Color(235, 234, 203);
        if (Rt.IsNil(uExtra))
        {
            Rt.Send(Browser, "SetStandardStyle", 0);
            Menu = new Z_UPDATEMENU();
        }
        else
        {
            Background = new Brush(new Color(190, 190, 190));
            // The browser must be stored before NaplnOdpady and NaplnZoznam, because both read its
            // server.
            oAktBrowser = __Usual.ToObject(uExtra);
            ViewAs(FormSymbols._formview);
            Menu = new PaymentMenu();
            Caption = "[Odpady-oprava]";
            NaplnOdpady();
            oCCbtnKoef.Hide();
            // In edit mode poplatok becomes editable only when the loaded record has korekcia set.
            if (oDCkorekcia.Value)
            {
                oDCpoplatok.ReadOnly = false;
            }

            oDCFixedTextpriezv.Show();
            oDCFixedTextmeno.Show();
            oDCFixedTextdatnar.Show();
            oDCtxtRC.Show();
            oDCtxtPoznamka.Show();
            oDCpriezv1.Show();
            // The person entry fields start empty so a new person can be typed in. zapocitaj
            // defaults to "A".
            oDCpriezv1.Value = "";
            oDCmeno1.Show();
            oDCmeno1.Value = "";
            oDCdatnar1.Show();
            oDCdatnar1.Value = "";
            oDCulica1.Show();
            oDCulica1.Value = "";
            oDCrc.Show();
            oDCrc.Value = "";
            oDCFixedTextDatumOd1.Show();
            oDCFixedTextDatumDo1.Show();
            oDCFixedTextZap1.Show();
            oDCdatumod1.Show();
            oDCdatumod1.Value = "";
            oDCdatumdo1.Show();
            oDCdatumdo1.Value = "";
            oDCzapocitaj.Show();
            oDCzapocitaj.Value = "A";
            oDCpoznamka.Show();
            oDCpoznamka.Value = "";
            oCCbtnPridat.Show();
            oCCbtnUpravit.Show();
            oCCbtnVymazat.Show();
            oCCbtnNuluj.Show();
            // The list is filled with the tmst of the record just loaded.
            NaplnZoznam(Rt.Send(Rt.IVarGet(oAktBrowser, "server"), "FIELDGET", FormSymbols._tmst));
        }

        // This runs in both modes, so the labels always match the fee type, even in the browse
        // branch where nothing was loaded; from 2024 in the layout of that year.
        if (Rt.Val(Global.Functions.G_ROK) < 2024) HideShow(); else HideShow2024();
        return __Usual._NIL;
    }
}
