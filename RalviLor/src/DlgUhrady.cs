using ObvaRo;
using VO;

/// <summary>The payments dialog: the payments (G_DBUHRADY) of a payer's fee record in a grid.</summary>
public class DlgUhrady : DataWindow
{
    public DlgUhrady(params __Usual[] x) : base(x.Length > 0 ? __Usual.ToObject(x[0]) : null)
    {
        Caption = "Úhrady";
    }

    public __Usual NaplnView(__Usual nRodcis, __Usual nRodcis1)
    {
        // Both keys go in as parameters after a cast to long, so a non-numeric value fails the
        // cast. Rows come in id order.
        var oServer = new SQLSelect("select datprev,suma,kspopl from " + Global.Functions.G_DBUHRADY + " where rodcis=@p0 and rodcis1=@p1 order by id",
            Global.Functions.oSpojenie1, (long)nRodcis, (long)nRodcis1);
        oServer.Execute();
        Use(oServer);
        ViewAs(FormSymbols._browseview);
        Caption = "Úhrady " + ObvaRo.Core.Functions.AllTrim(nRodcis) + "/" + ObvaRo.Core.Functions.AllTrim(nRodcis1);
        return true;
    }
}
