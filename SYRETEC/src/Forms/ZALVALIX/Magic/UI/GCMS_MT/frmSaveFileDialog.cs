/*
 * A fixed-size modal dialog that asks for an output file name under a read-only output location.
 * OK sets the form's DialogResult to OK and Cancel sets it to Cancel, and each then closes the
 * form. Pressing Enter goes to the OK handler because AcceptButton is btnOK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT;

public class frmSaveFileDialog : Form
{
    private System.ComponentModel.IContainer components = null;

    public frmSaveFileDialog()
    {
        InitializeComponent();

        Load += frmSaveFileDialog_Load;
        btnOK.Click += OK_Button_Click;
        btnCancel.Click += Cancel_Button_Click;
    }

    //'Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private TableLayoutPanel TableLayoutPanel1;
    private Button btnOK;
    private Button btnCancel;
    private Label FileNameLabel;
    /// <summary>
    /// These two boxes are internal so code in the same assembly can reach them: LocationTextBox is
    /// read-only to the user, and FileNameTextBox holds the typed name.
    /// </summary>
    internal TextBox FileNameTextBox;
    internal TextBox LocationTextBox;
    private Label LocationLabel;

    private void InitializeComponent()
    {
        TableLayoutPanel1 = new TableLayoutPanel();
        btnOK = new Button();
        btnCancel = new Button();
        FileNameLabel = new Label();
        FileNameTextBox = new TextBox();
        LocationTextBox = new TextBox();
        LocationLabel = new Label();
        TableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        //
        // TableLayoutPanel1
        //
        TableLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        TableLayoutPanel1.ColumnCount = 2;
        TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
        TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
        TableLayoutPanel1.Controls.Add(btnOK, 0, 0);
        TableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
        TableLayoutPanel1.Location = new Point(295, 121);
        TableLayoutPanel1.Name = "TableLayoutPanel1";
        TableLayoutPanel1.RowCount = 1;
        TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
        TableLayoutPanel1.Size = new Size(146, 31);
        TableLayoutPanel1.TabIndex = 0;
        //
        // btnOK
        //
        btnOK.Anchor = AnchorStyles.None;
        btnOK.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnOK.Location = new Point(3, 3);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(67, 25);
        btnOK.TabIndex = 0;
        btnOK.Text = "OK";
        //
        // btnCancel
        //
        btnCancel.Anchor = AnchorStyles.None;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnCancel.Location = new Point(76, 3);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(67, 25);
        btnCancel.TabIndex = 1;
        btnCancel.Text = "Cancel";
        //
        // FileNameLabel
        //
        FileNameLabel.AutoSize = true;
        FileNameLabel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FileNameLabel.Location = new Point(12, 64);
        FileNameLabel.Name = "FileNameLabel";
        FileNameLabel.Size = new Size(91, 14);
        FileNameLabel.TabIndex = 1;
        FileNameLabel.Text = "Output file name :";
        //
        // FileNameTextBox
        //
        FileNameTextBox.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FileNameTextBox.Location = new Point(12, 81);
        FileNameTextBox.Name = "FileNameTextBox";
        FileNameTextBox.Size = new Size(429, 20);
        FileNameTextBox.TabIndex = 2;
        //
        // LocationTextBox
        //
        LocationTextBox.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        LocationTextBox.Location = new Point(12, 37);
        LocationTextBox.Name = "LocationTextBox";
        LocationTextBox.ReadOnly = true;
        LocationTextBox.Size = new Size(429, 20);
        LocationTextBox.TabIndex = 3;
        //
        // LocationLabel
        //
        LocationLabel.AutoSize = true;
        LocationLabel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        LocationLabel.Location = new Point(12, 20);
        LocationLabel.Name = "LocationLabel";
        LocationLabel.Size = new Size(85, 14);
        LocationLabel.TabIndex = 4;
        LocationLabel.Text = "Output location :";
        //
        // frmSaveFileDialog
        //
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6f, 14f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(456, 166);
        Controls.Add(LocationLabel);
        Controls.Add(LocationTextBox);
        Controls.Add(FileNameTextBox);
        Controls.Add(FileNameLabel);
        Controls.Add(TableLayoutPanel1);
        Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmSaveFileDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Save Transaction";
        TableLayoutPanel1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    private void OK_Button_Click(object sender, EventArgs e)
    {
            // Setting DialogResult before Close lets a ShowDialog caller tell OK apart from
            // Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
    {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmSaveFileDialog_Load(object sender, EventArgs e)
    {
        }
}
