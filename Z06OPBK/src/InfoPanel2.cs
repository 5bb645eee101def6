/*
 * A dialog that shows up to eight multi-line texts and four fixed labels, and records which of
 * four buttons closed it. Napln fills the caption and controls from positional arguments. Each
 * button handler sets the three public flags before calling EndDialog, so the caller reads them
 * once the dialog returns. PostInit hides the continue button when the extra argument is
 * "Porovnaj".
 */
using ObvaRo;
using ObvaRo.Internal;

[ObvaRo.Internal.Dialect(ObvaRo.ObvaRoDialect.VO)]
public partial class InfoPanel2 : VO.DialogWindow
{
	protected VO.MultiLineEdit oDCMultiLineEdit1;
	protected VO.PushButton oCCbtnOK1;
	protected VO.MultiLineEdit oDCMultiLineEdit2;
	protected VO.PushButton oCCbtnOK2;
	protected VO.PushButton oCCbtnOK;
	protected VO.MultiLineEdit oDCMultiLineEdit3;
	protected VO.MultiLineEdit oDCMultiLineEdit4;
	protected VO.MultiLineEdit oDCMultiLineEdit5;
	protected VO.MultiLineEdit oDCMultiLineEdit6;
	protected VO.MultiLineEdit oDCMultiLineEdit7;
	protected VO.MultiLineEdit oDCMultiLineEdit8;
	protected VO.PushButton oCCbtnNavrat;
	protected VO.GroupBox oDCGroupBox1;
	protected VO.GroupBox oDCGroupBox2;
	protected VO.GroupBox oDCGroupBox3;
	protected VO.GroupBox oDCGroupBox4;
	protected VO.GroupBox oDCGroupBox6;
	protected VO.GroupBox oDCGroupBox7;
	protected VO.GroupBox oDCGroupBox8;
	protected VO.FixedText oDCtxtEdesk_Evidpopl;
	protected VO.FixedText oDCtxtRC_Evidpopl;
	protected VO.FixedText oDCtxtRC_podanie;
	protected VO.FixedText oDCtxtEdesk_podanie;
	protected VO.GroupBox oDCGroupBox5;
	protected VO.GroupBox oDCGroupBox9;
	protected VO.GroupBox oDCGroupBox10;

	/// <summary>
	/// Button handlers write these flags and callers read them after closing; a handler only
	/// changes the flags it assigns.
	/// </summary>
	public bool E_OK1;
	public bool E_OK2;
	public bool E_Pokracuj;

	private static __Usual Arg(__Usual[] args, int index)
	{
		// Missing trailing arguments read as NIL instead of throwing, so callers may pass fewer
		// values than the declared parameters, or a null array.
		return args != null && index < args.Length ? args[index] : __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual btnNavrat(params __Usual[] args)
	{
		// Going back clears all three flags, so the caller sees false everywhere.
		E_OK1 = false;
		E_OK2 = false;
		E_Pokracuj = false;
		EndDialog();
		return __Usual.op_Implicit(this);
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual btnOK(params __Usual[] args)
	{
		// Continue is the only choice that sets E_Pokracuj to true.
		E_OK1 = false;
		E_OK2 = false;
		E_Pokracuj = true;
		EndDialog();
		return __Usual.op_Implicit(this);
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual btnOK1(params __Usual[] args)
	{
		// E_Pokracuj is not assigned here, so it keeps its previous value, false unless an earlier
		// handler on this instance set it.
		E_OK1 = true;
		E_OK2 = false;
		EndDialog();
		return __Usual.op_Implicit(this);
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual btnOK2(params __Usual[] args)
	{
		// Like btnOK1, this leaves E_Pokracuj unchanged.
		E_OK1 = false;
		E_OK2 = true;
		EndDialog();
		return __Usual.op_Implicit(this);
	}

	/// <summary>
	/// Arguments are positional: 0 is the caption, 1–8 are the edits in order, and 9–12 are the
	/// labels. Index 11 is Edesk_podanie and index 12 is RC_podanie. Passing only three values
	/// fills the caption and edits 1–2, and sets every later control to NIL.
	/// </summary>
	[ClipperCallingConvention(new string[] { "pCaption", "pMultiEdit1", "pMultiEdit2", "pMultiEdit3", "pMultiEdit4", "pMultiEdit5", "pMultiEdit6", "pMultiEdit7", "pMultiEdit8", "pnapln1", "pnapln2", "pnapln3", "pnapln4" })]
	public virtual __Usual Napln(params __Usual[] args)
	{
		this.Caption = Arg(args, 0);
		this.oDCMultiLineEdit1.Value = Arg(args, 1);
		this.oDCMultiLineEdit2.Value = Arg(args, 2);
		this.oDCMultiLineEdit3.Value = Arg(args, 3);
		this.oDCMultiLineEdit4.Value = Arg(args, 4);
		this.oDCMultiLineEdit5.Value = Arg(args, 5);
		this.oDCMultiLineEdit6.Value = Arg(args, 6);
		this.oDCMultiLineEdit7.Value = Arg(args, 7);
		this.oDCMultiLineEdit8.Value = Arg(args, 8);
		this.oDCtxtEdesk_Evidpopl.Value = Arg(args, 9);
		this.oDCtxtRC_Evidpopl.Value = Arg(args, 10);
		this.oDCtxtEdesk_podanie.Value = Arg(args, 11);
		this.oDCtxtRC_podanie.Value = Arg(args, 12);
		return __Usual.op_Implicit(this);
	}

	[ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
	public override __Usual PostInit(params __Usual[] args)
	{
		// The extra value is the second argument, index 1. oParent is not read here.
		__Usual uExtra = Arg(args, 1);
		// The NIL check runs first so that an absent extra argument never reaches the inexact
		// string comparison; only the value "Porovnaj" switches to comparison mode.
		if (__Usual.__InexactNotEquals(uExtra, __Usual._NIL) && __Usual.__InexactEquals(uExtra, "Porovnaj"))
		{
			// In comparison mode the continue button is hidden, so E_Pokracuj can only stay false.
			oCCbtnOK.Hide();
		}
		// This returns NIL, while the other methods return the dialog itself.
		return __Usual._NIL;
	}
}
