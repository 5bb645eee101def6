using ObvaRo;
using static Global.Functions;

/// <summary>The waste types' coefficients (koef) of the year, standing on the type given (the fourth argument).</summary>
public class CisKoefPnl : VO.DataWindow
{
    public CisKoefPnl(params __Usual[] x) : base(x[0])
    {
        Caption = "[Koeficienty " + G_ROK + "]";
        var oServer = new VO.SQLSelect("select * from koef where rok=@p0 order by popis", oSpojenie1, G_ROK);
        oServer.Execute();
        Use(oServer);
        ViewAs(FormSymbols._browseview);
        for (int n = 1; n <= oServer.RECCOUNT; n++)
            if (oServer.Goto(n) && oServer.FIELDGET("popis").ToString().Trim() == x[3].ToString().Trim()) return;
        oServer.GoTop();
    }

    public void EnableSystemMenu(bool lAno) => ControlBox = lAno;

    public void EnableMinBox(bool lAno) => MinimizeBox = lAno;
}
