// Stand-in for SQL Server, which is not on these machines: a DbConnection that keeps the database in
// one SQLite file (Mono.Data.Sqlite) attached as dbo, so that LINQ to SQL's [dbo].[student] resolves.
// It rewrites only the T-SQL that SQLite cannot run; it does not pad NCHAR or drop the fraction of
// a Decimal(18,0).
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace zenmevik
{
    public class SqlServerStandIn : DbConnection
    {
        private readonly SqliteConnection inner = new SqliteConnection("Data Source=:memory:");

        private readonly string databaseFile;

        public SqlServerStandIn(string databaseFile)
        {
            this.databaseFile = databaseFile;
        }

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }

        /// <summary>
        /// This always reports dbo, unlike SqlConnection, whose Database gives the current database
        /// name from the connection string or from ChangeDatabase.
        /// </summary>
        public override string Database { get { return "dbo"; } }

        public override string DataSource { get { return databaseFile; } }

        public override string ServerVersion { get { return inner.ServerVersion; } }

        public override ConnectionState State { get { return inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            inner.Open();
            using (var attach = new SqliteCommand("ATTACH DATABASE @file AS dbo", inner))
            {
                attach.Parameters.AddWithValue("@file", databaseFile);
                attach.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new Transaction(this, inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new Command(this, inner.CreateCommand());
        }

        private class Transaction : DbTransaction
        {
            private readonly SqlServerStandIn connection;

            internal readonly SqliteTransaction inner;

            internal Transaction(SqlServerStandIn connection, SqliteTransaction inner)
            {
                this.connection = connection;
                this.inner = inner;
            }

            protected override DbConnection DbConnection { get { return connection; } }

            public override IsolationLevel IsolationLevel { get { return inner.IsolationLevel; } }

            public override void Commit()
            {
                inner.Commit();
            }

            public override void Rollback()
            {
                inner.Rollback();
            }
        }

        private class Command : DbCommand
        {
            private readonly SqlServerStandIn connection;

            private readonly SqliteCommand inner;

            private Transaction transaction;

            internal Command(SqlServerStandIn connection, SqliteCommand inner)
            {
                this.connection = connection;
                this.inner = inner;
            }

            /// <summary>
            /// The T-SQL that SQLite cannot run, written as SQLite's own.
            /// </summary>
            private string Rewritten()
            {
                string sql = Regex.Replace(CommandText, @"SELECT SCOPE_IDENTITY\(\) AS \[value\]", ";SELECT last_insert_rowid() AS [value]");
                sql = Regex.Replace(sql, @"DECIMAL\s*\(18,\s*0\)\s*IDENTITY\s*\(1,\s*1\)", "INTEGER");
                // Only a leading SELECT TOP (n) becomes a trailing LIMIT n; a TOP elsewhere passes
                // through unchanged, where SQL Server would run the text as written.
                Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\)");
                return top.Success ? "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
            }

            public override string CommandText { get; set; }

            public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }

            public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }

            public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }

            public override bool DesignTimeVisible { get; set; }

            /// <summary>
            /// This stub ignores an assigned connection, while a SqlCommand switches to the
            /// connection it is given.
            /// </summary>
            protected override DbConnection DbConnection { get { return connection; } set { } }

            protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

            protected override DbTransaction DbTransaction
            {
                get { return transaction; }
                set { transaction = (Transaction)value; inner.Transaction = transaction == null ? null : transaction.inner; }
            }

            public override void Cancel()
            {
                inner.Cancel();
            }

            /// <summary>
            /// Prepare does nothing here, while SqlCommand.Prepare creates a prepared version of
            /// the command on the server.
            /// </summary>
            public override void Prepare()
            {
            }

            protected override DbParameter CreateDbParameter()
            {
                return inner.CreateParameter();
            }

            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            {
                inner.CommandText = Rewritten();
                return inner.ExecuteReader(behavior);
            }

            public override int ExecuteNonQuery()
            {
                inner.CommandText = Rewritten();
                return inner.ExecuteNonQuery();
            }

            public override object ExecuteScalar()
            {
                inner.CommandText = Rewritten();
                return inner.ExecuteScalar();
            }
        }
    }
}
