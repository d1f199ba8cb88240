/*
 * Edits the detail part of a common transaction template whose source is an Excel sheet. On load
 * it fills the item lists and binds the template object to bsDetailCollection. The mapping buttons
 * unlink source fields from output (bank) fields in _dataModel. The Up/Down buttons reorder rows
 * in the filter, translator, editable, lookup, calculation and string-manipulation grids. Every
 * reorder handler uses the grid's current row index directly as an index into the matching
 * _dataModel list, so grid order and list order must stay in step.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
	public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase
	{
		/// <summary>
		/// Detail model shared by every handler below; its lists (MapBankFields, MapSourceFields,
		/// Filters, TranslatorSettings, EditableSettings, LookupSettings, CalculatedFields,
		/// StringManipulations) are indexed by the current row of the matching grid.
		/// </summary>
		private MAGIC.CommonTemplate.CommonTemplateExcelDetail _dataModel;
		private string _originalSourceFileName;
		private string _originalMasterTemplate;
		private DataTable SampleRowDataTable;
		private DataTable _sampleTransactionDataTable;
		private DataTable dtEditableList;
		private DataTable dtPaymentBankFields;
		private frmPreview frmPreview;
		private TabPage TabPage3;
		private Panel pnlMapBottom;
		private Button btnClearAll;
		private Button btnClear;
		private DataGridView dgvBank;
		private DataGridView dgvSource;
		private DataGridView dgvSampleData;
		private GroupBox GroupBox6;
		private DataGridView dgvEditable;
		private Button btnUpTranslator;
		private GroupBox TranslationGroupBox;
		private Button btnDownTranslator;
		private DataGridView dgvTranslator;
		private Button btnUpEditable;
		private TabPage TabPage4;
		private GroupBox EditableGroupBox;
		private Button btnDownEditable;
		private Button btnDownStrManip;
		private GroupBox StringManipulationGroupBox;
		private Button btnUpStrManip;
		private DataGridView dgvStrManip;
		private TabPage TabPage7;
		private TextBox txtTemplateName;
		private ComboBox cboOutputTemplate;
		private Label Label2;
		private Panel pnlFill;
		private TabControl tabDetail;
		private TabPage TabPage2;
		private Panel pnlSetup;
		private TabPage TabPage5;
		private GroupBox LookupGroupBox;
		private DataGridView dgvLookup;
		private Button btnLookupDown;
		private Button btnLookupUp;
		private TabPage TabPage6;
		private GroupBox CalculationGroupBox;
		private Button btnDownCalc;
		private Button btnUpCalc;
		private DataGridView dgvCalc;
		private Label Label1;
		private GroupBox GroupBox1;
		private Panel pnlTop;
		private Button btnPreview;
		private Button btnCancel;
		private Button btnSave;
		private Panel pnlBottom;
		private Button btnSaveAsDraft;
		private OpenFileDialog OpenFileDialog1;
		private Button btnBrowse;
		private GroupBox FieldSettingGroupBox;
		private CheckBox chkHeaderAsFieldName;
		private Label Label18;
		private Label Label19;
		private GroupBox ExcelSettingGroupBox;
		private TextBox txtEndCol;
		private TextBox txtStartCol;
		private Label Label8;
		private Label Label9;
		private ComboBox cboWorksheet;
		private Label Label17;
		private Panel pnlSetupBottom;
		private GroupBox grpDetailFilterSettings;
		private Button btnFilterUp;
		private Button btnFilterDown;
		private RadioButton rdoFilterOR;
		private RadioButton rdoFilterAND;
		private DataGridView dgvFilter;
		private GroupBox GroupBox9;
		private RadioButton rdoCents;
		private RadioButton rdoDollars;
		private GroupBox grpDetailAdviceSettings;
		private TextBox txtAdviceDelimiter;
		private TextBox txtAdviceChar;
		private Label Label23;
		private Label Label22;
		private RadioButton rdoAdviceDelimited;
		private RadioButton rdoAdviceAftEveryChar;
		private RadioButton rdoAdviceForEveryRow;
		private GroupBox GroupBox10;
		private ComboBox cboRef3;
		private ComboBox cboRef2;
		private ComboBox cboRef1;
		private Label Label16;
		private Label Label15;
		private Label Label14;
		private GroupBox GroupBox7;
		private CheckBox chkZerosInDate;
		private ComboBox cboDateType;
		private ComboBox cboDateSep;
		private Label Label10;
		private Label Label11;
		private GroupBox GroupBox8;
		private ComboBox cboThousandSep;
		private ComboBox cboDecimalSep;
		private Label Label13;
		private Label Label12;
		private Button btnEdit;
		private Button btnRetrieve;
		private Label Label3;
		private CheckBox chkEnable;
		private DataGridViewTextBoxColumn dgvBankMappingFieldNamesText;
		private DataGridViewTextBoxColumn dgvBankBankValueText;
		private TextBox txtSource;
		private Label Label7;
		private MAGIC.Common.ErrorProviderFixed ErrorProvider1;
		private DataGridViewButtonColumn dgvTranslatorbtnDelete;
		private DataGridViewComboBoxColumn dgvTranslatorBankFieldNameCombo;
		private DataGridViewTextBoxColumn dgvTranslatorCustomerValueText;
		private DataGridViewEditableComboBoxColumn dgvTranslatorCellBankValueEditCbo;
		private DataGridViewCheckBoxColumn BankValueEmpty;
		private DataGridViewButtonColumn dgvCalcbtnDelete;
		private DataGridViewComboBoxColumn dgvCalcBankFieldNameCombo;
		private DataGridViewComboBoxColumn dgvCalcOperand1Combo;
		private DataGridViewComboBoxColumn dgvCalOperator1Combo;
		private DataGridViewComboBoxColumn dgvCalcOperand2Combo;
		private DataGridViewComboBoxColumn dgvCalcOperator2Combo;
		private DataGridViewComboBoxColumn dgvCalcOperand3Combo;
		private DataGridViewButtonColumn dgvStrManipbtnDelete;
		private DataGridViewComboBoxColumn dgvStrManipBankFieldNameCombo;
		private DataGridViewComboBoxColumn dgvStrManipFunctionNameCombo;
		private DataGridViewTextBoxColumn dgvStrManipStartPositionText;
		private DataGridViewTextBoxColumn dgvStrManipNoOfCharactersText;
		private GroupBox RecordTypeIndicatorGroupBox;
		private TextBox WIndicatorTextBox;
		private TextBox PIndicatorTextBox;
		private TextBox PColumnTextBox;
		private Label Label31;
		private Label Label6;
		private Label Label5;
		private TextBox WColumnTextBox;
		private Label Label32;
		private Label Label4;
		private TextBox IIndicatorTextBox;
		private TextBox IColumnTextBox;
		private DataGridViewButtonColumn dgvEditablebtnDelete;
		private DataGridViewComboBoxColumn dgvEditableBankFieldNameCombo;
		private DataGridViewButtonColumn dgvLookupbtnDelete;
		private DataGridViewComboBoxColumn dgvLookupBankFieldNameCombo;
		private DataGridViewComboBoxColumn dgvLookupSourceFieldNameCombo;
		private DataGridViewComboBoxColumn dgvLookupTableNameCombo;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupKeyCombo;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupValueCombo;
		private DataGridViewComboBoxColumn dgvLookupTableNameCombo2;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupKeyCombo2;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupValueCombo2;
		private DataGridViewComboBoxColumn dgvLookupTableNameCombo3;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupKeyCombo3;
		private DataGridViewEditableComboBoxColumn dgvLookupLookupValueCombo3;
		public BindingSource bsStrManipCollection;
		public BindingSource bsRowFilterCollection;
		public BindingSource bsDetailCollection;
		public BindingSource bsCalcCollection;
		public BindingSource bsMapSourceCollection;
		public BindingSource bsMapBankCollection;
		public BindingSource bsTranslatorCollection;
		public BindingSource bsFilterFieldCollection;
		public BindingSource bsWorksheetCollection;
		public BindingSource bsRefField3Collection;
		public BindingSource bsRefField2Collection;
		public BindingSource bsRefField1Collection;
		public BindingSource bsEditableCollection;
		public BindingSource bsLookupCollection;
		public BindingSource bsTranslateBankField;
		public BindingSource bsEditableBankField;
		public BindingSource bsLookupBankField;
		public BindingSource bsLookupSourceField;
		public BindingSource bsCalcBankField;
		public BindingSource bsCalOperand1SourceField;
		public BindingSource bsCalcOperand2SourceField;
		public BindingSource bsCalcOperand3SourceField;
		public BindingSource bsStrManipBankField;
		public BindingSource bsOutputTemplate;
		private NumberBox txtTransactionStartRow;
		private NumberBox txtSampleRowNo;
		private NumberBox txtHeaderAtRow;
		private DataGridViewTextBoxColumn bankFieldExtDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mappedFieldsDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mappedValuesDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn bankSampleValueDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mapSeparatorDataGridViewTextBoxColumn;
		private DataGridViewCheckBoxColumn carriageReturnDataGridViewCheckBoxColumn;
		private DataGridViewTextBoxColumn sequenceDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn sourceFieldNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn sourceFieldValueDataGridViewTextBoxColumn;
		private DataGridViewButtonColumn dgvFilterbtnDelete;
		private DataGridViewComboBoxColumn dgvFilterFilterFieldCombo;
		private DataGridViewComboBoxColumn dgvFilterCellFilterTypeComboBox;
		private DataGridViewComboBoxColumn dgvFilterFilterOperatorCombo;
		private DataGridViewTextBoxColumn dgvFilterFilterValueText;
		private DataGridViewTextBoxColumn dgvBankBankFieldNameText;
		private DataGridViewTextBoxColumn dgvBankMappedFieldsText;
		private DataGridViewTextBoxColumn dgvBankMappedValuesText;
		private DataGridViewTextBoxColumn dgvBankBankSampleValueText;
		private DataGridViewTextBoxColumn MapSeparator;
		private DataGridViewCheckBoxColumn CarriageReturn;
		private DataGridViewTextBoxColumn Sequence;
		private DataGridViewTextBoxColumn dgvSourceSourceFieldNameText;
		private DataGridViewTextBoxColumn dgvSourceSourceFieldValueText;

		/// <summary>
		/// Fills the item lists before bsDetailCollection receives the template object, and only
		/// then wires the other binding sources through setDataSourceToBindingSource. The detail
		/// tab always opens on its first page, whatever page was selected in the designer.
		/// </summary>
		private void ucCommonTemplateExcelDetail_Load(System.Object sender, System.EventArgs e)
		{
			PopulateItemList();
			bsDetailCollection.DataSource = _templateObj;
			setDataSourceToBindingSource();
			tabDetail.SelectedIndex = 0;
		}

		/// <summary>
		/// Unlinks the source field selected in dgvSource from the bank field selected in dgvBank.
		/// For example, with bank row 2 and source row 0 selected, MapSourceFields[0] is removed
		/// from MapBankFields[2].MappedSourceFields.
		/// </summary>
		private void btnClear_Click(System.Object sender, System.EventArgs e)
		{
			//' Remove mapped value
			bool blnRemoved = false;

			// blnRemoved only records that a usable pair of rows was selected, not that anything
			// was removed. When the pair is valid but not linked, the user sees E02000420 and not
			// E02000330.
			if (!(dgvSource.CurrentRow == null))
			{
				// Both grids must show more than one row; otherwise no pair counts as selected and
				// the E02000330 warning appears below.
				if (!(dgvSource == null) && dgvSource.Rows.Count > 1 && !(dgvBank == null) && dgvBank.Rows.Count > 1)
				{
					if (!(dgvSource.CurrentRow.Index == -1) && !(dgvBank.CurrentRow.Index == -1))
					{
						blnRemoved = true;

						// IsFound decides between removing the link and warning that this source
						// is not mapped to this bank field.
						if ((_dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappedSourceFields.IsFound(_dataModel.MapSourceFields[dgvSource.CurrentRow.Index])))
						{
							_dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappedSourceFields.Remove(_dataModel.MapSourceFields[dgvSource.CurrentRow.Index]);
							// The grid is repainted first, then MappingChanged is raised on the
							// same bank field, so the field's own change handling runs after the
							// removed source is gone.
							dgvBank.Refresh();
							_dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappingChanged();
						}
						else {
							MessageBox.Show(MsgReader.GetString("E02000420"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
			}

			// Reached when either grid has no current row or too few rows, or a current index is
			// -1.
			if (!(blnRemoved)) {
				MessageBox.Show(MsgReader.GetString("E02000330"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Empties the mapped sources of each bank field, with no confirmation and no selection
		/// needed. With no bank fields the loop does nothing and no message is shown.
		/// </summary>
		private void btnClearAll_Click(System.Object sender, System.EventArgs e)
		{
			// Remove all mapped sources for each output
			foreach (MAGIC.CommonTemplate.MapBankField MapBank in _dataModel.MapBankFields) {
				// Clearing, repainting and MappingChanged happen per field, so each field's change
				// notification sees its own list already empty.
				MapBank.MappedSourceFields.Clear();
				dgvBank.Refresh();
				MapBank.MappingChanged();
			}
		}

		/// <summary>
		/// Swaps the selected filter with the one above it. For current index 3, item is Filters[3]
		/// and item2 is Filters[2]. After SelectGridRow moves the selection up to 2, Filters[2]
		/// becomes item and Filters[3] becomes item2.
		/// </summary>
		private void btnFilterUp_Click(System.Object sender, System.EventArgs e)
		{
			// Any exception is discarded, and the filter order then stays as it was before the
			// click. One case is index - 1 falling outside the list when the top row is selected.
			try
			{
				if (!(dgvFilter == null))
				{
					if (dgvFilter.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.Filters[dgvFilter.CurrentRow.Index];
						// Both items are read before the selection moves, because the writes below
						// index from the new current row.
						object item2 = _dataModel.Filters[dgvFilter.CurrentRow.Index - 1];
						// The two writes assume SelectGridRow has moved CurrentRow up by exactly
						// one row. If the selection did not move, the same slot is written twice
						// and the other item is overwritten.
						SelectGridRow(GridRow.Up, dgvFilter);
						// Notifications through bsDetailCollection are off for the two writes.
						// Between them the list briefly holds item twice, and bound grids should
						// not redraw in that state.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.Filters[dgvFilter.CurrentRow.Index] = (MAGIC.CommonTemplate.RowFilter)item;
						_dataModel.Filters[dgvFilter.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.RowFilter)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// One refresh after the swap; false tells the binding source that only
						// values changed, not the list's schema.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Swaps the selected filter with the one below it. For current index 1, item is Filters[1]
		/// and item2 is Filters[2]. After the selection moves down to 2, Filters[2] becomes item
		/// and Filters[1] becomes item2.
		/// </summary>
		private void btnFilterDown_Click(System.Object sender, System.EventArgs e)
		{
			// If index + 1 runs past the last filter, the exception is caught and the order is
			// left unchanged.
			try
			{
				if (!(dgvFilter == null))
				{
					if (dgvFilter.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.Filters[dgvFilter.CurrentRow.Index];
						// The neighbour is read before SelectGridRow changes CurrentRow;
						// afterwards the current index points at the neighbour's old slot.
						object item2 = _dataModel.Filters[dgvFilter.CurrentRow.Index + 1];
						SelectGridRow(GridRow.Down, dgvFilter);
						// Suppressing notifications avoids a rebind between the two writes, while
						// one item briefly occupies both slots.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.Filters[dgvFilter.CurrentRow.Index] = (MAGIC.CommonTemplate.RowFilter)item;
						_dataModel.Filters[dgvFilter.CurrentRow.Index - 1] = (MAGIC.CommonTemplate.RowFilter)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Rebinds once so dgvFilter redraws the filters in their new order.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected translator setting up one place by swapping it with the previous
		/// entry in TranslatorSettings, using the same pattern as the filter buttons.
		/// </summary>
		private void btnUpTranslator_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// On the first row the previous index is -1; any exception here is discarded and the
			// settings keep their order.
			try
			{
				if (!(dgvTranslator == null))
				{
					if (dgvTranslator.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index];
						// Read before the selection moves, because afterwards CurrentRow.Index
						// already refers to this item's slot.
						object item2 = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index - 1];
						SelectGridRow(GridRow.Up, dgvTranslator);
						// The two assignments below are written as one swap with change events
						// off, so the grid is never rebound while a setting appears twice.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index] = (MAGIC.CommonTemplate.TranslatorSetting)item;
						_dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.TranslatorSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Re-enables notifications and refreshes values once so dgvTranslator
						// reflects the swapped order.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected translator setting down one place by swapping it with the next entry.
		/// </summary>
		private void btnDownTranslator_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// If the selected setting is last, index + 1 is past the end; the catch discards that
			// error and nothing moves.
			try
			{
				if (!(dgvTranslator == null))
				{
					if (dgvTranslator.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index];
						// The next setting is captured first. After SelectGridRow moves down, the
						// current index points at its slot and index - 1 at the original one.
						object item2 = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index + 1];
						SelectGridRow(GridRow.Down, dgvTranslator);
						// With events off, the pair of writes completes before any bound control
						// reads TranslatorSettings again.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index] = (MAGIC.CommonTemplate.TranslatorSetting)item;
						_dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index - 1] = (MAGIC.CommonTemplate.TranslatorSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Single refresh after both writes so the grid redraws the swapped
						// settings once.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Swaps the selected editable setting with the one above it in EditableSettings. With
		/// current index 4, the settings at 4 and 3 trade places and the selection follows to row
		/// 3.
		/// </summary>
		private void btnUpEditable_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Errors, such as reading before the first setting, are discarded, so the click has no
			// visible effect.
			try
			{
				if (!(dgvEditable == null))
				{
					if (dgvEditable.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index];
						// Captured before the selection changes, since the writes index relative
						// to the moved current row.
						object item2 = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index - 1];
						SelectGridRow(GridRow.Up, dgvEditable);
						// Change notifications stay off while the list holds the moved item in two
						// slots.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.EditableSettings[dgvEditable.CurrentRow.Index] = (MAGIC.CommonTemplate.EditableSetting)item;
						_dataModel.EditableSettings[dgvEditable.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.EditableSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Re-enabling events alone does not redraw; ResetBindings pushes the new
						// order to dgvEditable.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Swaps the selected editable setting with the one below it. With current index 0, the
		/// settings at 0 and 1 trade places and the selection moves to row 1.
		/// </summary>
		private void btnDownEditable_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Any exception, including one raised on the last row, leaves EditableSettings as it
			// was.
			try
			{
				if (!(dgvEditable == null))
				{
					if (dgvEditable.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index];
						// The following setting is read while CurrentRow still points at the
						// original row.
						object item2 = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index + 1];
						SelectGridRow(GridRow.Down, dgvEditable);
						// Both slots are rewritten with events suspended, so the binding source
						// sees only the finished swap.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.EditableSettings[dgvEditable.CurrentRow.Index] = (MAGIC.CommonTemplate.EditableSetting)item;
						_dataModel.EditableSettings[dgvEditable.CurrentRow.Index - 1] = (MAGIC.CommonTemplate.EditableSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Refreshes bound values once after the swap.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected lookup setting up by swapping it with the previous entry in
		/// LookupSettings. The swap keeps each setting's own values, including all of its table,
		/// key and value columns.
		/// </summary>
		private void btnLookupUp_Click(System.Object sender, System.EventArgs e)
		{
			// A failed move, for example from the first row, is caught and ignored, and no message
			// is shown.
			try
			{
				if (!(dgvLookup == null))
				{
					if (dgvLookup.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index];
						// Read before SelectGridRow moves the selection up.
						object item2 = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index - 1];
						SelectGridRow(GridRow.Up, dgvLookup);
						// Events are held back so the lookup grid is not rebound between the two
						// assignments.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.LookupSettings[dgvLookup.CurrentRow.Index] = (MAGIC.CommonTemplate.LookupSetting)item;
						_dataModel.LookupSettings[dgvLookup.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.LookupSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// One value-only refresh makes dgvLookup show the new order.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected lookup setting down by swapping it with the next entry.
		/// </summary>
		private void btnLookupDown_Click(System.Object sender, System.EventArgs e)
		{
			// Moving past the last lookup setting raises an error that is swallowed here, so
			// nothing moves.
			try
			{
				if (!(dgvLookup == null))
				{
					if (dgvLookup.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index];
						// Captured before the selection moves down one row.
						object item2 = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index + 1];
						SelectGridRow(GridRow.Down, dgvLookup);
						// The two writes form one swap while notifications are off.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.LookupSettings[dgvLookup.CurrentRow.Index] = (MAGIC.CommonTemplate.LookupSetting)item;
						_dataModel.LookupSettings[dgvLookup.CurrentRow.Index - 1] = (MAGIC.CommonTemplate.LookupSetting)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Refreshes once after the swap is complete.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected calculated field up by swapping it with the previous entry in
		/// CalculatedFields. With current index 2, fields 2 and 1 trade places and row 1 becomes
		/// selected.
		/// </summary>
		private void btnUpCalc_Click(System.Object sender, System.EventArgs e)
		{
			// Any failure, such as a missing previous entry, is discarded and the list keeps its
			// order.
			try
			{
				if (!(dgvCalc == null))
				{
					if (dgvCalc.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.CalculatedFields[dgvCalc.CurrentRow.Index];
						// Read before the selection changes, because the writes use the moved
						// current index.
						object item2 = _dataModel.CalculatedFields[dgvCalc.CurrentRow.Index - 1];
						SelectGridRow(GridRow.Up, dgvCalc);
						// Change events stay off for the swap, so bound controls never see one
						// calculated field in both slots.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.CalculatedFields[dgvCalc.CurrentRow.Index] = (MAGIC.CommonTemplate.CalculatedField)item;
						_dataModel.CalculatedFields[dgvCalc.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.CalculatedField)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Re-enables events and redraws dgvCalc once.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected calculated field down by swapping it with the next entry.
		/// </summary>
		private void btnDownCalc_Click(System.Object sender, System.EventArgs e)
		{
			// On the last row the next index is past the end; the exception is caught and nothing
			// changes.
			try
			{
				if (!(dgvCalc == null))
				{
					if (dgvCalc.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.CalculatedFields[dgvCalc.CurrentRow.Index];
						// Taken while CurrentRow is still the original row, before SelectGridRow
						// moves it down.
						object item2 = _dataModel.CalculatedFields[dgvCalc.CurrentRow.Index + 1];
						SelectGridRow(GridRow.Down, dgvCalc);
						// Both assignments run with events suspended so the intermediate duplicate
						// is never shown.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.CalculatedFields[dgvCalc.CurrentRow.Index] = (MAGIC.CommonTemplate.CalculatedField)item;
						_dataModel.CalculatedFields[dgvCalc.CurrentRow.Index - 1] = (MAGIC.CommonTemplate.CalculatedField)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Single refresh after the swap.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}

		/// <summary>
		/// Moves the selected string manipulation up by swapping it with the previous entry in
		/// StringManipulations, using the same capture, move, write and refresh sequence as the
		/// other grids.
		/// </summary>
		private void btnUpStrManip_Click(System.Object sender, System.EventArgs e)
		{
			// Exceptions are swallowed, so a click on the first row, or one with no current row,
			// is silently ignored.
			try
			{
				if (!(dgvStrManip == null))
				{
					if (dgvStrManip.Rows.Count > 1)
					{
						//' Move in binding list
						object item = _dataModel.StringManipulations[dgvStrManip.CurrentRow.Index];
						// Captured before the selection moves up one row.
						object item2 = _dataModel.StringManipulations[dgvStrManip.CurrentRow.Index - 1];
						SelectGridRow(GridRow.Up, dgvStrManip);
						// Notifications are off while both slots are rewritten.
						bsDetailCollection.RaiseListChangedEvents = false;
						_dataModel.StringManipulations[dgvStrManip.CurrentRow.Index] = (MAGIC.CommonTemplate.StringManipulation)item;
						_dataModel.StringManipulations[dgvStrManip.CurrentRow.Index + 1] = (MAGIC.CommonTemplate.StringManipulation)item2;
						//' Update object
						bsDetailCollection.RaiseListChangedEvents = true;
						// Redraws dgvStrManip once so it shows the swapped order.
						bsDetailCollection.ResetBindings(false);
					}
				}
			}
			catch (Exception)
			{
				//' Fail gracefully
			}
		}
	}

}
