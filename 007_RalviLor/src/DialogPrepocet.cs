using ObvaRo;
using VO;

/// <summary>
/// Asks how a bulk recalculation runs: eDialogprepocet is "Navrat" (it does not run), "Vsetky"
/// (every row is written) or "Zmenene" (only rows whose fee changes); a check (IbaKontrola) only asks
/// whether to run.
/// </summary>
public class DialogPrepocet
{
    private readonly object oOwner;
    private readonly string cFormat;
    private bool lIbaKontrola;
    public string eDialogprepocet = "Navrat";

    public DialogPrepocet(object oOwner, __Usual cFormat)
    {
        this.oOwner = oOwner is __Usual u ? __Usual.ToObject(u) : oOwner;
        this.cFormat = cFormat.ToString();
    }

    public void IbaKontrola() => lIbaKontrola = true;

    public void Show()
    {
        if (Otazka(lIbaKontrola ? "Kontrolovať výpočet bez zápisu?" : "Prepočítať a zapísať poplatky?") != TextBox.BOXREPLYYES) return;
        eDialogprepocet = !lIbaKontrola && Otazka("Zapísať všetky vety, aj nezmenené?") == TextBox.BOXREPLYYES ? "Vsetky" : "Zmenene";
    }

    private int Otazka(string cText) => new TextBox(oOwner, "Celkový prepočet " + cFormat, cText, TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show();
}
