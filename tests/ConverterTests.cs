/*
 * Drives the converter end to end through its dialog and checks what it writes to the new
 * database. Each test builds SQLite source files with MakeDB, then calls Convert. Convert rebuilds
 * NewDB.db from NewDB.sql, opens the converter as the example program does and fills and presses
 * the dialog from a timer. It returns each dialog row as "Table|Total|Success|Result", and Read
 * then queries NewDB.db for the stored values. Every test uses the same fixed file names in the
 * output folder, and each call overwrites them, as it does the static Messages.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DBConverter;
using Mono.Data.Sqlite;
using Xunit;

public class ConverterTests
{
    /// <summary>
    /// The output folder, where NewDB.sql must be and where every database file is written.
    /// </summary>
    static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// A database that holds none of the tables the converter reads, so its steps load no rows.
    /// </summary>
    const string NoTables = "create table EMPTY (A integer);";
    /// <summary>
    /// The message boxes that the last Convert closed.
    /// </summary>
    static int Messages;

    static string MakeDB(string name, string sql)
    {
        string path = Path.Combine(Dir, name);
        // Deleting first makes each call start from an empty file, which SQLite creates again on
        // Open.
        File.Delete(path);
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            // One command text carries several statements separated by ';', as the sql of every
            // caller does.
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
        return path;
    }

    /// <summary>
    /// The rows of a query on the new database, fields joined by '|' and rows by ';'.
    /// </summary>
    static string Read(string sql)
    {
        DataTable table = new DataTable();
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Dir, "NewDB.db")))
        {
            new SqliteDataAdapter(sql, connection).Fill(table);
        }
        // A NULL field joins as an empty string, which is how unset columns show in an expected
        // value such as "3|2024-03-16|2024-03-16||".
        return string.Join(";", table.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)));
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches nested controls too; a name that is not found throws at [0].
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Makes the new database from the schema (with newSql run after it), then opens the
    /// converter as the example host does and drives its dialog as a user: fills the two file
    /// fields, presses Convert, reads the rows and closes. A message box is closed and counted.
    /// </summary>
    static string[] Convert(string mainPath, string reportPath, string newSql = "")
    {
        // Each call gets a fresh new database, so no test sees rows left by another. newSql lets a
        // test seed rows that the conversion should clear or leave alone.
        MakeDB("NewDB.db", File.ReadAllText(Path.Combine(Dir, "NewDB.sql")) + newSql);
        CDBConverter converter = new CDBConverter();
        string[] rows = null;
        int boxes = 0;
        // Windows Forms timers tick through this thread's message loop, so both handlers run
        // between UI events, not alongside them.
        Timer boxTimer = new Timer { Interval = 50 };
        boxTimer.Tick += (sender, e) =>
        {
            // Every open form other than the converter dialog is counted and closed. ToList copies
            // the set first, because Close changes Application.OpenForms during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmDBConverter)).ToList())
            {
                boxes++;
                box.Close();
            }
        };
        // A second timer is needed because a message box raised by Convert blocks inside
        // PerformClick below. The 50 ms timer keeps ticking in that box's modal loop and closes
        // it, which lets PerformClick return.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            frmDBConverter dialog = Application.OpenForms.OfType<frmDBConverter>().FirstOrDefault();
            // Ticks before the dialog appears do nothing.
            if (dialog == null)
            {
                return;
            }
            // Stopped before the click, so this handler cannot start again while the click is
            // still busy and the dialog is driven only once.
            timer.Stop();
            Find<TextBox>(dialog, "txtOldDB").Text = mainPath;
            Find<TextBox>(dialog, "txtOldReportDB").Text = reportPath;
            // PerformClick runs btnConvert_Click to its end, with every work item, before the rows
            // are read.
            Find<Button>(dialog, "btnConvert").PerformClick();
            // Each row becomes its four cells joined by '|', for example "PLU|1|1|Success".
            rows = Find<ListView>(dialog, "lvTable").Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)))
                .ToArray();
            // Close is pressed only after the rows are copied, because they are read from the
            // dialog's own list view.
            Find<Button>(dialog, "btnClose").PerformClick();
        };
        boxTimer.Start();
        timer.Start();
        // Both timer handlers do their work during this call, which returns after Close.
        converter.ShowForm();
        boxTimer.Dispose();
        timer.Dispose();
        // Written only after ShowForm returns, so a box closed at any point of the run is counted.
        Messages = boxes;
        return rows;
    }

    [Fact]
    public void OpensDialogWithOneRowPerTableInOrder()
    {
        string main = MakeDB("main.db", "create table PLU_DATA (ID001 integer, ID002 integer); insert into PLU_DATA values (1, 10);");
        string report = MakeDB("report.db", "create table REPORT_TAX (REPORT_TAX_SCALE integer); insert into REPORT_TAX values (1), (2);");
        string[] rows = Convert(main, report);

        // Tables without source rows still end in Success with counts of 0, and the two REPORT_TAX
        // rows give 2|2.
        Assert.Equal(new[] {
            "PLU|1|1|Success", "Discount|0|0|Success", "Department|0|0|Success", "Group|0|0|Success",
            "Tax|0|0|Success", "Sale message|0|0|Success", "Origin|0|0|Success", "Tare|0|0|Success",
            "User|0|0|Success", "Report scale|0|0|Success", "Report PLU|0|0|Success",
            "Report clerk|0|0|Success", "Report department|0|0|Success", "Report group|0|0|Success",
            "Report hourly|0|0|Success", "Report tax|2|2|Success" }, rows);
        Assert.Equal(0, Messages);
        // ID001 and ID002 arrive as DeptNo 1 and PluNo 10.
        Assert.Equal("1|10", Read("select DeptNo, PluNo from TbPlu"));
    }

    [Fact]
    public void ConvertsMasterTables()
    {
        string main = MakeDB("main.db",
            "create table PLU_DATA (ID001 integer, ID002 integer, ID006 integer, ID010 text, ID013 integer);" +
            "insert into PLU_DATA values (1, 10, 1250, 'Apple', 150), (1, 11, 300, 'Pear', 20);" +
            "create table DISCOUNT_DATA (DATA_PLU integer, DATA_DCTYPE integer, DATA_STARTYEAR integer, DATA_STARTMONTH integer," +
            " DATA_STARTDAY integer, DATA_ENDYEAR integer, DATA_ENDMONTH integer, DATA_ENDDAY integer, DATA_WEEK integer);" +
            "insert into DISCOUNT_DATA values (10, 7319, 24, 3, 15, 25, 12, 31, 64), (11, 7313, 24, 1, 1, 24, 1, 2, 2);" +
            "create table TABLE1_DEPT (DEPT_CODE integer, DEPT_NAME text); insert into TABLE1_DEPT values (1, 'Fruit'), (2, 'Meat');" +
            "create table TABLE1_GROUP (GROUP_CODE integer, GROUP_DESCRIPTION text); insert into TABLE1_GROUP values (1, 'G1'), (2, 'G2');" +
            "create table TABLE1_TAXRATE (TAXRATE_CODE integer, TAXRATE_RATIO integer); insert into TABLE1_TAXRATE values (1, 1050), (2, 700);" +
            "create table TABLE1_HEADERMSG (HEADERMSG_CODE integer, HEADERMSG_MESSAGE text); insert into TABLE1_HEADERMSG values (1, 'Hi'), (2, 'Bye');" +
            "create table TABLE1_ORIGIN (ORIGIN_CODE integer, ORIGIN_TEXT text); insert into TABLE1_ORIGIN values (1, 'Korea'), (2, 'Spain');" +
            "create table TABLE1_TARE (TARE_CODE integer, TARE_VALUE integer); insert into TABLE1_TARE values (1, 5), (2, 1500);" +
            "create table SHOP_USER (USER_NO integer, USER_NAME text, USER_LEVEL integer); insert into SHOP_USER values (1, 'Kim', 3), (2, 'Lee', 1);");
        string[] rows = Convert(main, MakeDB("report.db", NoTables));

        // The first nine rows are the master tables, and each had two source rows.
        Assert.All(rows.Take(9), row => Assert.EndsWith("|2|2|Success", row));
        // Price 1250 becomes 12.5 and weight 150 becomes 0.15, which is scaling by two price
        // decimals and three weight decimals.
        Assert.Equal("1|10|12.5|Apple|0.15;1|11|3|Pear|0.02", Read("select DeptNo, PluNo, UnitPrice, Name1, Tare from TbPlu order by PluNo"));
        // Two-digit years gain a leading 20, so 24, 3, 15 is stored as 2024-03-15. DCType and the
        // week value are mapped by the converter, not copied as they are.
        Assert.Equal("10|1|2024-03-15|2025-12-31|False|True|False;11|8|2024-01-01|2024-01-02|False|False|True",
            Read("select PluNo, DCType, date(BeginDate), date(EndDate), Sunday, Monday, Saturday from TbDiscount order by PluNo"));
        Assert.Equal("1|Fruit;2|Meat", Read("select Code, DeptName from TbDepartment order by Code"));
        Assert.Equal("1|G1;2|G2", Read("select Code, GroupName from TbGroup order by Code"));
        // Ratio 1050 is stored as 10.5, so tax ratios are divided by 100.
        Assert.Equal("1|10.5;2|7", Read("select Code, Ratio from TbTax order by Code"));
        Assert.Equal("1|Hi;2|Bye", Read("select Code, Message from TbSaleMsg order by Code"));
        Assert.Equal("1|Korea;2|Spain", Read("select Code, OriginName from TbOrigin order by Code"));
        // Tare values use the weight scaling: 5 becomes 0.005 and 1500 becomes 1.5.
        Assert.Equal("1|0.005;2|1.5", Read("select Code, TareValue from TbTare order by Code"));
        Assert.Equal("1|Kim|3;2|Lee|1", Read("select Code, UserName, UserLevel from TbUser order by Code"));
    }

    [Fact]
    public void ConvertsReportTables()
    {
        string report = MakeDB("report.db",
            "create table REPORT_SCALE (REPORT_SCALE_SCALE_ID integer, REPORT_SCALE_AMOUNT integer); insert into REPORT_SCALE values (1, 500), (2, 700);" +
            "create table REPORT_PLU (REPORT_PLU_PLU integer, REPORT_PLU_VOLUME integer); insert into REPORT_PLU values (10, 1250), (11, 300);" +
            "create table REPORT_CLERK (REPORT_CLERK_CLERK integer, REPORT_CLERK_VOID integer); insert into REPORT_CLERK values (1, 5), (2, 6);" +
            "create table REPORT_DEPT (REPORT_DEPT_NUM integer, REPORT_DEPT_RETURN integer); insert into REPORT_DEPT values (1, 7), (2, 8);" +
            "create table REPORT_GROUP (REPORT_GROUP_GROUPID integer, REPORT_GROUP_PREPACK integer); insert into REPORT_GROUP values (1, 9), (2, 10);" +
            "create table REPORT_HOURLY (REPORT_HOURLY_DATE text, REPORT_HOURLY_TIME text, REPORT_HOURLY_HOUR integer, REPORT_HOURLY_UPLOAD_DATE text);" +
            "insert into REPORT_HOURLY values ('2024-03-15', '08:00', 8, '2024-03-16'), ('2024-03-15', '09:00', 9, '2024-03-16');" +
            "create table REPORT_TAX (REPORT_TAX_SCALE integer, REPORT_TAX_TAX1 integer); insert into REPORT_TAX values (1, 10), (2, 7);");
        string[] rows = Convert(MakeDB("main.db", NoTables), report);

        // Skip(9) leaves the seven report rows, and each had two source rows.
        Assert.All(rows.Skip(9), row => Assert.EndsWith("|2|2|Success", row));
        Assert.Equal("1|500;2|700", Read("select ScaleID, AmountVolume from TbReportScale order by ScaleID"));
        Assert.Equal("10|1250;11|300", Read("select PluNo, AmountVolume from TbReportPlu order by PluNo"));
        Assert.Equal("1|5;2|6", Read("select ClerkNo, VoidVolume from TbReportClerk order by ClerkNo"));
        Assert.Equal("1|7;2|8", Read("select DeptNo, ReturnVolume from TbReportDept order by DeptNo"));
        Assert.Equal("1|9;2|10", Read("select GroupNo, PrepackVolume from TbReportGroup order by GroupNo"));
        // Text dates and times pass through unchanged.
        Assert.Equal("2024-03-15|08:00|8|2024-03-16;2024-03-15|09:00|9|2024-03-16",
            Read("select ResetDate, ResetTime, HourZone, UploadDate from TbReportHourly order by HourZone"));
        Assert.Equal("1|10;2|7", Read("select ScaleID, TaxRate1 from TbReportTax order by ScaleID"));
    }

    [Fact]
    public void ShowsDroppedRowsAndFailedWritesAndGoesOn()
    {
        string main = MakeDB("main.db",
            "create table TABLE1_DEPT (DEPT_CODE text); insert into TABLE1_DEPT values ('2'), ('A2');" +
            "create table TABLE1_GROUP (GROUP_CODE integer); insert into TABLE1_GROUP values (1), (1);" +
            "create table TABLE1_TAXRATE (TAXRATE_CODE integer, TAXRATE_RATIO integer); insert into TABLE1_TAXRATE values (1, 1050);");
        string[] rows = Convert(main, MakeDB("report.db", NoTables));

        // The row whose code is 'A2' is dropped, so one of two rows is stored while the step still
        // succeeds.
        Assert.Equal("Department|2|1|Success", rows[2]);
        // Two rows with the same code make the whole write fail. Success stays 0 and TbGroup stays
        // empty, so no part of the table is kept.
        Assert.Equal("Group|2|0|Failed", rows[3]);
        // The step after a failed one still runs and succeeds.
        Assert.Equal("Tax|1|1|Success", rows[4]);
        Assert.Equal("2", Read("select Code from TbDepartment"));
        Assert.Equal("", Read("select * from TbGroup"));
        Assert.Equal("1|10.5", Read("select Code, Ratio from TbTax"));
    }

    [Fact]
    public void RefusesEmptyFieldsAndFilesThatDoNotOpen()
    {
        string main = MakeDB("main.db", "create table PLU_DATA (ID001 integer, ID002 integer); insert into PLU_DATA values (1, 10);");
        string report = MakeDB("report.db", NoTables);
        string missing = Path.Combine(Dir, "missing.db");
        // Three refused cases: an empty report field, a main file that does not exist, and a
        // report file that does not exist.
        foreach (string[] files in new[] { new[] { main, "" }, new[] { missing, report }, new[] { main, missing } })
        {
            string[] rows = Convert(files[0], files[1], "insert into TbPlu (DeptNo, PluNo) values (9, 99);");

            // Each refusal shows exactly one message box.
            Assert.Equal(1, Messages);
            // No step ran, so both counts keep their starting 0 and Result stays empty.
            Assert.Equal("PLU|0|0|", rows[0]);
            // The seeded row survives, so a refused Convert clears nothing in the new database.
            Assert.Equal("9|99", Read("select DeptNo, PluNo from TbPlu"));
        }
    }

    [Fact]
    public void DiscountUnknownCodeWeekBitsAndBadDate()
    {
        string[] rows = Convert(MakeDB("main.db",
            "create table DISCOUNT_DATA (DATA_PLU integer, DATA_DCTYPE integer, DATA_STARTYEAR integer, DATA_STARTMONTH integer," +
            " DATA_STARTDAY integer, DATA_ENDYEAR integer, DATA_ENDMONTH integer, DATA_ENDDAY integer, DATA_WEEK integer);" +
            "insert into DISCOUNT_DATA values (10, 9999, 24, 3, 15, 24, 3, 16, 130), (11, 7319, 24, 0, 1, 24, 1, 2, 2);"), MakeDB("report.db", NoTables));

        // Row 11 has month 0, which is no date, so only one of the two rows is stored.
        Assert.Equal("Discount|2|1|Success", rows[1]);
        // The unknown DCType 9999 is stored as 0 and does not drop the row.
        Assert.Equal("10|0|2024-03-15|2024-03-16|True|False|False|False|False|False|True", Read(
            "select PluNo, DCType, date(BeginDate), date(EndDate), Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday from TbDiscount"));
    }

    [Fact]
    public void ScalingFollowsPriceAndWeightDecimalsInAnyCultureAndNullPriceDropsRow()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // A host whose culture has a decimal comma gets the same values.
        foreach (CultureInfo hostCulture in new[] { culture, new CultureInfo("de-DE") })
        {
            // Set on this thread, which also runs the dialog and the converter, so their number
            // formatting sees it.
            CultureInfo.CurrentCulture = hostCulture;
            string[] rows = Convert(MakeDB("main.db",
                "create table PLU_DATA (ID001 integer, ID002 integer, ID006 integer, ID023 integer, ID024 integer, ID091 integer, ID100 integer);" +
                "insert into PLU_DATA values (1, 10, 1, 2000, 1500, 999, 2500), (1, 11, NULL, 0, 0, 0, 0);"), MakeDB("report.db", NoTables));
            // Restored before the asserts so that the next pass starts from the original culture.
            CultureInfo.CurrentCulture = culture;

            // The row with a NULL ID006 is dropped: 2 read, 1 stored.
            Assert.Equal("PLU|2|1|Success", rows[0]);
            // ID006, ID023, ID024 and ID091 are divided by 100 (1 becomes 0.01, 2000 becomes 20,
            // 1500 becomes 15, 999 becomes 9.99), and ID100 by 1000 (2500 becomes 2.5), with a
            // point in both cultures.
            Assert.Equal("10|0.01|20|15|9.99|2.5", Read("select PluNo, UnitPrice, TarePercentLimit, TarePercent, SpecialPrice, FixedWeight from TbPlu"));
        }
    }

    [Fact]
    public void FieldMapFillsTwoColumnsFromOneAndSkipsMissingColumns()
    {
        string report = MakeDB("report.db", "create table REPORT_SCALE (REPORT_SCALE_SCALE_ID integer, REPORT_SCALE_UPLOAD_DATE text);" +
            "insert into REPORT_SCALE values (3, '2024-03-16');");
        string[] rows = Convert(MakeDB("main.db", NoTables), report);

        // rows[9] is Report scale, the tenth row in constructor order.
        Assert.Equal("Report scale|1|1|Success", rows[9]);
        // REPORT_SCALE_UPLOAD_DATE fills both UploadDate and UploadTime. ResetDate and
        // AmountVolume have no source column, so they stay NULL and read as empty.
        Assert.Equal("3|2024-03-16|2024-03-16||", Read("select ScaleID, UploadDate, UploadTime, ResetDate, AmountVolume from TbReportScale"));
    }

    [Fact]
    public void EveryTableIsClearedBeforeItIsReloaded()
    {
        string[] tables = { "TbPlu", "TbDiscount", "TbGroup", "TbTax", "TbSaleMsg", "TbOrigin", "TbTare", "TbUser",
            "TbReportScale", "TbReportPlu", "TbReportClerk", "TbReportDept", "TbReportGroup", "TbReportHourly", "TbReportTax" };
        // Seeds one row into each table, plus the default department code and code 99, so the
        // default department must be cleared as well.
        string fill = string.Join("", tables.Select(table => "insert into " + table + " default values;"))
            + "insert into TbDepartment (Code) values (" + AlteVik.KeyDefine.NUM_KEY_DEPT_MIN + "), (99);";
        Convert(MakeDB("main.db", NoTables), MakeDB("report.db", NoTables), fill);

        // Adds all sixteen counts in one query. A result of 0 means every table, TbDepartment
        // included, was emptied even though the sources had nothing to load.
        Assert.Equal("0", Read("select (select count(*) from TbDepartment)" + string.Join("", tables.Select(table => " + (select count(*) from " + table + ")"))));
    }
}
