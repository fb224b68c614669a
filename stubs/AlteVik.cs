// Stand-in for the host application's AlteVik namespace, which is not part of this repository:
// the table keys and query ids of the new database, and the host's settings (appSettings in the
// host's App.config: NewDatabase, PriceDecimal and WeightDecimal).
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using DBManager;

namespace AlteVik
{
    public class KeyDefine
    {
        public const int DB_MASTER_PLU = 1;
        public const int DB_MASTER_DISCOUNT = 2;
        public const int DB_MASTER_DEPARTMENT = 3;
        public const int DB_MASTER_GROUP = 4;
        public const int DB_MASTER_TAX = 5;
        public const int DB_MASTER_SALE_MSG = 6;
        public const int DB_MASTER_ORIGIN = 7;
        public const int DB_MASTER_TARE = 8;
        public const int DB_SHOP_USER = 9;
        public const int DB_REPORT = 10;

        // The ids 8 and 11 to 18 are named by number in CDBConverter.
        public const int QUERY_SELECT_ALL_LIST = 1;
        public const int QUERY_DELETE_ALL = 2;
        public const int QUERY_DELETE_CODE = 3;
        public const int QUERY_SELECT_ALL_LIST_PLU_DISCOUNT = 20;
        public const int QUERY_SELECT_ALL_LIST_PLU_REPORT = 21;
        public const int QUERY_SELECT_ALL_LIST_CLERK_REPORT = 22;
        public const int QUERY_SELECT_ALL_LIST_DEPART_REPORT = 23;
        public const int QUERY_SELECT_ALL_LIST_GROUP_REPORT = 24;
        public const int QUERY_SELECT_ALL_LIST_HOURLY_REPORT = 25;
        public const int QUERY_SELECT_ALL_LIST_TAX_REPORT = 26;

        /// <summary>
        /// The code of the default department.
        /// </summary>
        public const int NUM_KEY_DEPT_MIN = 1;
    }

    public class AppDatabase
    {
        public static DBConnect_Type GetMainDBConnectionType()
        {
            return DBConnect_Type.OLEDB;
        }

        public static DBDefine.DBType GetMainDatabaseType()
        {
            return DBDefine.DBType.MS_Access;
        }

        /// <summary>
        /// The new database file named by the NewDatabase setting, relative to the host program.
        /// </summary>
        public static DBDefine.ConnectInfo_OLEDB AppDBConnectInfo()
        {
            DBDefine.ConnectInfo_OLEDB info = new DBDefine.ConnectInfo_OLEDB();
            info.strDataSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationManager.AppSettings["NewDatabase"]);
            return info;
        }
    }

    public class AppInformation
    {
        public static int AppPriceDecimal
        {
            get { return int.Parse(ConfigurationManager.AppSettings["PriceDecimal"]); }
        }

        public static int AppWeightDecimal
        {
            get { return int.Parse(ConfigurationManager.AppSettings["WeightDecimal"]); }
        }
    }

    public class AppDefines
    {
        public class AppDelimiter
        {
            public const string Decimal_Point = ".";
        }
    }

    public class AppFunctions
    {
        /// <summary>
        /// 1250 with 2 decimals becomes "12.50".
        /// </summary>
        public static string ConvertPriceValueFromScale(int value, int decimals, string delimiter)
        {
            return ConvertValueFromScale(value, decimals, delimiter);
        }

        /// <summary>
        /// 150 with 3 decimals becomes "0.150".
        /// </summary>
        public static string ConvertWeightValueFromScale(int value, int decimals, string delimiter)
        {
            return ConvertValueFromScale(value, decimals, delimiter);
        }

        static string ConvertValueFromScale(int value, int decimals, string delimiter)
        {
            decimal dValue = value / (decimal)Math.Pow(10, decimals);
            return dValue.ToString("F" + decimals, CultureInfo.InvariantCulture).Replace(".", delimiter);
        }
    }
}
