using ObvaRo;

/// <summary>The coefficients (KOEF) of the year for a waste type, shown in a panel.</summary>
public class CisKoefPnl : InfoPanel
{
    public CisKoefPnl(params __Usual[] x) : base(x[0])
    {
        string cTyp = ObvaRo.Core.Functions.AllTrim(x[3]), cText = "";
        var oSel = new VO.SQLSelect("select * from koef where rok=@p0 and popis=@p1", Global.Functions.oSpojenie1, Global.Functions.G_ROK, cTyp);
        oSel.Execute();
        for (; !oSel.EoF; oSel.Skip(), cText += "\r\n")
            for (int i = 1; i <= oSel.FCOUNT; i++) cText += oSel.FieldName(i) + ": " + ObvaRo.Core.Functions.AllTrim(oSel.FIELDGET(i)) + "   ";
        Napln("KOEF " + cTyp, cText.Length > 0 ? cText : "Nenašiel sa v KOEF");
    }

    public void EnableSystemMenu(bool lAno) => ControlBox = lAno;
    public void EnableMinBox(bool lAno) => MinimizeBox = lAno;
}
