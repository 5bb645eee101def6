using System.Windows.Forms;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>The e-filings: the ÚPVS button's job, the window of the new and the taken-in filings.</summary>
        private ToolStripMenuItem UpvsMenu()
        {
            var oUpvs = new ToolStripMenuItem("ÚPVS");
            oUpvs.DropDownItems.Add("Podania", null, (s, e) => Z06_OPBK.Functions.NaplnUhradyOpbk());
            return oUpvs;
        }
    }
}
