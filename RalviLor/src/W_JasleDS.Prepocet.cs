/*
 * Holds the form logic of W_JasleDS: PrepocetDane multiplies twelve monthly rates by their day
 * counts, sums them into TotalTax and subtracts PrepaidTax, and PreValidate runs that
 * recalculation when the caption marks the window as the editing one. The other three methods act
 * on the row under the Server cursor through the Owner. A new record gets the next rodcis1 number
 * and is opened for editing, Rôzne_Oprava opens a second W_JasleDS over the selection, and
 * deletion removes the row by its tmst and reopens the list on a neighbouring row.
 */
using System;
using System.Linq;
using ObvaRo;
using ObvaRo.Internal;
using VO;

public partial class W_JasleDS : DataWindow
{
	/// <summary>
	/// Recalculates the form from its twelve rate and day-count control pairs, writes the monthly,
	/// total and remaining amounts back to the form, and returns TotalTax.
	/// </summary>
	[ClipperCallingConvention(new string[] { "BezZapisu", "pMesiac" })]
	public virtual __Usual PrepocetDane(params __Usual[] args)
	{
		__Usual BezZapisu = (args != null && args.Length >= 1) ? args[0] : __Usual._NIL;
		__Usual pMesiac = (args != null && args.Length >= 2) ? args[1] : __Usual._NIL;

		__Float lc_dan1, lc_dan2, lc_dan3, lc_dan4, lc_dan5, lc_dan6;
		int lc_pocdni1, lc_pocdni2, lc_pocdni3, lc_pocdni4, lc_pocdni5, lc_pocdni6;

		__Float lc_dan7, lc_dan8, lc_dan9,
			lc_dan10, lc_dan11, lc_dan12;

		int lc_pocdni7, lc_pocdni8, lc_pocdni9, lc_pocdni10,
			lc_pocdni11, lc_pocdni12;

		// True only when BezZapisu is passed and is false. With no arguments, as PreValidate calls
		// it, it stays false and every month takes the else branch.
		bool lc_bezZapisu = BezZapisu != __Usual._NIL && !(bool)BezZapisu;

		lc_dan1 = (__Float)oDCPausal1.Value;
		lc_dan2 = (__Float)oDCPausal2.Value;
		lc_dan3 = (__Float)oDCPausal3.Value;
		lc_dan4 = (__Float)oDCPausal4.Value;
		lc_dan5 = (__Float)oDCPausal5.Value;
		lc_dan6 = (__Float)oDCPausal6.Value;

		lc_dan7   = (__Float)oDCPausal7.Value;
		lc_dan8   = (__Float)oDCPausal8.Value;
		lc_dan9   = (__Float)oDCPausal9.Value;
		lc_dan10  = (__Float)oDCPausal10.Value;
		lc_dan11  = (__Float)oDCPausal11.Value;
		lc_dan12  = (__Float)oDCPausal12.Value;

		// This two-branch step repeats for each month N from 1 to 12, with pMesiac compared to N.
		// Either branch takes the day count from DayCountN.
		if (lc_bezZapisu && pMesiac != 1)
		{
			lc_pocdni1   = (int)DayCount1.Value;
			lc_dan1      = (__Float)oDCPausal1.Value;
		}
		else
		{
			lc_pocdni1   = (int)DayCount1.Value;
		}

		if (lc_bezZapisu && pMesiac != 2)
		{
			lc_pocdni2   = (int)DayCount2.Value;
			lc_dan2      = (__Float)oDCPausal2.Value;
		}
		else
		{
			lc_pocdni2   = (int)DayCount2.Value;
		}

		if (lc_bezZapisu && pMesiac != 3)
		{
			lc_pocdni3   = (int)DayCount3.Value;
			lc_dan3      = (__Float)oDCPausal3.Value;
		}
		else
		{
			lc_pocdni3   = (int)DayCount3.Value;
		}

		if (lc_bezZapisu && pMesiac != 4)
		{
			lc_pocdni4   = (int)DayCount4.Value;
			lc_dan4      = (__Float)oDCPausal4.Value;
		}
		else
		{
			lc_pocdni4   = (int)DayCount4.Value;
		}

		if (lc_bezZapisu && pMesiac != 5)
		{
			lc_pocdni5   = (int)DayCount5.Value;
			lc_dan5      = (__Float)oDCPausal5.Value;
		}
		else
		{
			lc_pocdni5   = (int)DayCount5.Value;
		}

		if (lc_bezZapisu && pMesiac != 6)
		{
			lc_pocdni6   = (int)DayCount6.Value;
			lc_dan6      = (__Float)oDCPausal6.Value;
		}
		else
		{
			lc_pocdni6   = (int)DayCount6.Value;
		}

		if (lc_bezZapisu && pMesiac != 7)
		{
			lc_pocdni7   = (int)DayCount7.Value;
			lc_dan7      = (__Float)oDCPausal7.Value;
		}
		else
		{
			lc_pocdni7   = (int)DayCount7.Value;
		}

		if (lc_bezZapisu && pMesiac != 8)
		{
			lc_pocdni8   = (int)DayCount8.Value;
			lc_dan8      = (__Float)oDCPausal8.Value;
		}
		else
		{
			lc_pocdni8   = (int)DayCount8.Value;
		}

		if (lc_bezZapisu && pMesiac != 9)
		{
			lc_pocdni9   = (int)DayCount9.Value;
			lc_dan9      = (__Float)oDCPausal9.Value;
		}
		else
		{
			lc_pocdni9   = (int)DayCount9.Value;
		}

		if (lc_bezZapisu && pMesiac != 10)
		{
			lc_pocdni10   = (int)DayCount10.Value;
			lc_dan10      = (__Float)oDCPausal10.Value;
		}
		else
		{
			lc_pocdni10   = (int)DayCount10.Value;
		}

		if (lc_bezZapisu && pMesiac != 11)
		{
			lc_pocdni11   = (int)DayCount11.Value;
			lc_dan11      = (__Float)oDCPausal11.Value;
		}
		else
		{
			lc_pocdni11   = (int)DayCount11.Value;
		}

		if (lc_bezZapisu && pMesiac != 12)
		{
			lc_pocdni12   = (int)DayCount12.Value;
			lc_dan12      = (__Float)oDCPausal12.Value;
		}
		else
		{
			lc_pocdni12   = (int)DayCount12.Value;
		}

		// Each monthly amount is the rate times the day count, passed through EuroOdsekni. For a
		// rate of 2.5 and 20 days, 50 goes in.
		oDCcelkom1.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan1 * (__Float)lc_pocdni1);
		oDCcelkom2.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan2 * (__Float)lc_pocdni2);
		oDCcelkom3.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan3 * (__Float)lc_pocdni3);
		oDCcelkom4.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan4 * (__Float)lc_pocdni4);
		oDCcelkom5.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan5 * (__Float)lc_pocdni5);
		oDCcelkom6.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan6 * (__Float)lc_pocdni6);

		oDCcelkom7.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan7   * (__Float)lc_pocdni7);
		oDCcelkom8.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan8   * (__Float)lc_pocdni8);
		oDCcelkom9.Value    = UtilityFunctions.Functions.EuroOdsekni(lc_dan9   * (__Float)lc_pocdni9);
		oDCcelkom10.Value   = UtilityFunctions.Functions.EuroOdsekni(lc_dan10  * (__Float)lc_pocdni10);
		oDCcelkom11.Value   = UtilityFunctions.Functions.EuroOdsekni(lc_dan11  * (__Float)lc_pocdni11);
		oDCcelkom12.Value   = UtilityFunctions.Functions.EuroOdsekni(lc_dan12  * (__Float)lc_pocdni12);

		// The sum is built from the values just stored in the monthly controls, so it adds the
		// EuroOdsekni results rather than the raw products. Months 1 to 6 are added first, then
		// months 7 to 12.
		TotalTax.Value    = oDCcelkom1.Value + oDCcelkom2.Value + oDCcelkom3.Value + oDCcelkom4.Value +
		                    oDCcelkom5.Value + oDCcelkom6.Value;
		TotalTax.Value    = TotalTax.Value + (oDCcelkom7.Value + oDCcelkom8.Value + oDCcelkom9.Value + oDCcelkom10.Value +
		                    oDCcelkom11.Value + oDCcelkom12.Value);

		// The outstanding amount is the total less PrepaidTax; for 300 and 120 it is 180. oDCspolu
		// shows the same value.
		RemainingTax.Value  = TotalTax.Value - PrepaidTax.Value;
		oDCspolu.Value      = RemainingTax.Value;

		// Rates and day counts are written back to their own controls.
		oDCPausal1.Value    = lc_dan1;
		DayCount1.Value     = lc_pocdni1;

		oDCPausal2.Value    = lc_dan2;
		DayCount2.Value     = lc_pocdni2;

		oDCPausal3.Value    = lc_dan3;
		DayCount3.Value     = lc_pocdni3;

		oDCPausal4.Value    = lc_dan4;
		DayCount4.Value     = lc_pocdni4;

		oDCPausal5.Value    = lc_dan5;
		DayCount5.Value     = lc_pocdni5;

		oDCPausal6.Value    = lc_dan6;
		DayCount6.Value     = lc_pocdni6;

		oDCPausal7.Value    = lc_dan7;
		DayCount7.Value     = lc_pocdni7;

		oDCPausal8.Value    = lc_dan8;
		DayCount8.Value     = lc_pocdni8;

		oDCPausal9.Value    = lc_dan9;
		DayCount9.Value     = lc_pocdni9;

		oDCPausal10.Value    = lc_dan10;
		DayCount10.Value     = lc_pocdni10;

		oDCPausal11.Value    = lc_dan11;
		DayCount11.Value     = lc_pocdni11;

		oDCPausal12.Value    = lc_dan12;
		DayCount12.Value     = lc_pocdni12;

		// The caller gets the full total, not the amount left after PrepaidTax.
		return TotalTax.Value;
	}

	/// <summary>
	/// The base check runs first. Only a window captioned exactly "[Jasle-oprava]" is recalculated
	/// and flagged through BolaZmena, while Uhradene runs for every caption.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public override __Usual PreValidate(params __Usual[] args)
	{
		base.PreValidate();
		if (Caption == "[Jasle-oprava]")
		{
			PrepocetDane();
			BolaZmena = true;
		}

		Uhradene();

		return __Usual._NIL;
	}

	/// <summary>
	/// Creates a row numbered one above the highest rodcis1 in the current selection, commits it
	/// through the Owner, reopens the list on it and opens it for editing.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
	{
		string SqlString = "";
		__Usual RiadokSelect;
		int lc_rodcis1;
		object server = __Usual.ToObject(Server);

		RiadokSelect = ObvaRo.RT.Functions.Send(Owner, "ZistiWhere", ObvaRo.RT.Functions.IVarGet(server, "SQLString"));

		ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Jasle", "Nová veta");

		// The where clause comes from the owner's ZistiWhere for the current query and is appended
		// to the SQL as it is, when the query has one.
		SQLSelect oqueryPoc = new SQLSelect("select POcetViet=Max(rodcis1) from " + Global.Functions.G_FORMAT[0] + (ObvaRo.RT.Functions.Empty(RiadokSelect) ? "" : " where " + RiadokSelect), new __Usual(Global.Functions.oSpojenie1));
		oqueryPoc.Execute();
		// If the select reports an error, the message shows the where clause used and the method
		// returns NIL without inserting.
		if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oqueryPoc)))
		{
			UtilityFunctions.Functions.OZT("Chyba pri hľadaní max.rodcis1", RiadokSelect);
		}
		else
		{
			// The new number is the highest existing rodcis1 plus one; a maximum of 41 gives 42.
			lc_rodcis1 = (int)(oqueryPoc.FIELDGET(FormSymbols._pocetviet) + 1);
			oqueryPoc.Close();

			ObvaRo.RT.Functions.Send(Owner, "ZistiIdentUdaje", ObvaRo.RT.Functions.IVarGet(server, "ks"));
			// InsJasleDS builds the row from the number. The value it returns is later passed to
			// SP4_ReOpenPoplatokOkno to reopen the list.
			SqlString = (string)RalviLor.Functions.InsJasleDS(lc_rodcis1);

			// An empty result from InsJasleDS rolls the Owner's transaction back and leaves the
			// list as it was.
			if (string.IsNullOrEmpty(SqlString))
			{
				ObvaRo.RT.Functions.Send(Owner, "Rollback");
				return __Usual._NIL;
			}
			else
			{
				ObvaRo.RT.Functions.Send(Owner, "Commit");

				UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, SqlString, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));

				// Rôzne_Oprava runs only after the list is reopened, so the edit window opens on
				// the reopened list.
				Rôzne_Oprava();
				ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");

				return __Usual._NIL;
			}
		}
		return __Usual._NIL;
	}

	/// <summary>
	/// Opens a new W_JasleDS window for the current selection, passing this window to it, unless
	/// the selection is empty.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Oprava(params __Usual[] args)
	{
		object dsl;
		object server = __Usual.ToObject(Server);

		// BOF and EOF are both true only when the selection has no rows. That case shows a notice
		// and opens nothing.
		if ((bool)ObvaRo.RT.Functions.IVarGet(server, "BOF") && (bool)ObvaRo.RT.Functions.IVarGet(server, "EOF"))
		{
			UtilityFunctions.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}

		dsl = new W_JasleDS(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		// Size, Origin and the Enable and StavRiadok calls are applied in this order to the new
		// window after it is created.
		ObvaRo.RT.Functions.IVarPut(dsl, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
		ObvaRo.RT.Functions.IVarPut(dsl, "Origin", new __Usual(new Point(1, 1)));
		ObvaRo.RT.Functions.Send(new __Usual(dsl), "show");
		ObvaRo.RT.Functions.Send(new __Usual(dsl), "EnablejasleDS");
		ObvaRo.RT.Functions.Send(new __Usual(dsl), "StavRiadok", new __Usual(this));
		return __Usual._NIL;
	}

	/// <summary>
	/// After a yes/no confirmation, deletes the current row by its tmst, journals the deletion
	/// through P_Zurnal and commits. Returns this window, or NIL when the delete fails, the user
	/// declines or no rows remain.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
	{
		object server = __Usual.ToObject(Server);
		__Usual lc_RECNO = ObvaRo.RT.Functions.IVarGet(server, "RECNO");
		string SqlString = "";
		__Usual lc_rodcis;
		__Usual lc_p_dan, lc_reckatzur;
		string lc_tmst = "", lc_tmstEOF = "";

		TextBox mb;

		// These values are read before the dialog while the cursor is still on the row being
		// deleted.
		lc_rodcis    = ObvaRo.RT.Functions.IVarGet(server, "rodcis");
		lc_p_dan     = ObvaRo.RT.Functions.IVarGet(server, "p_dan");
		lc_reckatzur = ObvaRo.RT.Functions.IVarGet(server, "reccount");

		mb = new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
		mb.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
		if (mb.Show() != VO.TextBox.BOXREPLYYES)
		{
			return __Usual._NIL;
		}

		ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Jasle", "Vymazanie vety");

		lc_tmst = (string)ObvaRo.RT.Functions.IVarGet(server, "tmst");

		// lc_tmstEOF marks where the reopened list should land. On the last row it is "EOF"; with
		// 5 rows and RECNO 5 no move is needed.
		if (lc_RECNO == lc_reckatzur)
		{
			lc_tmstEOF = "EOF";
		}
		else
		{
			// Otherwise the cursor steps one row forward to read the next row's tmst and then
			// steps back. With RECNO 3 of 5, the key of row 4 is kept.
			ObvaRo.RT.Functions.Send(Server, "skip");
			if (!(bool)ObvaRo.RT.Functions.IVarGet(server, "EOF"))
			{
				lc_tmstEOF = (string)ObvaRo.RT.Functions.IVarGet(server, "tmst");
				ObvaRo.RT.Functions.Send(Server, "skip", -1);
			}
		}

		// Single quotes in tmst are doubled so the value stays one SQL string literal.
		SqlString = (string)("delete from " + Global.Functions.G_FORMAT[0] + " where tmst='" + (lc_tmst ?? "").Replace("'", "''") + "'");

		if (!(bool)ObvaRo.RT.Functions.Send(Owner, "StmtExec", SqlString))
		{
			ObvaRo.RT.Functions.Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			// The row count is lowered locally to decide below whether any rows remain.
			lc_reckatzur = lc_reckatzur - 1;
			ObvaRo.RT.Functions.Send(Owner, "P_Zurnal", lc_tmst, Global.Functions.CCODE, lc_rodcis, "V", "M", "Jasle", 0, __Usual._NIL, lc_p_dan);

			ObvaRo.RT.Functions.Send(Owner, "Commit");

			// When the deleted row was the only one, _Návrat(-1) is called instead of reopening
			// the list.
			if (lc_reckatzur == 0)
			{
				ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
				_Návrat(-1);
				return __Usual._NIL;
			}
			else
			{
				ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
				UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, lc_tmstEOF, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));

				return new __Usual(this);
			}
		}
	}
}
