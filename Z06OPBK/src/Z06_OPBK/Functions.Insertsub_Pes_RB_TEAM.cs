/*
 * Takes a dog-tax filing received as form XML and writes its dogs into the year table
 * sub_PES<G_ROK>. A regular filing inserts one new row per dog. A corrective filing updates the
 * row found by each dog's tag number. The submission date, time and output form are read by
 * position from the global aHeader, so Napln_aHeader_RB_TEAM must fill it for the same message
 * before Insertsub_Pes_RB_TEAM runs. The XML is turned into an object tree by a COM forms manager,
 * dogs are read from Podanie.Data.DanZaPsa, and each dog's statement is run, journaled and
 * committed on its own through oShellOkno.
 */
using System;
using System.Linq;
using ObvaRo;
using ObvaRo.RDD;
using ObvaRo.RDD.Enums;
using static System.Globalization.CultureInfo;
using static System.Math;
using static Global.Functions;
using static UtilityFunctions.Functions;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
#pragma warning disable 8019, 219, 162, 164
namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// Ignores any arguments it is given. It clears G_OPBK_NEZOBRAZOVAT, logs a debug line, and
        /// calls InfoUPVSInit with its own name as the caller tag before returning NIL.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public static __Usual NaplnUhradyOpbk(params __Usual[] an)
        {
            G_OPBK_NEZOBRAZOVAT = false;
            debugwrite(1, "DEBUG_GET_FORMULAR", "NaplaUhradyOpbk", "Tlačítko ÚPVS");
            InfoUPVSInit(true, __Usual._NIL, "NaplnUhradyOpbk");
            return __Usual._NIL;
        }

        /// <summary>
        /// Arguments are positional in the order named in the attribute, and any missing one
        /// becomes NIL. Returns true when the branch chosen by pdruhpriznania finishes. Returns
        /// false on a duplicate tag, a failed statement, a missing closing tag or an unsupported
        /// filing kind. Rows committed before such a return stay written, because each dog commits
        /// separately.
        /// </summary>
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "pxml", "ptyp", "pID_upvs", "pMaintmst", "prodcis", "pPriezv", "pks", "pprav", "pdruhpriznania" })]
        public static __Usual Insertsub_Pes_RB_TEAM(params __Usual[] an)
        {
            int npocet = an == null ? 0 : an.Length;
            __Usual pxml = npocet >= 1 ? an[0] : __Usual._NIL;
            __Usual ptyp = npocet >= 2 ? an[1] : __Usual._NIL;
            __Usual pID_upvs = npocet >= 3 ? an[2] : __Usual._NIL;
            __Usual pMaintmst = npocet >= 4 ? an[3] : __Usual._NIL;
            __Usual prodcis = npocet >= 5 ? an[4] : __Usual._NIL;
            __Usual pPriezv = npocet >= 6 ? an[5] : __Usual._NIL;
            __Usual pdruhpriznania = npocet >= 9 ? an[8] : __Usual._NIL;
            //
            int nzapis = 0;
            string namstxt;
            int nzac = 0;
            int npos;
            int ndlzka;
            int npor = 0;
            string cSQL;
            string cmeno = "";
            string cznmk = "";
            string cadr = "";
            string cplm = "";
            string cucel = "";
            string cdat = "";
            string cdrzod = "";
            string cfrb = "";
            string cob = "";
            string ccip = "";
            string cnar = "";
            string cdatnar = "";
            string cOKRES;
            string cteam;
            string creb;
            string csex = "";
            string cslid;
            string cvek = "";
            string cdatum;
            string cmiest = "";
            string cpes;
            string cZachytene;
            string ctetoveter;
            string ctatovie;
            string cpodanie;
            string cPREV;
            string cTimeStamp;
            string cvt;
            object oFormsManager;
            object server = null;

            cTimeStamp = (string)ZistiTimeStamp();
            // Each aHeader element is a name/value pair, and index 1 is the value. Elements 0, 1
            // and 2 hold the submission date, submission time and output form. cOKRES, cteam and
            // creb therefore carry those three values, and the corrective update writes them to
            // DatumPodania, CasPodania and FormaVystupu.
            cOKRES = (string)((IIndexer)(object)aHeader[0])[1];
            cteam = (string)((IIndexer)(object)aHeader[1])[1];
            creb = (string)((IIndexer)(object)aHeader[2])[1];
            cdatum = DToC(Today());
            cPREV = "";
            namstxt = (string)pxml;
            // get_metadata for the form is only called when the forms manager reports fInit as
            // true. The object it returns is then sent deserialize with the raw XML in namstxt,
            // and the resulting tree is what the rest of the method reads.
            oFormsManager = new OleAutoObject("vs2012lib.nases.upvs.forms.formsmanager");
            if ((bool)IVarGet(oFormsManager, "fInit"))
            {
                server = (object)Send(oFormsManager, "get_metadata", "EISSAMO.Form.002", "");
            }
            if (G_THINK)
            {
                server = (object)Send(server, "deserialize", namstxt);
            }
            else
            {
                server = (object)Send(server, "deserialize", namstxt);
            }
            // cpodanie copies the submission date. cpes holds the text '.F.', which the insert
            // stores as a string and not as a boolean.
            cpodanie = cOKRES;
            cpes = ".F.";
            cslid = "";
            cZachytene = ".F.";
            ctetoveter = "";
            ctatovie = "";

            debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Insertsub_Pes_RB_TEAM", "Call from " + G_TLAC_MIESTO, (__Usual)"druh priznania=" + pdruhpriznania);
            //
            if (__Usual.__InexactEquals(pdruhpriznania, DEF_DruhPriznania_riadne)) // "priznanie"
            {
                // Regular filing: each dog in DanZaPsa becomes a new row. The collection is read
                // zero-based, so a count of 3 reads items 0, 1 and 2.
                int npsov = (int)Send(IVarGet(IVarGet(IVarGet(server, "Podanie"), "Data"), "DanZaPsa"), "Count");
                for (int i = 0; i < npsov; i++)
                {
                    object pes = (object)Send(IVarGet(IVarGet(IVarGet(server, "Podanie"), "Data"), "DanZaPsa"), "Get", i);
                    cznmk = (string)IVarGet(pes, "EvidencneCislo");
                    cadr = (string)IVarGet(pes, "UlicaACislo");
                    cvek = (string)IVarGet(pes, "Vek");
                    cplm = (string)IVarGet(pes, "Plemeno");
                    cmiest = (string)IVarGet(pes, "MiestoDrzania");
                    cucel = (string)IVarGet(pes, "UcelDrzania");
                    cnar = "";
                    cdat = "";
                    cdrzod = (string)IVarGet(pes, "DatumZaciatkuChovu");
                    csex = (string)IVarGet(pes, "Pohlavie");
                    cfrb = (string)IVarGet(pes, "Farba");
                    cmeno = (string)IVarGet(pes, "Meno");
                    ccip = "";
                    cob = (string)IVarGet(pes, "DatumUkonceniaChovu");
                    cdatnar = (string)IVarGet(pes, "DatumNarodenia");
                //
                ndlzka = (int)SelectPocet("sub_pes" + G_ROK, "rodcis=" + AllTrim(Str(prodcis)) + " and znamka='" + EscapeSql(cznmk) + "'");
                // A tag number must not exist yet for this rodcis. One or more existing rows stops
                // the whole call with a message and false, while dogs inserted in earlier
                // iterations stay committed.
                if (ndlzka > 1)
                {
                    OZT("Chyba", "Známka " + cznmk + " existuje v PES " + AllTrim(Str(ndlzka)) + " x");
                    return false;
                }
                if (ndlzka == 1)
                {
                    OZT("Chyba", "Známka " + cznmk + " už v PES existuje ");
                    return false;
                }
                // Poznamka is read from the DanZaPsa collection and not from the single dog, so
                // every dog of the filing gets the same note.
                cvt = (string)IVarGet(IVarGet(IVarGet(IVarGet(server, "Podanie"), "Data"), "DanZaPsa"), "Poznamka");

                // porcis numbers the dogs of one rodcis. The new dog takes the current maximum
                // plus one, so existing values 1, 2 and 5 give 6.
                nzapis = (int)(SelectValueNumeric("sub_PES" + G_ROK, "max(porcis) as maxporcis", "rodcis=" + AllTrim(Str(prodcis))) + 1);
                // The insert names no columns, so the values must follow the physical column order
                // of sub_PES<G_ROK> exactly. Adding, removing or moving one value shifts every
                // later column.
                cSQL = "insert into sub_PES" + G_ROK + " values(";
                cSQL = (string)(cSQL + "'" + EscapeSql(pMaintmst) + "'");
                cSQL = cSQL + "," + AllTrim(Str(nzapis)) + "," + AllTrim(Str(prodcis)) + ",0";
                cSQL = (string)(cSQL + ",'" + EscapeSql(pPriezv) + "'");
                cSQL = cSQL + ",'" + AllTrim(EscapeSql(cznmk)) + "'" + ",'" + AllTrim(EscapeSql(cadr)) + "'" + ",'" + AllTrim(EscapeSql(cplm)) + "'" + ",'" + EscapeSql(cucel) + "'";
                cSQL = cSQL + ",'" + AllTrim(EscapeSql(cmeno)) + "'" + ",'" + AllTrim(EscapeSql(cfrb)) + "'" + ",'" + EscapeSql(cdatnar) + "'" + ",'" + AllTrim(ccip) + "'";
                cSQL = cSQL + ",'" + EscapeSql(cdrzod) + "'" + ",'" + AllTrim(EscapeSql(csex)) + "'" + ",'" + AllTrim(ctetoveter) + "'" + ",'" + cnar + "'" + ",'" + cdat + "'";
                cSQL = cSQL + ",0" + ",0" + ",'.F.'" + ",0" + ",'.F.'" + ",'" + G_ROK + "'" + ",0" + ",'" + EscapeSql(cob) + "'";
                cSQL = cSQL + ",'" + AllTrim(ctatovie) + "'" + ",''" + ",''" + ",''" + ",'" + EscapeSql(cvt) + "'" + ",'" + EscapeSql(cvek) + "'" + ",'" + EscapeSql(cpodanie) + "'" + ",'" + cpes + "'" + ",'" + cslid + "'" + ",0" + ",0" + ",''";
                // Next come the service description and type, the UPVS id, then the aHeader date,
                // time and form, today's date and an empty notification date.
                cSQL = (string)(cSQL + ",'" + PopisSluzby(ptyp) + "','" + EscapeSql(ptyp) + "'" + ",'" + EscapeSql(pID_upvs) + "'");
                cSQL = cSQL + ",'" + EscapeSql(cOKRES) + "'" + ",'" + EscapeSql(cteam) + "'" + ",'" + EscapeSql(creb) + "'" + ",'" + cdatum + "'" + ",'" + cPREV + "'";
                // With G_ROK 2018 or later and G_VERSION Velrifen, one extra trailing value 0 is
                // appended, so those tables need one more column. With G_ROK '2017' or any other
                // version the value is left out.
                if (Val(G_ROK) >= 2018 && G_VERSION == "Velrifen")
                {
                    cSQL = cSQL + ",0";
                }
                cSQL = cSQL + ")";
                // A failed statement rolls back and stops the call. On success the change is
                // journaled with P_Zurnal before Commit, so each dog is a committed unit of its
                // own.
                if (!(bool)Send(oShellOkno, "StmtExec", cSQL))
                {
                    Send(oShellOkno, "Rollback");
                    return false;
                }
                Send(oShellOkno, "P_Zurnal", pMaintmst, CCODE, prodcis, "N", "M", "ÚPVS sub_PES" + G_ROK, 0, __Usual._NIL, 0);
                Send(oShellOkno, "Commit");
                }
            }
            else if (__Usual.__InexactEquals(pdruhpriznania, DEF_DruhPriznania_opravne)) // "opravné priznanie"
            {
                // Corrective filing: dogs are found by scanning the raw XML text for <Pes>. The
                // n-th element found is paired with DanZaPsa item n-1 of the object tree, so both
                // must list the dogs in the same order.
                while (true)
                {
                    // At3 returns a 1-based position, or 0 when the text is not found. It searches
                    // from offset nzac, which moves past each </Pes>, so the loop ends once no
                    // further <Pes> remains.
                    npos = (int)At3("<Pes>", namstxt, (uint)nzac);
                    if (npos == 0)
                    {
                        // The message appears only when not a single <Pes> was found. After at
                        // least one dog, the loop simply ends.
                        if (nzapis == 0)
                        {
                            OZT("Chyba", "Nenašla sa ani jedna položka <Pes>");
                        }
                        break;
                    }
                    // The position moved back by two is the starting point for XmlData_lomtec to
                    // read this dog's EvidencneCislo, and also the start of the search for </Pes>.
                    npos = npos - 2;
                    nzapis = nzapis + 1;
                    cznmk = (string)XmlData_lomtec(namstxt, "<Pes>", "<EvidencneCislo>", __Usual._NIL, __Usual._NIL, npos);
                    ndlzka = (int)SelectPocet("sub_pes" + G_ROK, "rodcis=" + AllTrim(Str(prodcis)) + " and znamka='" + EscapeSql(cznmk) + "'");
                    if (ndlzka > 1)
                    {
                        OZT("Chyba", "Známka " + cznmk + " existuje v PES " + AllTrim(Str(ndlzka)) + "x");
                        return false;
                    }
                    // Exactly one match supplies the row id to update. No match only warns and
                    // sets npor to 0, so the update's where clause becomes id=0.
                    if (ndlzka == 1) // existuje v PES
                    {
                        npor = (int)SelectValueNumeric("sub_pes" + G_ROK, "id", "rodcis=" + AllTrim(Str(prodcis)) + " and znamka='" + EscapeSql(cznmk) + "'");
                    }
                    else
                    {
                        OZT("Upozornenie", "Známka " + cznmk + " v PES neexistuje");
                        npor = 0;
                    }
                    object pes = (object)Send(IVarGet(IVarGet(IVarGet(server, "Podanie"), "Data"), "DanZaPsa"), "Get", nzapis - 1);
                    cadr = (string)IVarGet(pes, "UlicaACislo");
                    cvek = (string)IVarGet(pes, "Vek");
                    cplm = (string)IVarGet(pes, "Plemeno");
                    cucel = (string)IVarGet(pes, "UcelDrzania");
                    cdrzod = (string)IVarGet(pes, "DatumZaciatkuChovu");
                    csex = (string)IVarGet(pes, "Pohlavie");
                    cfrb = (string)IVarGet(pes, "Farba");
                    cmeno = (string)IVarGet(pes, "Meno");
                    cdatnar = (string)IVarGet(pes, "DatumNarodenia");
                    // The header columns are always overwritten. Each dog field below is added
                    // only when it is non-empty, so a blank value in the corrective filing keeps
                    // what is already stored.
                    cSQL = "update sub_PES" + G_ROK + " set DatumPodania='" + EscapeSql(cOKRES) + "',CasPodania='" + EscapeSql(cteam) + "'";
                    cSQL = cSQL + ",FormaVystupu='" + EscapeSql(creb) + "'";
                    cSQL = (string)(cSQL + ",popis_ws='" + PopisSluzby(ptyp) + "'");
                    cSQL = (string)(cSQL + ",typ_ws='" + EscapeSql(ptyp) + "'");
                    cSQL = (string)(cSQL + ",id_upvs='" + EscapeSql(pID_upvs) + "'");
                    cSQL = cSQL + ",DatumPrevzatia='" + cdatum + "'" + ",DatumNotifikacie='" + cPREV + "'";
                    if (!Empty(cadr))
                    {
                        cSQL = cSQL + " ,chovpr='" + EscapeSql(cadr) + "'";
                    }
                    if (!Empty(cvek))
                    {
                        cSQL = cSQL + " ,vek='" + EscapeSql(cvek) + "'";
                    }
                    if (!Empty(cplm))
                    {
                        cSQL = cSQL + " ,druh='" + EscapeSql(cplm) + "'";
                    }
                    if (!Empty(cmiest))
                    {
                        cSQL = cSQL + " ,chovpr='" + cmiest + "'";
                    }
                    if (!Empty(cucel))
                    {
                        cSQL = cSQL + " ,typ_majit='" + EscapeSql(cucel) + "'";
                    }
                    if (!Empty(cdat))
                    {
                        cSQL = cSQL + " ,datumdo='" + cdat + "'";
                    }
                    if (!Empty(cnar))
                    {
                        cSQL = cSQL + " ,datumod='" + cnar + "'";
                    }
                    if (!Empty(csex))
                    {
                        cSQL = cSQL + " ,pohlavie='" + EscapeSql(csex) + "'";
                    }
                    if (!Empty(cmeno))
                    {
                        cSQL = cSQL + " ,meno_psa='" + EscapeSql(cmeno) + "'";
                    }
                    if (!Empty(cfrb))
                    {
                        cSQL = cSQL + " ,farba='" + EscapeSql(cfrb) + "'";
                    }
                    if (!Empty(ccip))
                    {
                        cSQL = cSQL + " ,cip='" + ccip + "'";
                    }
                    if (!Empty(cdrzod))
                    {
                        cSQL = cSQL + " ,drzanie_od='" + EscapeSql(cdrzod) + "'";
                    }
                    if (!Empty(cdatnar))
                    {
                        cSQL = cSQL + " ,dat_narpsa='" + EscapeSql(cdatnar) + "'";
                    }
                    // Str of the id is trimmed, so id 42 gives 'where id=42'.
                    cSQL = cSQL + " where id=" + AllTrim(Str(npor));
                    if (!(bool)Send(oShellOkno, "StmtExec", cSQL))
                    {
                        Send(oShellOkno, "Rollback");
                        return false;
                    }
                    Send(oShellOkno, "P_Zurnal", pMaintmst, CCODE, prodcis, "N", "M", "ÚPVS sub_PES" + G_ROK, 0, __Usual._NIL, 0);
                    Send(oShellOkno, "Commit");
                    // The closing tag is searched for from the opening tag's position, and that
                    // position becomes nzac for the next <Pes> search. A missing </Pes> returns
                    // false after the current dog has already been committed.
                    npos = (int)At3("</Pes>", namstxt, (uint)npos);
                    if (npos == 0)
                    {
                        OZT("Chyba", "Položka </Pes> sa nenašla");
                        return false;
                    }
                    nzac = npos;
                }
            }
            else if (__Usual.__InexactEquals(pdruhpriznania, DEF_DruhPriznania_dodatocne)) // "dodatočné priznanie"
            {
                // Supplementary filings are rejected with a warning and false, and nothing is
                // written.
                OZT("Upozornenie", "Dodatočné priznanie nie je zapojené");
                return false;
            }
            else
            {
                OZT("Chyba", (__Usual)"Neznámy druh priznania " + pdruhpriznania);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a SQL string literal, so it's
        /// becomes it''s. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Only string values are escaped. NIL and any non-string value are returned unchanged.
        /// </summary>
        private static __Usual EscapeSql(__Usual value)
        {
            if (IsString(value))
            {
                return EscapeSql((string)value);
            }
            return value;
        }
    }
}
