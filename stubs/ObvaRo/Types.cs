// Replacement for the ObvaRo runtime's value types (__Usual, __Float, __Date, __Symbol, __Array, __Psz,
// IIndexer), its compiler-support attributes and helpers (ObvaRo.Internal) and the namespaces the
// program's using lines name, which no registry serves: only what the program uses, written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObvaRo
{
    /// <summary>A value of any runtime type; default is NIL.</summary>
    public struct __Usual : IIndexer
    {
        private readonly object _v;

        public __Usual(object o) { _v = o is __Usual u ? u._v : o; }
        /// <summary>A value passed by reference: here the value itself.</summary>
        public __Usual(object o, bool byRef) : this(o) { }

        public static readonly __Usual _NIL = default(__Usual);

        public bool IsNil => _v == null;
        public bool IsString => _v is string;

        public static object ToObject(__Usual u) => u._v;
        /// <summary>The conversion from any object: ObvaRo.targets makes it the implicit operator in Stubs.dll.</summary>
        public static __Usual op_Implicit(object o) => new __Usual(Normalize(o));
        /// <summary>The same conversion called by name.</summary>
        public static __Usual op_Implicit(object o, bool byRef = false) => new __Usual(Normalize(o));

        /// <summary>An element of the array this value holds.</summary>
        public __Usual this[int i] { get => ((__Array)_v)[i]; set => ((__Array)_v)[i] = value; }

        internal static object Normalize(object o)
        {
            switch (o)
            {
                case null: return null;
                case DBNull _: return null;
                case __Usual u: return u._v;
                case int i: return (long)i;
                case uint ui: return (long)ui;
                case short s: return (long)s;
                case byte b: return (long)b;
                case decimal d: return (double)d;
                case float f: return (double)f;
                case __Float fl: return fl.Value;
                case DateTime dt: return new __Date(dt);
                default: return o;
            }
        }

        public static implicit operator __Usual(string s) => new __Usual(s);
        public static implicit operator __Usual(bool b) => new __Usual(b);
        public static implicit operator __Usual(int i) => new __Usual((long)i);
        public static implicit operator __Usual(uint i) => new __Usual((long)i);
        public static implicit operator __Usual(long i) => new __Usual(i);
        public static implicit operator __Usual(double d) => new __Usual(d);
        public static implicit operator __Usual(__Float f) => new __Usual(f.Value);
        public static implicit operator __Usual(__Date d) => new __Usual(d);
        public static implicit operator __Usual(__Symbol s) => new __Usual(s);
        public static implicit operator __Usual(__Array a) => new __Usual(a);

        public static implicit operator string(__Usual u) => u._v == null ? null : u._v is string s ? s : u.ToString();
        public static explicit operator bool(__Usual u) => u._v is bool b ? b : u._v != null && !(u._v is string) && Convert.ToDouble(Normalize(u._v), CultureInfo.InvariantCulture) != 0;
        public static explicit operator double(__Usual u) => ToDouble(u._v);
        public static implicit operator int(__Usual u) => (int)Math.Round(ToDouble(u._v));
        public static explicit operator long(__Usual u) => (long)Math.Round(ToDouble(u._v));
        public static explicit operator __Float(__Usual u) => new __Float(ToDouble(u._v));
        public static explicit operator __Date(__Usual u) => u._v is __Date d ? d : default(__Date);
        public static explicit operator __Array(__Usual u) => u._v as __Array;

        internal static double ToDouble(object o)
        {
            o = Normalize(o);
            switch (o)
            {
                case null: return 0;
                case long l: return l;
                case double d: return d;
                case bool b: return b ? 1 : 0;
                case string s: return Convert.ToDouble(ObvaRo.RT.Functions.Val(s)._v ?? 0L, CultureInfo.InvariantCulture);
                default: return Convert.ToDouble(o, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The runtime's "=": a string equals another that it starts with (exact off).</summary>
        public static bool __InexactEquals(__Usual a, __Usual b)
        {
            if (a._v is string sa && b._v is string sb) return sa.StartsWith(sb, StringComparison.Ordinal);
            return a.Equals(b);
        }

        public static bool __InexactNotEquals(__Usual a, __Usual b) => !__InexactEquals(a, b);

        public static bool operator !(__Usual a) => !(bool)a;
        public static bool operator true(__Usual a) => (bool)a;
        public static bool operator false(__Usual a) => !(bool)a;
        public static bool operator ==(__Usual a, __Usual b) => a.Equals(b);
        public static bool operator !=(__Usual a, __Usual b) => !a.Equals(b);
        public static bool operator <(__Usual a, __Usual b) => Compare(a, b) < 0;
        public static bool operator >(__Usual a, __Usual b) => Compare(a, b) > 0;
        public static bool operator <=(__Usual a, __Usual b) => Compare(a, b) <= 0;
        public static bool operator >=(__Usual a, __Usual b) => Compare(a, b) >= 0;

        public static __Usual operator +(__Usual a, __Usual b)
        {
            if (a._v is string || b._v is string) return (a.ToString()) + (b.ToString());
            if (a._v is __Date d) return d + (int)ToDouble(b._v);
            return Arith(a, b, (x, y) => x + y);
        }
        public static __Usual operator -(__Usual a, __Usual b)
        {
            if (a._v is __Date d1 && b._v is __Date d2) return (long)(d1.Value - d2.Value).TotalDays;
            if (a._v is __Date d) return d + -(int)ToDouble(b._v);
            return Arith(a, b, (x, y) => x - y);
        }
        public static __Usual operator *(__Usual a, __Usual b) => Arith(a, b, (x, y) => x * y);
        public static __Usual operator /(__Usual a, __Usual b) => ToDouble(a._v) / ToDouble(b._v);

        private static __Usual Arith(__Usual a, __Usual b, Func<double, double, double> f)
        {
            double r = f(ToDouble(a._v), ToDouble(b._v));
            if ((a._v is long || a._v == null) && (b._v is long || b._v == null)) return (long)r;
            return r;
        }

        private static int Compare(__Usual a, __Usual b)
        {
            if (a._v is string sa && b._v is string sb) return string.CompareOrdinal(sa, sb);
            if (a._v is __Date da && b._v is __Date db) return da.Value.CompareTo(db.Value);
            return ToDouble(a._v).CompareTo(ToDouble(b._v));
        }

        public override bool Equals(object obj)
        {
            object o = Normalize(obj);
            object v = Normalize(_v);
            if (v == null || o == null) return v == null && o == null;
            if ((v is long || v is double) && (o is long || o is double)) return ToDouble(v) == ToDouble(o);
            return v.Equals(o);
        }

        public override int GetHashCode() => _v == null ? 0 : _v.GetHashCode();

        public override string ToString()
        {
            switch (_v)
            {
                case null: return "NIL";
                case bool b: return b ? ".T." : ".F.";
                case double d: return d.ToString("0.##########", CultureInfo.InvariantCulture);
                case long l: return l.ToString(CultureInfo.InvariantCulture);
                default: return _v.ToString();
            }
        }
    }

    /// <summary>The runtime's FLOAT.</summary>
    public struct __Float
    {
        public readonly double Value;
        public __Float(double d) { Value = d; }
        public __Float(double d, int len, int dec) { Value = d; }
        public static implicit operator __Float(double d) => new __Float(d);
        public static implicit operator __Float(int i) => new __Float(i);
        public static implicit operator double(__Float f) => f.Value;
        public static __Float operator +(__Float a, __Float b) => new __Float(a.Value + b.Value);
        public static __Float operator -(__Float a, __Float b) => new __Float(a.Value - b.Value);
        public static __Float operator *(__Float a, __Float b) => new __Float(a.Value * b.Value);
        public static bool operator ==(__Float a, __Float b) => a.Value == b.Value;
        public static bool operator !=(__Float a, __Float b) => a.Value != b.Value;
        public override bool Equals(object obj) => obj is __Float f && f.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString("0.##########", CultureInfo.InvariantCulture);
    }

    /// <summary>The runtime's DATE; NullDate is the empty date.</summary>
    public struct __Date
    {
        private readonly DateTime? _d;
        public __Date(DateTime d) { _d = d.Date; }
        public __Date(int year, int month, int day) { _d = new DateTime(year, month, day); }
        public static __Date NullDate() => default(__Date);
        public bool IsEmpty => _d == null;
        public DateTime Value => _d ?? DateTime.MinValue;
        public static __Date operator +(__Date d, int days) => d.IsEmpty ? d : new __Date(d.Value.AddDays(days));
        public static __Date operator -(__Date d, int days) => d + -days;
        public static int operator -(__Date a, __Date b) => (int)(a.Value - b.Value).TotalDays;
        public static bool operator <(__Date a, __Date b) => a.Value < b.Value;
        public static bool operator >(__Date a, __Date b) => a.Value > b.Value;
        public static bool operator ==(__Date a, __Date b) => a._d == b._d;
        public static bool operator !=(__Date a, __Date b) => a._d != b._d;
        public override bool Equals(object obj) => obj is __Date d && d._d == _d;
        public override int GetHashCode() => _d.GetHashCode();
        public override string ToString() => ObvaRo.RT.Functions.DToC(this);
    }

    /// <summary>The runtime's SYMBOL: a name, compared without case.</summary>
    public sealed class __Symbol
    {
        public readonly string Name;
        public __Symbol(string name) { Name = (name ?? "").ToUpperInvariant(); }
        public static bool operator ==(__Symbol a, __Symbol b) => ReferenceEquals(a, b) || (!(a is null) && !(b is null) && a.Name == b.Name);
        public static bool operator !=(__Symbol a, __Symbol b) => !(a == b);
        public override bool Equals(object obj) => obj is __Symbol s && s.Name == Name;
        public override int GetHashCode() => Name.GetHashCode();
        public override string ToString() => Name;
    }

    /// <summary>The runtime's ARRAY: a growable list of values, indexed from 0 as the code indexes it.</summary>
    public sealed class __Array : List<__Usual>
    {
        public __Array() { }
        public __Array(IEnumerable<__Usual> items) : base(items) { }
        public int Length => Count;
        public __Usual this[int i, int j] { get => ((__Array)this[i])[j]; set => ((__Array)this[i])[j] = value; }

        /// <summary>An array of the given dimensions, each element NIL or a sub-array.</summary>
        public static __Array __ArrayNew(int[] dims)
        {
            var a = new __Array();
            if (dims == null || dims.Length == 0) return a;
            for (int i = 0; i < dims[0]; i++)
            {
                if (dims.Length > 1)
                {
                    var rest = new int[dims.Length - 1];
                    Array.Copy(dims, 1, rest, 0, rest.Length);
                    a.Add(__ArrayNew(rest));
                }
                else a.Add(__Usual._NIL);
            }
            return a;
        }
    }

    /// <summary>Element access by position on a value that holds an array.</summary>
    public interface IIndexer
    {
        __Usual this[int i] { get; set; }
    }

    /// <summary>A zero-terminated ANSI string in unmanaged memory.</summary>
    public struct __Psz
    {
        public readonly IntPtr Address;
        public __Psz(IntPtr p) { Address = p; }
        public override string ToString() => System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Address);
    }

    public enum ObvaRoDialect { VO }

    /// <summary>The dialect's function class: a using line imports it; nothing of it is called.</summary>
    public static class Functions { }
}

namespace ObvaRo.Internal
{
    /// <summary>The dialect a class was written in.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DialectAttribute : Attribute
    {
        public DialectAttribute(ObvaRoDialect dialect) { }
    }

    /// <summary>Strings handed to native calls: allocated here, freed together after the call.</summary>
    public static class CompilerServices
    {
        public static IntPtr String2Psz(string s, List<IntPtr> pool)
        {
            IntPtr p = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s);
            pool.Add(p);
            return p;
        }

        public static void String2PszRelease(List<IntPtr> pool)
        {
            pool.ForEach(System.Runtime.InteropServices.Marshal.FreeHGlobal);
            pool.Clear();
        }
    }

    /// <summary>Names the parameters of a function that takes them as params __Usual[].</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ClipperCallingConventionAttribute : Attribute
    {
        public ClipperCallingConventionAttribute(string[] names) { }
    }
}

// Namespaces the program's using lines name and whose members it does not call.
namespace ObvaRo.RDD.Enums { internal enum _Prazdny { } }
namespace ObvaRo.RDD.Support { internal enum _Prazdny { } }
namespace Vulcan { internal enum _Prazdny { } }
namespace Vulcan.VO { internal enum _Prazdny { } }
namespace Vulcan.VOWin32 { internal enum _Prazdny { } }
namespace VOSystemClasses { internal enum _Prazdny { } }
namespace VOSQLClasses { internal enum _Prazdny { } }
namespace VOGUIClasses { internal enum _Prazdny { } }
