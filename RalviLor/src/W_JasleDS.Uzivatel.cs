/*
 * Event handlers for this data window, each acting on the server's current record. Two of them
 * open another window of this class with the G_POPL_SIZE size at origin (1,1), send it
 * CelkPrepocet with the server's SQLString, then call SP4_ReOpenPoplatokOkno. Others close this
 * window and open a "pokuty" window through Owner's OpenPomSQL, show a DlgUhrady dialog, or pass
 * the RODCIS control's value to PoplZmenaVlastnika.
 */
using ObvaRo;
using ObvaRo.Internal;
using VO;

public partial class W_JasleDS : DataWindow
{
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__1(params __Usual[] x)
	{
		object server = __Usual.ToObject(Server);
		object window = new W_JasleDS(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		ObvaRo.RT.Functions.IVarPut(window, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
		ObvaRo.RT.Functions.IVarPut(window, "Origin", new __Usual(new Point(1, 1)));
		ObvaRo.RT.Functions.Send(new __Usual(window), "CelkPrepocet", ObvaRo.RT.Functions.IVarGet(server, "SQLString"));
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__2(params __Usual[] x)
	{
		object server = __Usual.ToObject(Server);
		object window = new W_JasleDS(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
		ObvaRo.RT.Functions.IVarPut(window, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
		ObvaRo.RT.Functions.IVarPut(window, "Origin", new __Usual(new Point(1, 1)));
		// Same steps as Užívateľ__1, except that CelkPrepocet also gets a trailing true.
		ObvaRo.RT.Functions.Send(new __Usual(window), "CelkPrepocet", ObvaRo.RT.Functions.IVarGet(server, "SQLString"), true);
		UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__4(params __Usual[] x)
	{
		object server = __Usual.ToObject(Server);

		// This window is ended before the penalty window opens, so rodcis and rodcis1 are read
		// from the server object already held in a local.
		EndWindow();
		__Usual penaltyWindow = ObvaRo.RT.Functions.Send(Owner, "OpenPomSQL", ObvaRo.RT.Functions.IVarGet(server, "rodcis"), "pokuty", __Usual._NIL, __Usual._NIL, "ZadajPokutu");
		// Rôzne_Nová_veta is sent to the window that OpenPomSQL returned, with rodcis1 as its
		// argument.
		ObvaRo.RT.Functions.Send(penaltyWindow, "Rôzne_Nová_veta", ObvaRo.RT.Functions.IVarGet(server, "rodcis1"));

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__5(params __Usual[] x)
	{
		object server = __Usual.ToObject(Server);

		string cSQL;
		cSQL = "select * from pokuty where " + Global.Functions.G_RokPodmienka + " and rodcis=";
		cSQL += ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(ObvaRo.RT.Functions.IVarGet(server, "rodcis")));
		cSQL += " and (";

		// G_INDKS is read with 1-based i, so the element is at i-1; for items A and B the clause
		// becomes "(substring(ltrim(ks),1,5)='A' or substring(ltrim(ks),1,5)='B')".
		for (int i = 1; i <= (int)ObvaRo.RT.Functions.Len((__Usual)Global.Functions.G_INDKS); i++)
		{
			// Single quotes are doubled so each value stays inside its SQL literal.
			cSQL += " substring(ltrim(ks),1,5)='" + ObvaRo.RT.Functions.AsString(Global.Functions.G_INDKS[i - 1]).Replace("'", "''") + "'";
			if (i < (int)ObvaRo.RT.Functions.Len((__Usual)Global.Functions.G_INDKS))
			{
				cSQL += " or ";
			}
		}
		cSQL += ")";

		SQLSelect oSQLTab;
		oSQLTab = new SQLSelect(cSQL, new __Usual(Global.Functions.oSpojenie1));
		oSQLTab.Execute();
		// When ShowSelError_xide returns false, Owner gets a Rollback and the handler stops.
		if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oSQLTab)))
		{
			ObvaRo.RT.Functions.Send(Owner, "Rollback");
			return __Usual._NIL;
		}

		// EoF and BoF both true means no rows matched, so only a message keyed by rodcis is shown.
		if ((bool)oSQLTab.EoF && (bool)oSQLTab.BoF)
		{
			oSQLTab.Close();
			UtilityFunctions.Functions.OZT(ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(ObvaRo.RT.Functions.IVarGet(server, "rodcis"))), "Poplatník nemá pokutu");
			return __Usual._NIL;
		}
		else
		{
			oSQLTab.Close();
			// Unlike Užívateľ__4, no Rôzne_Nová_veta is sent after opening, so no new record is
			// started.
			EndWindow();
			ObvaRo.RT.Functions.Send(Owner, "OpenPomSQL", ObvaRo.RT.Functions.IVarGet(server, "rodcis"), "pokuty", __Usual._NIL, __Usual._NIL, "ZadajPokutu");
		}

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__6(params __Usual[] x)
	{
		object server = __Usual.ToObject(Server);

		__Usual oDlg;
		oDlg = new __Usual(new DlgUhrady(new __Usual(this)));
		ObvaRo.RT.Functions.Send(oDlg, "NaplnView", ObvaRo.RT.Functions.IVarGet(server, "rodcis"), ObvaRo.RT.Functions.IVarGet(server, "rodcis1"));
		ObvaRo.RT.Functions.Send(oDlg, "show");

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Užívateľ__7(params __Usual[] x)
	{
		// The value comes from the oDCRODCIS control, not from the server.
		PoplZmenaVlastnika(oDCRODCIS.Value);

		return __Usual._NIL;
	}
}
