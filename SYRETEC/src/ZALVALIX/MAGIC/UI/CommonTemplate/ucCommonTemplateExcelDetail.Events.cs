/*
 * Handles the user actions of an Excel common-template detail editor: reordering string
 * manipulations, choosing a sample file and loading its rows, moving between view and edit mode,
 * saving as final or draft, previewing, drag-and-drop mapping between the source and bank field
 * grids, deleting setting rows, filling combo editors, and copying radio choices into the model.
 * Every handler reads or writes the shared _dataModel. Handlers that change a setting list turn
 * bsDetailCollection.RaiseListChangedEvents off, make the change, turn it back on and call
 * ResetBindings(false), so the bound grids refresh once. Saving as final and saving as draft
 * mirror each other: each writes into its own folder and passes the path of the copy in the other
 * folder to SaveToFile2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;

using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate {

    public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase {

        /// <summary>
        /// Moves the current string manipulation one place down by swapping it with the next item
        /// in _dataModel.StringManipulations. It needs more than one grid row. Any exception raised
        /// inside the try is caught and ignored.
        /// </summary>
        private void btnDownStrManip_Click(System.Object sender, System.EventArgs e)
        {
			try {
				if ((this.dgvStrManip != null)) {
					if (this.dgvStrManip.Rows.Count > 1) {
						// Both items are read before SelectGridRow moves the selection, because
						// after the move CurrentRow points at the lower row.
						object tmpStrManip = this._dataModel.StringManipulations[this.dgvStrManip.CurrentRow.Index];
						object tmpStrManipNext = this._dataModel.StringManipulations[this.dgvStrManip.CurrentRow.Index + 1];
						
						this.SelectGridRow(GridRow.Down, this.dgvStrManip);
						
						// With list-change events off, the two assignments do not each start a
						// grid refresh that could move the selection in between; the single
						// ResetBindings below repaints once.
						this.bsDetailCollection.RaiseListChangedEvents = false;
						// CurrentRow.Index is now the old index + 1. Example: with row 2 selected,
						// tmpStrManip is item 2 and tmpStrManipNext is item 3; after the move the
						// index is 3, so slot 3 gets old item 2 and slot 2 gets old item 3.
						this._dataModel.StringManipulations[this.dgvStrManip.CurrentRow.Index] = ((StringManipulation)(tmpStrManip));
						this._dataModel.StringManipulations[this.dgvStrManip.CurrentRow.Index - 1] = ((StringManipulation)(tmpStrManipNext));
						this.bsDetailCollection.RaiseListChangedEvents = true;
						
						this.bsDetailCollection.ResetBindings(false);
					}
				}
			} catch (Exception) {
				//do nothing
			}
		}

        /// <summary>
        /// Lets the user pick a sample source file, stores it in the model, then rebuilds the
        /// worksheet list. The dialog opens before the model is checked, so with no model a chosen
        /// file is simply dropped.
        /// </summary>
        private void btnBrowse_Click(System.Object sender, System.EventArgs e)
        {
			DialogResult oResult = this.OpenFileDialog1.ShowDialog();
			
			if ((oResult == DialogResult.OK)) {
				if ((this._dataModel == null)) {
					return;
				}
				this._dataModel.SampleSourceFile = this.OpenFileDialog1.FileName;
				
				// A new file makes earlier validation errors on the source path and worksheet box
				// out of date, so their markers are cleared.
				this.ErrorProvider1.SetError(this.txtSource, "");
				this.ErrorProvider1.SetError(this.cboWorksheet, "");
				
				// If the worksheet names cannot be loaded, the handler stops here and the new file
				// name stays in the model.
				if (!this.PopulateWorksheetNames()) {
					return;
				}
				
				// With no source fields mapped yet there is nothing to reconcile with the new
				// file, so DoFileChange runs only when mappings exist.
				if ((this._dataModel.MapSourceFields.Count == 0)) {
					return;
				}
				
				this.DoFileChange();
			}
		}

        /// <summary>
        /// Loads sample rows from the chosen worksheet and rebuilds the source, bank-mapping and
        /// editable grids from them. The order matters: basic validation first, record-type
        /// validation only for record-type formats, the user's confirmation before existing
        /// settings are wiped, and only then the load.
        /// </summary>
        private void btnRetrieve_Click(System.Object sender, System.EventArgs e)
        {
            var bRecordType = false;
			try {
				if ((this._dataModel == null)) {
					return;
				}
				
				// Worked out once and used twice: to decide whether record types are validated,
				// and to choose which populate method loads the sample.
				bRecordType = this.IsFileFormatUsingRecordTypes();
				
				if (!this.ValidateBeforeRetrieveWorksheetData()) {
					return;
				}
				
				// Validate record type before retrieve sample worksheet rows.
				if (bRecordType && !this.ValidateRecordTypes()) {
					return;
				}
				
				// When mappings already exist, the user must confirm (message E10000050).
				// Answering No leaves every setting untouched. Answering Yes clears all eight
				// setting collections before the sample is loaded, so they stay empty even if the
				// load below fails or returns no rows.
				if ((this._dataModel.MapSourceFields.Count > 0)) {
					if ((MessageBox.Show(MsgReader.GetString("E10000050"), this.msgCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)) {
						return;
					}
					
					this._dataModel.Filters.Clear();
					this._dataModel.MapSourceFields.Clear();
					this._dataModel.MapBankFields.Clear();
					this._dataModel.TranslatorSettings.Clear();
					this._dataModel.EditableSettings.Clear();
					this._dataModel.LookupSettings.Clear();
					this._dataModel.CalculatedFields.Clear();
					this._dataModel.StringManipulations.Clear();
				}
				
				// Record-type formats load through PopulateSampleTransactionSet; all other formats
				// use PopulateSampleDataGrid, with IsNew and two fixed true flags.
				if (bRecordType) {
					this.SampleRowDataTable = this._dataModel.PopulateSampleTransactionSet();
				} else {
					this.SampleRowDataTable = this._dataModel.PopulateSampleDataGrid(this.IsNew, true, true);
				}
				
				// An empty sample ends the handler without refreshing any grid.
				if ((this.SampleRowDataTable.Rows.Count == 0)) {
					return;
				}
				
				// The sample table is shown first, bank fields are mapped against it, and the
				// editable table is filled last.
				this.RefreshSource();
				
				this.PopulateMapBankField();
				
				this.FillEditableTable();
			} catch (MagicException ex) {
				// A MagicException's own message is shown as it is; any other exception is
				// reported with the sample file path, and the exception text as detail.
				ZALVALIXExceptionManager.LogAndShowError(ex.Message.ToString(), "");
			} catch (Exception ex) {
				ZALVALIXExceptionManager.LogAndShowError(string.Format("Error reading Source File : {0}", this._dataModel.SampleSourceFile), ex.Message.ToString());
			}
		}

        /// <summary>
        /// Switches the screen from view to edit mode. The record-indicator and advice-setting
        /// rules run after EnableDisableTabFields(true), so whatever they set wins over the blanket
        /// enable for the controls they touch. Edit is then disabled, the save, draft, preview and
        /// cancel buttons are enabled, and isView is cleared.
        /// </summary>
        private void btnEdit_Click(System.Object sender, System.EventArgs e)
        {
			this.pnlTop.Enabled = true;
			this.pnlFill.Enabled = true;
			this.EnableDisableTabFields(true);
			this.EnableDisableRecordIndicator();
			this.EnableDisableAdviceRecordSetting() ;
			this.btnEdit.Enabled = false;
			this.btnSave.Enabled = true;
			this.btnSaveAsDraft.Enabled = true;
			this.btnPreview.Enabled = true;
			this.btnCancel.Enabled = true;
			this.isView = false;
		}

        /// <summary>
        /// Saves the template as final, once IsDataSavable passes.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
			try {
				if (this.IsDataSavable()) {
					// Prevent overwriting an existing template when a new name is entered
					if (this.txtTemplateName.Enabled) {
						// The bitwise | checks both folders every time; either existing file
						// blocks the save with message E10000034.
						if (File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, this.txtTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension)) | File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, this.txtTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))) {
							MessageBox.Show(MsgReader.GetString("E10000034"), "Generate Common Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					
					// Old file to delete
					string strOldFileName;
					strOldFileName = "";
					
					// When the template was opened from a draft, the draft's path is passed to
					// SaveToFile2 as the old file; otherwise an empty string is passed.
					if (this._dataModel.IsDraft) {
						strOldFileName = Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension;
					}
					// IsDraft is cleared before writing, so the saved template carries final
					// status; if SaveToFile2 throws, the flag stays cleared.
					this._dataModel.IsDraft = false;
					// The target file name comes from the model's CommonTemplateName, trimmed,
					// while the draft path above and the log entries below use
					// txtTemplateName.Text as typed.
					this._dataModel.SaveToFile2(Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, (this._dataModel.CommonTemplateName).Trim()) + CommonTemplateModule.CommonTemplateFileExtension, strOldFileName);
					
					// A create entry is logged only for the first save of a new template; clearing
					// _isNew makes any later save in this session log as a modify.
					if (this._isNew) {
						HelperModule.Log_CreateCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
					} else {
						HelperModule.Log_ModifyCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
					}
					this._isNew = false;
					MessageBox.Show(MsgReader.GetString("E10000074"), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// After the success message the container switches to the final-template view.
					this.ContainerForm.ShowView();
				}
			} catch (Exception ex) {
				// Any failure in the checks, the write or the logging is logged and shown; the
				// screen stays in edit mode.
				ZALVALIXExceptionManager.LogAndShowError("Error on saving Common Template : ", ex.Message);
			}
		}

        /// <summary>
        /// Saves the template into the draft folder, mirroring btnSave_Click. It does not check
        /// whether the name is already in use, and it calls ApplyEdit before writing.
        /// </summary>
        private void btnSaveAsDraft_Click(System.Object sender, System.EventArgs e)
        {
			try {
				// Stays empty when the template is already a draft; otherwise it is set below to
				// the template's path in the final folder and passed to SaveToFile2.
				string strOldFileName="";

				if( !this.IsSavableAsDraft() )
					return;
				
				// To determine where the previous template came from
				if( !this._dataModel.IsDraft )
		          strOldFileName = Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension;
			    
				// IsDraft is set before ApplyEdit and SaveToFile2, so the written file carries
				// draft status.
				this._dataModel.IsDraft = true;
				this._dataModel.ApplyEdit();
					
				// The draft path is built from txtTemplateName.Text, not from the model's name.
				this._dataModel.SaveToFile2(Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension, strOldFileName);

				if (this._isNew) {
					HelperModule.Log_CreateCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
				} else {
					HelperModule.Log_ModifyCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, this.txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
				}
				
				// As in btnSave_Click, later saves in this session log as modify; the container
				// then shows the draft list.
				this._isNew = false;
				MessageBox.Show(MsgReader.GetString("E10000044"), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.ContainerForm.ShowDraftView();
			} catch (Exception ex) {
				ZALVALIXExceptionManager.LogAndShowError("Error on saving Common Template as Draft : ", ex.Message);
			}
		}

        /// <summary>
        /// Opens a preview of the current, unsaved template against the selected output (master)
        /// template. It uses the same IsDataSavable check as saving and does nothing when no output
        /// template is selected.
        /// </summary>
        private void btnPreview_Click(System.Object sender, System.EventArgs e)
        {
			if (this.IsDataSavable()) {
				if ((this.bsOutputTemplate.Current == null)) {
					return;
				}
				
				MasterTemplateList masterTemplate = (MasterTemplateList)this.bsOutputTemplate.Current;
				// The master template's OutputFormat chooses which concrete file-format object is
				// created.
				BaseFileFormat oFileFormat = BaseFileFormat.CreateFileFormat(masterTemplate.OutputFormat);
				
				oFileFormat.CommonTemplateName = this._dataModel.CommonTemplateName;
				oFileFormat.MasterTemplateName = this._dataModel.OutputTemplate;
				oFileFormat.SourceFileName = this._dataModel.SampleSourceFile;
				// The model's worksheet name is passed through DecodeHtmlEntities before the
				// format reads the sheet.
				oFileFormat.WorksheetName = this.DecodeHtmlEntities(this._dataModel.WorksheetName);
				// These fields are set to fixed values for the preview, not taken from the model,
				// and the value date defaults to today with UseValueDate off.
				oFileFormat.TransactionEndRow = 0;
				oFileFormat.RemoveRowsFromEnd = 0;
				oFileFormat.EliminatedCharacter = "";
				oFileFormat.UseValueDate = false;
				oFileFormat.ValueDate = DateTime.Today;
				
				this.frmPreview = new frmPreview();
				// ShowPreview takes its template arguments by ref, so the model and master
				// template are held in local variables of the exact parameter types.
				ICommonTemplate template = (ICommonTemplate)this._dataModel;
				this.frmPreview.ShowPreview(ref template, ref masterTemplate, false, null, oFileFormat);
				// Consolidate and convert are hidden on the preview control opened from this
				// editor.
				this.frmPreview.UcCommonTemplatePreview1.btnConsolidate.Visible = false;
				this.frmPreview.UcCommonTemplatePreview1.btnConvert.Visible = false;
			}
		}

        /// <summary>
        /// Any confirm-and-close logic lives in ConfirmBeforeCloseAndCancel.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
			this.ConfirmBeforeCloseAndCancel();
		}

        /// <summary>
        /// Writes an enable or disable audit entry each time the box changes. The path always
        /// points to the final-template folder, even for a draft. CheckedChanged also fires when
        /// code changes Checked, so loading a template can write an entry too.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkEnable.Checked)
            {
                // Tracking of Enable indicator of tab "Output" in C-T
                HelperModule.Log_EnableCommonTemplate(frmLogin.GsUserName, System.IO.Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
            }
            else
            {
                HelperModule.Log_DisableCommonTemplate(frmLogin.GsUserName, System.IO.Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, txtTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
            }
        }

        /// <summary>
        /// The record-indicator and advice-setting enablement is re-evaluated when this combo loses
        /// focus, not when its selection changes.
        /// </summary>
        private void cboOutputTemplate_LostFocus(System.Object sender, System.EventArgs e)
        {
			this.EnableDisableRecordIndicator();
			this.EnableDisableAdviceRecordSetting();
		}

        /// <summary>
        /// Choosing the exact text "No Space" forces IsZerosInDate on and locks the checkbox. Other
        /// separators unlock it but leave IsZerosInDate as it was.
        /// </summary>
        private void cboDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((this._dataModel != null))
            {
                if (cboDateSep.Text == "No Space")
                {
                    this._dataModel.IsZerosInDate = true;
                    this.chkZerosInDate.Enabled = false;
                }
                else
                {
                    this.chkZerosInDate.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Starts a drag from a source-grid row. The payload string "SourceFields;&lt;row&gt;"
        /// tells the drop handler where the drag came from. A click on the header or on empty space
        /// gives row -1, which starts no drag.
        /// </summary>
        private void dgvSource_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			int nIndex = this.dgvSource.HitTest(e.X, e.Y).RowIndex;
			if ((nIndex > -1)) {
				this.dgvBank.DoDragDrop(("SourceFields;" + nIndex), DragDropEffects.Move);
			}
		}

        /// <summary>
        /// Maps the dragged source row to the bank row under the drop point. Example: payload
        /// "SourceFields;4" dropped on bank row 2 calls DoMapping(4, 2). A drop outside any row
        /// passes -1 as the bank index.
        /// </summary>
        private void dgvBank_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
			string strSource = e.Data.GetData(typeof(string)) as string;
			if ((strSource == null)) {
				return;
			}
			if ((strSource.StartsWith("SourceFields") == false)) {
				return;
			}
			int nSource = Convert.ToInt32(strSource.Split(';')[1]);
			
			// Drag event coordinates are in screen space, while HitTest expects client
			// coordinates, so the point is converted first.
			Point point = this.dgvBank.PointToClient(new Point(e.X, e.Y));
			int nBank = this.dgvBank.HitTest(point.X, point.Y).RowIndex;
			
			this.DoMapping(nSource, nBank);
		}

        /// <summary>
        /// The bank grid accepts only drags carrying a source-grid payload; any other data shows
        /// the no-drop cursor.
        /// </summary>
        private void dgvBank_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
			string strSource = e.Data.GetData(typeof(string)) as string;
			if ((strSource != null)) {
				if (strSource.StartsWith("SourceFields")) {
					e.Effect = DragDropEffects.Move;
				} else {
					e.Effect = DragDropEffects.None;
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

        /// <summary>
        /// Mirror of dgvSource_MouseDown: a bank-row drag carries "BankFields;&lt;row&gt;".
        /// </summary>
        private void dgvBank_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			int nIndex = this.dgvBank.HitTest(e.X, e.Y).RowIndex;
			if ((nIndex > -1)) {
				this.dgvSource.DoDragDrop(("BankFields;" + nIndex), DragDropEffects.Move);
			}
		}

        /// <summary>
        /// Here the payload index is the bank row and the drop row is the source row, despite the
        /// variable names. Example: bank row 2 dropped on source row 5 gives nSource = 2 and nBank
        /// = 5, so DoMapping(5, 2) gets source first, the same argument order as dgvBank_DragDrop.
        /// </summary>
        private void dgvSource_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
			string strSource = e.Data.GetData(typeof(string)) as string;
			if ((strSource == null)) {
				return;
			}
			if ((strSource.StartsWith("BankFields") == false)) {
				return;
			}
			int nSource = Convert.ToInt32(strSource.Split(';')[1]);
			
			Point point = this.dgvSource.PointToClient(new Point(e.X, e.Y));
			int nBank = this.dgvSource.HitTest(point.X, point.Y).RowIndex;
			
			this.DoMapping(nBank, nSource);
		}

        /// <summary>
        /// The source grid accepts only drags carrying a bank-grid payload.
        /// </summary>
        private void dgvSource_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
			string strSource = e.Data.GetData(typeof(string)) as string;
			if ((strSource != null)) {
				if (strSource.StartsWith("BankFields")) {
					e.Effect = DragDropEffects.Move;
				} else {
					e.Effect = DragDropEffects.None;
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

        /// <summary>
        /// Deletes a filter row when its delete button in column 0 is clicked and the user
        /// confirms. The grid row index is used directly as the index into _dataModel.Filters, so
        /// grid row n must show list item n. The confirmation text E10000045 gets the section name
        /// and the 1-based row number, with No as the default button.
        /// </summary>
        private void dgvFilter_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvFilter.Rows[e.RowIndex].Cells["dgvFilterbtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Filter Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Events are held off so that clearing the current cell and removing the
                        // item do not each rebind the grid; ResetBindings then refreshes it once.
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                        dgvFilter.CurrentCell = null;
                        // Example: the delete button on the row shown as 3 gives e.RowIndex 2, so
                        // the message says 3 and item 2 is removed.
                        _dataModel.Filters.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, such as an index outside the list, is shown in a message box and the
                // list is left as it was.
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same confirm-and-remove flow as the filter grid, applied to TranslatorSettings through
        /// the dgvTranslatorbtnDelete column.
        /// </summary>
        private void dgvTranslator_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvTranslator.Rows[e.RowIndex].Cells["dgvTranslatorbtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Translation Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Events stay off across clearing the current cell and removing the item,
                        // so the grid refreshes only once, through ResetBindings.
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                        dgvTranslator.CurrentCell = null;
                        _dataModel.TranslatorSettings.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same confirm-and-remove flow as the filter grid, applied to EditableSettings.
        /// </summary>
        private void dgvEditable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvEditable.Rows[e.RowIndex].Cells["dgvEditablebtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Editable Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                        dgvEditable.CurrentCell = null;
                        // The grid row index is used as the list index, as in the other delete
                        // handlers.
                        _dataModel.EditableSettings.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same confirm-and-remove flow as the filter grid, applied to LookupSettings; this handler
        /// does not clear the current cell before removing.
        /// </summary>
        private void dgvLookup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvLookup.Rows[e.RowIndex].Cells["dgvLookupbtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Lookup Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Removal runs with list-change events off and is followed by one
                        // ResetBindings.
                        _dataModel.LookupSettings.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same confirm-and-remove flow as the filter grid, applied to CalculatedFields.
        /// </summary>
        private void dgvCalc_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvCalc.Rows[e.RowIndex].Cells["dgvCalcbtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Calculation Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                        dgvCalc.CurrentCell = null;
                        _dataModel.CalculatedFields.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same confirm-and-remove flow as the filter grid, applied to StringManipulations.
        /// </summary>
        private void dgvStrManip_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    //not the Delete Button. Do nothing.
                }
                else if (dgvStrManip.Rows[e.RowIndex].Cells["dgvStrManipbtnDelete"].Value == null)
                {
                    //blank row. Do nothing.
                }
                else
                {
                    //Confirm
                    if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "String Manipulation Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bsDetailCollection.RaiseListChangedEvents = false;
                        // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                        dgvStrManip.CurrentCell = null;
                        _dataModel.StringManipulations.RemoveAt(e.RowIndex);
                        bsDetailCollection.RaiseListChangedEvents = true;
                        bsDetailCollection.ResetBindings(false);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// When a combo editor opens in the translator grid, it offers the default values of the
        /// bank field named in column 1 of the current row. Rows without a bank field, and
        /// non-combo editors, are left alone.
        /// </summary>
        private void dgvTranslator_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
			if (e.Control as DataGridViewComboEditingControl == null || ((dgvTranslator.Rows[dgvTranslator.CurrentRow.Index].Cells[1].Value) == null)) {
				return;
			}
			// Only the first MapBankField whose BankField matches is used. Its DefaultValue is
			// split on commas, so "Y,N" adds the items "Y" and "N"; an empty DefaultValue adds
			// nothing.
			foreach (MapBankField field in this._dataModel.MapBankFields) {
				if (field.BankField == dgvTranslator.Rows[dgvTranslator.CurrentRow.Index].Cells[1].Value.ToString()) {
					if (!string.IsNullOrEmpty(field.DefaultValue)) {
						DataGridViewComboEditingControl cbo = e.Control as DataGridViewComboEditingControl;
						cbo.Items.AddRange(field.DefaultValue.Split(','));
					}
					break;
				}
			}
		}

        /// <summary>
        /// Fills the lookup key and value combo editors. There are three pairs of combo columns,
        /// and each pair draws its choices from the sample row of the name held in column 3, 6 or 9
        /// of the current row. Editors in any other column return at once.
        /// </summary>
        private void dgvLookup_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
			if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupKeyCombo" 
                && dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupValueCombo" 
                && dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupKeyCombo2" 
                && dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupValueCombo2" 
                && dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupKeyCombo3" 
                && dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name != "dgvLookupLookupValueCombo3")
            {
				return;
			}

            try
            {
                // If the column that feeds a pair is empty, message E10000052 is shown and the
                // combo is left unfilled; each pair is checked against its own column.
                if ((dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo")
                    && dgvLookup[3, dgvLookup.CurrentRow.Index].Value == null)
                {
				    MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				    return;
			    }

                if ((dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo2" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo2")
                    && dgvLookup[6, dgvLookup.CurrentRow.Index].Value == null)
                {
				    MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				    return;
			    }

                if ((dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo3" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo3")
                    && dgvLookup[9, dgvLookup.CurrentRow.Index].Value == null)
                {
				    MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				    return;
			    }

                var cbo = e.Control as DataGridViewComboEditingControl;

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo")
                {
                    // GetSampleRow receives the text in column 3 and supplies the combo items;
                    // pairs 2 and 3 below do the same with columns 6 and 9.
                    cbo.AddItems(SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[3, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo2" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo2")
                {
                    cbo.AddItems(SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[6, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupKeyCombo3" 
                    || dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupLookupValueCombo3")
                {
                    cbo.AddItems(SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[9, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }
				// After filling, the item matching the earlier choice is reselected. The earlier
				// choice is cut at the first '-', and the first item starting with that prefix
				// wins; for example, "B-Amount" gives the prefix "B". With no earlier choice the
				// combo keeps its default.
				if ((cbo.SelectedItemPersistent == null)) {
					return;
				}
				foreach (string item in cbo.Items) {
					if (item.StartsWith(cbo.SelectedItemPersistent.ToString().Split('-')[0])) {
						cbo.SelectedItem = item;
						break;
					}
				}
				
			} catch (Exception ex) {
				// Any failure while filling or reselecting is shown in a message box, and the
				// editor opens as it is.
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        private void dgvStrManip_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
			// Bad values in columns 3 and 4 get the fixed message E10000053; a data error in any
			// other column shows the exception's own message.
			if ((e.ColumnIndex == 3) || (e.ColumnIndex == 4)) {
				// If Combine or IfNot.
				MessageBox.Show(MsgReader.GetString("E10000053"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} else {
				MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// CheckedChanged fires on both radio buttons of a group, for the one turning off as well
        /// as the one turning on, so only the checked button writes its value to RemittanceAmount.
        /// </summary>
        private void rdoDollars_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.rdoDollars.Checked) {
				this._dataModel.RemittanceAmount = "Dollar";
			}
		}

        private void rdoCents_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.rdoCents.Checked) {
				this._dataModel.RemittanceAmount = "Cent";
			}
		}

        /// <summary>
        /// As with the remittance radios, only the button being checked writes FilterCondition, as
        /// "AND" or "OR".
        /// </summary>
        private void rdoFilterAND_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.rdoFilterAND.Checked) {
				this._dataModel.FilterCondition = "AND";
			}
		}

        private void rdoFilterOR_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.rdoFilterOR.Checked) {
				this._dataModel.FilterCondition = "OR";
			}
		}

        /// <summary>
        /// Choosing one advice record per row blanks the advice character and delimiter in the
        /// model, disables their text boxes and clears any error markers still shown on them.
        /// </summary>
        private void rdoAdviceForEveryRow_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.rdoAdviceForEveryRow.Checked) {
				this._dataModel.AdviceRecord = "EveryRow";
				this._dataModel.AdviceRecChar = "";
				this._dataModel.AdviceRecDelimiter = "";
				this.txtAdviceChar.Enabled = false;
				this.txtAdviceDelimiter.Enabled = false;
				
				this.ErrorProvider1.SetError(this.txtAdviceChar, "");
				this.ErrorProvider1.SetError(this.txtAdviceDelimiter, "");
			}
		}
    }
}
