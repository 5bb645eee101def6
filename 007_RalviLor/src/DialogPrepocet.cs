using ObvaRo;

/// <summary>
/// Asks how a fee table's recalculation runs: eDialogprepocet "Navrat" (cancel), "Vsetky" (every row saved) or
/// "Rozdiel" (only the rows whose tax changes); a check only (IbaKontrola) asks only whether to start.
/// </summary>
public class DialogPrepocet
{
    private readonly object oOwner;
    private readonly string cNadpis;
    private bool lIbaKontrola;
    public string eDialogprepocet = "Navrat";

    public DialogPrepocet(object oOwner, __Usual cFormat)
    {
        this.oOwner = oOwner;
        cNadpis = cFormat + " - celkový prepočet";
    }

    public void IbaKontrola() => lIbaKontrola = true;

    public void Show()
    {
        if (Otazka(lIbaKontrola ? "Kontrola dane bez zápisu. Pokračovať ?" : "Prepočítať daň vybraných viet ?") != VO.TextBox.BOXREPLYYES) return;
        eDialogprepocet = !lIbaKontrola && Otazka("Zapísať všetky vety ? (Nie: iba vety so zmenenou daňou)") == VO.TextBox.BOXREPLYYES ? "Vsetky" : "Rozdiel";
    }

    private int Otazka(string cText) => new VO.TextBox(oOwner, cNadpis, cText, VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK).Show();
}
