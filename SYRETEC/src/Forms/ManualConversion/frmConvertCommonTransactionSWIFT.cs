/*
 * A WinForms dialog collects a SWIFT common template, its linked master template, a source file, a
 * save folder and an optional value date, then opens a conversion preview. On load the template
 * list comes from CommonTemplateModule and the default save folder comes from config. When the
 * template combo box loses focus, the form loads the SWIFT template model and the master template
 * list into fields that Preview needs. Preview returns early if either field is still null. It
 * then validates the inputs, may show a GCMS hashing dialog, builds a BaseFileFormat for the
 * master template's output format, fills it from the controls and hands it to frmPreview.
 */
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Newtonsoft.Json;

using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System;
using System.Resources;

namespace SYRETEC.Forms.ManualConversion;

public class frmConvertCommonTransactionSWIFT : System.Windows.Forms.Form
{
	/// <summary>
	/// Handlers are attached after InitializeComponent because the controls are created there.
	/// </summary>
	public frmConvertCommonTransactionSWIFT() : base()
	{
		InitializeComponent();
		base.Load += frmConvertCommonTransactionSWIFT_Load;
		SWIFTFileTextBox.DragDrop += SWIFTFileTextBox_DragDrop;
		SWIFTFileTextBox.DragEnter += SWIFTFileTextBox_DragEnter;
		btnBrowseSWIFTFile.Click += btnBrowseSWIFTFile_Click;
		btnBrowseSaveLocation.Click += btnBrowseSaveLocation_Click;
		btnPreview.Click += btnPreview_Click;
		SWIFTTemplateComboBox.LostFocus += SWIFTTemplateComboBox_LostFocus;
		ValueDateCheckBox.Click += ValueDateCheckBox_Click;
	}

