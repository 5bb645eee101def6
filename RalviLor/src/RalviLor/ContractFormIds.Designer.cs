using System.Resources;
using System.Runtime.CompilerServices;

namespace RalviLor
{
	internal static class ContractFormIds
	{
		internal const int DODATKY_DODATOK = 106;

		internal const int DODATKY_OBSAH = 102;

		internal const int DODATKY_PARCELA = 103;

		internal const int DODATKY_PODPIS = 100;

		internal const int DODATKY_POPIS = 105;

		internal const int DODATKY_SUMA = 104;

		internal const int DODATKY_TERMIN = 101;

		internal const int TABCONTROL1_PAGE1_FIXEDTEXT1 = 105;

		internal const int TABCONTROL1_PAGE1_FIXEDTEXT2 = 106;

		internal const int TABCONTROL1_PAGE1_FIXEDTEXT3 = 107;

		internal const int TABCONTROL1_PAGE1_FIXEDTEXT4 = 108;

		internal const int TABCONTROL1_PAGE1_FIXEDTEXT5 = 109;

		internal const int TABCONTROL1_PAGE1_ICOM = 100;

		internal const int TABCONTROL1_PAGE1_PODNIK3M = 102;

		internal const int TABCONTROL1_PAGE1_PODNIK4M = 103;

		internal const int TABCONTROL1_PAGE1_PODNIKM = 101;

		internal const int TABCONTROL1_PAGE1_PODPPARTM = 104;

		internal const int TABCONTROL1_PAGE2_FIXEDTEXT1 = 104;

		internal const int TABCONTROL1_PAGE2_FIXEDTEXT2 = 105;

		internal const int TABCONTROL1_PAGE2_FIXEDTEXT3 = 106;

		internal const int TABCONTROL1_PAGE2_FIXEDTEXT4 = 107;

		internal const int TABCONTROL1_PAGE2_FIXEDTEXT5 = 109;

		internal const int TABCONTROL1_PAGE2_ICOM = 100;

		internal const int TABCONTROL1_PAGE2_PODNIK3M = 102;

		internal const int TABCONTROL1_PAGE2_PODNIK4M = 103;

		internal const int TABCONTROL1_PAGE2_PODNIKM = 101;

		internal const int TABCONTROL1_PAGE2_PODPISALM = 108;

		internal const int W_STAVKY_CCC = 136;

		internal const int ContractButtonSave = 177;

		internal const int ContractButtonDelete = 179;

		internal const int W_ZMLUVY_CELK_CENA = 119;

		internal const int ContractNumberType = 104;

		internal const int W_ZMLUVY_DAT_PODPIS = 112;

		internal const int W_ZMLUVY_DODATKY = 176;

		internal const int W_ZMLUVY_DODATOK = 108;

		internal const int ContractKind = 125;

		internal const int ContractEpTax = 187;

		internal const int W_ZMLUVY_ESPOLU = 191;

		internal const int ContractUhrpEpTax = 188;

		internal const int ContractEvc = 103;

		internal const int W_ZMLUVY_FIXEDTEXT15 = 158;

		internal const int W_ZMLUVY_FIXEDTEXT16 = 159;

		internal const int W_ZMLUVY_FIXEDTEXT26 = 141;

		internal const int W_ZMLUVY_FIXEDTEXT27 = 144;

		internal const int W_ZMLUVY_FIXEDTEXT28 = 145;

		internal const int W_ZMLUVY_FIXEDTEXT29 = 146;

		internal const int W_ZMLUVY_FIXEDTEXT30 = 147;

		internal const int W_ZMLUVY_FIXEDTEXT31 = 148;

		internal const int W_ZMLUVY_FIXEDTEXT32 = 162;

		internal const int W_ZMLUVY_FIXEDTEXT33 = 149;

		internal const int W_ZMLUVY_FIXEDTEXT34 = 151;

		internal const int W_ZMLUVY_FIXEDTEXT35 = 152;

		internal const int W_ZMLUVY_FIXEDTEXT36 = 153;

		internal const int W_ZMLUVY_FIXEDTEXT37 = 154;

		internal const int W_ZMLUVY_FIXEDTEXT38 = 155;

