using System.Text;
using ObvaRo;
using static Global.Functions;

/// <summary>The payments dialog: the payments (table G_DBUHRADY) of a fee record's payer, one a line.</summary>
public class DlgUhrady : InfoPanel
{
    public DlgUhrady(params __Usual[] x) : base(__Usual.ToObject(x[0])) { }

    public void NaplnView(__Usual nRodcis, __Usual nRodcis1)
    {
        var oSel = new VO.SQLSelect("select * from " + G_DBUHRADY + " where rodcis=@p0", oSpojenie1, (double)nRodcis);
        oSel.Execute();
        UtilityFunctions.Functions.ShowSelError_xide(true, false, oSel);
        var oText = new StringBuilder();
        for (int n = 1; n <= oSel.FCOUNT; n++) oText.Append(oSel.FieldName(n)).Append('\t');
        for (; !oSel.EoF; oSel.Skip())
        {
            oText.AppendLine();
            for (int n = 1; n <= oSel.FCOUNT; n++) oText.Append(oSel.FIELDGET(n).ToString()).Append('\t');
        }
        Napln("Úhrady " + nRodcis + "/" + nRodcis1, oText.ToString());
    }
}
