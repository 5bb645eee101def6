using ObvaRo;

/// <summary>Shows the sum of a column.</summary>
public class SumaDlg
{
    private readonly object oOwner;
    private string cSuma = "";

    /// <summary>
    /// A __Usual owner is unwrapped, so TextBox receives the window object itself.
    /// </summary>
    public SumaDlg(object oOwner) { this.oOwner = oOwner is __Usual u ? __Usual.ToObject(u) : oOwner; }

    /// <summary>
    /// Width 15 with 2 decimals, then trimmed, so 1234.5 shows as "1234.50".
    /// </summary>
    public void SetText(__Usual nSuma) => cSuma = ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(nSuma, 15, 2));

    public void Show() => new VO.TextBox(oOwner, "Suma", cSuma).Show();
}
