using System;
using ObvaRo;
using VO;
using static ObvaRo.RT.Functions;
using static Global.Functions;

namespace UtilityFunctions
{
    /// <summary>
    /// The program's shared helpers: messages and questions, and one-value queries and updates over
    /// oSpojenie1. Callers also name this module Utilities, UTILDZN, Util, Utility and Ufunkcie.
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
        static public __Usual SelectValueNumeric(string cTabulka, string cVyraz, string cPodmienka)
        {
            var oSel = new SQLSelect("select " + cVyraz + " from " + cTabulka + " where " + cPodmienka, oSpojenie1);
            if (!oSel.Execute() || !ShowSelError_xide(false, false, oSel) || oSel.EoF) return __Usual._NIL;
            __Usual u = oSel.FIELDGET(1);
            oSel.Close();
            return u;
        }

        /// <summary>"update cTabulka set cSet where cPodmienka" through the shell, committed when lCommit.</summary>
        static public bool UpdateTable(string cTabulka, string cSet, string cPodmienka, bool lCommit)
        {
            bool lOk = (bool)Send(oShellOkno, "StmtExec", "update " + cTabulka + " set " + cSet + " where " + cPodmienka);
            if (lOk && lCommit) Send(oShellOkno, "Commit");
            return lOk;
        }
    }
}
