using ObvaRo;
using VO;
using static Global.Functions;

/// <summary>
/// Asks for the value that fills a column (PodmVypln; VyplnBUTTON becomes "OK", it stays as set on a
/// cancel). For "Euro" it also asks the rounding (E_Zaokruhlenie M round, D down, H up) and the
/// number of decimals (E_PocetMiest, 2 to 4).
/// </summary>
public class VyplnOkno
{
    private readonly object oOwner;
    private string cPole = "";
    public string E_Zaokruhlenie = "M";
    public int E_PocetMiest = 2;

    public VyplnOkno(object oOwner) { this.oOwner = oOwner is __Usual u ? __Usual.ToObject(u) : oOwner; }

    public void SetText(string cText) => cPole = cText;

    public void Show()
    {
        string cVyraz = Vstup("Hodnota, (text), &výraz alebo Euro:");
        if (cVyraz == null) return;
        if (cVyraz == "Euro")
        {
            string cZaokr = Vstup("Zaokrúhlenie (M matematicky, D nadol, H nahor):")?.ToUpperInvariant(), cMiest = cZaokr == null ? null : Vstup("Počet desatinných miest (2 až 4):");
            if (cMiest == null || cZaokr.Length != 1 || "MDH".IndexOf(cZaokr) < 0 || !int.TryParse(cMiest, out int nMiest) || nMiest < 2 || nMiest > 4) return;
            E_Zaokruhlenie = cZaokr;
            E_PocetMiest = nMiest;
        }
        PodmVypln = cVyraz;
        VyplnBUTTON = "OK";
    }

    private string Vstup(string cText)
    {
        var oBox = new InputBox(oOwner, "Vyplň " + cPole, cText);
        return oBox.Show() == TextBox.BOXREPLYOKAY ? oBox.Value : null;
    }
}
