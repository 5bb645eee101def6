using ObvaRo;
using VO;

/// <summary>
/// Asks how a bulk recalculation of a table's selection runs: eDialogprepocet is "Navrat" (not at all),
/// "Vsetky" (every row, also those whose amount stays) or "Zmenene" (the rows whose amount changes).
/// </summary>
public class DialogPrepocet
{
    private readonly object oOwner;
    private readonly string cNadpis;
    private bool lIbaKontrola;
    public string eDialogprepocet = "Navrat";

    public DialogPrepocet(object oOwner, __Usual cTabulka)
    {
        this.oOwner = oOwner;
        cNadpis = cTabulka + " - celkový prepočet";
    }

    /// <summary>The run only checks: nothing is written.</summary>
    public void IbaKontrola() => lIbaKontrola = true;

    public void Show()
    {
        if (new TextBox(oOwner, cNadpis, lIbaKontrola ? "Skontrolovať daň vo výbere (bez zápisu)?" : "Prepočítať daň vo výbere?",
            TextBox.BUTTONYESNO | TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES) return;
        eDialogprepocet = new TextBox(oOwner, cNadpis, lIbaKontrola ? "Vypísať všetky vety, aj bez rozdielu?" : "Zapísať všetky vety, aj bez zmeny dane?",
            TextBox.BUTTONYESNO | TextBox.BOXICONQUESTIONMARK).Show() == TextBox.BOXREPLYYES ? "Vsetky" : "Zmenene";
    }
}
