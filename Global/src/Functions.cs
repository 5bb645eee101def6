/*
 * Declares the process-wide shared variables of the program as public static fields of one static
 * class, with no logic beyond two empty methods. Any code can read and overwrite these fields, and
 * every other reader sees the change at once. Fields that have an initializer get their starting
 * value during the class's static initialization, which runs before the class is first used. Every
 * field after the initialized block keeps its type's default until some other routine assigns it,
 * so the order in which startup code fills them decides what later readers find.
 */
using System;
using ObvaRo;
using ObvaRo.VO;
using VO;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;

namespace Global

{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited. Callers name its members as
    /// Functions.X, or import them with using static, as this file does for the two ObvaRo
    /// Functions classes. Inside this class its own member names win over any same-named member
    /// brought in by those imports.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Every String field from here down to uzivatel starts as an empty string, not null. Code
        /// can call Trim, Length or comparison methods on them before anything is assigned without
        /// a null check, and a test for "not set yet" has to compare with "", not with null. That
        /// holds only until some code assigns null to one of them, since nothing here stops that.
        /// </summary>
        public static String G_CISLO_KONANIA = "";
        public static String G_CISLO_VZN = "";
        public static String G_DBAUTNEVYH = "";
        public static String G_DBAUTPRED = "";
        public static String G_DBNAJOM = "";
        public static String G_DBNAME = "";
        public static String G_DBPES = "";
        public static String G_FUNKCIA = "";
        public static String G_ibaDZNPESAUPAUN = "";
        public static String G_KS_Dzn = "";
        public static String G_KSUHRADYDZN2013 = "";
        public static String G_MENO_STAROSTU = "";
        public static String G_NazovUradu = "";
        public static String G_PocetKopii = "";
        /// <summary>
        /// These eight values are separate fields, not one array. Code that wants all of them has
        /// to name each one; it cannot loop over an index.
        /// </summary>
        public static String G_Hodnota1PreVymerDZN = "";
        public static String G_Hodnota2PreVymerDZN = "";
        public static String G_Hodnota3PreVymerDZN = "";
        public static String G_Hodnota4PreVymerDZN = "";
        public static String G_Hodnota5PreVymerDZN = "";
        public static String G_Hodnota6PreVymerDZN = "";
        public static String G_Hodnota7PreVymerDZN = "";
        public static String G_Hodnota8PreVymerDZN = "";
        public static String G_PocetPreVymerAUN = "";
        public static String G_PocetPreVymerAUP = "";
        public static String G_PocetPreVymerPES = "";
        public static String G_PocetSplAun = "";
        public static String G_PocetSplAup = "";
        public static String G_PocetSplDzn = "";
        public static String G_PocetSplPes = "";
        public static String G_PscMestoUradu = "";
        public static String G_SadzbaPreVymerAUN = "";
        public static String G_SadzbaPreVymerAUP = "";
        public static String G_SadzbaPreVymerPES = "";
        public static String G_SumaPreVymerAUN = "";
        public static String G_SumaPreVymerAUP = "";
        public static String G_SumaPreVymerPES = "";
        public static String G_TlacVzor_dzn = "";
        public static String G_UlicaUradu = "";
        public static String G_V_OBCI = "";
        public static String GKontrolaSplatnosti = "";
        public static String GNazovFiltra = "";
        public static String GNazovFiltra_podm = "";
        public static String GNextForm = "";
        public static String G_T_Ginis = "";
        public static String G_Tlac_cez_sql_File = "";
        public static String GAktualneKS = "";
        public static String GAktualnyFormat = "";
        public static String G_KOD_POSTA = "";
        public static String G_NazovUraduBezMestskaCast = "";
        public static String G_OPBK = "";
        /// <summary>
        /// The fifteen NADPIS fields are declared out of numeric order (1, then 10 to 15, then 2 to
        /// 9). That has no effect on their values, because each is an independent field reached by
        /// name.
        /// </summary>
        public static String G_TLAC_RP2NADPIS1 = "";
        public static String G_TLAC_RP2NADPIS10 = "";
        public static String G_TLAC_RP2NADPIS11 = "";
        public static String G_TLAC_RP2NADPIS12 = "";
        public static String G_TLAC_RP2NADPIS13 = "";
        public static String G_TLAC_RP2NADPIS14 = "";
        public static String G_TLAC_RP2NADPIS15 = "";
        public static String G_TLAC_RP2NADPIS2 = "";
        public static String G_TLAC_RP2NADPIS3 = "";
        public static String G_TLAC_RP2NADPIS4 = "";
        public static String G_TLAC_RP2NADPIS5 = "";
        public static String G_TLAC_RP2NADPIS6 = "";
        public static String G_TLAC_RP2NADPIS7 = "";
        public static String G_TLAC_RP2NADPIS8 = "";
        public static String G_TLAC_RP2NADPIS9 = "";
        public static String GCISPRISTUP = "";
        public static String GEmail = "";
        public static String GPRISTUP = "";
        public static String SQL_KOD_Z_INI = "";
        public static String G_KODY_EMAIL = "";
        public static String G_KODY_PRIEZVISKO = "";
        public static String G_KODY_TELEFON = "";
        public static String G_KODY_TMST = "";
        public static String G_TYP_WS_TXT = "";
        public static String GPoslednyRunWord = "";
        public static String GServerName = "";
        public static String GTlacCezCopy = "";
        public static String GWordVerzia = "";
        public static String G_AdresaCSV = "";
        public static String G_CISLO_ROZHODNUTIA = "";
        public static String G_DEBUGWRITE = "";
        public static String G_IbaCitanieCezHviezdicku = "";
        public static String G_IbanGen = "";
        public static String G_OZTWRITE = "";
        public static String G_TLAC_DRUHDOKL = "";
        public static String G_TLAC_MIESTO = "";
        public static String GVjazdZrusenie = "";
        public static String G_DAP_GDPR = "";
        public static String G_POMOCNA1 = "";
        public static String G_POMOCNA2 = "";
        public static String G_UCT_GDPR = "";
        public static String G_VEDUCI = "";
        public static String GCryptZdroj = "";
        public static String GGetIdentity = "";
        public static String G_TlacVzor_meno = "";
        public static String GPoslednaZostava = "";
        public static String G_XML_PRILOHA = "";
        public static String OZT_BUF = "";
        public static String G_BIC_CISBANUCET = "";
        public static String G_CCODE_podmienka = "";
        public static String G_FPathName = "";
        public static String G_IBAN_CISBANUCET = "";
        public static String G_IRSP_DB = "";
        public static String G_KONSYM_CISBANUCET = "";
        /// <summary>
        /// The explicit false is the same value a bool field gets by default, so writing it here
        /// changes nothing at startup.
        /// </summary>
        public static bool G_OPBK_NEZOBRAZOVAT = false;
        public static String G_VARSYM = "";
        public static String G_IcoUradu = "";
        public static String G_T_FORMULAR = "";
        public static String GID_ZAZNAM_INSERT = "";
        public static String G_PRE_HELP = "";
        public static String GEmailFrom = "";
        public static String GEmailName = "";
        public static String GEmailPassword = "";
        public static String GEmailSmtp = "";
        public static String GEmailStatus = "";
        public static String GParamEmailTo = "";
        public static String GHttp = "";
        public static String GHttp_OPBK = "";
        public static String GHttp1 = "";
        public static String FilterBUTTON = "";
        public static String HladajBUTTON = "";
        public static String IndexBUTTON = "";
        public static String VyplnBUTTON = "";
        public static String CLIP_DIALOG1 = "";
        public static String CLIP_DIALOG2 = "";
        public static String G_ICO = "";
        public static String G_ID1 = "";
        public static String G_ID2 = "";
        public static String G_IDENT = "";
        public static String G_IDMENO = "";
        public static String G_MENO = "";
        public static String G_MESTO = "";
        public static String G_PSC = "";
        public static String G_RC = "";
        public static String G_STAT = "";
        public static String G_TELEFON = "";
        public static String G_TITUL = "";
        /// <summary>
        /// This field starts as NIL, not as an empty string. A check for "" and a check for NIL
        /// give different answers until it is assigned. Being a __Usual, it can later hold a value
        /// of any type the runtime supports, so readers must not assume it is a string.
        /// </summary>
        public static __Usual G_TLAC_CISDOKL = __Usual._NIL;
        public static String G_ULICA = "";
        public static String G_DBBYT = "";
        public static String G_DBESKRATKA = "";
        public static String G_DBPOZEMKY = "";
        public static String G_DBSTAVBY = "";
        public static String G_DBUHRADY = "";
        public static String G_EVIDOBYV = "";
        public static String G_IKNtext = "";
        public static String G_KontrolaHesla = "";
        public static String G_MAXDZN = "";
        public static String G_MAXFYZ = "";
        public static String G_MAXPOPL = "";
        public static String G_MAXPRAV = "";
        public static String G_ODBLOKUJ_AKTIVNU_PRACU = "";
        public static String G_POSTA_DATABAZA = "";
        public static String G_Aktualizuj_Evidpopl_z_EO_Kody = "";
        public static String GZaokrSankcnyUrokCelkom = "";
        public static String GZaokrSankcnyUrokRiadok = "";
        public static String SQL_UCTZDROJ = "";
        public static String A_ROK = "";
        public static String CCODE = "";
        public static String ErrDescription = "";
        public static String EvidFilter = "";
        public static String EvidStmt = "";
        public static String FEvidPodm = "";
        public static String FORMATNAME = "";
        public static String G_AKTDATUM = "";
        public static String G_BANKA = "";
        public static String G_BYT_DOVOD_OSL = "";
        public static String G_DRUH = "";
        public static String G_EditProgram = "";
        public static String G_FOCUS_EVIDPOPL = "";
        public static String G_FOFIRMA = "";
        public static String G_KodObce = "";
        public static String G_KSPodmienka = "";
        public static String G_KSPodmienkaALL = "";
        public static String G_KSPodmienkaHlavny = "";
        public static String G_KSPodmienkaIbaKS = "";
        public static String G_KSPodmienkaIbaKSUhrady = "";
        public static String G_KSPodmienkaUhrady = "";
        public static String G_KSYMBOL = "";
        public static String G_MaxRekomando = "";
        public static String G_NazovProgramu = "";
        /// <summary>
        /// The starting value is condition text: a parenthesised OR of five equality tests on
        /// okruh, with a space on each side. The spaces let it be concatenated between other
        /// condition parts without words running together. A string literal is stored here through
        /// the implicit conversion into __Usual, so a reader that needs a String has to convert it
        /// back.
        /// </summary>
        public static __Usual G_Okruh = " (okruh ='DA' or okruh ='PO' or okruh ='VA' or okruh ='HB' or okruh ='BA') ";
        public static String G_PENALE_BROWSER = "";
        public static String G_PocetDni = "";
        public static String G_PocetSpl = "";
        public static String G_PODMIENKA = "";
        public static String G_PODMIENKAP = "";
        public static String G_POPIS = "";
        public static String G_PRAV = "";
        public static String G_PRE_PRENOS = "";
        public static String G_PRE_PRENOS1 = "";
        public static String G_PRE_PRENOS2 = "";
        public static String G_PREDPIS = "";
        public static String G_PRIEZV = "";
        public static String G_ROK = "";
        public static String G_ROK_LAST = "";
        public static String G_ROK_OLD = "";
        public static String G_ROK_PREDCH = "";
        public static String G_RokPodmienka = "";
        public static String G_RokPodmienkaNedopl = "";
        public static String G_ROZDEL_PRISTUP = "";
        public static String G_SelectRozne = "";
        public static String G_SKRATKA = "";
        public static String G_StmtUhrDan = "";
        public static String G_TEMP_HRM = "";
        public static String G_TEMP_RPT = "";
        public static String G_TEMP_TLAC = "";
        public static String G_TEMP_TXT = "";
        public static String G_TimeStamp = "";
        public static String G_TLAC_PO = "";
        public static String G_TLACKS = "";
        public static String G_TlacProgram = "";
        public static String G_TlacVzor = "";
        public static String G_TlacVzorZakladneVzory = "";
        public static String G_TMST = "";
        public static String G_UROK_BROWSER = "";
        public static String G_VERSION = "";
        public static String G_VYMERC = "";
        public static String G_ZASTUPCA = "";
        public static String GEuroKurzS = "";
        public static String GNovaVerzia = "";
        public static String GPriamyZapisDoPosty = "";
        public static String GTrimelPassword = "";
        public static String GTrimelUser = "";
        public static String P_SQL_DBZDROJ = "";
        public static String pAKCIA = "";
        public static String PARNAME = "";
        public static String pFokusMenoDBFPrem = "";
        public static String PodmFilter = "";
        public static String PodmHladaj = "";
        public static String PodmMeno = "";
        public static String PodmSuma = "";
        public static String PodmTried = "";
        public static String PodmVypln = "";
        public static String SG_TYPE = "";
        public static String SQL_BYORDER = "";
        public static String SQL_DATABAZA = "";
        public static String SQL_EVIDORDER = "";
        public static String SQL_HESLO = "";
        public static String SQL_KOD = "";
        public static String SQL_KOD_LOGIN = "";
        public static String SQL_ODBC_ZDROJ = "";
        public static String SQL_VYMERORDER = "";
        public static String UnicavoFilter = "";
        public static String UpdateFilter = "";
        public static String VymercFilter = "";
        public static String C_TlacTmpSubor = "";
        public static String G_TLAC_RP2HLAV = "";
        public static String G_TLAC_RP2HLAV1 = "";
        public static String G_TLAC_RP2NADPIS = "";
        public static String G_TLAC_RP2ORDER = "";
        public static String G_TLAC_RP2SUCET = "";
        public static String G_TLAC_RP2SUCET1 = "";
        public static String G_TlacDMS = "";
        public static String Hlav1 = "";
        public static String Hlav2 = "";
        public static String MenoPola = "";
        /// <summary>
        /// __ArrayNew with the dimensions { 50, 2 } builds a two-dimensional array of 50 rows of 2
        /// elements during static initialization. So, unlike every later __Array field, PARN is
        /// never null when first read. Code indexing it has to stay within those 50 by 2 bounds.
        /// </summary>
        public static __Array PARN = __Array.__ArrayNew(new int[] { 50, 2 });
        /// <summary>
        /// pocetSTRAN is the only String field that starts with a non-empty value. Converting it to
        /// a number before any assignment gives 0, rather than the empty-string case the other
        /// String fields present.
        /// </summary>
        public static String pocetSTRAN = "0";
        public static String SpecPole = "";
        public static String t_RiadBuf = "";
        public static String FEvidPodm1 = "";
        public static String G_CISKOEF = "";
        public static String G_DATUM_SANKCNY_UROK = "";
        public static String G_EuroDHM = "";
        public static String G_KODY_KOMENTAR = "";
        public static String G_KODY_KOMENTAR_INI = "";
        public static String G_KODY_ROZNE = "";
        public static String G_NEZNAMY_0 = "";
        public static String G_NEZNAMY_8 = "";
        public static String G_NEZNAMY_9 = "";
        public static String G_ORGANIZACIA_ID = "";
        public static String G_OZT_KILL = "";
        public static String G_PathGinis = "";
        public static String G_PathKontrGinis = "";
        public static String G_POMERNA_CAST = "";
        public static String G_POSTA_DENNIK = "";
        public static String G_TEST_BUF = "";
        public static String G_TLAC_POCET = "";
        public static String GDatumVK = "";
        public static String PAR_INDEX = "";
        public static String G_DBREPORTS = "";
        public static String xPUB_KSYMBOL = "";
        public static String xPUB_ROK = "";
        public static String PUBx_TELEFON = "";
        public static String F_ACISFO23 = "";
        public static String OPERATOR = "";
        public static String STANICA = "";
        public static String uzivatel = "";
        /// <summary>
        /// No field from here to the end of the class has an initializer, so each holds its type's
        /// default until assigned. Reference types such as __Array, object, Brush, SQLSelect and
        /// the Word interop types start as null, bool starts false, int and uint start at 0, and
        /// __Date, __Float, __Symbol and __Usual hold their type's default value. Reading any of
        /// these before startup fills it has to allow for that.
        /// </summary>
        public static __Array aFarby;
        public static __Array aKS2012;
        public static __Array aPlemeno;
        public static __Array G_aAutnevyhRozhodnutie;
        public static __Array G_aAutpredRozhodnutie;
        public static __Array G_aPESRozhodnutie;
        /// <summary>
        /// This flag starts false, so any branch it guards takes the false path until something
        /// sets it.
        /// </summary>
        public static bool G_Bratislava;
        public static __Array G_KS_PRE_VYMER;
        /// <summary>
        /// Fields typed Object or object give the compiler no member information. Using one needs a
        /// cast or late binding, and a wrong assumption about the stored type shows up only at run
        /// time. All of them are null until assigned.
        /// </summary>
        public static Object G_oSub_Autnevyh;
        public static Object G_oSub_Autpred;
        public static Object G_oSub_BSPPA;
        public static Object G_oSub_Byt;
        public static Object G_oSub_Najom;
        public static Object G_oSub_Pes;
        public static Object G_oSub_Pozemky;
        public static Object G_oSub_Stavby;
        public static Object G_oSub1_Najom;
        public static __Array G_POBOCKA;
        /// <summary>
        /// This counter starts at 0 and is not reset by this class. Any increment elsewhere
        /// accumulates for the life of the process.
        /// </summary>
        public static int G_PocetStartov;
        public static bool G_RB_TEAM;
        public static __Array G_SUMAAUN;
        public static __Array G_SUMAAUP;
        public static __Array G_SUMAPES;
        public static bool G_Tlac_cez_SQL;
        public static __Array G_UCET_PRE_VYMER;
        public static __Array G_V_MESTE;
        public static object oInfoUpomienky;

