/*
 * Holds the numeric control identifiers for four forms as compile-time constants, with no logic,
 * state or call order of its own. The three waste-fee forms share one class, and the invoice form
 * (prefix W_FAKT) has its own. The prefix names the form and the rest names the control, so code
 * elsewhere can address a control by number. Because the fields are const, the compiler puts the
 * value in at each use site. Changing a number therefore changes every reference on the next build
 * of the assembly.
 */
using ObvaRo;
using VO = ObvaRo.VO;
using System.Windows.Forms;


using ObvaRo.RDD.Support;

namespace RalviLor
{
    /// <summary>
    /// Control identifiers for the three waste-fee forms, kept in one class. The prefix names the
    /// form: W_BIOODPADY, W_ODPADY or W_ODPADYRALBELIO. Each number only has to be unique within its
    /// own form. That is why all three prefixes reuse the same values, for example 100 for
    /// TYP_ODPAD and 123 for BTNSTORNO.
    /// </summary>
    internal static class WasteFormControlIds
    {
        /// <summary>
        /// Numbers 100 through 145 carry the same names with the same values in all three waste
        /// blocks: for example, TYP_ODPAD is 100, SPOLU is 131 and SC_RODCIS1 is 145 on each form.
        /// From 146 upward the blocks diverge, so a shared value below 146 does not imply one above
        /// it.
        /// </summary>
        internal const int W_BIOODPADY_BTNAKTUALIZUJ = 194;
        internal const int W_BIOODPADY_BTNAKTUALIZUJ1 = 195;
        internal const int W_BIOODPADY_BTNKOEF = 162;
        internal const int W_BIOODPADY_BTNNULUJ = 166;
        internal const int W_BIOODPADY_BTNOK = 179;
        internal const int W_BIOODPADY_BTNOPUSTIT = 180;
        internal const int W_BIOODPADY_BTNPRIDAT = 175;
        /// <summary>
        /// BTNSTORNO (123) sits with DATSTORNO (121) and POPLATOK (122) in the shared 100–145
        /// range. The storno button therefore has the same number on all three waste forms.
        /// </summary>
        internal const int W_BIOODPADY_BTNSTORNO = 123;
        internal const int W_BIOODPADY_BTNUPRAVIT = 177;
        internal const int W_BIOODPADY_BTNVYMAZAT = 178;
        /// <summary>
        /// CBYTU shows the divergence above 145. It is 189 here, 193 on W_ODPADY and 192 on
        /// W_ODPADYRALBELIO.
        /// </summary>
        internal const int W_BIOODPADY_CBYTU = 189;
        /// <summary>
        /// The date-picker and refresh-button numbers (194 to 199) lie at the top of this form's
        /// range. For BIOODPADY they are 194, 195 and 196. For ODPADYRALBELIO they are 197, 198 and
        /// 199.
        /// </summary>
        internal const int W_BIOODPADY_DATETIMEPICKER1 = 196;
        internal const int W_BIOODPADY_DATNAR1 = 170;
        internal const int W_BIOODPADY_DATSTORNO = 121;
        /// <summary>
        /// DATUMOD1 and DATUMDO1 exist only in this block. Their labels run the other way round:
        /// FIXEDTEXTDATUMDO1 is 198 and FIXEDTEXTDATUMOD1 is 199, while the fields are OD1 172 and
        /// DO1 173. A label number cannot be derived from its field number by a fixed offset.
        /// </summary>
        internal const int W_BIOODPADY_DATUMDO1 = 173;
        internal const int W_BIOODPADY_DATUMOD1 = 172;
        internal const int W_BIOODPADY_DATVYST = 115;
        /// <summary>
        /// OD1 (116) and DO1 (117) are different controls from DATUMOD1 and DATUMDO1. Only the
        /// former pair is shared with the other two waste forms.
        /// </summary>
        internal const int W_BIOODPADY_DO1 = 117;
        internal const int W_BIOODPADY_DRUH = 164;
        internal const int W_BIOODPADY_DRUHNADOBY = 111;
        internal const int W_BIOODPADY_FIXEDTEXT10 = 142;
        internal const int W_BIOODPADY_FIXEDTEXT11 = 191;
        internal const int W_BIOODPADY_FIXEDTEXT12 = 188;
        internal const int W_BIOODPADY_FIXEDTEXT13 = 143;
        internal const int W_BIOODPADY_FIXEDTEXT18 = 148;
        internal const int W_BIOODPADY_FIXEDTEXT19 = 149;
        internal const int W_BIOODPADY_FIXEDTEXT20 = 150;
        internal const int W_BIOODPADY_FIXEDTEXT21 = 151;
        internal const int W_BIOODPADY_FIXEDTEXT22 = 152;
        internal const int W_BIOODPADY_FIXEDTEXT23 = 153;
        internal const int W_BIOODPADY_FIXEDTEXT24 = 154;
        /// <summary>
        /// FIXEDTEXT25 is 156 but FIXEDTEXT26 jumps to 197, so the label suffix does not follow the
        /// number order. W_ODPADY has no FIXEDTEXT26, and W_ODPADYRALBELIO uses 200 for it.
        /// </summary>
        internal const int W_BIOODPADY_FIXEDTEXT25 = 156;
        internal const int W_BIOODPADY_FIXEDTEXT26 = 197;
        internal const int W_BIOODPADY_FIXEDTEXT27 = 161;
        internal const int W_BIOODPADY_FIXEDTEXT28 = 157;
        internal const int W_BIOODPADY_FIXEDTEXTDATNAR = 184;
        internal const int W_BIOODPADY_FIXEDTEXTDATNAR1 = 185;
        internal const int W_BIOODPADY_FIXEDTEXTDATUMDO1 = 198;
        internal const int W_BIOODPADY_FIXEDTEXTDATUMOD1 = 199;
        internal const int W_BIOODPADY_FIXEDTEXTMENO = 182;
        internal const int W_BIOODPADY_FIXEDTEXTPRIEZV = 181;
        /// <summary>
        /// FIXEDTEXTZAP1 (201) and ZAPOCITAJ (200) appear only on this form. They are the two
        /// highest numbers in the block and lie above the 194–199 group.
        /// </summary>
        internal const int W_BIOODPADY_FIXEDTEXTZAP1 = 201;
        internal const int W_BIOODPADY_GROUPBOX1 = 140;
        internal const int W_BIOODPADY_GROUPBOX3 = 144;
        /// <summary>
        /// IDZOZNAM and TMST are adjacent here, at 192 and 193. The pair is 196/197 on W_ODPADY and
        /// 195/196 on W_ODPADYRALBELIO, so the same two names map to three different number pairs.
        /// </summary>
        internal const int W_BIOODPADY_IDZOZNAM = 192;
        internal const int W_BIOODPADY_KOREKCIA = 132;
        internal const int W_BIOODPADY_KS = 163;
        internal const int W_BIOODPADY_LOZKOKAP = 114;
        internal const int W_BIOODPADY_MENO1 = 169;
        internal const int W_BIOODPADY_MNOZSTVO = 113;
        /// <summary>
        /// OBDOBIE is 147 here but 148 on the other two waste forms. They put TXTPOCET at 146 and
        /// POPLULOZ at 147, which pushes OBDOBIE up by one.
        /// </summary>
        internal const int W_BIOODPADY_OBDOBIE = 147;
        internal const int W_BIOODPADY_OD1 = 116;
        internal const int W_BIOODPADY_P_DAN = 125;
        internal const int W_BIOODPADY_POCET = 110;
        internal const int W_BIOODPADY_POCETA = 141;
        internal const int W_BIOODPADY_POCETB = 136;
        internal const int W_BIOODPADY_POKUTY = 128;
        internal const int W_BIOODPADY_POPLATOK = 122;
        internal const int W_BIOODPADY_POPLNADOBA = 124;
        /// <summary>
        /// POPLULOZ takes 146 on this form only. The other two forms give it 147.
        /// </summary>
        internal const int W_BIOODPADY_POPLULOZ = 146;
        internal const int W_BIOODPADY_POVPOPL = 119;
        internal const int W_BIOODPADY_POZN = 118;
        internal const int W_BIOODPADY_POZNAMKA = 174;
        internal const int W_BIOODPADY_PRAV = 138;
        internal const int W_BIOODPADY_PRIEZV1 = 168;
        internal const int W_BIOODPADY_PRIEZVISKO = 137;
        internal const int W_BIOODPADY_RC = 165;
        internal const int W_BIOODPADY_RODCIS = 108;
        internal const int W_BIOODPADY_RODCIS1 = 109;
        internal const int W_BIOODPADY_SADZBA = 133;
        internal const int W_BIOODPADY_SADZBA1 = 135;
        internal const int W_BIOODPADY_SC_KS = 101;
        internal const int W_BIOODPADY_SC_NAZOV = 103;
        internal const int W_BIOODPADY_SC_OD1 = 105;
        internal const int W_BIOODPADY_SC_OD2 = 186;
        internal const int W_BIOODPADY_SC_OD3 = 187;
        internal const int W_BIOODPADY_SC_POZN = 107;
        internal const int W_BIOODPADY_SC_RODCIS = 102;
        internal const int W_BIOODPADY_SC_RODCIS1 = 145;
        internal const int W_BIOODPADY_SC_SALDO = 106;
        internal const int W_BIOODPADY_SPOLU = 131;
        internal const int W_BIOODPADY_STOLICKY = 112;
        internal const int W_BIOODPADY_SUPCIS = 190;
        /// <summary>
        /// TMST illustrates why names cannot be mapped across forms by number: it is 193 here, 197
        /// on W_ODPADY and 196 on W_ODPADYRALBELIO.
        /// </summary>
        internal const int W_BIOODPADY_TMST = 193;
        internal const int W_BIOODPADY_TXT1MNOZSTVO = 158;
        internal const int W_BIOODPADY_TXTPOCETA = 134;
        internal const int W_BIOODPADY_TXTPOCETB = 155;
        internal const int W_BIOODPADY_TXTPOCVYVOZOV = 104;
        internal const int W_BIOODPADY_TXTPOZNAMKA = 183;
        internal const int W_BIOODPADY_TXTRC = 167;
        internal const int W_BIOODPADY_TXTSADZBA = 159;
        internal const int W_BIOODPADY_TXTSADZBA1 = 160;
        internal const int W_BIOODPADY_TYP_ODPAD = 100;
        internal const int W_BIOODPADY_UHRP_DAN = 126;
        internal const int W_BIOODPADY_UHRPOK = 129;
        internal const int W_BIOODPADY_ULAVA = 120;
        internal const int W_BIOODPADY_ULICA = 139;
        internal const int W_BIOODPADY_ULICA1 = 171;
        /// <summary>
        /// ZAPOCITAJ (200) is the same number that W_ODPADYRALBELIO uses for FIXEDTEXT26.
        /// </summary>
        internal const int W_BIOODPADY_ZAPOCITAJ = 200;
        internal const int W_BIOODPADY_ZOZNAMVIEW = 176;
        internal const int W_BIOODPADY_ZVYSP_DAN = 127;
        internal const int W_BIOODPADY_ZVYSPOK = 130;
        /// <summary>
        /// The W_ODPADY block has no DATETIMEPICKER1, BTNAKTUALIZUJ or ZAPOCITAJ constant. Its
        /// highest number is 197, which BIOODPADY uses for FIXEDTEXT26 and ODPADYRALBELIO uses for
        /// BTNAKTUALIZUJ. The same number means different controls on different forms.
        /// </summary>
        internal const int W_ODPADY_BTNKOEF = 164;
        /// <summary>
        /// Above 151, each W_ODPADY control is one higher than its W_ODPADYRALBELIO namesake,
        /// because only W_ODPADY has GROUPBOX4 at 152. For example, BTNNULUJ is 172 here and 171
        /// there.
        /// </summary>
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
        /// EP_DAN, ESPOLU and EUHRP_DAN exist for W_ODPADY and W_ODPADYRALBELIO but not for
        /// W_BIOODPADY. Code written for all three forms cannot assume these controls exist.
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
        /// FIXEDTEXT21 is 153 here and 152 on W_ODPADYRALBELIO, where 152 is free because that form
        /// has no GROUPBOX4.
        /// </summary>
        internal const int W_ODPADY_FIXEDTEXT21 = 153;
        internal const int W_ODPADY_FIXEDTEXT22 = 154;
        internal const int W_ODPADY_FIXEDTEXT23 = 155;
        internal const int W_ODPADY_FIXEDTEXT24 = 156;
        internal const int W_ODPADY_FIXEDTEXT25 = 158;
        /// <summary>
        /// This block goes straight from FIXEDTEXT25 (158) to FIXEDTEXT27 (163). There is no
        /// FIXEDTEXT26 constant for W_ODPADY.
        /// </summary>
        internal const int W_ODPADY_FIXEDTEXT27 = 163;
        internal const int W_ODPADY_FIXEDTEXT28 = 159;
        internal const int W_ODPADY_FIXEDTEXTDATNAR = 188;
        internal const int W_ODPADY_FIXEDTEXTDATNAR1 = 189;
        internal const int W_ODPADY_FIXEDTEXTMENO = 186;
        internal const int W_ODPADY_FIXEDTEXTPRIEZV = 185;
        internal const int W_ODPADY_GROUPBOX1 = 140;
        internal const int W_ODPADY_GROUPBOX3 = 144;
        /// <summary>
        /// GROUPBOX4 exists only in the W_ODPADY block. It is the control that shifts every later
        /// number here one above the W_ODPADYRALBELIO value.
        /// </summary>
        internal const int W_ODPADY_GROUPBOX4 = 152;
        /// <summary>
        /// IDZOZNAM (196) and TMST (197) are the two highest numbers in this block.
        /// </summary>
        internal const int W_ODPADY_IDZOZNAM = 196;
        internal const int W_ODPADY_KOREKCIA = 132;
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
        /// <summary>
        /// TXTEP_DAN (168) directly follows EP_DAN (167), and KS follows at 169. On
        /// W_ODPADYRALBELIO the same three are 167, 166 and 168.
        /// </summary>
        internal const int W_ODPADY_TXTEP_DAN = 168;
        /// <summary>
        /// TXTPOCET (146) exists only in the W_ODPADY and W_ODPADYRALBELIO blocks. On W_BIOODPADY,
        /// 146 is POPLULOZ, so the same number there names a different control.
        /// </summary>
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
        internal const int W_ODPADY_ZOZNAMVIEW = 180;
        internal const int W_ODPADY_ZVYSP_DAN = 127;
        internal const int W_ODPADY_ZVYSPOK = 130;
        /// <summary>
        /// The ODPADYRALBELIO block runs from 100 to 201. When adding a control here, choose a
        /// number not already listed in this block. Matching numbers from the other waste forms do
        /// not matter.
        /// </summary>
        internal const int W_ODPADYRALBELIO_BTNAKTUALIZUJ = 197;
        /// <summary>
        /// BTNAKTUALIZUJ1 (198) and DATETIMEPICKER1 (199) follow BTNAKTUALIZUJ (197). The refresh
        /// group is contiguous here, as on W_BIOODPADY at 194–196.
        /// </summary>
        internal const int W_ODPADYRALBELIO_BTNAKTUALIZUJ1 = 198;
        internal const int W_ODPADYRALBELIO_BTNKOEF = 163;
        internal const int W_ODPADYRALBELIO_BTNNULUJ = 171;
        internal const int W_ODPADYRALBELIO_BTNOK = 182;
        internal const int W_ODPADYRALBELIO_BTNOPUSTIT = 183;
        internal const int W_ODPADYRALBELIO_BTNPRIDAT = 178;
        internal const int W_ODPADYRALBELIO_BTNSTORNO = 123;
        internal const int W_ODPADYRALBELIO_BTNUPRAVIT = 180;
        internal const int W_ODPADYRALBELIO_BTNVYMAZAT = 181;
        internal const int W_ODPADYRALBELIO_CBYTU = 192;
        internal const int W_ODPADYRALBELIO_DATETIMEPICKER1 = 199;
        internal const int W_ODPADYRALBELIO_DATNAR1 = 175;
        internal const int W_ODPADYRALBELIO_DATSTORNO = 121;
        internal const int W_ODPADYRALBELIO_DATVYST = 115;
        internal const int W_ODPADYRALBELIO_DO1 = 117;
        internal const int W_ODPADYRALBELIO_DRUH = 169;
        internal const int W_ODPADYRALBELIO_DRUHNADOBY = 111;
        /// <summary>
        /// EP_DAN, ESPOLU and EUHRP_DAN keep the same relative order as on W_ODPADY: ESPOLU, then
        /// EUHRP_DAN, then EP_DAN. Each value is one lower than on W_ODPADY, for example ESPOLU 164
        /// against 165.
        /// </summary>
        internal const int W_ODPADYRALBELIO_EP_DAN = 166;
        internal const int W_ODPADYRALBELIO_ESPOLU = 164;
        internal const int W_ODPADYRALBELIO_EUHRP_DAN = 165;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT10 = 142;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT11 = 194;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT12 = 191;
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
        /// FIXEDTEXT26 (200) and FIXEDTEXT29 (201) sit above the refresh group. FIXEDTEXT29 has no
        /// counterpart in either other waste block.
        /// </summary>
        internal const int W_ODPADYRALBELIO_FIXEDTEXT26 = 200;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT27 = 162;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT28 = 158;
        internal const int W_ODPADYRALBELIO_FIXEDTEXT29 = 201;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATNAR = 187;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTDATNAR1 = 188;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTMENO = 185;
        internal const int W_ODPADYRALBELIO_FIXEDTEXTPRIEZV = 184;
        internal const int W_ODPADYRALBELIO_GROUPBOX1 = 140;
        internal const int W_ODPADYRALBELIO_GROUPBOX3 = 144;
        /// <summary>
        /// IDZOZNAM (195) and TMST (196) sit just below BTNAKTUALIZUJ (197). On W_ODPADY, 197 is
        /// TMST itself.
        /// </summary>
        internal const int W_ODPADYRALBELIO_IDZOZNAM = 195;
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
        internal const int W_ODPADYRALBELIO_POZNAMKA = 177;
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
        internal const int W_ODPADYRALBELIO_SC_OD2 = 189;
        internal const int W_ODPADYRALBELIO_SC_OD3 = 190;
        internal const int W_ODPADYRALBELIO_SC_POZN = 107;
        internal const int W_ODPADYRALBELIO_SC_RODCIS = 102;
        internal const int W_ODPADYRALBELIO_SC_RODCIS1 = 145;
        internal const int W_ODPADYRALBELIO_SC_SALDO = 106;
        internal const int W_ODPADYRALBELIO_SPOLU = 131;
        internal const int W_ODPADYRALBELIO_STOLICKY = 112;
        internal const int W_ODPADYRALBELIO_SUPCIS = 193;
        internal const int W_ODPADYRALBELIO_TMST = 196;
        internal const int W_ODPADYRALBELIO_TXT1MNOZSTVO = 159;
        internal const int W_ODPADYRALBELIO_TXTEP_DAN = 167;
        /// <summary>
        /// TXTPOCET has the value 146 on both this form and W_ODPADY. The two forms agree on every
        /// number up to 151 and differ from 152 upward.
        /// </summary>
        internal const int W_ODPADYRALBELIO_TXTPOCET = 146;
        internal const int W_ODPADYRALBELIO_TXTPOCETA = 134;
        internal const int W_ODPADYRALBELIO_TXTPOCETB = 156;
        internal const int W_ODPADYRALBELIO_TXTPOCVYVOZOV = 104;
        internal const int W_ODPADYRALBELIO_TXTPOZNAMKA = 186;
        internal const int W_ODPADYRALBELIO_TXTRC = 172;
        internal const int W_ODPADYRALBELIO_TXTSADZBA = 160;
        internal const int W_ODPADYRALBELIO_TXTSADZBA1 = 161;
        internal const int W_ODPADYRALBELIO_TYP_ODPAD = 100;
        internal const int W_ODPADYRALBELIO_UHRP_DAN = 126;
        internal const int W_ODPADYRALBELIO_UHRPOK = 129;
        internal const int W_ODPADYRALBELIO_ULAVA = 120;
        internal const int W_ODPADYRALBELIO_ULICA = 139;
        internal const int W_ODPADYRALBELIO_ULICA1 = 176;
        internal const int W_ODPADYRALBELIO_ZOZNAMVIEW = 179;
        internal const int W_ODPADYRALBELIO_ZVYSP_DAN = 127;
        internal const int W_ODPADYRALBELIO_ZVYSPOK = 130;
    }
    /// <summary>
    /// Identifiers for the invoice form, running from 100 (SC_UBYTKAP) to 153 (TXTCENA). They form
    /// their own numbering and do not follow the waste forms' layout. Some names carry the same
    /// number as on the waste forms, such as POZN 118 and POKUTY 128. Others do not: P_DAN is 115
    /// here but 125 there, and SPOLU is 117 here but 131 there.
    /// </summary>
    internal static class InvoiceFormControlIds
    {
        internal const int W_FAKT_BTNNULUJ = 150;
        internal const int W_FAKT_BTNOK = 146;
        internal const int W_FAKT_BTNOPUSTIT = 149;
        internal const int W_FAKT_BTNPRIDAT = 122;
        internal const int W_FAKT_BTNUPRAVIT = 121;
        internal const int W_FAKT_BTNVYMAZAT = 123;
        internal const int W_FAKT_CENA = 145;
        internal const int W_FAKT_DATVYST = 112;
        internal const int W_FAKT_DICO = 111;
        /// <summary>
        /// ESPOLU (139), EUHRP_DAN (140) and EP_DAN (141) keep the same relative order they have on
        /// W_ODPADY and W_ODPADYRALBELIO, but at values of their own.
        /// </summary>
        internal const int W_FAKT_EP_DAN = 141;
        internal const int W_FAKT_ESPOLU = 139;
        internal const int W_FAKT_EUHRP_DAN = 140;
        internal const int W_FAKT_FIXEDTEXT12 = 120;
        internal const int W_FAKT_FIXEDTEXT13 = 124;
        internal const int W_FAKT_FIXEDTEXT25 = 125;
        internal const int W_FAKT_FIXEDTEXT26 = 127;
        internal const int W_FAKT_GROUPBOX1 = 119;
        internal const int W_FAKT_GROUPBOX2 = 134;
        internal const int W_FAKT_GROUPBOX3 = 136;
        internal const int W_FAKT_ICO = 110;
        internal const int W_FAKT_IDZOZNAM = 147;
        internal const int W_FAKT_KS = 108;
        internal const int W_FAKT_MNOZSTVO = 114;
        internal const int W_FAKT_MNOZSTVO1 = 144;
        internal const int W_FAKT_P_DAN = 115;
        internal const int W_FAKT_POKUTY = 128;
        internal const int W_FAKT_POZN = 118;
        internal const int W_FAKT_PRAV = 109;
        internal const int W_FAKT_PRIEZVISKO = 105;
        internal const int W_FAKT_PRIJEMKA = 143;
        internal const int W_FAKT_RODCIS = 104;
        internal const int W_FAKT_RODCIS1 = 106;
        internal const int W_FAKT_ROK = 107;
        /// <summary>
        /// SC_OD1 is 101 here, while the waste forms use 105 for SC_OD1. A name shared between this
        /// class and the waste class does not give the number.
        /// </summary>
        internal const int W_FAKT_SC_DO1 = 102;
        internal const int W_FAKT_SC_MA_DAT1 = 126;
        internal const int W_FAKT_SC_OD1 = 101;
        internal const int W_FAKT_SC_POZN = 103;
        /// <summary>
        /// SC_RODCIS1 to SC_RODCIS5 are 132, 133, 135, 137 and 138. GROUPBOX2 (134) and GROUPBOX3
        /// (136) fall between them, so the number for index n cannot be computed by adding n to a
        /// base.
        /// </summary>
        internal const int W_FAKT_SC_RODCIS1 = 132;
        internal const int W_FAKT_SC_RODCIS2 = 133;
        internal const int W_FAKT_SC_RODCIS3 = 135;
        internal const int W_FAKT_SC_RODCIS4 = 137;
        internal const int W_FAKT_SC_RODCIS5 = 138;
        internal const int W_FAKT_SC_UBYTKAP = 100;
        internal const int W_FAKT_SPLATNOST = 113;
        internal const int W_FAKT_SPOLU = 117;
        internal const int W_FAKT_SUBFAKT = 121;
        internal const int W_FAKT_SUBFAKTVIEW = 142;
        internal const int W_FAKT_TMST = 148;
        /// <summary>
        /// TXTPRIJEMKA 151, TXTMNOZSTVO 152 and TXTCENA 153 each sit eight above PRIJEMKA 143,
        /// MNOZSTVO1 144 and CENA 145. Nothing in the code ties the pairs together, so each value
        /// must be read from its own constant.
        /// </summary>
        internal const int W_FAKT_TXTCENA = 153;
        internal const int W_FAKT_TXTEUR = 142;
        internal const int W_FAKT_TXTMNOZSTVO = 152;
        internal const int W_FAKT_TXTPRIJEMKA = 151;
        internal const int W_FAKT_UHRP_DAN = 116;
        /// <summary>
        /// UHRPOK (129) matches the waste forms, as do POKUTY (128) and ZVYSPOK (130). ZVYSP_DAN,
        /// however, is 131 here and 127 on the waste forms.
        /// </summary>
        internal const int W_FAKT_UHRPOK = 129;
        internal const int W_FAKT_ZVYSP_DAN = 131;
        internal const int W_FAKT_ZVYSPOK = 130;
    }
}
