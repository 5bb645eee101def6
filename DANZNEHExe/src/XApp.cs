using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObvaRo;
using OknaPriStarte;
using static Global.Functions;

namespace DANZNEH.Exe
{
    /// <summary>
    /// The application: reads the settings file into the globals, connects oSpojenie1, opens the
    /// shell window and runs until it is closed.
    /// </summary>
    public class XApp : VO.App
    {
        /// <summary>The settings file: "key = value" lines, keys named as the globals they set, and Spojenie.</summary>
        public static string SettingsFile = Path.Combine(ObvaRo.Core.Functions.WorkDir(), "DANZNEH.ini");

        public override void Start()
        {
            // Read first: it sets the globals and returns the connection string used below. An
            // unknown key throws here, before any connection or window exists.
            string cSpojenie = NacitajNastavenia(SettingsFile);
            GToDay = ObvaRo.RT.Functions.Today();
            oSpojenie1 = new VO.SQLConnection(cSpojenie);
            var oShell = new ShellOkno(this);
            oShellOkno = oShell;
            oInfoOkno = new InfOznam(oShell);
            oHodinyOkno = new InfOznam(oShell);
            oEvidOkno = oShell;
            GOLEAutoObjectFenrevia = new Hosts.TaskProgressWindow();
            // Returns when the shell window closes; only then is the connection dropped.
            Exec(oShell);
            ((VO.SQLConnection)oSpojenie1).Disconnect();
        }

        /// <summary>Sets each global that the file names; returns the connection string (key Spojenie).</summary>
        private static string NacitajNastavenia(string cSubor)
        {
            string cSpojenie = "";
            foreach (string cRiadok in File.ReadAllLines(cSubor))
            {
                int n = cRiadok.IndexOf('=');
                // Lines starting with ";" are comments. A line with no "=", or with "=" as its
                // first character, has no key and is skipped.
                if (cRiadok.TrimStart().StartsWith(";") || n < 1) continue;
                // Only the first "=" splits, so "a = b=c" sets a to "b=c". A repeated key is set
                // again, so the last line wins.
                string cKluc = cRiadok.Substring(0, n).Trim(), cHodnota = cRiadok.Substring(n + 1).Trim();
                if (cKluc.Equals("Spojenie", StringComparison.OrdinalIgnoreCase)) { cSpojenie = cHodnota; continue; }
                // Keys match the public static fields of Global.Functions, ignoring case.
                FieldInfo f = typeof(Global.Functions).GetField(cKluc, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                if (f == null) throw new Exception("Neznámy parameter " + cKluc + " v " + cSubor);
                f.SetValue(null, Hodnota(f.FieldType, cHodnota));
            }
            return cSpojenie;
        }

        private static object Hodnota(Type t, string c)
        {
            // True only for .T., TRUE, 1 or ANO in any case. Any other text gives false without an
            // error.
            if (t == typeof(bool)) return new[] { ".T.", "TRUE", "1", "ANO" }.Contains(c.ToUpperInvariant());
            if (t == typeof(int)) return int.Parse(c, CultureInfo.InvariantCulture);
            if (t == typeof(uint)) return uint.Parse(c, CultureInfo.InvariantCulture);
            if (t == typeof(__Float)) return (__Float)double.Parse(c, CultureInfo.InvariantCulture);
            // Dates must be exactly dd.MM.yyyy; anything else throws and stops the start.
            if (t == typeof(__Date)) return new __Date(DateTime.ParseExact(c, "dd.MM.yyyy", CultureInfo.InvariantCulture));
            // "a, b" gives two elements; an empty value gives one empty element.
            if (t == typeof(__Array)) return new __Array(c.Split(',').Select(x => (__Usual)x.Trim()));
            if (t == typeof(__Usual)) return (__Usual)c;
            return c;
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Module1.RunInitProcs();
            Functions.Start();
        }
    }
}
