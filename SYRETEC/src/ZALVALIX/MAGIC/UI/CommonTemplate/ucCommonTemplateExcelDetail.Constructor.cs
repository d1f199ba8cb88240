/*
 * Sets up the Excel template detail editor and checks its fields as the user edits them. The
 * constructor builds the designer controls first, then hands six grids and the whole control to
 * HelperModule. The event handlers work on the current item of bsDetailCollection or on the
 * Filters and StringManipulations lists of _dataModel, and they report problems through
 * ErrorProvider1 or a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase
    {
        private CommonTemplateExcelDetailCollection _templateObj = new();
        private string msgCaption = "Generate Common Transaction Template - Excel";
        public bool isView = false;
        private System.ComponentModel.IContainer? components = null;

        public ucCommonTemplateExcelDetail()
        {
            // This runs before the loop so the designer-created grids exist when HelperModule
            // receives them.
            InitializeComponent();
            foreach (DataGridView grid in new[] { dgvFilter, dgvTranslator, dgvEditable, dgvLookup, dgvCalc, dgvStrManip })
                HelperModule.AddRowsThroughNewRow(grid);
            HelperModule.KeepValueOfUnchosenCombos(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Control_Validated(object? sender, EventArgs e)
        {
            Control c = (Control)sender!;
            // The cast assumes the current item is a CommonTemplateExcelDetail, and that item
            // supplies the error text through IDataErrorInfo, looked up by the bound property
            // name.
            CommonTemplateExcelDetail template = (CommonTemplateExcelDetail)bsDetailCollection!.Current;
            foreach (Binding b in c.DataBindings)
            {
                // Only active bindings on enabled controls are checked, so a disabled control
                // keeps any error it already shows.
                if (b.IsBinding && c.Enabled)
                {
                    IDataErrorInfo idie = template;
                    string msg = idie[b.BindingMemberInfo.BindingField];

                    if ((c.GetType().Name.ToUpper() == "NUMBERBOX"))
                    {
                        msg = string.IsNullOrEmpty(((NumberBox)c).Number.ToString()) ? msg : "";
                    }
                    else
                    {
                        // A filled control clears the model's message. For example, an error with
                        // Text "" stays, but with Text "5" it becomes "".
                        msg = string.IsNullOrEmpty(c.Text) ? msg : "";
                    }

                    ErrorProvider1!.SetError(c, msg);
                }
            }
        }

        private string getOutputFileFormat()
        {
            string strOutputFileFormat = "";
            try
            {
                // With no current output template, the method returns an empty string.
                if (bsOutputTemplate!.Current != null)
                {
                    ZALVALIX.MAGIC.MasterTemplate.MasterTemplateList tmpOutTemp = (ZALVALIX.MAGIC.MasterTemplate.MasterTemplateList)bsOutputTemplate.Current;
                    strOutputFileFormat = tmpOutTemp.OutputFormat;
                }
            }
            finally
            {
            }
            return strOutputFileFormat;
        }

        private void dgvEditable_DataError(object? sender, DataGridViewDataErrorEventArgs e)
        {
            // Every data error in this grid is cancelled without any message to the user.
            e.Cancel = true;
        }

        private void dgvFilter_CellLeave(object? sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Validation stops at the first filter that throws, so later filters go unchecked
                // and only that exception's message is shown.
                foreach (RowFilter rowFilter in _dataModel!.Filters)
                {
                    rowFilter.Validate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvStrManip_CellLeave(object? sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // As with the filters, the first manipulation that throws ends the pass.
                foreach (StringManipulation strManip in _dataModel!.StringManipulations)
                {
                    strManip.Validate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
