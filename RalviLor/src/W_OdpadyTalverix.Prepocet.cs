/*
 * Calculates the waste fee for the record shown in this window and handles the new-record and
 * delete actions. PrepocetDane finds the selected waste type in G_A_POPIS and writes its code from
 * G_A_DRUH. By G_ROK it then calls PrepocetDanePrav or PrepocetDaneFyz for years before 2024, and
 * PrepocetDanePravFyz from 2024 on. Each calculation reads the current control values and derives
 * the fee, the relief, the difference to what is already paid, and the total. The results are
 * written back to the controls unless a first argument is passed. The global G_A_ arrays are
 * indexed in parallel by the 1-based AScan position minus one.
 */
using ObvaRo;
using VO;
using static ObvaRo.RT.Functions;
using static Global.Functions;
using static UtilityFunctions.Functions;

public partial class W_OdpadyTalverix : DataWindow
{
    public virtual __Usual PrepocetDane(params __Usual[] args)
    {
        // Any non-NIL first argument turns on calculate-only mode and is passed on unchanged to
        // the chosen calculation, which then returns the amount without touching the controls.
        __Usual bezZapisu = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        __Float ret;
        uint p_poz = 0;

        // AScan gives a 1-based position, or 0 when the type is not in G_A_POPIS; the callees
        // subtract one to index G_A_PARAM1, G_A_PARAM2, G_A_ZAKL and G_A_PODN.
        p_poz = AScan(G_A_POPIS, oDCtyp_odpad.Value);

        // Returning -1 here, before any control is written, keeps the callees from ever receiving
        // position 0, which would index element -1.
        if (Empty(oDCtyp_odpad.Value) || p_poz == 0)
        {
            OZT(oDCtyp_odpad.Value, "Nenašiel sa v KOEF");
            return -1;
        }

        // The code is padded to two characters. Its first letter picks the pre-2024 branch ("b"
        // goes to PrepocetDanePrav). The whole code ("a0", "a1", "b0", "b1", "b2") picks the
        // formula from 2024 on.
        oDCdruh.Value = leftJustify(G_A_DRUH[(int)p_poz - 1], 2);

        //////Za rok 2023, tlac faktur a inkaso
        if (Val(G_ROK) < 2024)
        {
            // The field layout is switched together with the formula, so the pre-2024 calculations
            // run with the HideShow layout and the 2024 one with HideShow2024.
            HideShow();
            if (ObvaRo.Core.Functions.Left((string)oDCdruh.Value, 1) == "b")  //právnici
            {
                ret = (__Float)PrepocetDanePrav(bezZapisu, p_poz);
            }
            else
            {
                ret = (__Float)PrepocetDaneFyz(bezZapisu, p_poz);
            }
        }
        //////Za rok 2024, tlac faktur a inkaso
        else
        {
            HideShow2024();
            ret = (__Float)PrepocetDanePravFyz(bezZapisu, p_poz);
        }

        // The result of the chosen calculation is passed through EuroOdsekni once more before it
        // is returned to the caller.
        return EuroOdsekni(ret);
    }

