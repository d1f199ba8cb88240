using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// The members that the other parts of the editor call: filling its lists, loading a template
    /// read-only, rebuilding the source and bank fields from the sample, and the save checks.
    /// Where the text template editor has the same member, this one follows it.
    /// </summary>
    public partial class ucCommonTemplateExcelDetail
    {
        /// <summary>
        /// Fills the master template list and the fixed choice lists once, when the control loads.
        /// </summary>
        private void PopulateItemList()
        {
            bsOutputTemplate.DataSource = CommonTemplateModule.AllMasterTemplates;
            cboDateSep.DataSource = CommonTemplateModule.DateSeparator;
            cboDateType.DataSource = CommonTemplateModule.DateType;
            cboDecimalSep.DataSource = CommonTemplateModule.DecimalSeparator;
            cboThousandSep.DataSource = CommonTemplateModule.ThousandSeparator;
            dgvFilterFilterOperatorCombo.DataSource = CommonTemplateModule.FilterOperator;
            dgvFilterCellFilterTypeComboBox.DataSource = CommonTemplateModule.FilterDataType;
            dgvLookupTableNameCombo.DataSource = CommonTemplateModule.LookupTables;
            dgvLookupTableNameCombo2.DataSource = CommonTemplateModule.LookupTables;
            dgvLookupTableNameCombo3.DataSource = CommonTemplateModule.LookupTables;
            dgvCalOperator1Combo.DataSource = CommonTemplateModule.Operators1;
            dgvCalcOperator2Combo.DataSource = CommonTemplateModule.Operators2;
            dgvStrManipFunctionNameCombo.DataSource = CommonTemplateModule.StringFunctions;
        }

        /// <summary>
        /// Opens a template as EditExisting does, with everything but the Edit, Preview and Cancel
        /// buttons locked; Edit (btnEdit_Click) unlocks it again.
        /// </summary>
        public void ViewExisting(string commonTemplateFile)
        {
            EditExisting(commonTemplateFile);
            isView = true;
            pnlTop.Enabled = false;
            pnlFill.Enabled = false;
            EnableDisableTabFields(false);
            btnEdit.Enabled = true;
            btnSave.Enabled = false;
            btnSaveAsDraft.Enabled = false;
        }

        /// <summary>
        /// Binds the source field lists of the filter, lookup and calculation grids and the three
        /// duplicate reference combos. With record types only the P-Field entries are offered,
        /// through copies, as in the text template editor. Every caller has just put a template
        /// into the detail list: the reset makes the lists that come from its collections
        /// (worksheets, fields, settings) read them from it.
        /// </summary>
        private void setDataSourceToBindingSource()
        {
            if (_dataModel == null)
                return;

            bsDetailCollection.ResetBindings(true);

            if (IsFileFormatUsingRecordTypes())
            {
                MapSourceFieldCollection mapP = new MapSourceFieldCollection();
                foreach (MapSourceField mapOrigFld in _dataModel.MapSourceFields)
                {
                    if (mapOrigFld.SourceFieldName.StartsWith("P-Field"))
                    {
                        MapSourceField mapFld = new MapSourceField();
                        mapFld.SourceFieldName = mapOrigFld.SourceFieldName;
                        mapFld.SourceFieldValue = mapOrigFld.SourceFieldValue;
                        mapP.Add(mapFld);
                    }
                }
                foreach (BindingSource bs in new[] { bsFilterFieldCollection, bsLookupSourceField, bsCalOperand1SourceField, bsCalcOperand2SourceField, bsCalcOperand3SourceField, bsRefField1Collection, bsRefField2Collection, bsRefField3Collection })
                {
                    bs.DataMember = "";
                    bs.DataSource = mapP;
                }
            }
            else
            {
                foreach (BindingSource bs in new[] { bsFilterFieldCollection, bsLookupSourceField, bsCalOperand1SourceField, bsCalcOperand2SourceField, bsCalcOperand3SourceField, bsRefField1Collection, bsRefField2Collection, bsRefField3Collection })
                {
                    bs.DataSource = bsDetailCollection;
                    bs.DataMember = "MapSourceFields";
                }
            }
            cboRef1.DataSource = bsRefField1Collection;
            cboRef2.DataSource = bsRefField2Collection;
            cboRef3.DataSource = bsRefField3Collection;
        }

        /// <summary>
        /// Lists the worksheets of the sample file in the worksheet combo and shows the file just
        /// chosen (Browse, drag and drop) in its box. False when the file cannot be read; the
        /// message is shown.
        /// </summary>
        private bool PopulateWorksheetNames()
        {
            DataTable worksheetNames;
            try
            {
                worksheetNames = ExcelHelperModule.GetWorksheetNames(_dataModel.SampleSourceFile);
            }
            catch (Exception wex)
            {
                MessageBox.Show(wex.Message);
                return false;
            }
            if (worksheetNames == null) return false;

            _dataModel.Worksheets.Clear();
            foreach (DataRow name in worksheetNames.Rows)
            {
                _dataModel.Worksheets.Add(new ExcelWorksheet
                {
                    ReadableWorksheetName = name["WorksheetName"].ToString(),
                    WorksheetName = name["WorksheetName"].ToString()
                });
            }
            bsDetailCollection.ResetBindings(false);
            return true;
        }

        /// <summary>
        /// Rebuilds the source fields from the sample row just read and shows the sample.
        /// </summary>
        private void RefreshSource()
        {
            _dataModel.PopulateSourceField(SampleRowDataTable, IsNew);
            dgvSampleData.DataSource = SampleRowDataTable;
            setDataSourceToBindingSource();
            bsDetailCollection.ResetBindings(false);
        }

        /// <summary>
        /// A new sample file may replace the old one when it has at least the template's source
        /// fields and, with the header row as field names, the same names in the same order (the
        /// rule of the text template editor's UpdateMapSourceFields).
        /// </summary>
        private bool AllowSampleFileChange()
        {
            bool fits = SampleRowDataTable.Columns.Count >= _dataModel.MapSourceFields.Count;
            if (fits && _dataModel.HeaderAsFieldName)
            {
                for (int i = 0; i < _dataModel.MapSourceFields.Count; i++)
                {
                    if (_dataModel.MapSourceFields[i].SourceFieldName.Trim() != SampleRowDataTable.Columns[i].ColumnName.Trim())
                    {
                        fits = false;
                        break;
                    }
                }
            }
            if (!fits)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E10000049"), _dataModel.SampleSourceFile));
            }
            return fits;
        }

        /// <summary>
        /// The value of the named column in the sample row, or "" when the sample has no such
        /// column.
        /// </summary>
        private string GetMappedSourceFieldValue(string sourceFieldName)
        {
            if (SampleRowDataTable == null || SampleRowDataTable.Rows.Count == 0 || !SampleRowDataTable.Columns.Contains(sourceFieldName))
                return "";
            return SampleRowDataTable.Rows[0][sourceFieldName].ToString();
        }

        /// <summary>
        /// Shows the loaded template's settings that no control is bound to (the amount unit, the
        /// filter condition and the advice record mode), as InitializeForNewTemplate sets them for
        /// a new one.
        /// </summary>
        private void PrepareForLoad()
        {
            rdoDollars.Checked = _dataModel.IsAmountInDollars;
            rdoCents.Checked = _dataModel.IsAmountInCents;
            rdoFilterAND.Checked = _dataModel.IsFilterConditionAND;
            rdoFilterOR.Checked = _dataModel.IsFilterConditionOR;
            rdoAdviceForEveryRow.Checked = _dataModel.IsAdviceRecForEveryRow;
            rdoAdviceAftEveryChar.Checked = _dataModel.IsAdviceRecAfterEveryChar;
            rdoAdviceDelimited.Checked = _dataModel.IsAdviceRecDelimiter;
        }

        /// <summary>
        /// The checks of the final save and of Preview: the template's own rules and those of
        /// every setting, shown together; then the name, the reference fields, the mapping and the
        /// record type indicators. The edit is applied when all pass.
        /// </summary>
        private bool IsDataSavable()
        {
            _dataModel.Validate();
            StringBuilder sbError = new StringBuilder();
            AppendErrors(sbError, "", _dataModel);
            foreach (RowFilter item in _dataModel.Filters) AppendErrors(sbError, "Filter Setting", item);
            foreach (MapBankField item in _dataModel.MapBankFields) AppendErrors(sbError, "Map", item);
            foreach (TranslatorSetting item in _dataModel.TranslatorSettings) AppendErrors(sbError, "Translation", item);
            foreach (EditableSetting item in _dataModel.EditableSettings) AppendErrors(sbError, "Editable Setting", item);
            foreach (LookupSetting item in _dataModel.LookupSettings) AppendErrors(sbError, "Lookup Setting", item);
            foreach (CalculatedField item in _dataModel.CalculatedFields) AppendErrors(sbError, "Calculation", item);
            foreach (StringManipulation item in _dataModel.StringManipulations) AppendErrors(sbError, "String Manipulation", item);
            if (sbError.Length > 0)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", sbError.ToString());
                return false;
            }

            if (!ValidateCommonTemplateName()) return false;
            if (!ValidateReferenceFields()) return false;
            if (!VerifyMapping()) return false;
            if (!VerifyRecordTypeIndicators()) return false;

            _dataModel.ApplyEdit();
            return true;
        }

        /// <summary>
        /// Adds each line of the object's IDataErrorInfo.Error, prefixed with the setting's name
        /// and position when one is given.
        /// </summary>
        private static void AppendErrors(StringBuilder sb, string setting, BusinessBase item)
        {
            string strError = ((IDataErrorInfo)item).Error;
            if (HelperModule.IsNothingOrEmptyString(strError)) return;
            foreach (string strErr in strError.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (strErr.Trim().Length == 0) continue;
                sb.AppendLine(setting == "" ? strErr : $"{setting} (Position: {item.Sequence}) - {strErr}");
            }
        }

        /// <summary>
        /// The draft save needs only a master template, a valid name and, for a new name, one
        /// that no final or draft template uses. All problems are shown together.
        /// </summary>
        private bool IsSavableAsDraft()
        {
            string strErrMsg = string.Empty;

            if (string.IsNullOrEmpty(_dataModel.OutputTemplate))
            {
                strErrMsg = strErrMsg + MsgReader.GetString("E10000035") + Environment.NewLine;
            }

            if (string.IsNullOrEmpty(_dataModel.CommonTemplateName))
            {
                strErrMsg = strErrMsg + MsgReader.GetString("E10000073") + Environment.NewLine;
            }
            else if (!ValidateCommonTemplateName())
            {
                return false;
            }

            if (txtTemplateName.Enabled
                && (File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, txtTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))
                || File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, txtTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))))
            {
                strErrMsg = strErrMsg + MsgReader.GetString("E10000034") + Environment.NewLine;
            }

            if (string.IsNullOrWhiteSpace(strErrMsg))
            {
                return true;
            }
            ZALVALIXExceptionManager.LogAndShowError("Error on Save as Draft : ", strErrMsg);
            return false;
        }

        /// <summary>
        /// Moves the grid selection one row up or down before the caller swaps the data.
        /// </summary>
        private void SelectGridRow(GridRow row, DataGridView grid)
        {
            try
            {
                if (row == GridRow.Up)
                {
                    if (grid.CurrentRow.Index < 0)
                    {
                        return;
                    }

                    grid[0, grid.CurrentRow.Index - 1].Selected = true;
                }
                else if (grid.CurrentRow.Index + 2 != grid.Rows.Count)
                {
                    grid[0, grid.CurrentRow.Index + 1].Selected = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// False when no master template is selected.
        /// </summary>
        private bool IsFileFormatUsingRecordTypes()
        {
            if (bsOutputTemplate.Current == null) return false;
            MasterTemplateList objMT = (MasterTemplateList)bsOutputTemplate.Current;
            return HelperModule.IsFileFormatUsingRecordTypes(objMT.OutputFormat);
        }

        /// <summary>
        /// The position in MapBankFields where a record type's block starts; -1 for an unknown
        /// format or record type.
        /// </summary>
        private int GetRecordTypeStartIndex(string format, string recordType)
        {
            switch (format)
            {
                case "iFTS-2 MultiLine":
                    if (recordType == "P") return _dataModel.MapBankFields.IndexOf("Record Type-P");
                    if (recordType == "W") return _dataModel.MapBankFields.IndexOf("Record Type-W");
                    if (recordType == "I") return _dataModel.MapBankFields.IndexOf("Record Type-I");
                    break;
                case "Mr.Omakase India":
                    if (recordType == "P") return _dataModel.MapBankFields.IndexOf("File Type-P");
                    if (recordType == "W") return -1;
                    if (recordType == "I") return _dataModel.MapBankFields.IndexOf("Record Type-I");
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Adds a bank field for each field of the selected master template (fixed or not), and a
        /// translation row for each one that has default values.
        /// </summary>
        private void PopulateMapBankField()
        {
            try
            {
                if (_dataModel == null || bsOutputTemplate.Current == null)
                {
                    return;
                }

                MasterTemplateList masterTemplateList = (MasterTemplateList)bsOutputTemplate.Current;
                MapBankField collclnew;
                MasterTemplateSharedFunction MstTemplateSharefunctions = new MasterTemplateSharedFunction();
                string masterTemplateFile = Path.Combine(MstTemplateSharefunctions.MasterTemplateViewFolder, masterTemplateList.TemplateName) + MstTemplateSharefunctions.MasterTemplateFileExtension;

                if (masterTemplateList.IsFixed)
                {
                    MasterTemplateFixed mstTempFixedLoaded = new MasterTemplateFixed().LoadFromFile2(masterTemplateFile);
                    foreach (MasterTemplateFixedDetail item in mstTempFixedLoaded.MasterTemplateFixedDetailCollection)
                    {
                        collclnew = new MapBankField();
                        collclnew.Position = item.Position;
                        collclnew.BankField = item.FieldName;
                        collclnew.Mandatory = item.Mandatory;
                        collclnew.Header = item.Header;
                        collclnew.Detail = item.Detail;
                        collclnew.Trailer = item.Trailer;
                        collclnew.MapSeparator = item.MapSeparator == null ? "" : item.MapSeparator;
                        collclnew.BankSampleValue = item.DataSample == null ? "" : item.DataSample;
                        collclnew.DataType = item.DataType;
                        collclnew.DateFormat = item.DateFormat;
                        collclnew.DataLength = item.DataLength;
                        collclnew.DefaultValue = item.DefaultValue;
                        collclnew.IncludeDecimal = item.IncludeDecimal;
                        collclnew.DecimalSeparator = item.DecimalSeparator;
                        _dataModel.MapBankFields.Add(collclnew);
                    }
                }
                else
                {
                    MasterTemplateNonFixed mstTempNonFixedLoaded = new MasterTemplateNonFixed().LoadFromFile2(masterTemplateFile);
                    foreach (MasterTemplateNonFixedDetail item in mstTempNonFixedLoaded.MasterTemplateNonFixedDetailCollection)
                    {
                        collclnew = new MapBankField();
                        collclnew.Position = item.Position;
                        collclnew.BankField = item.FieldName;
                        collclnew.Mandatory = item.Mandatory;
                        collclnew.Header = item.Header;
                        collclnew.Detail = item.Detail;
                        collclnew.Trailer = item.Trailer;
                        collclnew.MapSeparator = item.MapSeparator == null ? "" : item.MapSeparator;
                        collclnew.BankSampleValue = item.DataSample == null ? "" : item.DataSample;
                        collclnew.DataType = item.DataType;
                        collclnew.DateFormat = item.DateFormat;
                        collclnew.DataLength = item.DataLength;
                        collclnew.DefaultValue = item.DefaultValue;
                        _dataModel.MapBankFields.Add(collclnew);
                    }
                }

                bsTranslatorCollection.RaiseListChangedEvents = false;
                foreach (MapBankField collclNew in _dataModel.MapBankFields)
                {
                    if (string.IsNullOrEmpty(collclNew.DefaultValue)) continue;
                    _dataModel.TranslatorSettings.Add(new TranslatorSetting()
                    {
                        BankFieldName = collclNew.BankField,
                        DefaultValues = collclNew.DefaultValue
                    });
                }
                bsTranslatorCollection.RaiseListChangedEvents = true;
                // With the metadata the grid rebuilds its rows before its position moves, so Mono does
                // not take the new row of an empty grid for one the user entered.
                bsTranslatorCollection.ResetBindings(true);
                _dataModel.SetDefaultTranslation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
