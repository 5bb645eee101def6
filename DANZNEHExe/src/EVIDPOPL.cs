using ObvaRo;
using VO;
using static Global.Functions;

namespace EVIDPOPL
{
    /// <summary>The taxpayer register (evidpopl) and its link to the residents register (evidobyv).</summary>
    public static class Functions
    {
        /// <summary>The fields of evidpopl, as symbols for FIELDGET.</summary>
        public static class aef
        {
            public static readonly __Symbol _rc = new __Symbol("rc");
            public static readonly __Symbol _rodcis = new __Symbol("rodcis");
            public static readonly __Symbol _priezvisko = new __Symbol("priezvisko");
            public static readonly __Symbol _meno = new __Symbol("meno");
            public static readonly __Symbol _titul = new __Symbol("titul");
            public static readonly __Symbol _ulica = new __Symbol("ulica");
        }

        /// <summary>The date of death that the residents register holds for a birth number; "" when it holds none.</summary>
        static public string EO_VratDatumUmrtia(string cRC)
        {
            var oSel = new SQLSelect("select datumumrtia from " + G_EVIDOBYV + ".dbo.evidobyv where rodcis=@p0 and datumumrtia is not null", oSpojenie1, cRC);
            if (!oSel.Execute() || oSel.EoF) return "";
            string cDatum = ((__Date)oSel.FIELDGET(1)).ToString();
            oSel.Close();
            return cDatum;
        }
    }
}