	/// <summary>
	/// Message texts are looked up by code, such as E00000050, in the SYRETEC.Properties.Resources
	/// set of the assembly that holds ZALVALIXExceptionManager.
	/// </summary>
	private static global::System.Resources.ResourceManager MsgReader = new global::System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);
	/// <summary>
	/// Set together by the combo box LostFocus handler. Preview does nothing while either this or
	/// _masterTemplateList is null.
	/// </summary>
	private SwiftTemplate _datamodel;
	private MasterTemplateList _masterTemplateList;
	/// <summary>
	/// Filled by SetData, and replaced with a new object on every successful Preview.
	/// </summary>
	private BaseFileFormat _objPreview;

	private void frmConvertCommonTransactionSWIFT_Load(object sender, System.EventArgs e)
	{
		try
		{
			SWIFTTemplateBindingSource.DataSource = CommonTemplateModule.ListAllSWIFTCommonTemplates();
			// No template starts selected, and the master name is blank until the user picks one
			// and leaves the combo box.
			SWIFTTemplateComboBox.SelectedIndex = -1;
			MasterTemplateTextBox.Clear();
				SaveLocationTextBox.Text = HelperModule.getConfigValue("AppConfigurations", "ConvertSWIFTFolder");

			// Value date is on by default. Choosing a template may change this.
			ValueDateCheckBox.Checked = true;
			ValueDatePicker.Enabled = true;
		}
		catch (Exception ex)
		{
			ZALVALIXExceptionManager.LogAndShowError("Error loading SWIFT Template : ", ex.Message);
		}
	}

	/// <summary>
	/// Selects the combo item whose SwiftTemplate value matches CommonTemplateName, then copies the
	/// other settings. It does not set _datamodel or _masterTemplateList, so Preview still needs
	/// the combo box to lose focus first.
	/// </summary>
	public void SetData(ref BaseFileFormat objPreview)
	{
		try
		{
			_objPreview = objPreview;
			SWIFTTemplateComboBox.SelectedValue = _objPreview.CommonTemplateName;
			MasterTemplateTextBox.Text = _objPreview.MasterTemplateName;
			SWIFTFileTextBox.Text = _objPreview.SourceFileName;
			SaveLocationTextBox.Text = _objPreview.SaveLocation;
			ValueDatePicker.Value = _objPreview.ValueDate;
			ValueDateCheckBox.Checked = _objPreview.UseValueDate;

		}
		catch (Exception ex)
		{
			ZALVALIXExceptionManager.LogAndShowError("Error loading SWIFT Template : ", ex.Message);
		}
	}

	/// <summary>
	/// Takes the first dropped path that is an existing file. Folders are skipped, so dropping a
	/// folder and a.csv gives a.csv.
	/// </summary>
	private void SWIFTFileTextBox_DragDrop(object sender, DragEventArgs e)
	{
		string fileToDrop = "";
		SWIFTFileTextBox.Focus();
		string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, true);
		foreach (string file in s)
		{
			if (System.IO.File.Exists(file))
			{
				fileToDrop = file;
				break;
			}
		}

		// Only names ending in .txt or .csv are accepted, and the check is case-sensitive. If no
		// existing file was dropped, the empty name fails this check and nothing changes.
		if (!fileToDrop.EndsWith(".txt") & !fileToDrop.EndsWith(".csv"))
			return;
		if (!string.IsNullOrEmpty(fileToDrop))
		{
			SWIFTFileTextBox.Text = fileToDrop;
		}
	}

	private void SWIFTFileTextBox_DragEnter(object sender, DragEventArgs e)
	{
		if ((e.Data.GetDataPresent(DataFormats.FileDrop)))
		{
			// Without this, the effect stays None and the text box refuses the drop.
			e.Effect = DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move;
		}
	}

	private void btnBrowseSWIFTFile_Click(object sender, EventArgs e)
	{
		DialogResult result = OpenFileDialog1.ShowDialog();
		if (result == System.Windows.Forms.DialogResult.OK)
		{
			SWIFTFileTextBox.Text = OpenFileDialog1.FileName;
		}
	}

	private void btnBrowseSaveLocation_Click(object sender, EventArgs e)
	{
		// The dialog always opens at the configured folder, not at the folder currently shown.
		FolderBrowserDialog1.SelectedPath = HelperModule.getConfigValue("AppConfigurations", "ConvertSWIFTFolder");
		DialogResult result = FolderBrowserDialog1.ShowDialog();
		if (result == System.Windows.Forms.DialogResult.OK)
		{
			SaveLocationTextBox.Text = FolderBrowserDialog1.SelectedPath;
		}
	}

	private void btnPreview_Click(object sender, EventArgs e)
	{
		try
		{
			// Checks run in this order: required fields, loaded models, output format, hashing
			// confirmation, then the current template row. Each failure stops the preview.
			if (!IsFieldValid())
				return;

			if (_masterTemplateList is null)
				return;
			if (_datamodel is null)
				return;

			if (string.IsNullOrEmpty(_masterTemplateList.OutputFormat))
			{
				// A master template without an output format cannot choose a BaseFileFormat
				// subtype.
				MessageBox.Show(MsgReader.GetString("E02000020"), "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if(ShowHash() == false)
				return;

			if(SWIFTTemplateComboBox.SelectedIndex == -1)
				return;

			if(SWIFTTemplateBindingSource is null)
				return;

			SwiftTemplateList objOutputTemplateList = (SwiftTemplateList)SWIFTTemplateBindingSource.Current;
			if (objOutputTemplateList is null)
				return;

			_objPreview = BaseFileFormat.CreateFileFormat(_masterTemplateList.OutputFormat);
			_objPreview.CommonTemplateName = objOutputTemplateList.SwiftTemplate;
			_objPreview.MasterTemplateName = objOutputTemplateList.OutputTemplate;

			if(_objPreview == null)
				return;
			
			// The names set just above are overwritten from the controls: the combo box's
			// SelectedValue (SwiftTemplate) and the master template text box.
			_objPreview.SourceFormat = "SWIFT";
			_objPreview.CommonTemplateName = SWIFTTemplateComboBox.SelectedValue.ToString();
			_objPreview.MasterTemplateName  = MasterTemplateTextBox.Text;
			_objPreview.SourceFileName = SWIFTFileTextBox.Text;
			_objPreview.ValueDate = ValueDatePicker.Value;
			_objPreview.UseValueDate = ValueDateCheckBox.Checked;
			_objPreview.SaveLocation = SaveLocationTextBox.Text;
			
			// An exception thrown here is caught below and logged, so no preview opens.
			_objPreview.ValidateBeforeConversion();

			// A ref argument must match the parameter type exactly, so the model goes through an
			// ICommonTemplate variable and is cast back afterwards.
			ICommonTemplate p_datamodel;
			p_datamodel = _datamodel;

			frmPreview frmPreview = new frmPreview();
			frmPreview.ShowPreview(ref p_datamodel, ref _masterTemplateList, false, null, _objPreview);

			_datamodel = (SwiftTemplate)p_datamodel;


		}
		catch (Exception ex)
		{
			ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", ex.Message);
		}
	}
	private void SWIFTTemplateComboBox_LostFocus(object sender, EventArgs e)
	{
		try
		{
			// Cleared first so an old master name does not stay visible if the lookup below fails
			// or returns early.
			MasterTemplateTextBox.Text = "";
			if(SWIFTTemplateComboBox.SelectedIndex == -1)
				return;
			
			if(SWIFTTemplateBindingSource is null)
				return;

			SwiftTemplateList objOutputTemplateList = (SwiftTemplateList)SWIFTTemplateBindingSource.Current;
			if (objOutputTemplateList is null)
				return;

			MasterTemplateTextBox.Text = objOutputTemplateList.OutputTemplate;

			_datamodel = CommonTemplateModule.LoadSWIFTCommonTemplate(objOutputTemplateList.SwiftTemplate);


			_masterTemplateList = CommonTemplateModule.GetMasterTemplateList(objOutputTemplateList.OutputTemplate);

			// With no output format, the value-date controls are left as they were.
			if (_masterTemplateList.OutputFormat is null)
				return;

			// If the template maps the value date itself, manual entry is turned off. Otherwise it
			// is turned on and checked.
			if (ConversionModule.IsValueDateMapped(_datamodel, _masterTemplateList))
			{
				ValueDatePicker.Enabled = false;
				ValueDateCheckBox.Checked = false;
			}
			else
			{
				ValueDatePicker.Enabled = true;
				ValueDateCheckBox.Checked = true;
			}

		}
		catch (Exception ex)
		{
			// Errors here go straight to a message box and are not passed to
			// ZALVALIXExceptionManager.
			MessageBox.Show(ex.Message);
		}
	}

	private void ValueDateCheckBox_Click(object sender, EventArgs e)
	{
		// Keeps the picker's enabled state in step with the checkbox after each user click.
		if (ValueDateCheckBox.Checked)
		{
			ValueDatePicker.Enabled = true;
		}
		else
		{
			ValueDatePicker.Enabled = false;
		}
	}
	#region Field Validation

	/// <summary>
	/// Collects one message per empty field, each on its own line, and shows them together. With no
	/// file and no save location, two lines appear.
	/// </summary>
	private bool IsFieldValid()
	{
		string errMsg = string.Empty;

		// validate Common Template
		if (string.IsNullOrEmpty(SWIFTTemplateComboBox.Text))
		{
			errMsg = errMsg + string.Format(MsgReader.GetString("E00000050"), "Common Template Name") + System.Environment.NewLine;
		}

		//validate Source File Name
		if (string.IsNullOrEmpty(SWIFTFileTextBox.Text))
		{
			errMsg = errMsg + string.Format(MsgReader.GetString("E00000050"), "Source File Name") + System.Environment.NewLine;
		}


		// validate Save location
		if (string.IsNullOrEmpty(SaveLocationTextBox.Text))
		{
			errMsg = errMsg + string.Format(MsgReader.GetString("E00000050"), "Save Location") + System.Environment.NewLine;
		}


		// result of the field validation
		if (string.IsNullOrEmpty(errMsg))
		{
			return true;
		}
		else
		{
			ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", errMsg);
			return false;
		}

	}
	#endregion
	private bool ShowHash()
	{
		// Hashing applies only when the output format is GCMS and the GCMSHashing setting is
		// exactly the string True.
		if (_masterTemplateList.OutputFormat == "GCMS" && HelperModule.getConfigValue("AppConfigurations", "GCMSHashing") == "True")
		{
			Forms.ManualConversion.frmGCMSHashingView frm = new Forms.ManualConversion.frmGCMSHashingView();

			frm.GetHash(SWIFTFileTextBox.Text);

			// Only Cancel blocks the preview. Any other result continues.
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
		}
		return true;
	}

	//Form overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		// The container holds the two binding sources created in InitializeComponent.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The combo box uses SwiftTemplate as both DisplayMember and ValueMember, so SelectedValue is
	/// the template name. The file and folder text boxes are read-only, so they change only through
	/// browse, drag-drop, config or SetData.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.btnPreview = new System.Windows.Forms.Button();
		this.GroupBox1 = new System.Windows.Forms.GroupBox();
		this.btnBrowseSaveLocation = new System.Windows.Forms.Button();
		this.btnBrowseSWIFTFile = new System.Windows.Forms.Button();
		this.ValueDateCheckBox = new System.Windows.Forms.CheckBox();
		this.ValueDatePicker = new System.Windows.Forms.DateTimePicker();
		this.SaveLocationTextBox = new System.Windows.Forms.TextBox();
		this.SWIFTFileTextBox = new System.Windows.Forms.TextBox();
		this.MasterTemplateTextBox = new System.Windows.Forms.TextBox();
		this.SWIFTTemplateComboBox = new System.Windows.Forms.ComboBox();
		this.SWIFTTemplateBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.Label7 = new System.Windows.Forms.Label();
		this.Label5 = new System.Windows.Forms.Label();
		this.Label3 = new System.Windows.Forms.Label();
		this.Label2 = new System.Windows.Forms.Label();
		this.Label1 = new System.Windows.Forms.Label();
		this.convertBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
		this.GroupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.SWIFTTemplateBindingSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.convertBindingSource)).BeginInit();
		this.SuspendLayout();
		//
		// btnPreview
		//
		this.btnPreview.Location = new System.Drawing.Point(354, 225);
		this.btnPreview.Name = "btnPreview";
		this.btnPreview.Size = new System.Drawing.Size(87, 40);
		this.btnPreview.TabIndex = 1;
		this.btnPreview.Text = "&Preview";
		this.btnPreview.UseVisualStyleBackColor = true;
		//
		// GroupBox1
		//
		this.GroupBox1.Controls.Add(this.btnBrowseSaveLocation);
		this.GroupBox1.Controls.Add(this.btnBrowseSWIFTFile);
		this.GroupBox1.Controls.Add(this.ValueDateCheckBox);
		this.GroupBox1.Controls.Add(this.ValueDatePicker);
		this.GroupBox1.Controls.Add(this.SaveLocationTextBox);
		this.GroupBox1.Controls.Add(this.SWIFTFileTextBox);
		this.GroupBox1.Controls.Add(this.MasterTemplateTextBox);
		this.GroupBox1.Controls.Add(this.SWIFTTemplateComboBox);
		this.GroupBox1.Controls.Add(this.Label7);
		this.GroupBox1.Controls.Add(this.Label5);
		this.GroupBox1.Controls.Add(this.Label3);
		this.GroupBox1.Controls.Add(this.Label2);
		this.GroupBox1.Controls.Add(this.Label1);
		this.GroupBox1.Location = new System.Drawing.Point(14, 13);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(774, 202);
		this.GroupBox1.TabIndex = 0;
		this.GroupBox1.TabStop = false;
		this.GroupBox1.Text = "Template Settings";
		//
		// btnBrowseSaveLocation
		//
		this.btnBrowseSaveLocation.Location = new System.Drawing.Point(633, 153);
		this.btnBrowseSaveLocation.Name = "btnBrowseSaveLocation";
		this.btnBrowseSaveLocation.Size = new System.Drawing.Size(87, 27);
		this.btnBrowseSaveLocation.TabIndex = 7;
		this.btnBrowseSaveLocation.TabStop = false;
		this.btnBrowseSaveLocation.Text = "&Browse";
		this.btnBrowseSaveLocation.UseVisualStyleBackColor = true;
		//
		// btnBrowseSWIFTFile
		//
		this.btnBrowseSWIFTFile.Location = new System.Drawing.Point(634, 85);
		this.btnBrowseSWIFTFile.Name = "btnBrowseSWIFTFile";
		this.btnBrowseSWIFTFile.Size = new System.Drawing.Size(87, 27);
		this.btnBrowseSWIFTFile.TabIndex = 3;
		this.btnBrowseSWIFTFile.TabStop = false;
		this.btnBrowseSWIFTFile.Text = "&Browse";
		this.btnBrowseSWIFTFile.UseVisualStyleBackColor = true;
		//
		// ValueDateCheckBox
		//
		this.ValueDateCheckBox.AutoSize = true;
		this.ValueDateCheckBox.Location = new System.Drawing.Point(403, 125);
		this.ValueDateCheckBox.Name = "ValueDateCheckBox";
		this.ValueDateCheckBox.Size = new System.Drawing.Size(100, 18);
		this.ValueDateCheckBox.TabIndex = 5;
		this.ValueDateCheckBox.Text = "Use Value Date";
		this.ValueDateCheckBox.UseVisualStyleBackColor = true;
		//
		// ValueDatePicker
		//
		this.ValueDatePicker.CustomFormat = "dd/MMM/yyyy";
		this.ValueDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		this.ValueDatePicker.Location = new System.Drawing.Point(202, 124);
		this.ValueDatePicker.Name = "ValueDatePicker";
		this.ValueDatePicker.Size = new System.Drawing.Size(182, 20);
		this.ValueDatePicker.TabIndex = 4;
		//
		// SaveLocationTextBox
		//
		this.SaveLocationTextBox.AllowDrop = true;
		this.SaveLocationTextBox.Location = new System.Drawing.Point(202, 157);
		this.SaveLocationTextBox.Name = "SaveLocationTextBox";
		this.SaveLocationTextBox.ReadOnly = true;
		this.SaveLocationTextBox.Size = new System.Drawing.Size(425, 20);
		this.SaveLocationTextBox.TabIndex = 6;
		//
		// SWIFTFileTextBox
		//
		this.SWIFTFileTextBox.AllowDrop = true;
		this.SWIFTFileTextBox.Location = new System.Drawing.Point(202, 89);
		this.SWIFTFileTextBox.Name = "SWIFTFileTextBox";
		this.SWIFTFileTextBox.ReadOnly = true;
		this.SWIFTFileTextBox.Size = new System.Drawing.Size(426, 20);
		this.SWIFTFileTextBox.TabIndex = 2;
		//
		// MasterTemplateTextBox
		//
		this.MasterTemplateTextBox.Location = new System.Drawing.Point(202, 56);
		this.MasterTemplateTextBox.Name = "MasterTemplateTextBox";
		this.MasterTemplateTextBox.ReadOnly = true;
		this.MasterTemplateTextBox.Size = new System.Drawing.Size(518, 20);
		this.MasterTemplateTextBox.TabIndex = 1;
		//
		// SWIFTTemplateComboBox
		//
		this.SWIFTTemplateComboBox.DataSource = this.SWIFTTemplateBindingSource;
		this.SWIFTTemplateComboBox.DisplayMember = "SwiftTemplate";
		this.SWIFTTemplateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.SWIFTTemplateComboBox.FormattingEnabled = true;
		this.SWIFTTemplateComboBox.Location = new System.Drawing.Point(202, 22);
		this.SWIFTTemplateComboBox.Name = "SWIFTTemplateComboBox";
		this.SWIFTTemplateComboBox.Size = new System.Drawing.Size(518, 22);
		this.SWIFTTemplateComboBox.TabIndex = 0;
		this.SWIFTTemplateComboBox.ValueMember = "SwiftTemplate";
		//
		// SWIFTTemplateBindingSource
		//
		this.SWIFTTemplateBindingSource.DataSource = typeof(global::SYRETEC.ZALVALIX.MAGIC.CommonTemplate.SwiftTemplateListCollection);
		//
		// Label7
		//
		this.Label7.AutoSize = true;
		this.Label7.Location = new System.Drawing.Point(17, 162);
		this.Label7.Name = "Label7";
		this.Label7.Size = new System.Drawing.Size(82, 14);
		this.Label7.TabIndex = 6;
		this.Label7.Text = "Save Location :";
		//
		// Label5
		//
		this.Label5.AutoSize = true;
		this.Label5.Location = new System.Drawing.Point(17, 128);
		this.Label5.Name = "Label5";
		this.Label5.Size = new System.Drawing.Size(65, 14);
		this.Label5.TabIndex = 4;
		this.Label5.Text = "Value Date :";
		//
		// Label3
		//
		this.Label3.AutoSize = true;
		this.Label3.Location = new System.Drawing.Point(17, 94);
		this.Label3.Name = "Label3";
		this.Label3.Size = new System.Drawing.Size(93, 14);
		this.Label3.TabIndex = 2;
		this.Label3.Text = "SWIFT File Name :";
		//
		// Label2
		//
		this.Label2.AutoSize = true;
		this.Label2.Location = new System.Drawing.Point(17, 60);
		this.Label2.Name = "Label2";
		this.Label2.Size = new System.Drawing.Size(121, 14);
		this.Label2.TabIndex = 1;
		this.Label2.Text = "Master Template Name :";
		//
		// Label1
		//
		this.Label1.AutoSize = true;
		this.Label1.Location = new System.Drawing.Point(17, 26);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(119, 14);
		this.Label1.TabIndex = 0;
		this.Label1.Text = "SWIFT Template Name :";
		//
		// OpenFileDialog1
		//
		this.OpenFileDialog1.Filter = "txt files|*.txt|csv files|*.csv|All files|*.*";
		//
		// frmConvertCommonTransactionSWIFT
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(800, 273);
		this.Controls.Add(this.btnPreview);
		this.Controls.Add(this.GroupBox1);
		this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmConvertCommonTransactionSWIFT";
		this.ShowIcon = false;
		this.Text = "frmConvertCommonTransactionSWIFT";
		this.GroupBox1.ResumeLayout(false);
		this.GroupBox1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.SWIFTTemplateBindingSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.convertBindingSource)).EndInit();
		this.ResumeLayout(false);
	}

	private System.Windows.Forms.Button btnPreview;
	private System.Windows.Forms.GroupBox GroupBox1;
	private System.Windows.Forms.Button btnBrowseSaveLocation;
	private System.Windows.Forms.Button btnBrowseSWIFTFile;
	private System.Windows.Forms.CheckBox ValueDateCheckBox;
	private System.Windows.Forms.DateTimePicker ValueDatePicker;
	private System.Windows.Forms.TextBox SaveLocationTextBox;
	private System.Windows.Forms.TextBox SWIFTFileTextBox;
	private System.Windows.Forms.TextBox MasterTemplateTextBox;
	private System.Windows.Forms.ComboBox SWIFTTemplateComboBox;
	private System.Windows.Forms.Label Label7;
	private System.Windows.Forms.Label Label5;
	private System.Windows.Forms.Label Label3;
	private System.Windows.Forms.Label Label2;
	private System.Windows.Forms.Label Label1;
	private System.Windows.Forms.BindingSource convertBindingSource;
	private System.Windows.Forms.BindingSource SWIFTTemplateBindingSource;
	private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
	private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
	/// <summary>
	/// Stays null until InitializeComponent creates it. Dispose skips it if it is null.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
}
