/*
 * Hosts a template list view and a template detail editor, each docked to fill the same area, and
 * switches between them by toggling their Visible flags. Callers use ShowView, ShowDraftView or
 * ShowDetail, and the view control's Load event calls ShowView, so the list appears first. Close
 * requests are intercepted, so the form is hidden or passed to the editor instead of being
 * disposed, and the instance can be reused.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using SYRETEC.Forms.Main;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class frmCommonTemplateText : System.Windows.Forms.Form
    {
        private readonly ILoggerFactory? _loggerFactory;
        private readonly ILogger<frmCommonTemplateText>? _logger;
        public UI.CommonTemplate.ucCommonTemplateTextDetail UcCommonTemplateTextDetail1;
        public UI.CommonTemplate.ucCommonTemplateTextView UcCommonTemplateTextView1;

        private void frmCommonTemplateText_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unless Windows is shutting down, every close request is cancelled: with the detail
            // editor showing, the editor's confirmation routine runs, and with the view showing,
            // the form is only hidden.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                if (UcCommonTemplateTextView1.Visible == false)
                {
                    if (UcCommonTemplateTextDetail1.ConfirmBeforeCloseAndCancel() == true)
                    {
                        // Do nothing
                    }
                }
                else
                {
                    Visible = false;
                }
                e.Cancel = true;
            }
        }

        private void CommonTemplateForText_Load(object sender, System.EventArgs e)
        {
            // InitializeComponent leaves ContainerForm null on both controls, so they only get a
            // reference back to this form when it loads.
            UcCommonTemplateTextDetail1.ContainerForm = this;
            UcCommonTemplateTextView1.ContainerForm = this;
        }

        /// <summary>
        /// Show the Detail
        /// </summary>
        public void ShowDetail()
        {
            UcCommonTemplateTextView1.Visible = false;
            UcCommonTemplateTextDetail1.Visible = true;
        }

        /// <summary>
        /// Show the Detail
        /// </summary>
        public void ShowDetail(string? SrcFileName, string? DfnFileName)
        {
            UcCommonTemplateTextView1.Visible = false;
            UcCommonTemplateTextDetail1.Visible = true;
            // Starts a fresh entry in the detail editor before passing it the source and
            // definition file names, either of which may be null.
            UcCommonTemplateTextDetail1.AddNew();
            UcCommonTemplateTextDetail1.SetSourceFile(SrcFileName, DfnFileName);
        }

        /// <summary>
        /// Show the View
        /// </summary>
        public void ShowView()
        {
            // The template list is reloaded every time the view is shown, and the view then resets
            // to the first tab with an empty, focused filter box.
            UcCommonTemplateTextView1.ReloadTemplates();
            UcCommonTemplateTextView1.Visible = true;
            UcCommonTemplateTextDetail1.Visible = false;
            UcCommonTemplateTextView1.tabPgView.SelectedIndex = 0;
            UcCommonTemplateTextView1.txtFilter.Text = "";
            UcCommonTemplateTextView1.txtFilter.Focus();
        }

        public void ShowDraftView()
        {
            // Runs the full ShowView reset first, which reloads the list and clears the first
            // tab's filter, then switches to the second tab and clears its filter.
            ShowView();
            UcCommonTemplateTextView1.tabPgView.SelectedIndex = 1;
            UcCommonTemplateTextView1.txtFilterDraft.Text = "";
            UcCommonTemplateTextView1.txtFilterDraft.Focus();
        }

        private void UcCommonTemplateTextView1_Load(object sender, EventArgs e)
        {
            ShowView();
        }


        #region " Windows Form Designer generated code "

        public frmCommonTemplateText(ILoggerFactory loggerFactory)
        {
            // The factory must be stored before InitializeComponent runs, because that method
            // passes _loggerFactory into both user controls.
            _loggerFactory = loggerFactory;
            _logger = _loggerFactory.CreateLogger<frmCommonTemplateText>();
            InitializeComponent();
        }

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
            UcCommonTemplateTextDetail1 = new ucCommonTemplateTextDetail(_loggerFactory);
            UcCommonTemplateTextView1 = new ucCommonTemplateTextView(_loggerFactory);

            SuspendLayout();

            // UcCommonTemplateTextDetail1
            UcCommonTemplateTextDetail1.AutoScroll = true;
            UcCommonTemplateTextDetail1.ContainerForm = null;
            UcCommonTemplateTextDetail1.Dock = DockStyle.Fill;
            UcCommonTemplateTextDetail1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            UcCommonTemplateTextDetail1.IsNew = false;
            UcCommonTemplateTextDetail1.Location = new System.Drawing.Point(0, 0);
            UcCommonTemplateTextDetail1.Name = "UcCommonTemplateTextDetail1";
            UcCommonTemplateTextDetail1.Size = new System.Drawing.Size(1060, 657);
            UcCommonTemplateTextDetail1.TabIndex = 0;

            // UcCommonTemplateTextView1
            UcCommonTemplateTextView1.ContainerForm = null;
            UcCommonTemplateTextView1.Dock = DockStyle.Fill;
            UcCommonTemplateTextView1.IsNew = false;
            UcCommonTemplateTextView1.Location = new System.Drawing.Point(0, 0);
            UcCommonTemplateTextView1.Name = "UcCommonTemplateTextView1";
            UcCommonTemplateTextView1.Size = new System.Drawing.Size(1060, 657);
            UcCommonTemplateTextView1.TabIndex = 1;
            UcCommonTemplateTextView1.Load += new EventHandler(UcCommonTemplateTextView1_Load);

            // frmCommonTemplateText
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(1060, 657);
            Controls.Add(UcCommonTemplateTextView1);
            Controls.Add(UcCommonTemplateTextDetail1);
            Margin = new Padding(4, 3, 4, 3);
            MinimumSize = new System.Drawing.Size(1010, 690);
            Name = "frmCommonTemplateText";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Generate Common Transaction Template - Text (MA2000)";
            FormClosing += new FormClosingEventHandler(frmCommonTemplateText_FormClosing);
            Load += new System.EventHandler(CommonTemplateForText_Load);

            ResumeLayout(false);
        }

        #endregion
    }
}
