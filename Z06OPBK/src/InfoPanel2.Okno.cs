using ObvaRo;

/// <summary>The comparison panel's controls: the two sides' texts in pairs, the e-desk addresses and RČ/IČO, the choices.</summary>
public partial class InfoPanel2
{
    /// <summary>
    /// Control IDs run 101 to 126 without gaps, and each group box is created just before the edit
    /// or text controls it frames. Groups 5 to 8 get empty captions here.
    /// </summary>
    public InfoPanel2(object oOwner, __Usual uExtra = default) : base(oOwner)
    {
        Width = 760;
        Height = 720;
        oDCGroupBox1 = new VO.GroupBox(this, 101, "Evidencia poplatníkov");
        oDCMultiLineEdit1 = new VO.MultiLineEdit(this, 102);
        oDCGroupBox2 = new VO.GroupBox(this, 103, "Podanie");
        oDCMultiLineEdit2 = new VO.MultiLineEdit(this, 104);
        oDCGroupBox3 = new VO.GroupBox(this, 105, "Fakturačná adresa - evidencia");
        oDCMultiLineEdit3 = new VO.MultiLineEdit(this, 106);
        oDCGroupBox4 = new VO.GroupBox(this, 107, "Fakturačná adresa - podanie");
        oDCMultiLineEdit4 = new VO.MultiLineEdit(this, 108);
        oDCGroupBox5 = new VO.GroupBox(this, 109, "");
        oDCMultiLineEdit5 = new VO.MultiLineEdit(this, 110);
        oDCGroupBox6 = new VO.GroupBox(this, 111, "");
        oDCMultiLineEdit6 = new VO.MultiLineEdit(this, 112);
        oDCGroupBox7 = new VO.GroupBox(this, 113, "");
        oDCMultiLineEdit7 = new VO.MultiLineEdit(this, 114);
        oDCGroupBox8 = new VO.GroupBox(this, 115, "");
        oDCMultiLineEdit8 = new VO.MultiLineEdit(this, 116);
        oDCGroupBox9 = new VO.GroupBox(this, 117, "Elektronická schránka a RČ/IČO v evidencii");
        oDCtxtEdesk_Evidpopl = new VO.FixedText(this, 118);
        oDCtxtRC_Evidpopl = new VO.FixedText(this, 119);
        oDCGroupBox10 = new VO.GroupBox(this, 120, "Elektronická schránka a RČ/IČO odosielateľa");
        oDCtxtEdesk_podanie = new VO.FixedText(this, 121);
        oDCtxtRC_podanie = new VO.FixedText(this, 122);
        oCCbtnOK1 = new VO.PushButton(this, 123, "Variant 1", "btnOK1");
        oCCbtnOK2 = new VO.PushButton(this, 124, "Variant 2", "btnOK2");
        oCCbtnOK = new VO.PushButton(this, 125, "Pokračuj", "btnOK");
        oCCbtnNavrat = new VO.PushButton(this, 126, "Návrat", "btnNavrat");
        // PostInit runs only after every control exists, so it can reach all of them. The owner is
        // passed on wrapped as a __Usual.
        PostInit(new __Usual(oOwner), uExtra);
    }
}
