using ObvaRo;
using VO;
using static Global.Functions;

namespace UtilityFunctions
{
    /// <summary>The fee windows' shared navigation: reopen, return, sort, search, filter, info.</summary>
    public static partial class Functions
    {
        private static SQLSelect Server(__Usual oOkno) => (SQLSelect)__Usual.ToObject(((DataWindow)__Usual.ToObject(oOkno)).Server);

        /// <summary>A fee window's StavRiadok: the caption of the browse window x[0] (else oOkno): its [name], the record and the count, the filter and the order.</summary>
        static public __Usual StavRiadok(DataWindow oOkno, __Usual[] x)
        {
            if (x.Length > 0 && !x[0].IsNil) oOkno = (DataWindow)__Usual.ToObject(x[0]);
            var oServer = Server(oOkno);
            string cCapt = oOkno.Caption;
            oOkno.Caption = cCapt.Substring(0, cCapt.IndexOf(']') + 1) + "  Veta:" + oServer.RECNO + "/" + oServer.RECCOUNT
                + (UnicavoFilter.Length > 0 ? " Filter:" + UnicavoFilter : "") + (SQL_BYORDER.Length > 0 ? " Index:" + SQL_BYORDER : "");
            return __Usual._NIL;
        }

        /// <summary>
        /// Reads the window's selection again and stands on the row with tmst cTmst, or with rodcis
        /// (and rodcis1), or on record nRecno, or where it stood; the window's row state (caption) follows.
        /// </summary>
        static public __Usual SP4_ReOpenPoplatokOkno(__Usual nRecno, __Usual cTmst, __Usual nRodcis, __Usual nRodcis1, __Usual nP_dan, __Usual oOkno)
        {
            SQLSelect oServer = Server(oOkno);
            int nPos = nRecno.IsNil ? oServer.RECNO : (int)nRecno;
            oServer.Execute();
            if (!cTmst.IsNil || !nRodcis.IsNil)
                for (nPos = 1; nPos <= oServer.RECCOUNT; nPos++)
                {
                    oServer.Goto(nPos);
                    if (cTmst.IsNil ? oServer.FIELDGET("rodcis") == nRodcis && (nRodcis1.IsNil || oServer.FIELDGET("rodcis1") == nRodcis1)
                                    : oServer.FIELDGET("tmst").ToString().Trim() == cTmst.ToString().Trim()) break;
                }
            oServer.Goto(System.Math.Max(1, System.Math.Min(nPos, oServer.RECCOUNT)));
            ((DataWindow)__Usual.ToObject(oOkno)).ObnovStavRiadok();
            return true;
        }

        /// <summary>SP4_ReOpenPoplatokOkno with the arguments as one array.</summary>
        static public __Usual SP4_ReOpenPoplatokOkno(__Usual[] a) => SP4_ReOpenPoplatokOkno(a[0], a[1], a[2], a[3], a[4], a[5]);

        /// <summary>Leaves the fee window.</summary>
        static public __Usual F_Návrat(__Usual pPocet, __Usual oOkno)
        {
            ((DataWindow)__Usual.ToObject(oOkno)).EndWindow();
            if (oAktualneOkno == __Usual.ToObject(oOkno)) oAktualneOkno = null;
            return true;
        }

        /// <summary>The field a sort, search or filter works on: the browse view's column, else the focused field.</summary>
        private static string Pole(DataWindow oOkno) =>
            oOkno.CurrentView.Name == "BROWSEVIEW" ? oOkno.Browser.CurrentColumn?.Name ?? "" : pFokusMenoDBFPrem;

        /// <summary>Sorts by the chosen field (SQL_BYORDER); true when there is one.</summary>
        static public __Usual F_Index(__Usual cNadpis, __Usual oOkno)
        {
            string cPole = Pole((DataWindow)__Usual.ToObject(oOkno));
            if (cPole.Length == 0) return false;
            SQL_BYORDER = cPole;
            return true;
        }

