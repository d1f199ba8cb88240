/*
 * Defines the concrete iRTMS format named "iRTMSGC", which supplies only its format name and three
 * field lists. All checking, consolidation and file writing are inherited from iRTMSFormat, and
 * CustomiRTMSValidate keeps its empty base body. Because the name is not iRTMSRM, the inherited
 * currency rules treat JPY and IDR as the whole-number currencies in both Validate and
 * FormatAmount. The group-by list also serves as the list of valid reference fields; it is the
 * editable list plus "Consolidate Field".
 */
using System;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Adds no row checks of its own, so only the base Validate, ValidateDataLength and
    /// mandatory-field checks apply to this format.
    /// </summary>
    public class iRTMSGCFormat : iRTMSFormat 
    {
        /// <summary>
        /// Returned as FileFormatName; the base class compares it case-insensitively with
        /// "iRTMSRM", which it does not match, so the JPY/IDR rule set is used.
        /// </summary>
        public const string OutputFormatString = "iRTMSGC";
        /// <summary>
        /// Static, so the editable column names can be read without an instance; the property
        /// returns the array field itself rather than a copy.
        /// </summary>
        public static string[] EditableFields
        {
            get { return _editableFields ; }
        }

        /// <summary>
        /// Names accepted as group-by keys and, through ValidReferenceFields, as reference fields
        /// when GenerateConsolidatedData calls ValidateGroupByAndReferenceFields. This format holds
        /// "Creditor Reference" where iRTMSGD holds "Debtor Reference".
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
                    ,"Creditor Reference"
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
        /// Same names as the group-by list except "Consolidate Field", which is not in this list.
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
                    ,"Creditor Reference"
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
        /// Fields this format marks as auto-trimmable. Value Date, "Account No. with ZALVALIX",
        /// Amount, "Beneficiary Account No.", the beneficiary bank code and branch code, and
        /// Account Currency are not among them, while "Charge Account No." is.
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
                    "Creditor Reference",
                    "Charge Code",
                    "Contract No",
                    "Delivery Mode",
                    "Special Flag",
                    "Serial No. AR",
                    "Payment Method AR",
                    "Transaction Code AR",
                    "Record Type AR",
                     "Transaction Advice"};

        /// <summary>
        /// Hands the base class this format's auto-trimmable list.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        /// <summary>
        /// Reads the constant through the class name; the base class uses it to choose the currency
        /// rule set.
        /// </summary>
        protected override string FileFormatName
        {
            get { return iRTMSGCFormat.OutputFormatString; }
        }


        /// <summary>
        /// Supplies the group-by names that the base consolidation validates against.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get { return _validGroupByFields; }
        }

        /// <summary>
        /// Reference fields are checked against the same array as the group-by fields, so any
        /// group-by name is also a valid reference name.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get { return _validGroupByFields; }
        }
    }
}
