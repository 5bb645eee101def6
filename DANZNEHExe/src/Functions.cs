/*
 * Logs the current and work directories, then builds and starts an XApp, wrapping the whole run
 * between begin and end console markers.
 */
using System;

namespace DANZNEH.Exe
{
	public static partial class Functions
	{
		[STAThread]
		static public int Start()
        {

            vs2012lib.Konzola.WriteBeginningLine("DaP.Start()");

            try
            {
                vs2012lib.Konzola.WriteLine("DaP.Start()", "CurDir() " + ObvaRo.Core.Functions.CurDir());
                vs2012lib.Konzola.WriteLine("DaP.Start()", "WorkDir() " + ObvaRo.Core.Functions.WorkDir());
                XApp oApp = new XApp();
                oApp.Start();
            }
            catch (Exception vl)
            {
                // Failures are logged and shown in a dialog, not rethrown, so the end marker is
                // still written and Start returns 0 either way.
                vs2012lib.Konzola.WriteLine("DaP.Start()", vl.Message, null);
                ObvaRo.VO.Functions.ErrorDialog(vl);
            }
            vs2012lib.Konzola.WriteEndLine("DaP.Start()");
            return 0;
        }
    }
}
