using System.Resources;
using System.Runtime.CompilerServices;

namespace RalviLor
{
	internal static class IxreliaFormIds
	{
		internal const int DODATKY_DODATOK = 106;

		internal const int DODATKY_OBSAH = 102;

		internal const int DODATKY_PARCELA = 103;

		internal const int DODATKY_PODPIS = 100;

		internal const int DODATKY_POPIS = 105;

		internal const int DODATKY_SUMA = 104;

		internal const int DODATKY_TERMIN = 101;

		internal const int DODATKYIXRELIA_DODATOK = 106;

		internal const int DODATKYIXRELIA_OBSAH = 102;

		internal const int DODATKYIXRELIA_PARCELA = 103;

		internal const int DODATKYIXRELIA_PODPIS = 100;

		internal const int DODATKYIXRELIA_POPIS = 105;

		internal const int DODATKYIXRELIA_SUMA = 104;

		internal const int DODATKYIXRELIA_TERMIN = 101;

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

		internal const int ContractButton1 = 188;

		internal const int ContractButton10 = 206;

		internal const int ContractButton11 = 202;

		internal const int ContractButton12 = 201;

		internal const int ContractButton2 = 196;

		internal const int ContractButton3 = 197;

		internal const int ContractButton4 = 198;

		internal const int ContractButton5 = 199;

		internal const int ContractButton6 = 200;

		internal const int ContractButton7 = 203;

		internal const int ContractButton8 = 204;

		internal const int ContractButton9 = 205;

		internal const int W_ZMLUVY_BTNTYP = 183;

		internal const int ContractButtonSave = 172;

		internal const int ContractButtonDelete = 173;

		internal const int ContractButtonCreatePayment = 184;

		internal const int W_ZMLUVY_CELK_CENA = 119;

		internal const int W_ZMLUVY_CFAKTURY1 = 186;

		internal const int W_ZMLUVY_CFAKTURY10 = 210;

		internal const int W_ZMLUVY_CFAKTURY11 = 211;

		internal const int W_ZMLUVY_CFAKTURY12 = 212;

		internal const int W_ZMLUVY_CFAKTURY2 = 189;

		internal const int W_ZMLUVY_CFAKTURY3 = 190;

		internal const int W_ZMLUVY_CFAKTURY4 = 191;

		internal const int W_ZMLUVY_CFAKTURY5 = 192;

		internal const int W_ZMLUVY_CFAKTURY6 = 193;

		internal const int W_ZMLUVY_CFAKTURY7 = 207;

		internal const int W_ZMLUVY_CFAKTURY8 = 208;

		internal const int W_ZMLUVY_CFAKTURY9 = 209;

		internal const int ContractNumberType = 104;

		internal const int W_ZMLUVY_DAT_PODPIS = 112;

		internal const int W_ZMLUVY_DODATKY = 171;

		internal const int W_ZMLUVY_DODATOK = 107;

		internal const int ContractKind = 125;

		internal const int ContractEpTax = 182;

		internal const int W_ZMLUVY_ESPOLU = 178;

		internal const int ContractUhrpEpTax = 179;

		internal const int ContractEvc = 103;

		internal const int W_ZMLUVY_FIXEDTEXT15 = 154;

		internal const int W_ZMLUVY_FIXEDTEXT16 = 155;

		internal const int W_ZMLUVY_FIXEDTEXT26 = 141;

		internal const int W_ZMLUVY_FIXEDTEXT27 = 144;

		internal const int W_ZMLUVY_FIXEDTEXT32 = 157;

		internal const int W_ZMLUVY_FIXEDTEXT33 = 145;

		internal const int W_ZMLUVY_FIXEDTEXT34 = 147;

		internal const int W_ZMLUVY_FIXEDTEXT35 = 148;

		internal const int W_ZMLUVY_FIXEDTEXT36 = 149;

		internal const int W_ZMLUVY_FIXEDTEXT37 = 150;

		internal const int W_ZMLUVY_FIXEDTEXT38 = 151;

		internal const int W_ZMLUVY_FIXEDTEXT39 = 152;

		internal const int W_ZMLUVY_FIXEDTEXT40 = 158;

		internal const int W_ZMLUVY_FIXEDTEXT41 = 159;

		internal const int W_ZMLUVY_FIXEDTEXT42 = 160;

		internal const int W_ZMLUVY_FIXEDTEXT43 = 161;

		internal const int W_ZMLUVY_FIXEDTEXT44 = 185;

		internal const int W_ZMLUVY_FIXEDTEXT45 = 181;

		internal const int W_ZMLUVY_FIXEDTEXT47 = 167;

