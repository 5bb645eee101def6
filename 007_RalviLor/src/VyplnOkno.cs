using ObvaRo;
using VO;
using static Global.Functions;

/// <summary>
/// Asks the expression a column is filled with (PodmVypln; "Euro" converts crowns to euro and asks the rounding M/D/H and
/// the places); VyplnBUTTON is "OK", or "END" when the user cancels.
/// </summary>
public class VyplnOkno
{
    private readonly object oOwner;
    private string cPole = "";
    public string E_Zaokruhlenie = "M";
    public int E_PocetMiest = 2;

    public VyplnOkno(object oOwner) { this.oOwner = oOwner; }

    public void SetText(__Usual cText) => cPole = cText.ToString();

    public void Show()
    {
        VyplnBUTTON = "END";
        var oVstup = new InputBox(oOwner, "Vyplň " + cPole, "Výraz (Euro = prepočet na eurá)");
        if (oVstup.Show() != TextBox.BOXREPLYOKAY || oVstup.Value.Length == 0) return;
        PodmVypln = oVstup.Value;
        if (PodmVypln == "Euro")
        {
            var oZaokr = new InputBox(oOwner, "Euro", "Zaokrúhlenie: M matematicky, D nadol, H nahor");
            var oMiesta = new InputBox(oOwner, "Euro", "Počet desatinných miest");
            if (oZaokr.Show() != TextBox.BOXREPLYOKAY || oMiesta.Show() != TextBox.BOXREPLYOKAY) return;
            E_Zaokruhlenie = oZaokr.Value.ToUpperInvariant();
            E_PocetMiest = ObvaRo.RT.Functions.Val(oMiesta.Value);
        }
        VyplnBUTTON = "OK";
    }
}