		public static void Reserved1 () 
{
}
/// <summary>
/// This is the second run of uninitialized fields, split from the first by the empty Reserved1
/// method. The split has no effect on their values or initialization.
/// </summary>
public static __Array G_A_SVIATKY;
public static bool G_DMS_doba_arch;
public static int G_DMS_VZNIK;
public static int G_KOMPLEX;
public static bool G_R_ZAZNAM_ID_DS;
public static int G_RECNO;
public static int G_RODCIS_CMB;
public static bool GUhradyCezIdent;
public static __Array aHeader;
public static __Array aTlacOknoUpvs;
public static __Array auData1;
public static __Array auData2;
public static __Array auDataPrijem;
public static __Array auDataPrilohy;
public static __Array aUlozil;
public static __Array G_TYP_WS;
public static bool GBezLogin;
public static bool GBlokujPotvrdeniePrevzatiaPodania;
public static int GMaxPocetDniPreUrok;
public static bool GPesZanik;
public static bool GPlatobnyModul;
public static object oInfoPrilohy;
public static object oInfoUPVS;
public static __Array G_aPenale_browser;
public static bool G_DocDoPDF;
public static bool G_IR_Work;
public static bool G_OPBK_UPDATE;
public static bool G_Parcela8;
public static bool GDMSCezSQL;
public static int GWait;
public static __Array aRozdelenieABC;
public static __Array G_PRISTUPPCezHviezdicku;
public static bool GExcelCezCsv;
public static bool GParovaniePreIbaCitanie;
public static int GVykazPovolenyRozdiel;
public static bool GZapisDatdorPovoleny;
public static bool GBezZapisuDoPosty;
public static bool GPosta_ZohladniFaktAdresu;
public static bool GZaokrStavby2;
public static bool G_Blokuj_DocDoPDF_dve_prilohy_tlac_bez_upvs;
public static bool G_Blokuj_DocDoPDF_tlac_bez_upvs;
public static bool G_DocDoPDF_Creator;
public static bool G_DocDoPDF_dve_prilohy;
public static bool G_CHKDP;
public static bool G_InfoEsona;
public static bool G_TXTPREXML;
public static bool G_TXTPREXML_RANGE;
/// <summary>
/// A __Date field with no initializer holds the default value of __Date, not the current date. Code
/// that needs today's date has to assign it first.
/// </summary>
public static __Date GDatumVS2012lib;
public static object oInfoEsona;
public static bool G_BLOKUJ_BLOKUJ_AKTIVNU_PRACU;
public static bool G_BlokujTHINK;
public static bool G_EsonaBlokujAktualizaciuCezWeb;
public static bool G_OznamyCezOZT;
public static int G_SPIS_CISPRISTUP;
public static int G_SPIS_PRISTUP;
public static __Date GDenPrevoduDoNovehoRoku;
public static __Date GToDay;
public static bool G_EsonaOstra;
public static bool G_IRSP2;
/// <summary>
/// A __Float field starts at the default value of the __Float type. Arithmetic on it before
/// assignment uses that default.
/// </summary>
public static __Float G_SUMA_PAY;
public static bool G_ASUS;
public static bool GBolaKopia;
public static bool GBolaKopia5;
public static bool GVjazd5;
public static bool GVzorCezCopyDoTlac;
public static bool GWordVisible;
public static bool G_INI_OZTT;
public static int G_TypSchvalovaciehoProcesu;
public static bool G_zaokr_5centov;
public static bool GFormular_UradnyList;
public static bool GFormular999;
public static bool Gkontrolahesla_a_user;
public static object GOLEAutoObjectFenrevia;
public static bool GPocetCezZoznam;
public static __Array auData;
public static bool GFarby;
/// <summary>
/// The three Brush references are null until assigned. Painting code that uses them before then
/// receives null. Replacing one swaps the brush for every reader at once.
/// </summary>
public static Brush oBLUE_BACK;
public static Brush oGREEN_BACK;
public static Brush oRED_BACK;
/// <summary>
/// Starting at 0, this port gives no way to tell "not configured" apart from an explicit 0. A
/// caller that connects with it should make sure it has been assigned.
/// </summary>
public static int GEmailPort;
public static bool GEmailSSL;
public static __Array G_A_DRUH;
public static __Array G_A_KATASTER;
public static __Array G_A_OBYV;
public static __Array G_A_PARAM1;
public static __Array G_A_PARAM2;
public static __Array G_A_PODN;
public static __Array G_A_POPIS;
public static __Array G_A_ZAKL;
/// <summary>
/// SG_LEN is unsigned, so subtracting past zero in an unchecked context wraps around instead of
/// going negative. For example, 0u - 1 yields 4294967295. The same holds for G_ParDlzka and
/// DokDlzkaPola below.
/// </summary>
public static uint SG_LEN;
public static __Array A_PUB;
public static bool G_CHECKFYZ;
public static bool G_CHECKPRAV;
public static bool G_OPAK_TLAC;
public static __Float G_TLAC_SUMA;
public static int GEvcZaznamRok;
public static bool G_BLOKUJ_AKTIVNU_PRACU;
public static bool G_BLOKUJ_ALL_UHRADY;
public static bool G_BLOKUJ_NEDOPLATKY;
public static bool G_CISULIC;
public static bool G_HROMADNE_PENALE;
public static bool G_HROMADNE_UHRADY;
public static bool G_IbaJeden;
public static bool G_KATASTER;
public static int G_Pocet_IbaJeden;
public static bool G_POSTA;
public static bool G_POZNAMKA;
public static bool G_PredpisDoDokladu;
public static bool G_PredpisDoMagDane;
public static bool G_PREPL_DO_POPLATKU;
public static bool G_RC_LOMITKO;
public static bool G_StavbyIba10;
public static bool G_SumyCezVIEW;
public static bool G_Trigger;
public static bool G_TriggerSAMO;
public static bool G_ZALOHA;
public static bool G_ZURNAL;
public static bool GaktualizujEvidpoplzEvidobyv;
public static bool G_Aktualizuj_Evidpopl_z_EO;
public static bool G_Akt_Automat_Evidpopl_z_EO;
public static bool GAutomatickeVytvorenieDokladu;
public static bool GKontrolaPrenosuNedoplatkov;
public static bool GKontrolaVymerovPreRodcis2;
public static bool GPenale1;
public static bool GTrimelOwner;
public static bool GUrok1;
public static bool GZapniOZTT;
public static bool G_EMAILBEZKONTROLY;
public static __Array A_CISULIC1;
public static __Array A_PSC;
/// <summary>
/// Both fields are typed Object, so whatever object is stored is reached only by late binding or a
/// cast. Both are null until assigned.
/// </summary>
public static Object dbevidpopl;
public static Object dbtlac;
public static int ErrGenCode;
public static int EvidPocetViet;
public static __Float G_75;
public static bool G_ALLPOPL;
public static bool G_BlokujZoznam;
public static bool G_CelkovyPohlad;
public static __Array G_CIS_ROZNE;
public static __Array G_CISNAZKU;
public static __Array G_CISPOPIS;
public static __Array G_DANLIMIT;
public static __Array G_DATSPL1;
public static __Array G_DATSPL2;
public static __Array G_DATSPL3;
public static __Array G_DATSPL4;
public static __Date G_DATUMDO;
public static __Date G_DATUMOD;
public static __Array G_DATUMUHR;
public static bool G_DOVYRUB;
public static bool G_EnableTlaclib;
public static bool G_ExportDoExcel;
public static bool G_FAKT_ADRESA;
public static __Array G_FLIMIT;
public static __Array G_FORMAT;
public static __Array G_FORMAT_BEZ_ROK;
public static bool G_FYZ;
public static bool G_IbaCitanie;
public static bool G_IbaCitanie_kody;
public static int G_ID_MCASTI;
public static __Array G_INDKS;
public static __Array G_INDSPLATKY;
public static bool G_InfoDoklady;
public static bool G_KoniecTlace;
public static __Array G_KS;
public static bool G_KSHlavnySubor;
public static bool G_KSPodsubor;
public static int G_MAXSTART;
public static __Array G_NAME;
public static int G_NEH;
public static int G_nx;
public static int G_ny;
public static int G_OBYV;
public static __Float G_PARAM1;
public static __Float G_PARAM2;
public static uint G_ParDlzka;
public static __Float G_PERC;
public static __Array G_PLIMIT;
public static int G_POC;
public static __Float G_PODN;
public static bool G_POHLAD;
public static object G_POPL_SIZE;
public static bool G_PRAVN;
public static __Array G_PRISTUP;
public static __Array G_PRISTUPP;
public static bool G_PRIVILEG;
public static int G_RODCIS;
public static int G_RODCIS1;
public static int G_ROZDEL;
public static bool G_SQLOZNAMY;
public static __Array G_SUMAKS;
public static __Array G_SUMASPL;
public static __Array G_SUMAUHR;
public static bool G_SYSTEM;
public static bool G_THINK;
public static bool G_TLACKNIZNICA;
public static bool G_TLACOPRAVA;
public static bool G_UhradyIba6;
public static bool G_VYMERSQL;
public static __Float G_ZAKL;
public static bool G_Zmena_poplatnika_pre_poplatok;
public static __Array G_ZMLUVY;
public static bool GEuro;
/// <summary>
/// GEuroKurz here and GEuroKurzS among the strings are separate fields of different types.
/// Assigning one does not update the other, so code that relies on both must set both.
/// </summary>
public static __Float GEuroKurz;
public static int NUM_DIALOG;
public static object oAktualneOkno;
public static object oEvidOkno;
public static object oEvidOknoBr;
public static object oHodinyOkno;
public static object oInfoDoklady;
public static object oInfoKataster;
public static object oInfoPanel;
public static object oListWindow;
public static object oSpojenie;
public static object oSpojenie1;
public static object oVymerOkno;
public static bool P_ERROR;
public static __Float pulava;
public static bool G_DEV;
public static __Array A_G_M;
public static __Array A_G_S;
public static __Array A_SUMA;
/// <summary>
/// DokDlzkaPola is a uint like SG_LEN and wraps the same way on underflow.
/// </summary>
public static uint DokDlzkaPola;
/// <summary>
/// G_m1 to G_m10 are ten separate __Float fields, and G_s1 to G_s50 below are fifty more. They are
/// not arrays, so each is read or written only by its own name, and each starts at the __Float
/// default.
/// </summary>
public static __Float G_m1;
public static __Float G_m10;
public static __Float G_m2;
public static __Float G_m3;
public static __Float G_m4;
public static __Float G_m5;
public static __Float G_m6;
public static __Float G_m7;
public static __Float G_m8;
public static __Float G_m9;
/// <summary>
/// G_oApp and G_oDocs hold references to Word interop COM objects and are null until assigned.
/// Because they are static, an object stored here stays reachable for the life of the process
/// unless the field is set back to null.
/// </summary>
public static Microsoft.Office.Interop.Word.Application G_oApp;
public static Microsoft.Office.Interop.Word.Documents G_oDocs;
public static Object G_oVzor;
public static __Float G_s1;
public static __Float G_s10;
public static __Float G_s11;
public static __Float G_s12;
public static __Float G_s13;
public static __Float G_s14;
public static __Float G_s15;
public static __Float G_s16;
public static __Float G_s17;
public static __Float G_s18;
public static __Float G_s19;
public static __Float G_s2;
public static __Float G_s20;
public static __Float G_s21;
public static __Float G_s22;
public static __Float G_s23;
public static __Float G_s24;
public static __Float G_s25;
public static __Float G_s26;
public static __Float G_s27;
public static __Float G_s28;
public static __Float G_s29;
public static __Float G_s3;
public static __Float G_s30;
public static __Float G_s31;
public static __Float G_s32;
public static __Float G_s33;
public static __Float G_s34;
public static __Float G_s35;
public static __Float G_s36;
public static __Float G_s37;
public static __Float G_s38;
public static __Float G_s39;
public static __Float G_s4;
public static __Float G_s40;
public static __Float G_s41;
public static __Float G_s42;
public static __Float G_s43;
public static __Float G_s44;
public static __Float G_s45;
public static __Float G_s46;
public static __Float G_s47;
public static __Float G_s48;
public static __Float G_s49;
public static __Float G_s5;
public static __Float G_s50;
public static __Float G_s6;
public static __Float G_s7;
public static __Float G_s8;
public static __Float G_s9;
public static bool G_TlacDMS_Hromadna;
public static bool G_TlacEOF;
public static bool G_TlacEOF_BezOznamu;
public static bool CheckPole;
public static bool IndMedziSucet;
public static int PocetPoli;
public static bool priamaTLAC;
public static int T_POCETVIET;
public static int T_STRANKA;
public static __Array VyberPole;
/// <summary>
/// ZostavaPointer is a typed SQLSelect reference, null until assigned, so its members are checked
/// at compile time, unlike the object-typed fields.
/// </summary>
public static SQLSelect ZostavaPointer;
public static __Array A_CISULIC;
public static __Array A_FillUsing;
public static __Array A_FillUsing1;
public static __Array A_FillUsing2;
public static __Array A_FREE1;
public static __Array A_TmstPreFilter;
public static __Array G_BAD_RODCIS;
/// <summary>
/// G_BEZ_DIAKRITIKY is a bool, while PAR_BEZ_DIAKRITIKY further down is an int. They are
/// independent fields, so changing one leaves the other as it was.
/// </summary>
public static bool G_BEZ_DIAKRITIKY;
public static bool G_BYT_POVINNY_DATUM;
public static bool G_CA;
public static __Array G_CISDRUH;
public static __Array G_CISELNIK;
public static int G_CisloDavky;
public static bool G_DANZNEHN;
/// <summary>
/// This __Date starts at the type's default, not at any meaningful date. Comparing dates against it
/// before assignment compares against that default.
/// </summary>
public static __Date G_DatumKontrolyNedoplatkov;

