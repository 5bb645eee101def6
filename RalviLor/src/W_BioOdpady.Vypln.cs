using ObvaRo;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Glob = Global.Functions;
using Util = UtilityFunctions.Functions;
using App = RalviLor.Functions;

public partial class W_BioOdpady : VO.DataWindow
{
	/// <summary>
	/// These are Win32 MessageBox values. The flags are distinct bits, so adding MB_YESNO and
	/// MB_ICONQUESTION gives 0x24, the same as or-ing them.
	/// </summary>
	private const int MB_YESNO = 0x0004;
	private const int MB_ICONQUESTION = 0x0020;
	private const int IDYES = 6;

	private static __Usual AsUsual(object value)
	{
		return new __Usual(value);
	}

	/// <summary>
	/// Sets one column to a user expression in every row that matches the window's current where
	/// clause, after the user confirms.
	/// </summary>
	public virtual __Usual Rôzne_Vyplň(params __Usual[] x)
	{
		string fieldName = "";
		__Usual textBox;
		string sql = "";
		bool isBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
		string value = "";
		__Usual sqlString = RT.IVarGet(__Usual.ToObject(Server), "SQLString");
		string whereClause = "";
		__Usual caption = Caption;
		// Reset before the dialog opens. If the dialog leaves it at "END", the fill is treated as
		// cancelled.
		Glob.VyplnBUTTON = "END";
		fieldName = (string)Util.ZistiMenoPola(AsUsual(this));

		// The table named by G_DBUHRADY is never filled, whatever the field.
		if (RT.__StringEquals(Core.Upper((string)RT.IVarGet(__Usual.ToObject(Server), "Name")), Core.Upper(Glob.G_DBUHRADY)))
		{
			Util.OZT(fieldName, "Tabuľku " + (string)RT.IVarGet(__Usual.ToObject(Server), "Name") + " nie je možné meniť príkazom Vyplň");
			return __Usual._NIL;
		}
		else if (fieldName == "RODCIS" || fieldName == "PRIEZVISKO" || fieldName == "KS" || fieldName == "POCET")
		{
			Util.OZT(fieldName, "Položku nie je možné meniť príkazom Vyplň");
			return __Usual._NIL;
		}
		else if (fieldName == "P_DAN")
		{
			if (!(bool)Util.OznamOtazka(fieldName, "Položka obsahuje vypočítanú daň, chceš ju naozaj vyplniť zadaným výrazom?"))
			{
				return __Usual._NIL;
			}
		}

		// The field's type code. "C" decides below whether the value gets quoted.
		__Usual fieldType = RT.Send(Server, "FIELDInfo", 2, fieldName);

		object fillDialog = new VyplnOkno(AsUsual(Glob.oShellOkno));
		RT.Send(AsUsual(fillDialog), "SetText", fieldName);
		RT.Send(AsUsual(fillDialog), "show");

		if (Glob.VyplnBUTTON == "END")
		{
			return __Usual._NIL;
		}

		// Prefix "&" evaluates the rest and uses the result. Prefix "(" takes the text up to the
		// first ")", so "(abc)" gives "abc", and with no ")" it takes everything after "(".
		// Anything else is used as typed.
		if (RT.SubStr(Glob.PodmVypln, 1, 1) == "&")
		{
			value = (string)RT.Evaluate(RT.SubStr(Glob.PodmVypln, 2));
		}
		else if (RT.SubStr(Glob.PodmVypln, 1, 1) == "(")
		{
			value = Core.At(")", Glob.PodmVypln) > 1 ? RT.SubStr(Glob.PodmVypln, 2, checked(Core.At(")", Glob.PodmVypln) - 2u)) : RT.SubStr(Glob.PodmVypln, 2);
		}
		else
		{
			value = Glob.PodmVypln;
		}
		// Only the exact text Euro selects conversion. The value worked out above then serves only
		// the info line.
		if (RT.__StringEquals(Glob.PodmVypln, "Euro"))
		{
			textBox = AsUsual(new VO.TextBox(AsUsual(Glob.oShellOkno), "Prepočet pola " + fieldName + " na Euro",
				(__Usual)"Zaokrúhlenie:" + RT.IVarGet(fillDialog, "E_Zaokruhlenie") + (__Usual)" Počet miest:" + (__Usual)Core.AllTrim(RT.Str(RT.IVarGet(fillDialog, "E_PocetMiest"))) + (__Usual)" - Pokračovať ?"));
		}
		else
		{
			textBox = AsUsual(new VO.TextBox(AsUsual(Glob.oShellOkno), "Vyplnenie poľa výrazom " + value, "Pokračovať ?"));
		}
		RT.IVarPut(__Usual.ToObject(textBox), "Type", MB_YESNO + MB_ICONQUESTION);
		if (__Usual.__InexactNotEquals(RT.Send(textBox, "show"), IDYES))
		{
			return __Usual._NIL;
		}

		sql = (string)((__Usual)"UPDATE " + RT.IVarGet(__Usual.ToObject(Server), "NAME") + (__Usual)" set ");
		sql += fieldName;
		sql += "=";
		// The field is divided by 30.126. "M" rounds to E_PocetMiest places, "D" truncates and "H"
		// rounds up, the last two only for 2, 3 or 4 places. For 100 with 2 places: M gives 3.32,
		// D gives 3.31, H gives 3.32.
		if (RT.__StringEquals(Glob.PodmVypln, "Euro"))
		{
			if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_Zaokruhlenie"), "M"))
			{
				sql += "round(" + fieldName + "/30.126," + Core.AllTrim(RT.Str(RT.IVarGet(fillDialog, "E_PocetMiest"))) + ")";
			}
			else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_Zaokruhlenie"), "D"))
			{
				if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 2))
				{
					sql += "convert(int,(" + fieldName + "/30.126)*100)/100.00";
				}
				else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 3))
				{
					sql += "convert(int,(" + fieldName + "/30.126)*1000)/1000.00";
				}
				else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 4))
				{
					sql += "convert(int,(" + fieldName + "/30.126)*10000)/10000.00";
				}
			}
			else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_Zaokruhlenie"), "H"))
			{
				if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 2))
				{
					sql += "ceiling((" + fieldName + "/30.126)*100)/100.00";
				}
				else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 3))
				{
					sql += "ceiling((" + fieldName + "/30.126)*1000)/1000.00";
				}
				else if (__Usual.__InexactEquals(RT.IVarGet(fillDialog, "E_PocetMiest"), 4))
				{
					sql += "ceiling((" + fieldName + "/30.126)*10000)/10000.00";
				}
			}
		}
		else
		{
			// Text fields get the value as a literal with quotes doubled. Other types take it as a
			// raw SQL expression, so arithmetic on columns works.
			if (__Usual.__InexactEquals(fieldType, "C"))
			{
				sql += "'";
				sql += (value ?? "").Replace("'", "''");
				sql += "'";
			}
			else
			{
				sql += value;
			}
		}
		sql += " ";
		// With an empty where clause, the statement covers every row of the table.
		whereClause = (string)RT.Send(Owner, "ZistiWhere", sqlString);
		if (RT.Len(whereClause) != 0)
		{
			sql += "where " + whereClause;
		}
		Glob.oInfoOkno.info("Vyplň:" + fieldName, "[" + value + "]");

		bool ok = (bool)RT.Send(Owner, "StmtExec", sql, false);
		((VO.Window)Glob.oInfoOkno).Hide();
		// On failure the statement is shown and the transaction rolled back; the window stays
		// open.
		if (!ok)
		{
			WarningMessage("Chybný výraz", sql);
			RT.Send(Owner, "Rollback");
		}
		else
		{
			RT.Send(Owner, "Commit");
			((VO.Window)Glob.oInfoOkno).Hide();
			// A helper window is reopened on the server's RODCIS. Otherwise this window closes,
			// and the fee window reopens unless an object named after the table is already open.
			if (!RT.Empty(Util.JePomocna(caption)))
			{
				RT.Send(Owner, "ReopenOkno", AsUsual(this), RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
			}
			else
			{
				EndWindow(true);
				if (!(bool)RT.Send(AsUsual(Glob.oShellOkno), "JeObjekt", Core.Lower((string)Glob.G_FORMAT[0])))
				{
					App.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, isBrowseView);
				}
			}
		}
		return __Usual._NIL;
	}

	/// <summary>
	/// In form view the cursor must sit on a data field, so the listed search helpers and fields
	/// starting with SINGLE_ are refused. Browse view skips the check.
	/// </summary>
	public virtual __Usual _Hľadaj(params __Usual[] x)
	{
		bool isBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
		__Array searchFields = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
		if (!isBrowseView)
		{
			if (RT.AScanExact(searchFields, Core.Upper(Glob.pFokusMenoDBFPrem)) > 0
				|| RT.__StringEquals(Core.Upper(RT.SubStr(Glob.pFokusMenoDBFPrem, 1, 7)), "SINGLE_"))
			{
				Util.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
				return __Usual._NIL;
			}
		}
		RT.Send(Browser, "SetFocus");

		Util._Hladaj(AsUsual(this), Server);

		return AsUsual(this);
	}

	public virtual __Usual _Filter(params __Usual[] x)
	{
		bool isBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;
		__Array searchFields = new __Array(new __Usual[] { "RODCISHLADAJ", "PRIEZVHLADAJ", "RCHLADAJ", "ZOZNAM" });
		bool nErr = false;

		// Unlike in _Hľadaj, a wrong focus does not return here; it is passed to Util._Filter as
		// nErr.
		if (!isBrowseView)
		{
			if (RT.AScanExact(searchFields, Core.Upper(Glob.pFokusMenoDBFPrem)) > 0
				|| RT.__StringEquals(Core.Upper(RT.SubStr(Glob.pFokusMenoDBFPrem, 1, 7)), "SINGLE_"))
			{
				Util.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
				nErr = true;
			}
		}
		RT.Send(Browser, "SetFocus");

		// After a filter is applied, an open oVymerOkno is closed and the fee window reopened. The
		// document list refreshes in any case.
		if ((bool)Util._Filter(Caption, __Usual._NIL, nErr, AsUsual(this)))
		{
			if ((object)Glob.oVymerOkno != null)
			{
				RT.Send(AsUsual(Glob.oVymerOkno), "EndWindow", true);
				Glob.oVymerOkno = null;
			}
			App.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, isBrowseView);
		}
		Util.InfoDokladyListview(Glob.G_RODCIS);
		return __Usual._NIL;
	}

	/// <summary>
	/// Sums the focused numeric column over the rows matching the current where clause.
	/// </summary>
	public virtual __Usual _Suma(params __Usual[] x)
	{
		__Usual poplsuma = 0;
		__Usual fieldName;
		string suma = "";
		// Cleared first, so a view other than browse or form leaves an empty field name.
		Glob.PodmSuma = "";

		if ((__Symbol)CurrentView == FormSymbols._browseview)
		{
			Glob.PodmSuma = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name");
		}
		else if ((__Symbol)CurrentView == FormSymbols._formview)
		{
			Glob.PodmSuma = Glob.pFokusMenoDBFPrem;
		}

		fieldName = Glob.PodmSuma;

		if (__Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 2, Glob.PodmSuma), "N"))
		{
			Util.OZT("Upozornenie", "Nenumerické pole");
			return __Usual._NIL;
		}

		// The alias form PoplSuma = expr is SQL Server syntax; it names the column read back
		// below.
		suma = (string)((__Usual)"select PoplSuma = SUM(" + fieldName + (__Usual)") from ");
		suma = (string)((__Usual)suma + RT.IVarGet(__Usual.ToObject(Server), "NAME"));
		string whereClause = (string)RT.Send(Owner, "ZistiWhere", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));

		if (RT.Len(whereClause) != 0)
		{
			suma += " where " + whereClause;
		}
		RT.Send(AsUsual(Glob.oHodinyOkno), "info", "Suma", fieldName);
		object sel = new VO.SQLSelect(suma, AsUsual(Glob.oSpojenie1));
		RT.Send(AsUsual(sel), "execute");
		RT.Send(AsUsual(Glob.oHodinyOkno), "hide");
		if ((bool)Util.ShowSelError_xide(false, false, AsUsual(sel)))
		{
			// SUM over no rows yields NULL, which leaves the total at 0.
			if (__Usual.__InexactNotEquals(RT.IVarGet(sel, "PoplSuma"), __Usual._NIL))
			{
				poplsuma = RT.IVarGet(sel, "PoplSuma");
			}
		}
		else
		{
			// If the server query fails, rows are summed one by one with notifications suspended,
			// and the record pointer is put back afterwards.
			int aktrec = (int)RT.IVarGet(__Usual.ToObject(Server), "REcNO");
			RT.Send(Server, "gotop");
			RT.Send(Server, "SuspendNotification");
			while (!(bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
			{
				poplsuma += RT.Send(Server, "GetData", fieldName);
				RT.Send(Server, "skip");
			}
			RT.Send(Server, "goto", aktrec);
			RT.Send(Server, "ResetNotification");
		}
		RT.Send(AsUsual(sel), "close");
		sel = null;
		object sumadlg = new SumaDlg(AsUsual(this));
		RT.Send(AsUsual(sumadlg), "SetText", poplsuma);
		RT.Send(AsUsual(sumadlg), "show");
		StavRiadok();
		return AsUsual(this);
	}
}
