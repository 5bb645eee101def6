/*
 * Menu commands for a data window: search, filter, sort, sum, continue, print, return and help.
 * Search, filter and sort use one shared check. It looks at the name of the last focused edit
 * control, which EditFocusChange stores in a global. In form view the check refuses when that name
 * is one of four fixed names or begins with "SINGLE_"; filter instead flags the case and goes on.
 * After a successful filter or sort, F_OpenPoplatokOkno reopens the window in the same view. Sum
 * totals the chosen numeric column through SQL, or by walking the rows if the query reports
 * failure.
 */
using System.Linq;

using ObvaRo;
using ObvaRo.RDD;
using ObvaRo.RDD.Enums;

namespace RalviLor
{
	public partial class W_OdpadyJalvizo : VO.DataWindow
	{
		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Hľadaj( params __Usual[] x ) 
		{
			// The check below runs only outside browse view.
			bool _lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
			// Only the focused name is upper-cased before the exact scan, so these entries must
			// stay in upper case.
			__Array _aHladajPolia = new __Array(new __Usual[]{
			"RODCISHLADAJ",
			"PRIEZVHLADAJ",
			"RCHLADAJ",
			"ZOZNAM"
			});
			// For example, a focused name of "PriezvHladaj" upper-cases to a listed entry, and
			// "Single_x" matches by prefix; either shows the message and returns NIL.
			if (! _lBrowse && (ObvaRo.RT.Functions.AScanExact(_aHladajPolia, ObvaRo.Core.Functions.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 || "SINGLE_" == ObvaRo.Core.Functions.Upper(ObvaRo.RT.Functions.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7))))
				{
				UtilityFunctions.Functions.OZT("Nenastavená vyhľadávacia položka", "Nastav kurzor na položku, podľa ktorej chceš vyhľadávať!");
				return __Usual._NIL;
			}
			// Focus goes back to the browser before the helper runs.
			ObvaRo.RT.Functions.Send(Browser, "SetFocus");
			UtilityFunctions.Functions._Hladaj(new __Usual(this), Server);
			return new __Usual(this);
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Filter( params __Usual[] x ) 
		{
			bool _lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
			__Array _aHladajPolia = new __Array(new __Usual[]{
			"RODCISHLADAJ",
			"PRIEZVHLADAJ",
			"RCHLADAJ",
			"ZOZNAM"
			});
			// Unlike search, filtering does not stop on a bad focus; the flag is passed to the
			// helper.
			bool _Nenastavena = false;
			if (! _lBrowse && (ObvaRo.RT.Functions.AScanExact(_aHladajPolia, ObvaRo.Core.Functions.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 || "SINGLE_" == ObvaRo.Core.Functions.Upper(ObvaRo.RT.Functions.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7))))
				{
				UtilityFunctions.Functions.OZT("Nenastavená filtrovacia položka", "Nastav kurzor na položku, podľa ktorej chceš filtrovať!");
				_Nenastavena = true;
			}
			ObvaRo.RT.Functions.Send(Browser, "SetFocus");
			// Only on a true result is the window kept in oVymerOkno ended and the global cleared,
			// before the window is reopened.
			if ((bool)UtilityFunctions.Functions._Filter(Caption, __Usual._NIL, _Nenastavena, new __Usual(this)))
				{
				if (Global.Functions.oVymerOkno != null)
					{
					ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oVymerOkno), "EndWindow", true);
					Global.Functions.oVymerOkno = null;
				}
				Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, _lBrowse);
			}
			// The listview refresh runs whatever the filter result was.
			UtilityFunctions.Functions.InfoDokladyListview(Global.Functions.G_RODCIS);
			return __Usual._NIL;
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Suma( params __Usual[] x ) 
		{
			__Usual _s = 0;
			string _sFm;
			string _cPodm;
			VO.SQLSelect oSQL;
			SumaDlg oSumaDlg;
			// This is reset first so that a view that is neither browse nor form does not reuse a
			// column left over from an earlier call.
			Global.Functions.PodmSuma = "";
			bool _lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
			if (_lBrowse)
			{
				Global.Functions.PodmSuma = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name");
			}
			else if ((__Symbol)CurrentView == FormSymbols._formview)
			{
				Global.Functions.PodmSuma = Global.Functions.pFokusMenoDBFPrem;
			}
			_cPodm = Global.Functions.PodmSuma;
			// Any field type other than "N" stops the sum with a warning.
			if (ObvaRo.RT.Functions.Send(Server, "FIELDInfo", 2, Global.Functions.PodmSuma) != "N")
				{
				UtilityFunctions.Functions.OZT("Upozornenie", "Nenumerické pole");
				return __Usual._NIL;
			}
			// Example: column SUMA on table POPL gives "select PoplSuma = SUM(SUMA) from POPL";
			// the column name is joined in as text.
			_sFm = "select PoplSuma = SUM(" + _cPodm + ") from " + (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "NAME");
			// The owner's ZistiWhere builds a condition from the server's SQL string; an empty
			// result means no where clause is added.
			string _sPodm = (string)ObvaRo.RT.Functions.Send(this.Owner, "ZistiWhere", ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "SQLString"));
			if (ObvaRo.RT.Functions.Len(_sPodm) != 0)
				{
				_sFm = _sFm + " where " + _sPodm;
			}
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Suma", _cPodm);
			oSQL = new VO.SQLSelect(_sFm, new __Usual(Global.Functions.oSpojenie1));
			oSQL.Execute();
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Hide");
			// On success a NIL PoplSuma leaves _s at 0. Otherwise the total is built by walking
			// every row of the server.
			if ((bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oSQL)))
				{
				if (!ObvaRo.RT.Functions.IVarGet(oSQL, "PoplSuma").IsNil)
					{
					_s = ObvaRo.RT.Functions.IVarGet(oSQL, "PoplSuma");
				}
			}
			else
			{
				// The record position is saved and restored afterwards, and notification is
				// suspended during the walk.
				int _nRecNo = (int)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RecNo");
				ObvaRo.RT.Functions.Send(Server, "goTop");
				ObvaRo.RT.Functions.Send(Server, "SuspendNotification");
				while (! (bool)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "EOF"))
				{
					_s = _s + ObvaRo.RT.Functions.Send(Server, "GetData", _cPodm);
					ObvaRo.RT.Functions.Send(Server, "skip");
				}
				ObvaRo.RT.Functions.Send(Server, "goto", _nRecNo);
				ObvaRo.RT.Functions.Send(Server, "ResetNotification");
			}
			// The query object is closed on both paths.
			oSQL.Close();
			oSQL = null;
			// The dialog shows the total; StavRiadok runs after it opens.
			oSumaDlg = new SumaDlg(new __Usual(this));
			ObvaRo.RT.Functions.Send(new __Usual(oSumaDlg), "SetText", _s);
			ObvaRo.RT.Functions.Send(new __Usual(oSumaDlg), "show");
			this.StavRiadok();
			return new __Usual(this);
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Index( params __Usual[] x ) 
		{
			bool _lBrowse = (__Symbol)CurrentView == FormSymbols._browseview;
			__Array _aHladajPolia = new __Array(new __Usual[]{
			"RODCISHLADAJ",
			"PRIEZVHLADAJ",
			"RCHLADAJ",
			"ZOZNAM"
			});
			if (! _lBrowse && (ObvaRo.RT.Functions.AScanExact(_aHladajPolia, ObvaRo.Core.Functions.Upper(Global.Functions.pFokusMenoDBFPrem)) > 0 || "SINGLE_" == ObvaRo.Core.Functions.Upper(ObvaRo.RT.Functions.SubStr(Global.Functions.pFokusMenoDBFPrem, 1, 7))))
				{
				UtilityFunctions.Functions.OZT("Nenastavená triediaca položka", "Nastav kurzor na položku, podľa ktorej chceš triediť!");
				// Returns false only here; otherwise it returns true, even when F_Index does not
				// succeed.
				return false;
			}
			ObvaRo.RT.Functions.Send(Browser, "SetFocus");

			if ((bool)UtilityFunctions.Functions.F_Index(Caption, new __Usual(this)))
				{
				Functions.F_OpenPoplatokOkno(__Usual._NIL, __Usual._NIL, true, __Usual._NIL, _lBrowse);
			}
			return true;
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Pokračuj( params __Usual[] x ) 
		{
			UtilityFunctions.Functions._Pokračuj(new __Usual(this));
			return new __Usual(this);
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Tlač( params __Usual[] x ) 
		{
			// The flag is cleared before printing, and the hourglass window is shown only for the
			// duration of OpenTlacSQL.
			Global.Functions.G_TLACOPRAVA = false;
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "Tlač", "");
			TLAC.Functions.OpenTlacSQL(this.Caption, new __Usual(this));
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oHodinyOkno), "Hide");
			return new __Usual(this);
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { "pPocet" })]
		public virtual __Usual _Návrat( params __Usual[] x ) 
		{
			// The optional first argument becomes NIL when it is left out, and is passed on
			// unchanged.
			__Usual _Pocet = (x == null || x.Length < 1) ? __Usual._NIL : x[0];
			UtilityFunctions.Functions.F_Návrat(_Pocet, new __Usual(this));
			return new __Usual(this);
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
		public override __Usual EditFocusChange( params __Usual[] x ) {
			__Usual oEditFocusChangeEvent = (x == null || x.Length < 1) ? __Usual._NIL : x[0];
			// The base handler runs first. The name is stored only when focus is gained, so losing
			// focus keeps the last name for the checks above.
			base.EditFocusChange(oEditFocusChangeEvent);
			if ((bool)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "GotFocus"))
				{
				Global.Functions.pFokusMenoDBFPrem = (string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(oEditFocusChangeEvent), "Name");
			}
			return __Usual._NIL;
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public virtual __Usual HelpPreOkno( params __Usual[] x ) 
		{
			string _cHlaska = "";
			// The help text is the first element of G_FORMAT followed by two line breaks.
			_cHlaska = (string)(Global.Functions.G_FORMAT[0] + "\r\n" + "\r\n");
			// The panel is stored in a global and opened with the shell window as its owner.
			Global.Functions.oInfoPanel = new InfoPanel(new __Usual(Global.Functions.oShellOkno));
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oInfoPanel), "napln", "Help", _cHlaska);
			ObvaRo.RT.Functions.Send(new __Usual(Global.Functions.oInfoPanel), "show");
			// Returns a default value and not the window.
			__Usual _vrat = default(__Usual);
			return _vrat;
		}
	}
}
