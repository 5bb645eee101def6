// Replacement for the runtime's OleAutoObject: an automation server made by its ProgId. No COM here:
// the server is the program's own class of that full name; Send and IVarGet reach it.
using System;
using System.Linq;

namespace ObvaRo
{
    public class OleAutoObject
    {
        public readonly object Objekt;

        public OleAutoObject(string cProgId)
        {
            Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(cProgId, false, true)).FirstOrDefault(x => x != null)
                ?? throw new ArgumentException("Neznámy ProgId " + cProgId);
            Objekt = Activator.CreateInstance(t);
        }
    }
}
