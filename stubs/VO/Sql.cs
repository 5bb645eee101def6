// Replacement for the VO SQL classes (SQLConnection, SQLStatement, SQLSelect), handing on to
// Npgsql: the program's databases are one PostgreSQL database here. The SQL Server constructs that
// the program's SQL uses are translated on the way (Preklad); the SQL text itself stays as given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using ObvaRo;

namespace VO
{
    public class SQLConnection
    {
        public readonly NpgsqlConnection Connection;
        public NpgsqlTransaction Transaction;

        public SQLConnection(string connectionString)
        {
            Connection = new NpgsqlConnection(connectionString);
            Connection.Open();
        }

        /// <summary>Runs sql with values bound to @p0, @p1, ...; inside a transaction a failed
        /// statement is undone alone (savepoint), as SQL Server leaves the transaction open.</summary>
        internal T Run<T>(string sql, IList<object> values, Func<NpgsqlCommand, T> f)
        {
            using (var cmd = new NpgsqlCommand(Preklad.Sql(sql), Connection, Transaction))
            {
                for (int i = 0; i < values.Count; i++) cmd.Parameters.AddWithValue("p" + i, Param(values[i]));
                if (Transaction == null) return f(cmd);
                Transaction.Save("s");
                try { T r = f(cmd); Transaction.Release("s"); return r; }
                catch { Transaction.Rollback("s"); throw; }
            }
        }

        static object Param(object v)
        {
            switch (v is __Usual u ? __Usual.ToObject(u) : v)
            {
                case null: return DBNull.Value;
                case __Date d: return d.IsEmpty ? (object)DBNull.Value : d.Value;
                case __Float f: return f.Value;
                case __Symbol s: return s.Name;
                case bool b: return b ? ".T." : ".F.";
                case object o: return o;
            }
        }

        public void Disconnect() => Connection.Close();
    }

    /// <summary>The error of the last Execute, as Status gives it.</summary>
    public class SQLErrorInfo
    {
        public SQLErrorInfo(string description) { Description = description; }
        public string Description { get; }
    }

    /// <summary>A statement that returns no rows.</summary>
    public class SQLStatement
    {
        protected readonly SQLConnection Conn;
        protected readonly object[] Values;
        public string SQLString { get; set; }
        public string ErrInfo { get; protected set; } = "";
        public __Usual Status => ErrInfo.Length == 0 ? __Usual._NIL : new __Usual(new SQLErrorInfo(ErrInfo));

        /// <summary>A statement over conn; values, where given, are bound to @p0, @p1, ...</summary>
        public SQLStatement(string sql, object conn, params object[] values)
        {
            SQLString = sql;
            Conn = (SQLConnection)(conn is __Usual u ? __Usual.ToObject(u) : conn);
            Values = values;
        }

        public static implicit operator SQLStatement(__Usual u) => (SQLStatement)__Usual.ToObject(u);

        protected bool Skus(Action a)
        {
            try { a(); ErrInfo = ""; return true; }
            catch (Exception e) when (e is NpgsqlException || e is InvalidOperationException) { ErrInfo = e.Message; return false; }
        }

        public virtual bool Execute() => Skus(() => Conn.Run(SQLString, Values, c => c.ExecuteNonQuery()));
    }

    /// <summary>A query whose rows are read on Execute and then walked as a cursor; FIELDPUT writes
    /// back to the table named after FROM. Notify tells a window that the record moved or changed.</summary>
    /// <summary>A server of rows, as a variable of the given code holds a select.</summary>
    public abstract class DataServer : SQLStatement
    {
        protected DataServer(string sql, object conn, object[] values) : base(sql, conn, values) { }
        public abstract bool EoF { get; }
        public abstract bool BoF { get; }
        public abstract int RecNo { get; }
        public abstract __Usual FIELDGET(object field);
        public abstract bool Close();
        public abstract bool Skip(int n = 1);
    }

    public class SQLSelect : DataServer
    {
        private readonly List<object[]> _rows = new List<object[]>();
        private string[] _names = new string[0], _types = new string[0];
        private int _pos, _ticho;
        private bool _bof;

        public event Action Notify;

