// Plain stand-in for the Word interop types that two Global fields are declared with (G_oApp,
// G_oDocs). Word itself is a host program and is not rebuilt; nothing here does any work.
namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
    }

    public interface Documents
    {
    }
}
