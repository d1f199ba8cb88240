/*
 * Loads a converted preview of an unstructured source file into a read-only grid and highlights
 * the cells named in the converter's error log. The caller sets DefinitionFile, SourceFile and
 * lblConvertMessage before showing the form, because the Load handler reads all three. During
 * Load, the converter's Preview returns the table and fills an error string by reference. Lines of
 * the form "Line N Column 'Name'" are parsed into "N,Name" pairs, then into grid row and column
 * indexes for colouring. The Close button stays hidden until Load finishes, whether it succeeds or
 * fails.
 */
using SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Logging;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    public partial class frmMA5002 : Form
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<frmMA5002> _logger;

        /************************************FIELDS DECLARATION**********************************/
        private SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _unstructuredFileConverter;
        private string _defniationfilename;
        private string _sourcefilename;
        private string _UserID;
        /// <summary>
        /// The form never creates this label; Load hides it on every path, so the caller must
        /// assign it before the form loads.
        /// </summary>
        public System.Windows.Forms.Label lblConvertMessage;

        /************************************Getter/Setter**********************************/
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// Holds the definition file name passed unchanged to Preview during Load.
        /// </summary>
        public string DefinitionFile
        {
            get { return _defniationfilename; }
            set { _defniationfilename = value; }
        }

        public string SourceFile
        {
            get { return _sourcefilename; }
            set { _sourcefilename = value; }
        }

        /// <summary>
        /// The same logger factory serves this form's logger and the converter it creates.
        /// </summary>
        public frmMA5002(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _loggerFactory = loggerFactory;
            _logger = loggerFactory.CreateLogger<frmMA5002>();
            _unstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Scans headers left to right, and the first exact, case-sensitive match wins. An unknown
        /// name returns 0, the same as a match on the first column, so such errors colour column 0.
        /// </summary>
        private int GetColumnNo(string colname)
        {
            int w_colno = 0;
            string w_colname = "";
            for (int j = 0; j <= OutputDataGirdView.Columns.Count - 1; ++j)
            {
                w_colname = OutputDataGirdView.Columns[j].HeaderText;
                if (w_colname == colname)
                {
                    w_colno = j;
                    break;
                }
            }
            return w_colno;
        }

        private void frmMA5002_Load(object sender, EventArgs e)
        {
            //varaibles declaration
            /************************************FIELDS DECLARATION**********************************/
            string w_ErrorsLogged = "";

            /************************************DataSet DECLARATION**********************************/
            DataSet ds;
            /************************************DataTable DECLARATION**********************************/
            DataTable convertedDataTable = new DataTable();
            /************************************Array DECLARATION**********************************/
            string[] cellitems = new string[1];
            string[] w_holdings;

            /************************************int DECLARATION**********************************/
            int w_itempos = 0;
            int w_idx = -1;
            int w_colno = 0;
            int w_rowno = 0;
            /************************************string DECLARATION**********************************/
            string w_linetype = "";
            string w_lineno = "";
            string w_colname = "";
            string w_desc = "";
            string w_errorcase = "";

            //method main body
            //Show OutputDataGridView on an empty table.
            ds = new DataSet();
            // Binding an empty table first means the grid still has a data source if Preview
            // throws before a real table arrives.
            ds.Tables.Add(convertedDataTable);
            OutputDataGirdView.DataSource = ds.Tables[0];

            //Blank Count & Error Display
            TotalRecordsTextBox.Text = "";
            ErrorRecordTextBox.Text = "";

            try
            {
                btnClose.Visible = false;

                // Log input parameters
                _logger.LogInformation("[frmMA5002_Load] _defniationfilename = {_defniationfilename}", _defniationfilename);
                _logger.LogInformation("[frmMA5002_Load] _sourcefilename = {_sourcefilename}", _sourcefilename);

                // Log calling convertedDataTable externall controller
                _logger.LogInformation("[frmMA5002_Load] CALLS _unstructuredFileConverter.Preview() START.............");
                // Preview returns the converted rows and writes the error log into w_ErrorsLogged,
                // one entry per line.
                convertedDataTable = _unstructuredFileConverter.Preview(_defniationfilename, _sourcefilename, ref w_ErrorsLogged);
                _logger.LogInformation("[frmMA5002_Load] CALLS _unstructuredFileConverter.Preview() END..............");

                //Show convertedDataTable
                _logger.LogInformation("[frmMA5002_Load] convertedDataTable.Rows.Count = {count}", convertedDataTable.Rows.Count);
                _logger.LogInformation("[frmMA5002_Load] SET OutputDataGirdView.DataSource = convertedDataTable;");
                OutputDataGirdView.DataSource = convertedDataTable;
                OutputDataGirdView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                // The first column is narrowed and right-aligned only when there are rows to show.
                if (convertedDataTable.Rows.Count > 0)
                {
					OutputDataGirdView.Columns[0].Width = 50;
					OutputDataGirdView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					OutputDataGirdView.Refresh();
				}

                //Turn off Sorting
                foreach (DataGridViewColumn w_column in OutputDataGirdView.Columns)
                    w_column.SortMode = DataGridViewColumnSortMode.NotSortable;

                // Set output labels
                TotalRecordsTextBox.Text = convertedDataTable.Rows.Count.ToString();

                // A blank log means no errors, so the count is 0 and no cells are coloured.
                if (w_ErrorsLogged.Trim() == "")
                {
                    ErrogLogTextBox.Text = "";
                    ErrorRecordTextBox.Text = "0";
                    OutputDataGirdView.Focus();
                    lblConvertMessage.Visible = false;
                    btnClose.Visible = true;
                    return;
                }
                
                //Set the output Error Entries to ErrorLogTextBox
                ErrogLogTextBox.Text = w_ErrorsLogged;

                //ErrogLogTextBox return to an Array for processing
                w_holdings = w_ErrorsLogged.Split('\n');
                //output Error Records
                ErrorRecordTextBox.Text = (w_holdings.Length - 1).ToString();

                // One slot per piece is enough, because at most one cell entry comes from each
                // piece. Slots left blank are skipped when colouring.
                Array.Resize(ref cellitems, w_holdings.Length);
                //Initialized Array
                if (cellitems.Length != 0)
                {
                    for (int j = 0; j <= cellitems.Length - 1; ++j)
                    {
                        cellitems[j] = "";
                    }
                }
                //Format Error cell XX,ColumnNN into cellitems array - XX=line number , NN=ColumnName
                w_idx = -1;
                for (int j = 0; j <= w_holdings.Length - 1; ++j)
                {
                    w_desc = w_holdings[j];
                    // Only pieces starting with "Line" become cell entries. Other pieces leave
                    // w_idx unchanged.
                    // The piece after the last line break is empty.
                    w_linetype = w_desc.Length < 4 ? "" : w_desc.Substring(0, 4);

                    if (w_linetype == "Line")
                    {
                        w_lineno = "";
                        w_itempos = 0;
                        for (int n = 5; n <= w_desc.Length - 1; ++n)
                        {
                            if (w_desc[n] == ' ')
                            {
                                // The comma added here is the separator that the colouring loop
                                // splits on.
                                w_lineno += ",";
                                w_itempos = n + 1;
                                break;
                            }
                            w_lineno += w_desc[n];
                        }
                        w_itempos += 1;
                        w_linetype = w_desc.Substring(w_itempos - 1, 6);
                        w_itempos += 6;
                        if (w_linetype == "Column")
                        {
                            w_colname = "";
                            for (int n = (w_itempos + 1); n <= w_desc.Length - 1; ++n)
                            {
                                if (w_desc[n] == '\'')
                                    break;
                                w_colname += w_desc[n];
                            }
                        }
                        // Entries are packed from index 0 in the order their lines appear in the
                        // log.
                        w_idx += 1;
                        // If the word after the line number is not "Column", w_colname still holds
                        // its value from an earlier entry, or "" for the first.
                        cellitems[w_idx] = w_lineno + w_colname;
                    }
                }

                //update DataGridView with cell colors
                for (int j = 0; j <= cellitems.Length - 1; ++j)
                {
                    w_desc = cellitems[j];
                    if (w_desc.Trim() == "")
                        continue;
                    // Each entry has the form "N,Name", where N is a 1-based source line number.
                    w_holdings = w_desc.Split(',');
                    w_lineno = w_holdings[0];
                    w_rowno = Int32.Parse(w_lineno) - 1;
                    w_colname = w_holdings[1];
                    w_colno = GetColumnNo(w_colname);
                    try
                    {
                        // The whole row is tinted light cyan, and the cell named in the error is
                        // then marked lime on top of it.
                        OutputDataGirdView.Rows[w_rowno].DefaultCellStyle.BackColor = Color.LightCyan;
                        OutputDataGirdView.Rows[w_rowno].Cells[w_colno].Style.BackColor = Color.Lime;
                    }
                    catch (Exception)
                    {
                    }
                }
                OutputDataGirdView.Focus();
                lblConvertMessage.Visible = false;
                btnClose.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure while converting or parsing shows a message and still restores the
                // Close button. The grid then keeps whatever data source it was last bound to.
                UnstructureFileConverterCommonFunc.ShowErrorMsg("Can't convert data.", ex.Message);
                lblConvertMessage.Visible = false;
                btnClose.Visible = true;
            }
        }
    }
}