        public static void Reserved2() {
}
/// <summary>
/// This run of fields follows the empty Reserved2 method. Like every field after PARN, none has an
/// initializer.
/// </summary>
public static bool G_Govis;
public static bool G_CHK_BEZ_FA;
public static bool G_CHK_BEZ_VYMER;
public static bool G_CHK_EDESK_ANO;
public static bool G_CHK_EDESK_NIE;
public static bool G_CHK_FA;
public static bool G_CHK_IBA_DAN;
public static bool G_CHK_IBAUPVS;
public static bool G_CHK_VYMER;
public static bool G_chkDP2006;
public static bool G_KONTROLA_RC;
public static bool G_MONITOR;
public static bool G_MONITOR1;
public static bool G_MySkipEof;
public static __Array G_NaplnenyCiselnik;
public static __Array G_NAZKU;
public static bool G_PAR_GENRPT;
public static int G_PocetSplatokSamo;
public static bool G_POZEMOK_POVINNY_DATUM;
public static int G_PrerusOpakTlac;
public static bool G_PRIAMY_ZAPIS;
public static bool G_PRIAMY_ZAPIS_param;
public static bool G_QueryClose;
public static bool G_R_IMPORT;
public static bool G_SETTABSTOP_PODIEL;
public static bool G_SORT_DESCEND;
/// <summary>
/// G_SORT_POLOZKA and G_SORT_POLOZKA_OLD are two independent __Symbol fields. Copying one into the
/// other is a plain assignment; nothing here links them.
/// </summary>
public static __Symbol G_SORT_POLOZKA;
public static __Symbol G_SORT_POLOZKA_OLD;
public static int G_SPIS;
public static bool G_STAVBA_POVINNY_DATUM;
public static bool G_Tlaclib1;
public static int G_TYP;
public static int G_TYP_OBRAZOVKY;
public static bool G_UctAdresy;
public static bool G_UHRADA_BEZ_UHRADY;
public static bool G_WordReplace;
public static bool G_ZMLUVY_VIAC_SPLATOK;
public static bool G_ZRUS_BLOKUJ_NEDOPLATKY;
public static bool GEvidobyvTest;
/// <summary>
/// oInfoOkno is typed as InfOznam rather than object. Its members are available without a cast, and
/// assigning an object of another type fails at compile time rather than at run time.
/// </summary>
public static InfOznam oInfoOkno;
public static object oMainWindow;
public static object oRichKataster;
public static object oRichKataster1;
public static object oShellOkno;
/// <summary>
/// The PAR_ fields mix int and bool types. Code setting PAR_BEZ_DIAKRITIKY, PAR_EURODUAL and the
/// like assigns integers, while PAR_CPREPOCET, PAR_KOPIA_POPLATNIKA and PAR_PRENOS_FILTRA take true
/// or false.
/// </summary>
public static int PAR_BEZ_DIAKRITIKY;
public static bool PAR_CPREPOCET;
public static int PAR_EURODUAL;
public static int PAR_GENRPT;
public static int PAR_IBAJEDEN;
public static int PAR_KONTROLA_PRENOSU;
public static bool PAR_KOPIA_POPLATNIKA;
public static int PAR_ORDER;
public static bool PAR_PRENOS_FILTRA;
public static int PAR_PRIAMY;
public static int PAR_TYPVYMER;
public static bool t_info;
public static int xPUB_RODCIS;
public static bool GRZaznamCezDoklad;
/// <summary>
/// The last field, like all the bool fields after PARN, starts false until some routine assigns it.
/// </summary>
public static bool G_SQLOZNAMYPROT;
}
}
