/*
 * Lists the lookup tables named by frmExcel2DB.LookupTableNames behind a blank first entry, and
 * choosing one loads every row of that table into the read-only grid and shows their number in the
 * row count label. Load and each close reset the choice to the blank entry; when another table was
 * chosen, that change empties the grid through the same selection handler. For each selection the
 * database file is opened read-only and closed again once the rows are loaded. A missing file or a
 * failed read is reported in a message box and leaves the grid empty, and closing hides the
 * instance instead of disposing it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Data.Sqlite;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.ViewFromDB
{
    /// <summary>
    /// Read side of the lookup database that frmExcel2DB (MA0040) fills: one of the same tables is
    /// chosen and its rows are shown in a read-only grid with their count.
    /// </summary>
    public class frmViewFromDB : System.Windows.Forms.Form
    {
        #region Variables / Properties

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox TableGroupBox;
        private System.Windows.Forms.Label FromTableLabel;
        private System.Windows.Forms.ComboBox FromTableComboBox;
        private System.Windows.Forms.Label RowCountLabel;
        private System.Windows.Forms.DataGridView dgvTableData;
        private System.Windows.Forms.Button btnClose;

        #endregion

        public frmViewFromDB()
        {
            InitializeComponent();

            // Load fires only on the first showing of this instance, because closing hides it
            // rather than disposing it; later showings keep the reset made at close.
            this.Load += frmViewFromDB_Load;

            FromTableComboBox.SelectedIndexChanged += FromTableComboBox_SelectedIndexChanged;
            btnClose.Click += btnClose_Click;
        }

        #region Functions

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // As in frmExcel2DB: apart from a Windows shutdown, closing only hides and resets the
            // form, and the same instance is shown again next time.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                // The form is hidden and reset before the close is cancelled, so the next showing
                // starts on the blank entry. The base is still called so FormClosing subscribers
                // see Cancel set.
                Visible = false;
                ReSet();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        public void ReSet()
        {
            // Index 0 is the blank entry added ahead of the table names. Setting it raises
            // SelectedIndexChanged only when the index really changes, and ShowTable(null) then
            // clears the grid.
            FromTableComboBox.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TableGroupBox = new System.Windows.Forms.GroupBox();
            FromTableLabel = new System.Windows.Forms.Label();
            FromTableComboBox = new System.Windows.Forms.ComboBox();
            RowCountLabel = new System.Windows.Forms.Label();
            dgvTableData = new System.Windows.Forms.DataGridView();
            btnClose = new System.Windows.Forms.Button();
            TableGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvTableData)).BeginInit();
            SuspendLayout();
            // 
            // TableGroupBox
            // 
            TableGroupBox.Controls.Add(FromTableLabel);
            TableGroupBox.Controls.Add(FromTableComboBox);
            TableGroupBox.Controls.Add(RowCountLabel);
            TableGroupBox.Location = new System.Drawing.Point(12, 8);
            TableGroupBox.Name = "TableGroupBox";
            TableGroupBox.Size = new System.Drawing.Size(908, 65);
            TableGroupBox.TabIndex = 0;
            TableGroupBox.TabStop = false;
            TableGroupBox.Text = "Source Table ";
            // 
            // FromTableLabel
            // 
            FromTableLabel.AutoSize = true;
            FromTableLabel.Location = new System.Drawing.Point(15, 30);
            FromTableLabel.Name = "FromTableLabel";
            FromTableLabel.Size = new System.Drawing.Size(64, 16);
            FromTableLabel.TabIndex = 0;
            FromTableLabel.Text = "Table:";
            // 
            // FromTableComboBox
            // 
            FromTableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            FromTableComboBox.FormattingEnabled = true;
            FromTableComboBox.Items.Add("");
            FromTableComboBox.Items.AddRange(frmExcel2DB.LookupTableNames);
            FromTableComboBox.Location = new System.Drawing.Point(138, 27);
            FromTableComboBox.Name = "FromTableComboBox";
            FromTableComboBox.Size = new System.Drawing.Size(440, 24);
            FromTableComboBox.TabIndex = 1;
            // 
            // RowCountLabel
            // 
            RowCountLabel.AutoSize = true;
            RowCountLabel.Location = new System.Drawing.Point(600, 30);
            RowCountLabel.Name = "RowCountLabel";
            RowCountLabel.Size = new System.Drawing.Size(64, 16);
            RowCountLabel.TabIndex = 2;
            RowCountLabel.Text = "Rows: 0";
            // 
            // dgvTableData
            // 
            dgvTableData.AllowUserToAddRows = false;
            dgvTableData.AllowUserToDeleteRows = false;
            dgvTableData.ReadOnly = true;
            dgvTableData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTableData.Location = new System.Drawing.Point(12, 82);
            dgvTableData.Name = "dgvTableData";
            dgvTableData.Size = new System.Drawing.Size(908, 260);
            dgvTableData.TabIndex = 3;
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(423, 352);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(87, 40);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // frmViewFromDB
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(932, 404);
            Controls.Add(btnClose);
            Controls.Add(dgvTableData);
            Controls.Add(TableGroupBox);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmViewFromDB";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "View Data from Database";
            TableGroupBox.ResumeLayout(false);
            TableGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvTableData)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Events

        private void frmViewFromDB_Load(object sender, EventArgs e)
        {
            ReSet();
            // Warns once when the form first loads; the table list stays usable, and choosing a
            // table repeats the warning through ShowTable.
            if (!frmExcel2DB.LookupDatabaseExists)
            {
                ShowDatabaseMissing();
            }
        }

        private void FromTableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The blank entry at index 0 maps to null, which binds an empty table without
                // opening the database.
                ShowTable(FromTableComboBox.SelectedIndex > 0 ? FromTableComboBox.SelectedItem.ToString() : null);
            }
            catch (Exception ex)
            {
                // ShowTable binds only after a successful read, so without this call a failed read
                // would leave the previous table's rows under the new selection.
                ShowTable(null);
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region ---------- READ DATABASE ----------

        /// <summary>
        /// Fills the grid with the rows of the table, or empties it when no table is given or the
        /// database file is missing.
        /// </summary>
        private void ShowTable(string strTableName)
        {
            // A new empty table each call, so nothing is left bound from an earlier selection when
            // no read happens.
            DataTable dtTableData = new DataTable();

            if (strTableName != null)
            {
                if (!frmExcel2DB.LookupDatabaseExists)
                {
                    ShowDatabaseMissing();
                }
                else
                {
                    // ReadOnly, so viewing never creates or changes the database file.
                    string strConnectionString = new SqliteConnectionStringBuilder(frmExcel2DB.DatabaseConnectionString)
                    {
                        Mode = SqliteOpenMode.ReadOnly
                    }.ToString();

                    using (var dbCon = new SqliteConnection(strConnectionString))
                    {
                        dbCon.Open();
                        using (SqliteCommand dbCmd = dbCon.CreateCommand())
                        {
                            // SQL identifiers cannot be bound as parameters, so the chosen name is
                            // put into the text quoted by frmExcel2DB.QuoteIdentifier.
                            dbCmd.CommandText = string.Format("SELECT * FROM {0}", frmExcel2DB.QuoteIdentifier(strTableName));
                            // Load reads the whole result set and builds the columns from it
                            // before the connection is disposed.
                            dtTableData.Load(dbCmd.ExecuteReader());
                        }
                    }
                }
            }

            dgvTableData.DataSource = dtTableData;
            // Shows 0 for the blank entry or a missing database, since an empty table was bound.
            RowCountLabel.Text = string.Format("Rows: {0}", dtTableData.Rows.Count);
        }

        private void ShowDatabaseMissing()
        {
            // GetFullPath shows a relative DatabasePath resolved against the current directory.
            MessageBox.Show(string.Format("The database '{0}' does not exist. Import data with the Import Data from Excel Tool (MA0040) first.", System.IO.Path.GetFullPath(frmExcel2DB.DatabasePath)), "Magic Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
