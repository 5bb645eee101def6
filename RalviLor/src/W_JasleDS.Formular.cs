/*
 * Edits one record with twelve repeating period rows (from/to date, day count, flat fee, meals,
 * row total), header totals and a contact/address block. When PostInit receives an extra argument
 * it stores it in oAktBrowser, switches to form view and fills every control from that browser's
 * server through NaplnjasleDS. OK saves through UpdjasleDS and VytvorSplatku, clears BolaZmena and
 * closes. Opustiť asks before discarding when BolaZmena is set, rolling back on Yes. Both exits
 * reopen the fee window on the record number read before closing.
 */
using System;
using ObvaRo;
using VO;
using static ObvaRo.RT.Functions;
using static ObvaRo.Core.Functions;
using Usual = ObvaRo.__Usual;
#pragma warning disable RECS0165  
#pragma warning disable RECS0025	
#pragma warning disable RECS0110
#pragma warning disable RECS0017
#pragma warning disable RECS0060	
#pragma warning disable RECS0108	
#pragma warning disable RECS0034
#pragma warning disable RECS0038
#pragma warning disable RECS0060	
#pragma warning disable RECS0063	
#pragma warning disable REST002
#pragma warning disable RECS0108
#pragma warning disable RECS0117
#pragma warning disable RECS0135
#pragma warning disable RECS0143
#pragma warning disable RECS0145
#pragma warning disable RECS0145	
#pragma warning disable REST001
#pragma warning disable RECS0002
#pragma warning disable RECS0165
#pragma warning disable RECS0169
#pragma warning disable RECS0017
#pragma warning disable CS0219 // value never read
#pragma warning disable CS0414 // variable assigned but not used
#pragma warning disable CS0168 // variable declared but not used
#pragma warning disable 1591

