/*
 * Fills three shared form lists (contact values, applicant address and delivery address) from a
 * submitted form XML, with one reader per form type, IRSP2 and ZENMENEX. Each method reads single
 * strings through XmlData_lomtec or XmlData_lomtec2 and combines them. It then overwrites
 * aFormularContactValues, aFormularAdresa or aFormularFaktAdresa with an array of label/value
 * pairs and returns NIL. The IRSP2 readers pass fixed section names, while the ZENMENEX readers
 * pass pIdent in that position together with DEF_ group constants. Both variants of a list use the
 * same labels in the same order, and every address reader shortens the state "Slovenská republika"
 * to "Slovensko".
 */
using Global;
using ObvaRo;
using ObvaRo.Internal;
using static ObvaRo.__Usual;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
#pragma warning disable 1591
namespace Z06_OPBK
{
    public static partial class Functions
    {

        /// <summary>
        /// Reads the applicant's phone and email from the IRSP2 contact section and replaces
        /// aFormularContactValues with five label/value pairs.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aContactValues_IRSP2(params __Usual[] an)
        {
            // Arguments arrive positionally; any argument the caller leaves out becomes NIL
            // instead of causing an index error.
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cPhone;
            string cCisloPred;
            string cCislo;
            string cEmail;
            string cDosp;
            cPhone = "";
            cCisloPred = "";
            cCislo = "";
            cDosp = "";
            cEmail = "";
            // The phone is stored in three parts, all under the TelefonneCislo group of
            // KontaktneUdajeZiadatela, so each part needs its own three-level lookup.
            cDosp = (string)(__Usual)XmlData_lomtec2(lxml, "KontaktneUdajeZiadatela", "<TelefonneCislo>", "<MedzinarodneVolacieCislo>");
            cCisloPred = (string)(__Usual)XmlData_lomtec2(lxml, "KontaktneUdajeZiadatela", "<TelefonneCislo>", "<Predvolba>");
            cCislo = (string)(__Usual)XmlData_lomtec2(lxml, "KontaktneUdajeZiadatela", "<TelefonneCislo>", "<Cislo>");
            // The parts are joined with no separator, so "+421", "905" and "123456" become
            // "+421905123456"; a missing part simply drops out of the string.
            cPhone = cDosp + cCisloPred + cCislo;
            // Email sits directly under the contact section, so the two-level XmlData_lomtec is
            // used instead of XmlData_lomtec2.
            cEmail = (string)(__Usual)XmlData_lomtec(lxml, "<KontaktneUdajeZiadatela>", "<Email>");
            // The order Email, Telefón, Fax and the two contact-person names is fixed; Fax and the
            // contact person are always filled with empty strings.
            aFormularContactValues = new __Array(new __Usual[] { new __Array(new __Usual[] { "Email", cEmail }), new __Array(new __Usual[] { "Telefón", cPhone }), new __Array(new __Usual[] { "Fax", "" }), new __Array(new __Usual[] { "Kontaktná osoba-meno", "" }), new __Array(new __Usual[] { "Kontaktná osoba-priezvisko", "" }) });
            return __Usual._NIL;
        }

