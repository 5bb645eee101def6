/*
 * Declares the data columns and edit, label and group controls of a data window, and handles its
 * "Rôzne" commands. These commands switch between form and browse views, move the bound Server's
 * record pointer one step or to either end, call InfoSQL for the focused field, and forward a
 * work-journal request to oEvidOkno. After a move, the handlers call StavRiadok; Späť and Dopredu
 * then give focus back to Browser when browse view is showing. Each handler takes a params array
 * of __Usual that it never reads, and all but Rôzne_Žurnál_práce return the window wrapped in a
 * __Usual.
 */
using ObvaRo;
using VO;
using static ObvaRo.RT.Functions;

public partial class W_JasleDS : VO.DataWindow
{
	/// <summary>
	/// None of the columns or controls declared from here down is read or assigned by the handlers
	/// in this class body.
	/// </summary>
	protected DataColumn oDBRODCIS;
	protected DataColumn SurnameColumn;
	protected DataColumn TaxColumn;
	protected DataColumn PaidTaxColumn;
	protected DataColumn oDBspolu;
	protected DataColumn NoteColumn;
	protected DataColumn AccommodationColumn;
	protected DataColumn oDBcelkom;
	protected DataColumn oDBzariadenie;
	protected FixedText oDCSC_RODCIS;
	protected FixedText AccommodationLabel;
	protected SingleLineEdit oDCRODCIS;
	protected SingleLineEdit oDCrodcis1;
	protected SingleLineEdit oDCPRIEZVISKO;
	protected SingleLineEdit oDCKS;
	protected CheckBox oDCPrav;
	protected SingleLineEdit oDCd_meno;
	protected SingleLineEdit oDCd_priezvisko;
	protected SingleLineEdit oDCd_RC;
	protected SingleLineEdit oDCd_ulica;
	protected SingleLineEdit oDCd_psc;
	protected SingleLineEdit oDCd_mesto;
	protected SingleLineEdit oDCPOZN;
	protected SingleLineEdit oDCUBYTKAP;
	protected SingleLineEdit oDCcelkom;
	protected SingleLineEdit oDCzariadenie;
	/// <summary>
	/// The controls numbered 1 through 12 form twelve parallel rows, each with datumod, datumdo,
	/// DayCount, Pausal, Strava and celkom edits. The uhrady, saldo and txtmesiac controls for rows
	/// 2 to 12 are declared further down and out of numeric order.
	/// </summary>
	protected SingleLineEdit oDCdatumod1;
	protected SingleLineEdit oDCdatumdo1;
	protected SingleLineEdit DayCount1;
	protected SingleLineEdit oDCPausal1;
	protected SingleLineEdit oDCStrava1;
	protected SingleLineEdit oDCcelkom1;
	protected SingleLineEdit oDCsaldo1;
	protected SingleLineEdit oDCuhrady1;
	protected SingleLineEdit oDCdatumod2;
	protected SingleLineEdit oDCdatumdo2;
	protected SingleLineEdit DayCount2;
	protected SingleLineEdit oDCPausal2;
	protected SingleLineEdit oDCStrava2;
	protected SingleLineEdit oDCcelkom2;
	protected GroupBox oDCGroupBox3;
	protected FixedText NoteLabel;
	protected FixedText oDCSC_SALDO1;
	protected FixedText oDCFixedText27;
	protected FixedText oDCtxtcelkom;
	protected GroupBox oDCGroupBox6;
	protected FixedText ServiceNumberLabel;
	protected FixedText NameLabel1;
	protected FixedText oDCSC_RODCIS1;
	protected GroupBox oDCGroupBox5;
	protected FixedText oDCtxtMesiac;
	protected GroupBox oDCGroupBox4;
	protected FixedText NameLabel2;
	protected FixedText NameLabel3;
	protected FixedText NameLabel4;
	protected FixedText NameLabel5;
	protected FixedText NameLabel6;
	protected FixedText NameLabel7;
	protected FixedText oDCtxtmesiac1;
	protected FixedText oDCtxtmesiac2;
	protected SingleLineEdit oDCdatumod3;
	protected SingleLineEdit oDCdatumdo3;
	protected SingleLineEdit DayCount3;
	protected SingleLineEdit oDCPausal3;
	protected SingleLineEdit oDCStrava3;
	protected SingleLineEdit oDCcelkom3;
	protected FixedText oDCtxtmesiac3;
	protected SingleLineEdit oDCdatumod4;
	protected SingleLineEdit oDCdatumdo4;
	protected SingleLineEdit DayCount4;
	protected SingleLineEdit oDCPausal4;
	protected SingleLineEdit oDCStrava4;
	protected SingleLineEdit oDCcelkom4;
	protected FixedText oDCtxtmesiac4;
	protected SingleLineEdit oDCdatumod5;
	protected SingleLineEdit oDCdatumdo5;
	protected SingleLineEdit DayCount5;
	protected SingleLineEdit oDCPausal5;
	protected SingleLineEdit oDCStrava5;
	protected SingleLineEdit oDCcelkom5;
	protected FixedText oDCtxtmesiac5;
	protected SingleLineEdit oDCdatumod6;
	protected SingleLineEdit oDCdatumdo6;
	protected SingleLineEdit DayCount6;
	protected SingleLineEdit oDCPausal6;
	protected SingleLineEdit oDCStrava6;
	protected SingleLineEdit oDCcelkom6;
	protected SingleLineEdit TotalTax;
	protected SingleLineEdit PrepaidTax;
	protected SingleLineEdit oDCspolu;
	protected SingleLineEdit RemainingTax;
	protected FixedText oDCtxtmesiac6;
	protected SingleLineEdit oDCdatumod7;
	protected SingleLineEdit oDCdatumdo7;
	protected SingleLineEdit DayCount7;
	protected SingleLineEdit oDCPausal7;
	protected SingleLineEdit oDCStrava7;
	protected SingleLineEdit oDCcelkom7;
	protected SingleLineEdit oDCdatumod8;
	protected SingleLineEdit oDCdatumdo8;
	protected SingleLineEdit DayCount8;
	protected SingleLineEdit oDCPausal8;
	protected SingleLineEdit oDCStrava8;
	protected SingleLineEdit oDCcelkom8;
	protected SingleLineEdit oDCdatumod9;
	protected SingleLineEdit oDCdatumdo9;
	protected SingleLineEdit DayCount9;
	protected SingleLineEdit oDCPausal9;
	protected SingleLineEdit oDCStrava9;
	protected SingleLineEdit oDCcelkom9;
	protected SingleLineEdit oDCdatumod10;
	protected SingleLineEdit oDCdatumdo10;
	protected SingleLineEdit DayCount10;
	protected SingleLineEdit oDCPausal10;
	protected SingleLineEdit oDCStrava10;
	protected SingleLineEdit oDCcelkom10;
	protected SingleLineEdit oDCdatumod11;
	protected SingleLineEdit oDCdatumdo11;
	protected SingleLineEdit DayCount11;
	protected SingleLineEdit oDCPausal11;
	protected SingleLineEdit oDCStrava11;
	protected SingleLineEdit oDCcelkom11;
	protected SingleLineEdit oDCdatumod12;
	protected SingleLineEdit oDCdatumdo12;
	protected SingleLineEdit DayCount12;
	protected SingleLineEdit oDCPausal12;
	protected SingleLineEdit oDCStrava12;
	protected SingleLineEdit oDCcelkom12;
	protected FixedText oDCtxtmesiac7;
	protected FixedText oDCtxtmesiac8;
	protected FixedText oDCtxtmesiac9;
	protected FixedText oDCtxtmesiac10;
	protected FixedText oDCtxtmesiac11;
	protected FixedText oDCtxtmesiac12;
	protected SingleLineEdit oDCuhrady4;
	protected SingleLineEdit oDCuhrady2;
	protected SingleLineEdit oDCuhrady3;
	protected SingleLineEdit oDCuhrady5;
	protected SingleLineEdit oDCuhrady6;
	protected SingleLineEdit oDCuhrady7;
	protected SingleLineEdit oDCuhrady8;
	protected SingleLineEdit oDCuhrady9;
	protected SingleLineEdit oDCuhrady10;
	protected SingleLineEdit oDCuhrady11;
	protected SingleLineEdit oDCuhrady12;
	protected SingleLineEdit oDCsaldo10;
	protected SingleLineEdit oDCsaldo9;
	protected SingleLineEdit oDCsaldo8;
	protected SingleLineEdit oDCsaldo7;
	protected SingleLineEdit oDCsaldo6;
	protected SingleLineEdit oDCsaldo5;
	protected SingleLineEdit oDCsaldo4;
	protected SingleLineEdit oDCsaldo3;
	protected SingleLineEdit oDCsaldo2;
	protected SingleLineEdit oDCsaldo11;
	protected SingleLineEdit oDCsaldo12;
	protected FixedText NameLabel8;
	protected FixedText NameLabel9;
	/// <summary>
	/// Neither oAktBrowser nor BolaZmena is used by the handlers below.
	/// </summary>
	protected object oAktBrowser;
	protected bool BolaZmena;

