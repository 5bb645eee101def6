using System;
using System.Text.RegularExpressions;
using ObvaRo;
using static Global.Functions;

namespace Z06_OPBK
{
    public static partial class Functions
    {
        /// <summary>
        /// XmlData_lomtec(xml, section, tag[, NIL, NIL, from]): the text of the tag inside the first
        /// section found from the 0-based place from; "" when either is missing. Names come with or
        /// without their angle brackets.
        /// </summary>
        public static string XmlData_lomtec(params __Usual[] a) => Text(Vnutro(Vnutro(a[0], a[1], a.Length > 5 && !a[5].IsNil ? (int)a[5] : 0), a[2]));

        /// <summary>XmlData_lomtec2(xml, element, section, tag): the text of the tag in the section inside the element.</summary>
        public static string XmlData_lomtec2(params __Usual[] a) => Text(Vnutro(Vnutro(Vnutro(a[0], a[1]), a[2]), a[3]));

        /// <summary>What stands between an element's start and end tags (a prefixed name too); null when it is not there.</summary>
        private static string Vnutro(string cXml, string cMeno, int nOd = 0)
        {
            if (cXml == null || cMeno == null) return null;
            string n = Regex.Escape(cMeno.Trim('<', '>', ' '));
            Match m = new Regex(@"<(\w+:)?" + n + @"(\s[^>]*)?(?<!/)>").Match(cXml, Math.Max(0, Math.Min(nOd, cXml.Length)));
            Match k = m.Success ? new Regex(@"</(\w+:)?" + n + @"\s*>").Match(cXml, m.Index + m.Length) : m;
            return k.Success ? cXml.Substring(m.Index + m.Length, k.Index - m.Index - m.Length) : null;
        }

        private static string Text(string c) => c == null ? "" : System.Net.WebUtility.HtmlDecode(c).Trim();

        /// <summary>The column rc as it reads: through the database's Crypt where G_DAP_GDPR keeps RČ/IČO encrypted ("rcico").</summary>
        internal static string Rc => ObvaRo.Core.Functions.At("rcico", G_DAP_GDPR) > 0 ? "[" + GCryptZdroj + "].[dbo].[Crypt](rc,31)" : "rc";

        /// <summary>Opens the e-filings window (oInfoUPVS); its lists are read again first when lNaplnit.</summary>
        public static __Usual InfoUPVSInit(__Usual lNaplnit, __Usual uNic, __Usual cVolajuci)
        {
            if ((bool)lNaplnit)
            {
                NaplnauData1_Upvs();
                NaplnauData2Upvs_RB_TEAM();
            }
            if (!(oInfoUPVS is InfoUPVS o) || o.IsDisposed) oInfoUPVS = o = new InfoUPVS(oShellOkno);
            o.Napln();
            o.Show();
            return true;
        }

        /// <summary>
        /// Reads a filing: its header into aHeader, the form's kind of person (DruhOsoby: FO, FOP, PO)
        /// into aHeader[5] and its applicant into the module's arrays by the form's layout (G_IRSP2);
        /// with lUloz its form and attachments are stored. The form's XML; NIL when there is no such filing.
        /// </summary>
        public static __Usual NaplnPodanie(__Usual cId, __Usual cTyp, __Usual lUloz)
        {
            if (!(bool)Napln_aHeader(cId, cTyp)) return __Usual._NIL;
            string x = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(EmailDLL.Functions.WS_R2(cId, lUloz)), "Xml");
            NulujGlobalArray();
            string cOsoba = XmlData_lomtec(x, DEF_IdentifikacneUdaje, DEF_DruhOsoby);
            ((__Array)aHeader[5])[1] = cOsoba;
            if (G_IRSP2)
            {
                Napln_aSamoneurAdresar_IRSP2(x, cOsoba, DEF_IdentifikacneUdaje);
                Napln_aContactValues_IRSP2(x);
                Napln_aFormularAdresa_IRSP2(x);
                Napln_aFormularFaktAdresa_IRSP2(x);
            }
            else
            {
                Napln_aSamoneurAdresar_RB_TEAM(x, cOsoba, DEF_IdentifikacneUdaje);
                Napln_aContactValues_ZENMENEX(x, DEF_IdentifikacneUdaje);
                Napln_aFormularAdresa_ZENMENEX(x, DEF_IdentifikacneUdaje);
                Napln_aFormularFaktAdresa_ZENMENEX(x, DEF_IdentifikacneUdaje);
            }
            return x;
        }

        /// <summary>
        /// Takes in a new filing (a row of auData1) without writing it to an agenda: stores its form and
        /// attachments and, when its sender is no taxpayer yet, creates one with its code row
        /// (e_skratka), committed. The taxpayer's rodcis; 0 when there is none.
        /// </summary>
        public static __Usual PrevezmiPodanie(__Usual uRiadok)
        {
            if (NaplnPodanie(uRiadok[1], uRiadok[6], true).IsNil) return 0;
            int nRodcis = uRiadok[2];
            if (nRodcis != 0) return nRodcis;
            nRodcis = (int)VytvorEvidpopl(uRiadok[7], "");
            if (nRodcis == 0 || !(bool)DoplnESkratkaAdresar(nRodcis, uRiadok[7], uRiadok[6])) return 0;
            ObvaRo.RT.Functions.Send(oShellOkno, "Commit");
            return nRodcis;
        }

        /// <summary>
        /// Takes in a new filing (a row of auData1) and writes it to its agenda: a dog-tax one (016, 036)
        /// to the year's dog register under its applicant's name, by the RB-TEAM forms (the declaration's
        /// row, then its dogs, by the form's kind DruhPriznania) where G_RB_TEAM, else by the ÚPVS form;
        /// committed, or rolled back on failure. The taxpayer's rodcis; 0 when nothing was written.
        /// </summary>
        public static __Usual NacitajPodanie(__Usual uRiadok)
        {
            int nRodcis = PrevezmiPodanie(uRiadok);
            string cTyp = ObvaRo.Core.Functions.Right(ObvaRo.Core.Functions.AllTrim(uRiadok[6]), 3);
            if (nRodcis == 0 || cTyp != "016" && cTyp != "036") return nRodcis;
            string x = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(EmailDLL.Functions.WS_R2(uRiadok[1], false)), "Xml");
            bool lPO = ((__Array)aHeader[5])[1] == "PO";
            string cPriezv = ((__Array)aSamoneurAdresar[lPO ? 3 : 2])[1], cPrav = lPO ? ".T." : ".F.";
            bool lOk;
            if (G_RB_TEAM)
            {
                string cDruh = XmlData_lomtec(x, "<DanZaPsa>", "<DruhPriznania>");
                string cTmst = InsertPes_ZENMENEX(x, cTyp, nRodcis, cPriezv, cPrav, cDruh);
                lOk = cTmst != "" && (bool)Insertsub_Pes_RB_TEAM(x, cTyp, uRiadok[1], cTmst, nRodcis, cPriezv, uRiadok[7], cPrav, cDruh);
            }
            else lOk = (bool)Insertsub_Pes(x, cTyp, uRiadok[1], UtilityFunctions.Functions.ZistiTimeStamp(), nRodcis, cPriezv, uRiadok[7], cPrav);
            ObvaRo.RT.Functions.Send(oShellOkno, lOk ? "Commit" : "Rollback");
            return lOk ? nRodcis : 0;
        }
    }
}
