/*
 * Declares five internal static classes that hold only public Int32 constants, with no methods,
 * fields or state of their own. Each class numbers its names from 100 upward over one unbroken run
 * with no gaps. Because every class starts again at 100, the same number appears in several
 * classes under different names, so the class a value came from, not the number, tells which set
 * it belongs to. The values are const, so the compiler copies them into each place that uses them,
 * and a changed value takes effect only where that code is compiled again. Nothing here is
 * computed or checked at run time.
 */
using System;


using ObvaRo;

namespace RalviLor
{
    #region Constants

    /// <summary>
    /// Holds thirty-one W_NADOBA_ names that cover 100 through 130, each number used exactly once,
    /// so any value in that range maps back to a single name here. The five names with the SC_
    /// prefix sit at the low end, 100 to 104, apart from W_NADOBA_SC_SALDO1 at 123.
    /// </summary>
    internal static class NadobaDefines
    {

        /// <summary>
        /// The lines are sorted by name, not by value. W_NADOBA_SC_KS holds the lowest value, 100,
        /// yet sits partway down the list, so find a number by searching rather than by its
        /// position.
        /// </summary>
        public const Int32 W_NADOBA_CISKON = 112;
        public const Int32 W_NADOBA_FIXEDTEXT20 = 126;
        public const Int32 W_NADOBA_FIXEDTEXT21 = 128;
        public const Int32 W_NADOBA_GROUPBOX1 = 119;
        public const Int32 W_NADOBA_GROUPBOX4 = 120;
        public const Int32 W_NADOBA_GROUPBOX5 = 121;
        public const Int32 W_NADOBA_KOREKCIA = 130;
        public const Int32 W_NADOBA_KS = 108;
        public const Int32 W_NADOBA_P_DAN = 124;
        public const Int32 W_NADOBA_POZN = 118;
        public const Int32 W_NADOBA_PRAV = 109;
        public const Int32 W_NADOBA_PRIEZVISKO = 107;
        public const Int32 W_NADOBA_RODCIS = 105;
        public const Int32 W_NADOBA_RODCIS1 = 106;
        public const Int32 W_NADOBA_SADZBA = 116;
        public const Int32 W_NADOBA_SC_KS = 100;
        public const Int32 W_NADOBA_SC_NAZOV = 102;
        public const Int32 W_NADOBA_SC_RODCIS = 101;
        public const Int32 W_NADOBA_SC_SADZBA = 104;
        public const Int32 W_NADOBA_SC_SALDO1 = 123;
        public const Int32 W_NADOBA_SC_UBYTKAP = 103;
        public const Int32 W_NADOBA_SPLATNOST = 114;
        public const Int32 W_NADOBA_SPOLU = 127;
        public const Int32 W_NADOBA_TYP = 110;
        public const Int32 W_NADOBA_UBYTKAP = 115;
        public const Int32 W_NADOBA_UHRP_DAN = 125;
        public const Int32 W_NADOBA_ULAVA = 117;
        public const Int32 W_NADOBA_ZARIADENIE = 111;
        public const Int32 W_NADOBA_ZIADULAV = 113;
        public const Int32 W_NADOBA_ZNAK20 = 122;
        public const Int32 W_NADOBA_ZVYSP_DAN = 129;


    }
    /// <summary>
    /// Holds forty-four W_JASLE_ names over 100 through 142. Every number in that range is used,
    /// and 139 is used twice, which is why there is one more name than there are numbers.
    /// </summary>
    internal static class JasleDefines
    {
        public const Int32 W_JASLE_CELKOM = 111;
        public const Int32 W_JASLE_CELKOM1 = 114;
        /// <summary>
        /// Holds 139, the same value as W_JASLE_ESPOLU. A comparison against either name also
        /// matches the other, and a C# switch cannot list both as case labels because case label
        /// values must be distinct.
        /// </summary>
        public const Int32 W_JASLE_DATUMDO = 139;
        /// <summary>
        /// EP_DAN 141, EUHRP_DAN 140 and ESPOLU 139 sit at the top of the range, far from P_DAN
        /// 115, UHRP_DAN 119 and SPOLU 124. The E-prefixed names are separate values, not offsets
        /// of the plain ones.
        /// </summary>
        public const Int32 W_JASLE_EP_DAN = 141;
        public const Int32 W_JASLE_ESPOLU = 139;
        public const Int32 W_JASLE_EUHRP_DAN = 140;
        public const Int32 W_JASLE_FIXEDTEXT10 = 118;
        public const Int32 W_JASLE_FIXEDTEXT27 = 127;
        public const Int32 W_JASLE_FIXEDTEXT28 = 128;
        public const Int32 W_JASLE_FIXEDTEXT29 = 136;
        public const Int32 W_JASLE_FIXEDTEXT30 = 137;
        public const Int32 W_JASLE_GROUPBOX3 = 117;
        public const Int32 W_JASLE_GROUPBOX4 = 138;
        public const Int32 W_JASLE_GROUPBOX5 = 134;
        public const Int32 W_JASLE_GROUPBOX6 = 130;
        public const Int32 W_JASLE_KS = 105;
        public const Int32 W_JASLE_P_DAN = 115;
        /// <summary>
        /// POCDNI, SADZBA and CELKOM take 109 to 111, and their 1-suffixed forms repeat that order
        /// at 112 to 114. Each suffixed name is therefore its plain name plus 3; for example CELKOM
        /// 111 becomes CELKOM1 114.
        /// </summary>
        public const Int32 W_JASLE_POCDNI = 109;
        public const Int32 W_JASLE_POCDNI1 = 112;
        public const Int32 W_JASLE_POKUTY = 121;
        public const Int32 W_JASLE_POZN = 116;
        public const Int32 W_JASLE_PRAV = 106;
        public const Int32 W_JASLE_PRIEZVISKO = 104;
        public const Int32 W_JASLE_RODCIS = 102;
        public const Int32 W_JASLE_RODCIS1 = 103;
        public const Int32 W_JASLE_SADZBA = 110;
        public const Int32 W_JASLE_SADZBA1 = 113;
        public const Int32 W_JASLE_SC_CIS_VYM = 131;
        public const Int32 W_JASLE_SC_NAZOV1 = 132;
        public const Int32 W_JASLE_SC_POZN1 = 125;
        public const Int32 W_JASLE_SC_RODCIS = 100;
        public const Int32 W_JASLE_SC_RODCIS1 = 133;
        public const Int32 W_JASLE_SC_SALDO1 = 126;
        public const Int32 W_JASLE_SC_UBYTKAP = 101;
        public const Int32 W_JASLE_SPOLU = 124;
        public const Int32 W_JASLE_TXTCELKOM = 129;
        public const Int32 W_JASLE_TXTEUR = 142;
        public const Int32 W_JASLE_TXTMESIAC = 135;
        public const Int32 W_JASLE_UBYTKAP = 108;
        public const Int32 W_JASLE_UHRP_DAN = 119;
        public const Int32 W_JASLE_UHRPOK = 122;
        public const Int32 W_JASLE_ZARIADENIE = 107;
        public const Int32 W_JASLE_ZVYSP_DAN = 120;
        public const Int32 W_JASLE_ZVYSPOK = 123;


    }
    /// <summary>
    /// Holds one hundred forty-nine W_JASLEDS_ names that fill 100 through 248 with no number
    /// repeated. Besides single names, it has copies numbered 1 to 12 of DATUMOD, DATUMDO, POCDNI,
    /// PAUSAL, STRAVA, CELKOM, SALDO, UHRADY and TXTMESIAC, plus SC_NAZOV numbered 1 to 9.
    /// </summary>
    internal static class JasleDsDefines
    {
        /// <summary>
        /// The unsuffixed W_JASLEDS_CELKOM, 115, is its own value, apart from the numbered series
        /// that starts at W_JASLEDS_CELKOM1, 122.
        /// </summary>
        public const Int32 W_JASLEDS_CELKOM = 115;
        public const Int32 W_JASLEDS_CELKOM1 = 122;
        public const Int32 W_JASLEDS_CELKOM10 = 206;
        public const Int32 W_JASLEDS_CELKOM11 = 212;
        public const Int32 W_JASLEDS_CELKOM12 = 218;
        public const Int32 W_JASLEDS_CELKOM2 = 130;
        public const Int32 W_JASLEDS_CELKOM3 = 156;
        public const Int32 W_JASLEDS_CELKOM4 = 163;
        public const Int32 W_JASLEDS_CELKOM5 = 170;
        public const Int32 W_JASLEDS_CELKOM6 = 177;
        public const Int32 W_JASLEDS_CELKOM7 = 188;
        public const Int32 W_JASLEDS_CELKOM8 = 194;
        public const Int32 W_JASLEDS_CELKOM9 = 200;
        /// <summary>
        /// D_MENO through D_MESTO take 107 to 112 in the order MENO, PRIEZVISKO, RC, ULICA, PSC,
        /// MESTO. This differs from the alphabetical order in which the lines appear.
        /// </summary>
        public const Int32 W_JASLEDS_D_MENO = 107;
        public const Int32 W_JASLEDS_D_MESTO = 112;
        public const Int32 W_JASLEDS_D_PRIEZVISKO = 108;
        public const Int32 W_JASLEDS_D_PSC = 111;
        public const Int32 W_JASLEDS_D_RC = 109;
        public const Int32 W_JASLEDS_D_ULICA = 110;
        public const Int32 W_JASLEDS_DATUMDO1 = 118;
        public const Int32 W_JASLEDS_DATUMDO10 = 202;
        public const Int32 W_JASLEDS_DATUMDO11 = 208;
        public const Int32 W_JASLEDS_DATUMDO12 = 214;
        public const Int32 W_JASLEDS_DATUMDO2 = 126;
        public const Int32 W_JASLEDS_DATUMDO3 = 152;
        public const Int32 W_JASLEDS_DATUMDO4 = 159;
        public const Int32 W_JASLEDS_DATUMDO5 = 166;
        public const Int32 W_JASLEDS_DATUMDO6 = 173;
        public const Int32 W_JASLEDS_DATUMDO7 = 184;
        public const Int32 W_JASLEDS_DATUMDO8 = 190;
        public const Int32 W_JASLEDS_DATUMDO9 = 196;
        /// <summary>
        /// For each suffix n, DATUMODn, DATUMDOn, POCDNIn, PAUSALn, STRAVAn and CELKOMn take six
        /// consecutive numbers in that order. For n = 4 that is 158, 159, 160, 161, 162 and 163, so
        /// CELKOMn is DATUMODn plus 5 for every n from 1 to 12.
        /// </summary>
        public const Int32 W_JASLEDS_DATUMOD1 = 117;
        public const Int32 W_JASLEDS_DATUMOD10 = 201;
        public const Int32 W_JASLEDS_DATUMOD11 = 207;
        public const Int32 W_JASLEDS_DATUMOD12 = 213;
        public const Int32 W_JASLEDS_DATUMOD2 = 125;
        public const Int32 W_JASLEDS_DATUMOD3 = 151;
        public const Int32 W_JASLEDS_DATUMOD4 = 158;
        public const Int32 W_JASLEDS_DATUMOD5 = 165;
        public const Int32 W_JASLEDS_DATUMOD6 = 172;
        public const Int32 W_JASLEDS_DATUMOD7 = 183;
        /// <summary>
        /// The start of each six-number block does not move by a fixed step. DATUMOD1 is 117,
        /// DATUMOD2 125, DATUMOD3 151, then 158, 165, 172 and 183, and from DATUMOD7 the step is 6
        /// up to DATUMOD12 at 213. A block's values cannot be found by multiplying its suffix.
        /// </summary>
        public const Int32 W_JASLEDS_DATUMOD8 = 189;
        public const Int32 W_JASLEDS_DATUMOD9 = 195;
        public const Int32 W_JASLEDS_FIXEDTEXT27 = 134;
        public const Int32 W_JASLEDS_GROUPBOX3 = 131;
        public const Int32 W_JASLEDS_GROUPBOX4 = 142;
        public const Int32 W_JASLEDS_GROUPBOX5 = 140;
        public const Int32 W_JASLEDS_GROUPBOX6 = 136;
        public const Int32 W_JASLEDS_KS = 105;
        /// <summary>
        /// P_DAN, UHRP_DAN, SPOLU and ZVYSP_DAN take 178 to 181. They fill the gap between the
        /// block for suffix 6, which ends at 177, and TXTMESIAC6 at 182.
        /// </summary>
        public const Int32 W_JASLEDS_P_DAN = 178;
        public const Int32 W_JASLEDS_PAUSAL1 = 120;
        public const Int32 W_JASLEDS_PAUSAL10 = 204;
        public const Int32 W_JASLEDS_PAUSAL11 = 210;
        public const Int32 W_JASLEDS_PAUSAL12 = 216;
        public const Int32 W_JASLEDS_PAUSAL2 = 128;
        public const Int32 W_JASLEDS_PAUSAL3 = 154;
        public const Int32 W_JASLEDS_PAUSAL4 = 161;
        public const Int32 W_JASLEDS_PAUSAL5 = 168;
        public const Int32 W_JASLEDS_PAUSAL6 = 175;
        public const Int32 W_JASLEDS_PAUSAL7 = 186;
        public const Int32 W_JASLEDS_PAUSAL8 = 192;
        public const Int32 W_JASLEDS_PAUSAL9 = 198;
        public const Int32 W_JASLEDS_POCDNI1 = 119;
        public const Int32 W_JASLEDS_POCDNI10 = 203;
        public const Int32 W_JASLEDS_POCDNI11 = 209;
        public const Int32 W_JASLEDS_POCDNI12 = 215;
        public const Int32 W_JASLEDS_POCDNI2 = 127;
        public const Int32 W_JASLEDS_POCDNI3 = 153;
        public const Int32 W_JASLEDS_POCDNI4 = 160;
        public const Int32 W_JASLEDS_POCDNI5 = 167;
        public const Int32 W_JASLEDS_POCDNI6 = 174;
        public const Int32 W_JASLEDS_POCDNI7 = 185;
        public const Int32 W_JASLEDS_POCDNI8 = 191;
        public const Int32 W_JASLEDS_POCDNI9 = 197;
        public const Int32 W_JASLEDS_POZN = 113;
        public const Int32 W_JASLEDS_PRAV = 106;
        public const Int32 W_JASLEDS_PRIEZVISKO = 104;
        public const Int32 W_JASLEDS_RODCIS = 102;
        public const Int32 W_JASLEDS_RODCIS1 = 103;
        /// <summary>
        /// SALDO1 is 123, but SALDO2 through SALDO10 fall from 244 to 236 as the suffix rises, and
        /// SALDO11 and SALDO12 are 245 and 246. Mapping a suffix to its value needs these names one
        /// by one, not arithmetic.
        /// </summary>
        public const Int32 W_JASLEDS_SALDO1 = 123;
        public const Int32 W_JASLEDS_SALDO10 = 236;
        public const Int32 W_JASLEDS_SALDO11 = 245;
        public const Int32 W_JASLEDS_SALDO12 = 246;
        public const Int32 W_JASLEDS_SALDO2 = 244;
        public const Int32 W_JASLEDS_SALDO3 = 243;
        public const Int32 W_JASLEDS_SALDO4 = 242;
        public const Int32 W_JASLEDS_SALDO5 = 241;
        public const Int32 W_JASLEDS_SALDO6 = 240;
        public const Int32 W_JASLEDS_SALDO7 = 239;
        public const Int32 W_JASLEDS_SALDO8 = 238;
        public const Int32 W_JASLEDS_SALDO9 = 237;
        public const Int32 W_JASLEDS_SC_CIS_VYM = 137;
        public const Int32 W_JASLEDS_SC_NAZOV1 = 138;
        /// <summary>
        /// SC_NAZOV2 to SC_NAZOV7 run from 143 to 148 in order. SC_NAZOV8 and SC_NAZOV9 jump to 247
        /// and 248, the two highest values in the class.
        /// </summary>
        public const Int32 W_JASLEDS_SC_NAZOV2 = 143;
        public const Int32 W_JASLEDS_SC_NAZOV3 = 144;
        public const Int32 W_JASLEDS_SC_NAZOV4 = 145;
        public const Int32 W_JASLEDS_SC_NAZOV5 = 146;
        public const Int32 W_JASLEDS_SC_NAZOV6 = 147;
        public const Int32 W_JASLEDS_SC_NAZOV7 = 148;
        public const Int32 W_JASLEDS_SC_NAZOV8 = 247;
        public const Int32 W_JASLEDS_SC_NAZOV9 = 248;
        public const Int32 W_JASLEDS_SC_POZN1 = 132;
        public const Int32 W_JASLEDS_SC_RODCIS = 100;
        public const Int32 W_JASLEDS_SC_RODCIS1 = 139;
        public const Int32 W_JASLEDS_SC_SALDO1 = 133;
        public const Int32 W_JASLEDS_SC_UBYTKAP = 101;
        public const Int32 W_JASLEDS_SPOLU = 180;
        public const Int32 W_JASLEDS_STRAVA1 = 121;
        public const Int32 W_JASLEDS_STRAVA10 = 205;
        public const Int32 W_JASLEDS_STRAVA11 = 211;
        public const Int32 W_JASLEDS_STRAVA12 = 217;
        public const Int32 W_JASLEDS_STRAVA2 = 129;
        public const Int32 W_JASLEDS_STRAVA3 = 155;
        public const Int32 W_JASLEDS_STRAVA4 = 162;
        public const Int32 W_JASLEDS_STRAVA5 = 169;
        public const Int32 W_JASLEDS_STRAVA6 = 176;
        public const Int32 W_JASLEDS_STRAVA7 = 187;
        public const Int32 W_JASLEDS_STRAVA8 = 193;
        public const Int32 W_JASLEDS_STRAVA9 = 199;
        public const Int32 W_JASLEDS_TXTCELKOM = 135;
        /// <summary>
        /// The unsuffixed TXTMESIAC is 141. TXTMESIAC1 to 5 sit among the early blocks at 149, 150,
        /// 157, 164 and 171, TXTMESIAC6 is 182, and TXTMESIAC7 to 12 run from 219 to 224.
        /// </summary>
        public const Int32 W_JASLEDS_TXTMESIAC = 141;
        public const Int32 W_JASLEDS_TXTMESIAC1 = 149;
        public const Int32 W_JASLEDS_TXTMESIAC10 = 222;
        public const Int32 W_JASLEDS_TXTMESIAC11 = 223;
        public const Int32 W_JASLEDS_TXTMESIAC12 = 224;
        public const Int32 W_JASLEDS_TXTMESIAC2 = 150;
        public const Int32 W_JASLEDS_TXTMESIAC3 = 157;
        public const Int32 W_JASLEDS_TXTMESIAC4 = 164;
        public const Int32 W_JASLEDS_TXTMESIAC5 = 171;
        public const Int32 W_JASLEDS_TXTMESIAC6 = 182;
        public const Int32 W_JASLEDS_TXTMESIAC7 = 219;
        public const Int32 W_JASLEDS_TXTMESIAC8 = 220;
        public const Int32 W_JASLEDS_TXTMESIAC9 = 221;
        public const Int32 W_JASLEDS_UBYTKAP = 114;
        /// <summary>
        /// UHRADY1 is 124, next to SALDO1 at 123. UHRADY4 takes 225, ahead of UHRADY2 at 226 and
        /// UHRADY3 at 227, and UHRADY5 through UHRADY12 then run from 228 to 235 in order.
        /// </summary>
        public const Int32 W_JASLEDS_UHRADY1 = 124;
        public const Int32 W_JASLEDS_UHRADY10 = 233;
        public const Int32 W_JASLEDS_UHRADY11 = 234;
        public const Int32 W_JASLEDS_UHRADY12 = 235;
        public const Int32 W_JASLEDS_UHRADY2 = 226;
        public const Int32 W_JASLEDS_UHRADY3 = 227;
        public const Int32 W_JASLEDS_UHRADY4 = 225;
        public const Int32 W_JASLEDS_UHRADY5 = 228;
        public const Int32 W_JASLEDS_UHRADY6 = 229;
        public const Int32 W_JASLEDS_UHRADY7 = 230;
        public const Int32 W_JASLEDS_UHRADY8 = 231;
        public const Int32 W_JASLEDS_UHRADY9 = 232;
        public const Int32 W_JASLEDS_UHRP_DAN = 179;
        public const Int32 W_JASLEDS_ZARIADENIE = 116;
        public const Int32 W_JASLEDS_ZVYSP_DAN = 181;

    }
    /// <summary>
    /// Holds eighty-nine names whose W_ODPADYCIFER_ prefix differs from the class name, so a search
    /// by class name will not find them. They cover 100 through 185 with every number used, and
    /// three numbers, 155, 157 and 159, are each held by two names.
    /// </summary>
    internal static class OdpadyJalvizoDefines
    {
        /// <summary>
        /// Names in this class are grouped by kind rather than by value. The BTN names, for
        /// example, run from 122 up to 180 and are not kept together.
        /// </summary>
        public const Int32 W_ODPADYCIFER_BTNAKTUALIZUJ = 179;
        public const Int32 W_ODPADYCIFER_BTNAKTUALIZUJ1 = 180;
        public const Int32 W_ODPADYCIFER_BTNNULUJ = 158;
        public const Int32 W_ODPADYCIFER_BTNOK = 170;
        public const Int32 W_ODPADYCIFER_BTNOPUSTIT = 171;
        public const Int32 W_ODPADYCIFER_BTNPRIDAT = 166;
        public const Int32 W_ODPADYCIFER_BTNSTORNO = 122;
        public const Int32 W_ODPADYCIFER_BTNSTORNO1 = 157;
        public const Int32 W_ODPADYCIFER_BTNUPRAVIT = 168;
        public const Int32 W_ODPADYCIFER_BTNVYMAZAT = 169;
        public const Int32 W_ODPADYCIFER_DATNAR1 = 161;
        public const Int32 W_ODPADYCIFER_DATSTORNO = 120;
        public const Int32 W_ODPADYCIFER_DATUMDO1 = 164;
        public const Int32 W_ODPADYCIFER_DATUMOD1 = 163;
        public const Int32 W_ODPADYCIFER_DATVYST = 112;
        public const Int32 W_ODPADYCIFER_DO1 = 114;
        public const Int32 W_ODPADYCIFER_DRUHNADOBY = 115;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT10 = 137;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT13 = 138;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT18 = 143;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT19 = 144;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT20 = 145;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT21 = 147;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT22 = 148;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT23 = 149;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT24 = 150;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT25 = 151;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT27 = 153;
        public const Int32 W_ODPADYCIFER_FIXEDTEXT28 = 154;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTDATNAR = 175;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTDATNAR1 = 176;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTDATUMDO1 = 182;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTDATUMOD1 = 183;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTMENO = 173;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTPRIEZV = 172;
        public const Int32 W_ODPADYCIFER_FIXEDTEXTZAP1 = 185;
        public const Int32 W_ODPADYCIFER_GROUPBOX1 = 136;
        public const Int32 W_ODPADYCIFER_GROUPBOX3 = 139;
        public const Int32 W_ODPADYCIFER_GROUPBOX4 = 146;
        public const Int32 W_ODPADYCIFER_IDZOZNAM = 177;
        public const Int32 W_ODPADYCIFER_KOREKCIA = 130;
        public const Int32 W_ODPADYCIFER_KS = 133;
        public const Int32 W_ODPADYCIFER_MENO1 = 160;
        public const Int32 W_ODPADYCIFER_OBDOBIE = 142;
        public const Int32 W_ODPADYCIFER_OD1 = 113;
        public const Int32 W_ODPADYCIFER_P_DAN = 124;
        public const Int32 W_ODPADYCIFER_POCET = 110;
        public const Int32 W_ODPADYCIFER_POKUTY = 118;
        public const Int32 W_ODPADYCIFER_POPLATOK = 121;
        public const Int32 W_ODPADYCIFER_POPLNADOBA = 123;
        public const Int32 W_ODPADYCIFER_POVPOPL = 117;
        public const Int32 W_ODPADYCIFER_POZN = 116;
        public const Int32 W_ODPADYCIFER_POZNAMKA = 165;
        public const Int32 W_ODPADYCIFER_PRAV = 134;
        public const Int32 W_ODPADYCIFER_PRIEZV1 = 159;
        public const Int32 W_ODPADYCIFER_PRIEZVISKO = 132;
        public const Int32 W_ODPADYCIFER_RC = 155;
        public const Int32 W_ODPADYCIFER_RODCIS = 108;
        public const Int32 W_ODPADYCIFER_RODCIS1 = 109;
        public const Int32 W_ODPADYCIFER_SADZBA = 131;
        public const Int32 W_ODPADYCIFER_SC_KS = 101;
        public const Int32 W_ODPADYCIFER_SC_NAZOV = 103;
        public const Int32 W_ODPADYCIFER_SC_OD1 = 105;
        public const Int32 W_ODPADYCIFER_SC_POZN = 107;
        public const Int32 W_ODPADYCIFER_SC_RODCIS = 102;
        public const Int32 W_ODPADYCIFER_SC_RODCIS1 = 140;
        public const Int32 W_ODPADYCIFER_SC_SALDO = 106;
        public const Int32 W_ODPADYCIFER_SPOLU = 129;
        public const Int32 W_ODPADYCIFER_STOLICKY = 111;
        public const Int32 W_ODPADYCIFER_TMST = 178;
        /// <summary>
        /// TXTEP_DAN, TXTESPOLU and TXTEUHRP_DAN reuse 159, 155 and 157, the values of PRIEZV1, RC
        /// and BTNSTORNO1. A check against any of these names also matches its twin, and no switch
        /// can carry both names of a pair as case labels.
        /// </summary>
        public const Int32 W_ODPADYCIFER_TXTEP_DAN = 159;
        public const Int32 W_ODPADYCIFER_TXTESPOLU = 155;
        public const Int32 W_ODPADYCIFER_TXTEUHRP_DAN = 157;
        public const Int32 W_ODPADYCIFER_TXTPERC = 181;
        public const Int32 W_ODPADYCIFER_TXTPOCET = 141;
        public const Int32 W_ODPADYCIFER_TXTPOCZAM = 104;
        public const Int32 W_ODPADYCIFER_TXTPOZNAMKA = 174;
        public const Int32 W_ODPADYCIFER_TXTRC = 156;
        public const Int32 W_ODPADYCIFER_TXTSTOLICIEK = 152;
        /// <summary>
        /// Among the names that the two Odpady classes share, TYP_ODPAD 100, DATVYST 112, OD1 113,
        /// DO1 114, DRUHNADOBY 115 and ZVYSP_DAN 126 have the same value in both. All the others
        /// differ, for example KS is 133 here and 118 there, so a value from one class cannot stand
        /// in for the same name in the other.
        /// </summary>
        public const Int32 W_ODPADYCIFER_TYP_ODPAD = 100;
        public const Int32 W_ODPADYCIFER_UHRP_DAN = 125;
        public const Int32 W_ODPADYCIFER_UHRPOK = 127;
        public const Int32 W_ODPADYCIFER_ULAVA = 119;
        public const Int32 W_ODPADYCIFER_ULICA = 135;
        public const Int32 W_ODPADYCIFER_ULICA1 = 162;
        public const Int32 W_ODPADYCIFER_ZAPOCITAJ = 184;
        public const Int32 W_ODPADYCIFER_ZOZNAMVIEW = 167;
        public const Int32 W_ODPADYCIFER_ZVYSP_DAN = 126;
        public const Int32 W_ODPADYCIFER_ZVYSPOK = 128;

    }
    /// <summary>
    /// Holds ninety-one names whose W_ODPADYJUR_ prefix again differs from the class name. They
    /// fill 100 through 190, each number used once, so every value in that range maps back to one
    /// name.
    /// </summary>
    internal static class OdpadySylanixDefines
    {
        public const Int32 W_ODPADYJUR_BTNAKTUALIZUJ = 183;
        public const Int32 W_ODPADYJUR_BTNFILTER = 186;
        public const Int32 W_ODPADYJUR_BTNNULUJ = 162;
        public const Int32 W_ODPADYJUR_BTNOK = 174;
        public const Int32 W_ODPADYJUR_BTNOPUSTIT = 175;
        public const Int32 W_ODPADYJUR_BTNPRIDAT = 171;
        public const Int32 W_ODPADYJUR_BTNSTORNO = 144;
        public const Int32 W_ODPADYJUR_BTNUPRAVIT = 173;
        public const Int32 W_ODPADYJUR_BTNVYMAZAT = 184;
        public const Int32 W_ODPADYJUR_BTNVYTVORSPLATKU = 153;
        public const Int32 W_ODPADYJUR_DATNAR1 = 166;
        public const Int32 W_ODPADYJUR_DATSTORNO = 138;
        public const Int32 W_ODPADYJUR_DATUMDO1 = 169;
        public const Int32 W_ODPADYJUR_DATUMOD1 = 168;
        public const Int32 W_ODPADYJUR_DATVYST = 112;
        public const Int32 W_ODPADYJUR_DO1 = 114;
        public const Int32 W_ODPADYJUR_DRUHNADOBY = 115;
        public const Int32 W_ODPADYJUR_FIXEDTEXT10 = 125;
        public const Int32 W_ODPADYJUR_FIXEDTEXT13 = 130;
        public const Int32 W_ODPADYJUR_FIXEDTEXT18 = 134;
        public const Int32 W_ODPADYJUR_FIXEDTEXT19 = 135;
        public const Int32 W_ODPADYJUR_FIXEDTEXT20 = 139;
        public const Int32 W_ODPADYJUR_FIXEDTEXT21 = 141;
        public const Int32 W_ODPADYJUR_FIXEDTEXT22 = 142;
        public const Int32 W_ODPADYJUR_FIXEDTEXT23 = 143;
        public const Int32 W_ODPADYJUR_FIXEDTEXT24 = 145;
        public const Int32 W_ODPADYJUR_FIXEDTEXT25 = 152;
        public const Int32 W_ODPADYJUR_FIXEDTEXTDATNAR = 179;
        public const Int32 W_ODPADYJUR_FIXEDTEXTDATUMDO1 = 187;
        public const Int32 W_ODPADYJUR_FIXEDTEXTDATUMOD1 = 188;
        public const Int32 W_ODPADYJUR_FIXEDTEXTMENO = 177;
        public const Int32 W_ODPADYJUR_FIXEDTEXTPRIEZV = 176;
        public const Int32 W_ODPADYJUR_FIXEDTEXTULICA1 = 180;
        public const Int32 W_ODPADYJUR_FIXEDTEXTZAPOCITAJ1 = 190;
        /// <summary>
        /// FT_DRUHNADOBY is 149 and FT_POCDNI is 147, next to POCETDNI at 146 but far from
        /// DRUHNADOBY at 115. An FT_ name is a separate value and is not derived from the
        /// unprefixed name.
        /// </summary>
        public const Int32 W_ODPADYJUR_FT_DRUHNADOBY = 149;
        public const Int32 W_ODPADYJUR_FT_POCDNI = 147;
        public const Int32 W_ODPADYJUR_GROUPBOX1 = 124;
        public const Int32 W_ODPADYJUR_GROUPBOX3 = 131;
        public const Int32 W_ODPADYJUR_GROUPBOX4 = 140;
        public const Int32 W_ODPADYJUR_GROUPBOX5 = 133;
        public const Int32 W_ODPADYJUR_GROUPBOX6 = 150;
        public const Int32 W_ODPADYJUR_IDZOZNAM = 181;
        public const Int32 W_ODPADYJUR_KOREKCIA = 148;
        public const Int32 W_ODPADYJUR_KS = 118;
        public const Int32 W_ODPADYJUR_LOZKOKAP = 110;
        /// <summary>
        /// MENO1 to MENO5 take 155 to 159 in order. MENO6 is 165, after RC, BTNNULUJ, TXTRC and
        /// PRIEZV1, which take 161 to 164.
        /// </summary>
        public const Int32 W_ODPADYJUR_MENO1 = 155;
        public const Int32 W_ODPADYJUR_MENO2 = 156;
        public const Int32 W_ODPADYJUR_MENO3 = 157;
        public const Int32 W_ODPADYJUR_MENO4 = 158;
        public const Int32 W_ODPADYJUR_MENO5 = 159;
        public const Int32 W_ODPADYJUR_MENO6 = 165;
        public const Int32 W_ODPADYJUR_MNOZSTVO = 111;
        public const Int32 W_ODPADYJUR_OD1 = 113;
        public const Int32 W_ODPADYJUR_P_DAN = 121;
        public const Int32 W_ODPADYJUR_POCET = 109;
        public const Int32 W_ODPADYJUR_POCETDNI = 146;
        public const Int32 W_ODPADYJUR_POKUTY = 127;
        public const Int32 W_ODPADYJUR_POVPOPL = 136;
        public const Int32 W_ODPADYJUR_POZN = 160;
        public const Int32 W_ODPADYJUR_POZNAMKA = 170;
        public const Int32 W_ODPADYJUR_PRAV = 119;
        public const Int32 W_ODPADYJUR_PRIEZV1 = 164;
        public const Int32 W_ODPADYJUR_PRIEZVISKO = 117;
        public const Int32 W_ODPADYJUR_RC = 161;
        public const Int32 W_ODPADYJUR_RODCIS = 107;
        public const Int32 W_ODPADYJUR_RODCIS1 = 108;
        public const Int32 W_ODPADYJUR_SADZBA = 116;
        /// <summary>
        /// SADZBA1 is 151 while SADZBA is 116. Here, unlike in JasleDefines, a 1-suffixed name is
        /// not the plain name plus a fixed offset.
        /// </summary>
        public const Int32 W_ODPADYJUR_SADZBA1 = 151;
        public const Int32 W_ODPADYJUR_SC_NAZOV = 102;
        public const Int32 W_ODPADYJUR_SC_OD1 = 104;
        public const Int32 W_ODPADYJUR_SC_POZN = 106;
        public const Int32 W_ODPADYJUR_SC_POZN1 = 154;
        public const Int32 W_ODPADYJUR_SC_RODCIS = 101;
        public const Int32 W_ODPADYJUR_SC_RODCIS1 = 132;
        public const Int32 W_ODPADYJUR_SC_SALDO = 105;
        public const Int32 W_ODPADYJUR_SPOLU = 123;
        public const Int32 W_ODPADYJUR_TMST = 182;
        public const Int32 W_ODPADYJUR_TXTPOCET = 103;
        public const Int32 W_ODPADYJUR_TXTPOZNAMKA = 178;
        public const Int32 W_ODPADYJUR_TXTRC = 163;
        public const Int32 W_ODPADYJUR_TXTULAVAPERC = 185;
        public const Int32 W_ODPADYJUR_TYP_ODPAD = 100;
        public const Int32 W_ODPADYJUR_UHRP_DAN = 122;
        public const Int32 W_ODPADYJUR_UHRPOK = 128;
        public const Int32 W_ODPADYJUR_ULAVA = 137;
        public const Int32 W_ODPADYJUR_ULICA = 120;
        public const Int32 W_ODPADYJUR_ULICA1 = 167;
        public const Int32 W_ODPADYJUR_ZAPOCITAJ = 189;
        public const Int32 W_ODPADYJUR_ZOZNAMVIEW = 172;
        public const Int32 W_ODPADYJUR_ZVYSP_DAN = 126;
        public const Int32 W_ODPADYJUR_ZVYSPOK = 129;

    }
    #endregion
}
