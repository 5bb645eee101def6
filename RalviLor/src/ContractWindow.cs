/*
 * Connects a contract editing window to its data through generated properties: each field property
 * reads or writes through FIELDGET/FIELDPUT under its FormSymbols symbol, and the protected fields
 * hold the window's data columns, edit controls, labels, buttons and browser state. StavRiadok
 * rebuilds a browser caption from its bracketed tag plus the server's record position and any
 * active global filter or index text. _Dopredu steps the browser held in the oAktBrowser field to
 * the next record: if BolaZmena is set it first saves through UpdZmluvy, then skips, reloads the
 * controls with FillContract and refreshes the caption with StavRiadok.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0164
using ObvaRo;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;

public partial class ContractWindow : DataWindow
{
	protected DataColumn oDBRODCIS;
	protected DataColumn oDBPRIEZVISKO;
	protected DataColumn oDBEVC;
	protected DataColumn oDBCIS_DRUH;
	protected DataColumn oDBPREDMET;
	protected DataColumn oDBDAT_PODPIS;
	protected DataColumn oDBPREV_PRAV;
	protected DataColumn oDBPERC2;
	protected DataColumn oDBEP_DAN;
	protected DataColumn oDBEUHRP_DAN;
	protected DataColumn oDBESPOLU;
	protected SingleLineEdit oDCRODCIS;
	protected SingleLineEdit oDCRODCIS1;
	protected CheckBox oDCprav;
	protected SingleLineEdit oDCEVC;
	protected SingleLineEdit oDCCis_druh;
	protected SingleLineEdit oDCPopis_druh;
	protected SingleLineEdit oDCOddelenie;
	protected SingleLineEdit oDCPOV_EVC;
	protected CheckBox oDCDodatok;
	protected SingleLineEdit oDCPOV_UCEL;
	protected SingleLineEdit oDCPREDMET;
	protected MultiLineEdit oDCparccislo;
	protected SingleLineEdit oDCDat_podpis;
	protected SingleLineEdit oDCprev_prav;
	protected SingleLineEdit oDCPLATNOD;
	protected SingleLineEdit oDCPLATNDO;
	protected SingleLineEdit oDCVymera;
	protected SingleLineEdit oDCsadzba;
	protected SingleLineEdit oDCp_dan;
	protected SingleLineEdit oDCcelk_cena;
	protected SingleLineEdit oDCperc2;
	protected SingleLineEdit oDCperc1;
	protected SingleLineEdit oDCuhrp_dan;
	protected SingleLineEdit oDCPRIEZVISKO;
	protected SingleLineEdit oDCKs;
	protected ComboBox oDCDruh;
	protected SingleLineEdit oDCplatzml;
	protected SingleLineEdit oDCpov_dat;
	protected SingleLineEdit oDCZPico1;
	protected SingleLineEdit oDCZPnazov1;
	protected SingleLineEdit oDCZPulica1;
	protected SingleLineEdit oDCZPmesto1;
	protected SingleLineEdit oDCZPico;
	protected SingleLineEdit oDCZPnazov;
	protected SingleLineEdit oDCZPulica;
	protected SingleLineEdit oDCZPmesto;
	protected SingleLineEdit oDCzvysp_dan;
	protected SingleLineEdit oDCpokuty;
	protected SingleLineEdit oDCuhrpok;
	protected SingleLineEdit oDCzvyspok;
	protected SingleLineEdit oDCspolu;
	protected FixedText oDCFixedText26;
	protected FixedText oDCSC_NAZOV1;
	protected FixedText oDCSC_RODCIS1;
	protected FixedText oDCFixedText27;
	protected FixedText oDCFixedText28;
	protected FixedText oDCFixedText29;
	protected FixedText oDCFixedText30;
	protected FixedText oDCFixedText31;
	protected FixedText oDCFixedText33;
	protected GroupBox oDCGroupBox13;
	protected FixedText oDCFixedText34;
	protected FixedText oDCFixedText35;
	protected FixedText oDCFixedText36;
	protected FixedText oDCFixedText37;
	protected FixedText oDCFixedText38;
	protected FixedText oDCFixedText39;
	protected GroupBox oDCGroupBox16;
	protected FixedText oDCFixedText15;
	protected FixedText oDCFixedText16;
	protected GroupBox oDCGroupBox17;
	protected GroupBox oDCGroupBox18;
	protected FixedText oDCFixedText32;
	protected FixedText oDCFixedText40;
	protected FixedText oDCFixedText41;
	protected FixedText oDCFixedText42;
	protected FixedText oDCFixedText43;
	protected GroupBox oDCGroupBox9;
	protected GroupBox oDCGroupBox6;
	protected FixedText oDCFixedText49;
	protected GroupBox oDCGroupBox10;
	protected CheckBox oDCKorekcia;
	protected FixedText oDCFixedText47;
	protected FixedText oDCFixedText48;
	protected FixedText oDCFixedText50;
	protected MultiLineEdit oDCpozn;
	protected PushButton oCCBtnUloz;
	protected GroupBox oDCGroupBox14;
	protected PushButton oCCBtnVymaz;
	protected FixedText oDCFixedText44;
	protected FixedText oDCFixedText45;
	protected FixedText oDCFixedText51;
	protected GroupBox oDCGroupBox11;
	protected FixedText oDCFixedText52;
	protected GroupBox oDCGroupBox12;
	protected FixedText oDCtxtep_dan;
	protected SingleLineEdit oDCep_dan;
	protected SingleLineEdit oDCeuhrp_dan;
	protected FixedText oDCtxteuhrp_dan;
	protected FixedText oDCtxtespolu;
	protected SingleLineEdit oDCespolu;
	protected Dodatky oSFDodatky;
	/// <summary>
	/// Browser that _Dopredu works on; it must already refer to an object with a server before
	/// _Dopredu runs. StavRiadok declares a local of the same name, so inside that method this
	/// field is hidden and only the argument or this is used.
	/// </summary>
	protected object oAktBrowser;
	/// <summary>
	/// Pending-edit flag read by _Dopredu; when true the current record is written through
	/// UpdZmluvy before the server skips away from it.
	/// </summary>
	protected bool BolaZmena;
	protected object oDodatky;

	/// <summary>
	/// Every property below has the same shape: the getter returns FIELDGET and the setter calls
	/// FIELDPUT for the symbol of the same name, so reading or assigning one goes to the window's
	/// bound field rather than to a C# field.
	/// </summary>
	public virtual __Usual celk_cena { get { return FIELDGET(FormSymbols._celk_cena); } set { FIELDPUT(FormSymbols._celk_cena, value); } }
	public virtual __Usual Cis_druh { get { return FIELDGET(FormSymbols._cis_druh); } set { FIELDPUT(FormSymbols._cis_druh, value); } }
	public virtual __Usual Dat_podpis { get { return FIELDGET(FormSymbols._dat_podpis); } set { FIELDPUT(FormSymbols._dat_podpis, value); } }
	public virtual __Usual Dodatok { get { return FIELDGET(FormSymbols._dodatok); } set { FIELDPUT(FormSymbols._dodatok, value); } }
	public virtual __Usual Druh { get { return FIELDGET(FormSymbols._druh); } set { FIELDPUT(FormSymbols._druh, value); } }
	public virtual __Usual ep_dan { get { return FIELDGET(FormSymbols._ep_dan); } set { FIELDPUT(FormSymbols._ep_dan, value); } }
	public virtual __Usual espolu { get { return FIELDGET(FormSymbols._espolu); } set { FIELDPUT(FormSymbols._espolu, value); } }
	public virtual __Usual euhrp_dan { get { return FIELDGET(FormSymbols._euhrp_dan); } set { FIELDPUT(FormSymbols._euhrp_dan, value); } }
	public virtual __Usual EVC { get { return FIELDGET(FormSymbols._evc); } set { FIELDPUT(FormSymbols._evc, value); } }
	public virtual __Usual Korekcia { get { return FIELDGET(FormSymbols._korekcia); } set { FIELDPUT(FormSymbols._korekcia, value); } }
	public virtual __Usual Ks { get { return FIELDGET(FormSymbols._ks); } set { FIELDPUT(FormSymbols._ks, value); } }
	public virtual __Usual Oddelenie { get { return FIELDGET(FormSymbols._oddelenie); } set { FIELDPUT(FormSymbols._oddelenie, value); } }
	public virtual __Usual p_dan { get { return FIELDGET(FormSymbols._p_dan); } set { FIELDPUT(FormSymbols._p_dan, value); } }
	public virtual __Usual parccislo { get { return FIELDGET(FormSymbols._parccislo); } set { FIELDPUT(FormSymbols._parccislo, value); } }
	public virtual __Usual perc1 { get { return FIELDGET(FormSymbols._perc1); } set { FIELDPUT(FormSymbols._perc1, value); } }
	public virtual __Usual perc2 { get { return FIELDGET(FormSymbols._perc2); } set { FIELDPUT(FormSymbols._perc2, value); } }
	public virtual __Usual PLATNDO { get { return FIELDGET(FormSymbols._platndo); } set { FIELDPUT(FormSymbols._platndo, value); } }
	public virtual __Usual PLATNOD { get { return FIELDGET(FormSymbols._platnod); } set { FIELDPUT(FormSymbols._platnod, value); } }
	public virtual __Usual platzml { get { return FIELDGET(FormSymbols._platzml); } set { FIELDPUT(FormSymbols._platzml, value); } }
	public virtual __Usual pokuty { get { return FIELDGET(FormSymbols._pokuty); } set { FIELDPUT(FormSymbols._pokuty, value); } }
	public virtual __Usual Popis_druh { get { return FIELDGET(FormSymbols._popis_druh); } set { FIELDPUT(FormSymbols._popis_druh, value); } }
	public virtual __Usual pov_dat { get { return FIELDGET(FormSymbols._pov_dat); } set { FIELDPUT(FormSymbols._pov_dat, value); } }
	public virtual __Usual POV_EVC { get { return FIELDGET(FormSymbols._pov_evc); } set { FIELDPUT(FormSymbols._pov_evc, value); } }
	public virtual __Usual POV_UCEL { get { return FIELDGET(FormSymbols._pov_ucel); } set { FIELDPUT(FormSymbols._pov_ucel, value); } }
	public virtual __Usual pozn { get { return FIELDGET(FormSymbols._pozn); } set { FIELDPUT(FormSymbols._pozn, value); } }
	public virtual __Usual prav { get { return FIELDGET(FormSymbols._prav); } set { FIELDPUT(FormSymbols._prav, value); } }
	public virtual __Usual PREDMET { get { return FIELDGET(FormSymbols._predmet); } set { FIELDPUT(FormSymbols._predmet, value); } }
	public virtual __Usual prev_prav { get { return FIELDGET(FormSymbols._prev_prav); } set { FIELDPUT(FormSymbols._prev_prav, value); } }
	public virtual __Usual PRIEZVISKO { get { return FIELDGET(FormSymbols._priezvisko); } set { FIELDPUT(FormSymbols._priezvisko, value); } }
	public virtual __Usual RODCIS { get { return FIELDGET(FormSymbols._rodcis); } set { FIELDPUT(FormSymbols._rodcis, value); } }
	public virtual __Usual RODCIS1 { get { return FIELDGET(FormSymbols._rodcis1); } set { FIELDPUT(FormSymbols._rodcis1, value); } }
	public virtual __Usual sadzba { get { return FIELDGET(FormSymbols._sadzba); } set { FIELDPUT(FormSymbols._sadzba, value); } }
	public virtual __Usual spolu { get { return FIELDGET(FormSymbols._spolu); } set { FIELDPUT(FormSymbols._spolu, value); } }
	public virtual __Usual uhrp_dan { get { return FIELDGET(FormSymbols._uhrp_dan); } set { FIELDPUT(FormSymbols._uhrp_dan, value); } }
	public virtual __Usual uhrpok { get { return FIELDGET(FormSymbols._uhrpok); } set { FIELDPUT(FormSymbols._uhrpok, value); } }
	public virtual __Usual Vymera { get { return FIELDGET(FormSymbols._vymera); } set { FIELDPUT(FormSymbols._vymera, value); } }
	public virtual __Usual ZPico { get { return FIELDGET(FormSymbols._zpico); } set { FIELDPUT(FormSymbols._zpico, value); } }
	public virtual __Usual ZPico1 { get { return FIELDGET(FormSymbols._zpico1); } set { FIELDPUT(FormSymbols._zpico1, value); } }
	public virtual __Usual ZPmesto { get { return FIELDGET(FormSymbols._zpmesto); } set { FIELDPUT(FormSymbols._zpmesto, value); } }
	public virtual __Usual ZPmesto1 { get { return FIELDGET(FormSymbols._zpmesto1); } set { FIELDPUT(FormSymbols._zpmesto1, value); } }
	public virtual __Usual ZPnazov { get { return FIELDGET(FormSymbols._zpnazov); } set { FIELDPUT(FormSymbols._zpnazov, value); } }
	public virtual __Usual ZPnazov1 { get { return FIELDGET(FormSymbols._zpnazov1); } set { FIELDPUT(FormSymbols._zpnazov1, value); } }
	public virtual __Usual ZPulica { get { return FIELDGET(FormSymbols._zpulica); } set { FIELDPUT(FormSymbols._zpulica, value); } }
	public virtual __Usual ZPulica1 { get { return FIELDGET(FormSymbols._zpulica1); } set { FIELDPUT(FormSymbols._zpulica1, value); } }
	public virtual __Usual zvysp_dan { get { return FIELDGET(FormSymbols._zvysp_dan); } set { FIELDPUT(FormSymbols._zvysp_dan, value); } }
	public virtual __Usual zvyspok { get { return FIELDGET(FormSymbols._zvyspok); } set { FIELDPUT(FormSymbols._zvyspok, value); } }

	/// <summary>
	/// Points the caption at the object passed as the first argument, or at this window when
	/// nothing is passed; it always returns NIL, and on a malformed caption it only shows a
	/// warning.
	/// </summary>
	public virtual __Usual StavRiadok(params __Usual[] x)
	{
		// A null or empty argument array gives NIL, so StavRiadok() with no arguments targets this
		// window.
		__Usual argument = (x == null || x.Length < 1) ? __Usual._NIL : x[0];
		object oAktBrowser;
		string caption;
		int openPos;
		int closePos;
		string cPozna;
		object server;

		if (argument != __Usual._NIL)
		{
			oAktBrowser = __Usual.ToObject(argument);
		}
		else
		{
			oAktBrowser = this;
		}

		// Core.At gives a 1-based position and 0 when the character is absent, so the check below
		// treats 0 as not found.
		caption = (string)RT.IVarGet(oAktBrowser, "Caption");
		openPos = (int)Core.At("[", caption);
		closePos = (int)Core.At("]", caption);
		// Both brackets are required; without them the warning is sent to the shell window and the
		// caption is left unchanged.
		if (openPos == 0 || closePos == 0)
		{
			RT.Send(new __Usual(Global.Functions.oShellOkno), "WarningMessage", "StavRiadok", caption + "-caption nemá tvar [...]");
			return __Usual._NIL;
		}
		// Keeps the tag with both brackets and drops everything after it, so repeated calls
		// replace rather than pile up the status text; for "Zmluvy [ZML]", openPos 8 and closePos
		// 12 give length 5 and "[ZML]".
		cPozna = RT.SubStr(caption, openPos, closePos - openPos + 1);

		// The record number and count are formatted six wide and then trimmed; with RecNo 3 and
		// RecCount 10 the caption becomes "[ZML]  Veta:3/10".
		server = __Usual.ToObject(RT.IVarGet(oAktBrowser, "Server"));
		cPozna = cPozna + "  Veta:" + Core.AllTrim(RT.Str(RT.IVarGet(server, "RecNo"), 6));
		cPozna = cPozna + "/";
		cPozna = cPozna + Core.AllTrim(RT.Str(RT.IVarGet(server, "RecCount"), 6));

		// The filter and index suffixes come from global strings and are appended only when those
		// strings are non-empty, filter first.
		if (RT.Len(Global.Functions.UnicavoFilter) != 0)
		{
			cPozna = cPozna + " Filter:" + Global.Functions.UnicavoFilter;
		}
		if (RT.Len(Global.Functions.SQL_BYORDER) != 0)
		{
			cPozna = cPozna + " Index:" + Global.Functions.SQL_BYORDER;
		}
		// Writing Caption back is the only change StavRiadok makes to the target object.
		RT.IVarPut(oAktBrowser, "Caption", cPozna);

		return __Usual._NIL;
	}

	/// <summary>
	/// Moves forward by one record; the arguments are not read.
	/// </summary>
	public virtual __Usual _Dopredu(params __Usual[] args)
	{
		// The server is taken from the oAktBrowser field, not from this window.
		object server = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));
		// At the last record position the method returns at once, before the hourglass message,
		// the save and the skip, so nothing is shown or written there.
		if (RT.IVarGet(server, "RECNO") == RT.IVarGet(server, "RECCOUNT"))
		{
			return __Usual._NIL;
		}
		// The info message stays up through the save and the skip and is hidden after the skip.
		RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "     >>", " ");
		if (BolaZmena)
		{
			// The save must come before the skip because the skip moves the server off the record
			// whose edits are pending.
			UpdZmluvy();
			// After the save the menu item with id 14181 is disabled.
			RT.Send(this.Menu, "DisableItem", 14181);
		}
		// The skip is sent to the server read again from oAktBrowser, the same object the position
		// check used.
		RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip");
		RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
		// FillContract runs after the skip so the controls show the new current record, and
		// StavRiadok then rewrites the caption so its Veta number matches it.
		FillContract();
		StavRiadok(new __Usual(oAktBrowser));

		return __Usual._NIL;
	}
}
