using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ObvaRo;
using VO;
using Core = ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;

namespace UtilityFunctions
{
    /// <summary>
    /// The program's shared helpers: messages and questions, one-value queries and updates over
    /// oSpojenie1, amounts, keys and texts. Callers also name this module Util, Utility and Ufunkcie.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>Shows a message to the user under a title.</summary>
        static public __Usual OZT(__Usual cNadpis, __Usual cText)
        {
            vs2012lib.Konzola.WriteLine("OZT " + cNadpis.ToString(), cText.ToString());
            new VO.TextBox(oShellOkno, cNadpis.ToString(), cText.ToString(), VO.TextBox.BUTTONOKAY).Show();
            return __Usual._NIL;
        }

        /// <summary>OZT(text) with no title, or the arguments as one array.</summary>
        static public __Usual OZT(params __Usual[] a) => OZT(a.Length > 1 ? a[0] : "", a.Length > 0 ? a[a.Length - 1] : "");

        /// <summary>OznamOtazka with the arguments as one array.</summary>
        static public bool OznamOtazka(__Usual[] a) => OznamOtazka(a[0], a[1]);

        /// <summary>ShowSelError_xide with the arguments as one array.</summary>
        static public bool ShowSelError_xide(__Usual[] a) => ShowSelError_xide((bool)a[0], (bool)a[1], (SQLStatement)__Usual.ToObject(a[2]));

        /// <summary>Asks a yes/no question; true on yes.</summary>
        static public bool OznamOtazka(__Usual cNadpis, __Usual cOtazka)
        {
            return new VO.TextBox(oShellOkno, cNadpis.ToString(), cOtazka.ToString(), VO.TextBox.BUTTONYESNO | VO.TextBox.BOXICONQUESTIONMARK).Show() == VO.TextBox.BOXREPLYYES;
        }

        /// <summary>
        /// True when the statement ran; otherwise its error is logged and, when lZobraz or lStop
        /// asks for it, shown.
        /// </summary>
        static public bool ShowSelError_xide(bool lZobraz, bool lStop, SQLStatement oSel)
        {
            if (oSel.ErrInfo.Length == 0) return true;
            vs2012lib.Konzola.WriteLine("ShowSelError_xide", oSel.ErrInfo + " SQL: " + oSel.SQLString);
            if (lZobraz || lStop) new VO.ErrorBox(oShellOkno, oSel.ErrInfo + "\r\n" + oSel.SQLString).Show();
            return false;
        }

        /// <summary>The first value of "select cVyraz from cTabulka where cPodmienka"; NIL when there is none.</summary>
        static public __Usual SelectValueNumeric(string cTabulka, string cVyraz, string cPodmienka) => Hodnota("select " + cVyraz + " from " + cTabulka + " where " + cPodmienka);

        /// <summary>"update cTabulka set cSet where cPodmienka" through the shell, committed when lCommit.</summary>
        static public bool UpdateTable(string cTabulka, string cSet, string cPodmienka, bool lCommit)
        {
            bool lOk = (bool)Send(oShellOkno, "StmtExec", "update " + cTabulka + " set " + cSet + " where " + cPodmienka);
            if (lOk && lCommit) Send(oShellOkno, "Commit");
            return lOk;
        }

        /// <summary>The first value of "select cStlpec from cTabulka where cPodmienka" as text; "" when there is none.</summary>
        static public string SelectValueString(string cTabulka, string cStlpec, string cPodmienka)
        {
            __Usual u = SelectValueNumeric(cTabulka, cStlpec, cPodmienka);
            return u.IsNil ? "" : u.ToString();
        }

        /// <summary>The number of rows of cTabulka that meet cPodmienka.</summary>
        static public int SelectPocet(string cTabulka, string cPodmienka) => (int)SelectValueNumeric(cTabulka, "count(*)", cPodmienka);

