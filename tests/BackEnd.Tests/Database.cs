// The tests share one channel database, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    using System.Collections.Generic;
    using Npgsql;

    /// <summary>Writes and reads the test database's rows directly, with positional parameters.</summary>
    internal static class Database
    {
        /// <summary>
        /// Opens and disposes its own connection on each call, so every statement runs outside any
        /// shared transaction.
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(Runtime.ConnectionString))
            {
                connection.Open();
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads every row as an object array in column order; database NULLs come back as
        /// DBNull.Value, and a query with no rows gives an empty list.
        /// </summary>
        public static List<object[]> Rows(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var connection = new NpgsqlConnection(Runtime.ConnectionString))
            {
                connection.Open();
                using (var reader = Command(connection, sql, values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// Parameters are added without names, so they bind in order to $1, $2 and so on in the
        /// SQL, and their count must match the placeholders.
        /// </summary>
        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            var command = new NpgsqlCommand(sql, connection);
            foreach (var value in values)
            {
                command.Parameters.Add(new NpgsqlParameter { Value = value });
            }

            return command;
        }
    }
}
