// Stand-in for SQL Server: EF6's SQL Server provider makes the manifest and writes each command, which then runs on SQLite.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqlServerStandIn : DbProviderServices
    {
        public static readonly SqlServerStandIn Instance = new SqlServerStandIn();

        static SqlServerStandIn()
        {
            // Requests for the SqlClient provider name get the SQLite factory, so connections
            // opened through it are SQLite ones.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqliteFactory.Instance);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Fixed token here, whereas SQL Server's own provider reads the version from the
            // connection.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new SqliteCommandDefinition(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree));
        }

        private class SqliteCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommand _sqlServer;
            private readonly string _sqlite;

            public SqliteCommandDefinition(DbCommandDefinition sqlServer)
            {
                _sqlServer = sqlServer.CreateCommand();
                _sqlite = ToSqlite(_sqlServer.CommandText);
            }

            public override DbCommand CreateCommand()
            {
                var command = new SqliteCommand(_sqlite);
                foreach (DbParameter parameter in _sqlServer.Parameters)
                {
                    command.Parameters.Add(new SqliteParameter { ParameterName = parameter.ParameterName, DbType = parameter.DbType, Direction = parameter.Direction, Value = parameter.Value });
                }
                return command;
            }

            private static string ToSqlite(string sql)
            {
                sql = Regex.Replace(sql, @"\bN'", "'").Replace("[dbo].", "");
                if (sql.StartsWith("INSERT "))
                {
                    return "INSERT INTO " + sql.Substring(7).Replace("\nSELECT", ";\nSELECT").Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
                }
                if (sql.StartsWith("DELETE "))
                {
                    return "DELETE FROM " + sql.Substring(7);
                }
                Match top = Regex.Match(sql, @"TOP \((\d+)\) ");
                // For example, SELECT TOP (1) a FROM t becomes SELECT a FROM t LIMIT 1.
                return top.Success ? sql.Remove(top.Index, top.Length) + " LIMIT " + top.Groups[1].Value : sql;
            }
        }
    }
}
