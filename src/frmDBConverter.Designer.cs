namespace DBConverter
{
    partial class frmDBConverter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblOldDB = new System.Windows.Forms.Label();
            this.txtOldDB = new System.Windows.Forms.TextBox();
            this.btnOldDB = new System.Windows.Forms.Button();
            this.lblOldReportDB = new System.Windows.Forms.Label();
            this.txtOldReportDB = new System.Windows.Forms.TextBox();
            this.btnOldReportDB = new System.Windows.Forms.Button();
            this.lvTable = new System.Windows.Forms.ListView();
            this.colTable = new System.Windows.Forms.ColumnHeader();
            this.colTotal = new System.Windows.Forms.ColumnHeader();
            this.colSuccess = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblOldDB
            // 
            this.lblOldDB.AutoSize = true;
            this.lblOldDB.Location = new System.Drawing.Point(12, 15);
            this.lblOldDB.Name = "lblOldDB";
            this.lblOldDB.Text = "Old main database";
            // 
            // txtOldDB
            // 
            this.txtOldDB.Location = new System.Drawing.Point(140, 12);
            this.txtOldDB.Name = "txtOldDB";
            this.txtOldDB.Size = new System.Drawing.Size(300, 20);
            // 
            // btnOldDB
            // 
            this.btnOldDB.Location = new System.Drawing.Point(446, 10);
            this.btnOldDB.Name = "btnOldDB";
            this.btnOldDB.Size = new System.Drawing.Size(36, 23);
            this.btnOldDB.Text = "...";
            this.btnOldDB.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblOldReportDB
            // 
            this.lblOldReportDB.AutoSize = true;
            this.lblOldReportDB.Location = new System.Drawing.Point(12, 44);
            this.lblOldReportDB.Name = "lblOldReportDB";
            this.lblOldReportDB.Text = "Old report database";
            // 
            // txtOldReportDB
            // 
            this.txtOldReportDB.Location = new System.Drawing.Point(140, 41);
            this.txtOldReportDB.Name = "txtOldReportDB";
            this.txtOldReportDB.Size = new System.Drawing.Size(300, 20);
            // 
            // btnOldReportDB
            // 
            this.btnOldReportDB.Location = new System.Drawing.Point(446, 39);
            this.btnOldReportDB.Name = "btnOldReportDB";
            this.btnOldReportDB.Size = new System.Drawing.Size(36, 23);
            this.btnOldReportDB.Text = "...";
            this.btnOldReportDB.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lvTable
            // 
            this.lvTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTable,
            this.colTotal,
            this.colSuccess,
            this.colResult});
            this.lvTable.FullRowSelect = true;
            this.lvTable.Location = new System.Drawing.Point(12, 70);
            this.lvTable.Name = "lvTable";
            this.lvTable.Size = new System.Drawing.Size(470, 320);
            this.lvTable.View = System.Windows.Forms.View.Details;
            // 
            // colTable
            // 
            this.colTable.Text = "Table";
            this.colTable.Width = 200;
            // 
            // colTotal
            // 
            this.colTotal.Text = "Total";
            this.colTotal.Width = 80;
            // 
            // colSuccess
            // 
            this.colSuccess.Text = "Success";
            this.colSuccess.Width = 80;
            // 
            // colResult
            // 
            this.colResult.Text = "Result";
            this.colResult.Width = 80;
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(326, 400);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.Text = "Convert";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(407, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.Filter = "Access database (*.mdb)|*.mdb|All files (*.*)|*.*";
            // 
            // frmDBConverter
            // 
            this.AcceptButton = this.btnConvert;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(494, 435);
            this.Controls.Add(this.lblOldDB);
            this.Controls.Add(this.txtOldDB);
            this.Controls.Add(this.btnOldDB);
            this.Controls.Add(this.lblOldReportDB);
            this.Controls.Add(this.txtOldReportDB);
            this.Controls.Add(this.btnOldReportDB);
            this.Controls.Add(this.lvTable);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDBConverter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DB Converter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOldDB;
        private System.Windows.Forms.TextBox txtOldDB;
        private System.Windows.Forms.Button btnOldDB;
        private System.Windows.Forms.Label lblOldReportDB;
        private System.Windows.Forms.TextBox txtOldReportDB;
        private System.Windows.Forms.Button btnOldReportDB;
        private System.Windows.Forms.ListView lvTable;
        private System.Windows.Forms.ColumnHeader colTable;
        private System.Windows.Forms.ColumnHeader colTotal;
        private System.Windows.Forms.ColumnHeader colSuccess;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
    }
}