		internal const int W_ZMLUVY_FIXEDTEXT39 = 156;

		internal const int W_ZMLUVY_FIXEDTEXT40 = 163;

		internal const int W_ZMLUVY_FIXEDTEXT41 = 164;

		internal const int W_ZMLUVY_FIXEDTEXT42 = 165;

		internal const int W_ZMLUVY_FIXEDTEXT43 = 166;

		internal const int W_ZMLUVY_FIXEDTEXT44 = 180;

		internal const int W_ZMLUVY_FIXEDTEXT45 = 181;

		internal const int W_ZMLUVY_FIXEDTEXT47 = 172;

		internal const int W_ZMLUVY_FIXEDTEXT48 = 173;

		internal const int W_ZMLUVY_FIXEDTEXT49 = 169;

		internal const int W_ZMLUVY_FIXEDTEXT50 = 174;

		internal const int W_ZMLUVY_FIXEDTEXT51 = 182;

		internal const int W_ZMLUVY_FIXEDTEXT52 = 184;

		internal const int W_ZMLUVY_GROUPBOX10 = 170;

		internal const int W_ZMLUVY_GROUPBOX11 = 183;

		internal const int W_ZMLUVY_GROUPBOX12 = 185;

		internal const int W_ZMLUVY_GROUPBOX13 = 150;

		internal const int W_ZMLUVY_GROUPBOX14 = 178;

		internal const int W_ZMLUVY_GROUPBOX16 = 157;

		internal const int W_ZMLUVY_GROUPBOX17 = 160;

		internal const int W_ZMLUVY_GROUPBOX18 = 161;

		internal const int W_ZMLUVY_GROUPBOX6 = 168;

		internal const int W_ZMLUVY_GROUPBOX9 = 167;

		internal const int ContractCorrection = 171;

		internal const int ContractConstSymbol = 124;

		internal const int W_ZMLUVY_ODDELENIE = 106;

		internal const int ContractPTax = 118;

		internal const int W_ZMLUVY_PARCCISLO = 111;

		internal const int W_ZMLUVY_PERC1 = 121;

		internal const int W_ZMLUVY_PERC2 = 120;

		internal const int W_ZMLUVY_PLATNDO = 115;

		internal const int W_ZMLUVY_PLATNOD = 114;

		internal const int ContractPaymentAmount = 126;

		internal const int W_ZMLUVY_POKUTY = 137;

		internal const int W_ZMLUVY_POPIS_DRUH = 105;

		internal const int ContractApprovalDate = 127;

		internal const int ContractApprovalEvc = 107;

		internal const int W_ZMLUVY_POV_UCEL = 109;

		internal const int ContractNote = 175;

		internal const int W_ZMLUVY_PRAV = 102;

		internal const int W_ZMLUVY_PREDMET = 110;

		internal const int W_ZMLUVY_PREV_PRAV = 113;

		internal const int W_ZMLUVY_PRIEZVISKO = 123;

		internal const int W_ZMLUVY_RODCIS = 100;

		internal const int W_ZMLUVY_RODCIS1 = 101;

		internal const int ContractRate = 117;

		internal const int ContractScName1 = 142;

		internal const int W_ZMLUVY_SC_RODCIS1 = 143;

		internal const int W_ZMLUVY_SPOLU = 140;

		internal const int W_ZMLUVY_TXTEP_DAN = 186;

		internal const int W_ZMLUVY_TXTESPOLU = 190;

		internal const int ContractTextUhrpEpTax = 189;

		internal const int ContractUhrpTax = 122;

		internal const int ContractUhrpOk = 138;

		internal const int W_ZMLUVY_VYMERA = 116;

		internal const int W_ZMLUVY_ZPICO = 132;

		internal const int W_ZMLUVY_ZPICO1 = 128;

		internal const int W_ZMLUVY_ZPMESTO = 135;

		internal const int W_ZMLUVY_ZPMESTO1 = 131;

		internal const int ContractZpName = 133;

		internal const int ContractZpName1 = 129;

		internal const int W_ZMLUVY_ZPULICA = 134;

		internal const int W_ZMLUVY_ZPULICA1 = 130;

		internal const int ContractIncreasedTax = 136;

		internal const int ContractSurcharge = 139;
	}
}
