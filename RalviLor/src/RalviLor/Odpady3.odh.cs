/*
 * Maps control names to the integer identifiers of two related dialogs: the general one under
 * W_ODPADY_ and a locality variant under W_ODPADYOBREREN_. Code that reads or writes a control
 * passes one of these numbers, so the prefix it picks decides whose numbering applies. Both blocks
 * start at 100 and give the same number to the same name up to 151. Above that point the locality
 * dialog adds its own controls and lacks a few general ones, so the same name drifts to a
 * different number. No state or behaviour lives here, only compile-time values.
 */
namespace RalviLor
{
    /// <summary>
    /// Control identifiers for two dialogs: the general waste fee dialog (W_ODPADY_ prefix) and its
    /// locality variant (W_ODPADYOBREREN_ prefix). Each number must match the identifier the
    /// control carries in its dialog definition. A number only has to be unique within one dialog,
    /// so the same value can appear under both prefixes for unrelated controls. These are C# const
    /// fields, so their values are copied into every assembly that reads them. Changing a number
    /// therefore means rebuilding every caller as well as updating the dialog.
    /// </summary>
    internal static class ObrerenWasteControls
    {
        /// <summary>
        /// The 98 W_ODPADY_ names fill 100 through 197 with no gaps and no repeats. A new control
        /// given any number in that range would clash with one already listed here.
        /// </summary>
        internal const int W_ODPADY_BTNKOEF = 164;
        internal const int W_ODPADY_BTNNULUJ = 172;
        internal const int W_ODPADY_BTNOK = 183;
        internal const int W_ODPADY_BTNOPUSTIT = 184;
        internal const int W_ODPADY_BTNPRIDAT = 179;
        internal const int W_ODPADY_BTNSTORNO = 123;
        internal const int W_ODPADY_BTNUPRAVIT = 181;
        internal const int W_ODPADY_BTNVYMAZAT = 182;
        internal const int W_ODPADY_CBYTU = 193;
        internal const int W_ODPADY_DATNAR1 = 176;
        internal const int W_ODPADY_DATSTORNO = 121;
        internal const int W_ODPADY_DATVYST = 115;
        internal const int W_ODPADY_DO1 = 117;
        internal const int W_ODPADY_DRUH = 170;
        internal const int W_ODPADY_DRUHNADOBY = 111;
        /// <summary>
        /// EP_DAN, ESPOLU, EUHRP_DAN and TXTEP_DAN (165 to 168) have no W_ODPADYOBREREN_
        /// counterpart. This is one reason names from KS upward sit further apart in the two
        /// blocks.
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
        /// <summary>
        /// From FIXEDTEXT21 onward the same name no longer shares a number. It is 153 here and 152
        /// under W_ODPADYOBREREN_, because that dialog has no GROUPBOX4 to take 152.
        /// </summary>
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
        internal const int W_ODPADY_GROUPBOX4 = 152;
        /// <summary>
        /// IDZOZNAM (196) is also the number of W_ODPADYOBREREN_BTNAKTUALIZUJ1. That is harmless
        /// only because the two belong to different dialogs.
        /// </summary>
        internal const int W_ODPADY_IDZOZNAM = 196;
        internal const int W_ODPADY_KOREKCIA = 132;
        /// <summary>
        /// KS is 169 here and 164 in the locality block, five lower. GROUPBOX4 and the four names
        /// at 165 to 168 take five numbers that the locality dialog leaves to other names, and the
        /// five-lower gap holds through ULICA1 (177 here, 172 there).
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
        /// POZNAMKA is 178 here and 175 under W_ODPADYOBREREN_. The gap narrows from five to three
        /// because the locality dialog puts DATUMOD1 and DATUMDO1 (173, 174) right after ULICA1.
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
        /// <summary>
        /// SC_OD1 is 105 while SC_OD2 and SC_OD3 are 190 and 191, so names in one series need not
        /// have neighbouring numbers.
        /// </summary>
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
        /// <summary>
        /// 100 is the lowest number in both blocks. From here through FIXEDTEXT20 (151), each
        /// W_ODPADY_ name has the same value as its W_ODPADYOBREREN_ twin.
        /// </summary>
        internal const int W_ODPADY_TYP_ODPAD = 100;
        internal const int W_ODPADY_UHRP_DAN = 126;
        internal const int W_ODPADY_UHRPOK = 129;
        internal const int W_ODPADY_ULAVA = 120;
        internal const int W_ODPADY_ULICA = 139;
        internal const int W_ODPADY_ULICA1 = 177;
        /// <summary>
        /// ZOZNAMVIEW is 180 here but 177 in the locality block, where 180 is BTNOK. Both are plain
        /// int, so passing this name to the locality dialog compiles without complaint and reaches
        /// BTNOK instead.
        /// </summary>
        internal const int W_ODPADY_ZOZNAMVIEW = 180;
        internal const int W_ODPADY_ZVYSP_DAN = 127;
        internal const int W_ODPADY_ZVYSPOK = 130;
        /// <summary>
        /// The 101 W_ODPADYOBREREN_ names fill 100 through 200, each number once. The numbers 195
        /// to 200 go only to controls this dialog adds: the two BTNAKTUALIZUJ buttons, the
        /// FIXEDTEXTDATUMDO1/OD1 pair, ZAPOCITAJ and FIXEDTEXTZAP1.
        /// </summary>
        internal const int W_ODPADYOBREREN_BTNAKTUALIZUJ = 195;
        /// <summary>
        /// The two refresh buttons (195, 196) reuse numbers that the general dialog gives to
        /// FIXEDTEXT11 and IDZOZNAM. They must stay distinct from every other W_ODPADYOBREREN_
        /// value.
        /// </summary>
        internal const int W_ODPADYOBREREN_BTNAKTUALIZUJ1 = 196;
        /// <summary>
        /// BTNKOEF is 163 here and 164 in the general block. Every name from FIXEDTEXT21 (152) to
        /// BTNKOEF sits exactly one below its general value.
        /// </summary>
        internal const int W_ODPADYOBREREN_BTNKOEF = 163;
        internal const int W_ODPADYOBREREN_BTNNULUJ = 167;
        internal const int W_ODPADYOBREREN_BTNOK = 180;
        internal const int W_ODPADYOBREREN_BTNOPUSTIT = 181;
        internal const int W_ODPADYOBREREN_BTNPRIDAT = 176;
        internal const int W_ODPADYOBREREN_BTNSTORNO = 123;
        internal const int W_ODPADYOBREREN_BTNUPRAVIT = 178;
        internal const int W_ODPADYOBREREN_BTNVYMAZAT = 179;
        internal const int W_ODPADYOBREREN_CBYTU = 190;
        internal const int W_ODPADYOBREREN_DATNAR1 = 171;
        internal const int W_ODPADYOBREREN_DATSTORNO = 121;
        /// <summary>
        /// DATUMDO1 and DATUMOD1 (174, 173) exist only in this dialog and follow ULICA1 (172), so
        /// POZNAMKA and every later name start at 175.
        /// </summary>
        internal const int W_ODPADYOBREREN_DATUMDO1 = 174;
        internal const int W_ODPADYOBREREN_DATUMOD1 = 173;
        internal const int W_ODPADYOBREREN_DATVYST = 115;
        internal const int W_ODPADYOBREREN_DO1 = 117;
        internal const int W_ODPADYOBREREN_DRUH = 165;
        internal const int W_ODPADYOBREREN_DRUHNADOBY = 111;
        internal const int W_ODPADYOBREREN_FIXEDTEXT10 = 142;
        internal const int W_ODPADYOBREREN_FIXEDTEXT11 = 192;
        internal const int W_ODPADYOBREREN_FIXEDTEXT12 = 189;
        internal const int W_ODPADYOBREREN_FIXEDTEXT13 = 143;
        internal const int W_ODPADYOBREREN_FIXEDTEXT18 = 149;
        internal const int W_ODPADYOBREREN_FIXEDTEXT19 = 150;
        internal const int W_ODPADYOBREREN_FIXEDTEXT20 = 151;
        internal const int W_ODPADYOBREREN_FIXEDTEXT21 = 152;
        internal const int W_ODPADYOBREREN_FIXEDTEXT22 = 153;
        internal const int W_ODPADYOBREREN_FIXEDTEXT23 = 154;
        internal const int W_ODPADYOBREREN_FIXEDTEXT24 = 155;
        internal const int W_ODPADYOBREREN_FIXEDTEXT25 = 157;
        internal const int W_ODPADYOBREREN_FIXEDTEXT27 = 162;
        internal const int W_ODPADYOBREREN_FIXEDTEXT28 = 158;
        internal const int W_ODPADYOBREREN_FIXEDTEXTDATNAR = 185;
        internal const int W_ODPADYOBREREN_FIXEDTEXTDATNAR1 = 186;
        /// <summary>
        /// The FIXEDTEXT names run opposite to their fields: FIXEDTEXTDATUMDO1 is 197 and
        /// FIXEDTEXTDATUMOD1 is 198, while DATUMOD1 is 173 and DATUMDO1 is 174. Pair each one with
        /// its field by name, not by adjacent number.
        /// </summary>
        internal const int W_ODPADYOBREREN_FIXEDTEXTDATUMDO1 = 197;
        internal const int W_ODPADYOBREREN_FIXEDTEXTDATUMOD1 = 198;
        internal const int W_ODPADYOBREREN_FIXEDTEXTMENO = 183;
        internal const int W_ODPADYOBREREN_FIXEDTEXTPRIEZV = 182;
        /// <summary>
        /// 200 is the highest number in this class. A new locality-only control needs a value not
        /// already listed under W_ODPADYOBREREN_.
        /// </summary>
        internal const int W_ODPADYOBREREN_FIXEDTEXTZAP1 = 200;
        internal const int W_ODPADYOBREREN_GROUPBOX1 = 140;
        internal const int W_ODPADYOBREREN_GROUPBOX3 = 144;
        /// <summary>
        /// IDZOZNAM is 193 here against 196 in the general block. That three-lower gap holds for
        /// every name from POZNAMKA (175) through TMST (194).
        /// </summary>
        internal const int W_ODPADYOBREREN_IDZOZNAM = 193;
        internal const int W_ODPADYOBREREN_KOREKCIA = 132;
        internal const int W_ODPADYOBREREN_KS = 164;
        internal const int W_ODPADYOBREREN_LOZKOKAP = 114;
        internal const int W_ODPADYOBREREN_MENO1 = 170;
        internal const int W_ODPADYOBREREN_MNOZSTVO = 113;
        internal const int W_ODPADYOBREREN_OBDOBIE = 148;
        internal const int W_ODPADYOBREREN_OD1 = 116;
        internal const int W_ODPADYOBREREN_P_DAN = 125;
        internal const int W_ODPADYOBREREN_POCET = 110;
        internal const int W_ODPADYOBREREN_POCETA = 141;
        internal const int W_ODPADYOBREREN_POCETB = 136;
        internal const int W_ODPADYOBREREN_POKUTY = 128;
        internal const int W_ODPADYOBREREN_POPLATOK = 122;
        internal const int W_ODPADYOBREREN_POPLNADOBA = 124;
        internal const int W_ODPADYOBREREN_POPLULOZ = 147;
        internal const int W_ODPADYOBREREN_POVPOPL = 119;
        internal const int W_ODPADYOBREREN_POZN = 118;
        internal const int W_ODPADYOBREREN_POZNAMKA = 175;
        internal const int W_ODPADYOBREREN_PRAV = 138;
        internal const int W_ODPADYOBREREN_PRIEZV1 = 169;
        internal const int W_ODPADYOBREREN_PRIEZVISKO = 137;
        internal const int W_ODPADYOBREREN_RC = 166;
        internal const int W_ODPADYOBREREN_RODCIS = 108;
        internal const int W_ODPADYOBREREN_RODCIS1 = 109;
        internal const int W_ODPADYOBREREN_SADZBA = 133;
        internal const int W_ODPADYOBREREN_SADZBA1 = 135;
        internal const int W_ODPADYOBREREN_SC_KS = 101;
        internal const int W_ODPADYOBREREN_SC_NAZOV = 103;
        internal const int W_ODPADYOBREREN_SC_OD1 = 105;
        internal const int W_ODPADYOBREREN_SC_OD2 = 187;
        internal const int W_ODPADYOBREREN_SC_OD3 = 188;
        internal const int W_ODPADYOBREREN_SC_POZN = 107;
        internal const int W_ODPADYOBREREN_SC_RODCIS = 102;
        internal const int W_ODPADYOBREREN_SC_RODCIS1 = 145;
        internal const int W_ODPADYOBREREN_SC_SALDO = 106;
        internal const int W_ODPADYOBREREN_SPOLU = 131;
        internal const int W_ODPADYOBREREN_STOLICKY = 112;
        internal const int W_ODPADYOBREREN_SUPCIS = 191;
        internal const int W_ODPADYOBREREN_TMST = 194;
        internal const int W_ODPADYOBREREN_TXT1MNOZSTVO = 159;
        internal const int W_ODPADYOBREREN_TXTPOCET = 146;
        internal const int W_ODPADYOBREREN_TXTPOCETA = 134;
        internal const int W_ODPADYOBREREN_TXTPOCETB = 156;
        internal const int W_ODPADYOBREREN_TXTPOCVYVOZOV = 104;
        internal const int W_ODPADYOBREREN_TXTPOZNAMKA = 184;
        internal const int W_ODPADYOBREREN_TXTRC = 168;
        internal const int W_ODPADYOBREREN_TXTSADZBA = 160;
        internal const int W_ODPADYOBREREN_TXTSADZBA1 = 161;
        internal const int W_ODPADYOBREREN_TYP_ODPAD = 100;
        internal const int W_ODPADYOBREREN_UHRP_DAN = 126;
        internal const int W_ODPADYOBREREN_UHRPOK = 129;
        internal const int W_ODPADYOBREREN_ULAVA = 120;
        internal const int W_ODPADYOBREREN_ULICA = 139;
        internal const int W_ODPADYOBREREN_ULICA1 = 172;
        /// <summary>
        /// ZAPOCITAJ (199) and FIXEDTEXTZAP1 (200) have no W_ODPADY_ counterpart, and no W_ODPADY_
        /// name is declared with 199 or 200.
        /// </summary>
        internal const int W_ODPADYOBREREN_ZAPOCITAJ = 199;
        internal const int W_ODPADYOBREREN_ZOZNAMVIEW = 177;
        internal const int W_ODPADYOBREREN_ZVYSP_DAN = 127;
        internal const int W_ODPADYOBREREN_ZVYSPOK = 130;
    }
}
