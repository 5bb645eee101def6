/*
 * Edits, creates and recalculates records through a DataWindow and its owner, which runs the
 * statements and the transactions. A new record is inserted by the owner, committed, and then
 * opened for editing in a second W_Stocne window. UpdSto builds one update statement from the form
 * controls, keyed by the record's tmst, and either commits it or rolls it back. PreValidate sets
 * BolaZmena, and UpdSto reads that flag to decide whether to call the owner's P_Zurnal. The two
 * Užívateľ actions open a helper window to recompute totals over the current server query.
 */
using ObvaRo;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class W_Stocne : DataWindow
{
	public override __Usual PreValidate(params __Usual[] x)
	{
		base.PreValidate();
		// The caption comparison uses the runtime's inexact string equality, so only the window
		// with the edit caption recalculates and marks itself changed.
		if (__Usual.__InexactEquals(this.Caption, "[Stočné-oprava]"))
		{
			this.PrepocetDane();
			// UpdSto reads this flag; without it no P_Zurnal call is made even when p_dan differs.
			this.BolaZmena = true;
		}
		return __Usual._NIL;
	}

	public virtual __Usual Rôzne_Nová_veta(params __Usual[] x)
	{
		string cStmt;
		RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Stočné", "Nová veta");
		// The owner is given the current row's ks before InsStocne runs.
		RT.Send(this.Owner, "ZistiIdentUdaje", RT.IVarGet(__Usual.ToObject(Server), "ks"));
		cStmt = (string)RT.Send(this.Owner, "InsStocne");

		// InsStocne returns an empty or null string when the insert failed. Otherwise the returned
		// statement is passed on to SP4_ReOpenPoplatokOkno.
		if (string.IsNullOrEmpty(cStmt)) 	// chyba pri tvorbe z áznamu, preto rollback
		{
			RT.Send(this.Owner, "Rollback");
			// The info window shown at the start is hidden on both paths.
			RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
			return __Usual._NIL;
		}
		else
		{
			RT.Send(this.Owner, "Commit");
			UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cStmt, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this)); 	// preratam variabilne symboly
			// Opens the record that was just committed in an edit window.
			this.Rôzne_Oprava();
			RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
		}
		return __Usual._NIL;
	}

	public virtual __Usual Rôzne_Oprava(params __Usual[] x)
	{
		// RU/Rôzne/OPRAVA
		object oServer = __Usual.ToObject(Server);

		// BOF and EOF are both true only when the server holds no rows.
		if ((bool)RT.IVarGet(oServer, "BOF") && (bool)RT.IVarGet(oServer, "EOF"))
		{
			UtilityFunctions.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}
		else
		{
			// opravujem zaznam
			object oW_STC = new W_Stocne(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
			RT.IVarPut(oW_STC, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
			RT.IVarPut(oW_STC, "Origin", new __Usual(new Point(1, 1)));

			RT.Send(new __Usual(oW_STC), "EnableSto");
			RT.Send(new __Usual(oW_STC), "Show");
			// The new window is given this window as the row it reports back to.
			RT.Send(new __Usual(oW_STC), "StavRiadok", new __Usual(this));
		}
		return __Usual._NIL;
	}

	public virtual __Usual UpdSto(params __Usual[] x)
	{
		// Stocne/UPDATE
		__Usual pPointer = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
		string cStmt;
		bool lPrec;
		// Without an argument, the row comes from the active browser's server.
		if (pPointer.IsNil)
		{
			pPointer = RT.IVarGet(oAktBrowser, "server");
		}
		object oPointer = __Usual.ToObject(pPointer);
		// lPrec is true only when the form's p_dan differs from the stored one. For example, a
		// stored value of 10.00 and an entered value of 12.50 give true.
		if (RT.IVarGet(oPointer, "p_dan") == oDCP_DAN.Value)
		{
			lPrec = false;
		}
		else
		{
			lPrec = true;
		}
		// G_FORMAT[0] is the table name. The same name is passed to P_Zurnal below.
		cStmt = "update " + (string)Global.Functions.G_FORMAT[0] + " set rodcis=" + Core.AllTrim(RT.Str(oDCRODCIS.Value));
		cStmt += ",dico='" + SqlText(Core.AllTrim((string)oDCdico.CurrentText));
		cStmt += "',priezvisko='" + SqlText(Core.AllTrim((string)SurnameEdit.CurrentText));
		cStmt += "',ks='" + SqlText(Core.AllTrim((string)oDCKS.CurrentText));
		// The logical value is stored as the text .T. or .F.
		cStmt += "',prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.");
		cStmt += "',rodcis1=" + Core.AllTrim(RT.Str(oDCrodcis1.Value));

		// A blank date starts with a character that sorts below "0", such as a space. In that case
		// ten spaces are written instead of the text.
		if (RT.__StringCompare(RT.SubStr(oDCDATVYST.CurrentText, 1, 1), "0") < 0) 	// ak prazdny datum
			cStmt += ",datvyst='" + Core.Space(10) + "'";
		else
			cStmt += ",datvyst='" + SqlText(Core.AllTrim((string)oDCDATVYST.CurrentText)) + "'";

		if (RT.__StringCompare(RT.SubStr(oDCsplatnost.CurrentText, 1, 1), "0") < 0)
			cStmt += ",splatnost='" + Core.Space(10) + "'";
		else
			cStmt += ",splatnost='" + SqlText(Core.AllTrim((string)oDCsplatnost.CurrentText)) + "'";

		cStmt += ",obdobie='" + SqlText(Core.AllTrim((string)oDCobdobie.CurrentText)) + "'";
		cStmt += ",obdobie1='" + SqlText(Core.AllTrim((string)oDCobdobie1.CurrentText)) + "'";

		if (RT.__StringCompare(RT.SubStr(oDCObdobie1Od.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie1od='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie1od='" + SqlText(Core.AllTrim((string)oDCObdobie1Od.CurrentText)) + "'";

		if (RT.__StringCompare(RT.SubStr(oDCObdobie1Do.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie1do='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie1do='" + SqlText(Core.AllTrim((string)oDCObdobie1Do.CurrentText)) + "'";

		// Str fixes the width and the decimals, and StrTran swaps a locale decimal comma for a dot
		// so SQL reads a number. For example, 12,5 becomes 12.5.
		cStmt += ",pocstav=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpocstav.Value, 9, 1)), ",", ".");
		cStmt += ",mnozstvo=" + RT.StrTran(Core.AllTrim(RT.Str(oDCmnozstvo.Value, 9, 1)), ",", ".");
		cStmt += ",jedcena=" + RT.StrTran(Core.AllTrim(RT.Str(oDCjedcena.Value, 11, 4)), ",", ".");
		cStmt += ",konstav=" + RT.StrTran(Core.AllTrim(RT.Str(oDCkonstav.Value, 9, 1)), ",", ".");
		cStmt += ",p_dan1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCP_DAN1.Value, 14, 4)), ",", ".");

		if (RT.__StringCompare(RT.SubStr(oDCObdobie2Od.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie2Od='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie2Od='" + SqlText(Core.AllTrim((string)oDCObdobie2Od.CurrentText)) + "'";

		if (RT.__StringCompare(RT.SubStr(oDCObdobie2Do.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie2Do='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie2Do='" + SqlText(Core.AllTrim((string)oDCObdobie2Do.CurrentText)) + "'";

		cStmt += ",pocstav1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpocstav1.Value, 9, 1)), ",", ".");
		cStmt += ",mnozstvo1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCmnozstvo1.Value, 9, 1)), ",", ".");
		cStmt += ",jedcena1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCjedcena1.Value, 11, 4)), ",", ".");
		cStmt += ",konstav1=" + RT.StrTran(Core.AllTrim(RT.Str(oDCkonstav1.Value, 9, 1)), ",", ".");
		cStmt += ",p_dan2=" + RT.StrTran(Core.AllTrim(RT.Str(oDCP_DAN2.Value, 14, 4)), ",", ".");

		if (RT.__StringCompare(RT.SubStr(oDCObdobie3Od.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie3Od='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie3Od='" + SqlText(Core.AllTrim((string)oDCObdobie3Od.CurrentText)) + "'";

		if (RT.__StringCompare(RT.SubStr(oDCObdobie3Do.CurrentText, 1, 1), "0") < 0)
			cStmt += ",obdobie3Do='" + Core.Space(10) + "'";
		else
			cStmt += ",obdobie3Do='" + SqlText(Core.AllTrim((string)oDCObdobie3Do.CurrentText)) + "'";

		cStmt += ",pocstav2=" + RT.StrTran(Core.AllTrim(RT.Str(oDCpocstav2.Value, 9, 1)), ",", ".");
		cStmt += ",mnozstvo2=" + RT.StrTran(Core.AllTrim(RT.Str(oDCmnozstvo2.Value, 9, 1)), ",", ".");
		cStmt += ",jedcena2=" + RT.StrTran(Core.AllTrim(RT.Str(oDCjedcena2.Value, 11, 4)), ",", ".");
		cStmt += ",konstav2=" + RT.StrTran(Core.AllTrim(RT.Str(oDCkonstav2.Value, 9, 1)), ",", ".");
		cStmt += ",p_dan3=" + RT.StrTran(Core.AllTrim(RT.Str(oDCP_DAN3.Value, 14, 4)), ",", ".");
		cStmt += ",p_dan=" + RT.StrTran(Core.AllTrim(RT.Str(oDCP_DAN.Value, 13, 2)), ",", ".");
		cStmt += ",uhrp_dan=" + RT.StrTran(Core.AllTrim(RT.Str(oDCuhrp_dan.Value, 13, 2)), ",", ".");
		cStmt += ",zvysp_dan=" + RT.StrTran(Core.AllTrim(RT.Str(oDCzvysp_dan.Value, 13, 2)), ",", ".");
		cStmt += ",pokuty=" + RT.StrTran(Core.AllTrim(RT.Str(oDCPokuty.Value, 13, 2)), ",", ".");
		cStmt += ",uhrpok=" + RT.StrTran(Core.AllTrim(RT.Str(oDCuhrpok.Value, 13, 2)), ",", ".");			// 15.9.05
		cStmt += ",zvyspok=" + RT.StrTran(Core.AllTrim(RT.Str(oDCzvyspok.Value, 8, 0)), ",", ".");
		cStmt += ",spolu=" + RT.StrTran(Core.AllTrim(RT.Str(oDCspolu.Value, 13, 2)), ",", ".");
		cStmt += ",pozn='" + SqlText(Core.AllTrim((string)oDCPOZN.Value)) + "'";
		// The BVS1 and OM columns are written only when G_ROK is 2019 or later.
		if (RT.Val(Global.Functions.G_ROK) >= 2019) 		// od roku 2019
		{
			cStmt += ",BVS1='" + SqlText(Core.AllTrim((string)oDCBVS1.Value)) + "'";
			cStmt += ",OM='" + SqlText(Core.AllTrim((string)oDCOM.Value)) + "'";
		}
		// tmst selects the single row to update, and its value is quoted like the other texts.
		cStmt += " where tmst='" + SqlText((string)RT.IVarGet(oPointer, "tmst")) + "'";

		// On failure BolaZmena stays set, so a later successful save still calls P_Zurnal.
		if (!(bool)RT.Send(this.Owner, "StmtExec", cStmt))
		{
			RT.Send(this.Owner, "Rollback");
			return false;
		}
		if (this.BolaZmena)
		{
			if (lPrec)
			{
				// Passes the tmst, CCODE, rodcis, the "U" and "M" codes, the table name, the new
				// p_dan and the old p_dan.
				RT.Send(this.Owner, "P_Zurnal", RT.IVarGet(oPointer, "tmst"), Global.Functions.CCODE, oDCRODCIS.Value, "U", "M", Global.Functions.G_FORMAT[0], oDCP_DAN.Value, __Usual._NIL, RT.IVarGet(oPointer, "p_dan"));
			}
			// Cleared even when p_dan did not change, so the next save starts clean.
			this.BolaZmena = false;
		}
		RT.Send(this.Owner, "Commit");

		return true;
	}

	private static string SqlText(string text)
	{
		// Doubles each single quote so the text stays inside its SQL literal. A null value is
		// returned unchanged.
		return text == null ? text : text.Replace("'", "''");
	}

	public virtual __Usual Užívateľ__1(params __Usual[] x)
	{
		//	PLATBA
		object oW_POPL = new W_Stocne(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		RT.IVarPut(oW_POPL, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
		RT.IVarPut(oW_POPL, "Origin", new __Usual(new Point(1, 1)));
		// The helper recomputes totals over the current server's SQLString.
		RT.Send(new __Usual(oW_POPL), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
		// preratam celkom

		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		// The list window is reopened so it shows the recomputed values.
		return __Usual._NIL;
	}

	public virtual __Usual Užívateľ__2(params __Usual[] x)
	{
		//	PLATBA
		object oW_POPL = new W_Stocne(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		RT.IVarPut(oW_POPL, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
		RT.IVarPut(oW_POPL, "Origin", new __Usual(new Point(1, 1)));
		// Same as Užívateľ__1, except that CelkPrepocet gets an extra true argument.
		RT.Send(new __Usual(oW_POPL), "CelkPrepocet", RT.IVarGet(__Usual.ToObject(Server), "SQLString"), true);
		// preratam celkom

		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return __Usual._NIL;
	}
}
