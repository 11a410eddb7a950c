// Stand-in for SQL Server: the EF6 provider services that keep the site's data in PostgreSQL through Npgsql.
// Registered in Web.config under the invariant name "Npgsql".
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    public class PgProviderServices : DbProviderServices
    {
        public static readonly PgProviderServices Instance = new PgProviderServices();

        /// <summary>
        /// Returns the fixed token without opening the connection, while the SQL Server provider
        /// reads the server version to choose its token.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return PgProviderManifest.Token;
        }

        /// <summary>
        /// Ignores manifestToken and builds a new manifest on each call, while the SQL Server
        /// provider rejects a token it does not recognise.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PgProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var p in commandTree.Parameters)
            {
                var kind = ((PrimitiveType)p.Value.EdmType).PrimitiveTypeKind;
                command.Parameters.Add(new NpgsqlParameter(p.Key, PgTypes.DbType(kind)));
            }
            // Only query, insert, update and delete trees are turned into SQL. A function command
            // tree, which the SQL Server provider runs as a stored-procedure call, throws
            // NotSupportedException in this stub.
            var query = commandTree as DbQueryCommandTree;
            var generator = new SqlGenerator(command, query == null);
            if (query != null)
                command.CommandText = generator.Select(query.Query);
            else if (commandTree is DbInsertCommandTree)
                command.CommandText = generator.Insert((DbInsertCommandTree)commandTree);
            else if (commandTree is DbUpdateCommandTree)
                command.CommandText = generator.Update((DbUpdateCommandTree)commandTree);
            else if (commandTree is DbDeleteCommandTree)
                command.CommandText = generator.Delete((DbDeleteCommandTree)commandTree);
            else
                throw new NotSupportedException("The PostgreSQL stand-in does not run " + commandTree.GetType().Name + ".");
            return CreateCommandDefinition(command);
        }

        // ---------- database life ----------

        private static NpgsqlConnection Maintenance(DbConnection connection, out string database)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
            database = builder.Database;
            builder.Database = "postgres";
            builder.Pooling = false;
            var maintenance = new NpgsqlConnection(builder.ConnectionString);
            maintenance.Open();
            return maintenance;
        }

        private static void Execute(NpgsqlConnection connection, string sql, int? timeout)
        {
            using (var cmd = new NpgsqlCommand(sql, connection))
            {
                if (timeout.HasValue) cmd.CommandTimeout = timeout.Value;
                cmd.ExecuteNonQuery();
            }
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string database;
            using (var maintenance = Maintenance(connection, out database))
            using (var cmd = new NpgsqlCommand("SELECT COUNT(*) FROM pg_database WHERE datname = @name", maintenance))
            {
                cmd.Parameters.AddWithValue("name", database);
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string database;
            using (var maintenance = Maintenance(connection, out database))
                Execute(maintenance, "CREATE DATABASE " + SqlGenerator.Quote(database), commandTimeout);
            using (var created = new NpgsqlConnection(connection.ConnectionString))
            {
                created.Open();
                Execute(created, DbCreateDatabaseScript(PgProviderManifest.Token, storeItemCollection), commandTimeout);
            }
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            NpgsqlConnection.ClearAllPools();
            string database;
            using (var maintenance = Maintenance(connection, out database))
                Execute(maintenance, "DROP DATABASE IF EXISTS " + SqlGenerator.Quote(database) + " WITH (FORCE)", commandTimeout);
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var sql = new StringBuilder();
            var containers = storeItemCollection.GetItems<EntityContainer>();
            var sets = containers.SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()).ToList();
            foreach (var schema in sets.Select(s => s.Schema ?? "dbo").Distinct())
                sql.Append("CREATE SCHEMA IF NOT EXISTS ").Append(SqlGenerator.Quote(schema)).Append(";\n");
            foreach (var set in sets)
            {
                var columns = new List<string>();
                foreach (var p in set.ElementType.Properties)
                {
                    var type = p.TypeUsage.EdmType.Name;
                    Facet maxLength;
                    if (type == "varchar" && p.TypeUsage.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int)
                        type += "(" + maxLength.Value + ")";
                    if (type == "numeric")
                        type += "(" + p.TypeUsage.Facets["Precision"].Value + "," + p.TypeUsage.Facets["Scale"].Value + ")";
                    var column = SqlGenerator.Quote(p.Name) + " " + type;
                    if (p.StoreGeneratedPattern == StoreGeneratedPattern.Identity)
                        column += type == "uuid" ? " DEFAULT gen_random_uuid()" : " GENERATED BY DEFAULT AS IDENTITY";
                    columns.Add(column + (p.Nullable ? " NULL" : " NOT NULL"));
                }
                columns.Add("PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyMembers.Select(k => SqlGenerator.Quote(k.Name))) + ")");
                sql.Append("CREATE TABLE ").Append(SqlGenerator.Table(set)).Append(" (").Append(string.Join(", ", columns)).Append(");\n");
            }
            foreach (var association in containers.SelectMany(c => c.BaseEntitySets.OfType<AssociationSet>()))
            {
                var constraint = association.ElementType.Constraint;
                if (constraint == null) continue;
                var principal = association.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                var dependent = association.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                sql.Append("ALTER TABLE ").Append(SqlGenerator.Table(dependent))
                    .Append(" ADD CONSTRAINT ").Append(SqlGenerator.Quote(association.Name))
                    .Append(" FOREIGN KEY (").Append(string.Join(", ", constraint.ToProperties.Select(p => SqlGenerator.Quote(p.Name))))
                    .Append(") REFERENCES ").Append(SqlGenerator.Table(principal))
                    .Append(" (").Append(string.Join(", ", constraint.FromProperties.Select(p => SqlGenerator.Quote(p.Name)))).Append(")")
                    .Append(constraint.FromRole.DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : "").Append(";\n");
            }
            return sql.ToString();
        }
    }
}
