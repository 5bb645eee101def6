/*
 * Recalculates a stored tax value for every row of a SQL query and writes the new values back
 * where they differ. CelkPrepocet loads each row into one calculation object, calls PrepocetDane,
 * compares the result with the stored _p_dan, then updates, journals and commits the row, and
 * builds a text report. Užívateľ__1 and Užívateľ__2 run it in a new window on the current server's
 * query and then call SP4_ReOpenPoplatokOkno.
 */
using ObvaRo;
using VO;
using static ObvaRo.RT.Functions;
using static ObvaRo.Core.Functions;
using static Global.Functions;
using static UtilityFunctions.Functions;

using static RalviLor.Functions;
using bTools.bServer;
using bTools.bBrowser;


public partial class W_OdpadyIxrelia : DataWindow
{
	/// <summary>
	/// Missing positional arguments become NIL, and NIL counts as false for IbaKontrola and
	/// BezDialogu below.
	/// </summary>
	[ObvaRo.Internal.ClipperCallingConvention(new string[] { "pstring", "IbaKontrola", "BezDialogu" })]
	public virtual __Usual CelkPrepocet(params __Usual[] x)
	{
		var bs = x == null ? 0 : x.Length;
		var pstring = bs < 1 ? __Usual._NIL : x[0];
		var IbaKontrola = bs < 2 ? __Usual._NIL : x[1];
		var BezDialogu = bs < 3 ? __Usual._NIL : x[2];

		double p_dan, new_dan;
		int cod_sqlserver, pocet_chyb;
		SQLSelect s;
		object oS;
		object o;
		object oDialogPrepocet;
		string vstup = "", cString2 = "", vystup = "", c = "";
		pocet_chyb = 0;

		vstup = (string)(G_FORMAT[0] + "- celkový prepočet");
		vystup = vstup + "   " + DToC(Today()) + "   " + Time() + "\r\n\r\n";
		vystup = vystup + "   VS          Pôv.daň         Nová daň          Rozdiel Dátum oslob. Osl.suma\r\n\r\n";

		p_dan = 0; new_dan = 0;

		// oS serves the whole loop; "napln" refills it for each record.
		oS = __Usual.ToObject(F2_CaseFormat(G_FORMAT[0], "init"));

		// Without a dialog, choice "Vsetky" applies, so every row is processed, not only changed
		// ones.
		if (!IsNil(BezDialogu) && (bool)BezDialogu)
		{
			c = "Vsetky";
		}
		else
		{
			oDialogPrepocet = new DialogPrepocet(this, G_FORMAT[0]);
			if (!IsNil(IbaKontrola) && (bool)IbaKontrola)
			{
				Send(oDialogPrepocet, "IbaKontrola");
			}
			Send(oDialogPrepocet, "show");
			// "Navrat" cancels before the query runs.
			if (IVarGet(oDialogPrepocet, "eDialogprepocet") == "Navrat")
			{
				return __Usual._NIL;
			}
			c = (string)IVarGet(oDialogPrepocet, "eDialogprepocet");
		}

		s = new SQLSelect(pstring, oSpojenie1);
		s.Execute();

		// A query error ends the run before the progress window opens.
		if (!(bool)ShowSelError_xide(false, false, s))
		{
			return __Usual._NIL;
		}

		int crec, cpoc;
		cpoc = 0;
		crec = (int)s.RecCount;
		o = new InfOznam(oShellOkno);
		Send(o, "Info", Str(cpoc, 6) + "/" + Str(crec, 6), vstup);
		Send(o, "show");
		while (!(bool)s.EoF)
		{
			cpoc = cpoc + 1;
			cod_sqlserver = (int)s.FIELDGET(FormSymbols._rodcis);

			F2_CaseFormat(G_FORMAT[0], "napln", oS, s);
			p_dan = (double)s.FIELDGET(FormSymbols._p_dan);
			new_dan = (double)Send(oS, "PrepocetDane", IbaKontrola);

			// Progress refreshes every 20 rows: with 65 rows it shows 20, 40 and 60, and never the
			// final count.
			if (cpoc % 20 == 0)
			{
				Send(o, "Info", Str(cpoc, 6) + "/" + Str(crec, 6), vstup);
			}

			// Values are compared as text rounded to two decimals, so 10.004 and 10.001 both give
			// "10.00" and count as equal.
			if (Str(p_dan, 15, 2) != Str(new_dan, 15, 2) || c == "Vsetky")
			{
				// A key that differs from the one read before "napln" stops the loop and counts
				// one error.
				if (s.FIELDGET(FormSymbols._rodcis) != cod_sqlserver)
				{
					cString2 = "VS databázy:" + AllTrim(Str(cod_sqlserver)) + "  VS okna:" + AllTrim(Str(s.FIELDGET(FormSymbols._rodcis))) + "\n";
					OZT("!!! Chyba pri celk.prepočte - rozdielne údaje databázy a okna (VS)", cString2);
					pocet_chyb = pocet_chyb + 1;
					break;
				}
				// Check-only mode writes, journals and commits nothing. Otherwise each changed row
				// is committed on its own, with old and new value in the journal.
				if (!(!IsNil(IbaKontrola) && (bool)IbaKontrola))
				{
					F2_CaseFormat(G_FORMAT[0], "update", oS, s);
					Send(Owner, "P_Zurnal",
						s.FIELDGET(FormSymbols._tmst), CCODE, s.FIELDGET(FormSymbols._rodcis), "U",
						"M", G_FORMAT[0], new_dan, __Usual._NIL, p_dan);
					Send(oShellOkno, "commit");
				}
				// Rows are listed only for users without G_PRIVILEG. Privileged users get "Bez
				// závad" unless the key check failed.
				if (!G_PRIVILEG)
				{
					pocet_chyb = pocet_chyb + 1;
					vystup = vystup + Str(s.FIELDGET(FormSymbols._rodcis), 7) + "  " + Str(p_dan, 15, 2) + "  " + Str(new_dan, 15, 2) + "  " + Str(p_dan - new_dan, 15, 2);
					vystup = vystup + "\r\n";
				}
			}

			s.Skip();
		}

		s.Close();
		Send(o, "EndWindow", true);

		if (pocet_chyb == 0)
		{
			OZT("Kontrola", "Bez závad");
		}
		else
		{
			if (!(!IsNil(BezDialogu) && (bool)BezDialogu))
			{
				ZobrazCezWrite(vystup);
			}
		}

		return __Usual._NIL;
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__1(params __Usual[] x)
	{
		var oDW = new W_OdpadyIxrelia(Owner, __Usual._NIL, __Usual._NIL, this);
		IVarPut(oDW, "Size", G_POPL_SIZE);
		IVarPut(oDW, "Origin", new Point(1, 1));
		// The new window is given the current server's SQL string, so it processes the same rows.
		oDW.CelkPrepocet(IVarGet(__Usual.ToObject(Server), "SQLString"));

		SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);

		return __Usual._NIL;
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__2(params __Usual[] x)
	{
		var oDW = new W_OdpadyIxrelia(Owner, __Usual._NIL, __Usual._NIL, this);
		IVarPut(oDW, "Size", G_POPL_SIZE);
		IVarPut(oDW, "Origin", new Point(1, 1));
		// Passing true as IbaKontrola only compares and lists rows.
		oDW.CelkPrepocet(IVarGet(__Usual.ToObject(Server), "SQLString"), true);

		SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);

		return __Usual._NIL;
	}
}
