// Replacement for the ObvaRo runtime's function classes (ObvaRo.RT, ObvaRo.Core, ObvaRo.VO,
// ObvaRo.XPP), its string extensions and VOWin32APILibrary's ShellExecute: only the functions the
// program calls, written from their callers.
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
        public static int Month(__Date d) => d.IsEmpty ? 0 : d.Value.Month;

        public static __Date Today() => new __Date(DateTime.Today);

        public static string DToC(__Date d) => d.IsEmpty ? new string(' ', DateFormat.Length) : d.Value.ToString(DateFormat, CultureInfo.InvariantCulture);

        /// <summary>CToD(): a date from text as DToC writes it (day, month, year); empty when not a date.</summary>
        public static __Date CToD(string s)
        {
            var n = System.Text.RegularExpressions.Regex.Matches(s ?? "", @"\d+").Cast<System.Text.RegularExpressions.Match>().Select(m => int.Parse(m.Value)).ToArray();
            try { return n.Length == 3 ? new __Date(n[2], n[1], n[0]) : default(__Date); } catch (ArgumentOutOfRangeException) { return default(__Date); }
        }

        /// <summary>Str(): a number as text, right-aligned in len places with dec decimals (ten places when no len); stars when it does not fit.</summary>
        public static string Str(__Usual u, __Usual len = default, __Usual dec = default)
        {
            object v = __Usual.ToObject(u);
            if (!len.IsNil)
            {
                int l = (int)len, dc = dec.IsNil ? 0 : (int)dec;
                string r = Math.Round(__Usual.ToDouble(v), dc, MidpointRounding.AwayFromZero).ToString("F" + dc, CultureInfo.InvariantCulture);
                return r.Length > l ? new string('*', l) : r.PadLeft(l);
            }
            string s = v is double d ? d.ToString("0.##########", CultureInfo.InvariantCulture)
                     : v is long n ? n.ToString(CultureInfo.InvariantCulture)
                     : v == null ? "" : u.ToString();
            return s.PadLeft(10);
        }

        public static string NTrim(__Usual u) => Str(u).Trim();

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

        public static __Usual Abs(__Usual u) => __Usual.ToObject(u) is long l ? Math.Abs(l) : (__Usual)Math.Abs((double)u);
        public static __Usual Round(__Usual u, int dec) => Math.Round((double)u, dec, MidpointRounding.AwayFromZero);
        public static __Usual Integer(__Usual u) => __Usual.ToObject(u) is long ? u : (__Usual)(long)Math.Truncate((double)u);

        public static bool Empty(object o)
        {
            switch (__Usual.Normalize(o))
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

        public static bool IsNil(object o) => __Usual.Normalize(o) == null;
        public static bool IsString(object o) => __Usual.Normalize(o) is string;
        public static string AsString(object o) => new __Usual(__Usual.Normalize(o)).ToString();
        public static __Symbol String2Symbol(string s) => new __Symbol(s);

        /// <summary>Len(): the length of a text or of an array.</summary>
        public static uint Len(object o) => (uint)(__Usual.Normalize(o) is __Array a ? a.Count : (AsString(o) ?? "").Length);

        /// <summary>SubStr(): len characters from the 1-based start (from the end when start is negative); all the rest when len is NIL.</summary>
        public static string SubStr(params __Usual[] a)
        {
            string c = a[0].IsNil ? "" : (string)a[0];
            __Usual start = a[1], len = a.Length > 2 ? a[2] : default;
            int st = (int)start;
            st = st < 0 ? Math.Max(0, c.Length + st) : Math.Max(0, st - 1);
            if (st >= c.Length) return "";
            return len.IsNil ? c.Substring(st) : c.Substring(st, Math.Max(0, Math.Min((int)len, c.Length - st)));
        }

        public static string StrTran(string c, string search, string replace = "") => string.IsNullOrEmpty(search) ? c ?? "" : (c ?? "").Replace(search, replace ?? "");

        /// <summary>The string "=": true when a starts with b.</summary>
        public static bool __StringEquals(string a, string b) => (a ?? "").StartsWith(b ?? "", StringComparison.Ordinal);

        /// <summary>The string "&lt;"/"&gt;": a compared with b over b's length when b is shorter.</summary>
        public static int __StringCompare(string a, string b)
        {
            a = a ?? ""; b = b ?? "";
            return Math.Sign(string.CompareOrdinal(b.Length < a.Length ? a.Substring(0, b.Length) : a, b));
        }

        public static uint ALen(__Array a) => (uint)(a?.Count ?? 0);
        public static __Usual AAdd(__Array a, __Usual u) { a.Add(u); return u; }

        /// <summary>AScan(): the 1-based place of the first element "=" u (a string starting with it); 0 when none.</summary>
        public static uint AScan(__Array a, __Usual u) => (uint)(a.FindIndex(x => __Usual.__InexactEquals(x, u)) + 1);
        public static uint AScanExact(__Array a, __Usual u) => (uint)(a.FindIndex(x => x == u) + 1);

        /// <summary>Evaluate(): the value of an expression of text literals, numbers and Global variables joined by +.</summary>
        public static __Usual Evaluate(string expr)
        {
            __Usual r = default;
            bool first = true;
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(expr ?? "", "\"[^\"]*\"|'[^']*'|\\[[^\\]]*\\]|[^+\\s\"'\\[]+"))
            {
                string t = m.Value;
                __Usual v = "\"'[".IndexOf(t[0]) >= 0 ? t.Substring(1, t.Length - 2)
                          : char.IsDigit(t[0]) ? Val(t)
                          : new __Usual(__Usual.Normalize(AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType("Global.Functions")).First(x => x != null)
                              .GetField(t, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null)));
                r = first ? v : r + v;
                first = false;
            }
            return r;
        }

        /// <summary>Calls a method of an object by name, in any case.</summary>
        public static __Usual Send(object o, string method, params object[] args) => Call(o, method, args);
        public static __Usual __InternalSend(object o, string method, params object[] args) => Call(o, method, args);

        /// <summary>An instance variable (field or property) by name, in any case; else the object's NoIVarGet or FIELDGET.</summary>
        public static __Usual IVarGet(object o, string name)
        {
            o = Target(o, name);
            var mi = Clen(o, name);
            if (mi == null) return Call(o, Has(o, "NoIVarGet") ? "NoIVarGet" : "FIELDGET", new object[] { name });
            return new __Usual(__Usual.Normalize(mi is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)mi).GetValue(o)));
        }

        public static __Usual IVarPut(object o, string name, object value)
        {
            o = Target(o, name);
            var mi = Clen(o, name);
            if (mi is FieldInfo f) f.SetValue(o, ToType(value, f.FieldType));
            else if (mi is PropertyInfo p) p.SetValue(o, ToType(value, p.PropertyType));
            else Call(o, "FIELDPUT", new[] { name, value });
            return new __Usual(__Usual.Normalize(value));
        }

        /// <summary>The field or property of that name; of a hidden one (new Owner), the most derived class's.</summary>
        private static MemberInfo Clen(object o, string name) =>
            o.GetType().GetMember(name, MemberTypes.Field | MemberTypes.Property, All).OrderByDescending(m => Hlbka(m.DeclaringType)).FirstOrDefault();

        private static int Hlbka(Type t) => t == null ? 0 : 1 + Hlbka(t.BaseType);

        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;

        private static object Target(object o, string name)
        {
            if (o is __Usual u) o = __Usual.ToObject(u);
            if (o is OleAutoObject a) o = a.Objekt;
            return o ?? throw new ArgumentNullException(nameof(o), name);
        }

        private static bool Has(object o, string method) => o.GetType().GetMethods(All).Any(x => string.Equals(x.Name, method, StringComparison.OrdinalIgnoreCase));

        private static __Usual Call(object o, string method, object[] args)
        {
            o = Target(o, method);
            if (args == null) args = new object[] { null };
            else if (args.Length == 1 && args[0] is __Usual[] ua) args = ua.Cast<object>().ToArray();
            var m = o.GetType().GetMethods(All)
                .Where(x => string.Equals(x.Name, method, StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => Math.Abs(x.GetParameters().Length - args.Length)).FirstOrDefault();
            if (m == null) throw new MissingMethodException(o.GetType().Name, method);
            var ps = m.GetParameters();
            object[] call = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i == ps.Length - 1 && ps[i].ParameterType == typeof(__Usual[]))
                {
                    call[i] = args.Skip(i).Select(x => new __Usual(__Usual.Normalize(x))).ToArray();
                    break;
                }
                call[i] = i < args.Length ? ToType(args[i], ps[i].ParameterType) : (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
            }
            object r = m.Invoke(m.IsStatic ? null : o, call);
            return new __Usual(__Usual.Normalize(r));
        }

        internal static object ToType(object a, Type t)
        {
            object v = __Usual.Normalize(a);
            if (t == typeof(__Usual)) return new __Usual(v);
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t == typeof(string)) return new __Usual(v).ToString();
            if (t == typeof(__Float)) return new __Float(__Usual.ToDouble(v));
            if (t == typeof(__Symbol)) return new __Symbol(v.ToString());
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
        public static string Left(string s, uint n) => (s ?? "").Substring(0, (int)Math.Min(n, (uint)(s ?? "").Length));
        public static string Right(string s, uint n) => (s ?? "").Substring((s ?? "").Length - (int)Math.Min(n, (uint)(s ?? "").Length));
        public static string SubStr3(string s, uint start, uint len) => ObvaRo.RT.Functions.SubStr(s, start, len);
        public static string Space(uint n) => new string(' ', (int)n);
        public static bool IsDigit(string s) => !string.IsNullOrEmpty(s) && char.IsDigit(s[0]);

        /// <summary>At(): the 1-based place of search in target; 0 when it is not there.</summary>
        public static uint At(string search, string target) => At3(search, target, 0);

        /// <summary>At3(): as At(), the first offset characters skipped.</summary>
        public static uint At3(string search, string target, uint offset)
        {
            if (string.IsNullOrEmpty(search) || target == null || offset > target.Length) return 0;
            return (uint)(target.IndexOf(search, (int)offset, StringComparison.Ordinal) + 1);
        }

        public static string Time() => DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        public static bool File(string path) => System.IO.File.Exists(Cesta(path));
        public static bool FErase(string path)
        {
            if (!System.IO.File.Exists(Cesta(path))) return false;
            System.IO.File.Delete(Cesta(path));
            return true;
        }

        /// <summary>
        /// A path as this file system names it: off Windows its backslashes become slashes, as
        /// MONO_IOMAP writes c:\x\y.txt, while Mono's File.Exists and File.Delete miss it so written.
        /// </summary>
        internal static string Cesta(string path) => System.IO.Path.DirectorySeparatorChar == '/' ? (path ?? "").Replace('\\', '/') : path;

        public static bool MemoWrit(string path, string text)
        {
            System.IO.File.WriteAllText(Cesta(path), text ?? "", System.Text.Encoding.Default);
            return true;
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

namespace VOWin32APILibrary
{
    public static class Functions
    {
        /// <summary>Opens a file with the program the system gives for it (PDF files with the PDF viewer's stand-in).</summary>
        public static IntPtr ShellExecute(object hwnd, ObvaRo.__Psz operation, ObvaRo.__Psz file, IntPtr parameters, IntPtr directory, int show)
        {
            if (file.ToString().EndsWith(".pdf", StringComparison.OrdinalIgnoreCase)) Hosts.PdfPrehliadac.Otvor(file.ToString());
            else System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file.ToString()) { UseShellExecute = true, Verb = operation.ToString() });
            return (IntPtr)33;
        }
    }
}
