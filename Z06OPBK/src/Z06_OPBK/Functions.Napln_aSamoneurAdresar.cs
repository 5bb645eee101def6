/*
 * Builds the shared aSamoneurAdresar array of 22 label/value pairs from person data in an XML
 * input. The two variants differ only in where the FO branch reads its fields. Each variant first
 * resets aSamoneurAdresar to its labels with empty values and copies the Zastupca name pair into
 * aZastupcaValues. It then reads fields through XmlData_lomtec2 according to the person type FOP,
 * FO or PO, falls back to SenderNaRC when an FO/FOP record has no RodneCislo, reformats a few
 * values and writes the final array. An unrecognised type is reported through OZT and returns
 * false, leaving the blank array in place, while success returns NIL.
 */
using ObvaRo;
using ObvaRo.Internal;
using static Global.Functions;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// Fills aSamoneurAdresar for the RB_TEAM layout, where every person field for FOP, FO and
        /// PO is read under pIdent and DEF_Osoba. It returns false for an unknown ltyp_osoby and
        /// NIL otherwise, so a caller can tell failure only by checking for false.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "ltyp_osoby", "pIdent" })]
        public static __Usual Napln_aSamoneurAdresar_RB_TEAM(params __Usual[] args)
        {
            // Arguments are positional: any not passed, or a null args array, leave the matching
            // local as NIL instead of causing an index error.
            int count = args != null ? args.Length : 0;
            __Usual lxml = count >= 1 ? args[0] : __Usual._NIL;
            __Usual ltyp_osoby = count >= 2 ? args[1] : __Usual._NIL;
            __Usual pIdent = count >= 3 ? args[2] : __Usual._NIL;

            // There is one local for each value slot of the result. All start empty, so any field
            // a branch does not read reaches the array as an empty string.
            string Meno = "";
            string Priezvisko = "";
            string TitulPred = "";
            string TitulZa = "";
            string ObchodnyNazov = "";
            string PravnaForma = "";
            string RodneCislo = "";
            string ICO = "";
            string DIC = "";
            string DatumNarodenia = "";
            string ZastupcaMeno = "";
            string ZastupcaPriezvisko = "";
            string RodnePriezvisko = "";
            string CisloOP = "";
            string RodinnyStav = "";
            string MiestoNarodenia = "";
            string OkresNarodenia = "";
            string Narodnost = "";
            string StatnaPrislusnost = "";
            string PlatnostOP = "";
            string DenVyhotovOP = "";
            string MiestoVyhotovOP = "";

            // Resets the shared array to its 22 labels with empty values before any XML is read.
            // If the method leaves early because the person type is unknown, callers see this
            // blank set rather than the previous person's values.
            aSamoneurAdresar = new __Array(new __Usual[] {
                new __Array(new __Usual[] { "titulpred", "" }),
                new __Array(new __Usual[] { "Meno", "" }),
                new __Array(new __Usual[] { "Priezvisko", "" }),
                new __Array(new __Usual[] { "Názov firmy", "" }),
                new __Array(new __Usual[] { "Rodné číslo", "" }),
                new __Array(new __Usual[] { "IČO", "" }),
                new __Array(new __Usual[] { "Právna forma", "" }),
                new __Array(new __Usual[] { "Rezerva2", "" }),
                new __Array(new __Usual[] { "titulza", "" }),
                new __Array(new __Usual[] { "Dátum nar.", "" }),
                new __Array(new __Usual[] { "DIČ.", "" }),
                new __Array(new __Usual[] { "Rodné priezvisko", "" }),
                new __Array(new __Usual[] { "Číslo OP", "" }),
                new __Array(new __Usual[] { "Rodinný stav", "" }),
                new __Array(new __Usual[] { "Miesto narodenia", "" }),
                new __Array(new __Usual[] { "Miesto narodenia okres", "" }),
                new __Array(new __Usual[] { "Národnosť", "" }),
                new __Array(new __Usual[] { "Štátna príslušnosť", "" }),
                new __Array(new __Usual[] { "Platnosť OP", "" }),
                new __Array(new __Usual[] { "Deň vyhotovenia OP", "" }),
                new __Array(new __Usual[] { "Miesto vyhotovenia OP", "" }),
                new __Array(new __Usual[] { "IDCA", "" })
            });

            // None of these fields is read from the XML in this variant, so they keep their empty
            // value through to the final array.
            MiestoVyhotovOP = "";
            DenVyhotovOP = "";
            PlatnostOP = "";
            StatnaPrislusnost = "";
            Narodnost = "";
            OkresNarodenia = "";
            MiestoNarodenia = "";
            RodinnyStav = "";
            CisloOP = "";
            RodnePriezvisko = "";
            DIC = "";
            DatumNarodenia = "";

            // The Zastupca pair is read with XmlData_lomtec, which takes no pIdent, so it always
            // comes from the DEF_Zastupca section whichever person pIdent selects.
            ZastupcaMeno = (string)XmlData_lomtec(lxml, DEF_Zastupca, "<ZastupcaMeno>");
            // These values are stored before the person type is checked. The surname goes to
            // element 1 of aZastupcaValues entry 6 and the first name to entry 7, even when the
            // type later proves unknown and false is returned.
            ZastupcaPriezvisko = (string)XmlData_lomtec(lxml, DEF_Zastupca, "<ZastupcaPriezvisko>");

            ((IIndexer)aZastupcaValues[6])[1] = ZastupcaPriezvisko;
            ((IIndexer)aZastupcaValues[7])[1] = ZastupcaMeno;

            // FOP is tested before FO. Under inexact matching a value beginning with FO could
            // otherwise be taken by the FO branch, so keep this order.
            if (__Usual.__InexactEquals(ltyp_osoby, "FOP"))
            {
                // FOP reads both the personal fields (titles, name, RodneCislo, as for FO) and the
                // business fields (ObchodnyNazov, PravnaForma, ICO, as for PO).
                TitulPred = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulPred>");
                TitulZa = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulZa>");
                Meno = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Meno>");
                Priezvisko = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Priezvisko>");
                // A non-empty TitulZa is appended after a comma: Priezvisko "Abc" with TitulZa
                // "Xyz" gives "Abc, Xyz". The title is also kept in the titulza slot, so it
                // appears twice in the result.
                if (!RT.Empty(TitulZa))
                {
                    Priezvisko = Priezvisko + ", " + TitulZa;
                }
                RodneCislo = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<RodneCislo>");
                ObchodnyNazov = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ObchodnyNazov>");
                PravnaForma = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<PravnaForma>");
                // PravnaForma is joined to ObchodnyNazov in the same way, "Abc" plus "Xyz" giving
                // "Abc, Xyz", and is still written to its own Právna forma slot.
                if (!RT.Empty(PravnaForma))
                {
                    ObchodnyNazov = ObchodnyNazov + ", " + PravnaForma;
                }
                ICO = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ICO>");
                DIC = "";
            }
            else if (__Usual.__InexactEquals(ltyp_osoby, "FO"))
            {
                // FO reads only titles, name and RodneCislo, so the business slots (Názov firmy,
                // IČO, Právna forma) stay empty.
                TitulPred = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulPred>");
                TitulZa = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulZa>");
                Meno = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Meno>");
                Priezvisko = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Priezvisko>");
                if (!RT.Empty(TitulZa))
                {
                    Priezvisko = Priezvisko + ", " + TitulZa;
                }
                RodneCislo = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<RodneCislo>");
            }
            else if (__Usual.__InexactEquals(ltyp_osoby, "PO"))
            {
                // PO reads only the business fields. The personal fields are cleared, so
                // RodneCislo stays empty and the FO/FOP fallback below does not apply.
                ObchodnyNazov = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ObchodnyNazov>");
                ICO = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ICO>");
                PravnaForma = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<PravnaForma>");
                if (!RT.Empty(PravnaForma))
                {
                    ObchodnyNazov = ObchodnyNazov + ", " + PravnaForma;
                }
                RodneCislo = "";
                TitulPred = "";
                TitulZa = "";
                Meno = "";
                Priezvisko = "";
            }
            else
            {
                // OZT receives the text "Typ osoby=" joined with the received value, together with
                // a title. False is returned before the final array is built, so the blank reset
                // array stays in place.
                UtilityFunctions.Functions.OZT(new __Usual("Typ osoby=") + ltyp_osoby, "Neznámy typ osoby");
                return false;
            }

            // For FO/FOP with no RodneCislo in the XML, the value is SenderNaRC applied to element
            // 1 of aHeader entry 6. For PO, RodneCislo stays empty.
            if (RT.Empty(RodneCislo))
            {
                if (__Usual.__InexactEquals(ltyp_osoby, "FO") || __Usual.__InexactEquals(ltyp_osoby, "FOP"))
                {
                    RodneCislo = (string)SenderNaRC(((IIndexer)aHeader[6])[1]);
                }
            }
            else
            {
                // Only a RodneCislo taken from the XML reaches the slash formatting. A value
                // produced by SenderNaRC above is used exactly as returned.
                if (__Usual.__InexactEquals(ltyp_osoby, "FO") || __Usual.__InexactEquals(ltyp_osoby, "FOP"))
                {
                    if (G_RC_LOMITKO)
                    {
                        // Left keeps characters 1–6 and SubStr from position 7 takes the rest, so
                        // "1234567890" becomes "123456/7890" when G_RC_LOMITKO is set.
                        RodneCislo = Core.Left(RodneCislo, 6u) + "/" + RT.SubStr(RodneCislo, 7);
                    }
                }
            }

            if (!RT.Empty(PlatnostOP))
            {
                // Rearranges a yyyy-mm-dd layout into dd.mm.yyyy: characters 9–10 become the day,
                // 6–7 the month and the first four the year. The rearrangement is purely by
                // position, so any other input layout is scrambled, not rejected.
                PlatnostOP = RT.SubStr(PlatnostOP, 9, 2) + "." + RT.SubStr(PlatnostOP, 6, 2) + "." + Core.Left(PlatnostOP, 4u);
            }

            if (!RT.Empty(DenVyhotovOP))
            {
                // Uses the same positional yyyy-mm-dd to dd.mm.yyyy rearrangement as PlatnostOP.
                DenVyhotovOP = RT.SubStr(DenVyhotovOP, 9, 2) + "." + RT.SubStr(DenVyhotovOP, 6, 2) + "." + Core.Left(DenVyhotovOP, 4u);
            }

            // The final array must keep the same 22 labels in the same order as the reset list
            // above, so the early-return and success results have the same shape. Rezerva2 and
            // IDCA are always written empty.
            aSamoneurAdresar = new __Array(new __Usual[] {
                new __Array(new __Usual[] { "titulpred", TitulPred }),
                new __Array(new __Usual[] { "Meno", Meno }),
                new __Array(new __Usual[] { "Priezvisko", Priezvisko }),
                new __Array(new __Usual[] { "Názov firmy", ObchodnyNazov }),
                new __Array(new __Usual[] { "Rodné číslo", RodneCislo }),
                new __Array(new __Usual[] { "IČO", ICO }),
                new __Array(new __Usual[] { "Právna forma", PravnaForma }),
                new __Array(new __Usual[] { "Rezerva2", "" }),
                new __Array(new __Usual[] { "titulza", TitulZa }),
                new __Array(new __Usual[] { "Dátum nar.", DatumNarodenia }),
                new __Array(new __Usual[] { "DIČ.", DIC }),
                new __Array(new __Usual[] { "Rodné priezvisko", RodnePriezvisko }),
                new __Array(new __Usual[] { "Číslo OP", CisloOP }),
                new __Array(new __Usual[] { "Rodinný stav", RodinnyStav }),
                new __Array(new __Usual[] { "Miesto narodenia", MiestoNarodenia }),
                new __Array(new __Usual[] { "Miesto narodenia okres", OkresNarodenia }),
                new __Array(new __Usual[] { "Národnosť", Narodnost }),
                new __Array(new __Usual[] { "Štátna príslušnosť", StatnaPrislusnost }),
                new __Array(new __Usual[] { "Platnosť OP", PlatnostOP }),
                new __Array(new __Usual[] { "Deň vyhotovenia OP", DenVyhotovOP }),
                new __Array(new __Usual[] { "Miesto vyhotovenia OP", MiestoVyhotovOP }),
                new __Array(new __Usual[] { "IDCA", "" })
            });

            // NIL, not true, is the success result; only the unknown-type path returns false.
            return __Usual._NIL;
        }

        /// <summary>
        /// Follows the same flow as Napln_aSamoneurAdresar_RB_TEAM except in the FO branch. There,
        /// pIdent is ignored and values come from the fixed Ziadatel block, with name, RodneCislo
        /// and DatumNarodenia taken from &lt;IdentifikaciaOsoby&gt;.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "ltyp_osoby", "pIdent" })]
        public static __Usual Napln_aSamoneurAdresar_IRSP2(params __Usual[] args)
        {
            // Missing positional arguments leave their locals as NIL, exactly as in the RB_TEAM
            // variant.
            int count = args != null ? args.Length : 0;
            __Usual lxml = count >= 1 ? args[0] : __Usual._NIL;
            __Usual ltyp_osoby = count >= 2 ? args[1] : __Usual._NIL;
            __Usual pIdent = count >= 3 ? args[2] : __Usual._NIL;

            // All value locals start empty. Only the branch chosen below fills some of them; the
            // rest reach the final array as empty strings.
            string Meno = "";
            string Priezvisko = "";
            string TitulPred = "";
            string TitulZa = "";
            string ObchodnyNazov = "";
            string PravnaForma = "";
            string RodneCislo = "";
            string ICO = "";
            string DIC = "";
            string DatumNarodenia = "";
            string ZastupcaMeno = "";
            string ZastupcaPriezvisko = "";
            string RodnePriezvisko = "";
            string CisloOP = "";
            string RodinnyStav = "";
            string MiestoNarodenia = "";
            string OkresNarodenia = "";
            string Narodnost = "";
            string StatnaPrislusnost = "";
            string PlatnostOP = "";
            string DenVyhotovOP = "";
            string MiestoVyhotovOP = "";

            // The blank reset keeps stale values from a previous call out of the result when this
            // call returns false for an unknown type.
            aSamoneurAdresar = new __Array(new __Usual[] {
                new __Array(new __Usual[] { "titulpred", "" }),
                new __Array(new __Usual[] { "Meno", "" }),
                new __Array(new __Usual[] { "Priezvisko", "" }),
                new __Array(new __Usual[] { "Názov firmy", "" }),
                new __Array(new __Usual[] { "Rodné číslo", "" }),
                new __Array(new __Usual[] { "IČO", "" }),
                new __Array(new __Usual[] { "Právna forma", "" }),
                new __Array(new __Usual[] { "Rezerva2", "" }),
                new __Array(new __Usual[] { "titulza", "" }),
                new __Array(new __Usual[] { "Dátum nar.", "" }),
                new __Array(new __Usual[] { "DIČ.", "" }),
                new __Array(new __Usual[] { "Rodné priezvisko", "" }),
                new __Array(new __Usual[] { "Číslo OP", "" }),
                new __Array(new __Usual[] { "Rodinný stav", "" }),
                new __Array(new __Usual[] { "Miesto narodenia", "" }),
                new __Array(new __Usual[] { "Miesto narodenia okres", "" }),
                new __Array(new __Usual[] { "Národnosť", "" }),
                new __Array(new __Usual[] { "Štátna príslušnosť", "" }),
                new __Array(new __Usual[] { "Platnosť OP", "" }),
                new __Array(new __Usual[] { "Deň vyhotovenia OP", "" }),
                new __Array(new __Usual[] { "Miesto vyhotovenia OP", "" }),
                new __Array(new __Usual[] { "IDCA", "" })
            });

            // Apart from DatumNarodenia, which the FO branch reads below, none of these fields is
            // filled from the XML here.
            MiestoVyhotovOP = "";
            DenVyhotovOP = "";
            PlatnostOP = "";
            StatnaPrislusnost = "";
            Narodnost = "";
            OkresNarodenia = "";
            MiestoNarodenia = "";
            RodinnyStav = "";
            CisloOP = "";
            RodnePriezvisko = "";
            DIC = "";
            DatumNarodenia = "";

            // The Zastupca data is read before the type check and does not depend on pIdent.
            ZastupcaMeno = (string)XmlData_lomtec(lxml, DEF_Zastupca, "<ZastupcaMeno>");
            // Written to entries 6 and 7 of aZastupcaValues even when the type is unknown, just as
            // in the RB_TEAM variant.
            ZastupcaPriezvisko = (string)XmlData_lomtec(lxml, DEF_Zastupca, "<ZastupcaPriezvisko>");

            ((IIndexer)aZastupcaValues[6])[1] = ZastupcaPriezvisko;
            ((IIndexer)aZastupcaValues[7])[1] = ZastupcaMeno;

            // FOP keeps its place ahead of FO so that inexact matching cannot send a FOP value
            // into the FO branch.
            if (__Usual.__InexactEquals(ltyp_osoby, "FOP"))
            {
                // The FOP branch matches RB_TEAM exactly: personal and business fields are all
                // read under pIdent and DEF_Osoba.
                TitulPred = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulPred>");
                TitulZa = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<TitulZa>");
                Meno = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Meno>");
                Priezvisko = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Priezvisko>");
                if (!RT.Empty(TitulZa))
                {
                    Priezvisko = Priezvisko + ", " + TitulZa;
                }
                RodneCislo = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<RodneCislo>");
                ObchodnyNazov = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ObchodnyNazov>");
                PravnaForma = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<PravnaForma>");
                if (!RT.Empty(PravnaForma))
                {
                    ObchodnyNazov = ObchodnyNazov + ", " + PravnaForma;
                }
                ICO = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ICO>");
                DIC = "";
            }
            else if (__Usual.__InexactEquals(ltyp_osoby, "FO"))
            {
                // Titles come from the DEF_Osoba section of the Ziadatel block, while name,
                // RodneCislo and DatumNarodenia come from its <IdentifikaciaOsoby> section. The
                // pIdent argument therefore has no effect for FO.
                TitulPred = (string)XmlData_lomtec2(lxml, "Ziadatel", DEF_Osoba, "<TitulPred>");
                TitulZa = (string)XmlData_lomtec2(lxml, "Ziadatel", DEF_Osoba, "<TitulZa>");
                Meno = (string)XmlData_lomtec2(lxml, "Ziadatel", "<IdentifikaciaOsoby>", "<Meno>");
                Priezvisko = (string)XmlData_lomtec2(lxml, "Ziadatel", "<IdentifikaciaOsoby>", "<Priezvisko>");
                // A non-empty TitulZa is appended to Priezvisko after a comma and also kept in the
                // titulza slot.
                if (!RT.Empty(TitulZa))
                {
                    Priezvisko = Priezvisko + ", " + TitulZa;
                }
                RodneCislo = (string)XmlData_lomtec2(lxml, "Ziadatel", "<IdentifikaciaOsoby>", "<RodneCislo>");
                // This is the only place in either variant that fills DatumNarodenia, so only
                // IRSP2 FO results carry a Dátum nar. value.
                DatumNarodenia = (string)XmlData_lomtec2(lxml, "Ziadatel", "<IdentifikaciaOsoby>", "<DatumNarodenia>");
            }
            else if (__Usual.__InexactEquals(ltyp_osoby, "PO"))
            {
                // PO reads only ObchodnyNazov, ICO and PravnaForma under pIdent and clears all
                // personal fields.
                ObchodnyNazov = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ObchodnyNazov>");
                ICO = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<ICO>");
                PravnaForma = (string)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<PravnaForma>");
                if (!RT.Empty(PravnaForma))
                {
                    ObchodnyNazov = ObchodnyNazov + ", " + PravnaForma;
                }
                RodneCislo = "";
                TitulPred = "";
                TitulZa = "";
                Meno = "";
                Priezvisko = "";
            }
            else
            {
                // The unknown or missing type is reported through OZT, and false is returned with
                // the reset array left in place.
                UtilityFunctions.Functions.OZT(new __Usual("Typ osoby=") + ltyp_osoby, "Neznámy typ osoby");
                return false;
            }

            // The SenderNaRC fallback on aHeader entry 6 runs only for FO/FOP when the XML gave no
            // RodneCislo.
            if (RT.Empty(RodneCislo))
            {
                if (__Usual.__InexactEquals(ltyp_osoby, "FO") || __Usual.__InexactEquals(ltyp_osoby, "FOP"))
                {
                    RodneCislo = (string)SenderNaRC(((IIndexer)aHeader[6])[1]);
                }
            }
            else
            {
                if (__Usual.__InexactEquals(ltyp_osoby, "FO") || __Usual.__InexactEquals(ltyp_osoby, "FOP"))
                {
                    if (G_RC_LOMITKO)
                    {
                        // When G_RC_LOMITKO is set, a slash goes after the sixth character:
                        // "1234567890" becomes "123456/7890".
                        RodneCislo = Core.Left(RodneCislo, 6u) + "/" + RT.SubStr(RodneCislo, 7);
                    }
                }
            }

            if (!RT.Empty(PlatnostOP))
            {
                // Converts yyyy-mm-dd to dd.mm.yyyy purely by character position; DenVyhotovOP
                // below follows the same rule.
                PlatnostOP = RT.SubStr(PlatnostOP, 9, 2) + "." + RT.SubStr(PlatnostOP, 6, 2) + "." + Core.Left(PlatnostOP, 4u);
            }

            if (!RT.Empty(DenVyhotovOP))
            {
                DenVyhotovOP = RT.SubStr(DenVyhotovOP, 9, 2) + "." + RT.SubStr(DenVyhotovOP, 6, 2) + "." + Core.Left(DenVyhotovOP, 4u);
            }

            // The labels and their order must stay identical to the reset list above. Rezerva2 and
            // IDCA are always written empty.
            aSamoneurAdresar = new __Array(new __Usual[] {
                new __Array(new __Usual[] { "titulpred", TitulPred }),
                new __Array(new __Usual[] { "Meno", Meno }),
                new __Array(new __Usual[] { "Priezvisko", Priezvisko }),
                new __Array(new __Usual[] { "Názov firmy", ObchodnyNazov }),
                new __Array(new __Usual[] { "Rodné číslo", RodneCislo }),
                new __Array(new __Usual[] { "IČO", ICO }),
                new __Array(new __Usual[] { "Právna forma", PravnaForma }),
                new __Array(new __Usual[] { "Rezerva2", "" }),
                new __Array(new __Usual[] { "titulza", TitulZa }),
                new __Array(new __Usual[] { "Dátum nar.", DatumNarodenia }),
                new __Array(new __Usual[] { "DIČ.", DIC }),
                new __Array(new __Usual[] { "Rodné priezvisko", RodnePriezvisko }),
                new __Array(new __Usual[] { "Číslo OP", CisloOP }),
                new __Array(new __Usual[] { "Rodinný stav", RodinnyStav }),
                new __Array(new __Usual[] { "Miesto narodenia", MiestoNarodenia }),
                new __Array(new __Usual[] { "Miesto narodenia okres", OkresNarodenia }),
                new __Array(new __Usual[] { "Národnosť", Narodnost }),
                new __Array(new __Usual[] { "Štátna príslušnosť", StatnaPrislusnost }),
                new __Array(new __Usual[] { "Platnosť OP", PlatnostOP }),
                new __Array(new __Usual[] { "Deň vyhotovenia OP", DenVyhotovOP }),
                new __Array(new __Usual[] { "Miesto vyhotovenia OP", MiestoVyhotovOP }),
                new __Array(new __Usual[] { "IDCA", "" })
            });

            // Success returns NIL; only the unknown-type path returns false.
            return __Usual._NIL;
        }
    }
}
