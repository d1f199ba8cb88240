/*
 * Defines the concrete iRTMS format named "iRTMSGD", alike to iRTMSGC except in two ways: its
 * field lists carry "Debtor Reference" in place of "Creditor Reference", and it overrides
 * CustomiRTMSValidate. The base Validate calls that hook once at its end, after the date, amount
 * and non-ASCII checks have run on every row. The override adds an error for each row whose
 * transaction code is DDR but whose Debtor Reference is empty. As the name is not iRTMSRM, JPY and
 * IDR are the whole-number currencies in validation and formatting.
 */
using System;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Everything apart from the debtor-reference rule and the field lists is inherited from
    /// iRTMSFormat.
    /// </summary>
    public class iRTMSGDFormat : iRTMSFormat
    {
        /// <summary>
        /// Used as FileFormatName; it never matches "iRTMSRM", so the JPY/IDR rule set applies.
        /// </summary>
        public const string OutputFormatString = "iRTMSGD";
        /// <summary>
        /// Static accessor for the editable column names; it returns the array field itself, not a
        /// copy.
        /// </summary>
        public static string[] EditableFields
        {
            get { return _editableFields; }
        }

        /// <summary>
        /// Gives the base class this format's auto-trimmable list.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        /// <summary>
        /// Reads the constant declared above.
        /// </summary>
        protected override string FileFormatName
        {
            get { return OutputFormatString; }
        }


        /// <summary>
        /// Supplies the group-by names that consolidation validates against.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get { return _validGroupByFields; }
        }

        /// <summary>
        /// Reference fields share the group-by array, so every group-by name is also a valid
        /// reference name.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get { return _validGroupByFields; }
        }

        /// <summary>
        /// Adds a conditional requirement after the base checks. Record numbers are 1-based like
        /// the base checks, and errors carry the same trailing true flag; a table without the
        /// "Transaction Code TR" or "Debtor Reference" column makes the indexer throw.
        /// </summary>
        protected override void CustomiRTMSValidate()
        {
            int r = 0;

            foreach (System.Data.DataRow row in _PreviewTable.Rows)
            {
                // An empty transaction code skips the row; otherwise the code is trimmed and
                // uppercased first, so " ddr " also counts as DDR.
                if (!HelperModule.IsNothingOrEmptyString(row["Transaction Code TR"]))
                {
                    if (row["Transaction Code TR"].ToString().Trim().ToUpper() == "DDR")
                    {
                        // Any other code, or a filled Debtor Reference, leaves the row without an
                        // error from this method.
                        if (HelperModule.IsNothingOrEmptyString(row["Debtor Reference"]))
                        {
                            // The last format argument names the condition that made the field
                            // required, so the message explains why an optional field was
                            // demanded.
                            AddValidationError("Debtor Reference", _PreviewTable.Columns["Debtor Reference"].Ordinal + 1
                              , string.Format(MsgReader.GetString("E09050010"), "Record", r + 1, "Debtor Reference", "'Transaction Code TR' is 'DDR'"), (r + 1), true);
                        }
                    }
                }

                // Advances the record counter for every row, whether or not it was checked.
                r++;
            }
        }

        /// <summary>
        /// Editable columns, matching the group-by list below except for "Consolidate Field";
        /// "Debtor Reference" sits where iRTMSGC lists "Creditor Reference".
        /// </summary>
        private static string[] _editableFields = 
                    {"Serial No. TR",
                    "Payment Method TR",
                    "Transaction Code TR",
                    "Record Type TR",
                    "Value Date",
                    "Account No. with ZALVALIX",
                    "Currency",
                    "Amount",
                    "Beneficiary Name 1",
                    "Beneficiary Name 2",
                    "Beneficiary Attention",
                    "Beneficiary Contact",
                    "Beneficiary Address 1"
                    ,"Beneficiary Address 2"
                    ,"Beneficiary Address 3"
                    ,"Beneficiary Country"
                    ,"Beneficiary Account No."
                    ,"Beneficiary Bank Name"
                    ,"Beneficiary Bank Code"
                    ,"Beneficiary Bank Branch Name"
                    ,"Beneficiary Bank Branch Code"
                    ,"Beneficiary Bank Address 1"
                    ,"Beneficiary Bank Address 2"
                    ,"Beneficiary Bank Address 3"
                    ,"Beneficiary Bank Country"
                    ,"Beneficiary Bank Country"
                    ,"Beneficiary Bank BIC"
                    ,"Intermediary Bank Name"
                    ,"Intermediary Bank Branch Name"
                    ,"Intermediary Bank Address 1"
                    ,"Intermediary Bank Address 2"
                    ,"Intermediary Bank Address 3"
                    ,"Intermediary Bank Country"
                    ,"Intermediary Bank BIC"
                    ,"Charge Account No."
                    ,"Message to Beneficiary"
                    ,"Message to Bank"
                    ,"Debtor Reference"
                    ,"Charge Code"
                    ,"Contract No"
                    ,"Delivery Mode"
                    ,"Special Flag"
                    ,"Serial No. AR"
                    ,"Payment Method AR"
                    ,"Transaction Code AR"
                    ,"Record Type AR"
                    ,"Transaction Advice"
                    ,"Account Currency"};

        /// <summary>
        /// Names accepted as group-by and reference fields during consolidation; this is the
        /// editable list plus "Consolidate Field".
        /// </summary>
        private static string[] _validGroupByFields =
                {"Serial No. TR",
                    "Payment Method TR",
                    "Transaction Code TR",
                    "Record Type TR",
                    "Value Date",
                    "Account No. with ZALVALIX",
                    "Currency",
                    "Amount",
                    "Beneficiary Name 1",
                    "Beneficiary Name 2",
                    "Beneficiary Attention",
                    "Beneficiary Contact",
                    "Beneficiary Address 1"
                    ,"Beneficiary Address 2"
                    ,"Beneficiary Address 3"
                    ,"Beneficiary Country"
                    ,"Beneficiary Account No."
                    ,"Beneficiary Bank Name"
                    ,"Beneficiary Bank Code"
                    ,"Beneficiary Bank Branch Name"
                    ,"Beneficiary Bank Branch Code"
                    ,"Beneficiary Bank Address 1"
                    ,"Beneficiary Bank Address 2"
                    ,"Beneficiary Bank Address 3"
                    ,"Beneficiary Bank Country"
                    ,"Beneficiary Bank Country"
                    ,"Beneficiary Bank BIC"
                    ,"Intermediary Bank Name"
                    ,"Intermediary Bank Branch Name"
                    ,"Intermediary Bank Address 1"
                    ,"Intermediary Bank Address 2"
                    ,"Intermediary Bank Address 3"
                    ,"Intermediary Bank Country"
                    ,"Intermediary Bank BIC"
                    ,"Charge Account No."
                    ,"Message to Beneficiary"
                    ,"Message to Bank"
                    ,"Debtor Reference"
                    ,"Charge Code"
                    ,"Contract No"
                    ,"Delivery Mode"
                    ,"Special Flag"
                    ,"Serial No. AR"
                    ,"Payment Method AR"
                    ,"Transaction Code AR"
                    ,"Record Type AR"
                    ,"Transaction Advice"
                    ,"Account Currency"
                    ,"Consolidate Field"};

        /// <summary>
        /// Fields this format marks as auto-trimmable, "Debtor Reference" among them. Value Date,
        /// "Account No. with ZALVALIX", Amount, "Beneficiary Account No.", the beneficiary bank and
        /// branch codes, and Account Currency are not listed.
        /// </summary>
        private static string[] _autoTrimmableFields =
                    {"Serial No. TR",
                    "Payment Method TR",
                    "Transaction Code TR",
                    "Record Type TR",
                    "Currency",
                    "Beneficiary Name 1",
                    "Beneficiary Name 2",
                    "Beneficiary Attention",
                    "Beneficiary Contact",
                    "Beneficiary Address 1",
                    "Beneficiary Address 2",
                    "Beneficiary Address 3",
                    "Beneficiary Country",
                    "Beneficiary Bank Name",
                    "Beneficiary Bank Branch Name",
                    "Beneficiary Bank Address 1",
                    "Beneficiary Bank Address 2",
                    "Beneficiary Bank Address 3",
                    "Beneficiary Bank Country",
                    "Beneficiary Bank BIC",
                    "Intermediary Bank Name",
                    "Intermediary Bank Branch Name",
                    "Intermediary Bank Address 1",
                    "Intermediary Bank Address 2",
                    "Intermediary Bank Address 3",
                    "Intermediary Bank Country",
                    "Intermediary Bank BIC",
                    "Charge Account No.",
                    "Message to Beneficiary",
                    "Message to Bank",
                    "Debtor Reference",
                    "Charge Code",
                    "Contract No",
                    "Delivery Mode",
                    "Special Flag",
                    "Serial No. AR",
                    "Payment Method AR",
                    "Transaction Code AR",
                    "Record Type AR",
                     "Transaction Advice"};

    }

}
