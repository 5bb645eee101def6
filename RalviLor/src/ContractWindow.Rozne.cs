using System;
using ObvaRo;
using static ObvaRo.RT.Functions;
using static Global.Functions;
using CoreFunctions = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class ContractWindow : VO.DataWindow
{
	/// <summary>
	/// This property and cfaktury2 to cfaktury12 read and write the server field of the same name
	/// through FIELDGET and FIELDPUT.
	/// </summary>
	public virtual __Usual cfaktury10
	{
		get { return FIELDGET(FormSymbols._cfaktury10); }
		set { FIELDPUT(FormSymbols._cfaktury10, value); }
	}

	public virtual __Usual cfaktury11
	{
		get { return FIELDGET(FormSymbols._cfaktury11); }
		set { FIELDPUT(FormSymbols._cfaktury11, value); }
	}

	public virtual __Usual cfaktury12
	{
		get { return FIELDGET(FormSymbols._cfaktury12); }
		set { FIELDPUT(FormSymbols._cfaktury12, value); }
	}

	public virtual __Usual cfaktury2
	{
		get { return FIELDGET(FormSymbols._cfaktury2); }
		set { FIELDPUT(FormSymbols._cfaktury2, value); }
	}

	public virtual __Usual cfaktury3
	{
		get { return FIELDGET(FormSymbols._cfaktury3); }
		set { FIELDPUT(FormSymbols._cfaktury3, value); }
	}

	public virtual __Usual cfaktury4
	{
		get { return FIELDGET(FormSymbols._cfaktury4); }
		set { FIELDPUT(FormSymbols._cfaktury4, value); }
	}

	public virtual __Usual cfaktury5
	{
		get { return FIELDGET(FormSymbols._cfaktury5); }
		set { FIELDPUT(FormSymbols._cfaktury5, value); }
	}

	public virtual __Usual cfaktury6
	{
		get { return FIELDGET(FormSymbols._cfaktury6); }
		set { FIELDPUT(FormSymbols._cfaktury6, value); }
	}

	public virtual __Usual cfaktury7
	{
		get { return FIELDGET(FormSymbols._cfaktury7); }
		set { FIELDPUT(FormSymbols._cfaktury7, value); }
	}

	public virtual __Usual cfaktury8
	{
		get { return FIELDGET(FormSymbols._cfaktury8); }
		set { FIELDPUT(FormSymbols._cfaktury8, value); }
	}

	public virtual __Usual cfaktury9
	{
		get { return FIELDGET(FormSymbols._cfaktury9); }
		set { FIELDPUT(FormSymbols._cfaktury9, value); }
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Obraz(params __Usual[] args)
	{
		ViewAs(FormSymbols._formview);
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Riadok(params __Usual[] args)
	{
		// In G_DANZNEHN mode oInfoKataster is hidden before switching to the list.
		if (G_DANZNEHN)
		{
			Send(new __Usual(oInfoKataster), "hide");
		}
		ViewAs(FormSymbols._browseview);
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Späť(params __Usual[] args)
	{
		// On the first record nothing is skipped, but the status line is still refreshed.
		if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "RECNO"), 1))
		{
		}
		else
		{
			Send(Server, "Skip", -1);
		}
		StavRiadok();
		if ((__Symbol)CurrentView == FormSymbols._browseview)
		{
			Send(Browser, "SetFocus");
		}
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] args)
	{
		Send(Server, "GoTop");
		StavRiadok();
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] args)
	{
		Send(Server, "GoBottom");
		StavRiadok();
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Dopredu(params __Usual[] args)
	{
		// On the last record (recno equal to RECCOUNT) nothing happens, not even the status
		// refresh.
		if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "recno"), IVarGet(__Usual.ToObject(Server), "RECCOUNT")))
		{
		}
		else
		{
			Send(Server, "Skip");
			StavRiadok();
			if ((__Symbol)CurrentView == FormSymbols._browseview)
			{
				Send(Browser, "SetFocus");
			}
		}
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Info(params __Usual[] args)
	{
		// The field reported is the current column's name in the list and the focused field in the
		// form.
		Util.InfoSQL(new __Usual(this), new __Usual(oShellOkno), __Usual._NIL,
			(__Symbol)CurrentView == FormSymbols._browseview
				? IVarGet(__Usual.ToObject(IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name")
				: (__Usual)pFokusMenoDBFPrem);
		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] args)
	{
		// The journal of the payments table (G_DBUHRADY, compared ignoring case) is keyed by id;
		// every other table is keyed by tmst.
		if (__StringEquals(CoreFunctions.Lower((string)IVarGet(__Usual.ToObject(Server), "name")), CoreFunctions.Lower(G_DBUHRADY)))
		{
			Send(new __Usual(oEvidOkno), "Rôzne_Žurnál_práce", IVarGet(__Usual.ToObject(Server), "id"));
		}
		else
		{
			Send(new __Usual(oEvidOkno), "Rôzne_Žurnál_práce", IVarGet(__Usual.ToObject(Server), "tmst"));
		}
		return __Usual._NIL;
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vyplň(params __Usual[] args)
	{
		string pFieldName;
		string pPodmienka = "";
		string cSQLString;
		string cWhere;
		__Usual typeField;
		object oVyplnOkno;
		__Usual oError;
		// Taken up front because the window may be ended below, and the fee window is then
		// reopened in this same view.
		bool lBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
		__Usual cServerSql = IVarGet(__Usual.ToObject(Server), "SQLString");
		__Usual cCaption = Caption;
		// Reset before the dialog so that, unless the dialog changes it, the END check below
		// aborts.
		Global.Functions.VyplnBUTTON = "END";
		pFieldName = (string)Util.ZistiMenoPola(new __Usual((object)this));
		if (__StringEquals(CoreFunctions.Upper((string)IVarGet(__Usual.ToObject(Server), "Name")), CoreFunctions.Upper(G_DBUHRADY)))
		{
			Util.OZT(pFieldName, "Tabuľku " + (string)IVarGet(__Usual.ToObject(Server), "Name") + " nie je možné meniť príkazom Vyplň");
			return __Usual._NIL;
		}
		else if (pFieldName == "RODCIS" || pFieldName == "PRIEZVISKO" || pFieldName == "KS" || pFieldName == "POCET")
		{
			Util.OZT(pFieldName, "Položku nie je možné meniť príkazom Vyplň");
			return __Usual._NIL;
		}
		else if (pFieldName == "P_DAN" && !(bool)Util.OznamOtazka(pFieldName, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?"))
		{
			return __Usual._NIL;
		}
		typeField = Send(Server, "FIELDInfo", 2, pFieldName);

		oVyplnOkno = new VyplnOkno(new __Usual(oShellOkno));
		Send(new __Usual(oVyplnOkno), "SetText", pFieldName);
		Send(new __Usual(oVyplnOkno), "show");
		if (Global.Functions.VyplnBUTTON == "END")
		{
			return __Usual._NIL;
		}
		// "&expr" is evaluated and its result used; "(expr)" is unwrapped; anything else is used
		// as typed.
		if (SubStr(Global.Functions.PodmVypln, 1, 1) == "&")
		{
			pPodmienka = (string)Evaluate(SubStr(Global.Functions.PodmVypln, 2));
		}
		else if (SubStr(Global.Functions.PodmVypln, 1, 1) == "(")
		{
			// The first character is "(", so At is at least 2 and the checked subtraction cannot
			// go below zero. "(a+1)x" has ")" at 5, so SubStr from 2 for 3 gives "a+1". With no
			// ")" the rest after "(" is used.
			pPodmienka = CoreFunctions.At(")", Global.Functions.PodmVypln) > 0
				? SubStr(Global.Functions.PodmVypln, 2, checked(CoreFunctions.At(")", Global.Functions.PodmVypln) - 2u))
				: SubStr(Global.Functions.PodmVypln, 2);
		}
		else
		{
			pPodmienka = Global.Functions.PodmVypln;
		}

		// The text "Euro" selects the conversion instead of an expression; its rounding mode and
		// places come from the dialog.
		if (__StringEquals(Global.Functions.PodmVypln, "Euro"))
		{
			oError = new __Usual(new VO.TextBox(new __Usual(oShellOkno), "Prepočet pola " + pFieldName + " na Euro",
				"Zaokrúhlenie:" + IVarGet(oVyplnOkno, "E_Zaokruhlenie") + " Počet miest:" + CoreFunctions.AllTrim(Str(IVarGet(oVyplnOkno, "E_PocetMiest"))) + " - Pokračovať ?"));
		}
		else
		{
			oError = new __Usual(new VO.TextBox(new __Usual(oShellOkno), "Vyplnenie poľa výrazom " + pPodmienka,
				"Pokračovať ?"));
		}
		IVarPut(__Usual.ToObject(oError), "Type", VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK);
		if (__Usual.__InexactNotEquals(Send(oError, "show"), VO.TextBox.BOXREPLYYES))
		{
			return __Usual._NIL;
		}
		cSQLString = "UPDATE " + (string)IVarGet(__Usual.ToObject(Server), "NAME") + " set ";
		cSQLString += pFieldName;
		cSQLString += "=";
		if (__StringEquals(Global.Functions.PodmVypln, "Euro"))
		{
			if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "M"))
			{
				// M rounds: 200/30.126 = 6.6388 gives 6.64 with two places.
				cSQLString += "round(" + pFieldName + "/30.126," + CoreFunctions.AllTrim(Str(IVarGet(oVyplnOkno, "E_PocetMiest"))) + ")";
			}
			else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "D"))
			{
				// D truncates: 6.6388*100 = 663.88, int 663, giving 6.63.
				if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 2))
				{
					cSQLString += "convert(int,(" + pFieldName + "/30.126)*100)/100.00";
				}
				else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 3))
				{
					cSQLString += "convert(int,(" + pFieldName + "/30.126)*1000)/1000.00";
				}
				else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 4))
				{
					cSQLString += "convert(int,(" + pFieldName + "/30.126)*10000)/10000.00";
				}
			}
			else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_Zaokruhlenie"), "H"))
			{
				// H rounds up: 110/30.126 = 3.6513, ceiling(365.13) = 366, giving 3.66 where M
				// gives 3.65.
				if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 2))
				{
					cSQLString += "ceiling((" + pFieldName + "/30.126)*100)/100.00";
				}
				else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 3))
				{
					cSQLString += "ceiling((" + pFieldName + "/30.126)*1000)/1000.00";
				}
				else if (__Usual.__InexactEquals(IVarGet(oVyplnOkno, "E_PocetMiest"), 4))
				{
					cSQLString += "ceiling((" + pFieldName + "/30.126)*10000)/10000.00";
				}
			}
		}
		else
		{
			// Character fields get the text in single quotes with inner quotes doubled, so O'Neil
			// becomes 'O''Neil'. Other types get the text as an SQL expression.
			if (__Usual.__InexactEquals(typeField, "C"))
			{
				cSQLString += "'";
			}
			cSQLString += __Usual.__InexactEquals(typeField, "C") ? (pPodmienka ?? "").Replace("'", "''") : pPodmienka;
			if (__Usual.__InexactEquals(typeField, "C"))
			{
				cSQLString += "'";
			}
		}
		cSQLString += " ";
		// The where clause is built from the server's own SQL, so the update hits the rows shown;
		// if it is empty the whole table is updated.
		cWhere = (string)Send(Owner, "ZistiWhere", cServerSql);
		if (!string.IsNullOrEmpty(cWhere))
		{
			cSQLString += "where " + cWhere;
		}
		oInfoOkno.info("Vyplň:" + pFieldName, "[" + pPodmienka + "]");
		// On failure the owner rolls back and the window stays open; on success it commits.
		bool lOk = (bool)Send(Owner, "StmtExec", cSQLString, false);
		oInfoOkno.Hide();
		if (!lOk)
		{
			WarningMessage("Chybný výraz", cSQLString);
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			Send(Owner, "Commit");
			oInfoOkno.Hide();
			// An auxiliary window is reopened on the same RODCIS. Otherwise this window is closed
			// and the fee window is opened again, unless the shell already holds it.
			if (!Empty(Util.JePomocna(cCaption)))
			{
				Send(Owner, "ReopenOkno", new __Usual(this), IVarGet(__Usual.ToObject(Server), "RODCIS"));
				return __Usual._NIL;
			}
			else
			{
				EndWindow(true);
				if (!(bool)Send(new __Usual(oShellOkno), "JeObjekt", CoreFunctions.Lower((string)G_FORMAT[0])))
				{
					RalviLor.Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, lBrowseView);
				}
			}
		}

		return __Usual._NIL;
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { "pPocet" })]
	public virtual __Usual _Návrat(params __Usual[] args)
	{
		// pPocet is NIL when no argument is passed.
		__Usual pPocet = args == null || args.Length < 1 ? __Usual._NIL : args[0];
		Util.F_Návrat(pPocet, new __Usual(this));

		return new __Usual(this);
	}

	[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Hľadaj(params __Usual[] args)
	{
		bool lBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
		__Array aHladaj = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
		if (!lBrowseView)
		{
			// In the form view the focus must be on a data field. The search fields and SINGLE_
			// controls give nothing to search by.
			if (AScanExact(aHladaj, CoreFunctions.Upper(pFokusMenoDBFPrem)) > 0
				|| __StringEquals(CoreFunctions.Upper(SubStr(pFokusMenoDBFPrem, 1, 7)), "SINGLE_"))
			{
				Util.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
				return __Usual._NIL;
			}
		}
		Send(Browser, "SetFocus");
		Util._Hladaj(new __Usual(this), Server);

		return new __Usual(this);
	}
}
