/*
 * Sets up the waste-fee window and recomputes a fee from the selected waste type and the values
 * typed into its controls. PostInit adds the record-list columns, then either keeps plain browse
 * mode when no fourth argument is given or switches to a correction form bound to the browser
 * passed in uExtra. PrepocetDane finds the type in G_A_POPIS, stores its 1-based position in the
 * shared field P_poz and sets KindEdit from G_A_DRUH. It then hands off to PrepocetDanePrav for
 * kinds starting with "b" and to PrepocetDaneFyz for all others, so both helpers rely on P_poz
 * being set first. Each helper sums container fee, nadoba and uloz minus ulava, subtracts the paid
 * amount, and writes results back to the controls only when called without an argument.
 */
using System;
using System.Runtime.CompilerServices;
using VO;
using ObvaRo;
using static Global.Functions;
using static UtilityFunctions.Functions;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;

public partial class W_OdpadyRalbelio : DataWindow
{
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit([CompilerGenerated] params __Usual[] x)
    {
        // Arguments not passed become NIL, so uExtra is NIL whenever fewer than four arguments
        // arrive, and that choice picks the mode below.
        int n = (x == null ? 0 : x.Length);
        __Usual oWindow = ((n >= 1) ? x[0] : __Usual._NIL);
        __Usual iCtlID = ((n >= 2) ? x[1] : __Usual._NIL);
        __Usual oServer = ((n >= 3) ? x[2] : __Usual._NIL);
        __Usual uExtra = ((n >= 4) ? x[3] : __Usual._NIL);

        // The euro fields start hidden; the recalculation methods fill them only when GEuro is
        // set.
        TaxEuroEdit.Hide();
        oDCtxtep_dan.Hide();
        PaidTaxEuroEdit.Hide();
        oDCespolu.Hide();

        PridajColumn(RecordListView, FormSymbols._rc, 8, "RČ");
        PridajColumn(RecordListView, FormSymbols._priezv, 13, "Priezvisko");
        PridajColumn(RecordListView, FormSymbols._meno, 8, "Meno");
        PridajColumn(RecordListView, FormSymbols._datnar, 8, "Dát. nar.");
        PridajColumn(RecordListView, FormSymbols._ulica, 20, "Ulica");
        PridajColumn(RecordListView, FormSymbols._datumod1, 8, "Dátum od");
        PridajColumn(RecordListView, FormSymbols._datumdo1, 8, "Dátum do");
        PridajColumn(RecordListView, FormSymbols._zapocitaj, 4, "Zap.");
        PridajColumn(RecordListView, FormSymbols._poznamka, 40, "Poznámka");
        // The _idzoznam column is added with width 0 and an empty caption.
        PridajColumn(RecordListView, FormSymbols._idzoznam, 0, "");

        RecordListView.TextBackgroundColor = new Color(235, 234, 203);
        RecordListView.BackgroundColor = new Color(235, 234, 203);

        // With no uExtra the window stays a browser with the standard style and the update menu;
        // the else branch builds the correction form instead.
        if ((uExtra).IsNil)
        {
            Send(Browser, "SetStandardStyle", 0);
            this.Menu = new Z_UPDATEMENU();
        }
        else
        {
            this.Background = new Brush(new Color(190, 190, 190));
            oAktBrowser = __Usual.ToObject(uExtra);
            (this).ViewAs(FormSymbols._formview);
            (this).Menu = new PaymentMenu();
            (this).Caption = "[Odpady-oprava]";
            // NaplnOdpady runs before oDCkorekcia is read on the next lines.
            NaplnOdpady();
            oCCbtnKoef.Hide();
            // When the correction flag is set the fee field is made editable, matching what the
            // recalculation methods do when korekcia is on.
            if ((bool)oDCkorekcia.Value)
            {
                oDCpoplatok.ReadOnly = false;
            }

            oDCFixedTextpriezv.Show();
            oDCFixedTextmeno.Show();
            oDCFixedTextdatnar.Show();
            oDCtxtRC.Show();
            oDCtxtPoznamka.Show();
            FirstNameEdit.Show();
            FirstNameEdit.Value = "";
            oDCmeno1.Show();
            oDCmeno1.Value = "";
            oDCdatnar1.Show();
            oDCdatnar1.Value = "";
            oDCulica1.Show();
            oDCulica1.Value = "";
            PersonalNumberEdit.Show();
            PersonalNumberEdit.Value = "";
            oDCFixedTextDatumOd1.Show();
            oDCFixedTextDatumDo1.Show();
            oDCFixedTextZap1.Show();
            oDCdatumod1.Show();
            oDCdatumod1.Value = "";
            oDCdatumdo1.Show();
            oDCdatumdo1.Value = "";
            oDCzapocitaj.Show();
            // The entry fields are cleared for a new person, and zapocitaj defaults to "A".
            oDCzapocitaj.Value = "A";
            RemarkEdit.Show();
            RemarkEdit.Value = "";
            oCCbtnPridat.Show();
            oCCbtnUpravit.Show();
            oCCbtnVymazat.Show();
            oCCbtnNuluj.Show();
            this.FillRecordList(Send(IVarGet(this.oAktBrowser, "server"), "FIELDGET", FormSymbols._tmst));
        }

        // HideShow runs in both modes, after the controls above are set.
        HideShow();
        return __Usual._NIL;
    }

    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "BezZapisu" })]
    public virtual __Usual PrepocetDane([CompilerGenerated] params __Usual[] x)
    {
        int n = (x == null ? 0 : x.Length);
        __Usual BezZapisu = ((n >= 1) ? x[0] : __Usual._NIL);
        __Usual RetVal;
        // AScan gives the 1-based position of the description, or 0 when it is absent; P_poz keeps
        // it for the helper methods, which index the G_A_ arrays with P_poz - 1.
        P_poz = AScan(G_A_POPIS, oDCtyp_odpad.Value);
        if (Empty(oDCtyp_odpad.Value) || P_poz == 0)
        {
            UtilityFunctions.Functions.OZT(
                        oDCtyp_odpad.Value,
                        "Nenašiel sa v KOEF");
            // An empty or unknown type shows a message and returns -1 without touching the fee
            // fields.
            return -1;
        }

        // Example: if the description is the third entry, P_poz is 3 and the kind is read from
        // G_A_DRUH[2], padded to two characters.
        KindEdit.Value = leftJustify(
                    G_A_DRUH[(int)P_poz - 1],
                    2);
        HideShow();

        if (String.Compare(Left(KindEdit.Value, 1), "b") == 0)
        {
            RetVal = PrepocetDanePrav(BezZapisu);
        }
        else
        {
            RetVal = PrepocetDaneFyz(BezZapisu);
        }

        // The helper result, including a -1 from an unknown kind, is passed through EuroOdsekni
        // again.
        return EuroOdsekni(RetVal);
    }

    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "BezZapisu" })]
    public virtual __Usual PrepocetDaneFyz([CompilerGenerated] params __Usual[] x)
    {
        int n = (x == null ? 0 : x.Length);
        __Usual BezZapisu = ((n >= 1) ? x[0] : __Usual._NIL);
        string cMesiac = null;
        __Usual zaklad;
        __Usual parametre2;
        __Usual aktSadzba;
        __Usual mnozstvo;
        __Usual pocet;
        __Usual stolicky;
        __Usual lozkokap;
        __Usual pocetb;
        __Usual PoplatokSpolu;
        __Usual PoplatokNadoby;
        __Usual uloz;
        __Usual zvysP_DAN;
        __Usual povinne;
        __Usual pokuty;
        __Usual ulava;
        __Usual uhrP_DAN;
        __Usual P_DAN;
        __Usual nadoba;
        __Usual nPocMes = 0;
        zaklad = 0;
        parametre2 = 0;
        aktSadzba = RateEdit.Value;
        mnozstvo = QuantityEdit.Value;
        pocet = oDCpocet.Value;
        pocetb = 0;
        povinne = oDCpovpopl.Value;
        ulava = oDCulava.Value;
        zvysP_DAN = IncreaseTaxEdit.Value;
        pokuty = oDCpokuty.Value;
        uhrP_DAN = PaidTaxEdit.Value;
        PoplatokSpolu = oDCspolu.Value;
        nadoba = oDCpoplnadoba.Value;
        uloz = oDCpopluloz.Value;
        PoplatokNadoby = oDCpoplatok.Value;
        stolicky = oDCstolicky.Value;
        lozkokap = BedCapacityEdit.Value;
        P_DAN = 0;
        cMesiac = "";
        cMesiac = G_ROK;
        // nPocDni is the number of days in year G_ROK: 365, or 366 in a leap year.
        int nPocDni = CToD(
                    "31.12." + cMesiac) - CToD(
                    "01.01." + cMesiac) + 1;
        // An empty From or To date counts as the whole year, so nPocMes holds a day count equal to
        // nPocDni.
        if (ToEdit.Value == CToD("") || FromEdit.Value == CToD(""))
        {
            nPocMes = nPocDni;
        }
        else if (FromEdit.Value == CToD(
                        "01.01." + G_ROK) && ToEdit.Value == CToD("31.12." + G_ROK))
        {
            nPocMes = nPocDni;
        }
        else
        {
            // An inclusive day count; From on the 1st and To on the 10th of the same month gives
            // 10.
            nPocMes = ToEdit.Value - FromEdit.Value + 1;
        }

        zaklad = G_A_ZAKL[(int)P_poz - 1];
        parametre2 = G_A_PARAM2[(int)P_poz - 1];
        // With korekcia on, or for kind "f", the fee fields become editable and the fee is not
        // taken from the rate table.
        if ((bool)oDCkorekcia.Value || String.Compare(Left(KindEdit.Value, 1), "f") == 0)
        {
            oDCpoplatok.ReadOnly = false;
            oDCpoplnadoba.ReadOnly = false;
            oDCpopluloz.ReadOnly = false;
            if (String.Compare(Left(KindEdit.Value, 1), "f") == 0)
            {
                RateEdit.ReadOnly = false;
                ContainerTypeEdit.ReadOnly = false;
                // A container type of three or four characters is read as a number; for "110" the
                // fee is pocet * rate * 110 * stolicky, otherwise oDCpocetb replaces those two
                // factors.
                if (Len(ContainerTypeEdit.Value) == 3 || Len(ContainerTypeEdit.Value) == 4)
                {
                    PoplatokNadoby = pocet * RateEdit.Value * Val(ContainerTypeEdit.Value) * stolicky;
                }
                else
                {
                    PoplatokNadoby = pocet * RateEdit.Value * oDCpocetb.Value;
                }
            }
            else
            {
                // Under korekcia for kinds other than "f" the typed fee is kept as it is.
                PoplatokNadoby = oDCpoplatok.Value;
            }
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            // Outside korekcia the rate always comes from G_A_ZAKL, overriding whatever RateEdit
            // held.
            aktSadzba = zaklad;
            if (String.Compare(Left(KindEdit.Value, 2), "a1") == 0)
            {
                // A whole-year period uses parametre2 as a flat rate per count; a partial period
                // charges zaklad per day, e.g. pocet 2, zaklad 0.05 and 100 days give 10.
                if (nPocMes == nPocDni)
                {
                    aktSadzba = parametre2;
                    PoplatokNadoby = pocet * aktSadzba;
                }
                else
                {
                    aktSadzba = zaklad;
                    PoplatokNadoby = pocet * aktSadzba * nPocMes;
                }

                oDCtxtsadzba.Value = "* " + Str(aktSadzba, 8, 3);
                oDCtxtsadzba1.Value = "";
            }
            else if (String.Compare(Left(KindEdit.Value, 1), "a") == 0)
            {
                if (nPocMes == nPocDni)
                {
                    aktSadzba = parametre2;
                    PoplatokNadoby = pocet * aktSadzba;
                }
                else
                {
                    aktSadzba = zaklad;
                    PoplatokNadoby = pocet * aktSadzba * nPocMes;
                }

                oDCtxtsadzba.Value = "* " + Str(aktSadzba, 8, 3);
                oDCtxtsadzba1.Value = "";
            }
            else if (String.Compare(Left(KindEdit.Value, 1), "c") == 0)
            {
                // Kind "c" charges pocet times the rate once, whatever the period; the rate label
                // uses two decimals here.
                PoplatokNadoby = pocet * aktSadzba;
                oDCtxtsadzba.Value = "* " + Str(aktSadzba, 8, 2);
            }
            else if (String.Compare(Left(KindEdit.Value, 1), "d") == 0)
            {
                PoplatokNadoby = pocet * aktSadzba * oDCpocetb.Value;
            }
            else if (String.Compare(Left(KindEdit.Value, 1), "e") == 0)
            {
                // Kind "e" charges per day for any period, with no whole-year flat rate.
                PoplatokNadoby = pocet * nPocMes * aktSadzba;
            }
            else
            {
                UtilityFunctions.Functions.OZT(
                            Left(KindEdit.Value, 1) + "/" + G_A_POPIS[(int)P_poz - 1],
                            "Neexistuje v KOEF");
                // An unknown kind returns -1 before anything is written back, though the ReadOnly
                // flags may already have changed.
                return -1;
            }

            // Only a positive stolicky recalculates uloz and nadoba; otherwise the values read
            // from their controls are kept.
            if (stolicky > 0)
            {
                uloz = stolicky * mnozstvo;
                nadoba = stolicky * lozkokap;
            }
        }

        // The fee is rounded before the discount, so ulava is derived from the rounded amount.
        PoplatokNadoby = EuroOdsekni(PoplatokNadoby);
        if (pokuty > 0)
        {
            // pokuty acts as a percentage of the fee: a fee of 40 with pokuty 25 gives ulava 10,
            // replacing any typed ulava.
            ulava = PoplatokNadoby / 100 * pokuty;
        }

        P_DAN = EuroOdsekni(PoplatokNadoby + nadoba + uloz - ulava);
        // zvysP_DAN is what remains after the amount already paid, and oDCspolu shows that same
        // value.
        zvysP_DAN = P_DAN - uhrP_DAN;
        PoplatokSpolu = zvysP_DAN;
        PoplatokSpolu = EuroOdsekni(PoplatokSpolu);
        // With no argument every result is written back to the controls; with any argument only
        // the rounded P_DAN is returned, though rate labels and ReadOnly flags set above stay
        // changed.
        if (BezZapisu == __Usual._NIL)
        {
            RateEdit.Value = aktSadzba;
            QuantityEdit.Value = mnozstvo;
            oDCpocet.Value = pocet;
            oDCpoplatok.Value = PoplatokNadoby;
            oDCpoplnadoba.Value = nadoba;
            oDCpopluloz.Value = uloz;
            oDCstolicky.Value = stolicky;
            BedCapacityEdit.Value = lozkokap;
            oDCpovpopl.Value = povinne;
            oDCulava.Value = ulava;
            IncreaseTaxEdit.Value = EuroOdsekni(zvysP_DAN);
            oDCpokuty.Value = pokuty;
            PaidTaxEdit.Value = uhrP_DAN;
            oDCspolu.Value = PoplatokSpolu;
            TaxEdit.Value = EuroOdsekni(P_DAN);
            if (GEuro)
            {
                // Euro fields are derived from the values just written, multiplied by GEuroKurz
                // and rounded with ZaokrDualSk.
                TaxEuroEdit.Value = ZaokrDualSk(
                            TaxEdit.Value * GEuroKurz);
                PaidTaxEuroEdit.Value = ZaokrDualSk(
                            PaidTaxEdit.Value * GEuroKurz);
                oDCespolu.Value = ZaokrDualSk(
                            oDCspolu.Value * GEuroKurz);
            }

            return TaxEdit.Value;
        }
        else
        {
            return EuroOdsekni(
                        P_DAN);
        }
    }

    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "BezZapisu" })]
    public virtual __Usual PrepocetDanePrav([CompilerGenerated] params __Usual[] x)
    {
        int n = (x == null ? 0 : x.Length);
        __Usual BezZapisu = ((n >= 1) ? x[0] : __Usual._NIL);
        __Usual zaklad;
        __Usual parametre2;
        __Usual mnozstvo;
        __Usual pocet;
        __Usual stolicky;
        __Usual lozkokap;
        bool zmenaTypu;
        __Usual PoplatokSpolu;
        __Usual PoplatokNadoby;
        __Usual uloz;
        __Usual zvysP_DAN;
        __Usual povinne;
        __Usual pokuty;
        __Usual ulava;
        __Usual uhrP_DAN;
        __Usual P_DAN;
        __Usual nadoba;
        mnozstvo = QuantityEdit.Value;
        povinne = oDCpovpopl.Value;
        ulava = oDCulava.Value;
        zvysP_DAN = IncreaseTaxEdit.Value;
        pokuty = oDCpokuty.Value;
        uhrP_DAN = PaidTaxEdit.Value;
        PoplatokSpolu = oDCspolu.Value;
        nadoba = oDCpoplnadoba.Value;
        uloz = oDCpopluloz.Value;
        PoplatokNadoby = oDCpoplatok.Value;
        stolicky = oDCstolicky.Value;
        lozkokap = BedCapacityEdit.Value;
        P_DAN = 0;
        // wasteType remembers the last type seen here and is updated even when BezZapisu is
        // passed, so the next call treats the same type as unchanged.
        if ((__Usual)wasteType == oDCtyp_odpad.Value)
        {
            zmenaTypu = false;
        }
        else
        {
            zmenaTypu = true;
            wasteType = oDCtyp_odpad.Value;
        }

        // Here the rate comes from G_A_PARAM1, while G_A_ZAKL supplies the default count instead.
        zaklad = G_A_PARAM1[(int)P_poz - 1];
        parametre2 = G_A_PARAM2[(int)P_poz - 1];
        pocet = oDCpocet.Value;
        // A zero count or a newly chosen type resets pocet to that default, discarding the typed
        // count.
        if (pocet == 0 || zmenaTypu)
        {
            pocet = G_A_ZAKL[(int)P_poz - 1];
        }

        // A stolicky of 0 is treated as 1 so the multiplication below does not zero the fee.
        if (stolicky == 0)
        {
            stolicky = 1;
        }

        if ((bool)oDCkorekcia.Value)
        {
            oDCpoplatok.ReadOnly = false;
            oDCpoplnadoba.ReadOnly = false;
            oDCpopluloz.ReadOnly = false;
            PoplatokNadoby = oDCpoplatok.Value;
        }
        else
        {
            oDCpoplatok.ReadOnly = true;
            // Example: pocet 2, zaklad 0.5, parametre2 110 and stolicky 1 give a fee of 110; uloz
            // and nadoba are rescaled by stolicky.
            PoplatokNadoby = pocet * zaklad * parametre2 * stolicky;
            uloz = stolicky * mnozstvo;
            nadoba = stolicky * lozkokap;
        }

        PoplatokNadoby = EuroOdsekni(PoplatokNadoby);
        if (ulava != 0)
        {
            // A discount larger in absolute value than oDCpovpopl is rejected with a message and
            // reset to 0; pokuty does not derive ulava in this method.
            if (Abs(ulava) > Abs(povinne))
            {
                UtilityFunctions.Functions.OZT(
                            "Chyba",
                            "Zadaná úľava nesmie byť väčšia ako vyrubený poplatok");
                ulava = 0;
            }

        }

        P_DAN = EuroOdsekni(
                    PoplatokNadoby + nadoba + uloz - ulava);
        zvysP_DAN = P_DAN - uhrP_DAN;
        PoplatokSpolu = zvysP_DAN;
        PoplatokSpolu = EuroOdsekni(PoplatokSpolu);
        if (BezZapisu == __Usual._NIL)
        {
            // RateEdit shows zaklad, and ContainerTypeEdit shows parametre2 as trimmed integer
            // text.
            RateEdit.Value = zaklad;
            oDCpocet.Value = pocet;
            oDCpoplatok.Value = PoplatokNadoby;
            oDCpoplnadoba.Value = nadoba;
            oDCpopluloz.Value = uloz;
            oDCstolicky.Value = stolicky;
            BedCapacityEdit.Value = lozkokap;
            QuantityEdit.Value = mnozstvo;
            ContainerTypeEdit.Value = AllTrim(
                        Str(Integer(parametre2)));
            oDCpovpopl.Value = povinne;
            oDCulava.Value = ulava;
            IncreaseTaxEdit.Value = EuroOdsekni(zvysP_DAN);
            oDCpokuty.Value = pokuty;
            PaidTaxEdit.Value = uhrP_DAN;
            oDCspolu.Value = PoplatokSpolu;
            TaxEdit.Value = EuroOdsekni(
                        P_DAN);
            // As in PrepocetDaneFyz, euro amounts are filled only when GEuro is set.
            if (GEuro)
            {
                TaxEuroEdit.Value = ZaokrDualSk(
                            TaxEdit.Value * GEuroKurz);
                PaidTaxEuroEdit.Value = ZaokrDualSk(
                            PaidTaxEdit.Value * GEuroKurz);
                oDCespolu.Value = ZaokrDualSk(
                            oDCspolu.Value * GEuroKurz);
            }

            return TaxEdit.Value;
        }
        else
        {
            // With an argument only the rounded tax is returned, without updating the fee
            // controls.
            return EuroOdsekni(
                        P_DAN);
        }
    }
}
