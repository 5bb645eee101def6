using ObvaRo;

namespace RalviLor
{
    public static partial class Functions
    {
        /// <summary>The new waste fee row nRodcis1 of the payer ZistiIdentUdaje found (the same row as the Obreren variant's); its tmst, or "".</summary>
        public static string InsOdpadyJalvizo(__Usual nRodcis1) => InsOdpadyObreren(nRodcis1);
    }
}
