/*
 * Validates and prepares the detail editor for common text templates before a template is
 * generated. The verification methods read the shared _dataModel and compare its mapped bank
 * fields with record-type markers, translator settings, indicators and data types. When a check
 * fails they show a message box and return false. The master template selected in
 * bindingSrcOutputTemplate decides which group boxes are enabled and which bank fields the lookup
 * and calculated-field combos offer. The grid handlers fill lookup combos from sample rows, report
 * data errors, and rerun Validate on filters and string manipulations whenever a cell is left.
 */
using System;
using System.Windows.Forms;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;

using System.IO;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using Microsoft.Extensions.Logging;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
    private CommonTemplateTextDetailCollection _dataList = new CommonTemplateTextDetailCollection();
    private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the control and prepares its six editable grids. InitializeComponent must run
        /// first, because the grids passed to the helpers are created there. The logger is taken
        /// from the supplied factory, so the factory must not be null.
        /// </summary>
        public ucCommonTemplateTextDetail(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            // Applies the same new-row behaviour to every editable grid. A grid added to the form
            // later must be added to this array to get that behaviour.
            foreach (DataGridView grid in new[] { dgvFilterSettings, dgvTranslator, dgvEditable, dgvLookup, dgvCalculated, dgvStringManipulation })
                HelperModule.AddRowsThroughNewRow(grid);
            // Runs after every grid is configured, so the helper sees the whole control tree once.
            HelperModule.KeepValueOfUnchosenCombos(this);

            _logger = loggerFactory.CreateLogger<ucCommonTemplateTextDetail>();
        }
        #region Event Handlers

        /// <summary>
        /// Fills the combo editor for the six lookup key/value columns only, and returns at once
        /// for any other column. Each pair of columns depends on a source cell in the same row:
        /// column 3 for the first pair, 6 for the second and 9 for the third. The cell's string
        /// value is passed to frmExcel2DB.GetSampleRow, and the returned items become the choices.
        /// </summary>
        private void dgvLookup_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey" ||
                dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue" ||
                dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey2" ||
                dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue2" ||
                dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey3" ||
                dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue3")) return;

            try
            {
                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue")
                {
                    // With no source value in column 3 there is nothing to sample. The warning is
                    // shown and the method returns before the editing control is touched, so the
                    // combo keeps its previous items.
                    if (dgvLookup[3, dgvLookup.CurrentRow.Index].Value == null)
                    {
                        MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey2" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue2")
                {
                    // Same guard for the second key/value pair, which reads its source from column
                    // 6.
                    if (dgvLookup[6, dgvLookup.CurrentRow.Index].Value == null)
                    {
                        MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey3" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue3")
                {
                    // Same guard for the third key/value pair, which reads its source from column
                    // 9.
                    if (dgvLookup[9, dgvLookup.CurrentRow.Index].Value == null)
                    {
                        MessageBox.Show(MsgReader.GetString("E10000052"), "Warning", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The editing control is cast to the custom combo type, because AddItems and
                // SelectedItemPersistent exist only there.
                DataGridViewComboEditingControl cboBankFieldName = (e.Control as DataGridViewComboEditingControl);


                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue")
                {
                    // The false argument is passed through to AddItems unchanged. The items come
                    // from the sample row for the source named in column 3.
                    cboBankFieldName.AddItems(Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[3, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey2" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue2")
                {
                    cboBankFieldName.AddItems(Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[6, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }

                if (dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupKey3" ||
                    dgvLookup.Columns[dgvLookup.CurrentCell.ColumnIndex].Name == "dgvLookupCellCboLookupValue3")
                {
                    cboBankFieldName.AddItems(Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.GetSampleRow(dgvLookup[9, dgvLookup.CurrentRow.Index].Value.ToString()), false);
                }

                // When no earlier choice is remembered, the fresh item list is left with no
                // preselected item.
                if (cboBankFieldName.SelectedItemPersistent == null) return;
                    // Reselects an earlier choice by its prefix, the text before the first '-'.
                    // For example, a remembered "Amount-12" gives the prefix "Amount", and the
                    // first item that starts with "Amount" is selected. Only the first match is
                    // used, because the loop breaks.
                    foreach (String item in cboBankFieldName.Items)
                    {
                        if (item.ToString().StartsWith(cboBankFieldName.SelectedItemPersistent.ToString().Split('-')[0]))
                        {
                            cboBankFieldName.SelectedItem = item;
                            break;
                        }
                    }   
            }
            catch (Exception error)
            {
                // Any failure while filling or reselecting is shown to the user instead of being
                // thrown out of the grid event.
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Columns 3 and 4 of the string-manipulation grid get a fixed message from the message
        /// catalogue. Errors in every other column show the exception's own text.
        /// </summary>
        private void dgvStringManipulation_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                MessageBox.Show(MsgReader.GetString("E10000053"), "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The lookup grid is enabled again each time its tab is opened, so a lookup database
        /// created after the form loaded is noticed. Other tab indexes leave the grid's state
        /// unchanged.
        /// </summary>
        private void tabDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 is the Look Up tab. If the tab order changes, this number must change with
            // it.
            if (tabDetail.SelectedIndex == 3) //Tab Look Up
            {
                dgvLookup.Enabled = Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.LookupDatabaseExists;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks that every record-type marker field for the selected output format resolves to
        /// its required letter. A marker field may be left blank, mapped to the letter itself
        /// (case-insensitive), or mapped to anything else as long as a translator setting for that
        /// bank field has the letter as its BankValue. Example: "Record Type-P" mapped to "1"
        /// passes only if a TranslatorSetting for "Record Type-P" has BankValue "P" or "p". The
        /// first marker that fails shows an error and returns false. Formats without record types
        /// pass without any check.
        /// </summary>
        private bool VerifyRecordTypeIndicators()
        {
            bool isMapped = false;

            switch (getOutputFileFormat())
            {
                // This format has three markers: P, W and I. Each bank field is tested against all
                // three names, but at most one of them can match.
                case "iFTS-2 MultiLine":
                    foreach (MapBankField mapBankField in _dataModel.MapBankFields)
                    {
                        // isMapped is reset before each marker test, so a match found for one
                        // marker is never carried over to the next.
                        isMapped = false;
                        if (mapBankField.BankField.Equals("Record Type-P", StringComparison.InvariantCultureIgnoreCase)) //For P
                        {
                            if (!(HelperModule.IsNothingOrEmptyString(mapBankField.MappedValues))) //Check if it is not blank
                            {
                                if (!"P".Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase)) //Check if Mapped Value is exactly P
                                {
                                    foreach (TranslatorSetting transSetting in _dataModel.TranslatorSettings) //Check if there is a translation value of P
                                    {
                                        if (transSetting.BankFieldName.Equals("Record Type-P", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("P".Equals(transSetting.BankValue, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                isMapped = true;
                                                break;
                                            }
                                        }
                                    }
                                    // No translator setting supplied the letter, so the non-letter
                                    // mapped value cannot be turned into a valid marker.
                                    if (!isMapped)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-P' is not 'P'. Please translate the 'Record Type-P'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        isMapped = false;
                        if (mapBankField.BankField.Equals("Record Type-W", StringComparison.InvariantCultureIgnoreCase)) //For W
                        {
                            if (!(HelperModule.IsNothingOrEmptyString(mapBankField.MappedValues))) //Check if it is not blank
                            {
                                if (!"W".Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase)) //Check if Mapped Value is exactly W
                                {
                                    foreach (TranslatorSetting transSetting in _dataModel.TranslatorSettings) //Check if there is a translation value of W
                                    {
                                        if (transSetting.BankFieldName.Equals("Record Type-W", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("W".Equals(transSetting.BankValue, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                isMapped = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isMapped)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-W' is not 'W'. Please translate the 'Record Type-W'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        isMapped = false;
                        if (mapBankField.BankField.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase)) //For I
                        {
                            if (!(HelperModule.IsNothingOrEmptyString(mapBankField.MappedValues))) //Check if it is not blank
                            {
                                if (!"I".Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase)) //Check if Mapped Value is exactly I
                                {
                                    foreach (TranslatorSetting transSetting in _dataModel.TranslatorSettings) //Check if there is a translation value of I
                                    {
                                        if (transSetting.BankFieldName.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("I".Equals(transSetting.BankValue, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                isMapped = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isMapped)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-I' is not 'I'. Please translate the 'Record Type-I'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case "Mr.Omakase India":
                    foreach (MapBankField mapBankField in _dataModel.MapBankFields)
                    {
                        isMapped = false;
                        if (mapBankField.BankField.Equals("File Type-P", StringComparison.InvariantCultureIgnoreCase)) //For P
                        {
                            if (!(HelperModule.IsNothingOrEmptyString(mapBankField.MappedValues))) //Check if it is not blank
                            {
                                if (!"P".Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase)) //Check if Mapped Value is exactly P
                                {
                                    foreach (TranslatorSetting transSetting in _dataModel.TranslatorSettings) //Check if there is a translation value of P
                                    {
                                        if (transSetting.BankFieldName.Equals("File Type-P", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("P".Equals(transSetting.BankValue, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                isMapped = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isMapped)
                                    {
                                        MessageBox.Show("Bank Field 'File Type-P' is not 'P'. Please translate the 'File Type-P'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        isMapped = false;
                        if (mapBankField.BankField.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase)) //For I
                        {
                            if (!(HelperModule.IsNothingOrEmptyString(mapBankField.MappedValues))) //Check if it is not blank
                            {
                                if (!"I".Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase)) //Check if Mapped Value is exactly I
                                {
                                    foreach (TranslatorSetting transSetting in _dataModel.TranslatorSettings) //Check if there is a translation value of I
                                    {
                                        if (transSetting.BankFieldName.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("I".Equals(transSetting.BankValue, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                isMapped = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!isMapped)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-I' is not 'I'. Please translate the 'Record Type-I'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    // Every other output format skips the record-type checks and is treated as
                    // valid.
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Checks the mappings before generation in two stages. First, for the two record-type
        /// formats, each marker bank field must be mapped to the indicator stored on the model.
        /// Then each mapped source value must parse as the bank field's data type. It returns true
        /// only when no error message was produced. If the user answers No to the multi-field
        /// confirmation, it returns false without showing an error.
        /// </summary>
        private bool VerifyMapping()
        {
            string stringValue = string.Empty;
            string strErrMsg = string.Empty;
            decimal decimalValue = 0;
            DateTime dateValue = DateTime.Today;
            string outputFormat = getOutputFileFormat();
            string pInd = "";
            string wInd = "";
            string iInd = "";
            // Blank or missing indicators are replaced with an empty string, so the Equals calls
            // below never run on a null receiver.
            pInd = HelperModule.IsNothingOrEmptyString(_dataModel.PIndicator) ? "" : _dataModel.PIndicator;
            wInd = HelperModule.IsNothingOrEmptyString(_dataModel.WIndicator) ? "" : _dataModel.WIndicator;
            iInd = HelperModule.IsNothingOrEmptyString(_dataModel.IIndicator) ? "" : _dataModel.IIndicator;

            // A wrong record-type mapping breaks out of the loop at once, so later fields are not
            // type-checked. A type mismatch is only recorded, and the loop goes on.
            foreach (MapBankField mapBankField in _dataModel.MapBankFields) //Verify Mappings must be in the correct location for use
            {
                if (outputFormat == "iFTS-2 MultiLine" || outputFormat == "Mr.Omakase India")
                {
                    if (mapBankField.BankField == "Record Type-P")
                    {
                        // The comparison ignores case. For example, an indicator "p" matches a
                        // mapped value "P".
                        if (!pInd.Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                        {
                            strErrMsg = "Bank Field '" + "Record Type-P" + "' must be mapped to the correct Record Indicator Field in the Source File!";
                            break;
                        }
                    }
                    if (mapBankField.BankField == "Record Type-I")
                    {
                        if (!iInd.Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                        {
                            strErrMsg = "Bank Field '" + "Record Type-I" + "' must be mapped to the correct Record Indicator Field in the Source File!";
                            break;
                        }
                    }
                    // Only this format has a W record, so the W indicator is never checked for the
                    // other format.
                    if (outputFormat == "iFTS-2 MultiLine")
                    {
                        if (mapBankField.BankField == "Record Type-W")
                        {
                            if (!wInd.Equals(mapBankField.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                            {
                                strErrMsg = "Bank Field '" + "Record Type-W" + "' must be mapped to the correct Record Indicator Field in the Source File!";
                                break;
                            }
                        }
                    }
                }

                // Fields without a declared data type are skipped entirely.
                if (mapBankField.DataType == null)
                    continue;

                // NUMBER and CURRENCY leave the switch with break and go on to the decimal check
                // below it. DATETIME runs its own date check and then continues. Every other type
                // continues straight to the next field, with no value check.
                switch (mapBankField.DataType.ToUpper())
                {
                    case "NUMBER":
                    case "CURRENCY":
                        // Mapping one numeric bank field to several source fields needs the user's
                        // confirmation. Answering No ends verification with false at once.
                        if (mapBankField.MappedSourceFields.Count > 1)
                        {
                            if (MessageBox.Show(string.Format("BankField: '{0}' is mapped to more than one source fields. Do you want to continue?",
                                mapBankField.BankField),
                                "Confirm", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        break;
                    case "DATETIME":
                        foreach (MapSourceField mapSourceField in mapBankField.MappedSourceFields)
                        {
                            stringValue = string.Empty;
                            if (!(HelperModule.IsNothingOrEmptyString(mapSourceField.SourceFieldValue)))
                            {
                                // Single and double quotes are stripped before parsing. For
                                // example, "'12/05/2020'" is tested as 12/05/2020.
                                stringValue = mapSourceField.SourceFieldValue.Replace("\"", "").Replace("'", "");
                                // The date test uses the separator and date-order text selected in
                                // the combos, together with the model's IsZeroInDate setting. The
                                // values must therefore be chosen before verifying.
                                if (!(HelperModule.IsDateDataType(stringValue,
                                        cboDateSep.Text,
                                        cboDateType.Text,
                                     _dataModel.IsZeroInDate)))
                                {
                                    // The error is overwritten on every mismatch, so only the last
                                    // mismatch found is shown.
                                    strErrMsg = "Field type of '" + mapBankField.BankField + "' and '" + mapSourceField.SourceFieldName + "' do not match.";
                                }

                            }
                            if (cboDateSep.Text != "No Space")
                            {
                                if (cboDateSep.Text == "<Space>")
                                    stringValue = stringValue.Replace(" ", "");
                            }


                        }
                        // continue skips the decimal check below, so date fields are never tested
                        // as numbers.
                        continue;
                    default:
                        continue;
                }

                // Reached only for NUMBER and CURRENCY fields. Each non-blank source value, with
                // quotes removed, must parse as a decimal using the model's decimal and thousand
                // separators. For example, with '.' and ',' the value "1,234.50" passes.
                foreach (MapSourceField mapSourceField in mapBankField.MappedSourceFields)
                {
                    stringValue = string.Empty;
                    if (!(HelperModule.IsNothingOrEmptyString(mapSourceField.SourceFieldValue)))
                    {
                        stringValue = mapSourceField.SourceFieldValue.Replace("\"", "").Replace("'", "");
                        if (!(HelperModule.IsDecimalDataType(stringValue,
                                _dataModel.DecimalSeparator,
                                _dataModel.ThousandSeparator,
                                ref decimalValue)))
                        {
                            strErrMsg = "Field type of '" + mapBankField.BankField + "' and '" + mapSourceField.SourceFieldName + "' do not match.";

                        }
                    }
                }
            }
            // All collected mismatches come down to one message box, showing the last error
            // recorded.
            if (strErrMsg != string.Empty)
            {
                MessageBox.Show(strErrMsg, "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            return strErrMsg == string.Empty;
        }

        /// <summary>
        /// Rebuilds the choice lists used by the translator, lookup and calculated-field grids from
        /// the current detail record and the selected master template. Both tables are created once
        /// and cleared on every call, so repeated calls do not duplicate rows. The translator combo
        /// is rebound even when no detail or template is current, and then it offers an empty list.
        /// </summary>
        private void FillEditableTable()
        {
            if (this.dtEditableList == null)
            {
                this.dtEditableList = new DataTable();
                this.dtEditableList.Columns.Add("Field1", typeof(string));
            }
            this.dtEditableList.Rows.Clear();

            if (this.dtPaymentBankFields == null)
            {
                this.dtPaymentBankFields = new DataTable();
                this.dtPaymentBankFields.Columns.Add("BankField", typeof(string));
            }
            this.dtPaymentBankFields.Rows.Clear();


            // The lists are filled only when both the detail record and the output template are
            // current. Otherwise the tables stay empty.
            CommonTemplateTextDetail objCT = (CommonTemplateTextDetail)this.bindingSrcCommonTemplateTextDetailCollection.Current;
            MasterTemplateList objMT = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
            if (objCT != null && objMT != null)
            {
                // The editable-field choices depend only on the output format of the selected
                // template.
                foreach (string item in BaseFileFormat.GetEditableFields(objMT.OutputFormat))
                {
                    this.dtEditableList.Rows.Add(new object[] { item });
                }

                // Record-type formats offer a fixed slice of bank fields, copied into
                // dtPaymentBankFields. All other formats bind the combos straight to the current
                // detail's MapBankFields.
                if (objMT.OutputFormat == "iFTS-2 MultiLine" || objMT.OutputFormat == "Mr.Omakase India")
                {
                    int index = 0;

                    if (objMT.OutputFormat == "iFTS-2 MultiLine")
                    {
                        // With more than 14 bank fields, positions 1 to 13 are offered, which is
                        // 13 rows. With 14 or fewer, the list stays empty.
                        if (objCT.MapBankFields.Count > 14)
                        {
                            for (index = 1; index <= 13; index++)
                            {
                                this.dtPaymentBankFields.Rows.Add(new object[] { objCT.MapBankFields[index].BankField });
                            }
                        }
                    }
                    else if (objMT.OutputFormat == "Mr.Omakase India")
                    {
                        // With more than 34 bank fields, positions 13 up to 42 are copied, capped
                        // at the last index. For example, 40 fields give positions 13 to 39, which
                        // is 27 rows, and 50 fields give 13 to 42, which is 30 rows.
                        if (objCT.MapBankFields.Count > 34)
                        {
                            // This format offers bank fields at positions 13 through 42, as far as
                            // the list reaches.
                            for (index = 13; index <= 42 && index < objCT.MapBankFields.Count; index++)
                            {
                                this.dtPaymentBankFields.Rows.Add(new object[] { objCT.MapBankFields[index].BankField });
                            }
                        }
                    }

                    // The lookup and calculated-field combos share the same table, so both offer
                    // the same bank-field slice.
                    this.bindingSrcLookupBankField.DataSource = this.dtPaymentBankFields;
                    this.dgvLookupCellCmbBankField.DisplayMember = "BankField";
                    this.dgvLookupCellCmbBankField.ValueMember = "BankField";
                    this.dgvLookupCellCmbBankField.DataSource = this.bindingSrcLookupBankField;

                    this.bindingSrcCalculatedFieldsBankField.DataSource = this.dtPaymentBankFields;
                    this.dgvCalculatedFieldsCellCmbBankField.DisplayMember = "BankField";
                    this.dgvCalculatedFieldsCellCmbBankField.ValueMember = "BankField";
                    this.dgvCalculatedFieldsCellCmbBankField.DataSource = this.bindingSrcCalculatedFieldsBankField;
                }
                else
                {
                    // Binding through the collection's binding source with DataMember
                    // "MapBankFields" makes the combo follow the bank fields of whichever detail
                    // record is current.
                    this.bindingSrcLookupBankField.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
                    this.bindingSrcLookupBankField.DataMember = "MapBankFields";

                    this.dgvLookupCellCmbBankField.DisplayMember = "BankField";
                    this.dgvLookupCellCmbBankField.ValueMember = "BankField";
                    // DataPropertyName is set only in this branch. It stores the chosen BankField
                    // in each row's BankFieldName.
                    this.dgvLookupCellCmbBankField.DataPropertyName = "BankFieldName";
                    this.dgvLookupCellCmbBankField.DataSource = this.bindingSrcLookupBankField;

                    this.bindingSrcCalculatedFieldsBankField.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
                    this.bindingSrcCalculatedFieldsBankField.DataMember = "MapBankFields";

                    this.dgvCalculatedFieldsCellCmbBankField.DisplayMember = "BankField";
                    this.dgvCalculatedFieldsCellCmbBankField.ValueMember = "BankField";
                    this.dgvCalculatedFieldsCellCmbBankField.DataPropertyName = "BankFieldName";
                    this.dgvCalculatedFieldsCellCmbBankField.DataSource = this.bindingSrcCalculatedFieldsBankField;
                }
            }

            // The translator's editable-setting combo is always bound to the editable list, which
            // is empty if no template was current.
            this.bindingSrcEditableSettingsBankField.DataSource = this.dtEditableList;
            this.dgvTranslatorEditableSettingCellBankField.DisplayMember = "Field1";
            this.dgvTranslatorEditableSettingCellBankField.ValueMember = "Field1";
            this.dgvTranslatorEditableSettingCellBankField.DataSource = this.bindingSrcEditableSettingsBankField;
        }

        /// <summary>
        /// Leaving the output-template combo refreshes both format-dependent group boxes, so they
        /// match the newly chosen format.
        /// </summary>
        private void cboOutputTemplate_LostFocus(object sender, EventArgs e)
        {
            EnableDisableRecordIndicator();
            EnableDisableAdviceRecordSetting();
        }

        /// <summary>
        /// Sets three states. Record-type formats enable the indicator group and lock both check
        /// boxes. Single-line formats allow only a header field. All other formats allow both
        /// header and fixed width. The record-type test comes first, so it wins if a format matches
        /// both.
        /// </summary>
        private void EnableDisableRecordIndicator()
        {
            if (IsFileFormatUsingRecordTypes())
            {
                RecordTypeIndicatorGroupBox.Enabled = true;
                chkHeaderAsField.Enabled = false;
                chkFixedWidth.Enabled = false;
            }
            else if (isIFTS2SingleLine())
            {
                RecordTypeIndicatorGroupBox.Enabled = false;
                chkHeaderAsField.Enabled = true;
                chkFixedWidth.Enabled = false;
            }
            else
            {
                RecordTypeIndicatorGroupBox.Enabled = false;
                chkHeaderAsField.Enabled = true;
                chkFixedWidth.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the advice settings only for the eight listed output formats. With no template
        /// selected, the group box keeps its current state.
        /// </summary>
        private void EnableDisableAdviceRecordSetting()
        {
            if (bindingSrcOutputTemplate.Current == null) return;

            MasterTemplateList objMT = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
            switch (objMT.OutputFormat)
            {
                case "iRTMSCI":
                case "iRTMSGC":
                case "iRTMSGD":
                case "iRTMSRM":
                case "OiRTMSCI":
                case "OiRTMSGC":
                case "OiRTMSGD":
                case "OiRTMSRM":
                    gbxDetailAdviceSettings.Enabled = true;
                    break;
                default:
                    gbxDetailAdviceSettings.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Returns false when no output template is selected. Otherwise the single-line test is
        /// left to HelperModule, based on the template's OutputFormat.
        /// </summary>
        private bool isIFTS2SingleLine()
        {
            bool hasFoundIFTS2SingleLine = false;
            if (bindingSrcOutputTemplate.Current == null) return false;

            MasterTemplateList objMT = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
            if (HelperModule.IsIFTS2SingleLine(objMT.OutputFormat))
            {
                hasFoundIFTS2SingleLine = true;
            }
            return hasFoundIFTS2SingleLine;
        }
        /// <summary>
        /// Returns false when no output template is selected. Otherwise HelperModule decides from
        /// OutputFormat whether the format uses record types.
        /// </summary>
        private bool IsFileFormatUsingRecordTypes()
        {
            bool hasFoundFormatUsingRecordTypes = false;
            if (bindingSrcOutputTemplate.Current == null) return false;

            MasterTemplateList objMT = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
            if (HelperModule.IsFileFormatUsingRecordTypes(objMT.OutputFormat))
            {
                hasFoundFormatUsingRecordTypes = true;
            }
            return hasFoundFormatUsingRecordTypes;
        }

        /// <summary>
        /// Returns the index in MapBankFields of the marker field that starts the given record
        /// section, or -1. The result is -1 for a W section in a format without one, for an unknown
        /// format or record type, and for a marker that IndexOf cannot find.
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

        private bool VerifyCrossMapping(string sourceField, MapBankField currentMapBankField)
        {
            int mapBankPrecedingIsP = 0;
            int mapBankCount = _dataModel.MapBankFields.Count;
            int mapBankPrecedingIsW = 0;
            int mapBankPrecedingIsI = 0;
            int mapBankIndex = 0;
            // A template must be selected before this runs, because its OutputFormat picks the
            // section markers.
            MasterTemplateList objMT = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
            string recordType = objMT.OutputFormat;


            // Example: with markers P=0, W=14 and I=30, a bank field at index 20 rejects
            // "P-Field3" because 20 ≥ 14, but accepts "W-Field3" because 14 ≤ 20 < 30.
            mapBankIndex = _dataModel.MapBankFields.IndexOf(currentMapBankField);
            mapBankPrecedingIsP = GetRecordTypeStartIndex(recordType, "P");
            mapBankPrecedingIsW = GetRecordTypeStartIndex(recordType, "W");
            mapBankPrecedingIsI = GetRecordTypeStartIndex(recordType, "I");


            // Verify for P, W and I
            if (sourceField.StartsWith("P-Field"))
            {
                if (mapBankPrecedingIsW == -1)
                {
                    if (mapBankIndex < mapBankPrecedingIsP || mapBankIndex >= mapBankPrecedingIsI)
                        return false;
                }
                else
                {                    
                    if (mapBankIndex < mapBankPrecedingIsP || mapBankIndex >= mapBankPrecedingIsW)
                        return false;
                }
            }
            else if (sourceField.StartsWith("W-Field"))
            {
                //Mr.Omakase-India Does not Have a W-Field
                if (mapBankPrecedingIsW != -1)
                {
                    // When the format has no W section, W-Fields are not restricted and the method
                    // returns true.
                    if (mapBankIndex < mapBankPrecedingIsW || mapBankIndex >= mapBankPrecedingIsI)
                        return false;
                }

            }
            else if (sourceField.StartsWith("I-Field"))
            {
                if (mapBankIndex < mapBankPrecedingIsI)
                    return false;
            }

            return true;
        }
        #endregion

        #region Datagridview events
        /// <summary>
        /// Cancels every data error in the editable grid without showing any message to the user.
        /// </summary>
        private void dgvEditable_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Leaving any filter cell revalidates every filter, not just the edited row. The first
        /// filter that throws stops the loop, and its message is shown.
        /// </summary>
        private void dgvFilterSettings_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                foreach (RowFilter rowFilter in _dataModel.Filters)
                {
                    rowFilter.Validate();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaving any string-manipulation cell revalidates every manipulation in the model. The
        /// first exception ends the loop, and its message is shown.
        /// </summary>
        private void dgvStringManipulation_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                foreach (StringManipulation stringManipulation in _dataModel.StringManipulations)
                {
                    stringManipulation.Validate();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