		internal const int W_ZMLUVY_FIXEDTEXT48 = 168;

		internal const int W_ZMLUVY_FIXEDTEXT49 = 164;

		internal const int W_ZMLUVY_FIXEDTEXT50 = 169;

		internal const int W_ZMLUVY_FIXEDTEXT51 = 174;

		internal const int W_ZMLUVY_FIXEDTEXT52 = 176;

		internal const int W_ZMLUVY_GROUPBOX10 = 165;

		internal const int W_ZMLUVY_GROUPBOX11 = 175;

		internal const int W_ZMLUVY_GROUPBOX13 = 146;

		internal const int W_ZMLUVY_GROUPBOX16 = 153;

		internal const int W_ZMLUVY_GROUPBOX18 = 156;

		internal const int W_ZMLUVY_GROUPBOX6 = 163;

		internal const int W_ZMLUVY_GROUPBOX9 = 162;

		internal const int W_ZMLUVY_KONTROLAEXISTENCIEFAKTUR = 194;

		internal const int ContractCorrection = 166;

		internal const int ContractConstSymbol = 124;

		internal const int ContractFillPayments = 195;

		internal const int W_ZMLUVY_ODDELENIE = 105;

		internal const int ContractPTax = 118;

		internal const int W_ZMLUVY_PARCCISLO = 111;

		internal const int W_ZMLUVY_PERC1 = 121;

		internal const int W_ZMLUVY_PERC2 = 120;

		internal const int W_ZMLUVY_PLATNDO = 115;

		internal const int W_ZMLUVY_PLATNOD = 114;

		internal const int ContractPaymentAmount = 126;

		internal const int W_ZMLUVY_POKUTY = 137;

		internal const int W_ZMLUVY_POPIS_DRUH = 110;

		internal const int ContractApprovalDate = 127;

		internal const int ContractApprovalEvc = 106;

		internal const int W_ZMLUVY_POV_UCEL = 108;

		internal const int ContractNote = 170;

		internal const int W_ZMLUVY_PRAV = 102;

		internal const int W_ZMLUVY_PREDMET = 109;

		internal const int W_ZMLUVY_PREV_PRAV = 113;

		internal const int W_ZMLUVY_PRIEZVISKO = 123;

		internal const int W_ZMLUVY_RODCIS = 100;

		internal const int W_ZMLUVY_RODCIS1 = 101;

		internal const int ContractRate = 117;

		internal const int ContractScVatId1 = 187;

		internal const int ContractScName1 = 142;

		internal const int W_ZMLUVY_SC_RODCIS1 = 143;

		internal const int W_ZMLUVY_SPOLU = 140;

		internal const int W_ZMLUVY_TXTEP_DAN = 181;

		internal const int W_ZMLUVY_TXTESPOLU = 177;

		internal const int ContractTextUhrpEpTax = 180;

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

		internal const int W_ZMLUVYIXRELIA_BTN1 = 188;

		internal const int W_ZMLUVYIXRELIA_BTN10 = 206;

		internal const int W_ZMLUVYIXRELIA_BTN11 = 202;

		internal const int W_ZMLUVYIXRELIA_BTN12 = 201;

		internal const int W_ZMLUVYIXRELIA_BTN2 = 196;

		internal const int W_ZMLUVYIXRELIA_BTN3 = 197;

		internal const int W_ZMLUVYIXRELIA_BTN4 = 198;

		internal const int W_ZMLUVYIXRELIA_BTN5 = 199;

		internal const int W_ZMLUVYIXRELIA_BTN6 = 200;

		internal const int W_ZMLUVYIXRELIA_BTN7 = 203;

		internal const int W_ZMLUVYIXRELIA_BTN8 = 204;

		internal const int W_ZMLUVYIXRELIA_BTN9 = 205;

		internal const int IxreliaContractButtonInsert = 213;

		internal const int W_ZMLUVYIXRELIA_BTNTYP = 183;

		internal const int IxreliaContractButtonSave = 172;

		internal const int IxreliaContractButtonDelete = 173;

		internal const int IxreliaContractButtonCreatePayment = 184;

		internal const int W_ZMLUVYIXRELIA_CELK_CENA = 119;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY1 = 186;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY10 = 210;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY11 = 211;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY12 = 212;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY2 = 189;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY3 = 190;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY4 = 191;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY5 = 192;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY6 = 193;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY7 = 207;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY8 = 208;

		internal const int W_ZMLUVYIXRELIA_CFAKTURY9 = 209;

		internal const int IxreliaContractNumberType = 104;

