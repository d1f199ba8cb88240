/*
 * Validates the settings of a text transaction template and rebuilds its source field list from a
 * chosen source file, showing warnings and moving focus to the control at fault. btnSeparate_Click
 * is the main path: it checks that a sample row exists, runs the ValidateMandatoryField chain
 * (plus ValidateRecordTypes when the format uses record types) and asks for confirmation if fields
 * already exist. It then splits the file into parallel lists of field names and sample values and
 * replaces _dataModel.MapSourceFields. After that it refreshes the three duplicate-reference combo
 * boxes, the bank field mapping, the editable grid and the source-field binding sources.
 * UpdateMapSourceFields and UpdateMapSourceFieldsWithRecordTypes instead merge a new file into the
 * existing field list and refuse a file with fewer fields. Most validators return false at the
 * first problem so that the calling chain stops there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.Text;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// This is an user control for generating Common Transaction Template 
    /// </summary>
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        #region Event Handler
        /// <summary>
        /// Runs when focus enters the third reference combo box; it only warns and moves focus, so
        /// the user is never blocked from typing. It checks in order: field 1 is non-blank, then
        /// field 2 is non-blank, and only then compares the third against each of them. Both
        /// equality checks run, so a third value equal to both earlier ones produces two warnings
        /// in a row. These comparisons use the untrimmed text, unlike ValidateTxnReferenceFields.
        /// </summary>
        private void cboDuplicateTxnRefField3_Enter(object sender, EventArgs e)
        {
            // An empty item list means PopulateReferenceFields has never filled the combos,
            // because it always inserts a blank entry, so there is nothing to check yet.
            if (cboDuplicateTxnRefField1.Items.Count == 0) return;
            //1st select must be filled first.
            if (cboDuplicateTxnRefField1.Text.Trim() == "")
            {
                MessageBox.Show(MsgReader.GetString("E02000170"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDuplicateTxnRefField1.Focus();
            }
            else if (cboDuplicateTxnRefField2.Text.Trim() == "")
            {
                MessageBox.Show(MsgReader.GetString("E02000200"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDuplicateTxnRefField2.Focus();
            }
            else
            {
                //1st and 3rd can't be equal
                if (cboDuplicateTxnRefField1.Text == cboDuplicateTxnRefField3.Text)
                {
                    MessageBox.Show(MsgReader.GetString("E02000210"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField3.Focus();
                }

                //2nd and 3rd can't be equal.....
                if (cboDuplicateTxnRefField2.Text == cboDuplicateTxnRefField3.Text)
                {
                    MessageBox.Show(MsgReader.GetString("E02000220"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField3.Focus();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only null or empty text fails here; a template name made only of spaces passes this
        /// check.
        /// </summary>
        private bool ValidateOutputTemplate()
        {
            if (string.IsNullOrEmpty(cboOutputTemplate.Text))
            {
                MessageBox.Show(MsgReader.GetString("E10000035"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboOutputTemplate.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// The name is compared with string.Empty exactly, so text made only of spaces passes.
        /// Focus goes to the browse button because that is where the user picks the file.
        /// </summary>
        private bool ValidateSourceFile()
        {
            if (txtSourceFileName.Text == string.Empty)
            {
                MessageBox.Show(MsgReader.GetString("E10000028"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnBrowseSourceFile.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs every validator in a fixed order and stops at the first failure, so the user sees
        /// one warning at a time in this order.
        /// </summary>
        private bool ValidateMandatoryField()
        {
            if (!ValidateOutputTemplate()) return false;
            if (!ValidateSourceFile()) return false;

            // Delimited layouts need the sample starting character and transaction length. Every
            // other layout needs the sample row, header row and transaction start row numbers
            // instead.
            if (rdoDelimited.Checked)
            {
                if (!ValidateSampleStartingCharacter()) return false;
                if (!ValidateLengthOfCharacterTransaction()) return false;
            }
            else
            {
                if (!ValidateSampleRow()) return false;
                if (!ValidateHeaderRow()) return false;
                if (!ValidateTransactionStartRow()) return false;
            }

            // Enclosure characters only apply when fields are not cut at fixed positions.
            if (!chkFixedWidth.Checked)
            {
                if (!ValidateEnclosureCharacter()) return false;
            }

            if (!ValidateDelimiterCharacter()) return false;
            if (!ValidateNumberSetting()) return false;
            if (!ValidateDateSetting()) return false;
            if (!ValidateTxnReferenceFields()) return false;
            if (!ValidateCharsPerAdviseRecord()) return false;
            if (!ValidateAdviseRecordDelimiter()) return false;
            return true;
        }
        /// <summary>
        /// Requires the reference fields to be filled in order (1, then 2, then 3) with no gaps and
        /// no repeated field, comparing trimmed text. For example, field 1 "Amount", field 2 blank
        /// and field 3 "Ref" fails in the first block with focus on field 2. Field 1 alone, or all
        /// three blank, passes.
        /// </summary>
        private bool ValidateTxnReferenceFields()
        {
            //If the duplicate detection fields are not defined, just return true;
            if (cboDuplicateTxnRefField1.Items.Count == 0) return true;

            if (!string.IsNullOrWhiteSpace(cboDuplicateTxnRefField3.Text))
            {
                //3rd is filled, 2nd must be filled too.
                if (string.IsNullOrWhiteSpace(cboDuplicateTxnRefField2.Text))
                {
                    MessageBox.Show(MsgReader.GetString("E02000200") , "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField2.Focus();
                    return false;
                }

                //3rd text <> 2nd text
                if (cboDuplicateTxnRefField3.Text.Trim() == cboDuplicateTxnRefField2.Text.Trim())
                {
                    MessageBox.Show(MsgReader.GetString("E02000220") , "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField2.Focus();
                    return false;
                }

                //3rd text <> 1st text
                if (cboDuplicateTxnRefField3.Text.Trim() == cboDuplicateTxnRefField1.Text.Trim())
                {
                    MessageBox.Show(MsgReader.GetString("E02000210") , "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField1.Focus();
                    return false;
                }
            }

            // This block also runs when field 3 was filled, so it catches the case of fields 2 and
            // 3 set while field 1 is blank.
            if (!string.IsNullOrWhiteSpace(cboDuplicateTxnRefField2.Text))
            {
                //2nd is filled, 1st must be filled too.
                if (string.IsNullOrWhiteSpace(cboDuplicateTxnRefField1.Text))
                {
                    MessageBox.Show(MsgReader.GetString("E02000170") , "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField1.Focus();
                    return false;
                }
                //2nd text <> 1st text
                if (cboDuplicateTxnRefField1.Text.Trim() == cboDuplicateTxnRefField2.Text.Trim())
                {
                    MessageBox.Show(MsgReader.GetString("E02000180") , "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField1.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies only in character-position mode. An empty Number string means no count was
        /// entered.
        /// </summary>
        private bool ValidateCharsPerAdviseRecord()
        {
            if (rdoIRTMSCharPos.Checked && txtNoOfCharsPerAdviseRecord.Number == "")
            {
                MessageBox.Show(MsgReader.GetString("E02000270"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNoOfCharsPerAdviseRecord.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Applies only in delimiter mode. A delimiter consisting of a space is non-empty, so it
        /// passes.
        /// </summary>
        private bool ValidateAdviseRecordDelimiter()
        {
            if (rdoIRTMSDelimiter.Checked && txtAdviseRecordDelimiter.Text == "")
            {
                MessageBox.Show(MsgReader.GetString("E02000280"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAdviseRecordDelimiter.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Allowable combination of data type:
        /// if _map.DataType is Number, _mapSourceFields.SourceFieldValue can be Number only;
        /// if _map.DataType is Currency, _mapSourceFields.SourceFieldValue can be Number only;
        /// if _map.DataType is Date, _mapSourceFields.SourceFieldValue can be Date only
        /// </summary>
        /// <param name="_objMapBankField"></param>
        /// <param name="objCusValue"></param>
        private bool ValidateTypeOfMappedFields(MapBankField _objMapBankField, MapSourceField objCusValue)
        {
            // Checks one sample value against the data type of the bank field it is mapped to.
            // Only "NUMBER", "CURRENCY" and "DATETIME" are checked, matched case-insensitively
            // through ToUpper. A null DataType, any other type or a null sample value passes
            // without a message.
            string outPutValue = string.Empty;
            string errMessage = string.Empty;
            decimal decOutPutValue = 0;
            DateTime dtOutPutValue = DateTime.Today;

            if (_objMapBankField.DataType == null) return true;

            switch (_objMapBankField.DataType.ToUpper())
            {
                case "NUMBER":
                case "CURRENCY":
                    if (objCusValue.SourceFieldValue != null)
                    {
                        // Double and single quotes are stripped before parsing, so a sample such
                        // as '1,234.50' is checked as 1,234.50 against the model's own decimal and
                        // thousand separators.
                        outPutValue = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");
                        if (!HelperModule.IsDecimalDataType(outPutValue, _dataModel.DecimalSeparator, _dataModel.ThousandSeparator, ref decOutPutValue))
                        {
                            errMessage = "Field type '" + _objMapBankField.BankField + "' and '" + objCusValue.SourceFieldName + "' do not match.";
                        }
                    }
                    break;
                case "DATETIME":
                    if (objCusValue.SourceFieldValue != null)
                    {
                        outPutValue = objCusValue.SourceFieldValue.Replace("\"", "").Replace("'", "");
                        // Spaces are removed only when the separator combo reads exactly
                        // "<Space>". For example, "01 02 03" becomes "010203" before it is handed
                        // to IsDateDataType with the chosen separator and date order.
                        if (cboDateSep.Text != "No Space")
                        {
                            if (cboDateSep.Text == "<Space>")
                            {
                                outPutValue = outPutValue.Replace(" ", "");    // Remove space in date
                            }
                        }
                        if (!HelperModule.IsDateDataType(outPutValue, cboDateSep.Text, cboDateType.Text, _dataModel.IsZeroInDate))
                        {
                            errMessage = "Field type '" + _objMapBankField.BankField + "' and '" + objCusValue.SourceFieldName + "' do not match.";
                        }
                    }
                    break;
            }
            // At most one message box is shown per call, and the result is true only when no
            // mismatch text was recorded.
            if (errMessage != string.Empty)
            {
                MessageBox.Show(errMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return errMessage == string.Empty;
        }

        /// <summary>
        /// Validate if the row filter, lookup, dup action and sum actions has existing parameters on Mapped Fields
        /// </summary>
        /// <returns></returns>
        private bool ValidateFieldsForFormatsWithRecordTypes()
        {
            // Runs the record-type check first, then the enclosure and delimiter checks, and stops
            // at the first that fails.
            if (!ValidateRecordTypes()) return false;
            if (!ValidateEnclosureCharacter()) return false;
            if (!ValidateDelimiterCharacter()) return false;

            return true;
            
        } 
        private bool ValidateRecordTypes()
        {            
            StringBuilder strBuilder = new StringBuilder();

            try
            {
                if (ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.PColumn))
                        strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "P Column"));
                if (ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.PIndicator))
                        strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "P Indicator"));

                if (!ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.WColumn))
                {
                    if (ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.WIndicator))
                            strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "W Indicator"));
                }
                else
                {
                    if(!ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.WIndicator))
                            strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "W Column"));
                }


                if (!ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.IColumn))
                {
                    if (ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.IIndicator))
                            strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "I Indicator"));
                }
                else
                {
                    if (!ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_dataModel.IIndicator))
                            strBuilder.AppendLine(string.Format(MsgReader.GetString("E00000050"), "I Column"));
                }

                

                // An empty builder means every rule held. Any collected line makes the method log
                // and show all of them and return false.
                if (strBuilder.ToString() == string.Empty) return true;
                else
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error on getting sample row : ", strBuilder.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the model is reported the same way and treated as a
                // failed validation.
                ZALVALIXExceptionManager.LogAndShowError("Error on getting sample row : ", ex.Message.ToString());
                return false;
            }
        }
         
        /// <summary>
        /// Reads the output format of the master template currently selected in the output template
        /// binding source. It returns an empty string when nothing is selected. The cast requires
        /// every item in that binding source to be a MasterTemplateList.
        /// </summary>
        private string getOutputFileFormat()
        {
            string outputFormat = "";
            try
            {
                if (bindingSrcOutputTemplate.Current != null)
                {
                    MasterTemplateList mastTemplate = (MasterTemplateList)bindingSrcOutputTemplate.Current;
                    outputFormat = mastTemplate.OutputFormat;
                }
            }
            finally { }
            return outputFormat;
        }

        /// <summary>
        /// Call to populate the source fields within the grid
        /// </summary>
        /// <param name="newSrcFilename"></param>
        /// <returns></returns>
        private bool UpdateMapSourceFields(string newSrcFilename)
        {
            // Merges a new source file into the existing field list so that existing mappings keep
            // their positions. Without a file name or any existing fields there is nothing to
            // merge into, so it returns false.
            if (string.IsNullOrEmpty(newSrcFilename) || _dataModel.MapSourceFields.Count == 0)
            {
                return false;
            }

            List<String> _listArray = new List<string>();
            List<string> _listSampleRowData = new List<string>();
            bool _bFirstBytePos;
            string _outputFormat = getOutputFileFormat();
            int i;
            MapSourceField mapSrcField;

            // For fixed-width files, the positions of ';' characters typed into the sample row
            // text mark where each field is cut.
            if (chkFixedWidth.Checked)
            {
                if (txtSampleRowData.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(MsgReader.GetString("E10000060"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnRetrieve.Focus();
                    return false;
                }
                if (txtSampleRowData.Text.LastIndexOf(";") == -1)
                {
                    MessageBox.Show(MsgReader.GetString("E10000059"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtSampleRowData.Focus();
                    return false;
                }

                // Collects the index of every ';'. For example, "AB;CDE;F" yields [2, 6]. The
                // length check ends the scan when ';' is the last character, since a search past
                // the end is not needed.
                List<int> _lstDelimiterIndex = new List<int>();
                int j = 0;
                while (true)
                {
                    j = txtSampleRowData.Text.IndexOf(";", j);
                    if (j == -1)
                    {
                        break;
                    }
                    _lstDelimiterIndex.Add(j);
                    j++;
                    if (j >= txtSampleRowData.Text.Length)
                    {
                        break;
                    }
                }
                // The splitter fills the two lists passed in with field names and sample values at
                // matching indexes; a false result stops the merge.
                _bFirstBytePos = SeparateFixedWidthFile(newSrcFilename,
                                            _listArray,
                                            _listSampleRowData,
                                            _lstDelimiterIndex);
                if (!_bFirstBytePos) return false;
            }
            else
            {
                //Not using Record Types
                _bFirstBytePos = SeparateNonFixedWidthFile(newSrcFilename,
                                          _listArray,
                                          _listSampleRowData,
                                          _outputFormat);
                if (!_bFirstBytePos) return false;
            }

            // The new file must provide at least as many fields as already exist, or existing
            // mappings would refer to positions it does not have. For example, 5 existing fields
            // and 4 new ones is rejected with the file name in the message.
            if (_listArray.Count < _dataModel.MapSourceFields.Count)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E10000049"), newSrcFilename));
                return false;
            }
            else
            {
                // When the header row supplies field names and a non-zero header row number is
                // set, each existing name must equal the new header name at the same position,
                // after trimming. Extra new fields beyond the existing count are not compared.
                if (chkHeaderAsField.Checked && Convert.ToInt32(this.txtHeaderRowNo.Number) != 0)
                {
                    for (int j = 0; j < _dataModel.MapSourceFields.Count; j++)
                    {
                        if (_dataModel.MapSourceFields[j].SourceFieldName.Trim() != _listArray[j].Trim())
                        {
                            ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E10000049"), newSrcFilename));
                            return false;
                        }
                    }
                }

                // Positions below the existing count only receive the new sample value and keep
                // their names and mappings. Extra positions are appended as new fields. A clashing
                // name gets the 1-based position as a suffix, so an extra "Amount" at index 6
                // becomes "Amount_7".
                i = 0;
                foreach (string item in _listArray)
                {
                    if (i >= _dataModel.MapSourceFields.Count)
                    {
                        mapSrcField = new MapSourceField();
                        mapSrcField.SourceFieldName = item;
                        mapSrcField.SourceFieldValue = _listSampleRowData[i];
                        //Check if common template text detail already has same Source Field Name
                        //if any found change the Source Field Name to be unique
                        if (_dataModel.MapSourceFields.IsFound(mapSrcField))
                            mapSrcField.SourceFieldName = string.Format("{0}_{1}", item, i + 1);   //just append a running number to the duplicate source fld name  
                        _dataModel.MapSourceFields.Add(mapSrcField);
                        //
                        cboDuplicateTxnRefField1.Items.Add(item);
                        cboDuplicateTxnRefField2.Items.Add(item);
                        cboDuplicateTxnRefField3.Items.Add(item);
                    }
                    else
                    {
                        _dataModel.MapSourceFields[i].SourceFieldValue = _listSampleRowData[i];
                    }
                    i++;
                }

                // Redraws the grid from the updated field list.
                FillEditableTable();
                return true;
            }
        }
        private bool UpdateMapSourceFieldsWithRecordTypes(string newSrcFileName)
        {            
            // Merge for formats with record types. Fields are grouped by their "P-Field",
            // "W-Field" and "I-Field" name prefixes, and the new file must not have fewer fields
            // of any one group than already exist.
            int oldPFieldCount = 0;
            int oldWFieldCount = 0;
            int oldIFieldCount = 0;            
            int newPFieldCount = 0;
            int newWFieldCount = 0;
            int newIFieldCount = 0;
            
            if (newSrcFileName == "" || _dataModel.MapSourceFields.Count == 0) return false;

            List<String> _listArray = new List<string>();
            List<string> _listSampleRowData = new List<string>();
            bool _bFirstBytePos = false;
            string _outputFormat = getOutputFileFormat();

            if (_dataModel.MapSourceFields.Count == 0) return false;

            _bFirstBytePos = _dataModel.SeparateNonFixedWidthFileWithRecordTypes(newSrcFileName,
                                      _listArray,
                                      _listSampleRowData,
                                      _outputFormat);

            if (!_bFirstBytePos) return false;

            if (_listArray.Count < _dataModel.MapSourceFields.Count)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E10000049"), newSrcFileName));
                return false;
            }

            // Counts existing fields per prefix. Names with none of the three prefixes are not
            // counted in any group.
            foreach (MapSourceField mapField in _dataModel.MapSourceFields)
            {
                if (mapField.SourceFieldName.StartsWith("P-Field")) 
                { oldPFieldCount++; }
                else if (mapField.SourceFieldName.StartsWith("W-Field")) 
                { oldWFieldCount++; }
                else if (mapField.SourceFieldName.StartsWith("I-Field")) 
                { oldIFieldCount++; }                
            }
            
            for (int i = 0; i < _listArray.Count; i++)
            {
                if (_listArray[i].StartsWith("P-Field")) 
                { newPFieldCount++; }                
                else if (_listArray[i].StartsWith("W-Field"))
                { newWFieldCount++; }
                else if (_listArray[i].StartsWith("I-Field"))
                { newIFieldCount++; }

            } 

            // Checked per group, not in total. For example, 3 P and 2 W fields before and 4 P and
            // 1 W after is rejected even though the total grew.
            if (newPFieldCount < oldPFieldCount ||
                newWFieldCount < oldWFieldCount ||
                newIFieldCount < oldIFieldCount)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", String.Format(MsgReader.GetString("E10000049"), newSrcFileName));
                return false;
            }


            // k is the position in the new list. It indexes the sample values and also the
            // existing field list, where a found name gets its value updated at position k. A name
            // that is not found is inserted at k, which shifts every later field down by one. Only
            // new P-Field names are added to the three reference combo boxes.
            int k = 0;
            foreach (string item in _listArray)
            {
                if (item.StartsWith("P-Field"))
                {
                    MapSourceField mapSrcField = new MapSourceField();
                    mapSrcField.SourceFieldName = item;
                    mapSrcField.SourceFieldValue = _listSampleRowData[k];

                    if (_dataModel.MapSourceFields.IsFound(mapSrcField))
                    {
                        _dataModel.MapSourceFields[k].SourceFieldValue = _listSampleRowData[k];
                    }
                    else
                    {
                        _dataModel.MapSourceFields.Insert(k, mapSrcField); 
                        cboDuplicateTxnRefField1.Items.Add(item);
                        cboDuplicateTxnRefField2.Items.Add(item);
                        cboDuplicateTxnRefField3.Items.Add(item);
                    }
                    
                }
                else if (item.StartsWith("W-Field"))
                {
                    MapSourceField mapSrcField = new MapSourceField();
                    mapSrcField.SourceFieldName = item;
                    mapSrcField.SourceFieldValue = _listSampleRowData[k];

                    if (_dataModel.MapSourceFields.IsFound(mapSrcField))
                    {
                        _dataModel.MapSourceFields[k].SourceFieldValue = _listSampleRowData[k];
                    }
                    else
                    {
                        _dataModel.MapSourceFields.Insert(k, mapSrcField);
                    }
                }
                else if (item.StartsWith("I-Field"))
                {
                    // An I-Field counts as existing under its plain name or under the
                    // "{name}_{k+1}" form. A newly inserted one then has its name changed to that
                    // form, so "I-Field1" at k = 7 is named "I-Field1_8", the form the second
                    // IsFound probe matches on a later merge.
                    MapSourceField mapSrcField = new MapSourceField();
                    mapSrcField.SourceFieldName = item;
                    mapSrcField.SourceFieldValue = _listSampleRowData[k];
                    MapSourceField renamedSrcField = new MapSourceField();
                    renamedSrcField.SourceFieldName = string.Format("{0}_{1}", item, k + 1);

                    if (_dataModel.MapSourceFields.IsFound(mapSrcField) || _dataModel.MapSourceFields.IsFound(renamedSrcField))
                    {
                        _dataModel.MapSourceFields[k].SourceFieldValue = _listSampleRowData[k];
                    }
                    else
                    {
                        _dataModel.MapSourceFields.Insert(k, mapSrcField);
                        //Change the field name only since the count of this mappedIfield is increased
                        mapSrcField.SourceFieldName = string.Format("{0}_{1}", item, k + 1);
                    }    
                }
                // Advances in step with the loop, so sample values and insert positions stay
                // aligned with the new list.
                k++;
            }

            FillEditableTable();
            return true;
        }
        /// <summary>
        /// Separates the source file from scratch and replaces every source field, unlike the
        /// Update methods, which merge into the existing list.
        /// </summary>
        private void btnSeparate_Click(object sender, EventArgs e)
        {
            try
            {
                // The sample row must have been retrieved first. The cursor is reset before the
                // modal message box so the user does not see a busy cursor while it is open.
                if (txtSampleRowData.Text.Trim() == "")
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(MsgReader.GetString("E10000060"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnRetrieve.Focus();
                    return;
                }

                if (!ValidateMandatoryField())
                {
                    // Validate inputs.
                    return;
                }

                if (this.IsFileFormatUsingRecordTypes()) 
                {
                    if (!ValidateRecordTypes())
                    {
                        // Validate inputs for record types if using any format with Record Type.
                        return;
                    }    
                }
                

                // Existing fields and their mappings will be discarded, so any answer other than
                // Yes leaves everything unchanged.
                if (_dataModel.MapSourceFields.Count > 0)
                {
                    if (MessageBox.Show(MsgReader.GetString("E10000050"), "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                }

                List<String> _listArray = new List<string>();
                List<string> _listSampleRowData = new List<string>();
                bool _bFirstBytePos=false;
                string _outputFormat = getOutputFileFormat();
                
                // A busy cursor is shown while the file is parsed, and the finally block restores
                // the default on every exit path, including exceptions.
                Cursor = Cursors.AppStarting;

                // Same fixed-width cutting as in UpdateMapSourceFields, using the ';' positions in
                // the sample row text and the file named in the source file box.
                if (chkFixedWidth.Checked)
                {
                    if (txtSampleRowData.Text.LastIndexOf(";") == -1)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(MsgReader.GetString("E10000059"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtSampleRowData.Focus();
                        return;
                    }

                    List<int> _lstDelimiterIndex = new List<int>();
                    int j = 0;
                    while (true)
                    {
                        j = txtSampleRowData.Text.IndexOf(";", j);
                        if (j == -1)
                        {
                            break;
                        }
                        _lstDelimiterIndex.Add(j);
                        j++;
                        if (j >= txtSampleRowData.Text.Length)
                        {
                            break;
                        }
                    }
                    
                    _bFirstBytePos = SeparateFixedWidthFile(txtSourceFileName.Text,
                                                _listArray,
                                                _listSampleRowData,
                                                _lstDelimiterIndex);
                    if (!_bFirstBytePos)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // Record-type splitting is delegated to the data model; plain delimited files
                    // use the control's own splitter.
                    if (this.IsFileFormatUsingRecordTypes())
                    {
                        _bFirstBytePos = _dataModel.SeparateNonFixedWidthFileWithRecordTypes(txtSourceFileName.Text,
                                              _listArray,
                                              _listSampleRowData,
                                              _outputFormat);
                    }
                    else
                    {
                        _bFirstBytePos = SeparateNonFixedWidthFile(txtSourceFileName.Text,
                                              _listArray,
                                              _listSampleRowData,
                                              _outputFormat);
                    }

                    if (!_bFirstBytePos)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                // From here the field list is rebuilt: dependent collections and the field list
                // are cleared, then one MapSourceField is added per parsed name, in file order,
                // with the sample value at the same index.
                _dataModel.ClearSourceFieldDependantCollections();

                int i = 0;
                _dataModel.MapSourceFields.Clear();
                if (_dataModel != null)
                {
                    i = 0;
                    for (; i < _listArray.Count; i++)
                    {
                        MapSourceField _dataModelSourceFld = new MapSourceField();
                        _dataModelSourceFld.SourceFieldName = _listArray[i];
                        _dataModelSourceFld.SourceFieldValue = _listSampleRowData[i];
                        _dataModel.MapSourceFields.Add(_dataModelSourceFld);
                    }
                }

                // PopulateReferenceFields puts a blank item at index 0, so selecting index 0
                // resets each reference combo to no field. The same blank entry is what
                // ValidateTxnReferenceFields treats as unset.
                PopulateReferenceFields();
                
                cboDuplicateTxnRefField1.SelectedIndex = 0;
                cboDuplicateTxnRefField2.SelectedIndex = 0;
                cboDuplicateTxnRefField3.SelectedIndex = 0;

                // The bank field list, grid and source-field binding sources are refreshed only
                // after the new fields exist, because each one reads from MapSourceFields.
                PopulateMapBankField();

                FillEditableTable();
                SetDataSourceToBindingSource();

            }
            catch (UnequalNumberOfFields myEx)
            {
                // A row with the wrong field count is reported together with the sample row number
                // taken from the form.
                ZALVALIXExceptionManager.LogAndShowError("Error", string.Format("At Record #{0}. {1}", txtSampleRow.Number, myEx.Message));
            }
            catch (IOException ex) 
            {
                ZALVALIXExceptionManager.LogAndShowError("Error", ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure shows a generic message, then is passed to the exception
                // manager for handling.
                ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E10000031"), MsgReader.GetString("E10000030"));
                ZALVALIXExceptionManager.HandleException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// For record-type formats, the row filter, lookup and three operand binding sources get a
        /// separate collection holding copies of only the P-Field entries, so those pickers offer
        /// P-record fields only. Other formats bind directly to MapSourceFields and follow changes
        /// to it.
        /// </summary>
        private void SetDataSourceToBindingSource()
        {
            if (_dataModel == null) 
                return;

            // Change to support Record Types
            MapSourceFieldCollection mapP = new MapSourceFieldCollection();

            // Change to support Record Types
            // by filtering through StartsWith("P-Field").
            if (this.IsFileFormatUsingRecordTypes())
            {                
                // Copies carry only the name and sample value, so edits made through these pickers
                // do not reach the model's own field objects.
                foreach (MapSourceField mapOrigFld in _dataModel.MapSourceFields)
                { 
                        MapSourceField mapFld = new MapSourceField(); 
                        mapFld.SourceFieldName = mapOrigFld.SourceFieldName;
                        mapFld.SourceFieldValue = mapOrigFld.SourceFieldValue;

                        if(mapOrigFld.SourceFieldName.StartsWith("P-Field"))
                        {   
                             mapP.Add(mapFld);
                        }
                        
                }
                bindingSrcRowFilterSourceField.DataSource = mapP;
                bindingSrcLookupSourceField.DataSource = mapP;
                bindingSrcOperand1SourceField.DataSource = mapP;
                bindingSrcOperand2SourceField.DataSource = mapP;
                bindingSrcOperand3SourceField.DataSource = mapP;

                // Update the Field 1,2,3/Vol Refernece
                PopulateReferenceFieldCollection(mapP);                
            }
            else
            {   
                // DataMember "MapSourceFields" binds each picker to that property of the detail
                // currently selected in the collection binding source.
                bindingSrcRowFilterSourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
                bindingSrcRowFilterSourceField.DataMember = "MapSourceFields";
                bindingSrcLookupSourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
                bindingSrcLookupSourceField.DataMember = "MapSourceFields";
                bindingSrcOperand1SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
                bindingSrcOperand1SourceField.DataMember = "MapSourceFields";
                bindingSrcOperand2SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
                bindingSrcOperand2SourceField.DataMember = "MapSourceFields";
                bindingSrcOperand3SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
                bindingSrcOperand3SourceField.DataMember = "MapSourceFields";              

                // Update the Field 1,2,3/Vol Refernece.                
                PopulateReferenceFields();
            }
        }
        #endregion

        /// <summary>
        /// Populate the Field 1, Field 2 and Field 3 drop down box
        /// </summary>
        private void PopulateReferenceFields()
        {
            // Rebuilds all three combo lists from the current field list in the same order. A
            // blank item is then inserted at index 0 so the user can choose no field, which leaves
            // each list with one more item than there are fields.
            if (_dataModel == null) return;

            cboDuplicateTxnRefField1.Items.Clear();
            cboDuplicateTxnRefField2.Items.Clear();
            cboDuplicateTxnRefField3.Items.Clear();

            foreach (MapSourceField _mapSourceField in _dataModel.MapSourceFields)
            {
                cboDuplicateTxnRefField1.Items.Add(_mapSourceField.SourceFieldName);
                cboDuplicateTxnRefField2.Items.Add(_mapSourceField.SourceFieldName);
                cboDuplicateTxnRefField3.Items.Add(_mapSourceField.SourceFieldName);
            }
            cboDuplicateTxnRefField1.Items.Insert(0,"");
            cboDuplicateTxnRefField2.Items.Insert(0,"");
            cboDuplicateTxnRefField3.Items.Insert(0,"");
        }
    }
}