    public virtual __Usual PrepocetDaneFyz(params __Usual[] args)
    {
        __Usual bezZapisu = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        __Usual p_poz = args != null && args.Length >= 2 ? args[1] : __Usual._NIL;
        __Usual param1 = 0;
        __Usual sadzba = oDCsadzba.Value;
        __Usual pocet = oDCpocet.Value;
        __Usual povinpl = oDCpovpopl.Value;
        __Usual ulava = oDCulava.Value;
        __Usual zvysp_dan = oDCzvysp_dan.Value;
        __Usual uhrp_dan = oDCuhrp_dan.Value;
        __Usual spolu = oDCspolu.Value;
        __Usual poplatok = oDCpoplatok.Value;
        __Usual pokuty = oDCpokuty.Value;
        int pOdDo;
        __Usual p_dan = 0;

        if (Empty(oDCdo1.Value) || Empty(oDCod1.Value))
        {
            OZT("Chyba", "Nevyplnené obdobie OD - DO");
            pOdDo = 0;
        }
        else
        {
            // The period counts both end days: od 1 Jan and do 31 Jan gives 30 + 1 = 31 days. A
            // missing date leaves 0 days, so the computed fee becomes 0.
            pOdDo = (int)(oDCdo1.Value - oDCod1.Value + 1);
        }

        // The per-day rate is taken from G_A_PARAM1 for the selected type.
        param1 = G_A_PARAM1[(int)p_poz - 1];               // sadzba fyzickej osoby
        // Only when focus is in the typ_odpad field is the count reset to the type's default from
        // G_A_ZAKL; otherwise the count typed in oDCpocet is kept.
        if (ObvaRo.Core.Functions.Lower(pFokusMenoDBFPrem) == "typ_odpad")
        {
            pocet = G_A_ZAKL[(int)p_poz - 1];        // default pocet bracov
        }

        // With korekcia checked, the fee field becomes editable and its typed value is used as is,
        // and sadzba keeps the control value. Otherwise the field is locked and the fee is
        // recomputed.
        if ((bool)oDCkorekcia.Value)
        {
            oDCpoplatok.ReadOnly = false;
            poplatok = oDCpoplatok.Value;
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            sadzba = param1;
            if (ObvaRo.Core.Functions.Left((string)oDCdruh.Value, 1) == "a")
            {
                // The per-person amount for the period is passed through EuroOdsekni before it is
                // multiplied by the count. For example, rate 0.05 × 366 days = 18.30, and × 3
                // persons = 54.90.
                poplatok = pocet * EuroOdsekni(sadzba * pOdDo);
            }
            else
            {
                OZT(ObvaRo.Core.Functions.Left((string)oDCdruh.Value, 1) + "/" + G_A_POPIS[(int)p_poz - 1], "Neexistuje v KOEF");
                // A code not starting with "a" has no formula here, so NIL is returned and no
                // control is written.
                return __Usual._NIL;
            }
        }
        poplatok = EuroOdsekni(poplatok);

        // The tax is the fee minus the relief. zvysp_dan is what remains after subtracting the
        // already paid uhrp_dan, and spolu equals that remainder.
        p_dan = EuroOdsekni(poplatok - ulava);

        zvysp_dan = p_dan - uhrp_dan;

        spolu = zvysp_dan;

        spolu = EuroOdsekni(spolu);

        // Controls are overwritten only in write mode, and the caller then gets the value just
        // stored in oDCP_DAN.
        if (IsNil(bezZapisu))
        {
            oDCsadzba.Value        = sadzba;
            oDCpocet.Value         = pocet;
            oDCpoplatok.Value      = poplatok;
            oDCpovpopl.Value       = povinpl;
            oDCulava.Value         = ulava;
            oDCzvysp_dan.Value     = EuroOdsekni(zvysp_dan);
            oDCpokuty.Value        = pokuty;
            oDCuhrp_dan.Value      = uhrp_dan;
            oDCspolu.Value         = spolu;
            oDCP_DAN.Value         = EuroOdsekni(p_dan);
            return oDCP_DAN.Value;
        }
        else
        {
            return EuroOdsekni(p_dan);
        }
    }

