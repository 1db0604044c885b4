/*
 * Runs SQL against a folder of FoxPro free tables through the VFP OLE DB provider, opening a new
 * connection for each call and closing it in a finally block. Failures are swallowed: getDBF
 * returns null and ExecDBF returns false, so callers must check the result.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Degree
{
    /// <summary>
    /// FoxPro自由表(DBF)操作类，目录即数据库
    /// </summary>
    public class DBFManager
    {
        public DBFManager()
        {
        }

        private OleDbConnection GetConnection(string path)
        {
            // The data source is a directory, so table names in the SQL resolve to DBF files
            // inside it.
            return new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + path);
        }

        /// <summary>
        /// 查询数据，语句执行失败时返回null
        /// </summary>
        /// <param name="path">DBF文件所在目录</param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable getDBF(string path, string sql)
        {
            OleDbConnection conn = GetConnection(path);
            try
            {
                conn.Open();
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
            catch
            {
                // Any failure, whether in opening, SQL syntax or a missing table, ends up here.
                return null;
            }
            finally
            {
                // Runs after the return value is taken, so the connection is closed on both the
                // success and the failure path.
                conn.Close();
            }
        }

        /// <summary>
        /// 创建DBF表
        /// </summary>
        /// <param name="path">DBF文件所在目录</param>
        /// <param name="sql">create table 语句</param>
        /// <returns></returns>
        public bool CreateDBF(string path, string sql)
        {
            // Table creation is just a non-query statement, so it shares ExecDBF's
            // false-on-failure result.
            return ExecDBF(path, sql);
        }

        /// <summary>
        /// 执行语句，失败时返回false
        /// </summary>
        /// <param name="path">DBF文件所在目录</param>
        /// <param name="sql"></param>
        public bool ExecDBF(string path, string sql)
        {
            OleDbConnection conn = GetConnection(path);
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
