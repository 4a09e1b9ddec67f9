// Stand-in for MyGeneration.dOOdads, which no registry serves: a small base entity that loads the
// rows of one SQLite table (through Microsoft.Data.Sqlite) into a DataTable, moves through them,
// and saves added and changed rows back.
namespace MyGeneration.dOOdads
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using Microsoft.Data.Sqlite;

    public abstract class BusinessEntity
    {
        private readonly string _tableName;
        private readonly string _primaryKey;
        private DataTable _table = new DataTable();
        private int _current = -1;

        protected BusinessEntity(string tableName, string primaryKey)
        {
            _tableName = tableName;
            _primaryKey = primaryKey;
        }

        /// <summary>
        /// The database this entity reads and writes: the dbConnection app setting unless set.
        /// </summary>
        public string ConnectionString { get; set; } = ConfigurationManager.AppSettings["dbConnection"];

        public int RowCount
        {
            get { return _table.Rows.Count; }
        }

        public bool LoadAll()
        {
            return Load(null, null);
        }

        /// <summary>
        /// Loads the rows whose column equals the value (all rows when column is null) and makes
        /// the first one current.
        /// </summary>
        protected bool Load(string column, object value)
        {
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM " + _tableName;
                if (column != null)
                {
                    command.CommandText += " WHERE " + column + " = $value";
                    command.Parameters.AddWithValue("$value", value ?? DBNull.Value);
                }
                using (var reader = command.ExecuteReader())
                {
                    _table = new DataTable(_tableName);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        _table.Columns.Add(reader.GetName(i), typeof(object));
                    }
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        _table.Rows.Add(values);
                    }
                }
            }
            _table.AcceptChanges();
            _current = RowCount > 0 ? 0 : -1;
            return RowCount > 0;
        }

        public bool MoveNext()
        {
            if (_current + 1 >= RowCount)
            {
                return false;
            }
            _current++;
            return true;
        }

        /// <summary>
        /// Adds an empty row and makes it current.
        /// </summary>
        public void AddNew()
        {
            if (_table.Columns.Count == 0)
            {
                // A condition that no row meets reads the column names alone.
                Load("0", 1);
            }
            _table.Rows.Add(_table.NewRow());
            _current = RowCount - 1;
        }

        /// <summary>
        /// Inserts added rows, taking back their new key, and updates changed ones.
        /// </summary>
        public void Save()
        {
            using (var connection = Open())
            {
                foreach (DataRow row in _table.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        var columns = _table.Columns.Cast<DataColumn>().Where(c => row[c] != DBNull.Value).ToList();
                        var command = Command(connection, row, columns,
                            "INSERT INTO " + _tableName + " (" + string.Join(", ", columns.Select(c => c.ColumnName)) +
                            ") VALUES (" + string.Join(", ", columns.Select(c => "$" + c.ColumnName)) + "); SELECT last_insert_rowid()");
                        row[_primaryKey] = command.ExecuteScalar();
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        var columns = _table.Columns.Cast<DataColumn>().ToList();
                        Command(connection, row, columns,
                            "UPDATE " + _tableName + " SET " +
                            string.Join(", ", columns.Where(c => c.ColumnName != _primaryKey).Select(c => c.ColumnName + " = $" + c.ColumnName)) +
                            " WHERE " + _primaryKey + " = $" + _primaryKey).ExecuteNonQuery();
                    }
                }
            }
            _table.AcceptChanges();
        }

        protected T GetColumn<T>(string column)
        {
            object value = _table.Rows[_current][column];
            return value == DBNull.Value ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        protected void SetColumn(string column, object value)
        {
            _table.Rows[_current][column] = value ?? DBNull.Value;
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, DataRow row, System.Collections.Generic.IEnumerable<DataColumn> columns, string sql)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var column in columns)
            {
                command.Parameters.AddWithValue("$" + column.ColumnName, row[column]);
            }
            return command;
        }
    }
}
