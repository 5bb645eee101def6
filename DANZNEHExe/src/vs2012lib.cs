using System;
using System.Linq;

namespace vs2012lib
{
    /// <summary>The program's trace: a begin line, lines and an end line for each function that writes one.</summary>
    public static class Konzola
    {
        public static void WriteBeginningLine(string cFunkcia) => Zapis(cFunkcia, "začiatok");

        public static void WriteLine(string cFunkcia, string cText, object oDalsie = null) => Zapis(cFunkcia, cText);

        public static void WriteEndLine(string cFunkcia) => Zapis(cFunkcia, "koniec");

        private static void Zapis(string cFunkcia, string cText)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + cFunkcia + " " + cText);
        }
    }
}

namespace vs2012lib.Trimel
{
    public sealed class Trimel
    {
        public static readonly Trimel Instance = new Trimel();

        /// <summary>
        /// A birth number (rodné číslo) is valid when it is YYMMDD and three or four digits, with or
        /// without a slash: a real date (women add 50 to the month, and 20 is added when a day's
        /// numbers ran out), nine digits only before 1954, and ten digits divisible by 11 (or
        /// leaving 10 with a last digit 0).
        /// </summary>
        public bool JePlatneRodneCislo(string cRC)
        {
            string rc = (cRC ?? "").Trim().Replace("/", "");
            if ((rc.Length != 9 && rc.Length != 10) || !rc.All(char.IsDigit)) return false;
            int rr = int.Parse(rc.Substring(0, 2)), mm = int.Parse(rc.Substring(2, 2)), dd = int.Parse(rc.Substring(4, 2));
            int rok = rc.Length == 9 ? (rr < 54 ? 1900 + rr : 0) : (rr < 54 ? 2000 + rr : 1900 + rr);
            if (rok == 0) return false;
            if (mm > 50) mm -= 50;
            if (mm > 20) mm -= 20;
            if (mm < 1 || mm > 12 || dd < 1 || dd > DateTime.DaysInMonth(rok, mm)) return false;
            if (rc.Length == 9) return true;
            long cislo = long.Parse(rc);
            return cislo % 11 == 0 || (long.Parse(rc.Substring(0, 9)) % 11 == 10 && rc[9] == '0');
        }
    }
}
