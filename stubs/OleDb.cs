// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which exists only on Windows.
// It declares the few System.Data.OleDb members that DBFManager calls and hands every statement
// to FoxProSql.Engine (stubs/FoxProSql), which runs it on the real DBF files of the folder
// named by "Data Source" in the connection string.
using System;
using System.Data;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string dataSource = "";

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    dataSource = part.Substring(eq + 1).Trim();
            }
        }

        /// <summary>The folder of free tables that serves as the database.</summary>
        public string DataSource
        {
            get { return dataSource; }
        }

        public void Open()
        {
            if (!FoxProSql.DbfFile.FolderExists(dataSource))
                throw new InvalidOperationException("Invalid path or file name: " + dataSource);
        }

        public void Close()
        {
        }
    }

    public class OleDbCommand
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        public int ExecuteNonQuery()
        {
            return FoxProSql.Engine.Execute(connection.DataSource, commandText);
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommandText = selectCommandText;
            connection = selectConnection;
        }

        public int Fill(DataTable dataTable)
        {
            DataTable result = FoxProSql.Engine.Query(connection.DataSource, selectCommandText);
            dataTable.Merge(result);
            return result.Rows.Count;
        }
    }
}
