// Stand-in for the maker's DBManager library, which is not part of this repository. Jet OLE DB
// is a Windows engine and no served package writes Access files, so an MS_Access data source is
// opened here as a SQLite file through Mono.Data.Sqlite. No database password is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using AlteVik;

namespace DBManager
{
    public enum DBConnect_Type
    {
        OLEDB = 1,
    }

    public class DBDefine
    {
        public enum DBType
        {
            MS_Access = 1,
        }

        public class ConnectInfo_OLEDB
        {
            public string strProvider;
            public string strDataSource;
            public string strUserID;
            public string strUserPassword;
            public string strDBPassword;
            public string strInitCatalog;
        }
    }

    /// <summary>
    /// Every call returns 1 on success and 0 on failure. OpenDB hands out positive ids.
    /// </summary>
    public class CDBManager
    {
        List<string> m_lstConnection = new List<string>();

        /// <summary>
        /// The new database's SQL, named by table key and query id.
        /// </summary>
        static Dictionary<string, string> m_dicQuery = new Dictionary<string, string>
        {
            { Key(KeyDefine.DB_MASTER_PLU, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbPlu" },
            { Key(KeyDefine.DB_MASTER_PLU, KeyDefine.QUERY_DELETE_ALL), "delete from TbPlu" },
            { Key(KeyDefine.DB_MASTER_DISCOUNT, KeyDefine.QUERY_SELECT_ALL_LIST_PLU_DISCOUNT), "select * from TbDiscount" },
            { Key(KeyDefine.DB_MASTER_DISCOUNT, 11), "delete from TbDiscount" },
            { Key(KeyDefine.DB_MASTER_DEPARTMENT, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbDepartment" },
            { Key(KeyDefine.DB_MASTER_DEPARTMENT, KeyDefine.QUERY_DELETE_CODE), "delete from TbDepartment where Code = @0" },
            // 8 clears every department but the default one, which QUERY_DELETE_CODE clears.
            { Key(KeyDefine.DB_MASTER_DEPARTMENT, 8), "delete from TbDepartment where Code <> " + KeyDefine.NUM_KEY_DEPT_MIN },
            { Key(KeyDefine.DB_MASTER_GROUP, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbGroup" },
            { Key(KeyDefine.DB_MASTER_GROUP, KeyDefine.QUERY_DELETE_ALL), "delete from TbGroup" },
            { Key(KeyDefine.DB_MASTER_TAX, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbTax" },
            { Key(KeyDefine.DB_MASTER_TAX, KeyDefine.QUERY_DELETE_ALL), "delete from TbTax" },
            { Key(KeyDefine.DB_MASTER_SALE_MSG, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbSaleMsg" },
            { Key(KeyDefine.DB_MASTER_SALE_MSG, KeyDefine.QUERY_DELETE_ALL), "delete from TbSaleMsg" },
            { Key(KeyDefine.DB_MASTER_ORIGIN, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbOrigin" },
            { Key(KeyDefine.DB_MASTER_ORIGIN, KeyDefine.QUERY_DELETE_ALL), "delete from TbOrigin" },
            { Key(KeyDefine.DB_MASTER_TARE, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbTare" },
            { Key(KeyDefine.DB_MASTER_TARE, KeyDefine.QUERY_DELETE_ALL), "delete from TbTare" },
            { Key(KeyDefine.DB_SHOP_USER, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbUser" },
            { Key(KeyDefine.DB_SHOP_USER, KeyDefine.QUERY_DELETE_ALL), "delete from TbUser" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST), "select * from TbReportScale" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_PLU_REPORT), "select * from TbReportPlu" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_CLERK_REPORT), "select * from TbReportClerk" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_DEPART_REPORT), "select * from TbReportDept" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_GROUP_REPORT), "select * from TbReportGroup" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_HOURLY_REPORT), "select * from TbReportHourly" },
            { Key(KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_TAX_REPORT), "select * from TbReportTax" },
            { Key(KeyDefine.DB_REPORT, 12), "delete from TbReportScale" },
            { Key(KeyDefine.DB_REPORT, 13), "delete from TbReportPlu" },
            { Key(KeyDefine.DB_REPORT, 14), "delete from TbReportGroup" },
            { Key(KeyDefine.DB_REPORT, 15), "delete from TbReportClerk" },
            { Key(KeyDefine.DB_REPORT, 16), "delete from TbReportHourly" },
            { Key(KeyDefine.DB_REPORT, 17), "delete from TbReportTax" },
            { Key(KeyDefine.DB_REPORT, 18), "delete from TbReportDept" },
        };

        static string Key(int tableKey, int queryID)
        {
            return tableKey + "/" + queryID;
        }

        /// <summary>
        /// The SQL of a table key and query id, or null where none is given.
        /// </summary>
        static string Query(int tableKey, int queryID)
        {
            string strQuery;
            m_dicQuery.TryGetValue(Key(tableKey, queryID), out strQuery);
            return strQuery;
        }

        /// <summary>
        /// An id that OpenDB did not hand out throws here, and the caller returns 0.
        /// </summary>
        SqliteConnection Connect(int dbID)
        {
            SqliteConnection connection = new SqliteConnection(m_lstConnection[dbID - 1]);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Fails, as Jet does, on a data source that does not exist or is not a database.
        /// </summary>
        public int OpenDB(byte connectType, byte dbType, DBDefine.ConnectInfo_OLEDB connectInfo, ref int dbID)
        {
            if (connectType != (byte)DBConnect_Type.OLEDB || dbType != (byte)DBDefine.DBType.MS_Access
                || File.Exists(connectInfo.strDataSource) == false)
            {
                return 0;
            }

            string strConnection = "Data Source=" + connectInfo.strDataSource;
            try
            {
                using (SqliteConnection connection = new SqliteConnection(strConnection))
                {
                    connection.Open();
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = "select count(*) from sqlite_master";
                    command.ExecuteScalar();
                }
            }
            catch (Exception)
            {
                return 0;
            }

            m_lstConnection.Add(strConnection);
            dbID = m_lstConnection.Count;
            return 1;
        }

        public int SelectCmdByQuery(int dbID, string query, ref DataTable table)
        {
            table = new DataTable();
            return Run(dbID, query, null, table);
        }

        public int SelectCmd(int dbID, int tableKey, int queryID, ArrayList args, ref DataTable table)
        {
            table = new DataTable();
            return Run(dbID, Query(tableKey, queryID), args, table);
        }

        public int ExcuteCmd(int dbID, int tableKey, int queryID, ArrayList args)
        {
            return Run(dbID, Query(tableKey, queryID), args, null);
        }

        /// <summary>
        /// Inserts the added rows of the table into the table of that name, all or none.
        /// </summary>
        public int ExcuteCmd(int dbID, string tableName, DataTable table)
        {
            List<string> lstColumn = new List<string>();
            List<string> lstParameter = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                lstColumn.Add("[" + column.ColumnName + "]");
                lstParameter.Add("@" + column.Ordinal);
            }
            string strInsert = string.Format("insert into [{0}] ({1}) values ({2})", tableName,
                string.Join(", ", lstColumn), string.Join(", ", lstParameter));

            try
            {
                using (SqliteConnection connection = Connect(dbID))
                {
                    using (SqliteTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            if (row.RowState != DataRowState.Added)
                            {
                                continue;
                            }
                            SqliteCommand command = connection.CreateCommand();
                            command.Transaction = transaction;
                            command.CommandText = strInsert;
                            foreach (DataColumn column in table.Columns)
                            {
                                command.Parameters.AddWithValue("@" + column.Ordinal, row[column]);
                            }
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Runs one query with the args bound as @0, @1 and so on, and fills the table when one is
        /// given.
        /// </summary>
        int Run(int dbID, string query, ArrayList args, DataTable table)
        {
            if (query == null)
            {
                return 0;
            }

            try
            {
                using (SqliteConnection connection = Connect(dbID))
                {
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = query;
                    for (int i = 0; args != null && i < args.Count; i++)
                    {
                        command.Parameters.AddWithValue("@" + i, args[i]);
                    }

                    if (table == null)
                    {
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        new SqliteDataAdapter(command).Fill(table);
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }
    }
}
