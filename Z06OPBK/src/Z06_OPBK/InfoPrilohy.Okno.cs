using ObvaRo;

namespace Z06_OPBK
{
    /// <summary>The attachment list's controls: the grid of auDataPrilohy and the button that opens the chosen one.</summary>
    public partial class InfoPrilohy
    {
        public InfoPrilohy(object oOwner, __Usual uExtra = default) : base(oOwner)
        {
            Width = 660;
            Height = 340;
            oDCbBrowser1 = new bTools.bBrowser.bBrowser(this, 101, null, new VO.Dimension(620, 220));
            showAttachmentButton = new VO.PushButton(this, 102, "Zobraz prílohu", "btnZobrazPrilohu");
            PostInit(new __Usual(oOwner), uExtra);
            ZadefinujbBrowser1();
        }
    }
}