	/// <exclude />
	public virtual __Usual Rôzne_Obraz(params __Usual[] x)
	{
		// Only the view changes here; the record pointer and StavRiadok are left alone.
		ViewAs(FormSymbols._formview);
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Riadok(params __Usual[] x)
	{
		// The global flag G_DANZNEHN decides whether oInfoKataster is sent "hide" before the
		// switch to browse view; when the flag is false, that object is not touched.
		if (Global.Functions.G_DANZNEHN)
		{
			Send(new __Usual(Global.Functions.oInfoKataster), "hide");
		}
		ViewAs(FormSymbols._browseview);
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Späť(params __Usual[] x)
	{
		// The empty branch guards the first record: the pointer moves back only when RECNO is not
		// 1. For example, RECNO 5 becomes 4 after Skip -1, while RECNO 1 stays at 1.
		if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "RECNO"), 1))
		{
		}
		else
		{
			Send(Server, "Skip", -1);
		}
		// StavRiadok runs whether or not the pointer moved, so it also runs on the first record.
		StavRiadok();
		// Focus goes back to Browser only in browse view; form view keeps its current focus.
		if ((__Symbol)CurrentView == FormSymbols._browseview)
		{
			Send(Browser, "SetFocus");
		}
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] x)
	{
		// Unlike Späť and Dopredu, this handler and Koniec_súboru never check the view and never
		// refocus the browser.
		Send(Server, "GoTop");
		StavRiadok();
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] x)
	{
		Send(Server, "GoBottom");
		StavRiadok();
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Dopredu(params __Usual[] x)
	{
		// Checks for the last record by comparing recno with RECCOUNT using inexact equality. With
		// recno 10 and RECCOUNT 10, the method returns at once, without Skip and without calling
		// StavRiadok, unlike Späť, which still calls StavRiadok on record 1.
		if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "recno"), IVarGet(__Usual.ToObject(Server), "RECCOUNT")))
		{
			return new __Usual(this);
		}
		else
		{
			Send(Server, "Skip");
			StavRiadok();
			if ((__Symbol)CurrentView == FormSymbols._browseview)
			{
				Send(Browser, "SetFocus");
			}
			return new __Usual(this);
		}
	}

	/// <exclude />
	public virtual __Usual Rôzne_Info(params __Usual[] x)
	{
		// The fourth InfoSQL argument names the focused field. In browse view it is the Name of
		// the browser's CurrentColumn; in form view it is taken from the global pFokusMenoDBFPrem.
		// The third argument is always NIL.
		UtilityFunctions.Functions.InfoSQL(new __Usual(this), new __Usual(Global.Functions.oShellOkno), __Usual._NIL,
			(__Symbol)CurrentView == FormSymbols._browseview
				? IVarGet(__Usual.ToObject(IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name")
				: (__Usual)Global.Functions.pFokusMenoDBFPrem);
		return new __Usual(this);
	}

	/// <exclude />
	public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] x)
	{
		// Both names are lowered before comparing, so a Server name that differs from G_DBUHRADY
		// only in letter case still matches.
		if (ObvaRo.Core.Functions.Lower((string)IVarGet(__Usual.ToObject(Server), "name")) == ObvaRo.Core.Functions.Lower(Global.Functions.G_DBUHRADY))
		{
			Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", IVarGet(__Usual.ToObject(Server), "id"));
		}
		else
		{
			Send(new __Usual(Global.Functions.oEvidOkno), "Rôzne_Žurnál_práce", IVarGet(__Usual.ToObject(Server), "tmst"));
		}
		// Returns NIL rather than the window, unlike the other handlers, so callers cannot chain
		// on its result.
		return __Usual._NIL;
	}
}
