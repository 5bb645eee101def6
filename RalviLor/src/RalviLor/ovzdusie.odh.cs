/*
 * Gives integer identifiers to the controls of one more dialog, some under W_OVZDUSIE_ names and
 * some under descriptive Air names. Every value lies between 100 and 137, and nothing here holds
 * state or logic.
 */
namespace RalviLor
{
    internal static class AirControls  //ovzdusie
    {
        /// <summary>
        /// A descriptive name is only a label in code, because the dialog definition matches on the
        /// number. Renaming a constant here needs no change there, but renumbering does.
        /// </summary>
        internal const int AirButtonPreview = 128;
        internal const int W_OVZDUSIE_DATVYST = 104;
        internal const int AirKind = 101;
        internal const int AirEpTax = 137;
        internal const int W_OVZDUSIE_ESPOLU = 133;
        internal const int AirEuhrpTax = 135;
        internal const int W_OVZDUSIE_FIXEDTEXT14 = 116;
        internal const int W_OVZDUSIE_FIXEDTEXT19 = 118;
        internal const int W_OVZDUSIE_FIXEDTEXT24 = 123;
        internal const int W_OVZDUSIE_GROUPBOX1 = 115;
        internal const int W_OVZDUSIE_GROUPBOX5 = 127;
        internal const int W_OVZDUSIE_GROUPBOX6 = 130;
        internal const int AirSymbolKs = 114;
        internal const int AirQuantity = 102;
        internal const int AirPTax = 105;
        internal const int W_OVZDUSIE_POKUTY = 103;
        internal const int AirNote = 107;
        internal const int W_OVZDUSIE_PRAV = 117;
        internal const int AirSurname = 135;
        internal const int W_OVZDUSIE_PRIEZVISKO = 113;
        internal const int W_OVZDUSIE_RODCIS = 112;
        internal const int W_OVZDUSIE_RODCIS1 = 106;
        /// <summary>
        /// The SC_EKONOM series runs 119, then 129, then 131 to 134, so the suffix does not give
        /// the number. Read each value from its own line.
        /// </summary>
        internal const int W_OVZDUSIE_SC_EKONOM = 119;
        internal const int W_OVZDUSIE_SC_EKONOM1 = 129;
        internal const int W_OVZDUSIE_SC_EKONOM2 = 131;
        internal const int W_OVZDUSIE_SC_EKONOM3 = 132;
        internal const int W_OVZDUSIE_SC_EKONOM4 = 133;
        internal const int W_OVZDUSIE_SC_EKONOM5 = 134;
        internal const int AirAccountName1 = 109;
        internal const int AirAccountFrom = 110;
        internal const int AirAccountNote = 111;
        internal const int W_OVZDUSIE_SC_RODCIS = 108;
        internal const int W_OVZDUSIE_SC_SALDO = 122;
        internal const int W_OVZDUSIE_SPOLU = 121;
        internal const int W_OVZDUSIE_TXTEP_DAN = 136;
        internal const int W_OVZDUSIE_TXTESPOLU = 132;
        internal const int AirEuhrpTaxText = 134;
        internal const int AirFeeTax = 120;
        internal const int AirFeeDue = 126;
        internal const int AirSource = 100;
        internal const int AirSurchargeTax = 125;
        internal const int AirSurchargeDue = 124;




    }
}
