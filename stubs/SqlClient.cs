// Stand-in for System.Data.SqlClient: SQL Server is replaced by PostgreSQL through Npgsql, with
// only the members the program calls. "EXEC sp_x @a = @a , @b = 'OK'" runs as
// "SELECT * FROM sp_x(a => @a, b => 'OK')" against the functions of db/schema.sql, and every
// parameter value goes over as text of unknown type, so PostgreSQL converts it to the type the
// function declares, as SQL Server converts an argument to the procedure's parameter type.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        public string ConnectionString { get; set; }

        internal string NpgsqlConnectionString
        {
            get
            {
                NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();
                foreach (string part in (ConnectionString ?? "").Split(';'))
                {
                    int equals = part.IndexOf('=');
                    if (equals < 0)
                    {
                        continue;
                    }
                    string value = part.Substring(equals + 1).Trim();
                    // Only the five keys below are read, so SqlClient synonyms such as Data
                    // Source, Initial Catalog or User ID are silently dropped, whereas the real
                    // SqlConnection accepts them.
                    switch (part.Substring(0, equals).Trim().ToLowerInvariant())
                    {
                        case "server": builder.Host = value; break;
                        case "uid": builder.Username = value; break;
                        case "password": builder.Password = value; break;
                        case "database": builder.Database = value; break;
                        case "connect timeout": builder.Timeout = int.Parse(value, CultureInfo.InvariantCulture); break;
                    }
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Checks that the server can be reached. Each command then takes a pooled connection for
        /// its own run, so a connection the program leaves open holds nothing on the server.
        /// </summary>
        public void Open()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(NpgsqlConnectionString))
            {
                connection.Open();
            }
        }

        /// <summary>
        /// Close and Dispose do nothing here, unlike SqlConnection, which closes its connection;
        /// each command already opens and closes its own.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public class SqlParameterCollection : List<SqlParameter>
    {
        public new SqlParameter Add(SqlParameter parameter)
        {
            base.Add(parameter);
            return parameter;
        }

        public SqlParameter Add(string parameterName, SqlDbType type)
        {
            // The SqlDbType is ignored and the value starts as null, so it goes over as a database
            // null unless it is set later.
            return Add(new SqlParameter(parameterName, null));
        }

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlParameter(parameterName, value));
        }
    }

    public class SqlCommand : IDisposable
    {
        public SqlConnection Connection { get; set; }

        public string CommandText { get; set; }

        /// <summary>
        /// Stored but never read: only an EXEC prefix in CommandText leads to translation, whereas
        /// SqlClient runs CommandText as a procedure name when CommandType is StoredProcedure.
        /// </summary>
        public CommandType CommandType { get; set; }

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Connection.NpgsqlConnectionString))
            using (NpgsqlCommand command = ToNpgsql(connection))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        internal NpgsqlCommand ToNpgsql(NpgsqlConnection connection)
        {
            NpgsqlCommand command = new NpgsqlCommand(Translate(CommandText), connection);
            foreach (SqlParameter parameter in Parameters)
            {
                object value = parameter.Value;
                NpgsqlParameter text = new NpgsqlParameter(parameter.ParameterName.TrimStart('@'), NpgsqlDbType.Unknown);
                if (value == null || value is DBNull)
                {
                    text.Value = DBNull.Value;
                }
                else if (value is DateTime)
                {
                    text.Value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                }
                else
                {
                    text.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                command.Parameters.Add(text);
            }
            return command;
        }

        /// <summary>
        /// "EXEC name @a = @a , @b = 'x'" becomes "SELECT * FROM name(a => @a, b => 'x')".
        /// </summary>
        internal static string Translate(string sql)
        {
            string text = sql.Trim();
            if (!text.StartsWith("EXEC ", StringComparison.OrdinalIgnoreCase))
            {
                return text;
            }
            text = text.Substring(5).Trim();
            int space = text.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
            string name = space < 0 ? text : text.Substring(0, space);
            List<string> arguments = new List<string>();
            if (space >= 0)
            {
                foreach (string argument in SplitArguments(text.Substring(space)))
                {
                    int equals = argument.IndexOf('=');
                    arguments.Add(argument.Substring(0, equals).Trim().TrimStart('@') + " => " + argument.Substring(equals + 1).Trim());
                }
            }
            return "SELECT * FROM " + name + "(" + string.Join(", ", arguments) + ")";
        }

        private static IEnumerable<string> SplitArguments(string text)
        {
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                if (c == ',' && !quoted)
                {
                    yield return current.ToString();
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (current.ToString().Trim() != "")
            {
                yield return current.ToString();
            }
        }

        public void Dispose()
        {
        }
    }

    public class SqlDataAdapter : IDisposable
    {
        public SqlCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(SelectCommand.Connection.NpgsqlConnectionString))
            using (NpgsqlCommand command = SelectCommand.ToNpgsql(connection))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
            {
                connection.Open();
                return adapter.Fill(dataSet);
            }
        }

        public void Dispose()
        {
        }
    }
}