public partial class W_JasleDS : DataWindow
{

[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
public virtual Usual EnablejasleDS(params Usual[] x)
{
oDCrodcis1.ReadOnly = false;
oDCdatumod1.ReadOnly = false;
oDCdatumdo1.ReadOnly = false;
DayCount1.ReadOnly = false;
oDCPausal1.ReadOnly = false;
oDCStrava1.ReadOnly = false;
oDCdatumod2.ReadOnly = false;
oDCdatumdo2.ReadOnly = false;
DayCount2.ReadOnly = false;
oDCPausal2.ReadOnly = false;
oDCStrava2.ReadOnly = false;
oDCdatumod3.ReadOnly = false;
oDCdatumdo3.ReadOnly = false;
DayCount3.ReadOnly = false;
oDCPausal3.ReadOnly = false;
oDCStrava3.ReadOnly = false;
oDCdatumod4.ReadOnly = false;
oDCdatumdo4.ReadOnly = false;
DayCount4.ReadOnly = false;
oDCPausal4.ReadOnly = false;
oDCStrava4.ReadOnly = false;
oDCdatumod5.ReadOnly = false;
oDCdatumdo5.ReadOnly = false;
DayCount5.ReadOnly = false;
oDCPausal5.ReadOnly = false;
oDCStrava5.ReadOnly = false;
oDCdatumod6.ReadOnly = false;
oDCdatumdo6.ReadOnly = false;
DayCount6.ReadOnly = false;
oDCPausal6.ReadOnly = false;
oDCStrava6.ReadOnly = false;
oDCdatumod7.ReadOnly = false;
oDCdatumdo7.ReadOnly = false;
DayCount7.ReadOnly = false;
oDCPausal7.ReadOnly = false;
oDCStrava7.ReadOnly = false;
oDCdatumod8.ReadOnly = false;
oDCdatumdo8.ReadOnly = false;
DayCount8.ReadOnly = false;
oDCPausal8.ReadOnly = false;
oDCStrava8.ReadOnly = false;
oDCdatumod9.ReadOnly = false;
oDCdatumdo9.ReadOnly = false;
DayCount9.ReadOnly = false;
oDCPausal9.ReadOnly = false;
oDCStrava9.ReadOnly = false;
oDCdatumod10.ReadOnly = false;
oDCdatumdo10.ReadOnly = false;
DayCount10.ReadOnly = false;
oDCPausal10.ReadOnly = false;
oDCStrava10.ReadOnly = false;
oDCdatumod11.ReadOnly = false;
oDCdatumdo11.ReadOnly = false;
DayCount11.ReadOnly = false;
oDCPausal11.ReadOnly = false;
oDCStrava11.ReadOnly = false;
oDCdatumod12.ReadOnly = false;
oDCdatumdo12.ReadOnly = false;
DayCount12.ReadOnly = false;
oDCPausal12.ReadOnly = false;
oDCStrava12.ReadOnly = false;
oDCUBYTKAP.ReadOnly = false;
oDCzariadenie.ReadOnly = false;

oDCPOZN.ReadOnly = false;
oDCd_meno.ReadOnly = false;
oDCd_priezvisko.ReadOnly = false;
oDCd_RC.ReadOnly = false;
oDCd_ulica.ReadOnly = false;
oDCd_psc.ReadOnly = false;
oDCd_mesto.ReadOnly = false;

return Usual._NIL;
}

[ObvaRo.Internal.ClipperCallingConvention(new string[] { "pserver" })]
public virtual Usual NaplnjasleDS(params Usual[] x)
{
Usual pserver = x != null && x.Length >= 1 ? x[0] : Usual._NIL;
if (IsNil(pserver))
{
	pserver = IVarGet(oAktBrowser, "server");
}
object server = Usual.ToObject(pserver);

oDCRODCIS.Value = IVarGet(server, "rodcis");
oDCPRIEZVISKO.Value = IVarGet(server, "priezvisko");
oDCKS.Value = IVarGet(server, "ks");
// The checkbox gets the logical result of an inexact comparison between the prav field and the
// text ".T.", not the raw field value.
oDCPrav.Value = Usual.__InexactEquals(IVarGet(server, "prav"), ".T.");
// Text fields are cast to string and trimmed so stored padding does not show. Numeric and date
// fields are assigned as they are.
oDCzariadenie.Value = AllTrim((string)IVarGet(server, "zariadenie"));
oDCUBYTKAP.Value = IVarGet(server, "ubytkap");
oDCcelkom.Value = IVarGet(server, "celkom");
TotalTax.Value = IVarGet(server, "p_dan");
PrepaidTax.Value = IVarGet(server, "uhrp_dan");
RemainingTax.Value = IVarGet(server, "zvysp_dan");
oDCspolu.Value = IVarGet(server, "spolu");
oDCrodcis1.Value = IVarGet(server, "rodcis1");

oDCPOZN.Value = AllTrim((string)IVarGet(server, "POZN"));
oDCd_meno.Value = AllTrim((string)IVarGet(server, "d_meno"));
oDCd_priezvisko.Value = AllTrim((string)IVarGet(server, "d_priezvisko"));
oDCd_RC.Value = AllTrim((string)IVarGet(server, "d_rc"));
oDCd_ulica.Value = AllTrim((string)IVarGet(server, "d_ulica"));
oDCd_psc.Value = AllTrim((string)IVarGet(server, "d_psc"));
oDCd_mesto.Value = AllTrim((string)IVarGet(server, "d_mesto"));


// 1.
oDCdatumod1.Value = IVarGet(server, "datumod1");
// Every period row N uses the same field names: datumodN, datumdoN, pocdniN, pausalN, stravaN and
// celkomN. For example, row 3 reads datumod3 through celkom3, and day counts go into the DayCountN
// controls.
oDCdatumdo1.Value = IVarGet(server, "datumdo1");
DayCount1.Value = IVarGet(server, "pocdni1");
oDCPausal1.Value = IVarGet(server, "pausal1");
oDCStrava1.Value = IVarGet(server, "strava1");
oDCcelkom1.Value = IVarGet(server, "celkom1");


// 2.
oDCdatumod2.Value = IVarGet(server, "datumod2");
oDCdatumdo2.Value = IVarGet(server, "datumdo2");
DayCount2.Value = IVarGet(server, "pocdni2");
oDCPausal2.Value = IVarGet(server, "pausal2");
oDCStrava2.Value = IVarGet(server, "strava2");
oDCcelkom2.Value = IVarGet(server, "celkom2");

// 3.
oDCdatumod3.Value = IVarGet(server, "datumod3");
oDCdatumdo3.Value = IVarGet(server, "datumdo3");
DayCount3.Value = IVarGet(server, "pocdni3");
oDCPausal3.Value = IVarGet(server, "pausal3");
oDCStrava3.Value = IVarGet(server, "strava3");
oDCcelkom3.Value = IVarGet(server, "celkom3");


// 4.
oDCdatumod4.Value = IVarGet(server, "datumod4");
oDCdatumdo4.Value = IVarGet(server, "datumdo4");
DayCount4.Value = IVarGet(server, "pocdni4");
oDCPausal4.Value = IVarGet(server, "pausal4");
oDCStrava4.Value = IVarGet(server, "strava4");
oDCcelkom4.Value = IVarGet(server, "celkom4");


// 5.
oDCdatumod5.Value = IVarGet(server, "datumod5");
oDCdatumdo5.Value = IVarGet(server, "datumdo5");
DayCount5.Value = IVarGet(server, "pocdni5");
oDCPausal5.Value = IVarGet(server, "pausal5");
oDCStrava5.Value = IVarGet(server, "strava5");
oDCcelkom5.Value = IVarGet(server, "celkom5");


// 6.
oDCdatumod6.Value = IVarGet(server, "datumod6");
oDCdatumdo6.Value = IVarGet(server, "datumdo6");
DayCount6.Value = IVarGet(server, "pocdni6");
oDCPausal6.Value = IVarGet(server, "pausal6");
oDCStrava6.Value = IVarGet(server, "strava6");
oDCcelkom6.Value = IVarGet(server, "celkom6");


// 7.
oDCdatumod7.Value = IVarGet(server, "datumod7");
oDCdatumdo7.Value = IVarGet(server, "datumdo7");
DayCount7.Value = IVarGet(server, "pocdni7");
oDCPausal7.Value = IVarGet(server, "pausal7");
oDCStrava7.Value = IVarGet(server, "strava7");
oDCcelkom7.Value = IVarGet(server, "celkom7");


// 8.
oDCdatumod8.Value = IVarGet(server, "datumod8");
oDCdatumdo8.Value = IVarGet(server, "datumdo8");
DayCount8.Value = IVarGet(server, "pocdni8");
oDCPausal8.Value = IVarGet(server, "pausal8");
oDCStrava8.Value = IVarGet(server, "strava8");
oDCcelkom8.Value = IVarGet(server, "celkom8");


// 9.
oDCdatumod9.Value = IVarGet(server, "datumod9");
oDCdatumdo9.Value = IVarGet(server, "datumdo9");
DayCount9.Value = IVarGet(server, "pocdni9");
oDCPausal9.Value = IVarGet(server, "pausal9");
oDCStrava9.Value = IVarGet(server, "strava9");
oDCcelkom9.Value = IVarGet(server, "celkom9");


// 10.
oDCdatumod10.Value = IVarGet(server, "datumod10");
oDCdatumdo10.Value = IVarGet(server, "datumdo10");
DayCount10.Value = IVarGet(server, "pocdni10");
oDCPausal10.Value = IVarGet(server, "pausal10");
oDCStrava10.Value = IVarGet(server, "strava10");
oDCcelkom10.Value = IVarGet(server, "celkom10");


// 11.
oDCdatumod11.Value = IVarGet(server, "datumod11");
oDCdatumdo11.Value = IVarGet(server, "datumdo11");
DayCount11.Value = IVarGet(server, "pocdni11");
oDCPausal11.Value = IVarGet(server, "pausal11");
oDCStrava11.Value = IVarGet(server, "strava11");
oDCcelkom11.Value = IVarGet(server, "celkom11");

// 12.
oDCdatumod12.Value = IVarGet(server, "datumod12");
oDCdatumdo12.Value = IVarGet(server, "datumdo12");
DayCount12.Value = IVarGet(server, "pocdni12");
oDCPausal12.Value = IVarGet(server, "pausal12");
oDCStrava12.Value = IVarGet(server, "strava12");
oDCcelkom12.Value = IVarGet(server, "celkom12");


return Usual._NIL;
}

[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
public override Usual OK(params Usual[] x)
{
Usual aRecNo = IVarGet(Usual.ToObject(IVarGet(oAktBrowser, "server")), "RECNO");

// Shows the shared progress window, labelled with the server's Name, while UpdjasleDS and then
// VytvorSplatku run. It is hidden again only after both have returned.
Send(new Usual(Global.Functions.oHodinyOkno), "Info", "OK", IVarGet(Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name"));

UpdjasleDS();
VytvorSplatku();

Send(new Usual(Global.Functions.oHodinyOkno), "hide");
// Clearing the change flag after the save keeps it in step with the stored data before the window
// ends.
BolaZmena = false;
this.EndWindow();

// aktualizuj zobrazenie 
UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(aRecNo, Usual._NIL, Usual._NIL, Usual._NIL, Usual._NIL, new Usual(oAktBrowser));

return Usual._NIL;
}

[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
public virtual Usual Opustiť(params Usual[] x)
{
// These are the standard Windows message box values. Their sum, 36, asks a Yes/No question with a
// question icon, and 6 is the result returned for Yes.
const int MB_YESNO = 4;
const int MB_ICONQUESTION = 32;
const int IDYES = 6;
Usual aRecNo = IVarGet(Usual.ToObject(IVarGet(oAktBrowser, "server")), "RECNO");

// zakaz navrat bez ulozenia

if (BolaZmena)
{
	// The prompt appears only when BolaZmena is set. Yes rolls back pending changes on the owner
	// and then closes. No returns at once, so the window stays open with its edits.
	TextBox oDlg = new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
	oDlg.Type = MB_YESNO + MB_ICONQUESTION;
	if (oDlg.Show() == IDYES)
	{
		Send(Owner, "Rollback");
	}
	else
	{
		return Usual._NIL;
	}
}

// An unchanged record, or one rolled back after Yes, closes here. The fee window is then reopened
// on the record number captured above.
this.EndWindow(true);

// aktualizuj zobrazenie 
UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(aRecNo, Usual._NIL, Usual._NIL, Usual._NIL, Usual._NIL, new Usual(oAktBrowser));

return Usual._NIL;
}

[ObvaRo.Internal.ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
public override Usual PostInit(params Usual[] x)
{
Usual uExtra = x != null && x.Length >= 4 ? x[3] : Usual._NIL;

if (IsNil(uExtra))
{
	Send(Browser, "SetStandardStyle", 0);
	this.Menu = new Usual(new Z_UPDATEMENU());
}
else
{
	// Grey background, RGB 190,190,190, for the form-view editing mode.
	this.Background = new Usual(new Brush(new Usual(new Color(190, 190, 190))));
	// Must be assigned before NaplnjasleDS runs, because that method falls back to this browser's
	// server when it gets no argument.
	oAktBrowser = Usual.ToObject(uExtra);
	this.ViewAs(FormSymbols._formview);
	this.Menu = new Usual(new PaymentMenu());
	this.Caption = "[Jasle-oprava]";
	// daco napln 
	NaplnjasleDS();
}
return Usual._NIL;
}
}
