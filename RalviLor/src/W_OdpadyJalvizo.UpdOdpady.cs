/*
 * Deletes and updates rows of the table named by G_FORMAT[0], each found by its tmst value,
 * through SQL strings run by Owner's StmtExec. A failed statement leads to Rollback; a successful
 * one leads to an optional P_Zurnal call and then Commit. Deletion asks for confirmation first and
 * records the next row's tmst, so the window can be reopened through SP4_ReOpenPoplatokOkno, or
 * left through _Návrat once no rows remain. Update copies the form controls into one UPDATE
 * statement. The two Užívateľ methods open a new window that runs CelkPrepocet on the server's
 * SQLString.
 */
using System;
using VO;
using ObvaRo;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;

namespace RalviLor;

public partial class W_OdpadyJalvizo : DataWindow
{
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] x)
	{
		// Value that Show returns for the Yes button of a yes/no box.
		const int IDYES = 6;

		__Usual cmp_id = IVarGet(__Usual.ToObject(Server), "RECNO");
		string cStmt = "";
		// Read before the delete because the row is gone afterwards; both values go to P_Zurnal.
		__Usual uMaxId = IVarGet(__Usual.ToObject(Server), "rodcis");
		__Usual lP_dan = IVarGet(__Usual.ToObject(Server), "p_dan");
		string cTmst = "";
		string cTmstp = "";
		TextBox oMB;
		__Usual uReccount;

		uReccount = IVarGet(__Usual.ToObject(Server), "reccount");
		oMB = new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
		oMB.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
		// Any answer other than Yes returns NIL with nothing changed.
		if (oMB.Show() != IDYES)
		{
			return __Usual._NIL;
		}

		Send(new __Usual(oHodinyOkno), "Info", "odpady", "Vymazanie vety");
		cTmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");
		// When RECNO equals reccount the row is the last one, so cTmstp gets the marker "EOF"
		// instead of a following row's tmst.
		if (cmp_id == uReccount)
		{
			cTmstp = "EOF";
		}
		else
		{
			// Skips ahead to read the next row's tmst, then back so the server stays on the row
			// being deleted; if skip hits EOF, cTmstp stays empty and no step back occurs.
			Send(Server, "skip");
			if (!(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
			{
				cTmstp = (string)IVarGet(__Usual.ToObject(Server), "tmst");
				Send(Server, "skip", -1);
			}
		}
		// SqlText doubles quotes, so O'Neil is written as O''Neil.
		cStmt = "delete from " + (string)G_FORMAT[0] + " where tmst='" + SqlText(cTmst) + "'";
		if (!(bool)Send(Owner, "StmtExec", cStmt))
		{
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		uReccount = uReccount - 1;
		// Journals the deletion with amount 0 and the old p_dan.
		Send(Owner, "P_Zurnal", cTmst, CCODE, uMaxId, "V", "M", "odpady", 0, __Usual._NIL, lP_dan);
		Send(Owner, "Commit");

		// With the count at zero the window is closed rather than reopened.
		if (uReccount == 0)
		{
			Send(new __Usual(oHodinyOkno), "hide");
			_Návrat(-1);
			return __Usual._NIL;
		}

		Send(new __Usual(oHodinyOkno), "hide");
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmstp, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return new __Usual(this);
	}

	public virtual __Usual UpdOdpady(params __Usual[] x)
	{
		// The optional first argument picks the server; otherwise the browser's server is used.
		__Usual pServer = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
		string cStmt = "";
		bool lZmenaP_dan = false;
		bool lOK;

		if (IsNil(pServer))
		{
			pServer = IVarGet(oAktBrowser, "server");
		}

		// For example, a stored p_dan of 12.50 and a field value of 15.00 give true.
		lZmenaP_dan = IVarGet(__Usual.ToObject(pServer), "p_dan") == TaxAmount.Value ? false : true;

		// Each quoted text value is closed by the leading "'" of the next fragment, so the
		// fragment order must be kept.
		cStmt = "update " + (string)G_FORMAT[0] + " set rodcis=" + AllTrim(Str(oDCRODCIS.Value));
		cStmt += ",priezvisko='" + SqlText(AllTrim((string)oDCPRIEZVISKO.Value));
		cStmt += "',ks='" + SqlText(AllTrim((string)oDCKS.Value));
		cStmt += "',prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.");
		cStmt += "',ulica='" + SqlText(AllTrim((string)oDCulica.Value));
		// Width 13 with 2 decimals; StrTran turns a decimal comma into a dot, so "1234,50" becomes
		// "1234.50".
		cStmt += "',rodcis1=" + StrTran(AllTrim(Str(oDCrodcis1.Value, 13, 2)), ",", ".");
		// Date text starting with a character below "0", such as a space, is stored as ten spaces.
		if (string.CompareOrdinal(SubStr(ExitDate.CurrentText, 1, 1), "0") < 0)
		{
			cStmt += ",datvyst='" + Space(10);
		}
		else
		{
			cStmt += ",datvyst='" + SqlText(AllTrim((string)ExitDate.CurrentText));
		}

		if (string.CompareOrdinal(SubStr(FromDate.CurrentText, 1, 1), "0") < 0)
		{
			cStmt += "',od1='" + Space(10);
		}
		else
		{
			cStmt += "',od1='" + SqlText(AllTrim((string)FromDate.CurrentText));
		}
		if (string.CompareOrdinal(SubStr(ToDate.CurrentText, 1, 1), "0") < 0)
		{
			cStmt += "',do1='" + Space(10);
		}
		else
		{
			cStmt += "',do1='" + SqlText(AllTrim((string)ToDate.CurrentText));
		}
		cStmt += "',typ_odpad='" + SqlText(AllTrim((string)oDCtyp_odpad.CurrentText));
		cStmt += "',pocet=" + StrTran(AllTrim(Str(oDCpocet.Value, 13, 2)), ",", ".");
		cStmt += ",stolicky=" + StrTran(AllTrim(Str(oDCstolicky.Value, 13, 2)), ",", ".");
		// sadzba alone uses 4 decimals.
		cStmt += ",sadzba=" + StrTran(AllTrim(Str(oDCsadzba.Value, 11, 4)), ",", ".");
		cStmt += ",p_dan=" + StrTran(AllTrim(Str(TaxAmount.Value, 13, 2)), ",", ".");
		cStmt += ",uhrp_dan=" + StrTran(AllTrim(Str(oDCuhrp_dan.Value, 13, 2)), ",", ".");
		cStmt += ",zvysp_dan=" + StrTran(AllTrim(Str(oDCzvysp_dan.Value, 13, 2)), ",", ".");
		// pokuty uses Str's default format with no comma replacement.
		cStmt += ",pokuty=" + AllTrim(Str(oDCpokuty.Value));
		cStmt += ",uhrpok=" + StrTran(AllTrim(Str(oDCuhrpok.Value, 13, 2)), ",", ".");
		cStmt += ",zvyspok=" + StrTran(AllTrim(Str(oDCzvyspok.Value, 13, 2)), ",", ".");
		cStmt += ",spolu=" + StrTran(AllTrim(Str(oDCspolu.Value, 14, 2)), ",", ".");
		cStmt += ",povpopl=" + StrTran(AllTrim(Str(oDCpovpopl.Value, 14, 2)), ",", ".");
		cStmt += ",ulava=" + StrTran(AllTrim(Str(oDCulava.Value, 14, 2)), ",", ".");
		cStmt += ",poplnadoba=" + StrTran(AllTrim(Str(oDCpoplnadoba.Value, 14, 2)), ",", ".");
		cStmt += ",poplatok=" + StrTran(AllTrim(Str(oDCpoplatok.Value, 14, 2)), ",", ".");
		if (string.CompareOrdinal(SubStr(oDCdatstorno.CurrentText, 1, 1), "0") < 0)
		{
			cStmt += ",datstorno='" + Space(10);
		}
		else
		{
			cStmt += ",datstorno='" + SqlText(AllTrim((string)oDCdatstorno.CurrentText));
		}
		cStmt += "',pozn='" + SqlText(AllTrim((string)Note.Value));
		cStmt += "',druhnadoby='" + SqlText(AllTrim((string)ContainerType.Value));
		cStmt += "',korekcia='" + (oDCkorekcia.Value == true ? ".T." : ".F.");
		cStmt += "' where tmst='" + SqlText((string)IVarGet(__Usual.ToObject(pServer), "tmst")) + "'";

		lOK = (bool)Send(Owner, "StmtExec", cStmt);
		if (!lOK)
		{
			Send(Owner, "Rollback");
			// On failure BolaZmena stays set, and false is returned.
			return false;
		}

		// Journals only when the form changed and p_dan differs; BolaZmena is then cleared even if
		// p_dan did not change.
		if (BolaZmena)
		{
			if (lZmenaP_dan)
			{
				Send(Owner, "P_Zurnal", IVarGet(__Usual.ToObject(pServer), "tmst"), CCODE, oDCRODCIS.Value, "U", "M", "odpady", TaxAmount.Value, __Usual._NIL, IVarGet(__Usual.ToObject(pServer), "p_dan"));
			}
			BolaZmena = false;
		}

		Send(Owner, "Commit");
		return true;
	}

	public virtual __Usual Užívateľ__1(params __Usual[] x)
	{
		object oWindow = new W_OdpadyJalvizo(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		IVarPut(oWindow, "Size", new __Usual((object)G_POPL_SIZE));
		IVarPut(oWindow, "Origin", new __Usual(new Point(1, 1)));
		Send(new __Usual(oWindow), "CelkPrepocet", IVarGet(__Usual.ToObject(Server), "SQLString"));
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return __Usual._NIL;
	}

	public virtual __Usual Užívateľ__2(params __Usual[] x)
	{
		object oWindow = new W_OdpadyJalvizo(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		IVarPut(oWindow, "Size", new __Usual((object)G_POPL_SIZE));
		IVarPut(oWindow, "Origin", new __Usual(new Point(1, 1)));
		// Differs from Užívateľ__1 only by the extra true passed to CelkPrepocet.
		Send(new __Usual(oWindow), "CelkPrepocet", IVarGet(__Usual.ToObject(Server), "SQLString"), true);
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return __Usual._NIL;
	}

	private static string SqlText(string cText)
	{
		// Null becomes an empty literal.
		return cText == null ? "" : cText.Replace("'", "''");
	}
}
