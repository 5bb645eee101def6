using ObvaRo;

/// <summary>Asks for the payer number (rodcis) that a fee record is moved to; P_RODCIS stays NIL on cancel.</summary>
public class Dialog
{
    private readonly object oOwner;
    public __Usual P_RODCIS;
    public VO.Point Origin;

    public Dialog(object oOwner) { this.oOwner = oOwner; }

    public void Show()
    {
        var oVstup = new VO.InputBox(oOwner, "Zmena poplatníka", "Variabilný symbol nového poplatníka");
        if (oVstup.Show() == VO.TextBox.BOXREPLYOKAY && oVstup.Value.Length > 0) P_RODCIS = ObvaRo.RT.Functions.Val(oVstup.Value);
    }
}
