namespace Obrazovky1024
{
    /// <summary>The busy window ("Čakaj") shown while the e-filings are read.</summary>
    public class HodinyOkno : InfOznam
    {
        public HodinyOkno(object oOwner) : base(oOwner) { }

        public void Info(string cNadpis, string cText) => info(cNadpis, cText);
    }
}
