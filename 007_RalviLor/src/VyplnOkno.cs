using ObvaRo;
using static Global.Functions;

/// <summary>
/// Asks for what a column is filled with (PodmVypln; VyplnBUTTON "OK", or "END" on cancel); for "Euro" also the
/// rounding (E_Zaokruhlenie M round, D down, H up) and the decimals (E_PocetMiest), typed as e.g. "M2".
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
        var oVstup = new VO.InputBox(oOwner, "Vyplň " + cPole, "Výraz (Euro: prepočet na euro)");
        if (oVstup.Show() != VO.TextBox.BOXREPLYOKAY) return;
        PodmVypln = oVstup.Value;
        if (PodmVypln == "Euro")
        {
            var oZaokr = new VO.InputBox(oOwner, "Euro " + cPole, "Zaokrúhlenie (M, D, H) a počet miest (2-4), napr. M2");
            if (oZaokr.Show() != VO.TextBox.BOXREPLYOKAY || oZaokr.Value.Length < 2) return;
            E_Zaokruhlenie = oZaokr.Value.Substring(0, 1).ToUpperInvariant();
            E_PocetMiest = (int)ObvaRo.RT.Functions.Val(oZaokr.Value.Substring(1));
        }
        VyplnBUTTON = "OK";
    }
}
