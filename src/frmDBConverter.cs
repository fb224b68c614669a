/*
 * Shows one list row per conversion step and runs those steps when Convert is pressed. The
 * constructor pairs each converter method with a row, so one index names both a step in m_lstWork
 * and its cells in lvTable. The public Set and Increase methods take that index and write the
 * row's Total, Success and Result cells. btnConvert_Click checks both file fields and opens the
 * old main and report databases, in that order. Only then does it run every step once, one after
 * another, on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DBConverter
{
    /// <summary>
    /// The progress dialog. The user picks the two old files and presses Convert; the dialog opens
    /// them through the converter and runs every ProcConvert method in the order of its rows.
    /// </summary>
    public partial class frmDBConverter : Form
    {
        /// <summary>
        /// Set once by the constructor; its OpenOldDB and OpenOldReportDB calls happen before any
        /// work item, all on this same object.
        /// </summary>
        CDBConverter m_DBConverter;
        /// <summary>
        /// Work items in row order: item i belongs to lvTable.Items[i], which holds because AddWork
        /// adds to both at once.
        /// </summary>
        List<Action> m_lstWork = new List<Action>();

        public frmDBConverter(CDBConverter converter)
        {
            // Must come before the AddWork calls, because they add rows to lvTable, which this
            // creates.
            InitializeComponent();
            m_DBConverter = converter;

            // This is the order of AddTableMatch in CDBConverter, and so of the dialog's row index.
            AddWork("PLU", m_DBConverter.ProcConvertPlu);
            AddWork("Discount", m_DBConverter.ProcConvertDiscount);
            AddWork("Department", m_DBConverter.ProcConvertDepart);
            AddWork("Group", m_DBConverter.ProcConvertGroup);
            AddWork("Tax", m_DBConverter.ProcConvertTax);
            AddWork("Sale message", m_DBConverter.ProcConvertSaleMsg);
            AddWork("Origin", m_DBConverter.ProcConvertOrigin);
            AddWork("Tare", m_DBConverter.ProcConvertTare);
            AddWork("User", m_DBConverter.ProcConvertUser);
            AddWork("Report scale", m_DBConverter.ProcConvertReportScale);
            AddWork("Report PLU", m_DBConverter.ProcConvertReportPlu);
            AddWork("Report clerk", m_DBConverter.ProcConvertReportClerk);
            AddWork("Report department", m_DBConverter.ProcConvertReportDepart);
            AddWork("Report group", m_DBConverter.ProcConvertReportGroup);
            AddWork("Report hourly", m_DBConverter.ProcConvertReportHourly);
            AddWork("Report tax", m_DBConverter.ProcConvertReportTax);
        }

        void AddWork(string tableName, Action work)
        {
            m_lstWork.Add(work);
            // The cells are Table, Total, Success and Result, at SubItems 0 to 3. Total and
            // Success start at "0" so IncreaseSuccessCount can parse them, and Result stays empty
            // until SetWorkResult.
            lvTable.Items.Add(new ListViewItem(new string[] { tableName, "0", "0", "" }));
        }

        public void SetTotalCount(int index, int count)
        {
            // The index follows the constructor order, for example 0 for PLU and 15 for Report
            // tax; an index outside 0 to 15 throws.
            lvTable.Items[index].SubItems[1].Text = count.ToString();
        }

        public void IncreaseSuccessCount(int index)
        {
            // The shown text is the only store of the count, so it is parsed back and raised: a
            // cell showing "4" becomes "5". Text that is not an integer makes int.Parse throw.
            SetSuccessCount(index, int.Parse(lvTable.Items[index].SubItems[2].Text) + 1);
        }

        public void SetSuccessCount(int index, int count)
        {
            lvTable.Items[index].SubItems[2].Text = count.ToString();
        }

        public void SetWorkResult(int index, bool result)
        {
            // A row that never gets a result keeps the empty text from AddWork, as happens when
            // Convert is refused.
            lvTable.Items[index].SubItems[3].Text = result ? "Success" : "Failed";
        }

        /// <summary>
        /// Each browse button fills the file field beside it.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // One file dialog serves both buttons, and Cancel leaves the field as it was. Any
            // sender other than btnOldDB fills the report field.
            if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
            {
                (sender == btnOldDB ? txtOldDB : txtOldReportDB).Text = dlgOpenFile.FileName;
            }
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Holds the first problem found. The else-if chain stops there, so the report database
            // is opened only after the main one opened.
            string strError = null;
            // Trim makes a field that holds only spaces count as empty.
            if (txtOldDB.Text.Trim() == "" || txtOldReportDB.Text.Trim() == "")
            {
                strError = "Choose the old main database and the old report database.";
            }
            else if (m_DBConverter.OpenOldDB(txtOldDB.Text) == 0)
            {
                strError = "The old main database could not be opened.";
            }
            else if (m_DBConverter.OpenOldReportDB(txtOldReportDB.Text) == 0)
            {
                strError = "The old report database could not be opened.";
            }

            // On any problem no step runs and Convert stays enabled, so the user can correct the
            // paths and press it again.
            if (strError != null)
            {
                MessageBox.Show(this, strError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The converter does not reset its row index, so a dialog converts only once.
            btnConvert.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // Runs the steps in row order. The loop looks at no result, so a step that reports
            // Failed does not keep later steps from running.
            foreach (Action work in m_lstWork)
            {
                work();
            }
            Cursor = Cursors.Default;
        }
    }
}
