/*
 * Copies data from two older Access databases, a master-data file and a report file, into the
 * application's main database, renaming tables and columns and converting some values on the way.
 * The constructor opens the target database and builds, for each new table name, a list of
 * old-to-new column pairs. The old files are opened with OpenOldDB and OpenOldReportDB, and the
 * progress dialog is created by ShowForm. Each public ProcConvert method reads one old table into
 * m_tableOld, clears the target table, loads it into m_tableNew and hands off to ProcConvertData,
 * which maps rows field by field, reports progress and writes the result. Discount dates, weekdays
 * and type codes are rebuilt by CheckExceptionData, and price, weight and ratio columns are
 * rescaled by ConvertValueFromScale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DBManager;
using AlteVik;
using System.Data;
using System.IO;

namespace DBConverter
{
    /// <summary>
    /// Holds three database handles (target, old master file, old report file), the name-mapping
    /// tables, the two working DataTables and the progress state. m_curWorkTableIndex is only ever
    /// incremented, so one instance drives one pass through the tables.
    /// </summary>
    public class CDBConverter
    {
        #region 생성자

        /// <summary>
        /// Opens the target database first, then registers table pairs and column pairs.
        /// ProcConvertData reads m_dicMatchField with the indexer, so a table without a registered
        /// column list makes a conversion throw KeyNotFoundException.
        /// </summary>
        public CDBConverter()
        {
            // Connects with the application's configured connection type, database type and
            // connection info; OpenDB writes the connection id into m_nNewDBID by reference.
            OpenNewDB();

            #region 테이블명 대응표 생성(old, new)

            // Each call links an old table name to its new one. Dictionary.Add throws
            // ArgumentException if the same old name is registered twice, which would abort the
            // constructor.
            AddTableMatch(COldTableInfo.NAME_PLU, "TbPlu");
            AddTableMatch(COldTableInfo.NAME_DISCOUNT, "TbDiscount");
            AddTableMatch(COldTableInfo.NAME_DEPART, "TbDepartment");
            AddTableMatch(COldTableInfo.NAME_GROUP, "TbGroup");
            AddTableMatch(COldTableInfo.NAME_TAX, "TbTax");
            AddTableMatch(COldTableInfo.NAME_SALEMSG, "TbSaleMsg");
            AddTableMatch(COldTableInfo.NAME_ORIGIN, "TbOrigin");
            AddTableMatch(COldTableInfo.NAME_TARE, "TbTare");
            AddTableMatch(COldTableInfo.NAME_USER, "TbUser");
            AddTableMatch(COldTableInfo.NAME_REPORT_SCALE, "TbReportScale");
            AddTableMatch(COldTableInfo.NAME_REPORT_PLU, "TbReportPlu");
            AddTableMatch(COldTableInfo.NAME_REPORT_CLERK, "TbReportClerk");
            AddTableMatch(COldTableInfo.NAME_REPORT_DEPART, "TbReportDept");
            AddTableMatch(COldTableInfo.NAME_REPORT_GROUP, "TbReportGroup");
            AddTableMatch(COldTableInfo.NAME_REPORT_HOURLY, "TbReportHourly");
            AddTableMatch(COldTableInfo.NAME_REPORT_TAX, "TbReportTax");
            #endregion

            #region 각 테이블별 컬럼명 대응표 생성(old, new)
            // Each call appends pairs under one new table name; the list order is the order in
            // which ProcConvertData visits the fields of every row.
            ProcFieldMatchPlu();
            ProcFieldMatchDiscount();
            ProcFieldMatchDepart();
            ProcFieldMatchGroup();
            ProcFieldMatchTax();
            ProcFieldMatchSaleMsg();
            ProcFieldMatchOrigin();
            ProcFieldMatchTare();
            ProcFieldMatchUser();
            ProcFieldMatchReportScale();
            ProcFieldMatchReportPlu();
            ProcFieldMatchReportClerk();
            ProcFieldMatchReportDepart();
            ProcFieldMatchReportGroup();
            ProcFieldMatchReportHourly();
            ProcFieldMatchReportTax();
            #endregion
        }
        #endregion


        #region 멤버 변수

        /// <summary>
        /// Wrapper for the target database; every delete, select and final write in the ProcConvert
        /// methods goes through it together with m_nNewDBID.
        /// </summary>
        DBManager.CDBManager m_NewDBManager = new DBManager.CDBManager();
        /// <summary>
        /// Wrapper for the old master-data file, opened by OpenOldDB; the first nine ProcConvert
        /// methods read from it.
        /// </summary>
        DBManager.CDBManager m_OldDBManager = new DBManager.CDBManager();
        /// <summary>
        /// Wrapper for the old report file, opened by OpenOldReportDB; the report ProcConvert
        /// methods read from it.
        /// </summary>
        DBManager.CDBManager m_OldReportDBManager = new DBManager.CDBManager();

        /// <summary>
        /// Old table name to new table name, filled only by AddTableMatch.
        /// </summary>
        Dictionary<string, string> m_dicMatchTable = new Dictionary<string, string>();
        /// <summary>
        /// New table name to its ordered list of old/new column pairs, filled by AddFieldMatch and
        /// read by ProcConvertData.
        /// </summary>
        Dictionary<string, List<CMatchField>> m_dicMatchField = new Dictionary<string, List<CMatchField>>();

        /// <summary>
        /// Connection ids set by OpenDB. 0 means not opened, and the Open methods treat any
        /// positive id as already open and don't reconnect.
        /// </summary>
        int m_nNewDBID = 0;
        int m_nOldDBID = 0;
        int m_nOldReportDBID = 0;

        /// <summary>
        /// Rows of the old table being converted; each ProcConvert method replaces it through the
        /// ref parameter of SelectCmdByQuery.
        /// </summary>
        DataTable m_tableOld;
        /// <summary>
        /// Target table: loaded after the delete step, filled with converted rows by
        /// ProcConvertData and then written back as a whole.
        /// </summary>
        DataTable m_tableNew;

        /// <summary>
        /// Progress dialog. It stays null until ShowForm runs, and ProcConvertData calls it without
        /// a null check, so it must exist before any conversion.
        /// </summary>
        frmDBConverter m_dlgDBConverter = null;
        /// <summary>
        /// Dialog slot for the table now being converted. It starts at 0 and each ProcConvert
        /// method adds one after its table, so the order of calls decides which slot each table
        /// reports into, and skipping a call shifts all later tables.
        /// </summary>
        int m_curWorkTableIndex;
        #endregion


        #region 윈도우 폼=====================================================

        /// <summary>
        /// Creates the dialog with a reference back to this converter and shows it modally; the
        /// call blocks until the dialog closes and returns its DialogResult. The field is set
        /// before ShowDialog, so code running while the dialog is open can already report progress
        /// to it.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowForm()
        {
            m_dlgDBConverter = new frmDBConverter(this);
            return m_dlgDBConverter.ShowDialog();
        }
        #endregion

        #region 멤버 클래스
        /// <summary>
        /// Table names in the old Access files. The first nine are read from the master file and
        /// the REPORT_ ones from the report file; each appears once in the constructor's table
        /// pairs and once in a ProcConvert query.
        /// </summary>
        private class COldTableInfo
        {
            public const string NAME_PLU = "PLU_DATA";
            public const string NAME_DISCOUNT = "DISCOUNT_DATA";
            public const string NAME_DEPART = "TABLE1_DEPT";
            public const string NAME_GROUP = "TABLE1_GROUP";
            public const string NAME_TAX = "TABLE1_TAXRATE";
            public const string NAME_SALEMSG = "TABLE1_HEADERMSG";
            public const string NAME_ORIGIN = "TABLE1_ORIGIN";
            public const string NAME_TARE = "TABLE1_TARE";
            public const string NAME_USER = "SHOP_USER";

            public const string NAME_REPORT_SCALE = "REPORT_SCALE";
            public const string NAME_REPORT_PLU = "REPORT_PLU";
            public const string NAME_REPORT_CLERK = "REPORT_CLERK";
            public const string NAME_REPORT_DEPART = "REPORT_DEPT";
            public const string NAME_REPORT_GROUP = "REPORT_GROUP";
            public const string NAME_REPORT_HOURLY = "REPORT_HOURLY";
            public const string NAME_REPORT_TAX = "REPORT_TAX";
        }

        /// <summary>
        /// One old column name and the target column it feeds. Both are set only by the constructor
        /// and exposed read-only, so a pair can't change after registration.
        /// </summary>
        public class CMatchField
        {
            string strOldName;
            string strNewName;

            public CMatchField(string oldName, string newName)
            {
                strOldName = oldName;
                strNewName = newName;
            }

            public string OldName { get { return strOldName; } }
            public string NewName { get { return strNewName; } }
        }

        #endregion

        #region 멤버 함수

        #region 컬럼 필드 대응표 생성 함수

        /// <summary>
        /// Old PLU columns are named IDnnn. The numbers have gaps and only the listed ones are
        /// copied; any listed column missing from the old table is skipped per row, because reading
        /// it throws and leaves the value null in ProcConvertData.
        /// </summary>
        void ProcFieldMatchPlu()
        {
            AddFieldMatch("TbPlu", "ID001", "DeptNo");
            AddFieldMatch("TbPlu", "ID002", "PluNo");
            AddFieldMatch("TbPlu", "ID003", "PreFix");
            AddFieldMatch("TbPlu", "ID004", "PluType");
            AddFieldMatch("TbPlu", "ID005", "UnitWeight");
            // UnitPrice, TarePercentLimit, TarePercent, SpecialPrice, Tare and FixedWeight are
            // rescaled by ConvertValueFromScale, whose switch keys on these new names, not on the
            // old IDnnn names.
            AddFieldMatch("TbPlu", "ID006", "UnitPrice");
            AddFieldMatch("TbPlu", "ID007", "CurrencyNo");
            AddFieldMatch("TbPlu", "ID008", "TaxNo");
            AddFieldMatch("TbPlu", "ID009", "GroupNo");
            AddFieldMatch("TbPlu", "ID010", "Name1");
            AddFieldMatch("TbPlu", "ID011", "ItemCode");
            AddFieldMatch("TbPlu", "ID012", "TareNo");
            AddFieldMatch("TbPlu", "ID013", "Tare");
            AddFieldMatch("TbPlu", "ID014", "Pieces");
            AddFieldMatch("TbPlu", "ID015", "QuantityUnitNo");
            AddFieldMatch("TbPlu", "ID016", "SellByDate");
            AddFieldMatch("TbPlu", "ID017", "SellByTime");
            AddFieldMatch("TbPlu", "ID018", "PackedDate");
            AddFieldMatch("TbPlu", "ID019", "PackedTime");
            AddFieldMatch("TbPlu", "ID020", "ProduceDate");
            AddFieldMatch("TbPlu", "ID021", "CostPrice");
            AddFieldMatch("TbPlu", "ID022", "CookByDate");
            AddFieldMatch("TbPlu", "ID023", "TarePercentLimit");
            AddFieldMatch("TbPlu", "ID024", "TarePercent");
            AddFieldMatch("TbPlu", "ID025", "IngredientNo");
            AddFieldMatch("TbPlu", "ID026", "UseFixedPrice");
            AddFieldMatch("TbPlu", "ID030", "Name2");
            AddFieldMatch("TbPlu", "ID031", "Name3");
            AddFieldMatch("TbPlu", "ID035", "TraceabilityNo");
            AddFieldMatch("TbPlu", "ID039", "FontSize1");
            AddFieldMatch("TbPlu", "ID040", "FontSize2");
            AddFieldMatch("TbPlu", "ID041", "FontSize3");
            AddFieldMatch("TbPlu", "ID042", "FontSize4");
            AddFieldMatch("TbPlu", "ID043", "FontSize5");
            AddFieldMatch("TbPlu", "ID044", "FontSize6");
            AddFieldMatch("TbPlu", "ID045", "FontSize7");
            AddFieldMatch("TbPlu", "ID046", "FontSize8");
            AddFieldMatch("TbPlu", "ID049", "ExeBarcode");
            AddFieldMatch("TbPlu", "ID050", "Bonus");
            AddFieldMatch("TbPlu", "ID051", "TraceabilityFlag");
            AddFieldMatch("TbPlu", "ID055", "OriginNo");
            AddFieldMatch("TbPlu", "ID060", "LinkPluCount");
            AddFieldMatch("TbPlu", "ID061", "LinkDeptNo1");
            AddFieldMatch("TbPlu", "ID062", "LinkDeptNo2");
            AddFieldMatch("TbPlu", "ID064", "CoupleDeptNo");
            AddFieldMatch("TbPlu", "ID065", "LinkPluNo1");
            AddFieldMatch("TbPlu", "ID066", "LinkPluNo2");
            AddFieldMatch("TbPlu", "ID068", "CouplePLUNo");
            AddFieldMatch("TbPlu", "ID069", "RefPLUNo");
            AddFieldMatch("TbPlu", "ID070", "NutrifactNo");
            AddFieldMatch("TbPlu", "ID071", "RefDeptNo");
            AddFieldMatch("TbPlu", "ID076", "SellByDateFlag");
            AddFieldMatch("TbPlu", "ID077", "SellByTimeFlag");
            AddFieldMatch("TbPlu", "ID078", "PackedDateFlag");
            AddFieldMatch("TbPlu", "ID079", "PackedTimeFlag");
            AddFieldMatch("TbPlu", "ID080", "LabelNo");
            AddFieldMatch("TbPlu", "ID081", "AuxLabelNo");
            AddFieldMatch("TbPlu", "ID085", "BarcodeID");
            AddFieldMatch("TbPlu", "ID086", "BarcodeID2");
            AddFieldMatch("TbPlu", "ID090", "SaleMsgNo");
            AddFieldMatch("TbPlu", "ID091", "SpecialPrice");
            AddFieldMatch("TbPlu", "ID092", "Name4");
            AddFieldMatch("TbPlu", "ID093", "Name5");
            AddFieldMatch("TbPlu", "ID094", "Name6");
            AddFieldMatch("TbPlu", "ID095", "Name7");
            AddFieldMatch("TbPlu", "ID096", "Name8");
            AddFieldMatch("TbPlu", "ID099", "DtIngredientText");
            AddFieldMatch("TbPlu", "ID100", "FixedWeight");
            AddFieldMatch("TbPlu", "ID101", "PictureFile");
            AddFieldMatch("TbPlu", "ID102", "SafetyCode");
            AddFieldMatch("TbPlu", "ID111", "Category1");
            AddFieldMatch("TbPlu", "ID112", "Category2");
            AddFieldMatch("TbPlu", "ID113", "Category3");
            AddFieldMatch("TbPlu", "ID114", "SendFlag");
            AddFieldMatch("TbPlu", "ID115", "WorkFlag");
            AddFieldMatch("TbPlu", "ID116", "UpdateDate");
            AddFieldMatch("TbPlu", "ID300", "DtIngredientText2");
        }

        /// <summary>
        /// The date, weekday and DATA_DCTYPE entries never reach the plain copy step:
        /// CheckExceptionData claims them by old name and writes BeginDate, EndDate, the seven
        /// weekday flags and a looked-up DCType itself.
        /// </summary>
        void ProcFieldMatchDiscount()
        {
            AddFieldMatch("TbDiscount", "DEPT_CODE", "DeptNo");
            AddFieldMatch("TbDiscount", "DATA_PLU", "PluNo");
            AddFieldMatch("TbDiscount", "DATA_NAME", "PluName");
            AddFieldMatch("TbDiscount", "DATA_TYPE", "PluType");
            AddFieldMatch("TbDiscount", "DATA_DCTYPE", "DCType");
            AddFieldMatch("TbDiscount", "DATA_TARGET1", "Target1");
            AddFieldMatch("TbDiscount", "DATA_VALUE1", "Value1");
            AddFieldMatch("TbDiscount", "DATA_TARGET2", "Target2");
            AddFieldMatch("TbDiscount", "DATA_VALUE2", "Value2");
            // Year, month and day are three old columns. The year entry builds the combined
            // BeginDate; the month and day entries are claimed and dropped so they are not copied
            // a second time.
            AddFieldMatch("TbDiscount", "DATA_STARTYEAR", "");
            AddFieldMatch("TbDiscount", "DATA_STARTMONTH", "");
            AddFieldMatch("TbDiscount", "DATA_STARTDAY", "");
            AddFieldMatch("TbDiscount", "DATA_ENDYEAR", "");
            AddFieldMatch("TbDiscount", "DATA_ENDMONTH", "");
            AddFieldMatch("TbDiscount", "DATA_ENDDAY", "");
            // Start and end times are plain copies; only the dates are rebuilt.
            AddFieldMatch("TbDiscount", "DATA_STARTTIME", "BeginTime");
            AddFieldMatch("TbDiscount", "DATA_ENDTIME", "EndTime");
            AddFieldMatch("TbDiscount", "DATA_WEEK", "");
            AddFieldMatch("TbDiscount", "DATA_FSP", "FSP");
        }

        /// <summary>
        /// Department, group, tax, sale-message, origin, tare and user tables are small code/name
        /// lookups mapped one old column to one new column.
        /// </summary>
        void ProcFieldMatchDepart()
        {
            AddFieldMatch("TbDepartment", "DEPT_CODE", "Code");
            AddFieldMatch("TbDepartment", "DEPT_SPEEDKEY", "Speedkey");
            AddFieldMatch("TbDepartment", "DEPT_NAME", "DeptName");
        }

        void ProcFieldMatchGroup()
        {
            AddFieldMatch("TbGroup", "GROUP_CODE", "Code");
            AddFieldMatch("TbGroup", "GROUP_DESCRIPTION", "GroupName");
        }

        /// <summary>
        /// TAXRATE_RATIO feeds Ratio, which ConvertValueFromScale divides by 100.
        /// </summary>
        void ProcFieldMatchTax()
        {
            AddFieldMatch("TbTax", "TAXRATE_CODE", "Code");
            AddFieldMatch("TbTax", "TAXRATE_TYPE", "TaxType");
            AddFieldMatch("TbTax", "TAXRATE_RATIO", "Ratio");
        }

        void ProcFieldMatchSaleMsg()
        {
            AddFieldMatch("TbSaleMsg", "HEADERMSG_CODE", "Code");
            AddFieldMatch("TbSaleMsg", "HEADERMSG_MESSAGE", "Message");
        }

        void ProcFieldMatchOrigin()
        {
            AddFieldMatch("TbOrigin", "ORIGIN_CODE", "Code");
            AddFieldMatch("TbOrigin", "ORIGIN_TEXT", "OriginName");
        }

        /// <summary>
        /// TARE_VALUE feeds TareValue, which ConvertValueFromScale rescales as a weight.
        /// </summary>
        void ProcFieldMatchTare()
        {
            AddFieldMatch("TbTare", "TARE_CODE", "Code");
            AddFieldMatch("TbTare", "TARE_TYPE", "TareType");
            AddFieldMatch("TbTare", "TARE_VALUE", "TareValue");
            AddFieldMatch("TbTare", "TARE_NAME", "TareName");
        }

        /// <summary>
        /// User rows are copied column by column, password included, with no conversion.
        /// </summary>
        void ProcFieldMatchUser()
        {
            AddFieldMatch("TbUser", "USER_NO", "Code");
            AddFieldMatch("TbUser", "USER_NAME", "UserName");
            AddFieldMatch("TbUser", "USER_NICKNAME", "Nickname");
            AddFieldMatch("TbUser", "USER_PASSWORD", "UserPassword");
            AddFieldMatch("TbUser", "USER_LEVEL", "UserLevel");
        }

        /// <summary>
        /// Registers country columns under TbCountry; the first AddFieldMatch call for a table
        /// creates its list.
        /// </summary>
        void ProcFieldMatchCountry()
        {
            AddFieldMatch("TbCountry", "COUNTRY_CODE", "Code");
            AddFieldMatch("TbCountry", "COUNTRY_TEXT", "CountryName");
        }

        /// <summary>
        /// Customer name, telephone, credit limit and three address lines, each copied to the
        /// column of the same meaning.
        /// </summary>
        void ProcFieldMatchCustomer()
        {
            AddFieldMatch("TbCustomer", "CODE", "Code");
            AddFieldMatch("TbCustomer", "CUSTOMERNAME", "CustomerName");
            AddFieldMatch("TbCustomer", "TELEPHONE", "Telephone");
            AddFieldMatch("TbCustomer", "CREDITLIMIT", "CreditLimit");
            AddFieldMatch("TbCustomer", "ADDRESS1", "Address1");
            AddFieldMatch("TbCustomer", "ADDRESS2", "Address2");
            AddFieldMatch("TbCustomer", "ADDRESS3", "Address3");
        }

        /// <summary>
        /// Cutting-hall code, its country code and name.
        /// </summary>
        void ProcFieldMatchCuttingHall()
        {
            AddFieldMatch("TbCuttingHall", "CODE", "Code");
            AddFieldMatch("TbCuttingHall", "COUNTRYCODE", "CountryCode");
            AddFieldMatch("TbCuttingHall", "CUTTINGHALLNAME", "CuttingHallName");
        }

        /// <summary>
        /// Ingredient code and text.
        /// </summary>
        void ProcFieldMatchIngredient()
        {
            AddFieldMatch("TbIngredient", "CODE", "Code");
            AddFieldMatch("TbIngredient", "INGTEXT", "IngText");
        }

        /// <summary>
        /// Barcode number becomes Code; description, type, format number and format keep their
        /// meaning under new names.
        /// </summary>
        void ProcFieldMatchBarcode()
        {
            AddFieldMatch("TbBarcode", "BARCODE_NUM", "Code");
            AddFieldMatch("TbBarcode", "BARCODE_DESCRIPTION", "BarcodeName");
            AddFieldMatch("TbBarcode", "BARCODE_TYPE", "BarcodeType");
            AddFieldMatch("TbBarcode", "BARCODE_FORMATNUM", "FormatNo");
            AddFieldMatch("TbBarcode", "BARCODE_FORMAT", "Format");
        }

        /// <summary>
        /// Scale report totals come in groups of four per transaction kind: the money total
        /// (renamed Volume), count, weight and quantity. The reset date, reset time and scale id
        /// head every report table.
        /// </summary>
        void ProcFieldMatchReportScale()
        {
            AddFieldMatch("TbReportScale", "REPORT_SCALE_DATE", "ResetDate");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_TIME", "ResetTime");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_SCALE_ID", "ScaleID");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_AMOUNT", "AmountVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_AMOUNT_COUNT", "AmountCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_AMOUNT_WEIGHT", "AmountWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_AMOUNT_QTY", "AmountQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_VOID", "VoidVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_VOID_COUNT", "VoidCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_VOID_WEIGHT", "VoidWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_VOID_QTY", "VoidQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_REPACK", "RepackVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_REPACK_COUNT", "RepackCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_REPACK_WEIGHT", "RepackWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_REPACK_QTY", "RepackQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_OVER_RIDE", "OverrideVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_OVER_RIDE_COUNT", "OverrideCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_OVER_RIDE_WEIGHT", "OverrideWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_OVER_RIDE_QTY", "OverrideQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_DISCOUNT", "DiscountVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_DISCOUNT_COUNT", "DiscountCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_DISCOUNT_WEIGHT", "DiscountWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_DISCOUNT_QTY", "DiscountQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PREPACK", "PrepackVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PREPACK_COUNT", "PrepackCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PREPACK_WEIGHT", "PrepackWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PREPACK_QTY", "PrepackQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCASH", "PCashVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCASH_COUNT", "PCashCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCASH_WEIGHT", "PCashWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCASH_QTY", "PCashQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_RETURN", "ReturnVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_RETURN_COUNT", "ReturnCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_RETURN_WEIGHT", "ReturnWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_RETURN_QTY", "ReturnQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PPIN_CH", "PPinVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PPIN_CH_COUNT", "PPinCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PPIN_CH_WEIGHT", "PPinWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PPIN_CH_QTY", "PPinQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCHECK", "PCheckVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCHECK_COUNT", "PCheckCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCHECK_WEIGHT", "PCheckWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCHECK_QTY", "PCheckQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT", "PCreditVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_COUNT", "PCreditCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_WEIGHT", "PCreditWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_QTY", "PCreditQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PC_NOTE", "PCNoteVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PC_NOTE_COUNT", "PCNoteCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PC_NOTE_WEIGHT", "PCNoteWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PC_NOTE_QTY", "PCNoteQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCOUPON", "PCouponVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCOUPON_COUNT", "PCouponCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCOUPON_WEIGHT", "PCouponWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCOUPON_QTY", "PCouponQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PBONUS", "PBonusVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PBONUS_COUNT", "PBonusCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PBONUS_WEIGHT", "PBonusWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PBONUS_QTY", "PBonusQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_S", "PCreditSVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_S_COUNT", "PCreditSCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_S_WEIGHT", "PCreditSWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_PCREDIT_S_QTY", "PCreditSQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_CHANGE", "ChangeVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CHANGE_COUNT", "ChangeCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CHANGE_WEIGHT", "ChangeWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CHANGE_QTY", "ChangeQty");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_CUSTOMER", "CustomerVolume");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CUSTOMER_COUNT", "CustomerCount");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CUSTOMER_WEIGHT", "CustomerWeight");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CUSTOMER_QTY", "CustomerQty");

            // Single counter with no weight or quantity companions.
            AddFieldMatch("TbReportScale", "REPORT_SCALE_CD_OPEN", "CDOpen");

            AddFieldMatch("TbReportScale", "REPORT_SCALE_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_UPLOAD_DATE", "UploadTime");
            AddFieldMatch("TbReportScale", "REPORT_SCALE_SCALE_IP", "ScaleIp");
        }

        /// <summary>
        /// PLU report rows are keyed by department, PLU number and PLU type; label and prepack
        /// totals have only two of the four usual measures.
        /// </summary>
        void ProcFieldMatchReportPlu()
        {
            AddFieldMatch("TbReportPlu", "REPORT_PLU_DATE", "ResetDate");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_TIME", "ResetTime");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_SCALE_ID", "ScaleID");

            // Department, PLU number and type identify the item the totals belong to.
            AddFieldMatch("TbReportPlu", "REPORT_PLU_DEPT", "DeptNo");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_PLU", "PluNo");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_TYPE", "PluType");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_VOLUME", "AmountVolume");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_SUBCOUNT", "AmountCount");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_WEIGHT", "AmountWeight");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_QTY", "AmountQty");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_LABEL_VOL", "LabelVolume");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_LABEL_CNT", "LabelCount");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_PREPACKVOL", "PrepackVolume");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_PREPACKWGT", "PrepackWeight");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_TAX", "Tax");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportPlu", "REPORT_PLU_UPLOAD_TIME", "UploadTime");

            AddFieldMatch("TbReportPlu", "REPORT_PLU_SCALE_IP", "ScaleIP");
        }

        /// <summary>
        /// Tax report rows hold nine rate/volume pairs, each old TAXn and VOL_TAXn pair becoming
        /// TaxRaten and TaxVolumen.
        /// </summary>
        void ProcFieldMatchReportTax()
        {
            AddFieldMatch("TbReportTax", "REPORT_TAX_DATE", "ResetDate");
            AddFieldMatch("TbReportTax", "REPORT_TAX_TIME", "ResetTime");
            AddFieldMatch("TbReportTax", "REPORT_TAX_SCALE", "ScaleID");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX1", "TaxRate1");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX1", "TaxVolume1");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX2", "TaxRate2");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX2", "TaxVolume2");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX3", "TaxRate3");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX3", "TaxVolume3");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX4", "TaxRate4");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX4", "TaxVolume4");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX5", "TaxRate5");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX5", "TaxVolume5");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX6", "TaxRate6");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX6", "TaxVolume6");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX7", "TaxRate7");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX7", "TaxVolume7");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX8", "TaxRate8");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX8", "TaxVolume8");

            AddFieldMatch("TbReportTax", "REPORT_TAX_TAX9", "TaxRate9");
            AddFieldMatch("TbReportTax", "REPORT_TAX_VOL_TAX9", "TaxVolume9");

            AddFieldMatch("TbReportTax", "REPORT_TAX_SCALE_IP", "ScaleIP");

            AddFieldMatch("TbReportTax", "REPORT_TAX_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportTax", "REPORT_TAX_UPLOAD_TIME", "UploadTime");
        }

        /// <summary>
        /// Hourly report rows carry the hour bucket in HourZone plus total and prepack groups of
        /// four.
        /// </summary>
        void ProcFieldMatchReportHourly()
        {
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_DATE", "ResetDate");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_TIME", "ResetTime");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SCALE_ID", "ScaleID");

            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_HOUR", "HourZone");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SUBTOTAL", "AmountVolume");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SUBTOTALCOUNT", "AmountCount");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SUBTOTALWEIGHT", "AmountWeight");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SUBTOTALQTY", "AmountQty");

            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_PREPACKSALE", "PrepackVolume");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_PREPACKCOUNT", "PrepackCount");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_PREPACKWEIGHT", "PrepackWeight");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_PREPACKQTY", "PrepackQty");

            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_UPLOAD_TIME", "UploadTime");
            AddFieldMatch("TbReportHourly", "REPORT_HOURLY_SCALE_IP", "ScaleIP");
        }

        /// <summary>
        /// Group report rows are keyed by GroupNo, with total and prepack groups of four.
        /// </summary>
        void ProcFieldMatchReportGroup()
        {
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_DATE", "ResetDate");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_TIME", "ResetTime");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SCALE_ID", "ScaleID");

            AddFieldMatch("TbReportGroup", "REPORT_GROUP_GROUPID", "GroupNo");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SUBTOTAL", "AmountVolume");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SUBTOTAL_COUNT", "AmountCount");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SUBTOTAL_WEIGHT", "AmountWeight");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SUBTOTAL_QTY", "AmountQty");

            AddFieldMatch("TbReportGroup", "REPORT_GROUP_PREPACK", "PrepackVolume");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_PREPACK_COUNT", "PrepackCount");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_PREPACK_WEIGHT", "PrepackWeight");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_PREPACK_QTY", "PrepackQty");

            AddFieldMatch("TbReportGroup", "REPORT_GROUP_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_UPLOAD_TIME", "UploadTime");
            AddFieldMatch("TbReportGroup", "REPORT_GROUP_SCALE_IP", "ScaleIP");
        }

        /// <summary>
        /// Department report rows are keyed by DeptNo, with total, prepack and return groups of
        /// four.
        /// </summary>
        void ProcFieldMatchReportDepart()
        {
            AddFieldMatch("TbReportDept", "REPORT_DEPT_DATE", "ResetDate");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_TIME", "ResetTime");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SCALE_ID", "ScaleID");

            AddFieldMatch("TbReportDept", "REPORT_DEPT_NUM", "DeptNo");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SUBTOTALSALE", "AmountVolume");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SUBTOTALCOUNT", "AmountCount");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SUBTOTALWEIGHT", "AmountWeight");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SUBTOTALQTY", "AmountQty");

            AddFieldMatch("TbReportDept", "REPORT_DEPT_PREPACKSALE", "PrepackVolume");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_PREPACKCOUNT", "PrepackCount");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_PREPACKWEIGHT", "PrepackWeight");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_PREPACKQTY", "PrepackQty");

            AddFieldMatch("TbReportDept", "REPORT_DEPT_RETURN", "ReturnVolume");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_RETURNCOUNT", "ReturnCount");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_RETURNWEIGHT", "ReturnWeight");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_RETURNQTY", "ReturnQty");

            AddFieldMatch("TbReportDept", "REPORT_DEPT_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_UPLOAD_TIME", "UploadTime");
            AddFieldMatch("TbReportDept", "REPORT_DEPT_SCALE_IP", "ScaleIP");
        }

        /// <summary>
        /// Clerk report rows follow the scale report layout, keyed by ClerkNo, with an extra
        /// negative-sales group and no customer group.
        /// </summary>
        void ProcFieldMatchReportClerk()
        {
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_DATE", "ResetDate");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_TIME", "ResetTime");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SCALE_ID", "ScaleID");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CLERK", "ClerkNo");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SUMMARY", "AmountVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SUMMARY_COUNT", "AmountCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SUMMARY_WEIGHT", "AmountWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SUMMARY_QTY", "AmountQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_VOID", "VoidVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_VOID_COUNT", "VoidCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_VOID_WEIGHT", "VoidWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_VOID_QTY", "VoidQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_REPACK", "RepackVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_REPACK_COUNT", "RepackCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_REPACK_WEIGHT", "RepackWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_REPACK_QTY", "RepackQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_OVER_RIDE", "OverrideVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_OVER_RIDE_COUNT", "OverrideCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_OVER_RIDE_WEIGHT", "OverrideWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_OVER_RIDE_QTY", "OverrideQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_DISCOUNT", "DiscountVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_DISCOUNT_COUNT", "DiscountCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_DISCOUNT_WEIGHT", "DiscountWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_DISCOUNT_QTY", "DiscountQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PREPACK", "PrepackVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PREPACK_COUNT", "PrepackCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PREPACK_WEIGHT", "PrepackWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PREPACK_QTY", "PrepackQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCASH", "PCashVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCASH_COUNT", "PCashCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCASH_WEIGHT", "PCashWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCASH_QTY", "PCashQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_RETURN", "ReturnVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_RETURN_COUNT", "ReturnCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_RETURN_WEIGHT", "ReturnWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_RETURN_QTY", "ReturnQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PPIN_CH", "PPinVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PPIN_CH_COUNT", "PPinCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PPIN_CH_WEIGHT", "PPinWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PPIN_CH_QTY", "PPinQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCHECK", "PCheckVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCHECK_COUNT", "PCheckCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCHECK_WEIGHT", "PCheckWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCHECK_QTY", "PCheckQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT", "PCreditVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_COUNT", "PCreditCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_WEIGHT", "PCreditWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_QTY", "PCreditQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PC_NOTE", "PCNoteVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PC_NOTE_COUNT", "PCNoteCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PC_NOTE_WEIGHT", "PCNoteWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PC_NOTE_QTY", "PCNoteQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCOUPON", "PCouponVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCOUPON_COUNT", "PCouponCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCOUPON_WEIGHT", "PCouponWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCOUPON_QTY", "PCouponQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PBONUS", "PBonusVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PBONUS_COUNT", "PBonusCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PBONUS_WEIGHT", "PBonusWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PBONUS_QTY", "PBonusQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_S", "PCreditSVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_S_COUNT", "PCreditSCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_S_WEIGHT", "PCreditSWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_PCREDIT_S_QTY", "PCreditSQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CHANGE", "ChangeVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CHANGE_COUNT", "ChangeCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CHANGE_WEIGHT", "ChangeWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CHANGE_QTY", "ChangeQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_NEGATIVE", "NegativeVolume");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_NEGATIVE_COUNT", "NegativeCount");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_NEGATIVE_WEIGHT", "NegativeWeight");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_NEGATIVE_QTY", "NegativeQty");

            AddFieldMatch("TbReportClerk", "REPORT_CLERK_CD_OPEN", "CDOpen");


            AddFieldMatch("TbReportClerk", "REPORT_CLERK_UPLOAD_DATE", "UploadDate");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_UPLOAD_DATE", "UploadTime");
            AddFieldMatch("TbReportClerk", "REPORT_CLERK_SCALE_IP", "ScaleIp");
        }

        #endregion


        /// <summary>
        /// Reads an int from a database cell: DBNull becomes 0, and anything else goes through
        /// Convert.ToInt32, so null also gives 0 while a non-numeric string throws FormatException.
        /// </summary>
        private int GetDBintValue(object value)
        {
            int nValue = 0;
            if (DBNull.Value.Equals(value) == false)
            {
                nValue = Convert.ToInt32(value);
            }
            return nValue;
        }

        #region 컴버팅 함수
        /// <summary>
        /// Converts every row of m_tableOld into m_tableNew using the column list registered for
        /// tableName, then writes m_tableNew in one call. A field that throws during conversion
        /// drops its whole row, which is then neither added nor counted as a success. The select
        /// into m_tableOld, the delete and the select into m_tableNew must already have run, and
        /// m_dlgDBConverter must exist.
        /// </summary>
        void ProcConvertData(string tableName)
        {
            // Sets the expected row count for this table's slot before any row is processed, so
            // the dialog can show progress against it.
            m_dlgDBConverter.SetTotalCount(m_curWorkTableIndex, m_tableOld.Rows.Count);

            // Throws KeyNotFoundException if no column list was registered for tableName.
            List<CMatchField> lstMatchField = m_dicMatchField[tableName];
            foreach (DataRow oldRow in m_tableOld.Rows)
            {
                // NewRow gives a detached row with m_tableNew's columns; it joins the table only
                // if every field converts.
                DataRow newRow = m_tableNew.NewRow();

                // Any exception for this row, such as a cast failure, an invalid date or a missing
                // new column, lands in the empty catch and skips the row silently.
                try
                {

                    foreach (CMatchField matchField in lstMatchField)
                    {
                        object oldValue = null;
                        // Reading a column that the old table lacks throws; the exception is
                        // swallowed so oldValue stays null and the field is skipped. An empty cell
                        // reads as DBNull.Value, not null, so it is not skipped here.
                        try
                        {
                            oldValue = oldRow[matchField.OldName];
                        }
                        catch (Exception) { }

                        if (oldValue == null)
                        {
                            continue;
                        }

                        // CheckExceptionData gets the first chance at each field. When it claims
                        // the field it has already written the target columns itself, so the
                        // generic copy must not run.
                        if (CheckExceptionData(matchField.OldName, oldRow, ref newRow) == true)
                        {
                            continue;
                        }

                        oldValue = oldRow[matchField.OldName];
                        // Lets the dialog repaint and handle input during a long table, which also
                        // means UI event handlers can run between fields.
                        System.Windows.Forms.Application.DoEvents();

                        if (oldValue != null)
                        {
                            // Scaling is chosen by the new column name; fields that need no
                            // scaling keep their old value.
                            oldValue = ConvertValueFromScale(matchField.NewName, oldValue);
                            // Compares the new column's type with the old column's type, not with
                            // the type of the possibly scaled value. When they differ,
                            // Convert.ChangeType converts the value and throws for DBNull or
                            // incompatible values, which drops the row.
                            if (m_tableNew.Columns[matchField.NewName].DataType != m_tableOld.Columns[matchField.OldName].DataType)
                            {
                                newRow[matchField.NewName] = Convert.ChangeType(oldValue, m_tableNew.Columns[matchField.NewName].DataType);
                            }
                            else
                            {
                                newRow[matchField.NewName] = oldValue;
                            }
                        }

                    }
                    // Adding can throw, for example on a constraint of the loaded schema, which
                    // also drops only this row.
                    m_tableNew.Rows.Add(newRow);
                    // Counts the row as a success once it is in the in-memory table, before
                    // anything is written to the database.
                    m_dlgDBConverter.IncreaseSuccessCount(m_curWorkTableIndex);
                }
                catch (Exception)
                {
                }
            }

            // Writes the whole filled table in one call. A result of 0 is treated as failure, and
            // the success count already shown is reset to 0 because none of the counted rows
            // reached the database.
            if (m_NewDBManager.ExcuteCmd(m_nNewDBID, tableName, m_tableNew) == 0)
            {
                m_dlgDBConverter.SetSuccessCount(m_curWorkTableIndex, 0);
                m_dlgDBConverter.SetWorkResult(m_curWorkTableIndex, false);
            }
            else
            {
                m_dlgDBConverter.SetWorkResult(m_curWorkTableIndex, true);
            }
        }

        /// <summary>
        /// Converts the old PLU table: select all old rows, delete every target PLU row, reload the
        /// target table so it has the target schema, then map and write. The index moves on after
        /// ProcConvertData returns, whatever the result.
        /// </summary>
        public void ProcConvertPlu()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_PLU);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            // The target is emptied before the write, so rows already in it are replaced, not
            // merged.
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_PLU, KeyDefine.QUERY_DELETE_ALL, null);

            // Loads the target table after the delete, which gives ProcConvertData the target
            // schema for NewRow and a table holding whatever rows remain.
            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_PLU, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbPlu");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Discount conversion follows the same steps but clears the target with command number 11
        /// rather than QUERY_DELETE_ALL and reloads through the PLU-discount select list.
        /// </summary>
        public void ProcConvertDiscount()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_DISCOUNT);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_DISCOUNT, 11, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_DISCOUNT, KeyDefine.QUERY_SELECT_ALL_LIST_PLU_DISCOUNT,
                null, ref m_tableNew);

            // The discount rows also go through CheckExceptionData for dates, weekdays and the
            // discount type code.
            ProcConvertData("TbDiscount");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Department conversion runs two commands before the reload: a code-based delete given
        /// KeyDefine.NUM_KEY_DEPT_MIN as its only argument, then command number 8.
        /// </summary>
        public void ProcConvertDepart()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_DEPART);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);

            // The argument list for QUERY_DELETE_CODE carries a single value.
            ArrayList arlWork = new ArrayList();
            arlWork.Add(KeyDefine.NUM_KEY_DEPT_MIN);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_DEPARTMENT, KeyDefine.QUERY_DELETE_CODE,
                            arlWork);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_DEPARTMENT, 8, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_DEPARTMENT, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbDepartment");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Group conversion: select old rows, delete all targets, reload, map, write, advance the
        /// slot.
        /// </summary>
        public void ProcConvertGroup()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_GROUP);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_GROUP, KeyDefine.QUERY_DELETE_ALL, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_GROUP, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbGroup");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Tax conversion; the Ratio column is divided by 100 during mapping.
        /// </summary>
        public void ProcConvertTax()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_TAX);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_TAX, KeyDefine.QUERY_DELETE_ALL, null);


            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_TAX, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbTax");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Sale-message conversion with the same select, delete, reload and map sequence.
        /// </summary>
        public void ProcConvertSaleMsg()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_SALEMSG);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_SALE_MSG, KeyDefine.QUERY_DELETE_ALL, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_SALE_MSG, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbSaleMsg");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Origin conversion with the same sequence.
        /// </summary>
        public void ProcConvertOrigin()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_ORIGIN);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_ORIGIN, KeyDefine.QUERY_DELETE_ALL, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_ORIGIN, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbOrigin");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Tare conversion; TareValue is rescaled as a weight during mapping.
        /// </summary>
        public void ProcConvertTare()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_TARE);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_MASTER_TARE, KeyDefine.QUERY_DELETE_ALL, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_MASTER_TARE, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbTare");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// User conversion into the shop-user target, with the same sequence.
        /// </summary>
        public void ProcConvertUser()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_USER);
            m_OldDBManager.SelectCmdByQuery(m_nOldDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_SHOP_USER, KeyDefine.QUERY_DELETE_ALL, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_SHOP_USER, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbUser");
            m_curWorkTableIndex++;
        }


        /// <summary>
        /// Report conversions read through m_OldReportDBManager, so OpenOldReportDB must have
        /// succeeded first. All report targets share KeyDefine.DB_REPORT and are told apart by the
        /// numbered command that clears them and the select list that reloads them.
        /// </summary>
        public void ProcConvertReportScale()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_SCALE);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 12, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST, null, ref m_tableNew);

            ProcConvertData("TbReportScale");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// PLU report: cleared with command 13 and reloaded through the PLU-report select list.
        /// </summary>
        public void ProcConvertReportPlu()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_PLU);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 13, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_PLU_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportPlu");
            m_curWorkTableIndex++;
        }

        /// <summary>
        /// Clerk report: cleared with command 15 and reloaded through the clerk-report select list.
        /// </summary>
        public void ProcConvertReportClerk()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_CLERK);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 15, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_CLERK_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportClerk");
            m_curWorkTableIndex++;
        }
        /// <summary>
        /// Department report: cleared with command 18 and reloaded through the department-report
        /// select list.
        /// </summary>
        public void ProcConvertReportDepart()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_DEPART);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 18, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_DEPART_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportDept");
            m_curWorkTableIndex++;
        }
        /// <summary>
        /// Group report: cleared with command 14 and reloaded through the group-report select list.
        /// </summary>
        public void ProcConvertReportGroup()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_GROUP);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 14, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_GROUP_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportGroup");
            m_curWorkTableIndex++;
        }
        /// <summary>
        /// Hourly report: cleared with command 16 and reloaded through the hourly-report select
        /// list.
        /// </summary>
        public void ProcConvertReportHourly()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_HOURLY);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 16, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_HOURLY_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportHourly");
            m_curWorkTableIndex++;
        }
        /// <summary>
        /// Tax report: cleared with command 17 and reloaded through the tax-report select list.
        /// </summary>
        public void ProcConvertReportTax()
        {
            string strQuery = string.Format("select * from {0}", COldTableInfo.NAME_REPORT_TAX);
            m_OldReportDBManager.SelectCmdByQuery(m_nOldReportDBID, strQuery, ref m_tableOld);
            m_NewDBManager.ExcuteCmd(m_nNewDBID, KeyDefine.DB_REPORT, 17, null);

            m_NewDBManager.SelectCmd(m_nNewDBID, KeyDefine.DB_REPORT, KeyDefine.QUERY_SELECT_ALL_LIST_TAX_REPORT, null, ref m_tableNew);

            ProcConvertData("TbReportTax");
            m_curWorkTableIndex++;
        }
        #endregion

        #region 단위 및 형식 변환

        /// <summary>
        /// Rescales integer values stored by the old format into decimals, chosen by the new column
        /// name so that the same rule applies in every table that has that column. Convert.ToInt32
        /// throws for DBNull and for values outside the int range, and ProcConvertData then drops
        /// the row.
        /// </summary>
        private object ConvertValueFromScale(string fieldName, object oldValue)
        {
            object ret;
            switch (fieldName)
            {
                case "UnitPrice":
                case "TarePercentLimit":
                case "TarePercent":
                case "SpecialPrice":
                    {
                        // Price and percentage fields are scaled using the application's
                        // configured price decimal places. The text has a decimal point, so it is read
                        // back in the invariant culture, not the current one.
                        ret = decimal.Parse(AppFunctions.ConvertPriceValueFromScale(Convert.ToInt32(oldValue), AppInformation.AppPriceDecimal, AppDefines.AppDelimiter.Decimal_Point), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;
                // Weight fields follow the same pattern as prices, using the configured weight
                // decimal places; the resulting text is parsed in the invariant culture for the
                // same reason.
                case "Tare":
                case "FixedWeight":
                case "TareValue":
                    {
                        ret = decimal.Parse(AppFunctions.ConvertWeightValueFromScale(Convert.ToInt32(oldValue), AppInformation.AppWeightDecimal, AppDefines.AppDelimiter.Decimal_Point), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;
                // Ratio is stored as hundredths. For example, an old 1050 becomes 1050 / 100m =
                // 10.50, a decimal rather than an int.
                case "Ratio":
                    {
                        ret = Convert.ToInt32(oldValue) / (decimal)Math.Pow(10, 2);
                    }
                    break;
                // Every other column is passed through unchanged, DBNull included.
                default:
                    ret = oldValue;
                    break;
            }

            return ret;
        }
        #endregion

        #region 컬럼 및 필드 대응 관계 추가

        /// <summary>
        /// Registers one old-to-new table pair; a duplicate old name throws ArgumentException.
        /// </summary>
        void AddTableMatch(string oldName, string newName)
        {
            m_dicMatchTable.Add(oldName, newName);
        }

        /// <summary>
        /// Appends one column pair under the new table name, creating that table's list on first
        /// use. Order of calls is kept, and registering the same old column twice adds a second
        /// pair, not a replacement.
        /// </summary>
        void AddFieldMatch(string newTableName, string oldFieldName, string newFieldName)
        {
            if (m_dicMatchField.ContainsKey(newTableName) == false)
            {
                List<CMatchField> lstMatchField = new List<CMatchField>();

                lstMatchField.Add(new CMatchField(oldFieldName, newFieldName));

                m_dicMatchField.Add(newTableName, lstMatchField);
            }
            else
            {
                m_dicMatchField[newTableName].Add(new CMatchField(oldFieldName, newFieldName));
            }
        }
        #endregion

        #region DB 핸들러 초기화 및 연결

        /// <summary>
        /// Opens the target database once. It returns 1 without reconnecting if m_nNewDBID is
        /// already positive; otherwise it returns OpenDB's result, and m_nNewDBID is filled by
        /// reference.
        /// </summary>
        int OpenNewDB()
        {
            int ret = 0;
            if (m_nNewDBID > 0)
            {
                ret = 1;
            }
            else
            {
                ret = m_NewDBManager.OpenDB((byte)AppDatabase.GetMainDBConnectionType(), (byte)AppDatabase.GetMainDatabaseType(),
                        AppDatabase.AppDBConnectInfo(), ref m_nNewDBID);
            }

            return ret;            
        }

        /// <summary>
        /// Opens the old master-data Access file through OLE DB. It returns 1 if a connection id is
        /// already held, otherwise OpenDB's result. A later call with a different path reuses the
        /// first connection rather than switching files.
        /// </summary>
        public int OpenOldDB(string filePath)
        {
            int ret = 0;
            if (m_nOldDBID > 0)
            {
                ret = 1;
            }
            else
            {
                DBManager.DBDefine.ConnectInfo_OLEDB oleDB = new DBManager.DBDefine.ConnectInfo_OLEDB();
                // Uses the Jet 4.0 OLE DB provider for the Access file.
                oleDB.strProvider = "Microsoft.Jet.OLEDB.4.0";
                // A relative path is resolved against the current working directory.
                oleDB.strDataSource = Path.GetFullPath(filePath);
                oleDB.strUserID = "";
                oleDB.strUserPassword = "";
                oleDB.strDBPassword = "<db-password>";
                oleDB.strInitCatalog = "";

                ret = m_OldDBManager.OpenDB((byte)DBConnect_Type.OLEDB, (byte)DBManager.DBDefine.DBType.MS_Access,
                        oleDB, ref m_nOldDBID);
            }

            return ret;
            
        }

        /// <summary>
        /// Opens the old report Access file the same way as OpenOldDB, with its own manager and id,
        /// so the two old files can be open at once.
        /// </summary>
        public int OpenOldReportDB(string filePath)
        {
            int ret = 0;
            if (m_nOldReportDBID > 0)
            {
                ret = 1;
            }
            else
            {
                DBManager.DBDefine.ConnectInfo_OLEDB oleDB = new DBManager.DBDefine.ConnectInfo_OLEDB();
                oleDB.strProvider = "Microsoft.Jet.OLEDB.4.0";
                oleDB.strDataSource = Path.GetFullPath(filePath);
                oleDB.strUserID = "";
                oleDB.strUserPassword = "";
                oleDB.strDBPassword = "";
                oleDB.strInitCatalog = "";


                ret = m_OldReportDBManager.OpenDB((byte)DBConnect_Type.OLEDB, (byte)DBManager.DBDefine.DBType.MS_Access,
                        oleDB, ref m_nOldReportDBID);
            }

            return ret;
            
        }
        #endregion
        #endregion

        /** 5x Compatible */
        bool CheckExceptionData(string oldFieldName, DataRow oldRow, ref DataRow newRow)
        {
            // Handles old discount fields that don't map one to one, returning true when it wrote
            // the target itself so the caller skips the plain copy. DATA_DCTYPE, the six date
            // columns and DATA_WEEK are claimed; every other name returns false. It reads other
            // columns of oldRow directly, so those must exist in the old table.
            bool bIsException = true;
            switch (oldFieldName)
            {
                case "DATA_DCTYPE":
                    {
                        int n5xDiscType = GetDBintValue(oldRow[oldFieldName]);
                        // The 5.x code is looked up in mapDiscTypeInfo. The cast to ushort keeps
                        // only the low 16 bits, so values outside 0 to 65535 wrap before the
                        // lookup, and unknown codes give 0.
                        newRow["DCType"] = GetDiscTypeFrom5xCode((ushort)n5xDiscType);
                    }
                    break;
                case "DATA_STARTYEAR":
                case "DATA_STARTMONTH":
                case "DATA_STARTDAY":
                    {
                        // The break exits the switch with bIsException still true, so month and
                        // day are claimed and dropped; only the year entry builds the date.
                        if (oldFieldName != "DATA_STARTYEAR")
                        {
                            break;
                        }
                        // The year is stored as an offset from 2000. For example, year 24, month
                        // 3, day 15 gives new DateTime(2024, 3, 15).
                        int nYear = GetDBintValue(oldRow["DATA_STARTYEAR"]) + 2000;
                        int nMonth = GetDBintValue(oldRow["DATA_STARTMONTH"]);
                        int nDay = GetDBintValue(oldRow["DATA_STARTDAY"]);
                        // A month or day of 0, which an empty cell gives through GetDBintValue,
                        // makes the DateTime constructor throw ArgumentOutOfRangeException, and
                        // ProcConvertData then drops the whole discount row.
                        newRow["BeginDate"] = new DateTime(nYear, nMonth, nDay);
                    }
                    break;
                case "DATA_ENDYEAR":
                case "DATA_ENDMONTH":
                case "DATA_ENDDAY":
                    {
                        if (oldFieldName != "DATA_ENDYEAR")
                        {
                            break;
                        }
                        // Same rule as the start date, with the end columns writing EndDate.
                        int nYear = GetDBintValue(oldRow["DATA_ENDYEAR"]) + 2000;
                        int nMonth = GetDBintValue(oldRow["DATA_ENDMONTH"]);
                        int nDay = GetDBintValue(oldRow["DATA_ENDDAY"]);
                        newRow["EndDate"] = new DateTime(nYear, nMonth, nDay);
                    }
                    break;
                case "DATA_WEEK":
                    {
                        // The old weekday value is a bit field, one bit per day as laid out in
                        // DaysBitMask.
                        int n5xWeek = GetDBintValue(oldRow[oldFieldName]);

                        // Each flag is true when its bit is set. For example, 0x82 sets Sunday
                        // (0x80) and Saturday (0x02) and leaves the other five false; bit 0x01 is
                        // never read.
                        newRow["Sunday"] = (n5xWeek & (int)DaysBitMask.Sun) == (int)DaysBitMask.Sun;
                        newRow["Monday"] = (n5xWeek & (int)DaysBitMask.Mon) == (int)DaysBitMask.Mon;
                        newRow["Tuesday"] = (n5xWeek & (int)DaysBitMask.Tue) == (int)DaysBitMask.Tue;
                        newRow["Wednesday"] = (n5xWeek & (int)DaysBitMask.Wed) == (int)DaysBitMask.Wed;
                        newRow["Thursday"] = (n5xWeek & (int)DaysBitMask.Thu) == (int)DaysBitMask.Thu;
                        newRow["Friday"] = (n5xWeek & (int)DaysBitMask.Fri) == (int)DaysBitMask.Fri;
                        newRow["Saturday"] = (n5xWeek & (int)DaysBitMask.Sat) == (int)DaysBitMask.Sat;
                    }
                    break;
                default:
                    // Fields not listed are left to the generic copy in ProcConvertData.
                    bIsException = false;
                    break;

            }

            return bIsException;
        }

        /// <summary>
        /// Discount type numbers used in the target database, 0 to 11; GetDiscTypeFrom5xCode
        /// returns one of these.
        /// </summary>
        class DiscType
        {
            public const int DISC_TYPE_NODISCOUNT = 0;
            public const int DISC_TYPE_UNIT_PRICE = 1;
            public const int DISC_TYPE_PERCENT_UNIT_PRICE = 2;
            public const int DISC_TYPE_TOTAL_PRICE = 3;
            public const int DISC_TYPE_PERCENT_TOTAL_PRICE = 4;
            public const int DISC_TYPE_FIXED_PRICE = 5;
            public const int DISC_TYPE_FREE_ITEM = 6;
            public const int DISC_TYPE_FREE_ADDITION = 7;
            public const int DISC_TYPE_TOTAL_PRICE_BY_TOTAL = 8;
            public const int DISC_TYPE_PERCENT_TOTAL_PRICE_BY_TOTAL = 9;
            public const int DISC_TYPE_UNIT_PRICE_BY_TOTAL = 10;
            public const int DISC_TYPE_EXTRA_BY_TOTAL = 11;
        }

        /// <summary>
        /// One row of the 5.x code table: the target discount type, the PLU type it was listed for,
        /// and the old 5.x code.
        /// </summary>
        class DiscTypeInfo
        {
            public int DiscType { get; set; }
            public int PluType { get; set; }
            public int CL5xCode { get; set; }
        }

        /// <summary>
        /// Translation table from old 5.x discount codes to target discount types. Several rows
        /// share a code, in every such case with the same discount type, so the lookup result does
        /// not depend on which of them matches.
        /// </summary>
        static List<DiscTypeInfo> mapDiscTypeInfo = new List<DiscTypeInfo>
        {
            //  Discount Type                                                           PLU TYPE    5.0 Code

            // 일시불
            new DiscTypeInfo{ DiscType = DiscType.DISC_TYPE_NODISCOUNT,                 PluType = 0, CL5xCode = 7423 },

            // 단가일반 / 총액일반
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE,                PluType = 1, CL5xCode = 7319 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE,                PluType = 2, CL5xCode = 7323 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE,                PluType = 3, CL5xCode = 7323 },

            // 단가(퍼센트)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_UNIT_PRICE,        PluType = 1, CL5xCode = 7328 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_UNIT_PRICE,        PluType = 2, CL5xCode = 7329 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_UNIT_PRICE,        PluType = 3, CL5xCode = 7329 },

            // 총액할인
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE,               PluType = 1, CL5xCode = 7318 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE,               PluType = 2, CL5xCode = 7322 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE,               PluType = 3, CL5xCode = 7322 },

            // 총액할인(%)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE,       PluType = 1, CL5xCode = 7321 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE,       PluType = 2, CL5xCode = 7325 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE,       PluType = 3, CL5xCode = 7325 },

            // 고정할인
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FIXED_PRICE,               PluType = 1, CL5xCode = 7326 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FIXED_PRICE,               PluType = 2, CL5xCode = 7326 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FIXED_PRICE,               PluType = 3, CL5xCode = 7326 },

            // 무게무료(중량)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ITEM,                 PluType = 1, CL5xCode = 7327 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ITEM,                 PluType = 2, CL5xCode = 7327 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ITEM,                 PluType = 3, CL5xCode = 7327 },

            // 할증(합산)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ADDITION,             PluType = 1, CL5xCode = 7320 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ADDITION,             PluType = 2, CL5xCode = 7324 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_FREE_ADDITION,             PluType = 3, CL5xCode = 7324 },

            // 총액할인(합산)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE_BY_TOTAL,      PluType = 1, CL5xCode = 7313 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE_BY_TOTAL,      PluType = 2, CL5xCode = 7313 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_TOTAL_PRICE_BY_TOTAL,      PluType = 3, CL5xCode = 7313 },

            // 총액할인(퍼센트합산)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE_BY_TOTAL, PluType = 1, CL5xCode = 7317 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE_BY_TOTAL, PluType = 2, CL5xCode = 7317 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_PERCENT_TOTAL_PRICE_BY_TOTAL, PluType = 3, CL5xCode = 7317 },

            // 단가할인(합산)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE_BY_TOTAL,       PluType = 1, CL5xCode = 7314 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE_BY_TOTAL,       PluType = 2, CL5xCode = 7314 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_UNIT_PRICE_BY_TOTAL,       PluType = 3, CL5xCode = 7314 },

            // 할증(총합산)
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_EXTRA_BY_TOTAL,            PluType = 1, CL5xCode = 7315 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_EXTRA_BY_TOTAL,            PluType = 2, CL5xCode = 7316 },
            new DiscTypeInfo { DiscType = DiscType.DISC_TYPE_EXTRA_BY_TOTAL,            PluType = 3, CL5xCode = 7316 },

        };

        /// <summary>
        /// Linear scan of mapDiscTypeInfo matching on CL5xCode only; PluType takes no part. The
        /// scan runs to the end, so the last matching row wins, and a code with no row returns 0,
        /// the no-discount type. For example, 7322 returns DISC_TYPE_TOTAL_PRICE.
        /// </summary>
        private int GetDiscTypeFrom5xCode(ushort n5xCode)
        {
            int nType = 0;
            foreach (DiscTypeInfo disc in mapDiscTypeInfo)
            {
                if (disc.CL5xCode == n5xCode)
                {
                    nType = disc.DiscType;
                }

            }

            return nType;
        }

        /// <summary>
        /// Bit per weekday in the old DATA_WEEK value, Sunday in the highest of the eight bits down
        /// to Saturday in bit 0x02; CheckExceptionData tests each one with AND.
        /// </summary>
        enum DaysBitMask
        {
            Sun = 0x80,
            Mon = 0x40,
            Tue = 0x20,
            Wed = 0x10,
            Thu = 0x08,
            Fri = 0x04,
            Sat = 0x02,
        }

    }
}