		internal const int W_ZMLUVYIXRELIA_DAT_PODPIS = 112;

		internal const int W_ZMLUVYIXRELIA_DODATKYIXRELIA = 171;

		internal const int W_ZMLUVYIXRELIA_DODATOK = 107;

		internal const int IxreliaContractKind = 125;

		internal const int IxreliaContractEpTax = 182;

		internal const int W_ZMLUVYIXRELIA_ESPOLU = 178;

		internal const int IxreliaContractUhrpEpTax = 179;

		internal const int IxreliaContractEvc = 103;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT15 = 154;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT16 = 155;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT26 = 141;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT27 = 144;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT32 = 157;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT33 = 145;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT34 = 147;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT35 = 148;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT36 = 149;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT37 = 150;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT38 = 151;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT39 = 152;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT40 = 158;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT41 = 159;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT42 = 160;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT43 = 161;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT44 = 185;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT47 = 167;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT48 = 168;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT49 = 164;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT50 = 169;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT51 = 174;

		internal const int W_ZMLUVYIXRELIA_FIXEDTEXT52 = 176;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX10 = 165;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX11 = 175;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX13 = 146;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX16 = 153;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX18 = 156;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX6 = 163;

		internal const int W_ZMLUVYIXRELIA_GROUPBOX9 = 162;

		internal const int W_ZMLUVYIXRELIA_KONTROLAEXISTENCIEFAKTUR = 194;

		internal const int IxreliaContractCorrection = 166;

		internal const int IxreliaContractConstSymbol = 124;

		internal const int IxreliaContractFillPayments = 195;

		internal const int W_ZMLUVYIXRELIA_ODDELENIE = 105;

		internal const int IxreliaContractPTax = 118;

		internal const int W_ZMLUVYIXRELIA_PARCCISLO = 111;

		internal const int W_ZMLUVYIXRELIA_PERC1 = 121;

		internal const int W_ZMLUVYIXRELIA_PERC2 = 120;

		internal const int W_ZMLUVYIXRELIA_PLATNDO = 115;

		internal const int W_ZMLUVYIXRELIA_PLATNOD = 114;

		internal const int IxreliaContractPaymentAmount = 126;

		internal const int W_ZMLUVYIXRELIA_POKUTY = 137;

		internal const int W_ZMLUVYIXRELIA_POPIS_DRUH = 110;

		internal const int IxreliaContractApprovalDate = 127;

		internal const int IxreliaContractApprovalEvc = 106;

		internal const int W_ZMLUVYIXRELIA_POV_UCEL = 108;

		internal const int IxreliaContractNote = 170;

		internal const int W_ZMLUVYIXRELIA_PRAV = 102;

		internal const int W_ZMLUVYIXRELIA_PREDMET = 109;

		internal const int W_ZMLUVYIXRELIA_PREV_PRAV = 113;

		internal const int W_ZMLUVYIXRELIA_PRIEZVISKO = 123;

		internal const int W_ZMLUVYIXRELIA_RODCIS = 100;

		internal const int W_ZMLUVYIXRELIA_RODCIS1 = 101;

		internal const int IxreliaContractRate = 117;

		internal const int IxreliaContractScVatId1 = 187;

		internal const int IxreliaContractScName1 = 142;

		internal const int W_ZMLUVYIXRELIA_SC_RODCIS1 = 143;

		internal const int W_ZMLUVYIXRELIA_SPOLU = 140;

		internal const int W_ZMLUVYIXRELIA_TXTEP_DAN = 181;

		internal const int W_ZMLUVYIXRELIA_TXTESPOLU = 177;

		internal const int IxreliaContractTextUhrpEpTax = 180;

		internal const int IxreliaContractUhrpTax = 122;

		internal const int IxreliaContractUhrpOk = 138;

		internal const int W_ZMLUVYIXRELIA_VYMERA = 116;

		internal const int W_ZMLUVYIXRELIA_ZPICO = 132;

		internal const int W_ZMLUVYIXRELIA_ZPICO1 = 128;

		internal const int W_ZMLUVYIXRELIA_ZPMESTO = 135;

		internal const int W_ZMLUVYIXRELIA_ZPMESTO1 = 131;

		internal const int IxreliaContractZpName = 133;

		internal const int IxreliaContractZpName1 = 129;

		internal const int W_ZMLUVYIXRELIA_ZPULICA = 134;

		internal const int W_ZMLUVYIXRELIA_ZPULICA1 = 130;

		internal const int IxreliaContractIncreasedTax = 136;

		internal const int IxreliaContractSurcharge = 139;
	}
}