    public virtual __Usual PrepocetDanePrav(params __Usual[] args)
    {
        __Usual bezZapisu = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        __Usual p_poz = args != null && args.Length >= 2 ? args[1] : __Usual._NIL;
        __Usual param1 = 0;
        __Usual pocetb = 0;
        __Usual mnozstvo = oDCmnozstvo.Value;
        __Usual povinpl = oDCpovpopl.Value;
        __Usual ulava = oDCulava.Value;
        __Usual zvysp_dan = oDCzvysp_dan.Value;
        __Usual zvyspok = oDCzvyspok.Value;
        __Usual pokuty = oDCpokuty.Value;
        __Usual uhrpok = oDCuhrpok.Value;
        __Usual uhrp_dan = oDCuhrp_dan.Value;
        __Usual spolu = oDCspolu.Value;
        __Usual nadoba = oDCpoplnadoba.Value;
        __Usual popluloz = oDCpopluloz.Value;
        __Usual poplatok = oDCpoplatok.Value;
        __Usual stolicky = oDCstolicky.Value;
        __Usual loz_kap = oDClozkokap.Value;
        __Usual p_dan = 0;
        __Usual povin_pl = oDCpokuty.Value;
        __Usual pocet = 0;

        // P_TYP is updated only when it differs from the selected type, so it always ends up equal
        // to the current type.
        if ((__Usual)P_TYP == oDCtyp_odpad.Value)
        {
        }
        else
        {
            P_TYP = (string)oDCtyp_odpad.Value;
        }

        param1 = G_A_PARAM1[(int)p_poz - 1];
        // A chair count of 0 is treated as 1, so the products below are not zeroed by an empty
        // field.
        if (__Usual.__InexactEquals(stolicky, 0))
        {
            stolicky = 1;  // default 1 stolička
        }

        // A positive container count typed by the user wins; otherwise the type's default from
        // G_A_PODN is used.
        if (oDCpocetb.Value > 0)
        {
            pocetb = oDCpocetb.Value;
        }
        else
        {
            pocetb = G_A_PODN[(int)p_poz - 1];
        }
        // The value of the oDCpokuty control serves as the povin_pl factor; when it is 0, G_A_ZAKL
        // for the type is used instead.
        povin_pl = oDCpokuty.Value;
        if (__Usual.__InexactEquals(povin_pl, 0))
        {
            povin_pl = G_A_ZAKL[(int)p_poz - 1];
        }
        else
        {
            povin_pl = oDCpokuty.Value;
        }

        // In correction mode three fields become editable. Only poplatok is re-read here; nadoba
        // and popluloz keep the control values read at the start.
        if ((bool)oDCkorekcia.Value)
        {
            oDCpoplatok.ReadOnly = false;
            oDCpoplnadoba.ReadOnly = false;
            oDCpopluloz.ReadOnly = false;

            poplatok = oDCpoplatok.Value;
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            // Fee = factor × rate × containers × chairs. For example, 2 × 1.50 × 3 × 1 = 9.00.
            poplatok = povin_pl * param1 * pocetb * stolicky;
            popluloz = stolicky * mnozstvo;
            nadoba = stolicky * loz_kap;
        }

        poplatok = EuroOdsekni(poplatok);

        // A relief whose absolute value exceeds the fee is rejected with a message and set to 0,
        // so it cannot turn the tax negative.
        if (__Usual.__InexactNotEquals(ulava, 0))
        {
            if (Abs(ulava) > Abs(poplatok))
            {
                OZT("Chyba", "Zadaná úľava nesmie byť väčšia ako vyrubený poplatok");
                ulava = 0;
            }
        }

        // The tax adds the container and storage amounts to the fee before subtracting the relief.
        p_dan = EuroOdsekni(poplatok + nadoba + popluloz - ulava);

        zvysp_dan = p_dan - uhrp_dan;
        // zvyspok is forced to 0, so spolu equals zvysp_dan, and the 0 is written back to
        // oDCzvyspok.
        zvyspok = 0;
        spolu = zvysp_dan + zvyspok;

        spolu = EuroOdsekni(spolu);

        if (IsNil(bezZapisu))
        {
            oDCsadzba.Value        = param1;
            // pocet is never set in this method, so write mode always clears the oDCpocet control
            // to 0.
            oDCpocet.Value         = pocet;
            oDCpokuty.Value        = povin_pl;
            oDCpoplatok.Value      = poplatok;
            oDCpoplnadoba.Value    = nadoba;
            oDCpopluloz.Value      = popluloz;
            oDCstolicky.Value      = stolicky;
            oDClozkokap.Value      = loz_kap;

            oDCmnozstvo.Value      = mnozstvo;
            oDCpocetb.Value        = pocetb;
            oDCpovpopl.Value       = povinpl;
            oDCulava.Value         = ulava;
            oDCzvysp_dan.Value     = EuroOdsekni(zvysp_dan);
            oDCzvyspok.Value       = zvyspok;
            oDCuhrpok.Value        = uhrpok;
            oDCuhrp_dan.Value      = uhrp_dan;
            oDCspolu.Value         = spolu;
            oDCP_DAN.Value         = EuroOdsekni(p_dan);

            return oDCP_DAN.Value;
        }
        else
        {
            return EuroOdsekni(p_dan);
        }
    }

