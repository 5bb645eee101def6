/*
 * Turns a ZENMENEX dog-tax form into one row of the current year's pes table. The form's values
 * are read from the DanZaPsa section of the XML and combined with the caller's personal number,
 * surname and legal-form arguments. A SQL insert is then built and run through oShellOkno. Only a
 * regular filing writes a row. The returned timestamp identifies the new row, and an empty string
 * signals that nothing was stored.
 */
using System;
using System.Linq;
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
        /// Returns the timestamp written as the new row's first column on success, "" after a year
        /// mismatch, unknown filing type or failed insert, and "xxx" for corrective or
        /// supplementary filings, which write nothing.
        /// </summary>
        [ClipperCallingConvention(new string[] { "pxml", "ptyp", "pRodcis", "pPriezv", "pprav", "pdruhpriznania" })]
        public static __Usual InsertPes_ZENMENEX(params __Usual[] an)
        {
            __Usual pxml = an.Length < 1 ? __Usual._NIL : an[0];
            __Usual ptyp = an.Length < 2 ? __Usual._NIL : an[1];
            __Usual pRodcis = an.Length < 3 ? __Usual._NIL : an[2];
            __Usual pPriezv = an.Length < 4 ? __Usual._NIL : an[3];
            __Usual pprav = an.Length < 5 ? __Usual._NIL : an[4];
            __Usual pdruhpriznania = an.Length < 6 ? __Usual._NIL : an[5];
            string cSql = "";
            UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "InsertPes_ZENMENEX", "Call from " + Global.Functions.G_TLAC_MIESTO,
                "Priezvisko=" + pPriezv);

            // The timestamp is both the first inserted value and the return value, so the caller
            // can find the row just written.
            string cTimeStamp = (string)UtilityFunctions.Functions.ZistiTimeStamp();
            string cXml = (string)pxml;
            string cNaz_miesta = (string)(__Usual)XmlData_lomtec(cXml, "<DanZaPsa>", "<Obec>");
            string cPoznamka = (string)(__Usual)XmlData_lomtec(cXml, "<DanZaPsa>", "<Poznamka>");
            string cRok = (string)(__Usual)XmlData_lomtec(cXml, "<DanZaPsa>", "<Rok>");
            string cPravnyVztah = (string)(__Usual)XmlData_lomtec(pxml, "<DanZaPsa>", "<PravnyVztah>");
            // The ZTP flag becomes ".T." only when the element text is exactly "true"; any other
            // text, including "True" or an empty string, gives ".F.".
            string lZTP = (XmlData_lomtec(pxml, "<DanZaPsa>", "<DrzitelPreukazuZTP>") != "true") ? ".F." : ".T.";
            // The sequence number is one more than the rows already stored for this personal
            // number: two existing rows give 3.
            int nPocet = (int)(UtilityFunctions.Functions.SelectPocet("pes" + Global.Functions.G_ROK, "rodcis=" + (AllTrim(Str(pRodcis)))) + 1);
            string cVyprazdnovanie = "1";
            // A form without a year is treated as filed for the current year G_ROK.
            if (Empty(cRok))
            {
                cRok = Global.Functions.G_ROK;
            }

            if (cRok == Global.Functions.G_ROK)
            {
            }
            else
            {
                // A form for another year is rejected with a message and no insert, since the row
                // would go to a different year's table than the one counted above.
                UtilityFunctions.Functions.OZT("Chyba", "Položka formuláru Rok=" + cRok + " nesúhlasí s aktuálnym rokom " + Global.Functions.G_ROK);
                return cTimeStamp = "";
            }

            UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "InsertPes_ZENMENEX", "Call from " + Global.Functions.G_TLAC_MIESTO,
                "Druh priznania=" + pdruhpriznania);

            // The insert has no column list, so the values below must stay in the exact column
            // order of the pes table.
            if (pdruhpriznania == DEF_DruhPriznania_riadne)
            {
                // Riadne priznanie
                cSql = "insert into pes" + cRok + " Values (";
                cSql += "'" + cTimeStamp + "'";
                cSql += "," + AllTrim(Str(pRodcis)) + "," + AllTrim(Str(nPocet));
                // Surname, legal form and note are free text and go through EscapeSqlText, so a
                // quote inside them cannot end the SQL literal early.
                cSql += ",'" + EscapeSqlText(AllTrim((string)pPriezv)) + "'";
                cSql += ",'02'";
                cSql += ",'" + EscapeSqlText((string)pprav) + "'";
                cSql += ",'" + (string)(__Usual)lZTP + "'";
                // Legal relationship is compared in lower case against the two known wordings; any
                // other value sets both owner and holder flags to ".F.".
                cSql += ",'" + ((Lower(cPravnyVztah) == "vlastník psa") ? ".T." : ".F.") + "'";
                cSql += ",'" + ((Lower(cPravnyVztah) == "držiteľ psa") ? ".T." : ".F.") + "'";
                cSql += "," + cVyprazdnovanie;
                cSql += ",'" + EscapeSqlText(cPoznamka) + "'";
                // The remaining seven numeric and four text columns are filled with zeros and
                // empty strings.
                cSql += ",0";
                cSql += ",0";
                cSql += ",0";
                cSql += ",0";
                cSql += ",0";
                cSql += ",0";
                cSql += ",0";
                cSql += ",''";
                cSql += ",''";
                cSql += ",''";
                cSql += ",''";
                cSql += ")";
                // On a failed statement the transaction is rolled back and the timestamp is
                // cleared, so the caller receives "" instead of a key that does not exist.
                if (!(bool)Send(Global.Functions.oShellOkno, "StmtExec", cSql))
                {
                    Send(Global.Functions.oShellOkno, "Rollback");
                    cTimeStamp = "";
                }

                return cTimeStamp;
            }
            else
            {
                // Corrective and supplementary filings return "xxx" without touching the database.
                if (pdruhpriznania == DEF_DruhPriznania_opravne)
                {
                    // opravné priznanie
                    return "xxx";
                }
                else
                {
                    if (pdruhpriznania == DEF_DruhPriznania_dodatocne)
                    {
                        // dodatočné priznanie
                        return "xxx";
                    }
                    else
                    {
                        // Any other filing type shows an error and returns "".
                        UtilityFunctions.Functions.OZT("Chyba", "Neznámy druh priznania " + pdruhpriznania);
                        return cTimeStamp = "";
                    }
                }
            }

        } // InsertPes_ZENMENEX

        /// <summary>
        /// Doubles each single quote so that text can sit inside a SQL string literal, for example
        /// a'b becomes a''b; null gives an empty string.
        /// </summary>
        private static string EscapeSqlText(string cText)
        {
            return cText == null ? "" : cText.Replace("'", "''");
        }

    }
}
