/*
 * Handles customer master data in the CARROTCustomer format, where rows carry customer, account,
 * currency and reconciliation details rather than payments. The formatting and value-date hooks do
 * nothing, and no group-by or reference fields are defined. Validate checks each row for an
 * account number when reconciliation details are given and for a currency found in the field's
 * comma-separated default value, adding errors to the shared list. GenerateFile then writes every
 * field of every row, comma-separated and wrapped in the template's enclosure character, without a
 * header line.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{   
    public class CarrotCustomerDataFormat : BaseFileFormat
    {

    

        #region Private Members

        // amount fieldname
        private static string _amountFieldName = "";

        // editable fields
        private static string[] _editableFields = {"Customer Code","Customer Name","Account No","Currency","Reconciliation Pattern ID", "Reconciliation Pattern Name", "Alias", "Affiliate", "Note" };
        
        // fields that are to be auto trimmed
        private static string[] _autoTrimmableFields = { "Customer Name", "Account No", "Currency", "Reconciliation Pattern ID",
                                                        "Reconciliation Pattern Name", "Alias", "Affiliate", "Note" };

        //Fields that are to be validated for group operations
        private static string[] _validgroupbyFields;

        //Fields that are to be validated as reference fields
        private static string[] _validreferenceFields;
      

        #endregion



        #region Public Members

        /// <summary>
        /// Returned as FileFormatName.
        /// </summary>
        public const string OutputFormatString = "CARROTCustomer";
        
        #endregion

        #region "Overrides"

        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }
        //Property Return Editable FIelds Array
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        protected override string FileFormatName
        {
            get { return OutputFormatString; }

        }

        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validreferenceFields;
            }
        }

        protected override void FormatOutput()
        {
                                               
        }

        protected override void ApplyValueDate()
        {
        }

        protected override void GenerateOutputFormat()
        {
        }

        protected override void GenerateOutputFormat1()
        {
        }

        /// <summary>
        /// Validate the records
        /// </summary>
        protected override void Validate()
        {
            int _recordNo = 0;
            try
            {
                // _recordNo is zero-based; messages and RecordNo add 1.
                foreach (DataRow _Row in _PreviewTable.Rows)
                {
                    //Check if Account is provided if Reconciliations are provided
                    if (_Row["Account No"].ToString() == string.Empty && (_Row["Reconciliation Pattern ID"].ToString() != string.Empty || _Row["Alias"].ToString() != string.Empty))
                    {
                        // An account number is required when a Reconciliation Pattern ID or an
                        // Alias is present; a Reconciliation Pattern Name alone does not require
                        // one. The comparisons use the raw text, so a value made only of spaces
                        // counts as present.
                        AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                            string.Format(MsgReader.GetString("E09050010"),
                                          new object[] { "Record", _recordNo + 1, "Account No", "'Reconciliation Pattern ID' or 'Alias' is provided" }),
                                          _recordNo + 1, true);

                    }
                    //check for Valid Currency
                    if (_Row["Currency"].ToString() != string.Empty)
                    {
                        bool isValidCurrency = false;
                        // The allowed currencies come from the Currency field's default value;
                        // when that is empty, any currency is accepted.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] currencies = TblBankFields["Currency"].DefaultValue.Split(',');
                                foreach (string curr in currencies)
                                {
                                    // Matching ignores case, but the split items are not trimmed,
                                    // e.g. with "USD,EUR" the value "usd" passes, while with "USD,
                                    // EUR" only " EUR" with its leading space would match the
                                    // second item.
                                    if (_Row["Currency"].ToString().Equals(curr, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isValidCurrency = true;
                                        break;
                                    }
                                }
                                if (!isValidCurrency)
                                {
                                    // The error is built directly with a fixed English message, so
                                    // the mandatory-field flag is set explicitly below.
                                    FileFormatError _Error = new FileFormatError();
                                    _Error.ColumnName = "Currency";
                                    _Error.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    _Error.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.", _recordNo + 1);
                                    _Error.RecordNo = _recordNo + 1;

                                    _ValidationErrors.Add(_Error);


                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    _recordNo++;
                }
            }
            catch (Exception _Excep)
            {
                // Any failure, such as a missing column, is rethrown as a plain Exception with
                // this prefix.
                throw new Exception("Error on validating Records: " + _Excep.Message.ToString());
            }
        }

        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            if (_groupByFields.Count == 0)
            {
                return;
            }
        }
        /// <summary>
        /// Generate the output file
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_sourceFile"></param>
        /// <param name="_outputFile"></param>
        /// <param name="_objMaster"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string _outputText = string.Empty;
            string _recText = string.Empty;
            // Holds the template's enclosure character, not the field separator; the commas are
            // added separately below.
            string _seperator;
            int _recordno = 0;
            // Used to leave out the line break after the last row; with an empty table it is -1
            // and never matches.
            int _lastRecord = _PreviewTable.Rows.Count - 1;

            MasterTemplate.MasterTemplateNonFixed objMaster;
            // This check runs outside the try block, so a wrong template type surfaces as a
            // MagicException and is not wrapped.
            if (_objMaster.GetType() == typeof(MasterTemplate.MasterTemplateNonFixed))
            {
                objMaster = (MasterTemplate.MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new MagicException("Invalid master Template");
            }
            if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter))
            {
                _seperator = "";
            }
            else
            {
                _seperator = objMaster.EnclosureCharacter.Trim();
            }
            try
            {
                foreach (DataRow _Row in _PreviewTable.Rows)
                {
                    _recText = "";
                    bool _firstField = true;

                    // Every TblBankFields key is written, header-flagged fields included, so each
                    // key must also be a column of the preview table.
                    foreach (string _strKey in TblBankFields.Keys)
                    {
                        // A comma goes before every field except the first, and each value sits
                        // between enclosure characters, e.g. with '"' the values A and B give
                        // "A","B", and with no enclosure character they give A,B.
                        _recText = _recText + (_firstField ? "" : ",") + _seperator + _Row[_strKey].ToString() + _seperator;
                        _firstField = false;
                    }
                    //add record and CrLf to the output file
                    _outputText = _outputText + _recText + (_recordno == _lastRecord ? "" : "\r\n");
                    _recordno = _recordno + 1;
                }

                // The result of SaveTextToFile is returned as the method's result.
                return SaveTextToFile(ref _outputText, _outputFile);
            }
            catch (Exception _Excep)
            {
                throw new Exception("Error on file generation: " + _Excep.Message.ToString());
            }
        }

        protected override void ConversionValidation()
        {
        }

        #endregion



    }

}
