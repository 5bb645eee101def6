/*
 * Three functions take Clipper-style arguments: two return fixed text, and one reads table ciszml
 * through the global connection and fills the global array G_NAZKU with each row's popis value,
 * sorted by popis.
 */
using ObvaRo;
using ObvaRo.Internal;

namespace RalviLor
{
    public static partial class Functions
    {
        [ClipperCallingConvention(new string[] { })]
        public static __Usual _KontrolaVerzie(params __Usual[] args)
        {
            __Usual an = ">>>verzia";
            return "Northfield,Eastbrook,Westvale,Southmoor,Hillside,Lakeview,Newtown";
        }

        [ClipperCallingConvention(new string[] { })]
        public static __Usual NaplnInfo(params __Usual[] args)
        {
            string an = "";
            an = "Northfield" + "------------------------------------------------\n";
            return an;
        }

        [ClipperCallingConvention(new string[] { })]
        public static __Usual LoadContractTypes(params __Usual[] args)
        {
            VO.SQLSelect an = new VO.SQLSelect("select * from ciszml order by popis", new __Usual(Global.Functions.oSpojenie1));
            an.Execute();
            // When ShowSelError_xide returns false, G_NAZKU keeps its earlier contents.
            bool failed = !(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual((object)an));
            if (!failed)
            {
                // A fresh array means repeated calls don't append to older results; an empty table
                // leaves it empty.
                Global.Functions.G_NAZKU = new __Array(new __Usual[0]);
                while (!(bool)an.EoF)
                {
                    ObvaRo.RT.Functions.AAdd(Global.Functions.G_NAZKU, an.FIELDGET(FormSymbols._popis));
                    an.Skip();
                }
                an.Close();
            }
            // Callers get the default __Usual, so the loaded values are reachable only through
            // G_NAZKU.
            return default(__Usual);
        }
    }
}
