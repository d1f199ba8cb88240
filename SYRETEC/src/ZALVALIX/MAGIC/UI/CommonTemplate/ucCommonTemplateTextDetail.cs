/*
 * Validates and saves the common text template edited in this control, and reorders its filter and
 * translation rows. A final save goes through CanSaveCleanData, which validates the shared
 * _dataModel, gathers all error text through ShowValidationError, prepares and applies the edit,
 * then verifies mapping and record-type indicators. Both save handlers add a duplicate-name check
 * against the final and draft folders before calling SaveToFile2. A final save writes into
 * CommonTemplateTextFolder and a draft save into CommonTemplateTextDraftFolder; when the template
 * changes state, each passes the file in the other folder as the old path. The row up and down
 * handlers swap neighbouring entries in the model's collections with list-change notifications
 * paused, then refresh the shared binding source.
 */
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ZALVALIX.MAGIC.CommonTemplate;
    using System.IO;
    using SYRETEC.ZALVALIX.MAGIC.Common;
    using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
    using Microsoft.Extensions.Logging;

    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        #region PrivateMethod

        /// <summary>
        /// Builds one error report for the whole template from the IDataErrorInfo.Error text of
        /// _dataModel and of every row in its seven row collections, plus extra value and duplicate
        /// checks on filters. The first non-blank error line found anywhere goes into sbError and
        /// every later line into sbSubError. The shown message therefore leads with one headline
        /// error followed by the rest. Returns true only when nothing was collected; otherwise the
        /// combined text is shown and false is returned.
        /// </summary>
        private bool ShowValidationError()
        {
            IDataErrorInfo obj;
            string strError;

            StringBuilder sbError = new StringBuilder();
            StringBuilder sbSubError = new StringBuilder();

            // The model's own Error is read first, so its first non-blank line becomes the
            // headline ahead of any row error; model lines carry no position prefix.
            obj = _dataModel;
            strError = obj.Error;

            if (!HelperModule.IsNothingOrEmptyString(strError))
            {
                // Error text may hold several messages joined by Environment.NewLine;
                // StringSplitOptions.None keeps empty pieces, so the Trim checks below drop blank
                // or whitespace-only entries.
                string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string strErr in lstError)
                {
                    // sbError stays empty until the first non-blank line is written, so only that
                    // first line lands in sbError and all following lines go to sbSubError.
                    if (sbError.Length > 0)
                    {
                        if (strErr.Trim().Length > 0)
                        {
                            sbSubError.AppendLine($"{strErr}");
                        }
                    }
                    else
                    {
                        if (strErr.Trim().Length > 0)
                        {
                            sbError.AppendLine($"{strErr}");
                        }
                    }
                }
            }

            // Each filter's messages are prefixed with "Filter Setting (Position: n)" using the
            // row's Sequence, so the user can find the row in the grid.
            foreach (RowFilter row in _dataModel.Filters)
            {
                obj = row;
                strError = obj.Error;

                // When sbError already holds the headline, all of this row's lines go straight to
                // sbSubError; otherwise the same first-line rule as for the model applies.
                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Filter Setting (Position: {row.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Filter Setting (Position: {row.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Filter Setting (Position: {row.Sequence}) - {strErr}");
                            }
                        }
                    }
                }

                // The value and duplicate checks below run only when operator, type and value are
                // all set; a filter missing any of them is reported only through its own Error
                // text.
                if (row.FilterOperator != null && row.FilterType != null && row.FilterValue != null)
                {
                    // Upper-casing the operator lets "> and <" match the same range case as "> AND
                    // <".
                    switch (row.FilterOperator.ToUpper())
                    {
                        case "> AND <":
                        case "> AND <=":
                        case ">= AND <":
                        case ">= AND <=":
                            // Range operators take two bounds in one value separated by a literal
                            // "||"; Regex.Escape stops the pipes being read as alternation. For
                            // example "10||20" splits into "10" and "20"; the outer Trim removes
                            // surrounding spaces, but each part keeps its own.
                            string[] filterValues = Regex.Split(row.FilterValue.Trim(), Regex.Escape("||"));
                            // Any count other than two, such as "10" (one part) or "1||2||3"
                            // (three parts), is reported with E10000040 and no part is
                            // type-checked.
                            if (filterValues.Length == 2)
                            {
                                if (row.FilterType.ToUpper() == "NUMERIC")
                                {
                                    // result only receives the parsed value through the ref
                                    // argument. Each bound is checked with the model's decimal and
                                    // thousand separators, and every failing bound gets its own
                                    // E10000038 line carrying the sequence and the bad text.
                                    Decimal result = default(decimal);
                                    foreach (var filter in filterValues)
                                    {
                                        if (!HelperModule.IsDecimalDataType(filter, _dataModel.DecimalSeparator, _dataModel.ThousandSeparator, ref result))
                                        {
                                            if (sbError.Length > 0)
                                                sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000038"), row.Sequence, filter));
                                            else
                                                sbError.AppendLine(string.Format(MsgReader.GetString("E10000038"), row.Sequence, filter));
                                        }
                                    }

                                }
                                else if (row.FilterType.ToUpper() == "DATE")
                                {
                                    DateTime result;
                                    foreach (var filter in filterValues)
                                    {
                                        // Reset before each bound so a value parsed from the first
                                        // part is not left in result when the second is checked;
                                        // dates are checked against the model's separator, date
                                        // type and zero-in-date setting.
                                        result = DateTime.MinValue;
                                        if (!HelperModule.IsDateDataType(filter, _dataModel.DateSeparator, _dataModel.DateType, ref result, _dataModel.IsZeroInDate))
                                        {
                                            if (sbError.Length > 0)
                                                sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000039"), row.Sequence, filter));
                                            else
                                                sbError.AppendLine(string.Format(MsgReader.GetString("E10000039"), row.Sequence, filter));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A range value that did not split into exactly two parts gets a
                                // single E10000040 line for the row.
                                if (sbError.Length > 0)
                                    sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000040"), row.Sequence));
                                else
                                    sbError.AppendLine(string.Format(MsgReader.GetString("E10000040"), row.Sequence));
                            }
                            break;

                        // Non-range operators treat the whole FilterValue as one value; filter
                        // types other than NUMERIC and DATE get no value check.
                        default:
                            if (row.FilterType.ToUpper() == "NUMERIC")
                            {
                                Decimal result = default(decimal);
                                if (!HelperModule.IsDecimalDataType(row.FilterValue, _dataModel.DecimalSeparator, _dataModel.ThousandSeparator, ref result))
                                {
                                    if (sbError.Length > 0)
                                        sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000038"), row.Sequence, row.FilterValue));
                                    else
                                        sbError.AppendLine(string.Format(MsgReader.GetString("E10000038"), row.Sequence, row.FilterValue));
                                }
                            }
                            else if (row.FilterType.ToUpper() == "DATE")
                            {
                                DateTime result = DateTime.MinValue;
                                if (!HelperModule.IsDateDataType(row.FilterValue, _dataModel.DateSeparator, _dataModel.DateType, ref result, _dataModel.IsZeroInDate))
                                {
                                    if (sbError.Length > 0)
                                        sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000039"), row.Sequence, row.FilterValue));
                                    else
                                        sbError.AppendLine(string.Format(MsgReader.GetString("E10000039"), row.Sequence, row.FilterValue));
                                }
                            }

                            break;
                    }

                    // Both duplicate checks compare this row against the whole Filters collection.
                    // A match here adds E10000041. The next check adds a line saying the same
                    // FilterField cannot have a different data type.
                    if (_dataModel.Filters.IsDuplicateRowFilter(row))
                    {
                        if (sbError.Length > 0)
                            sbSubError.AppendLine(string.Format(MsgReader.GetString("E10000041"), row.Sequence));
                        else
                            sbError.AppendLine(string.Format(MsgReader.GetString("E10000041"), row.Sequence));
                    }
                    if (_dataModel.Filters.hasDuplicateFilterType(row))
                    {
                        if (sbError.Length > 0)
                            sbSubError.AppendLine($"Filter Setting (Position: {row.Sequence}) - Duplicate Row Filter Field '{row.FilterField}' cannot have different Data Type!");
                        else
                            sbError.AppendLine($"Filter Setting (Position: {row.Sequence}) - Duplicate Row Filter Field '{row.FilterField}' cannot have different Data Type!");
                    }
                }
            }

            // Map rows follow the same routing as filters, prefixed "Map (Position: n)"; unlike
            // filters they get no extra value or duplicate checks.
            foreach (MapBankField field in _dataModel.MapBankFields)
            {
                obj = field;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Map (Position: {field.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Map (Position: {field.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Map (Position: {field.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // Translator rows use the same routing, prefixed "Translation (Position: n)".
            foreach (TranslatorSetting setting in _dataModel.TranslatorSettings)
            {
                obj = setting;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Translation (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Translation (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Translation (Position: {setting.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // Editable settings use the same routing, prefixed "Editable Setting (Position: n)".
            foreach (EditableSetting setting in _dataModel.EditableSettings)
            {
                obj = setting;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Editable Setting (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Editable Setting (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Editable Setting (Position: {setting.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // Lookup settings use the same routing, prefixed "Lookup Setting (Position: n)".
            foreach (LookupSetting setting in _dataModel.LookupSettings)
            {
                obj = setting;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Lookup Setting (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Lookup Setting (Position: {setting.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Lookup Setting (Position: {setting.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // Calculated fields use the same routing, prefixed "Calculation (Position: n)".
            foreach (CalculatedField calc in _dataModel.CalculatedFields)
            {
                obj = calc;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"Calculation (Position: {calc.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"Calculation (Position: {calc.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"Calculation (Position: {calc.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // String manipulations are the last collection read, prefixed "String Manipulation
            // (Position: n)".
            foreach (StringManipulation sm in _dataModel.StringManipulations)
            {
                obj = sm;
                strError = obj.Error;

                if (sbError.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (sbError.Length > 0)
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbSubError.AppendLine($"String Manipulation (Position: {sm.Sequence}) - {strErr}");
                                }
                            }
                            else
                            {
                                if (strErr.Trim().Length > 0)
                                {
                                    sbError.AppendLine($"String Manipulation (Position: {sm.Sequence}) - {strErr}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(strError))
                    {
                        string[] lstError = strError.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string strErr in lstError)
                        {
                            if (strErr.Trim().Length > 0)
                            {
                                sbSubError.AppendLine($"String Manipulation (Position: {sm.Sequence}) - {strErr}");
                            }
                        }
                    }
                }
            }

            // Runs control-level validation across this control after all model errors are
            // gathered and before the result is decided.
            this.ValidateAllControls(this);

            // On failure the headline and the remaining lines are joined with a newline into one
            // dialog titled "Error".
            if (sbError.ToString() == string.Empty &&
                sbSubError.ToString() == string.Empty)
            {
                return true;
            }
            else
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", sbError.ToString() + Environment.NewLine + sbSubError.ToString());
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can save clean data].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can save clean data]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSaveCleanData()
        {
            // Validate runs first, before the mandatory-field check and before ShowValidationError
            // reads the Error text of the model and its rows.
            _dataModel.Validate();
            // A missing mandatory field ends the check before any error collection, so that
            // problem is handled on its own.
            if (ValidateMandatoryField() == false)
            {
                return false;
            }
            else if (ShowValidationError())
            {
                // prepareForSave and ApplyEdit run only after validation passes and before the
                // mapping and record-type checks. The edit is therefore already applied even when
                // one of those later checks returns false.
                prepareForSave();

                // IsDirty is captured before ApplyEdit and set back afterwards, so the flag keeps
                // its earlier value whatever ApplyEdit does to it.
                bool originalDirtyFlag = _dataModel.IsDirty;
                _dataModel.ApplyEdit();
                _dataModel.SetDirty(originalDirtyFlag);

                // Mapping is verified before record-type indicators; the first failing check
                // returns false and the second is then not run.
                if (!VerifyMapping())
                {
                    return false;
                }
                else if (!VerifyRecordTypeIndicators())
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// Sets the source file.
        /// </summary>
        /// <param name="SrcFileName">Name of the file.</param>
        /// <param name="DfnFileName">Name of the DFN file.</param>
        public void SetSourceFile(String SrcFileName, String DfnFileName)
        {
            // Both names are stored before SetDefaultTranslation, so it runs with the new source
            // and definition file names already on the model.
            _dataModel.SourceFileName = SrcFileName;
            _dataModel.DefinitionFileName = DfnFileName;

            _dataModel.SetDefaultTranslation();
            // Passing false to ResetBindings refreshes the bound values without treating the
            // list's schema as changed.
            bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
        }

        #endregion

        #region Event

        /// <summary>
        /// Runs the full CanSaveCleanData check and then the same duplicate-name check as
        /// btnSave_Click. Returns false, after the E10000034 dialog, when a file of the typed name
        /// already exists.
        /// </summary>
        private bool IsDataSavable()
        {
            if (this.CanSaveCleanData())
            {
                // Once btnUpdate_Click has run, the name box is disabled and this check is
                // skipped. While it is enabled, a clash in either the final or the draft folder
                // blocks the save.
                if (txtCommonTemplateName.Enabled == true
                    && (File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))
                    || File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))))
                {
                    MessageBox.Show(MsgReader.GetString("E10000034"), "Duplicate");
                    return false;
                }

                return true;
            }

            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A final save needs the full validation in CanSaveCleanData; when that returns
                // false nothing further happens here.
                if (this.CanSaveCleanData())
                {
                    if (txtCommonTemplateName.Enabled == true && (File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))
                                || File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))))
                    {
                        MessageBox.Show(MsgReader.GetString("E10000034"), "Duplicate");
                        return;
                    }

                    // OldPath stays empty unless the model is a draft, in which case it names the
                    // draft-folder file with the same name. SaveToFile2 receives it alongside the
                    // new path.
                    string OldPath = "";

                    if (_dataModel.IsDraft)
                        OldPath = Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, txtCommonTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension;

                    // IsDraft is cleared before SaveToFile2, so the model is written with its
                    // draft flag off.
                    _dataModel.IsDraft = false;
                    // The final file name comes from the text box plus
                    // CommonTemplateFileExtension, not from _dataModel.CommonTemplateName.
                    _dataModel.SaveToFile2(Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension), OldPath);

                    // _isNew decides whether the audit entry is a create or a modify, logged with
                    // the signed-in user's name and the final path. It is cleared afterwards, so a
                    // further save of the same template logs a modify.
                    if (_isNew)
                    {
                        HelperModule.Log_CreateCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
                    }
                    else
                    {
                        HelperModule.Log_ModifyCommonTemplate(frmLogin.GsUserName, Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension);
                    }
                    _isNew = false;
                    MessageBox.Show(MsgReader.GetString("E10000074"), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    ContainerForm.ShowView();
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, the file checks, writing or logging is shown here
                // with its message, and ShowView is not reached.
                ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);

            }
        }


        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Puts the form into edit mode: enables the general controls, the record indicator and
            // the advice record settings. It then marks the model dirty so it counts as changed.
            EnableDisableForm(true);
            EnableDisableRecordIndicator();
            EnableDisableAdviceRecordSetting();

            _dataModel.SetDirty(true);

            // Locking the name and output template keeps them fixed during the update. With the
            // name box disabled, the duplicate-name checks in both save paths are skipped for this
            // template.
            txtCommonTemplateName.Enabled = false;
            cboOutputTemplate.Enabled = false;
        }

        private bool ValidateCommonTemplateName()
        {
            try
            {
                // Message E01000010 is read from the "SYRETEC.Properties.Resources" resources in
                // the assembly that holds ZALVALIXExceptionManager, not through MsgReader.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

                string name = txtCommonTemplateName.Text;
                // Any of these punctuation characters makes the name invalid, including the double
                // quote written as "" in the verbatim string; for example "Pay.Run" gives index 3
                // and is rejected.
                int index = name.IndexOfAny(@".;!,@#$%^&*+=/\?':|<>`~""".ToCharArray());
                // An empty or null name passes this check; IsSavableAsDraft reports that case
                // separately with E10000073.
                if ((!HelperModule.IsNothingOrEmptyString(name) && (index != -1)))
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(rm.GetString("E01000010"), "Common Template Name"));
                    return (false);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception here, including a failure to load the resource string, lets the
                // name pass.
                return true;
            }
        }

        /// <summary>
        /// Checks only what a draft needs: an output template name, a template name, valid name
        /// characters and no existing file with that name. The full validation of CanSaveCleanData
        /// is not run for drafts.
        /// </summary>
        private bool IsSavableAsDraft()
        {
            string strErrMsg;
            try
            {
                // Messages are accumulated so one dialog lists every missing item at once.
                strErrMsg = string.Empty;

                if (string.IsNullOrEmpty(_dataModel.OutputTemplateName))
                {
                    strErrMsg = strErrMsg + MsgReader.GetString("E10000035") + Environment.NewLine;
                }

                if (string.IsNullOrEmpty(_dataModel.CommonTemplateName))
                {
                    strErrMsg = strErrMsg + MsgReader.GetString("E10000073") + Environment.NewLine;
                }

                // An invalid name returns at once: ValidateCommonTemplateName has already shown
                // its own error, and the messages gathered above are not shown.
                if (!ValidateCommonTemplateName())
                {
                    return false;
                }

                // Same clash rule as the final save, checking the draft and final folders only
                // while the name box is still enabled.
                if (txtCommonTemplateName.Enabled == true
                    && (File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))
                    || File.Exists(Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text + CommonTemplateModule.CommonTemplateFileExtension))))
                {
                    strErrMsg = strErrMsg + MsgReader.GetString("E10000034") + Environment.NewLine;
                }

                // Any collected message blocks the draft save and is shown under the "Error on
                // Save as Draft" title.
                if (string.IsNullOrWhiteSpace(strErrMsg))
                {
                    return true;
                }
                else
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error on Save as Draft : ", strErrMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);
            }
            return true;
        }

        private void btnSaveAsDraft_Click(object sender, EventArgs e)
        {
            // Saves into the draft folder after only the checks in IsSavableAsDraft.
            if (!IsSavableAsDraft()) return;
            string OldPath = "";

            // OldPath names the final-folder file when a saved template is moved back to draft,
            // and stays empty when the model is already a draft.
            if (!_dataModel.IsDraft)
                OldPath = Path.Combine(CommonTemplateModule.CommonTemplateTextFolder, txtCommonTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension;

            _dataModel.IsDraft = true;
            // Here ApplyEdit runs before prepareForSave and IsDirty is not restored, the reverse
            // of the order in CanSaveCleanData.
            _dataModel.ApplyEdit();

            // Clearing _isNew makes a later final save log a modify rather than a create; no audit
            // entry is written for the draft itself.
            _isNew = false;
            prepareForSave();
            // As with the final save, the draft file name comes from the text box text plus
            // CommonTemplateFileExtension.
            _dataModel.SaveToFile2(Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, txtCommonTemplateName.Text) + CommonTemplateModule.CommonTemplateFileExtension, OldPath);

            MessageBox.Show(MsgReader.GetString("E10000044"), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);


            ContainerForm.ShowDraftView();
        }

        /// <summary>
        /// Moves the selection one row up or down by selecting the first cell of the neighbouring
        /// row. The row-move handlers call this before swapping entries and read CurrentRow.Index
        /// afterwards, so where the current row ends up decides which entries are written.
        /// </summary>
        private void SelectGridRow(GridRow row, DataGridView grid)
        {
            try
            {
                // Callers only request Up when CurrentRow.Index is at least 1, so the row above,
                // at Index - 1, exists.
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
                    // Down moves only when Index + 2 differs from Rows.Count; with 5 rows, index 2
                    // moves to index 3.
                    _logger.LogInformation("grid.CurrentRow.Index = " + grid.CurrentRow.Index);
                    int downIndex = grid.CurrentRow.Index + 1;

                    grid[0, downIndex].Selected = true;

                    // These log lines record the target index, the current row index after
                    // selecting and whether the target cell reports itself selected.
                    _logger.LogInformation("downIndex = " + downIndex);
                    _logger.LogInformation("grid.CurrentRow.Index = " + grid.CurrentRow.Index);
                    _logger.LogInformation("grid[0, downIndex].Selected = " + grid[0, downIndex].Selected);
                }
            }
            catch (Exception ex)
            {
                // An exception while selecting is shown in an error dialog rather than passed back
                // to the calling handler.
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Moves the selected filter one place up by exchanging it with the filter above it in
        /// _dataModel.Filters.
        /// </summary>
        private void btnFilterSettingsUp_Click(object sender, EventArgs e)
        {
            // With no current row, or with the first row (index 0) current, there is nothing above
            // to exchange with.
            if (dgvFilterSettings.CurrentRow == null || dgvFilterSettings.CurrentRow.Index < 1) return;

            try
            {
                // Both entries are read before the selection moves, because CurrentRow.Index is
                // read again after SelectGridRow.
                object rowCurrent = _dataModel.Filters[dgvFilterSettings.CurrentRow.Index];
                object rowPrevious = _dataModel.Filters[dgvFilterSettings.CurrentRow.Index - 1];
                this.SelectGridRow(GridRow.Up, dgvFilterSettings);


                //Disable notify so that filter grid won't refresh and lost highlight row
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;

                // With the current row moved from i to i - 1, these writes put the moved filter at
                // i - 1 and the previous one at i, completing the exchange.
                _dataModel.Filters[dgvFilterSettings.CurrentRow.Index] = (RowFilter)rowCurrent;
                _dataModel.Filters[dgvFilterSettings.CurrentRow.Index + 1] = (RowFilter)rowPrevious;

                //Enable notify after data has finished modified
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                // Turning notifications back on does not replay the skipped changes, so
                // ResetBindings(false) refreshes the bound grids to show the new order.
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            {
            }
        }

        private void btnFilterSettingsDown_Click(object sender, EventArgs e)
        {
            // Stops when there is no current row or when Index + 1 equals Rows.Count, meaning the
            // current row is the grid's last.
            if (dgvFilterSettings.CurrentRow == null || dgvFilterSettings.CurrentRow.Index + 1 == dgvFilterSettings.Rows.Count) return;

            try
            {
                object rowCurrent = _dataModel.Filters[dgvFilterSettings.CurrentRow.Index];
                object rowNext = _dataModel.Filters[dgvFilterSettings.CurrentRow.Index + 1];
                // With the selection moved from i to i + 1, the writes below put the moved filter
                // at i + 1 and the next one at i.
                this.SelectGridRow(GridRow.Down, dgvFilterSettings);

                //Disable notify so that filter grid won't refresh and lost highlight row
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;

                _dataModel.Filters[dgvFilterSettings.CurrentRow.Index] = (RowFilter)rowCurrent;
                _dataModel.Filters[dgvFilterSettings.CurrentRow.Index - 1] = (RowFilter)rowNext;

                //Enable notify after data has finished modified
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Moves the selected translation row up with the same steps as the filter move, but on
        /// dgvTranslator and _dataModel.TranslatorSettings; the shared binding source is paused and
        /// reset in the same way.
        /// </summary>
        private void btnTranslatorSettingRowUp_Click(object sender, EventArgs e)
        {
            if (dgvTranslator.CurrentRow == null || dgvTranslator.CurrentRow.Index < 1) return;

            try
            {
                object rowCurrent = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index];
                object rowPrevious = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index - 1];
                this.SelectGridRow(GridRow.Up, dgvTranslator);


                //Disable notify so that grid won't refresh and lost highlight row
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;

                // As with filters, this index is read after SelectGridRow, so rowCurrent goes to
                // the new position and rowPrevious to the one below it.
                _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index] = (TranslatorSetting)rowCurrent;
                _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index + 1] = (TranslatorSetting)rowPrevious;

                //Enable notify after data has finished modified
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
