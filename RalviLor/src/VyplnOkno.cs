using ObvaRo;
using VO;
using static Global.Functions;

/// <summary>
/// Asks what Vyplň fills a field with (PodmVypln; VyplnBUTTON stays "END" on cancel): an expression, or
/// Euro with its rounding (E_Zaokruhlenie: M mathematical, D down, H up) and decimals (E_PocetMiest).
/// </summary>
public class VyplnOkno
{
    private readonly object oOwner;
    private string cPole = "";
    public __Usual E_Zaokruhlenie = "M", E_PocetMiest = 2;

    public VyplnOkno(object oOwner) { this.oOwner = oOwner; }

    public void SetText(string cText) => cPole = cText;

    public void Show()
    {
        var oVyraz = new InputBox(oOwner, "Vyplň " + cPole, "Výraz, &premenná, (text) alebo Euro");
        if (oVyraz.Show() != TextBox.BOXREPLYOKAY) return;
        if (oVyraz.Value == "Euro")
        {
            var oZaokr = new InputBox(oOwner, "Euro", "Zaokrúhlenie M/D/H");
            var oMiest = new InputBox(oOwner, "Euro", "Počet desatinných miest (2-4)");
            if (oZaokr.Show() != TextBox.BOXREPLYOKAY || oMiest.Show() != TextBox.BOXREPLYOKAY) return;
            E_Zaokruhlenie = oZaokr.Value.ToUpperInvariant();
            E_PocetMiest = ObvaRo.RT.Functions.Val(oMiest.Value);
        }
        PodmVypln = oVyraz.Value;
        VyplnBUTTON = "OK";
    }
}