        /// <summary>Asks for a value and stands on the first row whose chosen field starts with it.</summary>
        static public __Usual _Hladaj(__Usual oOkno, __Usual oServer)
        {
            var oVstup = new VO.InputBox(oShellOkno, "Hľadaj", Pole((DataWindow)__Usual.ToObject(oOkno)));
            if (oVstup.Show() != VO.TextBox.BOXREPLYOKAY) return false;
            PodmHladaj = oVstup.Text + "\t" + oVstup.Value;
            return Hladaj(oOkno, 1);
        }

        /// <summary>Continues the last search from the next row.</summary>
        static public __Usual _Pokračuj(__Usual oOkno) => PodmHladaj.Length > 0 && Hladaj(oOkno, Server(oOkno).RECNO + 1);

        private static bool Hladaj(__Usual oOkno, int nOd)
        {
            SQLSelect oServer = Server(oOkno);
            string[] a = PodmHladaj.Split('\t');
            for (int n = nOd; n <= oServer.RECCOUNT; n++)
            {
                oServer.Goto(n);
                if (oServer.FIELDGET(a[0]).ToString().Trim().StartsWith(a[1], System.StringComparison.OrdinalIgnoreCase)) return true;
            }
            OZT("Hľadaj", "Nenájdené: " + a[1]);
            return false;
        }

        /// <summary>
        /// Asks for a value and keeps in the window's selection only the rows whose chosen field
        /// starts with it: their keys go to the session's table filter_tmst, which UnicavoFilter
        /// names (applied when the window is opened again); true to reopen.
        /// </summary>
        static public __Usual _Filter(__Usual cNadpis, __Usual uNic, __Usual lNenastavena, __Usual oOkno)
        {
            if ((bool)lNenastavena) return false;
            var oVstup = new VO.InputBox(oShellOkno, "Filter", Pole((DataWindow)__Usual.ToObject(oOkno)));
            if (oVstup.Show() != VO.TextBox.BOXREPLYOKAY) return false;
            UnicavoFilter = "";
            if (oVstup.Value.Length == 0) return true;
            var oStmt = new SQLStatement("create temp table if not exists filter_tmst (tmst varchar(30)); delete from filter_tmst; insert into filter_tmst select tmst from "
                + G_FORMAT[0] + " where cast(" + oVstup.Text + " as text) like @p0", oSpojenie1, oVstup.Value + "%");
            if (!oStmt.Execute()) return ShowSelError_xide(true, false, oStmt);
            UnicavoFilter = "tmst in (select tmst from filter_tmst)";
            return true;
        }

        /// <summary>Shows the window's selection and the chosen field's value in the current row.</summary>
        static public __Usual InfoSQL(__Usual oOkno, __Usual oShell, __Usual uNic, __Usual cPole)
        {
            SQLSelect oServer = Server(oOkno);
            oInfoPanel = new InfoPanel(oShell);
            ((InfoPanel)oInfoPanel).Napln("Info", oServer.SQLString + "\r\n\r\nVeta: " + oServer.RECNO + "/" + oServer.RECCOUNT
                + (Empty(cPole) ? "" : "\r\n" + cPole + " = " + oServer.FIELDGET(cPole.ToString())));
            ((InfoPanel)oInfoPanel).Show();
            return true;
        }

        /// <summary>InfoSQL with the arguments as one array.</summary>
        static public __Usual InfoSQL(__Usual[] a) => InfoSQL(a[0], a[1], a[2], a[3]);

        private static bool Empty(__Usual u) => ObvaRo.RT.Functions.Empty(u);

        /// <summary>Refreshes the payer's documents window (oInfoDoklady) when one is open.</summary>
        static public __Usual InfoDokladyListview(__Usual nRodcis)
        {
            (oInfoDoklady as System.Windows.Forms.Form)?.Refresh();
            return __Usual._NIL;
        }
    }
}