        public SQLSelect(string sql, object conn, params object[] values) : base(sql, conn, values) { }
        public SQLSelect(__Usual[] a) : this(a[0], a[1]) { }

        public static implicit operator SQLSelect(__Usual u) => (SQLSelect)__Usual.ToObject(u);

        public override bool Execute()
        {
            _rows.Clear();
            bool ok = Skus(() => Conn.Run(SQLString, Values, c =>
            {
                using (var r = c.ExecuteReader())
                {
                    _names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
                    _types = Enumerable.Range(0, r.FieldCount).Select(r.GetDataTypeName).ToArray();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        _rows.Add(row);
                    }
                }
                return 0;
            }));
            GoTop();
            return ok;
        }

        /// <summary>The table after FROM: where FIELDPUT writes, and the server's NAME.</summary>
        public string Name => Regex.Match(SQLString ?? "", @"\bfrom\s+([\w.\[\]]+)", RegexOptions.IgnoreCase).Groups[1].Value.Replace("[", "").Replace("]", "");

        public override bool EoF => _pos >= _rows.Count;
        public override bool BoF => _bof;
        public int RECNO => _pos + 1;
        public int RECCOUNT => _rows.Count;
        public override int RecNo => RECNO;
        public int RecCount => RECCOUNT;
        public int FCOUNT => _names.Length;
        public string FieldName(int n) => n >= 1 && n <= _names.Length ? _names[n - 1] : "";

