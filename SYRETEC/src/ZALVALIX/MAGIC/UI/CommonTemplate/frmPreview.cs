/*
 * Shows a preview of common transaction data in a maximized window, which becomes a child of the
 * main window when that window is open. ShowPreview first checks that each row filter's type
 * matches the data type of every mapped bank field that uses the filtered field. It then has the
 * preview control build the preview and chooses which buttons appear. Any failure is reported
 * through the shared exception manager and the form closes, and closing the preview also closes an
 * open consolidation window.
 */
using System;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.Forms.Main;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class frmPreview : System.Windows.Forms.Form
    {
        public ucCommonTemplatePreview UcCommonTemplatePreview1;
        #region " Windows Form Designer generated code "

        public frmPreview()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void frmPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Looks the window up by its Name in Application.OpenForms, so only a form registered
            // under that name is closed.
            frmConsolidate frm = (frmConsolidate)Application.OpenForms["frmConsolidate"];
            if (frm != null)
            {
                frm.Close();
            }
        }

        private void frmPreview_Load(object sender, EventArgs e)
        {
            // Becomes an MDI child only when the main window is open; otherwise the preview stays
            // a top-level window.
            frmMain? frm = (frmMain?)Application.OpenForms["frmMain"];
            if (frm != null)
            {
                this.MdiParent = frm;
            }
        }

        #region Preview
        public void ShowPreview(ref ICommonTemplate ObjDataModel,
                                ref MasterTemplateList ObjMasterTemplateList,
                                bool isQuickConversion,
                                SetupModel Setup,
                                BaseFileFormat? ObjPreview = null)
        {
            try
            {
                // Each filter is checked against each mapping. A mapping applies when its
                // MappedFields contains the filtered field, so one filter may be checked against
                // several mappings.
                foreach (RowFilter svfilter in ObjDataModel.Filters)
                {
                    foreach (MapBankField svmap in ObjDataModel.MapBankFields)
                    {
                        if (svmap.MappedFields.Contains(svfilter.FilterField))
                        {
                            // A DateTime mapping needs a Date filter, Text needs String, and any
                            // other data type needs Numeric; for example, a mapping with DataType
                            // "Decimal" and a filter of type "String" throws, and the general
                            // catch below reports it and closes the form.
                            if (svmap.DataType == "DateTime")
                            {
                                if (svfilter.FilterType != "Date")
                                {
                                    throw new Exception("Filter Field " + svfilter.FilterField + " : DataType not match");
                                }
                            }
                            else if (svmap.DataType == "Text")
                            {
                                if (svfilter.FilterType != "String")
                                {
                                    throw new Exception("Filter Field " + svfilter.FilterField + " : DataType not match");
                                }
                            }
                            else
                            {
                                if (svfilter.FilterType != "Numeric")
                                {
                                    throw new Exception("Filter Field " + svfilter.FilterField + " : DataType not match");
                                }
                            }
                        }
                    }
                }

                // The preview control takes ObjPreview by reference and may replace it, but the
                // change stays in this method because ShowPreview receives ObjPreview by value.
                UcCommonTemplatePreview1.ShowPreview(ref ObjDataModel, ref ObjMasterTemplateList, isQuickConversion, Setup, ref ObjPreview);

                // The first output format is compared with ==, which is case-sensitive, while the
                // second comparison ignores case; a match on either hides the Consolidate button.
                if (ObjMasterTemplateList.OutputFormat == "Mr.Omakase India" || ObjMasterTemplateList.OutputFormat.Equals("CARROTCustomer", StringComparison.InvariantCultureIgnoreCase))
                {
                    UcCommonTemplatePreview1.btnConsolidate.Visible = false;
                }
                else
                {
                    UcCommonTemplatePreview1.btnConsolidate.Visible = true;
                }
                UcCommonTemplatePreview1.btnConvert.Visible = true;

                Visible = true;
                Show();
                BringToFront();
            }
            catch (ZALVALIX.MAGIC.Common.MyException.UnequalNumberOfFields ex)
            {
                // The handlers differ only in the caption they show; in every case the form is
                // closed, so a partly built preview is not left open.
                ZALVALIXExceptionManager.LogAndShowError("Error - Unequal number of Fields!", ex.Message);
                Close();
            }
            catch (ZALVALIX.MAGIC.Common.MyException.MagicException ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", ex.Message.ToString());
                Close();
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error on Preview(PrepareForPreview):", ex.Message.ToString());
                Close();
            }
        }
        #endregion
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            UcCommonTemplatePreview1 = new ucCommonTemplatePreview();

            SuspendLayout();

            // UcCommonTemplatePreview1
            UcCommonTemplatePreview1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            UcCommonTemplatePreview1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            UcCommonTemplatePreview1.Location = new System.Drawing.Point(12, 12);
            UcCommonTemplatePreview1.Name = "UcCommonTemplatePreview1";
            UcCommonTemplatePreview1.Size = new System.Drawing.Size(1066, 650);
            UcCommonTemplatePreview1.TabIndex = 0;

            // frmPreview
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1090, 766);
            Controls.Add(UcCommonTemplatePreview1);
            DoubleBuffered = true;
            MinimizeBox = false;
            Name = "frmPreview";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Preview Common Transaction";
            WindowState = FormWindowState.Maximized;
            FormClosed += new FormClosedEventHandler(frmPreview_FormClosed);
            Load += new System.EventHandler(frmPreview_Load);

            ResumeLayout(false);
        }

        #endregion
    }
}
