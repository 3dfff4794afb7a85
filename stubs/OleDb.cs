/*************************************************
 * Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb), which Linux does not have
 * and which Mono ships only as an empty shell. It holds just what DbHelperAccess calls and hands
 * the work on to SQLite through Mono.Data.Sqlite, doing what Jet does for this code:
 * - the file is the Data Source of the connection string; |DataDirectory| is the AppDomain's
 *   DataDirectory, else the program's folder. A missing file is made from the schema script of
 *   the same name with the ending .sql. The password is not checked;
 * - parameters bind in order, to the @names in order of first appearance, as OLE DB does;
 * - '+' beside a text literal joins texts, as Jet's '+' does; elsewhere it adds.
*************************************************/
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        public void Open()
        {
            string file = (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"];
            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            file = file.Replace("|DataDirectory|", dataDirectory).Replace('\\', '/');
            bool isNew = !File.Exists(file);
            Inner = new SqliteConnection("Data Source=" + file + ";Version=3");
            Inner.Open();
            if (isNew)
            {
                using (SqliteCommand cmd = Inner.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(Path.ChangeExtension(file, ".sql"));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
            Direction = ParameterDirection.Input;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; }
    }

    public sealed class OleDbCommand : IDisposable
    {
        static readonly Regex Token = new Regex(@"'(?:[^']|'')*'|@\w+|\+");

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();

        /// <summary>
        /// The SQLite command: each distinct @name becomes the parameter at its place in order of
        /// first appearance, and a '+' next to a text literal becomes '||'.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            List<string> names = new List<string>();
            string sql = Token.Replace(CommandText, m =>
            {
                if (m.Value.StartsWith("@"))
                {
                    if (!names.Contains(m.Value)) names.Add(m.Value);
                    return "@p" + names.IndexOf(m.Value);
                }
                if (m.Value != "+") return m.Value;
                string before = CommandText.Substring(0, m.Index).TrimEnd();
                string after = CommandText.Substring(m.Index + 1).TrimStart();
                return before.EndsWith("'") || after.StartsWith("'") ? "||" : "+";
            });
            SqliteCommand cmd = new SqliteCommand(sql, Connection.Inner);
            for (int i = 0; i < names.Count && i < Parameters.Count; i++)
                cmd.Parameters.AddWithValue("@p" + i, Parameters[i].Value);
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteScalar();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Fill(dataSet, 0, 0, srcTable);
        }

        public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
        {
            try
            {
                using (SqliteCommand cmd = SelectCommand.ToSqlite())
                using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                {
                    return da.Fill(dataSet, startRecord, maxRecords, srcTable);
                }
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }
    }

    public sealed class OleDbException : DbException
    {
        public OleDbException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
