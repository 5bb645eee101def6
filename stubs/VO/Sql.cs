// Replacement for the VO SQL classes (SQLConnection, SQLSelect, SQLStatement), handing on to
// Npgsql: the program's databases are one PostgreSQL database here.
using System;
using System.Collections.Generic;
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

        public bool Connected => Connection.State == System.Data.ConnectionState.Open;

        internal NpgsqlCommand Command(string sql) => new NpgsqlCommand(sql, Connection, Transaction);

        public void Disconnect() => Connection.Close();
    }

    /// <summary>A statement that returns no rows.</summary>
    public class SQLStatement
    {
        protected readonly SQLConnection Conn;
        public string SQLString;
        public string ErrInfo = "";
        private readonly object[] _values;

        /// <summary>A statement over conn; values, where given, are bound to @p0, @p1, ...</summary>
        public SQLStatement(string sql, object conn, params object[] values)
        {
            SQLString = sql;
            Conn = (SQLConnection)conn;
            _values = values;
        }

        internal NpgsqlCommand Command()
        {
            var cmd = Conn.Command(SQLString);
            for (int i = 0; i < _values.Length; i++) cmd.Parameters.AddWithValue("p" + i, _values[i] ?? DBNull.Value);
            return cmd;
        }

        public virtual bool Execute()
        {
            try
            {
                using (var cmd = Command()) cmd.ExecuteNonQuery();
                ErrInfo = "";
                return true;
            }
            catch (NpgsqlException e)
            {
                ErrInfo = e.Message;
                return false;
            }
        }
    }

    /// <summary>A query whose rows are read on Execute and then walked as a cursor.</summary>
    public class SQLSelect : SQLStatement
    {
        private readonly List<object[]> _rows = new List<object[]>();
        private string[] _names = new string[0];
        private int _pos;

        public SQLSelect(string sql, object conn, params object[] values) : base(sql, conn, values) { }

        public override bool Execute()
        {
            _rows.Clear();
            _pos = 0;
            try
            {
                using (var cmd = Command())
                using (var r = cmd.ExecuteReader())
                {
                    _names = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++) _names[i] = r.GetName(i);
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        _rows.Add(row);
                    }
                }
                ErrInfo = "";
                return true;
            }
            catch (NpgsqlException e)
            {
                ErrInfo = e.Message;
                return false;
            }
        }

        public bool EoF => _pos >= _rows.Count;
        public bool BoF => _rows.Count == 0 || _pos < 0;

        public int FieldPos(object field)
        {
            if (field is int n) return n - 1;
            string name = field is __Usual u ? u.ToString() : field.ToString();
            return Array.FindIndex(_names, x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
        }

        public __Usual FIELDGET(object field)
        {
            int i = FieldPos(field);
            if (i < 0 || EoF || _pos < 0) return __Usual._NIL;
            object v = _rows[_pos][i];
            return new __Usual(v is string s ? s : __Usual.Normalize(v));
        }

        public bool Skip(int n = 1)
        {
            _pos = Math.Max(-1, Math.Min(_rows.Count, _pos + n));
            return true;
        }

        public bool Close()
        {
            _rows.Clear();
            _pos = 0;
            return true;
        }
    }
}
