/*
 * Validates the Excel common template detail editor before worksheet data is retrieved and before
 * mappings are generated, and handles the close/cancel confirmation. Each validator reads the
 * shared _dataModel, and some also read the selected bsOutputTemplate row or the cboDateSep and
 * cboDateType selections. Most validators gather every failed rule into one text block and show it
 * once, through ZALVALIXExceptionManager.LogAndShowError or a MessageBox, then return a bool so
 * the caller can stop. The record-type checks work against the ordered MapBankFields list and the
 * TranslatorSettings. A small helper repeatedly decodes HTML entities until the text no longer
 * changes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase
    {
        #region " Validating Method "

        /// <summary>
        /// Returns true only when no rule fails. Failures are appended to sErrors instead of ending
        /// the check early, so the user sees every problem in one LogAndShowError call. A null
        /// _dataModel skips all checks and falls through to the final return false.
        /// </summary>
        private bool ValidateBeforeRetrieveWorksheetData()
        {
            bool flag = true;
            var sErrors = string.Empty;

            try
            {
                #region " Validate Worksheet Data "

                if (_dataModel != null)
                {
                    // E00000050 is a format message that takes the field label as its argument.
                    // Every required-field check below uses the same pattern with a different
                    // label.
                    if (HelperModule.IsNothingOrEmptyString(_dataModel.OutputTemplate))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Master Template Name") + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.SampleSourceFile))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Sample Source File") + Environment.NewLine;
                    }

                    // File.Exists returns false for a null or empty path, so an empty
                    // SampleSourceFile produces both the required-field message and this not-found
                    // message.
                    if (!File.Exists(_dataModel.SampleSourceFile))
                    {
                        sErrors += string.Format(MsgReader.GetString("E02010020"), _dataModel.SampleSourceFile) + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.WorksheetName))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Worksheet Name") + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.StartColumn))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Start Column") + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.EndColumn))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "End Column") + Environment.NewLine;
                    }

                    // The order check runs only when both columns are filled, so a missing column
                    // reports just its required-field message and GetColumnIndex never sees empty
                    // text.
                    if (!(HelperModule.IsNothingOrEmptyString(_dataModel.StartColumn)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.EndColumn)))
                    {
                        // The columns are compared by the indexes GetColumnIndex returns. For
                        // example, indexes 5 and 3 add E02010010, while equal indexes pass.
                        if (ExcelHelperModule.GetColumnIndex(_dataModel.StartColumn) > ExcelHelperModule.GetColumnIndex(_dataModel.EndColumn))
                        {
                            sErrors += MsgReader.GetString("E02010010") + Environment.NewLine;
                        }
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.SampleRowNo))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Sample Row") + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.HeaderAtRow))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Header at Row") + Environment.NewLine;
                    }

                    if (HelperModule.IsNothingOrEmptyString(_dataModel.TransactionStartingRow))
                    {
                        sErrors += string.Format(MsgReader.GetString("E00000050"), "Transaction Start Row") + Environment.NewLine;
                    }

                    // This check applies only when IsFileFormatUsingRecordTypes is false. In that
                    // case the sample row may not come before the first transaction row.
                    if (!IsFileFormatUsingRecordTypes())
                    {
                        if (!(HelperModule.IsNothingOrEmptyString(_dataModel.SampleRowNo)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.TransactionStartingRow)))
                        {
                            // Convert.ToInt32 throws FormatException for non-numeric text such as
                            // "4a", and the catch below reports it. Example: SampleRowNo 4 and
                            // TransactionStartingRow 5 gives 4 < 5, so E02000040 is added; 5 and 5
                            // pass.
                            if (Convert.ToInt32(_dataModel.SampleRowNo.Trim()) < Convert.ToInt32(_dataModel.TransactionStartingRow.Trim()))
                            {
                                sErrors += string.Format(MsgReader.GetString("E02000040")) + Environment.NewLine;
                            }
                        }
                    }

                    if (!(HelperModule.IsNothingOrEmptyString(_dataModel.HeaderAtRow)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.TransactionStartingRow)))
                    {
                        // The header must sit strictly above the first transaction row.
                        // HeaderAtRow 3 with TransactionStartingRow 3 fails because 3 >= 3; 2 and
                        // 3 pass.
                        if (Convert.ToInt32(_dataModel.HeaderAtRow.Trim()) >= Convert.ToInt32(_dataModel.TransactionStartingRow.Trim()))
                        {
                            sErrors += string.Format(MsgReader.GetString("E02000160")) + Environment.NewLine;
                        }
                    }

                    // Reads the template currently selected in bsOutputTemplate. A null Current
                    // makes the OutputFormat access throw, and that exception lands in the catch
                    // below.
                    MasterTemplateList row = (MasterTemplateList)bsOutputTemplate.Current;
                    if (row.OutputFormat.Trim() == "iFTS-2")
                    {
                    }

                    // The method returns from inside the try in both branches, so the final return
                    // false is reached only after an exception or when _dataModel is null.
                    if (sErrors == string.Empty)
                    {
                        flag = true;
                        return flag;
                    }
                    else
                    {
                        ZALVALIXExceptionManager.LogAndShowError("Error on retrieving Worksheet Data : ", sErrors);
                        flag = false;
                        return flag;
                    }


                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including a row-number parse failure or a bad cast of the binding
                // source item, is shown in a plain MessageBox rather than LogAndShowError. The
                // method then returns false.
                MessageBox.Show("Error retrieving Worksheet Data : " + ex.Message.ToString(), "ValidateBeforeRetrieveWorksheetData", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// Returns false only when CommonTemplateName is non-empty and contains one of the listed
        /// punctuation characters. An empty or null name passes here, so any required-name rule has
        /// to be enforced by the caller.
        /// </summary>
        private bool ValidateCommonTemplateName()
        {
            // Builds a local ResourceManager over "SYRETEC.Properties.Resources" in the assembly
            // that holds ZALVALIXExceptionManager. This local hides the MsgReader the other
            // methods use, so E01000010 is read from this resource set.
            System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

            try
            {
                #region " Validate Common Template Name "

                string value = _dataModel.CommonTemplateName;
                if (!(HelperModule.IsNothingOrEmptyString(value)))
                {
                    // IndexOfAny returns the position of the first listed character, or -1 if none
                    // occurs. "Pay.Roll" gives 3 and is rejected. "Pay Roll" gives -1 and passes,
                    // because a space is not in the list.
                    var index = value.IndexOfAny(new char[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '"' });
                    if (!HelperModule.IsNothingOrEmptyString(value) && !(index == -1))
                    {
                        ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E01000010"), "Common Template Name"));
                        return false;
                    }
                    else return true;
                }
                else return true;


                #endregion
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Checks the record-type column and indicator settings on _dataModel. Messages collect in
        /// a StringBuilder and are shown together, and the method returns true only if none were
        /// added.
        /// </summary>
        private bool ValidateRecordTypes()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                #region " General Template "

                // The P record type is mandatory: both its column and its indicator must be
                // filled.
                if (HelperModule.IsNothingOrEmptyString(_dataModel.PColumn))
                {
                    sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "P Column"));
                }

                if (HelperModule.IsNothingOrEmptyString(_dataModel.PIndicator))
                {
                    sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "P Indicator"));
                }

                // The W column and indicator are optional but must come as a pair. If only one is
                // set, the message names the missing one; for example, WColumn "D" with an empty
                // WIndicator reports "W Indicator". If both are empty, nothing is reported.
                if (!(HelperModule.IsNothingOrEmptyString(_dataModel.WColumn)))
                {
                    if (HelperModule.IsNothingOrEmptyString(_dataModel.WIndicator))
                    {
                        sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "W Indicator"));
                    }
                }
                else
                {
                    if (!(HelperModule.IsNothingOrEmptyString(_dataModel.WIndicator)))
                    {
                        sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "W Column"));
                    }
                }

                if (!(HelperModule.IsNothingOrEmptyString(_dataModel.IColumn)))
                {
                    if (HelperModule.IsNothingOrEmptyString(_dataModel.IIndicator))
                    {
                        sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "I Indicator"));
                    }
                }
                else
                {
                    if (!(HelperModule.IsNothingOrEmptyString(_dataModel.IIndicator)))
                    {
                        sb.AppendLine(String.Format(MsgReader.GetString("E00000050"), "I Column"));
                    }
                }

                #endregion

                // AppendLine writes a newline after each message, so the builder is empty only
                // when no rule failed.
                if (sb.ToString() == string.Empty)
                {
                    return true;
                }
                else
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error on retrieving worksheet data : ", sb.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a NullReferenceException when _dataModel is null, is
                // reported through the same LogAndShowError call and counts as a failure.
                ZALVALIXExceptionManager.LogAndShowError("Error on retrieving worksheet data : ", ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Enforces that reference fields are filled in order (2 needs 1; 3 needs 1 and 2) and that
        /// filled fields do not repeat. All failures are shown in one LogAndShowError call.
        /// </summary>
        private bool ValidateReferenceFields()
        {
            bool flag = true;
            string sErrors = string.Empty;

            try
            {
                if (_dataModel != null)
                {
                    // These checks run only when ReferenceField2 is set; a lone ReferenceField1 is
                    // always accepted.
                    if (!HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField2))
                    {
                        if (HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField1))
                        {
                            sErrors += MsgReader.GetString("E02000170") + Environment.NewLine;
                        }

                        if (!(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField1)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField2)))
                        {
                            // Both sides are trimmed and compared case-sensitively. "ABC " and
                            // "ABC" add E02000180, while "abc" and "ABC" pass.
                            if (_dataModel.ReferenceField1.Trim() == _dataModel.ReferenceField2.Trim())
                            {
                                sErrors += MsgReader.GetString("E02000180") + Environment.NewLine;
                            }
                        }
                    }

                    // When ReferenceField3 is set, each missing earlier field adds its own
                    // message, and ReferenceField3 is then compared against each earlier field
                    // that is present.
                    if (!HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField3))
                    {
                        if (HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField1))
                        {
                            sErrors += MsgReader.GetString("E02000170") + Environment.NewLine;
                        }

                        if (HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField2))
                        {
                            sErrors += MsgReader.GetString("E02000200") + Environment.NewLine;
                        }

                        if (!(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField1)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField3)))
                        {
                            if (_dataModel.ReferenceField1.Trim() == _dataModel.ReferenceField3.Trim())
                            {
                                sErrors += MsgReader.GetString("E02000210") + Environment.NewLine;
                            }
                        }

                        if (!(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField2)) && !(HelperModule.IsNothingOrEmptyString(_dataModel.ReferenceField3)))
                        {
                            if (_dataModel.ReferenceField2.Trim() == _dataModel.ReferenceField3.Trim())
                            {
                                sErrors += MsgReader.GetString("E02000220") + Environment.NewLine;
                            }
                        }
                    }
                }

                // A null _dataModel leaves sErrors empty, so this branch returns true.
                if (sErrors == string.Empty)
                {
                    flag = true;
                    return flag;
                }
                else
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error on Reference Field Setting : ", sErrors);
                    flag = false;
                    return flag;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving Common Template : " + ex.Message.ToString(), "ValidateReferenceFields", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Checks one mapped source value against one bank field's declared type. On a mismatch it
        /// shows a MessageBox naming both fields and returns false; otherwise it returns true.
        /// </summary>
        private bool ValidateTypeOfMappedFields(MapBankField _objMapBankField, MapSourceField objCusValue)
        {

            var sCheckCusVal = string.Empty;
            string sErrors = string.Empty;
            decimal numVal = 0;
            DateTime dteTmp = DateTime.Today;

            // A bank field with no DataType has nothing to check against and is accepted.
            if (_objMapBankField.DataType == null)
                return true;



            // ToUpper makes the type match case-insensitive, so "Number" also matches. Types other
            // than NUMBER, CURRENCY and DATETIME fall to default and pass unchecked, as does a
            // null SourceFieldValue.
            switch (_objMapBankField.DataType.ToUpper())
            {
                case "NUMBER":
                case "CURRENCY":
                    if (objCusValue.SourceFieldValue != null)
                    {
                        // Double and single quotes are removed before parsing, so "\"1,234.50\""
                        // becomes 1,234.50. That text is then tested with the model's own decimal
                        // and thousand separators; numVal receives the parsed result but is not
                        // read afterwards.
                        sCheckCusVal = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");
                        if (!HelperModule.IsDecimalDataType(sCheckCusVal, _dataModel.DecimalSeparator, _dataModel.ThousandSeparator, ref numVal))
                        {
                            sErrors = "Field type '" + _objMapBankField.BankField + "' and '" + objCusValue.SourceFieldName + "' do not match.";
                        }
                    }
                    break;
                case "DATETIME":
                    if (objCusValue.SourceFieldValue != null)
                    {
                        sCheckCusVal = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");

                        // Only the "<Space>" selection removes spaces from the value before the
                        // date test. "No Space" and any other selection leave the value unchanged.
                        if (cboDateSep.Text != "No Space")
                        {
                            if (cboDateSep.Text == "<Space>")
                                sCheckCusVal = sCheckCusVal.Replace(" ", "");
                        }

                        // The date test uses the current combo box text for separator and date
                        // type plus the model's IsZerosInDate flag, so the result depends on what
                        // the user has selected at call time.
                        if (!(HelperModule.IsDateDataType(sCheckCusVal, cboDateSep.Text, cboDateType.Text, _dataModel.IsZerosInDate)))
                        {
                            sErrors = "Field type '" + _objMapBankField.BankField + "' and '" + objCusValue.SourceFieldName + "' do not match.";
                        }
                    }
                    break;
                default:
                    break;
            }

            // Unlike the other validators, this message text is built in code rather than read
            // from MsgReader.
            if (!string.IsNullOrEmpty(sErrors))
            {
                MessageBox.Show(sErrors, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return string.IsNullOrEmpty(sErrors);
        }


        /// <summary>
        /// For the two multi-record formats, checks that each record-type bank field either maps
        /// literally to its letter or has a translator setting producing that letter. It stops and
        /// returns false at the first field that fails.
        /// </summary>
        private bool VerifyRecordTypeIndicators()
        {
            bool verified_ = false;

            // The switch matches the format text exactly and case-sensitively. Any other format,
            // including an empty one, returns true from default.
            switch (getOutputFileFormat())
            {
                case "iFTS-2 MultiLine":

                    #region ===== iFTS-2 MultiLine Template ======
                    foreach (MapBankField mapbankfield in _dataModel.MapBankFields)
                    {
                        // verified_ is reset before each of the three checks so a success on one
                        // record type never counts for another.
                        verified_ = false;
                        if (mapbankfield.BankField.Equals("Record Type-P", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // An empty MappedValues passes. A value of "P" in any case passes
                            // directly. Any other value needs a TranslatorSetting for "Record
                            // Type-P" whose BankValue is "P".
                            if (!HelperModule.IsNothingOrEmptyString(mapbankfield.MappedValues))
                            {
                                if (!"P".Equals(mapbankfield.MappedValues, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The search stops at the first translator entry for this bank
                                    // field whose BankValue is the right letter; entries for other
                                    // bank fields are ignored.
                                    foreach (TranslatorSetting translatorsetting in _dataModel.TranslatorSettings)
                                    {
                                        if (translatorsetting.BankFieldName.Equals("Record Type-P", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("P".Equals(translatorsetting.BankValue, System.StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                verified_ = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!verified_)
                                    {
                                        // The first failing field ends the whole method, so fields
                                        // later in MapBankFields are not examined and only one
                                        // message appears.
                                        MessageBox.Show("Bank Field 'Record Type-P' is not 'P'. Please translate the 'Record Type-P'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        verified_ = false;
                        if (mapbankfield.BankField.Equals("Record Type-W", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(mapbankfield.MappedValues))
                            {
                                if (!"W".Equals(mapbankfield.MappedValues, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foreach (TranslatorSetting translatorsetting in _dataModel.TranslatorSettings)
                                    {
                                        if (translatorsetting.BankFieldName.Equals("Record Type-W", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("W".Equals(translatorsetting.BankValue, System.StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                verified_ = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!verified_)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-W' is not 'W'. Please translate the 'Record Type-W'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        verified_ = false;
                        if (mapbankfield.BankField.Equals("Record Type-I", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(mapbankfield.MappedValues))
                            {
                                if (!"I".Equals(mapbankfield.MappedValues, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foreach (TranslatorSetting translatorsetting in _dataModel.TranslatorSettings)
                                    {
                                        if (translatorsetting.BankFieldName.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if ("I".Equals(translatorsetting.BankValue, System.StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                verified_ = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!verified_)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-I' is not 'I'. Please translate the 'Record Type-I'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    break;

                #endregion

                // This format checks "File Type-P" and "Record Type-I" with the same
                // literal-or-translated rule; it has no W record type.
                case "Mr.Omakase India":
                    #region ===== MrOmakase India =====
                    foreach (MapBankField mapbankfield in _dataModel.MapBankFields)
                    {
                        if (mapbankfield.BankField.Equals("File Type-P", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(mapbankfield.MappedValues))
                            {
                                if (!String.Equals("P", mapbankfield.MappedValues, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foreach (TranslatorSetting translatorsetting in _dataModel.TranslatorSettings)
                                    {
                                        if (translatorsetting.BankFieldName.Equals("File Type-P", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if (String.Equals("P", translatorsetting.BankValue, System.StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                verified_ = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!verified_)
                                    {
                                        MessageBox.Show("Bank Field 'File Type-P' is not 'P'. Please translate the 'File Type-P'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        verified_ = false;
                        if (mapbankfield.BankField.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(mapbankfield.MappedValues))
                            {
                                if (!String.Equals("I", mapbankfield.MappedValues, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foreach (TranslatorSetting translatorsetting in _dataModel.TranslatorSettings)
                                    {
                                        if (translatorsetting.BankFieldName.Equals("Record Type-I", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if (String.Equals("I", translatorsetting.BankValue, System.StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                verified_ = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!verified_)
                                    {
                                        MessageBox.Show("Bank Field 'Record Type-I' is not 'I'. Please translate the 'Record Type-I'.", "Generate Common Template Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    break;
                #endregion

                default:
                    return true;
            }

            return true;
        }

        private bool VerifyCrossMapping(string sourceField, MapBankField currentMapBankField)
        {
            int recordTypeP_Index = 0;
            int recordTypeInstance_Index = _dataModel.MapBankFields.Count;
            int recordTypeW_Index = 0;
            int recordTypeMultipleHeaders_Index = 0;
            int recordTypeConsolidated_Index = 0;
            MasterTemplateList selectedRow = (MasterTemplateList)bsOutputTemplate.Current;
            string stemp = selectedRow.OutputFormat;
            // IndexOf returns -1 when currentMapBankField is not in MapBankFields. That position
            // is below every non-negative section start.
            int currentIndex = _dataModel.MapBankFields.IndexOf(currentMapBankField);

            // Section starts come from GetRecordTypeStartIndex for the selected OutputFormat. Each
            // section is treated as half-open: it runs from its start up to, but not including,
            // the next section's start.
            recordTypeP_Index = GetRecordTypeStartIndex(stemp, "P");
            recordTypeW_Index = GetRecordTypeStartIndex(stemp, "W");
            recordTypeMultipleHeaders_Index = GetRecordTypeStartIndex(stemp, "I");
            recordTypeConsolidated_Index = GetRecordTypeStartIndex(stemp, "Consolidate Field");

            // The bank field at the Consolidate Field position accepts a source field of any
            // record type.
            if (currentIndex == recordTypeConsolidated_Index)
                return true;

            if (sourceField.StartsWith("P-Field"))
            {
                if (recordTypeW_Index == -1)
                {
                    if ((currentIndex < recordTypeP_Index) || !(currentIndex < recordTypeMultipleHeaders_Index))
                    {
                        return false;
                    }
                }
                else
                {
                    if ((currentIndex < recordTypeP_Index) || !(currentIndex < recordTypeW_Index))
                    {
                        return false;
                    }
                }

            }
            else if (sourceField.StartsWith("W-Field"))
            {
                // With a W start of -1, W-prefixed source fields are accepted at any position.
                if (recordTypeW_Index != -1)
                {
                    if ((currentIndex < recordTypeW_Index) || !(currentIndex < recordTypeMultipleHeaders_Index))
                    {
                        return false;
                    }
                }
            }
            else if (sourceField.StartsWith("I-Field"))
            {
                if ((currentIndex < recordTypeMultipleHeaders_Index))
                {
                    return false;
                }
            }

            // Source names without one of the three prefixes are accepted anywhere.
            return true;
        }

        /// <summary>
        /// Runs two passes per bank field. First, for the multi-record formats, it checks that the
        /// record-type fields are mapped to the configured indicators. Then it checks each mapped
        /// source value against the field's data type. A single message is shown at the end, and
        /// the method returns true only if no error text remains.
        /// </summary>
        private bool VerifyMapping()
        {
            var sCheckCusVal = string.Empty;
            string sErrors = string.Empty;
            decimal numVal = 0;
            DateTime dteTmp = DateTime.Today;

            var P_Indicator = "";
            var W_Indicator = "";
            var I_Indicator = "";

            var selectedFormat = getOutputFileFormat();
            CommonTemplateExcelDetail dialog = _dataModel;
            // Null or empty indicators become "", so the Equals calls below always have a non-null
            // instance.
            P_Indicator = String.IsNullOrEmpty(dialog.PIndicator) ? "" : dialog.PIndicator;
            W_Indicator = String.IsNullOrEmpty(dialog.WIndicator) ? "" : dialog.WIndicator;
            I_Indicator = String.IsNullOrEmpty(dialog.IIndicator) ? "" : dialog.IIndicator;

            foreach (var item in  _dataModel.MapBankFields)
            {

                // The record-type indicator comparison applies only to these two formats; W is
                // checked only for iFTS-2 MultiLine. BankField is compared with == here, so the
                // names must match case exactly.
                if (selectedFormat == "iFTS-2 MultiLine" || selectedFormat == "Mr.Omakase India")
                {
                    if (item.BankField == "Record Type-P")
                    {
                        // The comparison ignores case, so PIndicator "P" with MappedValues "p"
                        // passes. Equals against a null MappedValues returns false, so a missing
                        // mapping fails even when the indicator is empty.
                        if (!P_Indicator.Equals(item.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                        {
                            sErrors = "Bank Field 'Record Type-P' must be Mapped to Correct Record Indicator Field in the Source File!";
                            // This break leaves the foreach, not a switch, so every later bank
                            // field, including its type check, is skipped.
                            break;
                        }
                    }
                    if (item.BankField == "Record Type-I")
                    {
                        if (!I_Indicator.Equals(item.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                        {
                            sErrors = "Bank Field 'Record Type-I' must be Mapped to Correct Record Indicator Field in the Source File!";
                            break;
                        }
                    }
                    if (selectedFormat == "iFTS-2 MultiLine")
                    {
                        if (item.BankField == "Record Type-W")
                        {
                            if (!W_Indicator.Equals(item.MappedValues, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sErrors = "Bank Field 'Record Type-W' must be Mapped to Correct Record Indicator Field in the Source File!";
                                break;
                            }
                        }
                    }
                }

                // Fields without a DataType skip the type check but have already gone through the
                // record-type check above.
                if (item.DataType == null)
                    continue;

                switch (item.DataType.ToUpper())
                {
                    case "NUMBER":
                    case "CURRENCY":

                        // When a numeric field has several source fields, the user must confirm.
                        // Answering No returns false immediately, with no error box.
                        if (item.MappedSourceFields.Count > 1)
                        {
                            if (MessageBox.Show("BankField: '" + item.BankField + "' is mapped to more than one source fields. Do you want to continue?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.No)
                                return false;
                        }

                        // Every non-empty source value is tested and the loop continues past
                        // failures. Because sErrors is overwritten rather than appended, only the
                        // last mismatch found is shown.
                        foreach (var objCusValue in item.MappedSourceFields)
                        {
                            sCheckCusVal = string.Empty;
                            if (!string.IsNullOrEmpty(objCusValue.SourceFieldValue))
                            {
                                sCheckCusVal = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");
                                if (!HelperModule.IsDecimalDataType(sCheckCusVal, _dataModel.DecimalSeparator, _dataModel.ThousandSeparator, ref numVal))
                                {
                                    sErrors = string.Format(MsgReader.GetString("E02010030"), item.BankField, objCusValue.SourceFieldName); 
                                }
                            }
                        }
                        break;

                    case "DATETIME":
                        foreach (var objCusValue in item.MappedSourceFields)
                        {
                            sCheckCusVal = string.Empty;
                            if (!string.IsNullOrEmpty(objCusValue.SourceFieldValue))
                            {
                                sCheckCusVal = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");
                                // Dates are tested against the current cboDateSep and cboDateType
                                // text and the model's IsZerosInDate, after quotes are stripped.
                                if (!HelperModule.IsDateDataType(sCheckCusVal, cboDateSep.Text, cboDateType.Text, _dataModel.IsZerosInDate))
                                {
                                    sErrors = string.Format(MsgReader.GetString("E02010030"), item.BankField, objCusValue.SourceFieldName); 
                                }
                            }

                            if (cboDateSep.Text != "No Space")
                            {
                                if (cboDateSep.Text == "<Space>")
                                    sCheckCusVal = sCheckCusVal.Replace(" ", "");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // One MessageBox is shown at most, carrying either the indicator message or the last
            // type mismatch.
            if (!string.IsNullOrEmpty(sErrors))
            {
                MessageBox.Show(sErrors, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return string.IsNullOrEmpty(sErrors);
        }

        #endregion

        #region " Form Event "

        /// <summary>
        /// Handles leaving the detail view. It returns true when there is no model, when the user
        /// picks Cancel, or when the data cannot be saved; it returns false after a Yes or No
        /// choice has been handled or when nothing is dirty. ContainerForm.ShowView is called on
        /// every path that moves away from the editor.
        /// </summary>
        internal bool ConfirmBeforeCloseAndCancel()
        {
            // With no model there is nothing to save: the view switches and the method returns
            // true.
            if (_dataModel == null)
            {
                ContainerForm.ShowView();
                return true;
            }
            else
            {
                if (_dataModel.IsDirty)
                {
                    // The E10000033 prompt appears only for a dirty model and offers Yes, No and
                    // Cancel.
                    DialogResult dRes = System.Windows.Forms.MessageBox.Show(MsgReader.GetString("E10000033"),
                                                                   "Generate Common Transaction Template",
                                                                   System.Windows.Forms.MessageBoxButtons.YesNoCancel);

                    switch (dRes)
                    {
                        case DialogResult.Yes:
                            // New records, and existing records still marked as draft, are saved
                            // through the draft path.
                            if (_isNew)
                            {
                                // If the record cannot be saved as a draft, the method returns
                                // true without switching view or saving.
                                if (!IsSavableAsDraft()) return true;
                                // The button handler is called directly with null sender and event
                                // args, then the view is switched.
                                btnSaveAsDraft_Click(null, null);
                                ContainerForm.ShowView();
                            }
                            else
                            {
                                if (_dataModel.IsDraft)
                                {
                                    if (!IsSavableAsDraft()) return true;
                                    btnSaveAsDraft_Click(null, null);
                                    ContainerForm.ShowView();
                                }
                                else
                                {
                                    // An existing non-draft record goes through the full save,
                                    // gated by IsDataSavable.
                                    if (!IsDataSavable())
                                        return true;
                                    else
                                    {
                                        btnSave_Click(null, null);
                                        // The view switches only if _dataModel.IsSavable is still
                                        // true after btnSave_Click. Either way the method falls
                                        // through to return false.
                                        if (_dataModel.IsSavable)
                                        {
                                            ContainerForm.ShowView();
                                        }
                                    }
                                }
                            }
                            break;
                        // No discards the changes and leaves the view without saving.
                        case DialogResult.No:
                            ContainerForm.ShowView();
                            break;
                        case DialogResult.Cancel:
                            return true;
                    }
                }
                else
                {
                    ContainerForm.ShowView();
                }
                return false;
            }
        }

        /// <summary>
        /// Decodes HTML entities repeatedly until a pass changes nothing, which unwraps text that
        /// was encoded several times.
        /// </summary>
        private string DecodeHtmlEntities(string input)
        {
            string decoded = input;
            // Each pass removes one level of encoding: "&amp;amp;lt;" becomes "&amp;lt;", then
            // "&lt;", then "<", and the next pass leaves "<" unchanged, which ends the loop.
            while (true)
            {
                string newDecoded = System.Net.WebUtility.HtmlDecode(decoded);
                if (newDecoded == decoded)
                {
                    break;
                }

                decoded = newDecoded;
            }

            return decoded;
        }

      
        #endregion
    }
}