    public virtual __Usual PrepocetDanePravFyz(params __Usual[] args)
    {
        __Usual bezZapisu = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        __Usual p_poz = args != null && args.Length >= 2 ? args[1] : __Usual._NIL;
        __Usual sadzba = oDCsadzba.Value;
        __Usual pocet = oDCpocet.Value;
        __Usual povinpl = oDCpovpopl.Value;
        __Usual ulava = oDCulava.Value;
        __Usual zvysp_dan = oDCzvysp_dan.Value;
        __Usual uhrp_dan = oDCuhrp_dan.Value;
        __Usual spolu = oDCspolu.Value;
        __Usual poplatok = oDCpoplatok.Value;
        int pocet_dni;
        __Usual p_dan = 0;
        __Usual popluloz = oDCpopluloz.Value;
        int pocezt1, pocezt, EK;
        __Float param2;
        __Usual pocetb = 0;
        int pokuty;
        __Usual uhrpok = 0;
        __Usual stolicky = oDCstolicky.Value;
        __Usual sadzba1 = 0;

        if (Empty(oDCdo1.Value) || Empty(oDCod1.Value))
        {
            OZT("Chyba", "Nevyplnené obdobie OD - DO");
            pocet_dni = 0;
        }
        else
        {
            // Days are counted inclusively here too; a missing date gives 0 days.
            pocet_dni = (int)(oDCdo1.Value - oDCod1.Value + 1);
        }

        // param2 is the rate applied to the quantity pocezt1 in the storage amount.
        param2 = (__Float)G_A_PARAM2[(int)p_poz - 1];              // sadzba
        if (oDCpocetb.Value > 0)
        {
            pocetb = oDCpocetb.Value;  // počet nádob
        }
        else
        {
            pocetb = G_A_PODN[(int)p_poz - 1];       // počet nádob
        }
        // The int cast drops any fraction. A value of 0 falls back to G_A_ZAKL, and that fallback
        // is what is written back to oDCpokuty.
        pokuty = (int)oDCpokuty.Value;
        if (pokuty == 0)
        {
            pokuty = (int)G_A_ZAKL[(int)p_poz - 1];
        }
        else
        {
            pokuty = (int)oDCpokuty.Value;
        }

        // A non-zero value in oDCzvyspok overrides oDCpoceta as the quantity. For example, EK = 5
        // and poceta = 8 gives pocezt1 = 5.
        EK = (int)oDCzvyspok.Value;
        pocezt = (int)oDCpoceta.Value;
        if (EK != 0)
        {
            pocezt1 = EK;
        }
        else
        {
            pocezt1 = pocezt;
        }

        if (__Usual.__InexactEquals(stolicky, 0))
        {
            stolicky = 1;  // default 1 stolička
        }
        if ((bool)oDCkorekcia.Value)
        {
            oDCpoplatok.ReadOnly = false;
            poplatok = oDCpoplatok.Value;
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            // Here the full two-character code chooses the formula, not just its first letter.
            if (__Usual.__InexactEquals(oDCdruh.Value, "a0") || __Usual.__InexactEquals(oDCdruh.Value, "a1"))
            {
                sadzba = G_A_PARAM1[(int)p_poz - 1];
                sadzba1 = 0;
                poplatok = pocet * EuroOdsekni(sadzba * pocet_dni);
            }
            else if (__Usual.__InexactEquals(oDCdruh.Value, "b0") || __Usual.__InexactEquals(oDCdruh.Value, "b1"))
            {
                sadzba1 = G_A_PARAM1[(int)p_poz - 1];
                // For example, rate 2.00 × 2 containers × 1 chair × factor 4 = 16.00.
                poplatok = sadzba1 * pocetb * stolicky * pokuty;
                popluloz = (__Float)pocezt1 * param2;
            }
            else if (__Usual.__InexactEquals(oDCdruh.Value, "b2"))
            {
                sadzba1 = G_A_PARAM1[(int)p_poz - 1];
                sadzba = 0;
                poplatok = sadzba1 * pocetb * stolicky * pokuty;
                popluloz = (__Float)pocezt1 * param2;          // korekcia faktúr od 01.01.
            }
            else
            {
                OZT(ObvaRo.Core.Functions.Left((string)oDCdruh.Value, 1) + "/" + G_A_POPIS[(int)p_poz - 1], "Neexistuje v KOEF");
                return __Usual._NIL;
            }
            // This assignment sets the final storage amount for the non-correction path: 0 for
            // a0/a1, pocezt1 × param2 for the other codes, e.g. 5 × 0.80 = 4.00.
            popluloz = (__Usual.__InexactEquals(oDCdruh.Value, "a0") || __Usual.__InexactEquals(oDCdruh.Value, "a1")) ? (__Float)0 : (__Float)pocezt1 * param2;
        }
        poplatok = EuroOdsekni(poplatok);
        // uhrpok is the fee plus the storage amount. It is stored in oDCpoplnadoba, and the relief
        // is subtracted from it to get the tax.
        uhrpok = EuroOdsekni(poplatok + popluloz);

        p_dan = EuroOdsekni(uhrpok - ulava);

        zvysp_dan = p_dan - uhrp_dan;
        spolu = zvysp_dan;

        spolu = EuroOdsekni(spolu);
        if (IsNil(bezZapisu))
        {
            // a-codes store the daily rate and other codes store sadzba1. In correction mode
            // sadzba1 stays 0, so for b-codes the rate control is cleared.
            if (__Usual.__InexactEquals(oDCdruh.Value, "a0") || __Usual.__InexactEquals(oDCdruh.Value, "a1"))
            {
                oDCsadzba.Value        = sadzba;
            }
            else
            {
                oDCsadzba.Value        = sadzba1;
            }
            oDCsadzba1.Value       = param2;
            oDCpocet.Value         = pocet;
            oDCpokuty.Value        = pokuty;
            // EK and pocezt are written back as the integers read earlier, so any fractional part
            // is lost.
            oDCzvyspok.Value       = EK;
            oDCpoceta.Value        = pocezt;
            oDCpocetb.Value        = pocetb;
            oDCstolicky.Value      = stolicky;
            oDCpoplatok.Value      = poplatok;
            oDCpopluloz.Value      = popluloz;
            oDCpoplnadoba.Value    = uhrpok;

            oDCpovpopl.Value       = povinpl;
            oDCulava.Value         = ulava;
            oDCzvysp_dan.Value     = EuroOdsekni(zvysp_dan);
            oDCuhrp_dan.Value      = uhrp_dan;
            oDCspolu.Value         = spolu;
            oDCP_DAN.Value         = EuroOdsekni(p_dan);
            return oDCP_DAN.Value;
        }
        else
        {
            return EuroOdsekni(p_dan);
        }
    }

    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();