        /// <summary>
        /// Reads phone and email from the ZENMENEX form's contact section under the element named by
        /// pIdent, then builds the same five-pair list as the IRSP2 variant.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aContactValues_ZENMENEX(params __Usual[] an)
        {
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cPhone;
            string cEmail;
            cPhone = "";
            cEmail = "";
            // Each value is looked up as section pIdent, group DEF_KontaktneUdaje, then element;
            // the phone is one element here, so there is no joining step.
            cPhone = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_KontaktneUdaje, "<Telefon>");
            cEmail = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_KontaktneUdaje, "<Email>");
            aFormularContactValues = new __Array(new __Usual[] { new __Array(new __Usual[] { "Email", cEmail }), new __Array(new __Usual[] { "Telefón", cPhone }), new __Array(new __Usual[] { "Fax", "" }), new __Array(new __Usual[] { "Kontaktná osoba-meno", "" }), new __Array(new __Usual[] { "Kontaktná osoba-priezvisko", "" }) });
            return __Usual._NIL;
        }

        /// <summary>
        /// Reads the applicant's address from the fixed AdresaZiadatela section of an IRSP2 form
        /// and replaces aFormularAdresa with six label/value pairs.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aFormularAdresa_IRSP2(params __Usual[] an)
        {
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cUlica;
            string cOrient;
            string cSupis;
            string cMesto;
            string cPsc;
            string cStat;
            cUlica = "";
            cMesto = "";
            string cIdent = "AdresaZiadatela";
            cUlica = (string)(__Usual)XmlData_lomtec2(lxml, cIdent, "<UlicaACislo>", "<Ulica>");
            cOrient = (string)(__Usual)XmlData_lomtec2(lxml, cIdent, "<UlicaACislo>", "<OrientacneCislo>");
            cSupis = (string)(__Usual)XmlData_lomtec2(lxml, cIdent, "<UlicaACislo>", "<SupisneCislo>");
            // The street entry is replaced by the UlicaACislo result built from street and
            // orientation number, while cOrient and cSupis are still stored as separate entries
            // below.
            cUlica = (string)(__Usual)UlicaACislo(cUlica, cOrient);
            cMesto = (string)(__Usual)XmlData_lomtec2(lxml, cIdent, "<Obec>", "<Name>");
            // The postal code sits directly under the section, so it takes the two-level lookup,
            // unlike city and state, which are read from the Name element of their groups.
            cPsc = (string)(__Usual)XmlData_lomtec(lxml, cIdent, "<PSC>");
            cStat = (string)(__Usual)XmlData_lomtec2(lxml, cIdent, "<Stat", "<Name>");
            // The match is exact, so any other spelling or casing of the state passes through
            // unchanged.
            if (cStat == "Slovenská republika")
            {
                cStat = "Slovensko";
            }

            // The six entries are always in the order street, orientation number, registry number,
            // postal code, city, state, the same order the ZENMENEX reader uses.
            aFormularAdresa = new __Array(new __Usual[] { new __Array(new __Usual[] { "Ulica", cUlica }), new __Array(new __Usual[] { "Orientačné číslo", cOrient }), new __Array(new __Usual[] { "Súpisné číslo", cSupis }), new __Array(new __Usual[] { "PSČ", cPsc }), new __Array(new __Usual[] { "Mesto", cMesto }), new __Array(new __Usual[] { "Štát", cStat }) });
            return __Usual._NIL;
        }

        /// <summary>
        /// Reads the address under section pIdent and group DEF_Adresa of a ZENMENEX form and
        /// replaces aFormularAdresa with the same six labels as the IRSP2 reader.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aFormularAdresa_ZENMENEX(params __Usual[] an)
        {
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cUlica;
            string cOrient;
            string cSupis;
            string cMesto;
            string cPsc;
            string cStat;
            cUlica = "";
            cMesto = "";
            aFormularAdresa = new __Array(new __Usual[] { new __Array(new __Usual[] { "Ulica", "" }), new __Array(new __Usual[] { "Orientačné číslo", "" }), new __Array(new __Usual[] { "Súpisné číslo", "0" }), new __Array(new __Usual[] { "PSČ", "0" }), new __Array(new __Usual[] { "Mesto", "" }), new __Array(new __Usual[] { "Štát", "" }) });
            // Every field here comes from the same section and group, so only the element tag
            // differs between the lookups.
            cUlica = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Ulica>");
            cOrient = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<OrientacneCislo>");
            cSupis = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<SupisneCislo>");
            cUlica = (string)(__Usual)UlicaACislo(cUlica, cOrient);
            // The ZENMENEX form carries city and state as plain elements, unlike IRSP2 where they
            // are nested Name elements.
            cMesto = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Obec>");
            cPsc = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<PSC>");
            cStat = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Stat>");
            // Same exact-match shortening of the state name as in the other address readers.
            if (cStat == "Slovenská republika")
            {
                cStat = "Slovensko";
            }

            aFormularAdresa = new __Array(new __Usual[] { new __Array(new __Usual[] { "Ulica", cUlica }), new __Array(new __Usual[] { "Orientačné číslo", cOrient }), new __Array(new __Usual[] { "Súpisné číslo", cSupis }), new __Array(new __Usual[] { "PSČ", cPsc }), new __Array(new __Usual[] { "Mesto", cMesto }), new __Array(new __Usual[] { "Štát", cStat }) });
            return __Usual._NIL;
        }

        /// <summary>
        /// Builds the delivery address list from the ZENMENEX form, adding a seventh "Meno" entry
        /// with first name and surname.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aFormularFaktAdresa_ZENMENEX(params __Usual[] an)
        {
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cUlica;
            string cOrient;
            string cSupis;
            string cMesto;
            string cPsc;
            string cStat;
            string cMeno;
            string cPriezvisko;
            cUlica = "";
            cMesto = "";
            // The person's name is read from the DEF_Osoba group and the address fields from
            // DEF_Adresa, both under the same pIdent section.
            cMeno = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Meno>");
            cPriezvisko = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Osoba, "<Priezvisko>");
            cUlica = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Ulica>");
            cOrient = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<OrientacneCislo>");
            cSupis = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<SupisneCislo>");
            // Street and orientation number are joined with a plain space instead of UlicaACislo,
            // so "Hlavná" and "12" give "Hlavná 12", and an empty number leaves a trailing space.
            cUlica = cUlica + " " + cOrient;
            cMesto = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Obec>");
            cPsc = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<PSC>");
            cStat = (string)(__Usual)XmlData_lomtec2(lxml, pIdent, DEF_Adresa, "<Stat>");
            if (cStat == "Slovenská republika")
            {
                cStat = "Slovensko";
            }

            // The seventh entry joins first name and surname with a space, so "Ján" and "Novák"
            // give "Ján Novák", and two empty names still give a single space.
            aFormularFaktAdresa = new __Array(new __Usual[] { new __Array(new __Usual[] { "Ulica", cUlica }), new __Array(new __Usual[] { "Orientačné číslo", cOrient }), new __Array(new __Usual[] { "Súpisné číslo", cSupis }), new __Array(new __Usual[] { "PSČ", cPsc }), new __Array(new __Usual[] { "Mesto", cMesto }), new __Array(new __Usual[] { "Štát", cStat }), new __Array(new __Usual[] { "Meno", (cMeno + " " + cPriezvisko) }) });
            return __Usual._NIL;
        }

        /// <summary>
        /// Reads the delivery address from the fixed FormaDoruceniaRozhodnutia section of an IRSP2
        /// form and replaces aFormularFaktAdresa with seven pairs, including the recipient's name.
        /// </summary>
        [ClipperCallingConvention(new string[] { "lxml", "pIdent" })]
        public static __Usual Napln_aFormularFaktAdresa_IRSP2(params __Usual[] an)
        {
            __Usual lxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual pIdent = an.Length < 2 ? __Usual._NIL : an[1];
            string cUlica;
            string cOrient;
            string cSupis;
            string cMesto;
            string cPsc;
            string cStat;
            string cMeno;
            string cPriezvisko;
            string cMyident = "";
            cMyident = "FormaDoruceniaRozhodnutia";
            cUlica = "";
            cMesto = "";
            // The name is read from the AdresaDorucenia group, while the street parts come from
            // UlicaACislo within the same section.
            cMeno = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<AdresaDorucenia>", "<Meno>");
            cPriezvisko = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<AdresaDorucenia>", "<Priezvisko>");
            cUlica = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<UlicaACislo>", "<Ulica>");
            cOrient = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<UlicaACislo>", "<OrientacneCislo>");
            cSupis = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<UlicaACislo>", "<SupisneCislo>");
            // The street is joined with a plain space, as in the ZENMENEX delivery reader, not
            // through UlicaACislo.
            cUlica = cUlica + " " + cOrient;
            // City and state are taken from the Name elements, as for the applicant address.
            cMesto = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<Obec>", "<Name>");
            // The postal code uses the two-level lookup directly under the section, like the
            // applicant address.
            cPsc = (string)(__Usual)XmlData_lomtec(lxml, cMyident, "<PSC>");
            cStat = (string)(__Usual)XmlData_lomtec2(lxml, cMyident, "<Stat>", "<Name>");
            if (cStat == "Slovenská republika")
            {
                cStat = "Slovensko";
            }

            // The entries and labels match the ZENMENEX delivery list one for one, including
            // "Meno" in the last place.
            aFormularFaktAdresa = new __Array(new __Usual[] { new __Array(new __Usual[] { "Ulica", cUlica }), new __Array(new __Usual[] { "Orientačné číslo", cOrient }), new __Array(new __Usual[] { "Súpisné číslo", cSupis }), new __Array(new __Usual[] { "PSČ", cPsc }), new __Array(new __Usual[] { "Mesto", cMesto }), new __Array(new __Usual[] { "Štát", cStat }), new __Array(new __Usual[] { "Meno", (cMeno + " " + cPriezvisko) }) });
            return __Usual._NIL;
        }
    }
}
