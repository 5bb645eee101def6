/*
 * Handlers for a data window over a record table: sorting, printing, continuing, returning,
 * tracking the focused field, copying a record, and a double-click action that depends on the
 * view. EditFocusChange stores the name of the control that gains focus in a shared global, and
 * _Index reads it to refuse sorting on search fields. KopiaZaznamu copies the current record
 * through a work table named after the active format plus _KOPIA. It selects the record into that
 * table, rewrites its key and notes, inserts it back, drops the work table, commits, and reopens
 * the window with the new timestamp. Any failed statement there rolls back and returns NIL.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;

public partial class W_BioOdpady : VO.DataWindow
{
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Index(params __Usual[] x)
	{
		// The flag is computed once, used for the focus check and passed on to F_OpenPoplatokOkno.
		bool lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
		__Array cIndex = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });

		// In form view sorting needs the cursor on a table field, not a listed search field or one
		// prefixed SINGLE_.
		if (!lBrowse)
		{
			// AScanExact gives a position above zero when found, and both sides are uppercased, so
			// the match ignores case; SubStr(…,1,7) checks the seven-letter prefix.
			if (AScanExact(cIndex, Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 ||
				Upper(SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7)) == "SINGLE_")
			{
				UtilityFunctions.Functions.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
				return false;
			}
		}
		// The browser gets focus before F_Index runs, and the window is reopened only when F_Index
		// returns true.
		Send(Browser, "SetFocus");
		if (UtilityFunctions.Functions.F_Index(this.Caption, this))
		{
			RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowse);
		}
		// Only the refused focus case returns false; a failed F_Index still returns true.
		return true;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Pokračuj(params __Usual[] x)
	{
		UtilityFunctions.Functions._Pokračuj(this);
		return this;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Tlač(params __Usual[] x)
	{
		// The progress window shows "Tlač" while OpenTlacSQL runs and is hidden once it returns.
		Global.Functions.G_TLACOPRAVA = false;
		Send(Global.Functions.oHodinyOkno, "Info", "Tlač", "");
		TLAC.Functions.OpenTlacSQL(this.Caption, this);
		Send(Global.Functions.oHodinyOkno, "Hide");
		return this;
	}

	[ClipperCallingConvention(new string[] { "pPocet" })]
	public virtual __Usual _Návrat(params __Usual[] x)
	{
		// With no argument pPocet stays NIL before being passed to F_Návrat.
		__Usual pPocet = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
		UtilityFunctions.Functions.F_Návrat(pPocet, this);
		return this;
	}

	[ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
	public override __Usual EditFocusChange(params __Usual[] x)
	{
		__Usual oEditFocusChangeEvent = (x != null && x.Length >= 1) ? x[0] : __Usual._NIL;
		// The base handler runs first, and the name is stored only on gaining focus, so losing
		// focus keeps the last stored name.
		base.EditFocusChange(oEditFocusChangeEvent);
		if (IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "GotFocus"))
		{
			Global.Functions.pFokusMenoDBFPrem = IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "Name");
		}
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual KopiaZaznamu(params __Usual[] x)
	{
		string oPriezvisko;
		string cStmt;
		string timst;
		string cNovyTmst;
		string cZaznam;
		string cRok;
		string cRokOld;
		int rodcis, rodcis1, rodcis1Max, nPocet;
		string cFORMAT, cFORMAT_BEZ_ROK;

		// If G_ROK equals the previous-year value, both years shift back by one; for example "10"
		// gives cRokOld "10" and cRok "9".
		cRok = Global.Functions.G_ROK_PREDCH;
		cRokOld = Global.Functions.G_ROK_LAST;
		if (__StringEquals(Global.Functions.G_ROK, cRok))
		{
			cRokOld = cRok;
			cRok = AllTrim(Str(Val(cRok) - 1));
		}
		// The key is made positive because later queries compare abs(rodcis), so negative and
		// positive keys match.
		rodcis = Abs(IVarGet(__Usual.ToObject(Server), "RODCIS"));
		rodcis1 = IVarGet(__Usual.ToObject(Server), "rodcis1");
		timst = IVarGet(__Usual.ToObject(Server), "tmst");
		oPriezvisko = AllTrim(IVarGet(__Usual.ToObject(Server), "priezvisko"));
		cZaznam = oPriezvisko + ",VS=" + AllTrim(Str(rodcis)) + ",VS1=" + AllTrim(Str(rodcis1));
		cFORMAT = Global.Functions.G_FORMAT[0];
		cFORMAT_BEZ_ROK = Global.Functions.G_FORMAT_BEZ_ROK[0];
		if (__StringEquals(Global.Functions.G_VERSION, "Vrakuňa") && __StringEquals(cFORMAT_BEZ_ROK, "VEREJDK"))	// preto paralelne
		{
			// In this branch the source row, its timestamp and surname come from the VEREJDK table
			// of year cRok; an empty timestamp means no such row, so the method warns and stops.
			timst = UtilityFunctions.Functions.SelectValueString("VEREJDK" + cRok, "tmst", "abs(rodcis)=" + AllTrim(Str(rodcis)));
			if (Empty(timst))
			{
				UtilityFunctions.Functions.OZT("Upozornenie", "Daňovník " + AllTrim(Str(rodcis)) + " nemá záznam v roku " + cRok);
				return this;
			}
			oPriezvisko = UtilityFunctions.Functions.SelectValueString("VEREJDK" + cRok, "priezvisko", "abs(rodcis)=" + AllTrim(Str(rodcis)));
			cZaznam = oPriezvisko + ",VS=" + AllTrim(Str(rodcis));
			if (!UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + cRok + " - " + cZaznam))
			{
				return __Usual._NIL;
			}
			// This removes only all-zero rows with rodcis1=0, and it compares rodcis without abs;
			// it is committed before the copy starts.
			cStmt = "delete from " + cFORMAT + " where rodcis=" + AllTrim(Str(rodcis)) + " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0";
			if (!Send(this.Owner, "StmtExec", cStmt))
			{
				Send(this.Owner, "Rollback");
				return __Usual._NIL;
			}
			Send(this.Owner, "commit");
		}
		else
		{
			if (!UtilityFunctions.Functions.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + cZaznam))
			{
				return __Usual._NIL;
			}
		}
		cNovyTmst = UtilityFunctions.Functions.ZistiTimeStamp();
		// The copy gets the next sub-number, so with a current maximum of 2 it gets rodcis1=3.
		rodcis1Max = UtilityFunctions.Functions.SelectValueNumeric(cFORMAT, "max(rodcis1) as rodcis1", "abs(rodcis)=" + AllTrim(Str(rodcis)));
		// Doubling single quotes keeps the timestamp a single SQL string literal.
		string cTmstSql = (timst ?? "").Replace("'", "''");
		if (__StringEquals(Global.Functions.G_VERSION, "Vrakuňa") && __StringEquals(cFORMAT_BEZ_ROK, "VEREJDK"))	// preto sa roky analizuju paralelne
		{
			cStmt = "select * into dbo." + cFORMAT + "_KOPIA from VEREJDK" + cRok + " where tmst='" + cTmstSql + "'";
			if (!Send(this.Owner, "StmtExec", cStmt))
			{
				Send(this.Owner, "Rollback");
				return __Usual._NIL;
			}
		}
		else
		{
			cStmt = "select * into dbo." + cFORMAT + "_KOPIA from " + cFORMAT + " where tmst='" + cTmstSql + "'";
			if (!Send(this.Owner, "StmtExec", cStmt))
			{
				Send(this.Owner, "Rollback");
				return __Usual._NIL;
			}
		}
		cStmt = "update dbo." + cFORMAT + "_KOPIA set tmst='" + (cNovyTmst ?? "").Replace("'", "''") + "'";
		cStmt += ", rodcis=abs(rodcis)";
		if (__StringEquals(Global.Functions.G_VERSION, "Vrakuňa") && __StringEquals(cFORMAT_BEZ_ROK, "VEREJDK"))	// preto paralelne
		{
			// If no row with this key is left in the current table, the copy becomes sub-number 0,
			// otherwise max+1.
			nPocet = UtilityFunctions.Functions.SelectPocet(cFORMAT, "abs(rodcis)=" + AllTrim(Str(rodcis)));
			if (nPocet == 0)
			{
				cStmt += ", rodcis1=0";
			}
			else
			{
				cStmt += ", rodcis1=" + AllTrim(Str(rodcis1Max + 1));
			}
		}
		else
		{
			cStmt += ", rodcis1=" + AllTrim(Str(rodcis1Max + 1));
		}
		// A non-NIL FIELDInfo means the column exists, so each optional column is set only when
		// present.
		if (!IsNil(Send(Server, "FIELDInfo", 1, "RODCIS_DODV")))
		{
			cStmt += ", rodcis_dodv=" + AllTrim(Str(rodcis1));
		}
		if (!IsNil(Send(Server, "FIELDInfo", 1, "POZN")))
		{
			cStmt += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + AllTrim(Str(rodcis1)) + "'";
		}
		if (!IsNil(Send(Server, "FIELDInfo", 1, "POZNAMKA")))
		{
			cStmt += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + AllTrim(Str(rodcis1)) + "'";
		}
		if (__StringEquals(Global.Functions.G_VERSION, "Vrakuňa") && __StringEquals(cFORMAT_BEZ_ROK, "VEREJDK"))	// preto paralelne
		{
			// The copy's validity is set to the whole cRokOld year.
			cStmt += ",datumod='01.01." + cRokOld + "',datumdo='31.12." + cRokOld + "'";
		}
		if (!Send(this.Owner, "StmtExec", cStmt))
		{
			Send(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		// insert … select * relies on the work table having the same column order as the target
		// table.
		cStmt = "insert into " + cFORMAT + " select * from dbo." + cFORMAT + "_KOPIA";
		if (!Send(this.Owner, "StmtExec", cStmt))
		{
			Send(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		cStmt = "drop table dbo." + cFORMAT + "_KOPIA";
		if (!Send(this.Owner, "StmtExec", cStmt))
		{
			Send(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		// The copy is committed only after the insert and the drop both succeed.
		Send(this.Owner, "commit");
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cNovyTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
		return this;
	}

	[ClipperCallingConvention(new string[] { "oMouseEvent" })]
	public override __Usual MouseButtonDoubleClick(params __Usual[] x)
	{
		// Form view calls Rôzne_Riadok; browse view calls Rôzne_Obraz.
		if (!((__Symbol)CurrentView == FormSymbols._browseview))
		{
			Rôzne_Riadok();
		}
		else
		{
			Rôzne_Obraz();
		}
		return this;
	}
}