        /// <summary>True when the table (its last dotted part) has the column.</summary>
        static public bool ExistujeVTabulke(string cTabulka, string cStlpec) => (int)Hodnota("select count(*) from information_schema.columns"
            + " where lower(table_name) = lower(@p0) and lower(column_name) = lower(@p1)", cTabulka.Substring(cTabulka.LastIndexOf('.') + 1).Trim(), cStlpec.Trim()) > 0;

        /// <summary>A select over oSpojenie1, not yet run.</summary>
        static public __Usual SQLSel(string cSql) => new __Usual(new SQLSelect(cSql, oSpojenie1));

        private static __Usual Hodnota(string cSql, params object[] aHodnoty)
        {
            var oSel = new SQLSelect(cSql, oSpojenie1, aHodnoty);
            oSel.Execute();
            return ShowSelError_xide(false, false, oSel) && !oSel.EoF ? oSel.FIELDGET(1) : __Usual._NIL;
        }

        private static DateTime dPoslednyTmst;

        /// <summary>
        /// A new tmst key, 23 characters: the time to the millisecond (later than the last key this
        /// program made) and the process number, so two programs running at once make different keys.
        /// </summary>
        static public string ZistiTimeStamp()
        {
            DateTime d = DateTime.Now;
            d = d.AddTicks(-(d.Ticks % TimeSpan.TicksPerMillisecond));
            dPoslednyTmst = d > dPoslednyTmst ? d : dPoslednyTmst.AddMilliseconds(1);
            return dPoslednyTmst.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + (System.Diagnostics.Process.GetCurrentProcess().Id % 1000000).ToString("D6");
        }

        /// <summary>An amount cut (not rounded) to euro cents, toward zero; taken to 15 digits first, so 1.15 stays 1.15.</summary>
        static public __Float EuroOdsekni(__Usual nSuma) => (double)(Math.Truncate((decimal)(double)nSuma * 100) / 100);

        /// <summary>An amount converted for the dual (Sk/euro) display, rounded to cents, halves away from zero.</summary>
        static public __Float ZaokrDualSk(__Usual nSuma) => (double)Math.Round((decimal)(double)nSuma, 2, MidpointRounding.AwayFromZero);

        /// <summary>Days from dOd to dDo, both counted; 0 when a date is empty or dDo is before dOd.</summary>
        static public int VypocetPoctuDni(__Usual dOd, __Usual dDo)
        {
            __Date a = Datum(dOd), b = Datum(dDo);
            return a.IsEmpty || b.IsEmpty ? 0 : Math.Max(0, (int)(b.Value - a.Value).TotalDays + 1);
        }

        private static __Date Datum(__Usual u) => __Usual.ToObject(u) is __Date d ? d : CToD(u.IsNil ? "" : u.ToString());

        /// <summary>Writes the texts to the program's trace under the log's name (and the level, when given).</summary>
        static public void debugwrite(__Usual nUroven, __Usual cLog, params __Usual[] aText) =>
            vs2012lib.Konzola.WriteLine(cLog.ToString() + (nUroven.IsNil ? "" : " " + nUroven), string.Join(" ", aText.Select(t => t.ToString())));

        /// <summary>The name of the field a window command works on, in upper case: the browse view's column, else the focused field.</summary>
        static public string ZistiMenoPola(__Usual oOkno) => Pole((DataWindow)__Usual.ToObject(oOkno)).ToUpperInvariant();

        /// <summary>The caption when it names an auxiliary (pomocná) window, else "".</summary>
        static public string JePomocna(__Usual cNazov) => cNazov.ToString().IndexOf("pomocn", StringComparison.OrdinalIgnoreCase) >= 0 ? cNazov.ToString() : "";

        /// <summary>The text padded on the right to nDlzka characters.</summary>
        static public string leftJustify(__Usual cText, int nDlzka) => cText.ToString().PadRight(nDlzka);

        /// <summary>The text padded on the left with cZnak to nDlzka characters.</summary>
        static public string rightJustify(__Usual cText, int nDlzka, string cZnak) => cText.ToString().PadLeft(nDlzka, cZnak[0]);

