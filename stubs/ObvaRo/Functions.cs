// Replacement for the ObvaRo runtime's function classes (ObvaRo.RT, ObvaRo.Core, ObvaRo.VO,
// ObvaRo.XPP) and its string extensions: only the functions the program calls, written from their
// callers.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ObvaRo
{
    /// <summary>The runtime's functions in method form (x.AllTrim() is AllTrim(x)).</summary>
    public static class UsualExtensions
    {
        public static __Usual Val(this string s) => ObvaRo.RT.Functions.Val(s);
        public static uint Len(this string s) => (uint)(s ?? "").Length;
        public static string Lower(this string s) => ObvaRo.Core.Functions.Lower(s);
        public static uint At(this string search, string target) => ObvaRo.Core.Functions.At(search, target);
        public static string Str(this int n) => ObvaRo.RT.Functions.Str(n);
        public static string Str(this __Usual u) => ObvaRo.RT.Functions.Str(u);
        public static string AllTrim(this string s) => ObvaRo.Core.Functions.AllTrim(s);
        public static string AllTrim(this __Usual u) => ObvaRo.Core.Functions.AllTrim(u);
        public static bool Empty(this string s) => ObvaRo.RT.Functions.Empty(s);
    }
}

namespace ObvaRo.RT
{
    public static class Functions
    {
        internal static string DateFormat = "dd.MM.yyyy";

        public static int Year(__Date d) => d.IsEmpty ? 0 : d.Value.Year;

        public static __Date Today() => new __Date(DateTime.Today);

        public static string DToC(__Date d) => d.IsEmpty ? new string(' ', DateFormat.Length) : d.Value.ToString(DateFormat, CultureInfo.InvariantCulture);

        /// <summary>Str(): a number as text, right-aligned in ten places.</summary>
        public static string Str(__Usual u)
        {
            object v = __Usual.ToObject(u);
            string s = v is double d ? d.ToString("0.##########", CultureInfo.InvariantCulture)
                     : v is long l ? l.ToString(CultureInfo.InvariantCulture)
                     : v == null ? "" : u.ToString();
            return s.PadLeft(10);
        }

        /// <summary>Val(): the number at the start of a text; 0 when there is none.</summary>
        public static __Usual Val(string s)
        {
            s = (s ?? "").Trim();
            int i = 0;
            if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
            while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.' || s[i] == ',')) i++;
            string n = s.Substring(0, i).Replace(',', '.');
            if (long.TryParse(n, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l)) return l;
            if (double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
            return 0;
        }

        public static bool Empty(__Usual u)
        {
            switch (__Usual.ToObject(u))
            {
                case null: return true;
                case string s: return s.Trim().Length == 0;
                case bool b: return !b;
                case long l: return l == 0;
                case double d: return d == 0;
                case __Date dt: return dt.IsEmpty;
                case __Array a: return a.Count == 0;
                default: return false;
            }
        }

        /// <summary>The string "=": true when a starts with b.</summary>
        public static bool __StringEquals(string a, string b) => (a ?? "").StartsWith(b ?? "", StringComparison.Ordinal);

        /// <summary>Calls a method of an object by name, in any case.</summary>
        public static __Usual Send(object o, string method, params __Usual[] args)
        {
            if (o is __Usual u) o = __Usual.ToObject(u);
            if (o == null) throw new ArgumentNullException(nameof(o), "Send " + method);
            var m = o.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Where(x => string.Equals(x.Name, method, StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => Math.Abs(x.GetParameters().Length - args.Length)).FirstOrDefault();
            if (m == null) throw new MissingMethodException(o.GetType().Name, method);
            var ps = m.GetParameters();
            object[] call = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i == ps.Length - 1 && ps[i].ParameterType == typeof(__Usual[]))
                {
                    call[i] = args.Skip(i).ToArray();
                    break;
                }
                call[i] = i < args.Length ? ToType(args[i], ps[i].ParameterType) : (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
            }
            object r = m.Invoke(m.IsStatic ? null : o, call);
            return new __Usual(__Usual.Normalize(r));
        }

        internal static object ToType(__Usual a, Type t)
        {
            if (t == typeof(__Usual)) return a;
            object v = __Usual.ToObject(a);
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t == typeof(string)) return a.ToString();
            if (t == typeof(__Float)) return (__Float)a;
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }
    }
}

namespace ObvaRo.Core
{
    public static class Functions
    {
        public static string AllTrim(string s) => (s ?? "").Trim();
        public static string AllTrim(__Usual u) => __Usual.ToObject(u) == null ? "" : u.ToString().Trim();
        public static string Lower(string s) => (s ?? "").ToLowerInvariant();
        public static string Upper(string s) => (s ?? "").ToUpperInvariant();

        /// <summary>At(): the 1-based place of search in target; 0 when it is not there.</summary>
        public static uint At(string search, string target)
        {
            if (string.IsNullOrEmpty(search) || target == null) return 0;
            return (uint)(target.IndexOf(search, StringComparison.Ordinal) + 1);
        }

        public static string CurDir() => Directory.GetCurrentDirectory();
        public static string WorkDir() => AppDomain.CurrentDomain.BaseDirectory;
    }
}

namespace ObvaRo.VO
{
    public static class Functions
    {
        /// <summary>Shows the error that stopped the program.</summary>
        public static void ErrorDialog(Exception e) => new global::VO.ErrorBox(null, e.Message).Show();
    }
}

namespace ObvaRo.XPP
{
    public static class Functions
    {
        /// <summary>Init procedure: the runtime's date format, the one the program shows.</summary>
        public static void i() => ObvaRo.RT.Functions.DateFormat = "dd.MM.yyyy";

        /// <summary>Init procedure: numbers and dates read and written the same on every machine.</summary>
        public static void j() => System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
    }
}
