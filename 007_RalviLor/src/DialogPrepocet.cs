using ObvaRo;
using VO;

/// <summary>Asks how a recalculation of the selection runs: eDialogprepocet "Vsetky" (all rows), "Zmenene" (rows whose fee changes) or "Navrat" (cancel).</summary>
public class DialogPrepocet
{
    private readonly object oOwner;
    private string cNadpis;
    public string eDialogprepocet = "Navrat";

    public DialogPrepocet(object oOwner, __Usual cTabulka)
    {
        this.oOwner = oOwner;
        cNadpis = "Prepočet " + cTabulka;
    }

    /// <summary>Only a check: nothing is written.</summary>
    public void IbaKontrola() => cNadpis = "Kontrola - " + cNadpis;

    public void Show()
    {
        var oVstup = new InputBox(oOwner, cNadpis, "V = všetky vety, Z = iba vety so zmenenou daňou");
        if (oVstup.Show() == TextBox.BOXREPLYOKAY) eDialogprepocet = oVstup.Value.ToUpperInvariant().StartsWith("V") ? "Vsetky" : "Zmenene";
    }
}
