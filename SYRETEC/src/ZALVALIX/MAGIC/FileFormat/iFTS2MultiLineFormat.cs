using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Builds the multi-line upload file. Every payment (P) row in _PreviewTable is followed by its
    /// withholding-tax (W) rows and then its invoice (I) rows. Each preview row fills only the
    /// columns of its own record type.
    /// </summary>
    public class iFTS2MultiLineFormat : BaseFileFormat
    {
        #region "Private Members"
        /// <summary>
        /// Empty column template for payment rows: an ID column plus one string column per payment
        /// field, built by SetupPTITables. ReadAllSourceData reads only its column list.
        /// ForkPaymentRecords fills it from the preview, and GenerateConsolidatedData later
        /// replaces it with the grouped table, which JoinPaymentRecords reads to rebuild the
        /// preview.
        /// </summary>
        private DataTable _tblPayment;
        /// <summary>
        /// Tax-record template. Its column list decides which cells a W row receives, both when
        /// source data is read and when the preview is rebuilt after consolidation.
        /// </summary>
        private DataTable _tblTax;
        private DataTable _tblInvoice;
        /// <summary>
        /// Copy of the template's payment source table. During reading it is the parent table of
        /// both relations. Afterwards ApplyLookup and ApplyCalculation read it by row index, so its
        /// row order must match the order of the P rows in the preview.
        /// </summary>
        private DataTable _tblPaymentSrc;
        /// <summary>
        /// Copy of the tax source table. Each value in its ID column must also appear as a payment
        /// ID, or adding the relation fails.
        /// </summary>
        private DataTable _tblTaxSrc;
        /// <summary>
        /// Copy of the invoice source table, linked to the payments through its ID column in the
        /// same way as the tax table.
        /// </summary>
        private DataTable _tblInvoiceSrc;
        #endregion

        #region "Shared Public Constants"
        /// <summary>
        /// Returned as FileFormatName and also placed into the unsupported-template error text, so
        /// the format's displayed name and its error messages stay the same.
        /// </summary>
        public const string OutputFormatString = "iFTS-2 MultiLine";
        #endregion

        #region "Public/Internal Members"
        /// <summary>
        /// Exposes the static list of free-text fields. Every instance returns the same array
        /// object.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }

        /// <summary>
        /// Static, so callers can read the list without creating an instance. It holds every field
        /// of the three record types except Consolidate Field.
        /// </summary>
        public static string[] EditableFields
        {
            get { return _editableFields; }
        }
        #endregion

        #region "Abstract Function Implementation"
        /// <summary>
        /// Gross Amount is the amount field. ConversionValidation also compares the length of its
        /// text with the bank field's DataLength.
        /// </summary>
        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        /// <summary>
        /// The format name is the same constant that error messages use.
        /// </summary>
        protected override string FileFormatName
        {
            get { return OutputFormatString; }
        }

        /// <summary>
        /// The group-by list has the same entries in the same order as the payment-record field
        /// list, so only fields of the P row can be used for grouping.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get { return _validgroupbyFields; }
        }

        /// <summary>
        /// Reference fields accept the same list as group-by fields, so any payment field allowed
        /// for grouping can also be used as a reference.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get { return _validgroupbyFields; }
        }

        /// <summary>
        /// The empty P/W/I tables are built here because ForkPaymentRecords and the preview-row
        /// builders take their column lists from them.
        /// </summary>
        public iFTS2MultiLineFormat()
        {
            SetupPTITables();
        }

        /// <summary>
        /// Flattens the three source tables into _PreviewTable in parent order: each payment row,
        /// then its tax rows, then its invoice rows. ApplyLookup and ApplyCalculation depend on
        /// this order, because they pair the n-th P row with the n-th source payment row.
        /// </summary>
        protected override void ReadAllSourceData()
        {
            // The two catch blocks sort failures into two groups. An InvalidCastException anywhere
            // in the body becomes the unsupported-template message. Any other exception, such as a
            // constraint violation raised while the relations are added, becomes the generic read
            // error.
            try
            {
                // dsCombine exists only while the rows are being read. It holds the three copied
                // tables so that their relations can be used.
                DataSet dsCombine;
                DataRelation dsTPR;
                DataRelation dsTIR;

                try
                {
                    // The text template is tried first and the Excel template second. Any other
                    // model type makes the second cast throw too, and the outer catch turns that
                    // into the "Unsupported Common Template" message.
                    var _setting = (CommonTemplateTextDetail)_DataModel;
                    _tblPaymentSrc = _setting._tblPaymentSrc.Copy();
                    _tblTaxSrc = _setting._tblTaxSrc.Copy();
                    _tblInvoiceSrc = _setting._tblInvoiceSrc.Copy();
                }
                catch (InvalidCastException)
                {
                    // The Excel template has the same three source tables as the text template, so
                    // the copy steps are the same for both.
                    var _setting = (CommonTemplateExcelDetail)_DataModel;
                    _tblPaymentSrc = _setting._tblPaymentSrc.Copy();
                    _tblTaxSrc = _setting._tblTaxSrc.Copy();
                    _tblInvoiceSrc = _setting._tblInvoiceSrc.Copy();
                }

                // Copies are added rather than the template's own tables, because a DataTable can
                // belong to only one DataSet. This also keeps the relations below off the
                // template's tables.
                dsCombine = new DataSet();
                dsCombine.Tables.Add(_tblPaymentSrc);
                dsCombine.Tables.Add(_tblTaxSrc);
                dsCombine.Tables.Add(_tblInvoiceSrc);

                // Adding these relations also adds a unique constraint on the payment ID column
                // and foreign-key constraints on the child ID columns. Duplicate payment IDs, or a
                // tax or invoice ID with no payment, therefore throw here and surface as a read
                // error.
                dsTPR = new DataRelation("PaymentTax",
                            dsCombine.Tables[0].Columns["ID"], //Parent
                            dsCombine.Tables[1].Columns["ID"]); //Child

                // Both relations need the parent and child ID columns to share a data type.
                // Creating a relation over mismatched columns throws, and that error reaches the
                // generic read-error catch.
                dsTIR = new DataRelation("PaymentInvoice",
                            dsCombine.Tables[0].Columns["ID"],
                            dsCombine.Tables[2].Columns["ID"]);

                // Adding the relations puts their constraints in place. The GetChildRows calls
                // below look the relations up by the names "PaymentTax" and "PaymentInvoice", so
                // those names must match.
                dsCombine.Relations.Add(dsTPR);
                dsCombine.Relations.Add(dsTIR);

                // Payment rows are visited in table order, and that order becomes the order of the
                // P groups in the preview. For example, payments A and B, where A has two tax rows
                // and one invoice, give P(A), W, W, I, P(B) and then B's children.
                foreach (DataRow dr in dsCombine.Tables[0].Rows)
                {
                    // MapSourceField.SourceFieldValue is shared state on the mapping objects. Each
                    // pass overwrites only the source fields it can resolve. When a payment has no
                    // tax or invoice child, those fields keep the value left by the previous row.
                    foreach (MapBankField _item in TblBankFields.Values)
                    {
                        // Only the bank fields of the payment record are refreshed for a P row.
                        // Fields of the other record types keep their last values, but nothing
                        // reads them here, because only _tblPayment's columns are copied into the
                        // row.
                        if (Array.IndexOf(_fieldsPaymentRecord, _item.BankField) == -1) continue;// Continue For

                        // A bank field can be fed by several source fields. Each of them is given
                        // the value for this row before MappedValues is read.
                        foreach (MapSourceField _sitem in _item.MappedSourceFields)
                        {
                            // Columns are searched in the order payment, tax, invoice. A column
                            // name that exists in more than one source table is always taken from
                            // the first table that has it.
                            if (_tblPaymentSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                            {
                                // Convert.ToString turns a DBNull cell into an empty string, so a
                                // null source value maps as an empty one.
                                _sitem.SourceFieldValue = Convert.ToString(dr[_sitem.SourceFieldName]);
                            }
                            else if (_tblTaxSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                            {
                                DataRow[] _wRows = dr.GetChildRows("PaymentTax");
                                // For a payment-row field mapped from a tax column, only the first
                                // tax child supplies the value.
                                if (_wRows.Length > 0) _sitem.SourceFieldValue = _wRows[0][_sitem.SourceFieldName].ToString();
                            }
                            else if (_tblInvoiceSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                            {
                                // An invoice column that feeds a payment field also takes its
                                // value from the first invoice child. When the payment has no
                                // invoice, the value from the previous pass is kept.
                                DataRow[] _iRows = dr.GetChildRows("PaymentInvoice");
                                if (_iRows.Length > 0) _sitem.SourceFieldValue = _iRows[0][_sitem.SourceFieldName].ToString();
                            }
                        }
                    }

                    //Add P row

                    DataRow _newPRow = _PreviewTable.NewRow();

                    _newPRow["File Format Type"] = "F2";

                    // Cells are copied only for the payment columns. ID is the join key and has no
                    // bank field, so it is skipped.
                    foreach (DataColumn _item in _tblPayment.Columns)
                    {
                        if (_item.ColumnName == "ID") continue;// Continue For
                        // MappedValues is read after every source value for this record has been
                        // set, so it reflects the current row.
                        _newPRow[_item.ColumnName] = TblBankFields[_item.ColumnName].MappedValues;
                    }

                    _PreviewTable.Rows.Add(_newPRow);

                    //Add W rows
                    DataRow[] drW = dr.GetChildRows("PaymentTax");

                    // Each tax child becomes one W row, in the order GetChildRows returns the
                    // children.
                    foreach (DataRow draw in drW)
                    {
                        foreach (MapBankField _item in TblBankFields.Values)
                        {
                            // Only the bank fields of the tax record are refreshed for a W row.
                            // Payment and invoice bank fields keep their values from the previous
                            // pass.
                            if (Array.IndexOf(_fieldsTaxRecord, _item.BankField) == -1) continue;// Continue For

                            // The lookup order is the same as for the P row: payment columns
                            // first, then tax, then invoice.
                            foreach (MapSourceField _sitem in _item.MappedSourceFields)
                            {
                                if (_tblPaymentSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    // Payment columns are read from the parent row, so all W rows
                                    // of one payment share those values.
                                    _sitem.SourceFieldValue = Convert.ToString(dr[_sitem.SourceFieldName]);
                                }
                                else if (_tblTaxSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    // For a W row, tax columns come from this tax child itself.
                                    // Payment columns still come from the parent, and invoice
                                    // columns come from the parent's first invoice.
                                    _sitem.SourceFieldValue = Convert.ToString(draw[_sitem.SourceFieldName]);
                                }
                                else if (_tblInvoiceSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    DataRow[] _iRows = dr.GetChildRows("PaymentInvoice");
                                    if (_iRows.Length > 0) _sitem.SourceFieldValue = _iRows[0][_sitem.SourceFieldName].ToString();
                                }
                            }
                        }
                        DataRow _newWRow = _PreviewTable.NewRow();

                        // The tax template decides the columns, so a tax bank field that is not a
                        // template column is never written to a W row.
                        foreach (DataColumn _item in _tblTax.Columns)
                        {
                            if (_item.ColumnName == "ID") continue;// Continue For
                            _newWRow[_item.ColumnName] = TblBankFields[_item.ColumnName].MappedValues;
                        }

                        _PreviewTable.Rows.Add(_newWRow);
                    }

                    //Add I rows
                    DataRow[] drI = dr.GetChildRows("PaymentInvoice");

                    foreach (DataRow dri in drI)
                    {
                        foreach (MapBankField _item in TblBankFields.Values)
                        {
                            if (Array.IndexOf(_fieldsInvoiceRecord, _item.BankField) == -1) continue;// Continue For

                            // Each source field is resolved again for every invoice, so invoice
                            // columns follow the current child while payment and tax columns come
                            // from the parent.
                            foreach (MapSourceField _sitem in _item.MappedSourceFields)
                            {
                                if (_tblPaymentSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    _sitem.SourceFieldValue = Convert.ToString(dr[_sitem.SourceFieldName]);
                                }
                                else if (_tblTaxSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    // A tax column that feeds an invoice field takes the first tax
                                    // child's value. When the payment has no tax rows, the
                                    // previous value stays.
                                    DataRow[] _wRows = dr.GetChildRows("PaymentTax");
                                    if (_wRows.Length > 0) _sitem.SourceFieldValue = _wRows[0][_sitem.SourceFieldName].ToString();
                                }
                                else if (_tblInvoiceSrc.Columns.IndexOf(_sitem.SourceFieldName) != -1)
                                {
                                    // Invoice columns are read from the invoice row that is being
                                    // written.
                                    _sitem.SourceFieldValue = Convert.ToString(dri[_sitem.SourceFieldName]);
                                }
                            }
                        }
                        DataRow _newIRow = _PreviewTable.NewRow();

                        foreach (DataColumn _item in _tblInvoice.Columns)
                        {
                            if (_item.ColumnName == "ID") continue;// Continue For
                            _newIRow[_item.ColumnName] = TblBankFields[_item.ColumnName].MappedValues;
                        }

                        _PreviewTable.Rows.Add(_newIRow);
                    }
                }

                // The relations are removed before Dispose. The copied source tables are still
                // used afterwards by ApplyLookup and ApplyCalculation.
                dsCombine.Relations.Remove("PaymentTax");
                dsCombine.Relations.Remove("PaymentInvoice");
                // After Dispose the copied tables are still referenced by the _tbl...Src fields
                // and can still be read.
                dsCombine.Dispose();

                // Every null cell becomes an empty string, so later checks that compare ToString()
                // with "" treat a missing value and an empty value the same way.
                foreach (DataRow r in _PreviewTable.Rows)
                {
                    foreach (DataColumn c in _PreviewTable.Columns)
                    {
                        // The test compares text, so it matches both DBNull cells and cells that
                        // already hold an empty string. Either way the cell ends up as
                        // string.Empty.
                        if (r[c].ToString() == DBNull.Value.ToString())
                        {
                            r[c] = string.Empty;
                        }
                    }
                }

            }
            catch (InvalidCastException)
            {
                //Wrong typecast
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Unsupported Common Template for " + OutputFormatString + " Format!");
            }
            catch (Exception ex)
            {
                // Only the message text of the failure goes into the new exception.
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Error reading Source Data(ReadAllSourceData): " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Translation rules are applied in their configured order. A later rule can therefore
        /// translate the value an earlier rule produced.
        /// </summary>
        protected override void ApplyTranslation()
        {
            // All three indicators start empty. A configured indicator is an extra record-type
            // value that is accepted next to the standard letter P, W or I.
            string strPRindicator = string.Empty;
            string strWRindicator = string.Empty;
            string strIRindicator = string.Empty;

            // This is the same text-then-Excel cast as in ReadAllSourceData. Here the second cast
            // runs outside any try, so a model of neither type leaves this method as an
            // InvalidCastException.
            try
            {
                var _setting = (CommonTemplateTextDetail)_DataModel;
                // The IsNothingOrEmptyString check means each indicator is a non-null string,
                // which the Equals calls below depend on.
                strPRindicator = HelperModule.IsNothingOrEmptyString(_setting.PIndicator) ? "" : _setting.PIndicator;
                strWRindicator = HelperModule.IsNothingOrEmptyString(_setting.WIndicator) ? "" : _setting.WIndicator;
                strIRindicator = HelperModule.IsNothingOrEmptyString(_setting.IIndicator) ? "" : _setting.IIndicator;
            }
            catch (InvalidCastException)
            {
                var _setting = (CommonTemplateExcelDetail)_DataModel;
                strPRindicator = HelperModule.IsNothingOrEmptyString(_setting.PIndicator) ? "" : _setting.PIndicator;
                strWRindicator = HelperModule.IsNothingOrEmptyString(_setting.WIndicator) ? "" : _setting.WIndicator;
                strIRindicator = HelperModule.IsNothingOrEmptyString(_setting.IIndicator) ? "" : _setting.IIndicator;
            }

            try
            {
                foreach (TranslatorSetting _trsetting in _DataModel.TranslatorSettings)
                {
                    // Every preview row is visited for each setting. The record-type tests that
                    // follow decide whether the setting applies to that row.
                    foreach (DataRow _dr in _PreviewTable.Rows)
                    {
                        // A payment-field setting applies only when the row's Record Type-P equals
                        // the configured indicator or "P", ignoring case. For example, with the P
                        // indicator "PAY", rows holding "pay" or "p" both pass.
                        if (Array.IndexOf(_fieldsPaymentRecord, _trsetting.BankFieldName) != -1)
                        {
                            if (!strPRindicator.Equals(_dr["Record Type-P"].ToString(), StringComparison.InvariantCultureIgnoreCase) && !("P".Equals(_dr["Record Type-P"].ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            {
                                continue;
                            }
                        }
                        else if (Array.IndexOf(_fieldsTaxRecord, _trsetting.BankFieldName) != -1)
                        {
                            // Settings for tax fields test Record Type-W against the W indicator
                            // and "W" in the same way.
                            if (!strWRindicator.Equals(_dr["Record Type-W"].ToString(), StringComparison.InvariantCultureIgnoreCase) && !("W".Equals(_dr["Record Type-W"].ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            {
                                continue;
                            }
                        }
                        else if (Array.IndexOf(_fieldsInvoiceRecord, _trsetting.BankFieldName) != -1)
                        {
                            if (!strIRindicator.Equals(_dr["Record Type-I"].ToString(), StringComparison.InvariantCultureIgnoreCase) && !("I".Equals(_dr["Record Type-I"].ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            {
                                continue;
                            }
                        }
                        // Set 2 and set 3 of Type of Income are translated only when that set
                        // already has some value. This keeps a default translation from filling an
                        // unused set, which would then fail mandatory and duplicate checks.
                        if (Array.IndexOf(_fieldsTaxRecord, _trsetting.BankFieldName) != -1)
                        {
                            // For example, a "Type of Income (2)" rule is skipped on a W row whose
                            // six set-2 fields are all empty.
                            if (_trsetting.BankFieldName.Equals("Type of Income (2)", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (!DoTypeofIncomeFieldsHaveValue(_dr, 2))
                                {
                                    continue;
                                }
                            }
                            // Set 3 follows the same rule, with DoTypeofIncomeFieldsHaveValue
                            // called for set number 3.
                            if (_trsetting.BankFieldName.Equals("Type of Income (3)", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (!DoTypeofIncomeFieldsHaveValue(_dr, 3))
                                {
                                    continue;
                                }
                            }
                        }
                        // An empty CustomerValue means an unconditional overwrite with BankValue.
                        // Otherwise the replacement happens only when the current value equals
                        // CustomerValue, ignoring case.
                        if (_trsetting.CustomerValue == string.Empty)
                        {
                            // For example, a rule with an empty CustomerValue and the BankValue
                            // "C" writes "C" into the field on every row that passed the tests
                            // above, replacing whatever was mapped.
                            _dr[_trsetting.BankFieldName] = _trsetting.BankValue;
                        }
                        else
                        {
                            // For example, CustomerValue "Y" with BankValue "1" turns "y" or "Y"
                            // into "1" and leaves "N" unchanged.
                            if (_trsetting.CustomerValue.Equals(_dr[_trsetting.BankFieldName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                _dr[_trsetting.BankFieldName] = _trsetting.BankValue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the lookup and calculation steps, this step rethrows failures as a plain
                // Exception, not as a MagicException.
                throw new Exception(string.Format("Error applying Translation Settings(ApplyTranslation) : {0}", ex.Message));
            }
        }
        /// <summary>
        /// Lookups apply to payment fields of P rows only.
        /// </summary>
        protected override void ApplyLookup()
        {
            // i is the index of the current P row among P rows only. It selects the matching row
            // in _tblPaymentSrc, so the preview's P rows must stay in source order. The error
            // message reports this index, which starts at 0.
            int i = 0;

            // A failure stops the whole lookup pass. Rows already processed keep their new values,
            // because every change is made in place.
            try
            {
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    // A row counts as a P row only when both tests pass. Only the exact uppercase
                    // letter "P" passes, unlike the case-insensitive test in ApplyTranslation.
                    if (_dr["Record Type-P"] == DBNull.Value) continue;// Continue For
                    if (_dr["Record Type-P"].ToString() != "P") continue;// Continue For

                    // Lookup settings are applied in their configured order. Each one reads the
                    // source column named by SourceFieldName from the matching source payment row.
                    foreach (LookupSetting _lSetting in _DataModel.LookupSettings)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord, _lSetting.BankFieldName) == -1) continue;//Continue For
                        // Value and key names are cut at the first hyphen. For example,
                        // "Code-Description" becomes "Code". A setting without a hyphen is used
                        // whole.
                        _dr[_lSetting.BankFieldName] = GetLookupValue(_lSetting.TableName, _tblPaymentSrc.Rows[i][_lSetting.SourceFieldName].ToString(), _lSetting.LookupValue.Split('-')[0], _lSetting.LookupKey.Split('-')[0]);
                    }
                    // i advances once per P row, after all settings are applied. The third P row
                    // therefore reads _tblPaymentSrc.Rows[2].
                    i += 1;
                }
            }
            catch (Exception ex)
            {
                // The reported number is the zero-based position among P rows when the failure
                // happened, not the row number in the preview.
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format("Error applying Lookup Settings(ApplyLookup) at Recod: {0} Error: {1}", i, ex.Message));
            }
        }

        /// <summary>
        /// Evaluates Operand1 Operator1 Operand2, then optionally Operator2 Operand3, on the raw
        /// source payment columns rather than on mapped values. For example, 100 + 20 - 5 = 115.
        /// </summary>
        protected override void ApplyCalculation()
        {
            // i is the zero-based position among P rows, and it selects the source payment row in
            // the same way as in ApplyLookup.
            int i = 0;
            decimal outdecimal = new decimal();

            try
            {
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    // Only rows whose Record Type-P is exactly "P" take part and advance i, so the
                    // n-th P row always reads source row n - 1.
                    if (_dr["Record Type-P"] == DBNull.Value) continue;// Continue For
                    if (_dr["Record Type-P"].ToString() != "P") continue;// Continue For

                    // Every calculated field of the payment record is recomputed for each P row.
                    // Settings for fields of other record types are skipped.
                    foreach (CalculatedField _CF in _DataModel.CalculatedFields)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord, _CF.BankFieldName) == -1) continue;//Continue For

                        //Calculation on exact columns vlaues = MAG-60
                        if (_CF.Operator1 == "+")
                        {
                            // A null or non-numeric source cell makes Convert.ToDecimal throw. The
                            // catch then reports the P-row index i.
                            outdecimal = Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand1]) + Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand2]);
                        }
                        else
                        {
                            // Any Operator1 other than "+" subtracts. The operands are column
                            // names in _tblPaymentSrc, not bank field names, so mapping and
                            // translation do not affect them.
                            outdecimal = Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand1]) - Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand2]);
                        }

                        // An Operator2 that is neither "+" nor "-" leaves the two-operand result
                        // unchanged.
                        if (_CF.Operator2 == "+")
                        {
                            // A third operand is read only when Operator2 is "+" or "-".
                            outdecimal += Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand3]);
                        }
                        else if (_CF.Operator2 == "-")
                        {
                            outdecimal -= Convert.ToDecimal(_tblPaymentSrc.Rows[i][_CF.Operand3]);
                        }
                        // Decimal addition keeps the larger scale of its inputs, so 100.50 + 20
                        // gives "120.50". ToString uses the current culture's decimal separator.
                        _dr[_CF.BankFieldName] = outdecimal.ToString();
                    }
                    i += 1;
                }
            }
            catch (Exception ex)
            {
                // As in ApplyLookup, the number in the message is the zero-based position among P
                // rows.
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format("Error applying Calculation Settings(ApplyCalculation) at Recod: {0} Error: {1}", i, ex.Message));
            }
        }

        /// <summary>
        /// Manipulations run in their configured order, so each one works on the result of the
        /// previous one for the same field.
        /// </summary>
        protected override void ApplyStringManipulation()
        {
            // A failure on any row stops the pass. Earlier rows and earlier settings keep the
            // changes already made.
            try
            {
                string _value;

                foreach (StringManipulation _manipulation in _DataModel.StringManipulations)
                {
                    // Each manipulation visits every preview row, and the checks below keep it to
                    // rows of the field's own record type.
                    foreach (DataRow _dr in _PreviewTable.Rows)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord, _manipulation.BankFieldName) != -1)
                        {
                            // The record-type letters are compared exactly, including case, so a
                            // row holding "p" is not treated as a P row here.
                            if (_dr["Record Type-P"] == DBNull.Value) continue;// Continue For
                            if (_dr["Record Type-P"].ToString() != "P") continue;// Continue For
                        }
                        else if (Array.IndexOf(_fieldsTaxRecord, _manipulation.BankFieldName) != -1)
                        {
                            // Manipulations of tax fields run only on rows whose Record Type-W is
                            // exactly "W".
                            if (_dr["Record Type-W"] == DBNull.Value) continue;// Continue For
                            if (_dr["Record Type-W"].ToString() != "W") continue;// Continue For
                        }
                        else if (Array.IndexOf(_fieldsInvoiceRecord, _manipulation.BankFieldName) != -1)
                        {
                            // Manipulations of invoice fields run only on rows whose Record Type-I
                            // is exactly "I". A field in none of the three lists is changed on
                            // every row.
                            if (_dr["Record Type-I"] == DBNull.Value) continue;// Continue For
                            if (_dr["Record Type-I"].ToString() != "I") continue;// Continue For
                        }

                        // A BankFieldName that is not a preview column makes the DataRow indexer
                        // throw, and the catch below reports it.
                        _value = _dr[_manipulation.BankFieldName].ToString();

                        // Empty values are skipped, so the length-based functions below never see
                        // a zero-length string.
                        if (_value == string.Empty) continue;//Continue For

                        // A FunctionName that matches none of the cases leaves the value as it
                        // was. The value is still written back to the cell.
                        switch (_manipulation.FunctionName)
                        {
                            // LEFT keeps the first N characters. For example, "ABC12345" with LEFT
                            // 3 gives "ABC".
                            case "LEFT":
                                // Substring throws when the count exceeds the value's length. The
                                // exception becomes the method's error message.
                                _value = _value.Substring(0, (int)_manipulation.NumberOfCharacters);
                                break;
                            // RIGHT with N larger than the value's length gives a negative start
                            // index, and Substring rejects it.
                            case "RIGHT":
                                // Example: "ABC12345" with RIGHT 4 gives "2345".
                                _value = _value.Substring(_value.Length - (int)_manipulation.NumberOfCharacters);
                                break;
                            // SUBSTRING also throws when the start plus the length goes past the
                            // end of the value.
                            case "SUBSTRING":
                                // StartingPosition is 1-based. Example: "ABCDEF" with start 2 and
                                // length 3 gives "BCD".
                                _value = _value.Substring((int)_manipulation.StartingPosition - 1, (int)_manipulation.NumberOfCharacters);
                                break;
                            case "REMOVE":
                                // The removed text is taken by position, but Replace removes every
                                // occurrence of it. Example: "ABAB" with start 1 and length 2
                                // gives "", not "AB".
                                _value = _value.Replace(_value.Substring((int)_manipulation.StartingPosition - 1, (int)_manipulation.NumberOfCharacters), "");
                                break;
                            case "REMOVE LAST":
                                // Example: "12345" with REMOVE LAST 2 gives "123". When the length
                                // is 2 or less, the result is "".
                                if (_value.Length > _manipulation.NumberOfCharacters.Value)
                                {
                                    _value = _value.Substring(0, _value.Length - (int)_manipulation.NumberOfCharacters);
                                }
                                else
                                {
                                    _value = "";
                                }
                                break;
                        }

                        _dr[_manipulation.BankFieldName] = _value;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception that carries only the message.
                throw new Exception(string.Format("Error applying String Manipulation Settings(ApplyStringManipulation) : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Only the first preview row carries the format code, so the header comes from row 0. An
        /// empty table throws here.
        /// </summary>
        protected override void GenerateHeader()
        {
            // The header line is the File Format Type text of row 0, which ReadAllSourceData sets
            // to "F2".
            _Header = _PreviewTable.Rows[0]["File Format Type"].ToString();
        }

        /// <summary>
        /// Normalises values before validation, so Validate checks the cleaned values rather than
        /// the raw ones.
        /// </summary>
        protected override void FormatOutput()
        {
            string fieldName = string.Empty;
            string amountFieldName = string.Empty;
            string taxrateFieldName = string.Empty;
            string txntaxamountFieldName = string.Empty;
            // checknumeric receives only the results of the TryParse checks. The stored values are
            // rewritten as text.
            decimal checknumeric;

            // Each row is handled by its record-type letter, compared exactly. P is tested first,
            // then W, then I, and a row holding none of these letters is left unchanged.
            foreach (DataRow _dr in _PreviewTable.Rows)
            {
                if (_dr["Record Type-P"].ToString() == "P")
                {
                    // Upper-casing lets values such as "ben" or "our" reach Validate as "BEN" or
                    // "OUR".
                    if (!HelperModule.IsNothingOrEmptyString(_dr["Bank Charge"]))
                    {
                        _dr["Bank Charge"] = _dr["Bank Charge"].ToString().ToUpper();
                    }

                    if (!HelperModule.IsNothingOrEmptyString(_dr["Service Type"]))
                    {
                        // Pads with zeros to the configured length. For example, "1" with length 2
                        // becomes "01", which lets a one-digit entry match the Service Type list
                        // checked in Validate.
                        _dr["Service Type"] = _dr["Service Type"].ToString().PadLeft(TblBankFields["Service Type"].DataLength.Value, '0');
                    }

                    // A blank delivery method defaults to "C". Any other value is upper-cased and
                    // stripped of double quotes.
                    if (HelperModule.IsNothingOrEmptyString(_dr["WHT Delivery Method"]))
                    {
                        // The default "C" is one of the three delivery codes that Validate
                        // accepts: C, R and M.
                        _dr["WHT Delivery Method"] = "C";
                    }
                    else
                    {
                        // For example, r wrapped in double quotes becomes R. Removing the quotes
                        // also keeps them out of the quote check at the end of Validate.
                        _dr["WHT Delivery Method"] = _dr["WHT Delivery Method"].ToString().ToUpper().Replace("\"", "");
                    }

                    if (_dr["Account No."] != string.Empty)
                    {
                        // Brackets and hyphens are removed and other characters stay. For example,
                        // "(02) 123-4567" becomes "02 1234567", and Validate's digits-only rule
                        // then reports the remaining space.
                        _dr["Account No."] = _dr["Account No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "");
                    }

                    if (_dr["Gross Amount"] != string.Empty)
                    {
                        // The thousand separator is stripped only when the value already parses as
                        // a decimal under the current culture. A value that fails parsing is left
                        // as is for Validate to report.
                        if (decimal.TryParse(_dr["Gross Amount"].ToString(), out checknumeric))
                        {
                            // For example, with "," as ThousandSeparator, "1,234.50" becomes
                            // "1234.50".
                            _dr["Gross Amount"] = _dr["Gross Amount"].ToString().Replace(_DataModel.ThousandSeparator, "");
                        }
                    }

                    if (_dr["Fax No."] != string.Empty)
                    {
                        // Fax numbers are cleaned the same way as account numbers before the
                        // digits-only check.
                        _dr["Fax No."] = _dr["Fax No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "");
                    }

                    if (_dr["E-mail Address"] != string.Empty)
                    {
                        _dr["E-mail Address"] = _dr["E-mail Address"].ToString().Replace(",", ";");

                        StringBuilder sb = new StringBuilder();

                        foreach (string _value in _dr["E-mail Address"].ToString().Split(';'))
                        {
                            sb.Append(_value.Trim());
                            sb.Append(";");
                        }
                        _dr["E-mail Address"] = sb.ToString().Substring(0, sb.ToString().Length - 1);
                    }
                }
                else if (_dr["Record Type-W"].ToString() == "W")
                {
                    // Amount Paid of all three sets loses its thousand separators under the same
                    // parse-first rule as Gross Amount.
                    for (int iSetID = 1; iSetID <= 3; iSetID++)
                    {
                        fieldName = string.Format("Amount Paid ({0})", iSetID);
                        if (_dr[fieldName] != string.Empty)
                        {
                            if (decimal.TryParse(_dr[fieldName].ToString(), out checknumeric))
                            {
                                // Tax Rate and WHT Amount are not cleaned of separators here. Only
                                // Amount Paid is.
                                _dr[fieldName] = _dr[fieldName].ToString().Replace(_DataModel.ThousandSeparator, "");
                            }
                        }
                    }

                    // The WHT Amount is recomputed from Amount Paid and Tax Rate, replacing
                    // whatever was mapped. For example, 1000 at 3 gives 30. When either value does
                    // not parse, the mapped WHT Amount is kept.
                    for (int iSetID = 1; iSetID <= 3; iSetID++)
                    {
                        amountFieldName = string.Format("Amount Paid ({0})", iSetID);
                        taxrateFieldName = string.Format("Tax Rate ({0})", iSetID);
                        txntaxamountFieldName = string.Format("WHT Amount ({0})", iSetID);
                        if (_dr[taxrateFieldName] != string.Empty)
                        {
                            if (decimal.TryParse(_dr[amountFieldName].ToString(), out checknumeric) && decimal.TryParse(_dr[taxrateFieldName].ToString(), out checknumeric))
                            {
                                // This runs after the separator loop above, so Amount Paid is
                                // already plain. Decimal.Parse uses the current culture, the same
                                // as the TryParse checks that guard it.
                                _dr[txntaxamountFieldName] = (Decimal.Parse(_dr[amountFieldName].ToString()) * Decimal.Parse(_dr[taxrateFieldName].ToString()) / 100).ToString();
                            }
                        }
                    }
                }
                else if (_dr["Record Type-I"].ToString() == "I")
                {
                    //For Future Use
                }
            }
        }

        /// <summary>
        /// Reports blank mandatory fields for each record type. Row numbers in the messages start
        /// at 1.
        /// </summary>
        protected override void ValidateMandatoryFields()
        {
            // irow is the zero-based position in _PreviewTable, and the messages add 1 to it.
            int irow = 0;
            bool isPRecord = false;
            bool isTRecord = false;
            bool isIRecord = false;

            // An empty preview table makes Rows[0] throw, and that comes back as the
            // mandatory-field error.
            try
            {
                //Both File Format Type = F2
                if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0]["File Format Type"]))
                {
                    // The header check reports row 1, because irow is still 0 at this point.
                    AddValidationError("File Format Type", _PreviewTable.Columns["File Format Type"].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Header", "", "File Format Type"), irow + 1, true);
                }
                foreach (DataRow r in _PreviewTable.Rows)
                {
                    //Both Record Type-P and Gross Amount Must Not be Blank
                    IdentifyRecordType(r, ref isPRecord, ref isTRecord, ref isIRecord);

                    // P is tested before W and I. A row holding fields of more than one group is
                    // therefore checked here only against the first group found, and Validate
                    // reports the mix itself.
                    if (isPRecord)
                    {
                        // Seven payment fields are required. Beneficiary Name, the contact fields,
                        // WHT Delivery Method and Consolidate Field may be blank.
                        foreach (string _col in new string[] { "Record Type-P", "Account No.", "Bank Code", "Branch Code", "Bank Charge", "Service Type", "Gross Amount" })
                        {
                            if (HelperModule.IsNothingOrEmptyString(r[_col]))
                            {
                                AddValidationError(_col, _PreviewTable.Columns[_col].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", irow + 1, _col), irow + 1, true);
                            }
                        }
                    }
                    else if (isTRecord)
                    {
                        // All three Amount Paid and WHT Amount sets are mandatory on a W row, not
                        // only set 1.
                        foreach (string _col in new string[] { "Record Type-W", "W/H Tax No.", "Name", "Address", "Tax ID/ID Card No.", "Tax Form", "Type of Income (1)", "Amount Paid (1)", "WHT Amount (1)", "WHT Amount (2)", "WHT Amount (3)", "Amount Paid (2)", "Amount Paid (3)" })
                        {
                            if (HelperModule.IsNothingOrEmptyString(r[_col]))
                            {
                                AddValidationError(_col, _PreviewTable.Columns[_col].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", irow + 1, _col), irow + 1, true);
                            }
                        }
                    }
                    else if (isIRecord)
                    {
                        foreach (string _col in new string[] { "Record Type-I", "Invoice No.", "Invoice Date", "Net Amount" })
                        {
                            if (HelperModule.IsNothingOrEmptyString(r[_col]))
                            {
                                AddValidationError(_col, _PreviewTable.Columns[_col].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", irow + 1, _col), irow + 1, true);
                            }
                        }
                    }

                    // irow advances for every row, whatever its record type.
                    irow++;
                }
            }
            catch (Exception ex)
            {
                // The wrapper keeps only the message of the original exception.
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Error on validating Mandatory Fields: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Field-level rules per record type. Each row is first classified by which field groups
        /// hold any value. Row numbers in the messages start at 1.
        /// </summary>
        protected override void Validate()
        {
            // IdentifyRecordType resets these flags for each row.
            bool isPRecord = false;
            bool isTRecord = false;
            bool isIRecord = false;

            int irow = 0;

            // parsedNumeric and parsedNumeric2 are shared by all fields, and each TryParse
            // overwrites them.
            decimal parsedNumeric = new decimal();
            decimal parsedNumeric2 = new decimal();
            string _fieldname = string.Empty;
            // dtTest only receives the parsed date. The checks use just the pass or fail result.
            DateTime dtTest = new DateTime();

            // Matches any character that is not an ASCII letter or digit, so IsMatch returning
            // true means the text contains something outside A-Z, a-z and 0-9.
            Regex specialCharactersFilter = new Regex("[^0-9A-Za-z]", RegexOptions.Compiled);
            // Matches any non-digit, so values such as "12.5", "-3" or "12 34" fail the
            // digits-only checks.
            Regex nonNumericFilter = new Regex("[^0-9]", RegexOptions.Compiled);
            Regex emailfilter = new Regex(@"^[a-z0-9_-]+(\.[a-z0-9_-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*$",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            try
            {
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    //Ensure only 1 record type information is having information
                    IdentifyRecordType(_dr, ref isPRecord, ref isTRecord, ref isIRecord);

                    // A row must hold values from exactly one of the three field groups. For
                    // example, a P row that also has Name filled in, or a row with every field
                    // empty, gets one error and none of the other checks, including the quote
                    // check.
                    if (isPRecord && isTRecord && !isIRecord || isPRecord && isIRecord && !isTRecord || isTRecord && isIRecord && !isPRecord || (isPRecord && isTRecord && isIRecord) || (!isPRecord && !isTRecord && !isIRecord))
                    {
                        AddValidationError("", 1, string.Format(MsgReader.GetString("E09030220"), irow + 1), irow + 1, true);
                        continue;
                    }

                    // Only the first row is checked for the format code, which must be F2 in any
                    // case, and for being a P row.
                    if (irow == 0)
                    {
                        //First Row
                        //Both File Format Type = F2

                        if ((_dr["File Format Type"] ?? "").ToString().ToUpper() != "F2")
                        {
                            AddValidationError("File Format Type", _PreviewTable.Columns["File Format Type"].Ordinal + 1, string.Format(MsgReader.GetString("E09030050"), "Record", irow + 1, "File Format Type", "'F2'"), irow + 1, true);
                        }

                        //First Row
                        //Payment Record Must Exists
                        if (!isPRecord)
                        {
                            AddValidationError("Record Type-P", _PreviewTable.Columns["Record Type-P"].Ordinal + 1, string.Format(MsgReader.GetString("E09030050"), "Record", irow + 1, "Record Type-P", "'P'"), irow + 1, true);
                        }
                    }

                    if (isPRecord)
                    {
                        #region Payment Record
                        //If Not Empty, Must Be 'P'
                        if (!(_dr["Record Type-P"].ToString() == "") && !(_dr["Record Type-P"].ToString().ToUpper() == "P"))
                        {
                            // Any other text, including a configured indicator such as "PAY", is
                            // reported. "p" passes because of ToUpper.
                            AddValidationError("Record Type-P", _PreviewTable.Columns["Record Type-P"].Ordinal + 1, string.Format(MsgReader.GetString("E09030050"), "Record", irow + 1, "Record Type-P", "'P'"), irow + 1, true);
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Account No."] == string.Empty))
                        {
                            // Account No. must be digits only once FormatOutput has removed
                            // brackets and hyphens.
                            if (nonNumericFilter.IsMatch(_dr["Account No."].ToString()))
                            {
                                AddValidationError("Account No.", _PreviewTable.Columns["Account No."].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Account No."), irow + 1, true);
                            }
                        }

                        if (!(_dr["Bank Code"] == string.Empty))
                        {
                            // Bank Code must be digits only.
                            if (nonNumericFilter.IsMatch(_dr["Bank Code"].ToString()))
                            {
                                AddValidationError("Bank Code", _PreviewTable.Columns["Bank Code"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Bank Code"), irow + 1, true);
                            }
                        }

                        if (!(_dr["Branch Code"] == string.Empty))
                        {
                            // Branch Code must be digits only.
                            if (nonNumericFilter.IsMatch(_dr["Branch Code"].ToString()))
                            {
                                AddValidationError("Branch Code", _PreviewTable.Columns["Branch Code"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Branch Code"), irow + 1, true);
                            }
                        }

                        if (!(_dr["Bank Charge"].ToString() == string.Empty))
                        {
                            // Bank Charge must be BEN or OUR, in any case.
                            if (!(_dr["Bank Charge"].ToString().ToUpper() == "BEN") && !(_dr["Bank Charge"].ToString().ToUpper() == "OUR"))
                            {
                                AddValidationError("Bank Charge", _PreviewTable.Columns["Bank Charge"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "Bank Charge"), irow + 1, true);
                            }
                        }

                        if (!(_dr["Service Type"].ToString() == string.Empty))
                        {
                            bool blnServiceType = false;

                            // The comparison is exact. FormatOutput has already zero-padded the
                            // value, so "1" arrives here as "01" when the configured length is 2.
                            foreach (string _serviceType in new string[] { "01", "02", "03", "04", "05", "06", "07", "59" })
                            {
                                // The accepted values are 01 to 07 and 59.
                                if (_dr["Service Type"].ToString() == _serviceType)
                                {
                                    blnServiceType = true;
                                    break;
                                }
                            }

                            if (!blnServiceType)
                            {
                                AddValidationError("Service Type", _PreviewTable.Columns["Service Type"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "Service Type"), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Gross Amount"].ToString() == string.Empty))
                        {
                            // Digits are counted on decimal.ToString(), which keeps the parsed
                            // scale. "12.50" has two decimals and passes, while "12.345" fails the
                            // two-decimal rule. A leading "-" counts toward the 13 integer digits.
                            if (decimal.TryParse(_dr["Gross Amount"].ToString(), out parsedNumeric))
                            {
                                // decimal.ToString uses the current culture. Where that culture's
                                // decimal separator is not ".", no point is found and the whole
                                // text is counted against the 13-digit limit.
                                if (parsedNumeric.ToString().IndexOf(".") > 0)
                                {
                                    if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("Gross Amount", _PreviewTable.Columns["Gross Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, "Gross Amount"), irow + 1, true);
                                    }
                                    if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 13)
                                    {
                                        AddValidationError("Gross Amount", _PreviewTable.Columns["Gross Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Gross Amount", "13"), irow + 1, true);
                                    }
                                }
                                else
                                {
                                    // For example, 12345678901234 has 14 digits and fails.
                                    if (parsedNumeric.ToString().Length > 13)
                                    {
                                        AddValidationError("Gross Amount", _PreviewTable.Columns["Gross Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Gross Amount", "13"), irow + 1, true);
                                    }
                                }
                            }
                            else
                            {
                                // Text that does not parse as a decimal gets the numeric error
                                // instead of the digit-count errors.
                                AddValidationError("Gross Amount", _PreviewTable.Columns["Gross Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Gross Amount"), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Fax No."] == string.Empty))
                        {
                            // After FormatOutput's clean-up, any remaining space or plus sign
                            // fails this check.
                            if (nonNumericFilter.IsMatch(_dr["Fax No."].ToString()))
                            {
                                AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Fax No."), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be C, R or M
                        if (!(_dr["WHT Delivery Method"].ToString() == string.Empty))
                        {
                            // Accepted values are C, R or M, in any case. FormatOutput has already
                            // replaced a blank with C.
                            if (!(_dr["WHT Delivery Method"].ToString().ToUpper() == "C") && !(_dr["WHT Delivery Method"].ToString().ToUpper() == "R") && !(_dr["WHT Delivery Method"].ToString().ToUpper() == "M"))
                            {
                                AddValidationError("WHT Delivery Method", _PreviewTable.Columns["WHT Delivery Method"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "WHT Delivery Method"), irow + 1, true);
                            }
                        }

                        // These free-text fields must pass IsValidiFTS2Text's byte-range test.
                        foreach (string _fieldName in new string[] { "Beneficiary Name", "E-mail Address", "Attention", "Message to Beneficiary" })
                        {
                            if (!(_dr[_fieldName] == string.Empty))
                            {
                                if (!IsValidiFTS2Text(_dr[_fieldName].ToString()))
                                {
                                    AddValidationError(_fieldName, _PreviewTable.Columns[_fieldName].Ordinal + 1, string.Format(MsgReader.GetString("E09020100"), "Record", irow + 1, _fieldName), irow + 1, true);
                                }
                            }
                        }

                        //E-mail Address Validation
                        if (!(_dr["E-mail Address"].ToString() == string.Empty))
                        {
                            // Each ";"-separated address must match the pattern. The loop stops at
                            // the first bad one, so a field gets at most one e-mail error.
                            foreach (string mailAddress in _dr["E-mail Address"].ToString().Split(';'))
                            {
                                if (!emailfilter.IsMatch(mailAddress))
                                {
                                    AddValidationError("E-mail Address", _PreviewTable.Columns["E-mail Address"].Ordinal + 1, string.Format(MsgReader.GetString("E09030022"), "Record", irow + 1, "E-mail Address"), irow + 1, true);
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                    else if (isTRecord)
                    {
                        #region Tax Record
                        //If Not Empty, Must Be 'W'
                        if (!(_dr["Record Type-W"].ToString() == "") && !(_dr["Record Type-W"].ToString().ToUpper() == "W"))
                        {
                            // As for P rows, "w" passes and any other text is reported.
                            AddValidationError("Record Type-W", _PreviewTable.Columns["Record Type-W"].Ordinal + 1, string.Format(MsgReader.GetString("E09030050"), "Record", irow + 1, "Record Type-W", "'W'"), irow + 1, true);
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Tax ID/ID Card No."].ToString() == string.Empty))
                        {
                            // Tax ID must be digits only, and the check below requires a length of
                            // 10 or 13.
                            if (nonNumericFilter.IsMatch(_dr["Tax ID/ID Card No."].ToString()))
                            {
                                AddValidationError("Tax ID/ID Card No.", _PreviewTable.Columns["Tax ID/ID Card No."].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Tax ID/ID Card No."), irow + 1, true);
                            }
                            // Length is checked separately from the digits rule, so a value can
                            // get both errors. Only lengths 10 and 13 are accepted.
                            if (!(_dr["Tax ID/ID Card No."].ToString().Length == 10) && !(_dr["Tax ID/ID Card No."].ToString().Length == 13))
                            {
                                AddValidationError("Tax ID/ID Card No.", _PreviewTable.Columns["Tax ID/ID Card No."].Ordinal + 1, string.Format(MsgReader.GetString("E09060010"), "Record", irow + 1, "Tax ID/ID Card No."), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["No. (in the form)"] == string.Empty))
                        {
                            // No. (in the form) must be digits only.
                            if (nonNumericFilter.IsMatch(_dr["No. (in the form)"].ToString()))
                            {
                                AddValidationError("No. (in the form)", _PreviewTable.Columns["No. (in the form)"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "No. (in the form)"), irow + 1, true);
                            }
                        }

                        //Must Be Value 1 to 7
                        if (!(_dr["Tax Form"].ToString() == string.Empty))
                        {
                            // The value is parsed as a decimal, so "03" or "2.5" fall inside 1 to
                            // 7 and pass.
                            if (decimal.TryParse(_dr["Tax Form"].ToString(), out parsedNumeric))
                            {
                                if (parsedNumeric < 1 || parsedNumeric > 7)
                                {
                                    AddValidationError("Tax Form", _PreviewTable.Columns["Tax Form"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "Tax Form"), irow + 1, true);
                                }
                            }
                            else
                            {
                                AddValidationError("Tax Form", _PreviewTable.Columns["Tax Form"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "Tax Form"), irow + 1, true);
                            }
                        }

                        //Must Be Value 1 to 4
                        if (!(_dr["The Payer of Income"].ToString() == string.Empty))
                        {
                            // Payer code 4 requires a description. Codes 1 to 3 must leave the
                            // description blank.
                            if (decimal.TryParse(_dr["The Payer of Income"].ToString(), out parsedNumeric))
                            {
                                if (parsedNumeric < 1 || parsedNumeric > 4)
                                {
                                    AddValidationError("The Payer of Income", _PreviewTable.Columns["The Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "The Payer of Income"), irow + 1, true);
                                }
                                if (parsedNumeric == 4)
                                {
                                    if (HelperModule.IsNothingOrEmptyString(_dr["The Payer of Income Description"]))
                                    {
                                        AddValidationError("The Payer of Income Description", _PreviewTable.Columns["The Payer of Income Description"].Ordinal + 1, string.Format(MsgReader.GetString("E09050010"), "Record", irow + 1, "The Payer of Income Description", "'The Payer of Income' is '4'"), irow + 1, true);
                                    }
                                }
                                else
                                {
                                    if (!HelperModule.IsNothingOrEmptyString(_dr["The Payer of Income Description"]))
                                    {
                                        AddValidationError("The Payer of Income Description", _PreviewTable.Columns["The Payer of Income Description"].Ordinal + 1, string.Format(MsgReader.GetString("E09050011"), "Record", irow + 1, "The Payer of Income Description", "'The Payer of Income' is not '4'"), irow + 1, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("The Payer of Income", _PreviewTable.Columns["The Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, "The Payer of Income"), irow + 1, true);
                            }
                        }

                        // The three income sets are checked in turn: code, tax rate, WHT amount,
                        // date and amount paid.
                        for (int iSetID = 1; iSetID <= 3; iSetID++)
                        {
                            _fieldname = string.Format("Type of Income ({0})", iSetID);
                            if (!(_dr[_fieldname].ToString() == string.Empty))
                            {
                                // A code that parses is checked for duplicates, for membership in
                                // the allowed list and against the description rules. A code that
                                // does not parse gets the invalid-value error.
                                if (decimal.TryParse(_dr[_fieldname].ToString(), out parsedNumeric))
                                {
                                    // Only set 1 runs the duplicate-code comparisons. Set 1 is
                                    // compared against sets 2 and 3, and set 2 against set 3; the
                                    // set 2 against set 3 test runs only when set 2 is filled.
                                    if (iSetID == 1)
                                    {
                                        if (!(_dr["Type of Income (2)"] == string.Empty))
                                        {
                                            if (decimal.TryParse(_dr["Type of Income (2)"].ToString(), out parsedNumeric2))
                                            {
                                                // The comparison is numeric. For example, set 1 "2"
                                                // and set 2 "2.0" count as equal, and the error is
                                                // reported on set 1.
                                                if (parsedNumeric == Decimal.Parse(_dr["Type of Income (2)"].ToString()))
                                                {
                                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09020202"), "Record", irow + 1, _fieldname), irow + 1, true);
                                                }

                                                if (decimal.TryParse(_dr["Type of Income (3)"].ToString(), out parsedNumeric2))
                                                {
                                                    if (parsedNumeric == Decimal.Parse(_dr["Type of Income (3)"].ToString()))
                                                    {
                                                        AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09020202"), "Record", irow + 1, _fieldname), irow + 1, true);
                                                    }

                                                    // When set 2 equals set 3, the error is reported on
                                                    // the set 2 field.
                                                    if (Decimal.Parse(_dr["Type of Income (2)"].ToString()) == Decimal.Parse(_dr["Type of Income (3)"].ToString()))
                                                    {
                                                        AddValidationError("Type of Income (2)", _PreviewTable.Columns["Type of Income (2)"].Ordinal + 1, string.Format(MsgReader.GetString("E09020202"), "Record", irow + 1, "Type of Income (2)"), irow + 1, true);
                                                    }
                                                }
                                            }
                                        }

                                        if (!(_dr["Type of Income (3)"] == string.Empty))
                                        {
                                            if (decimal.TryParse(_dr["Type of Income (3)"].ToString(), out parsedNumeric2))
                                            {
                                                if (parsedNumeric == Decimal.Parse(_dr["Type of Income (3)"].ToString()))
                                                {
                                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09020202"), "Record", irow + 1, _fieldname), irow + 1, true);
                                                }
                                            }
                                        }
                                    }


                                    // isTRecord is reused here as a "code found" flag. This does
                                    // not affect the branch already taken, and IdentifyRecordType
                                    // resets it on the next row.
                                    isTRecord = false;
                                    // The code must be one of these values. For example, 41 to 47
                                    // are accepted, but 4 and 48 are not.
                                    foreach (int _value in new int[] { 1, 2, 3, 41, 42, 43, 44, 45, 46, 47, 51, 52, 61, 62 })
                                    {
                                        if (parsedNumeric == _value)
                                        {
                                            isTRecord = true;
                                            break;
                                        }
                                    }

                                    if (!isTRecord)
                                    {
                                        AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, _fieldname), irow + 1, true);
                                    }

                                    // Codes 51, 52, 61 and 62 always need a description. Other
                                    // codes need one only when Tax Form is 4 or 7.
                                    switch (_dr[_fieldname].ToString())
                                    {
                                        case "51":
                                        case "52":
                                        case "61":
                                        case "62":
                                            if (HelperModule.IsNothingOrEmptyString(_dr[string.Format("Type of Income ({0}) Description", iSetID)]))
                                            {
                                                AddValidationError(string.Format("Type of Income ({0}) Description", iSetID), _PreviewTable.Columns[string.Format("Type of Income ({0}) Description", iSetID)].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", irow + 1, string.Format("Type of Income ({0}) Description", iSetID)), irow + 1, true);
                                            }
                                            break;
                                        default:
                                            // Tax Form is compared as text here, so only exactly
                                            // "4" or "7" trigger the description requirement.
                                            if ((_dr["Tax Form"].ToString() == "4") || (_dr["Tax Form"].ToString() == "7"))
                                            {
                                                if (HelperModule.IsNothingOrEmptyString(_dr[string.Format("Type of Income ({0}) Description", iSetID)]))
                                                {
                                                    AddValidationError(string.Format("Type of Income ({0}) Description", iSetID), _PreviewTable.Columns[string.Format("Type of Income ({0}) Description", iSetID)].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", irow + 1, string.Format("Type of Income ({0}) Description", iSetID)), irow + 1, true);
                                                }
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    // A non-numeric income code is reported as an invalid value,
                                    // not as a numeric error.
                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", irow + 1, _fieldname), irow + 1, true);
                                }
                            }

                            //Must Be Value 0.01 to 100.00
                            _fieldname = string.Format("Tax Rate ({0})", iSetID);
                            if (!(_dr[_fieldname].ToString() == string.Empty))
                            {
                                if (decimal.TryParse(_dr[_fieldname].ToString(), out parsedNumeric))
                                {
                                    // The range is 0.01 to 100 inclusive. The three-integer-digit
                                    // check below is stricter than the range only for negative
                                    // values such as "-100".
                                    if (parsedNumeric < 0.01m || parsedNumeric > 100m)
                                    {
                                        AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050050"), "Record", irow + 1, _fieldname, "0.01", "100.00"), irow + 1, true);
                                    }

                                    if (parsedNumeric.ToString().IndexOf(".") > 0)
                                    {
                                        // For example, 3.125 has three decimals and fails, while
                                        // 3.50 passes.
                                        if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, _fieldname), irow + 1, true);
                                        }
                                        if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 3)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "3"), irow + 1, true);
                                        }
                                    }
                                    else
                                    {
                                        if (parsedNumeric.ToString().Length > 3)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "3"), irow + 1, true);
                                        }
                                    }
                                }
                                else
                                {
                                    // Tax rate text that is not numeric gets the numeric error.
                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, _fieldname), irow + 1, true);
                                }
                            }

                            //Must Not Exceed Amount Paid, 13 integer digits, 2 decimals
                            _fieldname = string.Format("WHT Amount ({0})", iSetID);
                            if (!(_dr[_fieldname].ToString() == string.Empty))
                            {
                                if (decimal.TryParse(_dr[_fieldname].ToString(), out parsedNumeric))
                                {
                                    if (decimal.TryParse(_dr[string.Format("Amount Paid ({0})", iSetID)].ToString(), out parsedNumeric2))
                                    {
                                        // The WHT Amount of a set must not exceed the Amount Paid
                                        // of the same set. The comparison runs only when both
                                        // values parse.
                                        if (parsedNumeric > Decimal.Parse(_dr[string.Format("Amount Paid ({0})", iSetID)].ToString()))
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09020201"), "Record", irow + 1, _fieldname), irow + 1, true);
                                        }
                                    }
                                    // The digit limits are the same as for Gross Amount: two
                                    // decimals and 13 integer digits.
                                    if (parsedNumeric.ToString().IndexOf(".") > 0)
                                    {
                                        if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, _fieldname), irow + 1, true);
                                        }
                                        if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 13)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "13"), irow + 1, true);
                                        }
                                    }
                                    else
                                    {
                                        if (parsedNumeric.ToString().Length > 13)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "13"), irow + 1, true);
                                        }
                                    }
                                }
                                else
                                {
                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, _fieldname), irow + 1, true);
                                }
                            }

                            //Must Be a Valid Date
                            _fieldname = string.Format("Date ({0})", iSetID);
                            if (!(_dr[_fieldname].ToString() == string.Empty))
                            {
                                // The date is accepted in the bank field's configured format or in
                                // "yMMdd", whichever parses.
                                if (!(HelperModule.IsDateDataType(_dr[_fieldname].ToString(), "", TblBankFields[_fieldname].DateFormat, ref dtTest, true)) &&
                                    !(HelperModule.IsDateDataType(_dr[_fieldname].ToString(), "", "yMMdd", ref dtTest, true)))
                                {
                                    // A single date error is reported for the set only when both
                                    // formats fail.
                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", irow + 1, _fieldname), irow + 1, true);
                                }
                            }

                            _fieldname = string.Format("Amount Paid ({0})", iSetID);
                            if (!(_dr[_fieldname].ToString() == string.Empty))
                            {
                                // Amount Paid follows the same rules of two decimals and 13
                                // integer digits.
                                if (decimal.TryParse(_dr[_fieldname].ToString(), out parsedNumeric))
                                {
                                    if (parsedNumeric.ToString().IndexOf(".") > 0)
                                    {
                                        if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, _fieldname), irow + 1, true);
                                        }
                                        if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 13)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "13"), irow + 1, true);
                                        }
                                    }
                                    else
                                    {
                                        if (parsedNumeric.ToString().Length > 13)
                                        {
                                            AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, _fieldname, "13"), irow + 1, true);
                                        }
                                    }
                                }
                                else
                                {
                                    AddValidationError(_fieldname, _PreviewTable.Columns[_fieldname].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, _fieldname), irow + 1, true);
                                }
                            }
                        }

                        // Free-text fields on a W row are checked against the same byte range as
                        // text on a P row.
                        foreach (string _fieldName in new string[] { "W/H Tax No.", "Name", "Address", "The Payer of Income Description", "Type of Income (1) Description", "Type of Income (2) Description", "Type of Income (3) Description" })
                        {
                            if (!(_dr[_fieldName] == string.Empty))
                            {
                                if (!IsValidiFTS2Text(_dr[_fieldName].ToString()))
                                {
                                    AddValidationError(_fieldName, _PreviewTable.Columns[_fieldName].Ordinal + 1, string.Format(MsgReader.GetString("E09020100"), "Record", irow + 1, _fieldName), irow + 1, true);
                                }
                            }
                        }
                        #endregion
                    }
                    else if (isIRecord)
                    {
                        #region Invoice Record
                        //If Not Empty, Must Be 'I'
                        if (!(_dr["Record Type-I"].ToString() == "") && !(_dr["Record Type-I"].ToString().ToUpper() == "I"))
                        {
                            // As for the other record types, "i" passes and any other text is
                            // reported.
                            AddValidationError("Record Type-I", _PreviewTable.Columns["Record Type-I"].Ordinal + 1, string.Format(MsgReader.GetString("E09030050"), "Record", irow + 1, "Record Type-I", "'I'"), irow + 1, true);
                        }

                        //If Not Empty, Must Be Alphanumeric
                        if (!(_dr["Invoice No."] == string.Empty))
                        {
                            // Invoice No. may hold only ASCII letters and digits. "INV001" passes,
                            // while "INV-001" and "INV 001" fail.
                            if (specialCharactersFilter.IsMatch(_dr["Invoice No."].ToString()))
                            {
                                AddValidationError("Invoice No.", _PreviewTable.Columns["Invoice No."].Ordinal + 1, string.Format(MsgReader.GetString("E09060020"), "Record", irow + 1, "Invoice No."), irow + 1, true);
                            }
                        }

                        //Must Be a Valid Date
                        if (!(_dr["Invoice Date"].ToString() == string.Empty))
                        {
                            // Invoice Date accepts the bank field's configured format or "yMMdd",
                            // the same as the dates on W rows.
                            if (!(HelperModule.IsDateDataType(_dr["Invoice Date"].ToString(), "", TblBankFields["Invoice Date"].DateFormat, ref dtTest, true)) &&
                                    !(HelperModule.IsDateDataType(_dr["Invoice Date"].ToString(), "", "yMMdd", ref dtTest, true)))
                            {
                                AddValidationError("Invoice Date", _PreviewTable.Columns["Invoice Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", irow + 1, "Invoice Date"), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Invoice Amount"].ToString() == string.Empty))
                        {
                            // Invoice Amount follows the rules of two decimals and 13 integer
                            // digits.
                            if (decimal.TryParse(_dr["Invoice Amount"].ToString(), out parsedNumeric))
                            {
                                if (parsedNumeric.ToString().IndexOf(".") > 0)
                                {
                                    if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, "Invoice Amount"), irow + 1, true);
                                    }
                                    if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 13)
                                    {
                                        AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Invoice Amount", "13"), irow + 1, true);
                                    }
                                }
                                else
                                {
                                    if (parsedNumeric.ToString().Length > 13)
                                    {
                                        AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Invoice Amount", "13"), irow + 1, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Invoice Amount"), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["VAT"].ToString() == string.Empty))
                        {
                            // VAT follows the same rules as Invoice Amount.
                            if (decimal.TryParse(_dr["VAT"].ToString(), out parsedNumeric))
                            {
                                if (parsedNumeric.ToString().IndexOf(".") > 0)
                                {
                                    if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("VAT", _PreviewTable.Columns["VAT"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, "VAT"), irow + 1, true);
                                    }
                                    if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 13)
                                    {
                                        AddValidationError("VAT", _PreviewTable.Columns["VAT"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "VAT", "13"), irow + 1, true);
                                    }
                                }
                                else
                                {
                                    if (parsedNumeric.ToString().Length > 13)
                                    {
                                        AddValidationError("VAT", _PreviewTable.Columns["VAT"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "VAT", "13"), irow + 1, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("VAT", _PreviewTable.Columns["VAT"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "VAT"), irow + 1, true);
                            }
                        }

                        //If Not Empty, Must Be Numeric
                        if (!(_dr["Net Amount"].ToString() == string.Empty))
                        {
                            if (decimal.TryParse(_dr["Net Amount"].ToString(), out parsedNumeric))
                            {

                                if (parsedNumeric.ToString().IndexOf(".") > 0)
                                {
                                    if (parsedNumeric.ToString().Substring(parsedNumeric.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("Net Amount", _PreviewTable.Columns["Net Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", irow + 1, "Net Amount"), irow + 1, true);
                                    }
                                    // Net Amount allows 14 integer digits, one more than the other
                                    // amounts, matching the extra "#" in its output format in
                                    // GenerateFile.
                                    if (parsedNumeric.ToString().Substring(0, parsedNumeric.ToString().IndexOf(".")).Length > 14)
                                    {
                                        AddValidationError("Net Amount", _PreviewTable.Columns["Net Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Net Amount", "14"), irow + 1, true);
                                    }
                                }
                                else
                                {
                                    if (parsedNumeric.ToString().Length > 14)
                                    {
                                        AddValidationError("Net Amount", _PreviewTable.Columns["Net Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050071"), "Record", irow + 1, "Net Amount", "14"), irow + 1, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("Net Amount", _PreviewTable.Columns["Net Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", irow + 1, "Net Amount"), irow + 1, true);
                            }
                        }

                        // The order VAT ≤ Invoice Amount ≤ Net Amount is enforced only when both
                        // values of a pair parse. Non-numeric values are reported by the checks
                        // above.
                        if (decimal.TryParse(_dr["Invoice Amount"].ToString(), out parsedNumeric) && decimal.TryParse(_dr["VAT"].ToString(), out parsedNumeric))
                        {
                            // For example, VAT 70 with Invoice Amount 1000 passes, while VAT 1200
                            // is reported on the VAT field.
                            if (Decimal.Parse(_dr["VAT"].ToString()) > Decimal.Parse(_dr["Invoice Amount"].ToString()))
                            {
                                AddValidationError("VAT", _PreviewTable.Columns["VAT"].Ordinal + 1, string.Format(MsgReader.GetString("E09020199"), "Record", irow + 1, "VAT"), irow + 1, true);
                            }
                        }

                        if (decimal.TryParse(_dr["Invoice Amount"].ToString(), out parsedNumeric) && decimal.TryParse(_dr["Net Amount"].ToString(), out parsedNumeric))
                        {
                            // For example, Invoice Amount 1000 with Net Amount 1070 passes. With
                            // Net Amount 900, the error is placed on Invoice Amount.
                            if (Decimal.Parse(_dr["Invoice Amount"].ToString()) > Decimal.Parse(_dr["Net Amount"].ToString()))
                            {
                                AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09020200"), "Record", irow + 1, "Invoice Amount"), irow + 1, true);
                            }
                        }

                        // Invoice No. also goes through the byte-range text test, after the
                        // letters-and-digits rule above.
                        foreach (string _fieldName in new string[] { "Invoice No.", "Description" })
                        {
                            if (!(_dr[_fieldName] == string.Empty))
                            {
                                if (!IsValidiFTS2Text(_dr[_fieldName].ToString()))
                                {
                                    AddValidationError(_fieldName, _PreviewTable.Columns[_fieldName].Ordinal + 1, string.Format(MsgReader.GetString("E09020100"), "Record", irow + 1, _fieldName), irow + 1, true);
                                }
                            }
                        }
                        #endregion
                    }

                    //######################################################################################################
                    //Check for Data entry of Quote(") in any Fields of the record. Quote is a delimiter so shouldn't allowed to Fill in
                    foreach (DataColumn _dc in _PreviewTable.Columns)
                    {
                        // Every preview column is scanned, including File Format Type and the
                        // empty columns of the other groups, so a quote anywhere in the row is
                        // found.
                        if (!(HelperModule.IsNothingOrEmptyString(_dr[_dc])))
                        {
                            if (_dr[_dc].ToString().Contains("\""))
                            {
                                // A quote gets the same message code as an invalid-text error,
                                // once for each affected column.
                                AddValidationError(_dc.ColumnName, _PreviewTable.Columns[_dc.ColumnName].Ordinal + 1, string.Format(MsgReader.GetString("E09020100"), "Record", irow + 1, _dc.ColumnName), irow + 1, true);
                            }
                        }
                    }
                    //######################################################################################################

                    irow++;
                }
            }
            catch (Exception ex)
            {
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Error on validating Records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// When amounts arrive in cents, every amount is divided by 100. For example, 12345 becomes
        /// 123.45. Record counts are then taken.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // The division runs before GenerateFile rounds and formats, so the written value is
            // the divided amount with two decimals.
            if (_DataModel.IsAmountInCents)
            {
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    _dr["Gross Amount"] = (Convert.ToDecimal(_dr["Gross Amount"]) / 100).ToString();

                    // Tax amounts are divided only when they are filled. Tax Rate is a percentage
                    // and is not divided.
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["Amount Paid (1)"])))
                    {
                        _dr["Amount Paid (1)"] = (Convert.ToDecimal(_dr["Amount Paid (1)"]) / 100).ToString();
                    }
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["Amount Paid (2)"])))
                    {
                        _dr["Amount Paid (2)"] = (Convert.ToDecimal(_dr["Amount Paid (2)"]) / 100).ToString();
                    }
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["Amount Paid (3)"])))
                    {
                        _dr["Amount Paid (3)"] = (Convert.ToDecimal(_dr["Amount Paid (3)"]) / 100).ToString();
                    }

                    if (!(HelperModule.IsNothingOrEmptyString(_dr["WHT Amount (1)"])))
                    {
                        _dr["WHT Amount (1)"] = (Convert.ToDecimal(_dr["WHT Amount (1)"]) / 100).ToString();
                    }
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["WHT Amount (2)"])))
                    {
                        _dr["WHT Amount (2)"] = (Convert.ToDecimal(_dr["WHT Amount (2)"]) / 100).ToString();
                    }
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["WHT Amount (3)"])))
                    {
                        _dr["WHT Amount (3)"] = (Convert.ToDecimal(_dr["WHT Amount (3)"]) / 100).ToString();
                    }

                    // Invoice Amount, VAT and Net Amount are divided the same way, each only when
                    // it is filled.
                    if (!(HelperModule.IsNothingOrEmptyString(_dr["Invoice Amount"])))
                    {
                        _dr["Invoice Amount"] = (Convert.ToDecimal(_dr["Invoice Amount"]) / 100).ToString();
                    }

                    if (!(HelperModule.IsNothingOrEmptyString(_dr["VAT"])))
                    {
                        _dr["VAT"] = (Convert.ToDecimal(_dr["VAT"]) / 100).ToString();
                    }

                    if (!(HelperModule.IsNothingOrEmptyString(_dr["Net Amount"])))
                    {
                        _dr["Net Amount"] = (Convert.ToDecimal(_dr["Net Amount"]) / 100).ToString();
                    }
                }
            }

            _totalRecordCount = _tblPayment.Rows.Count;

            DataView dv = _PreviewTable.DefaultView;
            // The record count is the number of P rows. This filter remains set on the table's
            // DefaultView after the method returns.
            dv.RowFilter = "[Record Type-P]='P'";

            // dv.Count counts only the rows that pass the filter on Record Type-P.
            _totalRecordCount = dv.Count;
        }

        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // With no group-by fields the preview is left untouched, including its validation
            // errors.
            if (_groupByFields.Count == 0)
            {
                return;
            }

            int _totalrowCount = 0;
            decimal _amount;
            DataSetHelper _dsHelper;
            DataSet dsOutput;

            // Every P row must have a numeric Gross Amount before grouping, because the amounts
            // are summed. The message reports the row position, starting at 1.
            foreach (DataRow _dr in _PreviewTable.Rows)
            {
                _totalrowCount++;
                if (_dr["Record Type-P"].ToString() == "P" && _dr["Gross Amount"] == null)
                {
                    throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _totalrowCount, "Gross Amount"));
                }
                // A non-numeric Gross Amount on any P row stops consolidation before any table is
                // changed.
                if (_dr["Record Type-P"].ToString() == "P" && !decimal.TryParse(_dr["Gross Amount"].ToString(), out _amount))
                {
                    throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _totalrowCount, "Gross Amount"));
                }
            }

            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
            _dsHelper = new DataSetHelper();
            dsOutput = new DataSet("PreviewDataSet");

            // The format code is saved before the rows are rebuilt, because only row 0 holds it
            // and JoinPaymentRecords clears _PreviewTable.
            string _fileformattype = _PreviewTable.Rows[0]["File Format Type"].ToString();

            try
            {
                ForkPaymentRecords();

                // The grouping works on a copy, and the grouped result later replaces _tblPayment.
                dsOutput.Tables.Add(_tblPayment.Copy());
                _dsHelper.ds = dsOutput;

                // This is the payment count before grouping. _consolidatedRecordCount below holds
                // the count after grouping.
                _totalRecordCount = _tblPayment.Rows.Count;

                // The result is expected to carry an "IDs" column listing the merged payment IDs.
                // JoinPaymentRecords uses that column to gather children.
                DataTable dtsumdata = _dsHelper.SelectGroupByInto5("output", dsOutput.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Gross Amount", IsCheckedSumAmount);

                _consolidatedRecordCount = dtsumdata.Rows.Count;

                DataView dv = dtsumdata.DefaultView;

                try
                {
                    // Sorting by ID keeps payments in source order. If the sort fails, the grouped
                    // order is kept.
                    dv.Sort = "ID";
                }
                catch (Exception) { }

                // ToTable copies the rows, in the view's sorted order, into a new table with the
                // same name.
                dtsumdata = dv.ToTable(dtsumdata.TableName);

                // Consolidate Field is dropped from the grouped table, so the rebuilt P rows have
                // it blank and it is never written.
                dtsumdata.Columns.Remove("Consolidate Field");

                // _tblPayment now holds the merged payments, including the IDs list that
                // JoinPaymentRecords reads.
                _tblPayment = dtsumdata.Copy();

                JoinPaymentRecords();

                // JoinPaymentRecords copies only _tblPayment's columns, and those do not include
                // File Format Type. The code saved earlier is therefore written back into row 0.
                RestoreFileFormatType(_fileformattype);

                // The old errors refer to row numbers before consolidation, so they are cleared
                // before the whole pipeline is rerun on the new rows.
                ValidationErrors.Clear(); //Clear Old Validation Error

                // FormatOutput runs before the validators so that they see cleaned values.
                // GenerateHeader reads row 0 after the restore above. Translation, lookup and
                // calculation are not run again.
                FormatOutput();
                GenerateHeader();

                //Re-Validate
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
            }
            catch (Exception ex)
            {
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Error while consolidating records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the header line and three empty lines, then one comma-separated line per preview
        /// row, with no line break after the last row. Only a non-fixed master template is
        /// accepted.
        /// </summary>
        public override Boolean GenerateFile(string _userName, string _sourceFile, string _outputFile, Object _objMaster)
        {
            string _fullRecord = string.Empty;
            string outString = string.Empty;
            string _fieldName = string.Empty;

            int iRecordNum = 0;
            // With an empty preview this is -1. The loop then writes no record lines, and the file
            // holds only the header and the empty lines.
            int lastRlcIndex = _PreviewTable.Rows.Count - 1;
            MasterTemplateNonFixed _ASCIIMaster;
            string _enclosureChar;

            // The type test is exact, so a subclass of MasterTemplateNonFixed is also rejected.
            if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
            {
                _ASCIIMaster = (MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException("Invalid master Template");
            }

            if (HelperModule.IsNothingOrEmptyString(_ASCIIMaster.EnclosureCharacter))
            {
                _enclosureChar = "";
            }
            else
            {
                // Every non-empty field is wrapped in the enclosure character. Empty fields are
                // written bare, so ",," means an empty field.
                _enclosureChar = _ASCIIMaster.EnclosureCharacter.Trim();
            }

            try
            {
                outString = _Header + "\r\n";
                //Separator
                outString = outString + "\r\n\r\n\r\n";

                // Each row is written from its own field list, chosen by its record-type letter
                // compared exactly. A row holding none of the letters becomes an empty line.
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    _fullRecord = "";

                    if (_dr["Record Type-P"].ToString() == "P")
                    {
                        if (_dr["Gross Amount"].ToString() != "")
                        {
                            if (_dr["Gross Amount"].ToString().StartsWith("-"))
                            {
                                // The value is rounded to two decimals using Math.Round's default
                                // round-half-to-even. For example, 2.345 becomes "2.34" and 1234.5
                                // becomes "1234.50". The sign is reapplied after Abs, so "-0.001"
                                // becomes "-0.00".
                                _dr["Gross Amount"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr["Gross Amount"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                // The format gives at least one integer digit, exactly two
                                // decimals and no group separators. For example, 5 becomes "5.00"
                                // and 0.5 becomes "0.50". The decimal point follows the current
                                // culture.
                                _dr["Gross Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(_dr["Gross Amount"])), 2).ToString("############0.00");
                            }
                        }

                        // Fields are joined in _fieldsPaymentRecord order, so that order is the
                        // column order of the P line.
                        foreach (string _field in _fieldsPaymentRecord)
                        {
                            // Consolidate Field exists only as a grouping key and never appears in
                            // the file.
                            if (!_field.Equals("Consolidate Field"))
                            {
                                if (_dr[_field].ToString() == "")
                                {
                                    // The separator is skipped while _fullRecord is still empty,
                                    // which depends on the first field, the record letter, being
                                    // filled. An empty field later in the line adds just a comma.
                                    _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _dr[_field].ToString();
                                }
                                else
                                {
                                    // For example, with a double-quote enclosure character, the
                                    // value ABC is written between two double quotes.
                                    _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _enclosureChar + _dr[_field].ToString() + _enclosureChar;
                                }
                            }
                        }
                    }
                    else if (_dr["Record Type-W"].ToString() == "W")
                    {
                        // Amount Paid, Tax Rate and WHT Amount of each set are rounded to two
                        // decimals in the same way as Gross Amount.
                        for (int iSetID = 1; iSetID <= 3; iSetID++)
                        {
                            _fieldName = string.Format("Amount Paid ({0})", iSetID);

                            if (_dr[_fieldName].ToString() != "")
                            {
                                if (_dr[_fieldName].ToString().StartsWith("-"))
                                {
                                    _dr[_fieldName] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("############0.00");
                                }
                                else
                                {
                                    _dr[_fieldName] = Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("############0.00");
                                }
                            }

                            _fieldName = string.Format("Tax Rate ({0})", iSetID);

                            if (_dr[_fieldName].ToString() != "")
                            {
                                if (_dr[_fieldName].ToString().StartsWith("-"))
                                {
                                    // Tax Rate is formatted with at most three integer digits, to
                                    // match the range Validate enforces.
                                    _dr[_fieldName] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("##0.00");
                                }
                                else
                                {
                                    // For example, 3 becomes "3.00", and 7.125 becomes "7.12"
                                    // under round-half-to-even.
                                    _dr[_fieldName] = Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("##0.00");
                                }
                            }

                            _fieldName = string.Format("WHT Amount ({0})", iSetID);

                            if (_dr[_fieldName].ToString() != "")
                            {
                                if (_dr[_fieldName].ToString().StartsWith("-"))
                                {
                                    _dr[_fieldName] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("############0.00");
                                }
                                else
                                {
                                    _dr[_fieldName] = Math.Round(Math.Abs(Convert.ToDecimal(_dr[_fieldName])), 2).ToString("############0.00");
                                }
                            }
                        }
                        // All 27 tax fields are written in _fieldsTaxRecord order, including those
                        // of empty sets.
                        foreach (string _field in _fieldsTaxRecord)
                        {
                            if (_dr[_field].ToString() == "")
                            {
                                _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _dr[_field].ToString();
                            }
                            else
                            {
                                _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _enclosureChar + _dr[_field].ToString() + _enclosureChar;
                            }
                        }
                    }
                    else if (_dr["Record Type-I"].ToString() == "I")
                    {
                        // Invoice Amount and VAT use the same format as Gross Amount, with 13
                        // integer digits.
                        if (_dr["Invoice Amount"].ToString() != "")
                        {
                            if (_dr["Invoice Amount"].ToString().StartsWith("-"))
                            {
                                _dr["Invoice Amount"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr["Invoice Amount"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                _dr["Invoice Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(_dr["Invoice Amount"])), 2).ToString("############0.00");
                            }
                        }
                       
                        if (_dr["VAT"].ToString() != "")
                        {
                            if (_dr["VAT"].ToString().StartsWith("-"))
                            {
                                _dr["VAT"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr["VAT"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                _dr["VAT"] = Math.Round(Math.Abs(Convert.ToDecimal(_dr["VAT"])), 2).ToString("############0.00");
                            }
                        }

                        if (_dr["Net Amount"].ToString() != "")
                        {
                            if (_dr["Net Amount"].ToString().StartsWith("-"))
                            {
                                _dr["Net Amount"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_dr["Net Amount"])), 2).ToString("#############0.00");
                            }
                            else
                            {
                                _dr["Net Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(_dr["Net Amount"])), 2).ToString("#############0.00");
                            }
                        }

                        // All seven invoice fields are written in _fieldsInvoiceRecord order.
                        foreach (string _field in _fieldsInvoiceRecord)
                        {
                            if (_dr[_field].ToString() == "")
                            {
                                _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _dr[_field].ToString();
                            }
                            else
                            {
                                _fullRecord = _fullRecord + (_fullRecord == "" ? "" : ",") + _enclosureChar + _dr[_field].ToString() + _enclosureChar;
                            }
                        }
                    }

                    // lastRlcIndex is the index of the final preview row, so only that line has no
                    // trailing CRLF.
                    outString = outString + _fullRecord + (iRecordNum == lastRlcIndex ? "" : "\r\n");

                    iRecordNum++;
                }
                // The whole text is built in memory and handed to SaveTextToFile, and its result
                // is returned.
                return SaveTextToFile(ref outString, _outputFile);
            }
            catch (FormatException)
            {
                // iRecordNum is the index of the row being written, starting at 0. Rows before it
                // have already been reformatted in place.
                throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format("Record: {0} Amount Field has invalid numeric value", iRecordNum));
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error on file generation: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Flags a conversion error when the Gross Amount text of any row is longer than the bank
        /// field's configured length.
        /// </summary>
        protected override void ConversionValidation()
        {
            foreach (DataRow _dr in _PreviewTable.Rows)
            {
                if (_dr[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                {
                    // Only a flag is set. The row is not recorded, and the loop runs to the end.
                    _ErrorAtMandatoryField = true;
                }
            }
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// Checks that the trimmed text, once encoded with code page 874, uses only bytes 0x20 to
        /// 0x7E or 0xA1 to 0xFB. Empty text passes. Leading and trailing whitespace is removed
        /// first, so only inner characters can fail. For example, a tab inside the text encodes as
        /// 0x09 and makes the method return false.
        /// </summary>
        private bool IsValidiFTS2Text(string textValue)
        {
            if (HelperModule.IsNothingOrEmptyString(textValue))
            {
                return true;
            }

            textValue = textValue.Trim();

            Encoding cpg = Encoding.GetEncoding(874);
            byte[] binValue = cpg.GetBytes(textValue);

            foreach (byte chkvalue in binValue) //need be in 874 character
            {
                if ((0x20 <= chkvalue && chkvalue < 0x7F) || (0xA0 < chkvalue && chkvalue < 0xFC))
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true for empty input, for any character outside 32 to 126 after trimming, and
        /// for a double quote.
        /// </summary>
        private bool ContainsInvalidCharacters(string textvalue)
        {
            // Unlike IsValidiFTS2Text, empty or null input counts as invalid here.
            if (HelperModule.IsNothingOrEmptyString(textvalue))
            {
                return true;
            }

            textvalue = textvalue.Trim();

            foreach (char charvalue in textvalue)
            {
                // Only the character codes 32 to 126 are allowed, and the double quote, 34, is
                // rejected even though it lies in that range. For example, AB returns false, while
                // A"B returns true.
                if (32 <= Convert.ToInt32(charvalue) && Convert.ToInt32(charvalue) <= 126)
                {
                    if (Convert.ToInt32(charvalue) == 34) //Quoteation not allowed
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ID is always the first column. The remaining columns follow the record field lists in
        /// order, and the payment table therefore includes Consolidate Field.
        /// </summary>
        private void SetupPTITables()
        {
            // Every column is typed as string, so the copied cells keep their text exactly as it
            // is.
            _tblPayment = new DataTable("TPayment");
            _tblPayment.Columns.Add(new DataColumn("ID", typeof(string)));

            foreach (string _fname in _fieldsPaymentRecord)
            {
                if (_fname == "ID")
                {
                    continue;// Continue For
                }
                _tblPayment.Columns.Add(new DataColumn(_fname, typeof(string)));
            }

            _tblTax = new DataTable("TTax");
            _tblTax.Columns.Add(new DataColumn("ID", typeof(string)));

            foreach (string _fname in _fieldsTaxRecord)
            {
                if (_fname == "ID")
                {
                    continue;// Continue For
                }
                _tblTax.Columns.Add(new DataColumn(_fname, typeof(string)));
            }

            _tblInvoice = new DataTable("TInvoice");
            _tblInvoice.Columns.Add(new DataColumn("ID", typeof(string)));

            foreach (string _fname in _fieldsInvoiceRecord)
            {
                if (_fname == "ID")
                {
                    continue;// Continue For
                }
                _tblInvoice.Columns.Add(new DataColumn(_fname, typeof(string)));
            }
        }

        private void ForkPaymentRecords()
        {
            //******************************************************************************************************
            //This section applies consolidated method on Payment Module level medthod
            //Split P, T, I Record Types

            try
            {
                // Clearing first means each consolidation starts from the current preview only.
                _tblPayment.Rows.Clear();
                _tblTax.Rows.Clear();
                _tblInvoice.Rows.Clear();

                int iPID = 0;

                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    if (_dr["Record Type-P"].ToString() == "P")
                    {
                        iPID++;
                        DataRow _drPTI;

                        // ID is the Parent Identify ID
                        _drPTI = _tblPayment.NewRow();
                        _drPTI["ID"] = iPID.ToString();

                        // Payment columns are copied by name, so every _tblPayment column other
                        // than ID must exist in the preview.
                        foreach (DataColumn _dc in _tblPayment.Columns)
                        {
                            if (_dc.ColumnName == "ID") continue; // Continue For
                            _drPTI[_dc.ColumnName] = _dr[_dc.ColumnName];
                        }

                        _drPTI["Consolidate Field"] = _dr["Consolidate Field"];

                        _tblPayment.Rows.Add(_drPTI);
                    }
                    else if (_dr["Record Type-W"].ToString() == "W")
                    {
                        DataRow _drPTI;

                        _drPTI = _tblTax.NewRow();
                        _drPTI["ID"] = iPID.ToString();

                        foreach (DataColumn _dc in _tblTax.Columns)
                        {
                            if (_dc.ColumnName == "ID") continue; // Continue For
                            // Tax columns are copied by name from the preview row. The columns of
                            // the other groups are left out.
                            _drPTI[_dc.ColumnName] = _dr[_dc.ColumnName];
                        }

                        _tblTax.Rows.Add(_drPTI);
                    }
                    else if (_dr["Record Type-I"].ToString() == "I")
                    {
                        DataRow _drPTI;

                        _drPTI = _tblInvoice.NewRow();
                        _drPTI["ID"] = iPID.ToString();

                        foreach (DataColumn _dc in _tblInvoice.Columns)
                        {
                            if (_dc.ColumnName == "ID") continue; // Continue For
                            _drPTI[_dc.ColumnName] = _dr[_dc.ColumnName];
                        }

                        _tblInvoice.Rows.Add(_drPTI);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds _PreviewTable from the consolidated payments. Each P row is followed by all tax
        /// rows, then all invoice rows, whose ID appears in that payment's IDs list. For example,
        /// IDs "1,3" gather the children of payments 1 and 3.
        /// </summary>
        private void JoinPaymentRecords()
        {
            //******************************************************************************************************
            //This Section Creates final output

            _PreviewTable.Rows.Clear();
            DataRow _drPTI;

            // Merged payments are written in _tblPayment's row order, which
            // GenerateConsolidatedData has sorted by ID.
            foreach (DataRow _dr in _tblPayment.Rows)
            {
                _drPTI = _PreviewTable.NewRow();

                foreach (DataColumn _dc in _tblPayment.Columns)
                {
                    if (_dc.ColumnName == "ID" || _dc.ColumnName == "IDs") continue; // Continue For
                    // File Format Type is not one of _tblPayment's columns, so rebuilt P rows
                    // leave it empty until RestoreFileFormatType writes it into row 0.
                    _drPTI[_dc.ColumnName] = _dr[_dc.ColumnName];
                }
                _PreviewTable.Rows.Add(_drPTI);

                // The table's DefaultView is reused, so each assignment replaces the previous
                // payment's filter, and the last filter stays set afterwards.
                DataView dvTaxRec = _tblTax.DefaultView;
                // IDs are written straight into an IN expression, so the list must be
                // comma-separated values that the filter syntax accepts.
                dvTaxRec.RowFilter = "ID in (" + _dr["IDs"].ToString() + ")";

                foreach (DataRowView _dv in dvTaxRec)
                {
                    _drPTI = _PreviewTable.NewRow();
                    foreach (DataColumn _dc in _tblTax.Columns)
                    {
                        if (_dc.ColumnName == "ID" || _dc.ColumnName == "IDs") continue; // Continue For

                        // Values are written as text, so a DBNull cell becomes an empty string.
                        _drPTI[_dc.ColumnName] = _dv[_dc.ColumnName].ToString();
                    }
                    _PreviewTable.Rows.Add(_drPTI);
                }

                DataView dvInvRec = _tblInvoice.DefaultView;
                // Invoice rows are chosen with the same IDs list and are added after the tax rows.
                dvInvRec.RowFilter = "ID in (" + _dr["IDs"].ToString() + ")";

                foreach (DataRowView _dv in dvInvRec)
                {
                    _drPTI = _PreviewTable.NewRow();
                    foreach (DataColumn _dc in _tblInvoice.Columns)
                    {
                        if (_dc.ColumnName == "ID" || _dc.ColumnName == "IDs") continue; // Continue For
                        _drPTI[_dc.ColumnName] = _dv[_dc.ColumnName].ToString();
                    }
                    _PreviewTable.Rows.Add(_drPTI);
                }
            }

            // IDs is dropped only after all payments are processed, because every iteration reads
            // it.
            if ((_tblPayment.Columns.IndexOf("IDs") != -1))
            {
                _tblPayment.Columns.Remove("IDs");
            }

            // Cells not set by the copy, such as other record types' columns, become "" so later
            // string checks see empty values rather than DBNull.
            foreach (DataRow _dr in _PreviewTable.Rows)
            {
                foreach (DataColumn _dc in _PreviewTable.Columns)
                {
                    if (_dr[_dc] == DBNull.Value)
                    {
                        _dr[_dc] = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// A record group counts as present when any one of its fields is non-empty. Consolidate
        /// Field counts toward P.
        /// </summary>
        private void IdentifyRecordType(DataRow row, ref bool IsPRecord, ref bool IsTRecord, ref bool IsIRecord)
        {
            // All three flags are reset first, so values left over from the previous row never
            // carry over.
            IsPRecord = false;
            IsTRecord = false;
            IsIRecord = false;

            // Each loop stops at the first non-empty field. The record-letter column alone is
            // enough, so a W row holding only its W still counts as a W row.
            foreach (String _fname in _fieldsPaymentRecord)
            {
                if (HelperModule.IsNothingOrEmptyString(row[_fname])) continue;
                IsPRecord = true;
                break;
            }

            foreach (String _fname in _fieldsTaxRecord)
            {
                if (HelperModule.IsNothingOrEmptyString(row[_fname])) continue;
                IsTRecord = true;
                break;
            }

            foreach (String _fname in _fieldsInvoiceRecord)
            {
                if (HelperModule.IsNothingOrEmptyString(row[_fname])) continue;
                IsIRecord = true;
                break;
            }
        }

        /// <summary>
        /// Writes the saved format code into the first row only. Other rows keep their value.
        /// </summary>
        private void RestoreFileFormatType(string _fileformattype)
        {
            foreach (DataRow _dr in _PreviewTable.Rows)
            {
                // The break after the first assignment limits the write to row 0. An empty table
                // is left unchanged.
                _dr["File Format Type"] = _fileformattype;
                break;
            }
        }

        /// <summary>
        /// A Type of Income set counts as used when any of its six fields has a value.
        /// </summary>
        private bool DoTypeofIncomeFieldsHaveValue(DataRow row, int isetid)
        {
            // For example, set 2 counts as used when only Date (2) is filled, and as unused when
            // all six of its fields are empty.
            foreach (string _fname in new string[]{
                                                    "Type of Income (" + isetid.ToString() + ")",
                                                    "Type of Income (" + isetid.ToString() + ") Description",
                                                    "Date (" + isetid.ToString() + ")",
                                                    "Amount Paid (" + isetid.ToString() + ")",
                                                    "Tax Rate (" + isetid.ToString()+ ")",
                                                    "WHT Amount (" + isetid.ToString() + ")"
                                                    })
            {
                if (!HelperModule.IsNothingOrEmptyString(row[_fname]))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region "Private Members"
        /// <summary>
        /// Read through AmountFieldName and directly by ConversionValidation.
        /// </summary>
        private static string _amountFieldName = "Gross Amount";
        /// <summary>
        /// Used both for group-by and for reference fields.
        /// </summary>
        private static string[] _validgroupbyFields = { "Record Type-P",
                                                        "Beneficiary Name",
                                                        "Account No.",
                                                        "Bank Code",
                                                        "Branch Code",
                                                        "Bank Charge",
                                                        "Service Type",
                                                        "Gross Amount",
                                                        "Fax No.",
                                                        "E-mail Address",
                                                        "Attention",
                                                        "Message to Beneficiary",
                                                        "WHT Delivery Method",
                                                        "Consolidate Field"
                                                        };
        /// <summary>
        /// Returned by EditableFields. It lists the 47 fields of the three records and leaves out
        /// Consolidate Field.
        /// </summary>
        private static string[] _editableFields = {
                                                    "Record Type-P",
                                                    "Beneficiary Name",
                                                    "Account No.",
                                                    "Bank Code",
                                                    "Branch Code",
                                                    "Bank Charge",
                                                    "Service Type",
                                                    "Gross Amount",
                                                    "Fax No.",
                                                    "E-mail Address",
                                                    "Attention",
                                                    "Message to Beneficiary",
                                                    "WHT Delivery Method",
                                                    "Record Type-W",
                                                    "W/H Tax No.",
                                                    "Name",
                                                    "Address",
                                                    "Tax ID/ID Card No.",
                                                    "No. (in the form)",
                                                    "Tax Form",
                                                    "The Payer of Income",
                                                    "The Payer of Income Description",
                                                    "Type of Income (1)",
                                                    "Type of Income (1) Description",
                                                    "Date (1)",
                                                    "Amount Paid (1)",
                                                    "Tax Rate (1)",
                                                    "WHT Amount (1)",
                                                    "Type of Income (2)",
                                                    "Type of Income (2) Description",
                                                    "Date (2)",
                                                    "Amount Paid (2)",
                                                    "Tax Rate (2)",
                                                    "WHT Amount (2)",
                                                    "Type of Income (3)",
                                                    "Type of Income (3) Description",
                                                    "Date (3)",
                                                    "Amount Paid (3)",
                                                    "Tax Rate (3)",
                                                    "WHT Amount (3)",
                                                    "Record Type-I",
                                                    "Invoice No.",
                                                    "Invoice Date",
                                                    "Description",
                                                    "Invoice Amount",
                                                    "VAT",
                                                    "Net Amount"
                                                    };
        /// <summary>
        /// Free-text fields that may be trimmed automatically. Codes and amounts are not in this
        /// list.
        /// </summary>
        private static string[] _autoTrimmableFields = {
                                                        "Beneficiary Name",
                                                        "Fax No.",
                                                        "E-mail Address",
                                                        "Attention",
                                                        "Message to Beneficiary",
                                                        "W/H Tax No.",
                                                        "Name",
                                                        "Address",
                                                        "No. (in the form)",
                                                        "The Payer of Income Description",
                                                        "Type of Income (1) Description",
                                                        "Type of Income (2) Description",
                                                        "Type of Income (3) Description",
                                                        "Description"
                                                        };

        /// <summary>
        /// The order of these lists is the column order in the output file. Each list begins with
        /// its record-type field, which holds the letter P, W or I.
        /// </summary>
        private static string[] _fieldsPaymentRecord = new string[]{
                                                                    "Record Type-P",
                                                                    "Beneficiary Name",
                                                                    "Account No.",
                                                                    "Bank Code",
                                                                    "Branch Code",
                                                                    "Bank Charge",
                                                                    "Service Type",
                                                                    "Gross Amount",
                                                                    "Fax No.",
                                                                    "E-mail Address",
                                                                    "Attention",
                                                                    "Message to Beneficiary",
                                                                    "WHT Delivery Method",
                                                                    "Consolidate Field"
                                                                };

        /// <summary>
        /// Tax-record fields in the column order of the W line: nine general fields, then six
        /// fields for each of the three income sets.
        /// </summary>
        private static string[] _fieldsTaxRecord = new string[]{
                                                                    "Record Type-W",
                                                                    "W/H Tax No.",
                                                                    "Name",
                                                                    "Address",
                                                                    "Tax ID/ID Card No.",
                                                                    "No. (in the form)",
                                                                    "Tax Form",
                                                                    "The Payer of Income",
                                                                    "The Payer of Income Description",
                                                                    "Type of Income (1)",
                                                                    "Type of Income (1) Description",
                                                                    "Date (1)",
                                                                    "Amount Paid (1)",
                                                                    "Tax Rate (1)",
                                                                    "WHT Amount (1)",
                                                                    "Type of Income (2)",
                                                                    "Type of Income (2) Description",
                                                                    "Date (2)",
                                                                    "Amount Paid (2)",
                                                                    "Tax Rate (2)",
                                                                    "WHT Amount (2)",
                                                                    "Type of Income (3)",
                                                                    "Type of Income (3) Description",
                                                                    "Date (3)",
                                                                    "Amount Paid (3)",
                                                                    "Tax Rate (3)",
                                                                    "WHT Amount (3)"
                                                                };

        private static string[] _fieldsInvoiceRecord = new string[]{
                                                                    "Record Type-I",
                                                                    "Invoice No.",
                                                                    "Invoice Date",
                                                                    "Description",
                                                                    "Invoice Amount",
                                                                    "VAT",
                                                                    "Net Amount"
                                                                };
        #endregion
    }
}
