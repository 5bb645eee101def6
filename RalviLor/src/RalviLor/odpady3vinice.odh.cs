/*
 * Declares a second constant class holding the general dialog's W_ODPADY_ numbers again, together
 * with the full numbering of another locality variant under W_ODPADYRALBELIO_. The variant shares
 * numbers 100 to 151 name for name with the general dialog. Unlike the other locality, it keeps
 * the EP_DAN, ESPOLU, EUHRP_DAN and TXTEP_DAN names, and it adds its own names from 199 to 207.
 * Between those ranges the same name carries a number offset by one in one direction or the other.
 * Like its sibling, the class holds only compile-time int constants.
 */
namespace RalviLor
{
    /// <summary>
    /// This holds a second copy of the general dialog's W_ODPADY_ identifiers, followed by the
    /// identifiers of the other locality variant (W_ODPADYRALBELIO_ prefix). The W_ODPADY_ block
    /// here repeats, value for value, the block in the other locality's class. If a general-dialog
    /// control is renumbered, both copies must change together, or the two classes will address
    /// different controls under the same name.
    /// </summary>
    internal static class RalbelioWasteControls
    {
        /// <summary>
        /// This copy also fills 100 through 197 once each. Comparing it line by line with the first
        /// class confirms the two still agree.
        /// </summary>
        internal const int W_ODPADY_BTNKOEF = 164;
        internal const int W_ODPADY_BTNNULUJ = 172;
        internal const int W_ODPADY_BTNOK = 183;
        internal const int W_ODPADY_BTNOPUSTIT = 184;
        internal const int W_ODPADY_BTNPRIDAT = 179;
        internal const int W_ODPADY_BTNSTORNO = 123;
        internal const int W_ODPADY_BTNUPRAVIT = 181;
        internal const int W_ODPADY_BTNVYMAZAT = 182;
        /// <summary>
        /// CBYTU is 193 here and 194 in the variant, where 193 belongs to FIXEDTEXT12 instead.
        /// </summary>
        internal const int W_ODPADY_CBYTU = 193;
        internal const int W_ODPADY_DATNAR1 = 176;
        internal const int W_ODPADY_DATSTORNO = 121;
        internal const int W_ODPADY_DATVYST = 115;
        internal const int W_ODPADY_DO1 = 117;
        internal const int W_ODPADY_DRUH = 170;
        internal const int W_ODPADY_DRUHNADOBY = 111;
        /// <summary>
        /// W_ODPADYRALBELIO_ keeps EP_DAN, ESPOLU and EUHRP_DAN, each one lower than here (166,
        /// 164, 165), since the variant declares no GROUPBOX4.
        /// </summary>
        internal const int W_ODPADY_EP_DAN = 167;
        internal const int W_ODPADY_ESPOLU = 165;
        internal const int W_ODPADY_EUHRP_DAN = 166;
        internal const int W_ODPADY_FIXEDTEXT10 = 142;
        internal const int W_ODPADY_FIXEDTEXT11 = 195;
        internal const int W_ODPADY_FIXEDTEXT12 = 192;
        internal const int W_ODPADY_FIXEDTEXT13 = 143;
        internal const int W_ODPADY_FIXEDTEXT18 = 149;
        internal const int W_ODPADY_FIXEDTEXT19 = 150;
        internal const int W_ODPADY_FIXEDTEXT20 = 151;
        internal const int W_ODPADY_FIXEDTEXT21 = 153;
        internal const int W_ODPADY_FIXEDTEXT22 = 154;
        internal const int W_ODPADY_FIXEDTEXT23 = 155;
        internal const int W_ODPADY_FIXEDTEXT24 = 156;
        internal const int W_ODPADY_FIXEDTEXT25 = 158;
        internal const int W_ODPADY_FIXEDTEXT27 = 163;
        internal const int W_ODPADY_FIXEDTEXT28 = 159;
        internal const int W_ODPADY_FIXEDTEXTDATNAR = 188;
        internal const int W_ODPADY_FIXEDTEXTDATNAR1 = 189;
        internal const int W_ODPADY_FIXEDTEXTMENO = 186;
        internal const int W_ODPADY_FIXEDTEXTPRIEZV = 185;
        internal const int W_ODPADY_GROUPBOX1 = 140;
        internal const int W_ODPADY_GROUPBOX3 = 144;
        /// <summary>
        /// 152 here is GROUPBOX4, but under W_ODPADYRALBELIO_ it is FIXEDTEXT21. From that name
        /// through TXTEP_DAN, each variant value is exactly one below the value here.
        /// </summary>
        internal const int W_ODPADY_GROUPBOX4 = 152;
        /// <summary>
        /// IDZOZNAM (196) here is the same number as W_ODPADYRALBELIO_FIXEDTEXT11. That is harmless
        /// only because the two belong to different dialogs.
        /// </summary>
        internal const int W_ODPADY_IDZOZNAM = 196;
        internal const int W_ODPADY_KOREKCIA = 132;
        /// <summary>
        /// KS is 169 here and 168 in the variant. The one-lower offset continues through ULICA1
        /// (177 here, 176 there).
        /// </summary>
        internal const int W_ODPADY_KS = 169;
        internal const int W_ODPADY_LOZKOKAP = 114;
        internal const int W_ODPADY_MENO1 = 175;
        internal const int W_ODPADY_MNOZSTVO = 113;
        internal const int W_ODPADY_OBDOBIE = 148;
        internal const int W_ODPADY_OD1 = 116;
        internal const int W_ODPADY_P_DAN = 125;
        internal const int W_ODPADY_POCET = 110;
        internal const int W_ODPADY_POCETA = 141;
        internal const int W_ODPADY_POCETB = 136;
        internal const int W_ODPADY_POKUTY = 128;
        internal const int W_ODPADY_POPLATOK = 122;
        internal const int W_ODPADY_POPLNADOBA = 124;
        internal const int W_ODPADY_POPLULOZ = 147;
        internal const int W_ODPADY_POVPOPL = 119;
        internal const int W_ODPADY_POZN = 118;
        /// <summary>
        /// POZNAMKA is 178 here but 179 in the variant, so the offset flips sign. The variant drops
        /// GROUPBOX4 (minus one) and inserts DATUMOD1 and DATUMDO1 at 177 and 178 (plus two). The
        /// net plus one holds through TMST (197 here, 198 there).
        /// </summary>
        internal const int W_ODPADY_POZNAMKA = 178;
        internal const int W_ODPADY_PRAV = 138;
        internal const int W_ODPADY_PRIEZV1 = 174;
        internal const int W_ODPADY_PRIEZVISKO = 137;
        internal const int W_ODPADY_RC = 171;
        internal const int W_ODPADY_RODCIS = 108;
        internal const int W_ODPADY_RODCIS1 = 109;
        internal const int W_ODPADY_SADZBA = 133;
        internal const int W_ODPADY_SADZBA1 = 135;
        internal const int W_ODPADY_SC_KS = 101;
        internal const int W_ODPADY_SC_NAZOV = 103;
        internal const int W_ODPADY_SC_OD1 = 105;
        internal const int W_ODPADY_SC_OD2 = 190;
        internal const int W_ODPADY_SC_OD3 = 191;
        internal const int W_ODPADY_SC_POZN = 107;
        internal const int W_ODPADY_SC_RODCIS = 102;
        internal const int W_ODPADY_SC_RODCIS1 = 145;
        internal const int W_ODPADY_SC_SALDO = 106;
        internal const int W_ODPADY_SPOLU = 131;
        internal const int W_ODPADY_STOLICKY = 112;
        internal const int W_ODPADY_SUPCIS = 194;
        internal const int W_ODPADY_TMST = 197;
        internal const int W_ODPADY_TXT1MNOZSTVO = 160;
        internal const int W_ODPADY_TXTEP_DAN = 168;
        internal const int W_ODPADY_TXTPOCET = 146;
        internal const int W_ODPADY_TXTPOCETA = 134;
        internal const int W_ODPADY_TXTPOCETB = 157;
        internal const int W_ODPADY_TXTPOCVYVOZOV = 104;
        internal const int W_ODPADY_TXTPOZNAMKA = 187;
        internal const int W_ODPADY_TXTRC = 173;
        internal const int W_ODPADY_TXTSADZBA = 161;
        internal const int W_ODPADY_TXTSADZBA1 = 162;
        internal const int W_ODPADY_TYP_ODPAD = 100;
        internal const int W_ODPADY_UHRP_DAN = 126;
        internal const int W_ODPADY_UHRPOK = 129;
        internal const int W_ODPADY_ULAVA = 120;
        internal const int W_ODPADY_ULICA = 139;
        internal const int W_ODPADY_ULICA1 = 177;
        /// <summary>
        /// ZOZNAMVIEW is 180 here, and 180 in the variant is BTNPRIDAT. The variant's own
        /// ZOZNAMVIEW is 181, which here is BTNUPRAVIT. Nothing at compile time flags a name taken
        /// from the wrong prefix.
        /// </summary>
        internal const int W_ODPADY_ZOZNAMVIEW = 180;
        internal const int W_ODPADY_ZVYSP_DAN = 127;
        internal const int W_ODPADY_ZVYSPOK = 130;
        /// <summary>
        /// The 108 W_ODPADYRALBELIO_ names fill 100 through 207, each number used once. The numbers
        /// 199 to 207 belong only to names this variant adds.
        /// </summary>
        internal const int W_ODPADYRALBELIO_BTNAKTUALIZUJ = 199;
        internal const int W_ODPADYRALBELIO_BTNAKTUALIZUJ1 = 200;
        internal const int W_ODPADYRALBELIO_BTNKOEF = 163;
        internal const int W_ODPADYRALBELIO_BTNNULUJ = 171;
        /// <summary>
        /// The same button name carries three different numbers across the two classes: BTNOK is
        /// 183 under W_ODPADY_, 180 under W_ODPADYOBREREN_ and 184 here. The prefix must therefore
        /// match the dialog being driven.
        /// </summary>
        internal const int W_ODPADYRALBELIO_BTNOK = 184;
        internal const int W_ODPADYRALBELIO_BTNOPUSTIT = 185;
        internal const int W_ODPADYRALBELIO_BTNPRIDAT = 180;
        internal const int W_ODPADYRALBELIO_BTNSTORNO = 123;
        internal const int W_ODPADYRALBELIO_BTNUPRAVIT = 182;
        internal const int W_ODPADYRALBELIO_BTNVYMAZAT = 183;
        internal const int W_ODPADYRALBELIO_CBYTU = 194;
        /// <summary>
        /// 201, and the names from 202 to 207, lie above every W_ODPADY_ and W_ODPADYOBREREN_
        /// value, so none of them equals a number from those blocks.
        /// </summary>
        internal const int W_ODPADYRALBELIO_DATETIMEPICKER1 = 201;
        internal const int W_ODPADYRALBELIO_DATNAR1 = 175;
        internal const int W_ODPADYRALBELIO_DATSTORNO = 121;
        /// <summary>
        /// DATUMDO1 is 178 and DATUMOD1 is 177, the reverse of their FIXEDTEXT names
        /// (FIXEDTEXTDATUMDO1 204, FIXEDTEXTDATUMOD1 205), so pair them by name.
        /// </summary>
        internal const int W_ODPADYRALBELIO_DATUMDO1 = 178;
        internal const int W_ODPADYRALBELIO_DATUMOD1 = 177;
        internal const int W_ODPADYRALBELIO_DATVYST = 115;
        internal const int W_ODPADYRALBELIO_DO1 = 117;
        internal const int W_ODPADYRALBELIO_DRUH = 169;
        internal const int W_ODPADYRALBELIO_DRUHNADOBY = 111;
        internal const int W_ODPADYRALBELIO_EP_DAN = 166;
        internal const int W_ODPADYRALBELIO_ESPOLU = 164;
        internal const int W_ODPADYRALBELIO_EUHRP_DAN = 165;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT10 = 142;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT11 = 196;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT12 = 193;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT13 = 143;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT18 = 149;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT19 = 150;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT20 = 151;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT21 = 152;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT22 = 153;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT23 = 154;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT24 = 155;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT25 = 157;
        /// <summary>
        /// FIXEDTEXT26 and FIXEDTEXT29 (202, 203) appear in neither other block. FIXEDTEXT27 and
        /// FIXEDTEXT28 keep the low numbers 162 and 158, the same values the other locality uses.
        /// </summary>
        internal const int W_ODPADYRALBELIO_FIXEDTEXT26 = 202;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT27 = 162;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT28 = 158;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT29 = 203;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATNAR = 189;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATNAR1 = 190;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATUMDO1 = 204;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATUMOD1 = 205;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTMENO = 187;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTPRIEZV = 186;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTZAP1 = 207;
        internal const int W_ODPADYRALBELIO_GROUPBOX1 = 140;
        internal const int W_ODPADYRALBELIO_GROUPBOX3 = 144;
        /// <summary>
        /// IDZOZNAM is 197 here, the number W_ODPADY_TMST has in the general dialog, and 193 under
        /// W_ODPADYOBREREN_.
        /// </summary>
        internal const int W_ODPADYRALBELIO_IDZOZNAM = 197;
        internal const int W_ODPADYRALBELIO_KOREKCIA = 132;
        internal const int W_ODPADYRALBELIO_KS = 168;
        internal const int W_ODPADYRALBELIO_LOZKOKAP = 114;
        internal const int W_ODPADYRALBELIO_MENO1 = 174;
        internal const int W_ODPADYRALBELIO_MNOZSTVO = 113;
        internal const int W_ODPADYRALBELIO_OBDOBIE = 148;
        internal const int W_ODPADYRALBELIO_OD1 = 116;
        internal const int W_ODPADYRALBELIO_P_DAN = 125;
        internal const int W_ODPADYRALBELIO_POCET = 110;
        internal const int W_ODPADYRALBELIO_POCETA = 141;
        internal const int W_ODPADYRALBELIO_POCETB = 136;
        internal const int W_ODPADYRALBELIO_POKUTY = 128;
        internal const int W_ODPADYRALBELIO_POPLATOK = 122;
        internal const int W_ODPADYRALBELIO_POPLNADOBA = 124;
        internal const int W_ODPADYRALBELIO_POPLULOZ = 147;
        internal const int W_ODPADYRALBELIO_POVPOPL = 119;
        internal const int W_ODPADYRALBELIO_POZN = 118;
        internal const int W_ODPADYRALBELIO_POZNAMKA = 179;
        internal const int W_ODPADYRALBELIO_PRAV = 138;
        internal const int W_ODPADYRALBELIO_PRIEZV1 = 173;
        internal const int W_ODPADYRALBELIO_PRIEZVISKO = 137;
        internal const int W_ODPADYRALBELIO_RC = 170;
        internal const int W_ODPADYRALBELIO_RODCIS = 108;
        internal const int W_ODPADYRALBELIO_RODCIS1 = 109;
        internal const int W_ODPADYRALBELIO_SADZBA = 133;
        internal const int W_ODPADYRALBELIO_SADZBA1 = 135;
        internal const int W_ODPADYRALBELIO_SC_KS = 101;
        internal const int W_ODPADYRALBELIO_SC_NAZOV = 103;
        internal const int W_ODPADYRALBELIO_SC_OD1 = 105;
        internal const int W_ODPADYRALBELIO_SC_OD2 = 191;
        internal const int W_ODPADYRALBELIO_SC_OD3 = 192;
        internal const int W_ODPADYRALBELIO_SC_POZN = 107;
        internal const int W_ODPADYRALBELIO_SC_RODCIS = 102;
        internal const int W_ODPADYRALBELIO_SC_RODCIS1 = 145;
        internal const int W_ODPADYRALBELIO_SC_SALDO = 106;
        internal const int W_ODPADYRALBELIO_SPOLU = 131;
        internal const int W_ODPADYRALBELIO_STOLICKY = 112;
        /// <summary>
        /// SUPCIS is 195 here, the value the general dialog gives FIXEDTEXT11 and the other
        /// locality gives BTNAKTUALIZUJ.
        /// </summary>
        internal const int W_ODPADYRALBELIO_SUPCIS = 195;
        internal const int W_ODPADYRALBELIO_TMST = 198;
        internal const int W_ODPADYRALBELIO_TXT1MNOZSTVO = 159;
        internal const int W_ODPADYRALBELIO_TXTEP_DAN = 167;
        internal const int W_ODPADYRALBELIO_TXTPOCET = 146;
        internal const int W_ODPADYRALBELIO_TXTPOCETA = 134;
        internal const int W_ODPADYRALBELIO_TXTPOCETB = 156;
        internal const int W_ODPADYRALBELIO_TXTPOCVYVOZOV = 104;
        internal const int W_ODPADYRALBELIO_TXTPOZNAMKA = 188;
        internal const int W_ODPADYRALBELIO_TXTRC = 172;
        internal const int W_ODPADYRALBELIO_TXTSADZBA = 160;
        internal const int W_ODPADYRALBELIO_TXTSADZBA1 = 161;
        internal const int W_ODPADYRALBELIO_TYP_ODPAD = 100;
        internal const int W_ODPADYRALBELIO_UHRP_DAN = 126;
        internal const int W_ODPADYRALBELIO_UHRPOK = 129;
        internal const int W_ODPADYRALBELIO_ULAVA = 120;
        internal const int W_ODPADYRALBELIO_ULICA = 139;
        internal const int W_ODPADYRALBELIO_ULICA1 = 176;
        /// <summary>
        /// ZAPOCITAJ and FIXEDTEXTZAP1 are 206 and 207 here, against 199 and 200 in the other
        /// locality. In this variant, 199 and 200 belong to the two BTNAKTUALIZUJ buttons instead.
        /// </summary>
        internal const int W_ODPADYRALBELIO_ZAPOCITAJ = 206;
        internal const int W_ODPADYRALBELIO_ZOZNAMVIEW = 181;
        internal const int W_ODPADYRALBELIO_ZVYSP_DAN = 127;
        internal const int W_ODPADYRALBELIO_ZVYSPOK = 130;



    }
}
