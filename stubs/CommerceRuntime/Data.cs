// Stand-in of the commerce runtime SDK's data access (namespace Microsoft.Dynamics.Commerce.Runtime.Data): the channel
// database is SQL Server there; here DatabaseContext runs the same queries and procedure calls on PostgreSQL (Npgsql).
namespace Microsoft.Dynamics.Commerce.Runtime.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Npgsql;

    public class SqlPagedQuery
    {
        public SqlPagedQuery(QueryResultSettings settings)
        {
            this.Settings = settings;
        }

        public string DatabaseSchema { get; set; }

        public string From { get; set; }

        public string Where { get; set; }

        public string OrderBy { get; set; }

        public ColumnSet Select { get; set; }

        public bool Distinct { get; set; }

        public ParameterSet Parameters { get; } = new ParameterSet();

        internal QueryResultSettings Settings { get; private set; }

        internal string ToSql()
        {
            var columns = this.Select == null || this.Select.Columns.Length == 0 ? "*" : string.Join(", ", this.Select.Columns);
            var sql = string.Format("SELECT {0}{1} FROM {2}.{3}", this.Distinct ? "DISTINCT " : string.Empty, columns, this.DatabaseSchema, this.From);
            if (!string.IsNullOrWhiteSpace(this.Where))
            {
                sql += " WHERE " + this.Where;
            }

            if (!string.IsNullOrWhiteSpace(this.OrderBy))
            {
                sql += " ORDER BY " + this.OrderBy;
            }

            // Only Paging.Top becomes a LIMIT here; the SDK's PagingInfo also carries a Skip for
            // later pages, which this stub neither has nor applies.
            if (this.Settings != null && this.Settings.Paging != null)
            {
                sql += " LIMIT " + this.Settings.Paging.Top;
            }

            return sql;
        }
    }

    /// <summary>The channel database, on PostgreSQL through Npgsql.</summary>
    public class DatabaseContext : IDisposable
    {
        private readonly NpgsqlConnection connection;

        public DatabaseContext(RequestContext context)
        {
            this.connection = new NpgsqlConnection(context.Runtime.Configuration.ConnectionString);
            this.connection.Open();
        }

        public async Task<PagedResult<T>> ReadEntityAsync<T>(SqlPagedQuery query) where T : CommerceEntity, new()
        {
            var rows = new List<T>();
            using (var command = this.CreateCommand(query.ToSql(), query.Parameters))
            using (var reader = await command.ExecuteReaderAsync().ConfigureAwait(false))
            {
                while (await reader.ReadAsync().ConfigureAwait(false))
                {
                    var entity = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        entity[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }

                    rows.Add(entity);
                }
            }

            return new PagedResult<T>(rows.AsReadOnly());
        }

        public PagedResult<T> ReadEntity<T>(SqlPagedQuery query) where T : CommerceEntity, new()
        {
            return this.ReadEntityAsync<T>(query).GetAwaiter().GetResult();
        }

        /// <summary>Calls procedure "[ext].NAME" (or "ext.NAME") with named arguments: the @ dropped, names in lower case.</summary>
        public async Task<int> ExecuteStoredProcedureNonQueryAsync(string procedureName, ParameterSet parameters)
        {
            var sql = string.Format(
                "CALL {0}({1})",
                procedureName.Replace("[", string.Empty).Replace("]", string.Empty),
                string.Join(", ", parameters.Values.Keys.Select(key => key.TrimStart('@').ToLowerInvariant() + " => " + key)));
            using (var command = this.CreateCommand(sql, parameters))
            {
                return await command.ExecuteNonQueryAsync().ConfigureAwait(false);
            }
        }

        public Task<int> ExecuteStoredProcedureNonQueryAsync(string procedureName, ParameterSet parameters, QueryResultSettings settings)
        {
            return this.ExecuteStoredProcedureNonQueryAsync(procedureName, parameters);
        }

        public void Dispose()
        {
            this.connection.Dispose();
        }

        private NpgsqlCommand CreateCommand(string sql, ParameterSet parameters)
        {
            var command = new NpgsqlCommand(sql, this.connection);
            foreach (KeyValuePair<string, object> parameter in parameters.Values)
            {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            }

            return command;
        }
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.Data.Types
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.DataAccess
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}