        // Without a rodcis value there is no record to validate, so nothing else runs.
        if (__Usual.__InexactEquals(oDCRODCIS.Value, 0) || __Usual.__InexactEquals(oDCRODCIS.Value, __Usual._NIL))
        {
            return __Usual._NIL;
        }

        // In the edit window, only the fee is recomputed and the window is marked changed; the
        // list is not refilled and the layout is not switched.
        if (__Usual.__InexactEquals(Caption, "[Odpady-oprava]"))
        {
            PrepocetDane();
            BolaZmena = true;

            return __Usual._NIL;
        }

        // Otherwise the list is filled for the current tmst and the layout matching G_ROK is
        // shown.
        NaplnZoznam(oDCtmst.Value);

        if (Val(G_ROK) < 2024) HideShow(); else HideShow2024();

        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string an = "";
        int pocetviet;
        __Usual badr;
        SQLSelect oSelect;

        // The Owner turns the server's SQL string into a where clause. The new record number is
        // the largest rodcis1 matching it plus one.
        badr = Send(Owner, "ZistiWhere", IVarGet(__Usual.ToObject(Server), "SQLString"));
        oSelect = new SQLSelect("select PocetViet=Max(rodcis1) from " + G_FORMAT[0] + (Len(badr) > 0 ? " where " + badr : ""), new __Usual(oSpojenie1));
        oSelect.Execute();
        // If ShowSelError_xide reports a failed select, the method stops before anything is
        // inserted.
        if (!(bool)ShowSelError_xide(false, false, new __Usual(oSelect)))
        {
            return __Usual._NIL;
        }
        else
        {
            pocetviet = (int)(oSelect.FIELDGET(FormSymbols._pocetviet) + 1);
            oSelect.Close();

            Send(new __Usual(oHodinyOkno), "Info", "Odpady", "Nová veta");
            Send(Owner, "ZistiIdentUdaje", IVarGet(__Usual.ToObject(Server), "ks"));
            // The insert returns the new record's key string; an empty string means failure and
            // the transaction is rolled back.
            an = (string)RalviLor.Functions.InsOdpadyObreren(pocetviet);
            if (Len(an) == 0)
            {
                Send(Owner, "Rollback");
                return __Usual._NIL;
            }
            else
            {
                Send(Owner, "Commit");
                // The window is reopened on the new key before Rôzne_Oprava is called.
                SP4_ReOpenPoplatokOkno(__Usual._NIL, an, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));

                Rôzne_Oprava();  // musim za sp4_reopen, ak su otvorene obidve okna, IBA pri nove vete, INAK normal, lebo sa da jeden do neho
                Send(new __Usual(oHodinyOkno), "hide");

                return __Usual._NIL;
            }
        }
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        const int MB_YESNO = 4;
        const int MB_ICONQUESTION = 32;
        const int IDYES = 6;
        // The position, key and tax of the current record are captured before the cursor is moved,
        // so the journal entry below describes the deleted record.
        __Usual recnoSkip = IVarGet(__Usual.ToObject(Server), "RECNO");
        string cmd = "";
        __Usual nRedmorc = IVarGet(__Usual.ToObject(Server), "rodcis");
        __Usual nDan = IVarGet(__Usual.ToObject(Server), "p_dan");
        string s_tmst = "";
        string s_tmst_plus = "";
        TextBox oDlg;
        bool success;
        __Usual reccount = IVarGet(__Usual.ToObject(Server), "reccount");

        oDlg = new TextBox(Owner, "Vymazanie", "Skutočne chceš vymazať?");
        oDlg.Type = MB_YESNO + MB_ICONQUESTION;

        if (__Usual.__InexactNotEquals(oDlg.Show(), IDYES))
        {
            return __Usual._NIL;
        }

        Send(new __Usual(oHodinyOkno), "Info", "odpady", "Vymazanie vety");
        s_tmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");

        // The tmst of the record to show after deletion is found first. For the last record it is
        // "EOF". Otherwise the cursor skips forward, reads the next tmst and skips back; if the
        // skip reaches EOF, s_tmst_plus stays empty.
        if (__Usual.__InexactEquals(recnoSkip, reccount))
        {
            s_tmst_plus = "EOF";
        }
        else
        {
            Send(Server, "skip");

            if (!(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
            {
                s_tmst_plus = (string)IVarGet(__Usual.ToObject(Server), "tmst");
                Send(Server, "skip", -1);
            }
        }

        // Single quotes in tmst are doubled so the value stays inside the SQL string literal.
        cmd = (string)("delete from " + G_FORMAT[0] + " where tmst='" + (s_tmst ?? "").Replace("'", "''") + "'");

        success = (bool)Send(Owner, "StmtExec", cmd);

        if (!success)
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            // Only this local count is decremented, to decide below whether any record remains.
            reccount = reccount - 1;

            // The deletion is journaled with its key, rodcis and tax before the commit, so both
            // are committed together.
            Send(Owner, "P_Zurnal", s_tmst, CCODE, nRedmorc, "V", "M", "odpady", 0, __Usual._NIL, nDan);

            Send(Owner, "Commit");

            // When the last record was deleted, the window is closed with _Návrat(-1). Otherwise
            // it is reopened on the neighbouring tmst found earlier.
            if (__Usual.__InexactEquals(reccount, 0))
            {
                Send(new __Usual(oHodinyOkno), "hide");
                _Návrat(-1);
                return __Usual._NIL;
            }
            else
            {
                Send(new __Usual(oHodinyOkno), "hide");
                SP4_ReOpenPoplatokOkno(__Usual._NIL, s_tmst_plus, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
                return new __Usual(this);
            }
        }
    }
}