        /// <summary>The 0-based place of a field given by position (1-based), name or symbol; -1 when none.</summary>
        public int FieldPos(object field)
        {
            object f = field is __Usual u ? __Usual.ToObject(u) : field;
            if (f is int || f is long || f is double) return Convert.ToInt32(f) - 1;
            return Array.FindIndex(_names, x => string.Equals(x, f?.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        public override __Usual FIELDGET(object field)
        {
            int i = FieldPos(field);
            if (i < 0 || i >= _names.Length || EoF) return __Usual._NIL;
            object v = _rows[_pos][i];
            return new __Usual(v is string s ? s : __Usual.Normalize(v));
        }

        public __Usual GetData(__Usual field) => FIELDGET(field);

        /// <summary>Sets a field of the current row and writes it to the table: the row is found by all its read values.</summary>
        public __Usual FIELDPUT(object field, __Usual value)
        {
            int i = FieldPos(field);
            if (i < 0 || i >= _names.Length || EoF) return __Usual._NIL;
            object[] row = _rows[_pos];
            string typ = _types[i].StartsWith("char") || _types[i] == "text" ? "" : "::" + _types[i];
            var vals = new List<object> { typ == "" ? (object)(value.IsNil ? "" : value.ToString()) : value };
            string kde = string.Join(" and ", _names.Select((n, j) => { vals.Add(row[j]); return "\"" + n + "\" is not distinct from @p" + (j + 1); }));
            if (!Skus(() => Conn.Run("update " + Name + " set \"" + _names[i] + "\"=@p0" + typ + " where " + kde + " returning \"" + _names[i] + "\"", vals,
                c => { using (var r = c.ExecuteReader()) while (r.Read()) row[i] = r.GetValue(0); return 0; })))
                return __Usual._NIL;
            Oznam();
            return value;
        }

        public __Usual FIELDInfo(__Usual kind, __Usual field)
        {
            int i = FieldPos(field);
            if (i < 0 || i >= _names.Length) return __Usual._NIL;
            if ((int)kind != 2) return _names[i].ToUpperInvariant();
            string t = _types[i];
            return t.StartsWith("char") || t == "text" ? "C" : t.StartsWith("timestamp") || t == "date" ? "D" : t == "boolean" ? "L" : "N";
        }

        public override bool Skip(int n = 1)
        {
            int p = _pos + n;
            _bof = p < 0 || _rows.Count == 0;
            _pos = Math.Max(0, Math.Min(_rows.Count, p));
            Oznam();
            return true;
        }

        public bool GoTop() => Goto(1);
        public bool GoBottom() => Goto(_rows.Count);

        public bool Goto(int n)
        {
            _pos = Math.Max(0, Math.Min(_rows.Count, n - 1));
            _bof = _rows.Count == 0;
            Oznam();
            return true;
        }

        public void SuspendNotification() => _ticho++;

        public void ResetNotification()
        {
            if (_ticho > 0) _ticho--;
            Oznam();
        }

        private void Oznam()
        {
            if (_ticho == 0) Notify?.Invoke();
        }

        public override bool Close()
        {
            _rows.Clear();
            _pos = 0;
            return true;
        }
    }

    /// <summary>Translates the SQL Server constructs of the program's SQL into PostgreSQL: [brackets],
    /// convert(type, x[, style]) and "alias = expr" in a select list. "+" between strings, len() and
    /// rtrim/ltrim of a number are functions and an operator of db/schema.sql.</summary>
    internal static class Preklad
    {
        static readonly Dictionary<string, string> Styly = new Dictionary<string, string>
            { ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY", ["113"] = "DD Mon YYYY HH24:MI:SS:MS" };

        public static string Sql(string s)
        {
            int[] d = Hlbky(s);
            s = new string(s.Where((c, i) => d[i] < 0 || (c != '[' && c != ']')).ToArray());
            return Aliasy(Konvert(s));
        }

        /// <summary>For each character: -1 inside a quoted literal, else the depth of parentheses around it.</summary>
        static int[] Hlbky(string s)
        {
            var d = new int[s.Length];
            int h = 0;
            bool lit = false;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'') lit = !lit;
                if (lit || s[i] == '\'') { d[i] = -1; continue; }
                if (s[i] == ')') h--;
                d[i] = h;
                if (s[i] == '(') h++;
            }
            return d;
        }

        static string Konvert(string s)
        {
            int[] d = Hlbky(s);
            Match m = Regex.Matches(s, @"\bconvert\s*\(", RegexOptions.IgnoreCase).Cast<Match>().FirstOrDefault(x => d[x.Index] >= 0);
            if (m == null) return s;
            int h = d[m.Index], z = m.Index + m.Length, k = z;
            var a = new List<string>();
            for (; s[k] != ')' || d[k] != h; k++)
                if (s[k] == ',' && d[k] == h + 1) { a.Add(s.Substring(z, k - z).Trim()); z = k + 1; }
            a.Add(s.Substring(z, k - z).Trim());
            string typ = a[0].ToLowerInvariant(), x = Konvert(a[1]), v;
            Match dlzka = Regex.Match(typ, @"\((\d+)\)");
            if (Regex.IsMatch(typ, @"^(big|small|tiny)?int")) v = "trunc((" + x + ")::numeric)::" + typ;
            else if (typ.Contains("date")) v = "dbo.cdatetime(" + x + ")";
            else if (typ.Contains("char"))
            {
                v = a.Count > 2 ? "to_char(" + x + ",'" + Styly[a[2]] + "')" : "(" + x + ")::text";
                if (dlzka.Success) v = "left(" + v + "," + dlzka.Groups[1].Value + ")";
            }
            else v = "cast(" + x + " as " + typ + ")";
            return s.Substring(0, m.Index) + v + Konvert(s.Substring(k + 1));
        }

        /// <summary>"select a = expr, ..." becomes "select expr as a, ...".</summary>
        static string Aliasy(string s)
        {
            Match m = Regex.Match(s, @"^\s*select\s+(distinct\s+)?", RegexOptions.IgnoreCase);
            if (!m.Success) return s;
            int[] d = Hlbky(s);
            Match f = Regex.Matches(s, @"\bfrom\b", RegexOptions.IgnoreCase).Cast<Match>().FirstOrDefault(x => d[x.Index] == 0);
            int end = f?.Index ?? s.Length, z = m.Length;
            var polozky = new List<string>();
            for (int i = z; i <= end; i++)
                if (i == end || (s[i] == ',' && d[i] == 0)) { polozky.Add(Regex.Replace(s.Substring(z, i - z), @"^\s*(\w+)\s*=(?![=<>])(.*)$", "$2 as $1 ", RegexOptions.Singleline)); z = i + 1; }
            return s.Substring(0, m.Length) + string.Join(",", polozky) + s.Substring(end);
        }
    }
}