        /// <summary>The text without diacritics (č to c, Á to A).</summary>
        static public string BezDiakrit(__Usual cText) => string.Concat(cText.ToString().Normalize(System.Text.NormalizationForm.FormD)
            .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)).Normalize();

        /// <summary>
        /// A street split into {name, number}: the number is the last word when it starts with a
        /// digit. A street without a name gives "0" as its name.
        /// </summary>
        static public __Array RozdelUlicu(__Usual cUlica)
        {
            string c = cUlica.IsNil ? "" : cUlica.ToString().Trim();
            int i = c.LastIndexOf(' ');
            string cCislo = c.Substring(i + 1);
            if (cCislo.Length == 0 || !char.IsDigit(cCislo[0])) return new __Array(new __Usual[] { c.Length == 0 ? "0" : c, "" });
            string cNazov = i < 0 ? "" : c.Substring(0, i).Trim();
            return new __Array(new __Usual[] { cNazov.Length == 0 ? "0" : cNazov, cCislo });
        }

        /// <summary>The description (popis_ws) of an e-filing type in the access table GCISPRISTUP for G_ROK, by the type's last three characters.</summary>
        static public string PopisSluzby(__Usual cTyp) => Core.AllTrim(Hodnota("select popis_ws from " + GCISPRISTUP + " where A_ROK = @p0 and typ_ws like @p1",
            G_ROK, "%" + Core.Right(Core.AllTrim(cTyp), 3) + "%"));

        /// <summary>
        /// An RB-TEAM e-filing type as the e-government type (nSmer 2, the one way called): typ_ws
        /// of the GCISPRISTUP row for G_ROK whose typ_rb it is; unchanged when there is none.
        /// </summary>
        static public __Usual TransformTypWS(__Usual cTyp, __Usual nSmer)
        {
            __Usual u = Hodnota("select typ_ws from " + GCISPRISTUP + " where A_ROK = @p0 and typ_rb = @p1", G_ROK, Core.AllTrim(cTyp));
            return u.IsNil ? cTyp : Core.AllTrim(u);
        }

        /// <summary>Writes the text to a report file in the print folder (GPoslednaZostava) and opens it with write.</summary>
        static public void ZobrazCezWrite(__Usual cText)
        {
            if (G_TEMP_TLAC.Length > 0) Directory.CreateDirectory(G_TEMP_TLAC);
            GPoslednaZostava = Path.Combine(G_TEMP_TLAC, "zostava.txt");
            File.WriteAllText(GPoslednaZostava, cText.ToString());
            Send(IVarGet(oShellOkno, "owner"), "run", "write " + GPoslednaZostava);
        }

        /// <summary>
        /// The attachments of an e-filing (auDataPrilohy): {file, folder} for each file in the folder
        /// G_XML_PRILOHA\id_upvs (a full path: the callers add "\file", which only a full path resolves on Mono).
        /// </summary>
        static public __Array NaplnPrilohy(__Usual cIdUpvs)
        {
            string cCesta = Path.GetFullPath(Path.Combine(G_XML_PRILOHA, Core.AllTrim(cIdUpvs)));
            auDataPrilohy = new __Array((Directory.Exists(cCesta) ? Directory.GetFiles(cCesta) : new string[0]).OrderBy(f => f)
                .Select(f => new __Usual(new __Array(new __Usual[] { Path.GetFileName(f), cCesta }))).ToArray());
            return auDataPrilohy;
        }

        /// <summary>
        /// The document nIdDms of the document store (the file id.* in the folder G_TlacDMS): with
        /// lFormular its content, else it is opened; "" when the store has no such document.
        /// </summary>
        static public __Usual WS_OtvorDMS(__Usual nIdDms, __Usual lFormular = default)
        {
            string[] a = Directory.Exists(G_TlacDMS) ? Directory.GetFiles(G_TlacDMS, (long)nIdDms + ".*") : new string[0];
            if (a.Length == 0) return "";
            if (!lFormular.IsNil && (bool)lFormular) return File.ReadAllText(a[0]);
            Send(IVarGet(oShellOkno, "owner"), "run", a[0]);
            return a[0];
        }
    }
}
