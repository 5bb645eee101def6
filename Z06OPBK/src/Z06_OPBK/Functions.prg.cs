/*
 * Builds and fills labelled form data for a contact/address form and generates new internal "rc"
 * identifiers from the evidpopl table. Each form section is a global array of label/value pairs
 * made by Polozka. NulujGlobalArray must reset these before AktualizujFaktAdresa reads
 * aFormularFaktAdresa, which it also rewrites. AktualizujFaktAdresa returns its results by writing
 * into the caller's argument array rather than through its return value. btnInterneRC queries the
 * database for the current end of a reserved rc range and returns the next value as text.
 */
using System.Linq;
using ObvaRo;

namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// Every global form array is a list of these two-element pairs, read elsewhere as [i,0]
        /// for the label and [i,1] for the value.
        /// </summary>
        private static __Array Polozka(string nazov, string hodnota)
        {
            return new __Array(new __Usual[] { nazov, hodnota });
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public static __Usual NulujGlobalArray(params __Usual[] an)
        {
            // Each global is replaced by a new array, not cleared in place. Number-like fields
            // such as Súpisné číslo and PSČ start as "0", while aFormularFaktAdresa starts all
            // seven of its entries, including Meno, as "".
            aFormularContactValues = new __Array(new __Usual[] {
                Polozka("Email", ""),
                Polozka("Telefón", ""),
                Polozka("Fax", ""),
                Polozka("Kontaktná osoba-meno", ""),
                Polozka("Kontaktná osoba-priezvisko", "")
            });
            aZastupcaValues = new __Array(new __Usual[] {
                Polozka("Ulica", ""),
                Polozka("Orient.Číslo", ""),
                Polozka("Súp.číslo", "0"),
                Polozka("PSČ", "0"),
                Polozka("Mesto", ""),
                Polozka("Štát", ""),
                Polozka("Priezvisko", ""),
                Polozka("Meno", ""),
                Polozka("Telefon", ""),
                Polozka("Email", "")
            });

            aFormularAdresa = new __Array(new __Usual[] {
                Polozka("Ulica", ""),
                Polozka("Orientačné číslo", ""),
                Polozka("Súpisné číslo", "0"),
                Polozka("PSČ", "0"),
                Polozka("Mesto", ""),
                Polozka("Štát", "")
            });
            aSamoneurAdresarAdresa = new __Array(new __Usual[] {
                Polozka("Ulica", ""),
                Polozka("Orientačné číslo", ""),
                Polozka("Súpisné číslo", "0"),
                Polozka("PSČ", "0"),
                Polozka("Mesto", ""),
                Polozka("Štát", "")
            });
            aFormularFaktAdresa = new __Array(new __Usual[] {
                Polozka("Ulica", ""),
                Polozka("Orientačné číslo", ""),
                Polozka("Súpisné číslo", ""),
                Polozka("PSČ", ""),
                Polozka("Mesto", ""),
                Polozka("Štát", ""),
                Polozka("Meno", "")
            });
            aUserPrechAdresa = new __Array(new __Usual[] {
                Polozka("Ulica", ""),
                Polozka("Orientačné číslo", ""),
                Polozka("Súpisné číslo", "0"),
                Polozka("PSČ", "0"),
                Polozka("Mesto", ""),
                Polozka("Štát", "")
            });

            aSamoneurAdresar = new __Array(new __Usual[] {
                Polozka("titulpred", ""),
                Polozka("Meno", ""),
                Polozka("Priezvisko", ""),
                Polozka("Názov firmy", ""),
                Polozka("Rodné číslo", ""),
                Polozka("IČO", ""),
                Polozka("Právna forma", ""),
                Polozka("Rezerva2", ""),
                Polozka("titulza", ""),
                Polozka("Dátum nar.", ""),
                Polozka("DIČ.", ""),
                Polozka("Rodné priezvisko", ""),
                Polozka("Číslo OP", ""),
                Polozka("Rodinný stav", ""),
                Polozka("Miesto narodenia", ""),
                Polozka("Miesto narodenia okres", ""),
                Polozka("Národnosť", ""),
                Polozka("Štátna príslušnosť", ""),
                Polozka("Platnosť OP", ""),
                Polozka("Deň vyhotovenia OP", ""),
                Polozka("Miesto vyhotovenia OP", ""),
                Polozka("IDCA", "")
            });
            aBankaValues = new __Array(new __Usual[] {
                Polozka("Predčíslie", ""),
                Polozka("Číslo účtu", ""),
                Polozka("Kód banky", "")
            });

            // The function's only effect is on the globals; the return value is always NIL.
            return __Usual._NIL;
        }

        // funkcia vrati aktualizovanu adresu z fakturacnej
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pRodcis", "lozn3", "lozn4" })]
        public static __Usual AktualizujFaktAdresa(params __Usual[] an)
        {
            // All three parameters are optional, and any that are missing stay NIL.
            int nPocetParam = an != null ? an.Length : 0;
            __Usual pRodCis = nPocetParam >= 1 ? an[0] : __Usual._NIL;
            __Usual lOzn3 = nPocetParam >= 2 ? an[1] : __Usual._NIL;
            __Usual lOzn4 = nPocetParam >= 3 ? an[2] : __Usual._NIL;
            // The finally block copies the built text back into the argument array even when a
            // query or conversion throws.
            try
            {
                // These defaults are what the billing text shows when no saved row exists, so PSČ
                // appears as "0" and the other fields as empty.
                __Array aAdresa = new __Array(new __Usual[] {
                    Polozka("Ulica", ""),
                    Polozka("Orientačné číslo", ""),
                    Polozka("Súpisné číslo", ""),
                    Polozka("PSČ", "0"),
                    Polozka("Mesto", ""),
                    Polozka("Štát", ""),
                    Polozka("Meno", "")
                });

                // preberam z definicie formulara udaje
                string ks = (string)Global.Functions.G_INDKS[0];
                // Str followed by AllTrim turns the numeric rodcis into unpadded text. The filter
                // also uses ks, the first element of G_INDKS.
                int nPocAdr = (int)UtilityFunctions.Functions.SelectPocet("fakt_adresa", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'");

                // Each field is read by a separate query with the same rodcis/ks condition.
                if (nPocAdr > 0)
                {
                    // bud ak je v tabulke adresa, tak tam
                    aAdresa[0, 1] = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("fakt_adresa", "ulica", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'"));
                    // RozdelUlicu splits the stored street into the street name [0] and the
                    // orientation number [1]. A street part equal to "0" is shown as empty.
                    __Array aI = (__Array)UtilityFunctions.Functions.RozdelUlicu(aAdresa[0, 1]);
                    aAdresa[0, 1] = __Usual.__InexactEquals(aI[0], "0") ? (__Usual)"" : aI[0];
                    aAdresa[1, 1] = aI[1];
                    // In this branch Súpisné číslo is always empty, whatever the table holds.
                    aAdresa[2, 1] = "";
                    aAdresa[3, 1] = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("fakt_adresa", "psc", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'"));
                    aAdresa[4, 1] = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("fakt_adresa", "mesto", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'"));
                    aAdresa[5, 1] = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("fakt_adresa", "f_stat", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'"));
                    aAdresa[6, 1] = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString("fakt_adresa", "meno", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(pRodCis)) + " and ks='" + ks + "'"));
                }
                // The lines add to whatever text the caller passed in.
                lOzn3 += aAdresa[0, 0] + ": " + aAdresa[0, 1] + "\r\n";

                // Starting from index 1 after the first line gives seven "label: value\r\n" lines.
                // For example, with no saved row the PSČ line is "PSČ: 0".
                for (int i = 1; i < aAdresa.Length; i++)
                {
                    lOzn3 += aAdresa[i, 0] + ": " + aAdresa[i, 1] + "\r\n";
                }

                // alebo z formulara
                string prechstalaadresa = ObvaRo.Core.Functions.AllTrim((string)aFormularFaktAdresa[0, 1]);
                // The form's street is split the same way, and both parts are written back into
                // the global array, so later readers of aFormularFaktAdresa see the split values.
                __Array aUlica = (__Array)UtilityFunctions.Functions.RozdelUlicu(prechstalaadresa);
                aFormularFaktAdresa[0, 1] = __Usual.__InexactEquals(aUlica[0], "0") ? (__Usual)"" : aUlica[0];
                aFormularFaktAdresa[1, 1] = aUlica[1];
                lOzn4 += aFormularFaktAdresa[0, 0] + ": " + aFormularFaktAdresa[0, 1] + "\r\n";
                lOzn4 += aFormularFaktAdresa[1, 0] + ": " + aFormularFaktAdresa[1, 1] + "\r\n";
                // The bound is aAdresa.Length, which is 7, so aFormularFaktAdresa must have at
                // least seven entries, as NulujGlobalArray creates.
                for (int i = 2; i < aAdresa.Length; i++)
                {
                    lOzn4 += aFormularFaktAdresa[i, 0] + ": " + aFormularFaktAdresa[i, 1] + "\r\n";
                }
            }
            finally
            {
                // Results reach the caller only through the params array. A caller passing one
                // argument gets no text, and one passing two gets only the database address.
                if (nPocetParam >= 2)
                {
                    an[1] = lOzn3;
                    if (nPocetParam >= 3)
                    {
                        an[2] = lOzn4;
                    }
                }
            }

            return __Usual._NIL;
        }

        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pprav" })]
        public static __Usual btnInterneRC(params __Usual[] an)
        {
            // pprav chooses which range is used: when false, positive numbers prefixed by six
            // zeros; when true, negative numbers.
            __Usual pprav = (an != null && an.Length >= 1) ? an[0] : __Usual._NIL;
            string sqlselect = "";
            string sRetVal = "";
            VO.SQLSelect oServer;
            int maxrc;
            // This branch looks for the largest existing rc with prav='.F.' whose first six
            // characters are "000000".
            if (!pprav)
            {
                // ak pridavam klient, tak mu vyhradim urcity rozsah
                if (ObvaRo.Core.Functions.At("rcico", Global.Functions.G_DAP_GDPR) > 0)
                {
                    // When G_DAP_GDPR contains "rcico", rc is stored encrypted, so it is passed
                    // through the Crypt function in database GCryptZdroj (argument 31) before
                    // filtering. Slashes and spaces are removed before the integer conversion.
                    sqlselect = "select Max(convert( INT,replace( replace( [" + Global.Functions.GCryptZdroj + "].[dbo].[Crypt](RTrim(rc),31),'/','' ),' ',''))) as maxrc from evidpopl where prav='.F.' and substring([" + Global.Functions.GCryptZdroj + "].[dbo].[Crypt](RTrim(rc),31),1,6)='000000'";
                }
                else
                {
                    sqlselect = "select Max(convert( INT,replace( replace( rc,'/','' ),' ',''))) as maxrc from evidpopl where prav='.F.' and substring(rc,1,6)='000000'";
                }
                oServer = new VO.SQLSelect(sqlselect, Global.Functions.oSpojenie1);
                oServer.Execute();
                // If the select reports an error, the function returns "" instead of an
                // identifier.
                if (!UtilityFunctions.Functions.ShowSelError_xide(false, false, oServer))
                {
                    return "";
                }
                // With no matching rows, MAX gives NIL, which is treated as 0.
                maxrc = __Usual.__InexactEquals(oServer.FIELDGET(ControlSymbols.MaxRcSymbol), __Usual._NIL) ? 0 : (int)oServer.FIELDGET(ControlSymbols.MaxRcSymbol);
                // For example, a maximum of 12 gives "13", which is padded by rightJustify with
                // width 4 and fill "0" and then prefixed by "000000". An empty table starts from
                // "1".
                sRetVal = "000000" + (string)UtilityFunctions.Functions.rightJustify(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(maxrc + 1)), 4, "0");
            }
            else
            {
                // ak pridavam prav, tak mu vyhradim urcity rozsah
                if (ObvaRo.Core.Functions.At("rcico", Global.Functions.G_DAP_GDPR) > 0)
                {
                    // The legal-entity range uses the smallest rc with prav='.T.' that starts with
                    // "-", decrypting it the same way when rc is stored encrypted.
                    sqlselect = "select Min(convert(INT,[" + Global.Functions.GCryptZdroj + "].[dbo].[Crypt](RTrim(rc),31))) as maxrc from evidpopl where prav='.T.' and substring([" + Global.Functions.GCryptZdroj + "].[dbo].[Crypt](RTrim(rc),31),1,1)='-'";
                }
                else
                {
                    sqlselect = "select Min(convert(INT,RTrim(rc))) as maxrc from evidpopl where prav='.T.' and substring(rc,1,1)='-'";
                }
                oServer = new VO.SQLSelect(sqlselect, Global.Functions.oSpojenie1);
                oServer.Execute();
                // A failed select again yields "".
                if (!UtilityFunctions.Functions.ShowSelError_xide(false, false, oServer))
                {
                    return "";
                }
                // With no negative rc yet, MIN gives NIL, which is treated as 0.
                maxrc = __Usual.__InexactEquals(oServer.FIELDGET(ControlSymbols.MaxRcSymbol), __Usual._NIL) ? 0 : (int)oServer.FIELDGET(ControlSymbols.MaxRcSymbol);
                // Each new value is one below the current minimum. For example, a minimum of -5
                // gives "-6", and an empty range gives "-1".
                sRetVal = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(maxrc - 1));
            }

            return sRetVal;
        }
    }
}
