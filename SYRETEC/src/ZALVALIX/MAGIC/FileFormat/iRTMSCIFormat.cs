/*
 * Provides the iRTMSCI variant of the iRTMS format. It keeps the iRTMS processing and supplies its
 * own output name, editable, trimmable and grouping column lists. It also adds one per-row rule
 * through the CustomiRTMSValidate override, which records errors with the shared
 * AddValidationError. Its column lists are served through property overrides.
 */
using System;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    public class iRTMSCIFormat : iRTMSFormat
    {
        /// <summary>
        /// The editable columns plus "Consolidate Field". It serves as both the valid group-by list
        /// and the valid reference list, so that extra column can be used to consolidate even
        /// though it is not editable.
        /// </summary>
        private static string[] _validGroupByFields = new string[] { "Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Value Date", "Account No. with ZALVALIX", "Currency", "Amount", "Beneficiary Name 1", "Beneficiary Name 2", "Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3", "Beneficiary Country", "Beneficiary Account No.", "Beneficiary Bank Name", "Beneficiary Bank Code", "Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2", "Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name", "Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3", "Intermediary Bank Country", "Intermediary Bank BIC", "Charge Account No.", "Message to Beneficiary", "Message to Bank", "Customer Reference", "Charge Code", "Contract No", "Delivery Mode", "Special Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR", "Transaction Advice", "Account Currency", "Consolidate Field" };
        /// <summary>
        /// The columns a user may change in this layout. "Consolidate Field" is not among them.
        /// </summary>
        private static string[] _editableFields = new string[] { "Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Value Date", "Account No. with ZALVALIX", "Currency", "Amount", "Beneficiary Name 1", "Beneficiary Name 2", "Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3", "Beneficiary Country", "Beneficiary Account No.", "Beneficiary Bank Name", "Beneficiary Bank Code", "Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2", "Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name", "Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3", "Intermediary Bank Country", "Intermediary Bank BIC", "Charge Account No.", "Message to Beneficiary", "Message to Bank", "Customer Reference", "Charge Code", "Contract No", "Delivery Mode", "Special Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR", "Transaction Advice", "Account Currency" };
        /// <summary>
        /// The trim list leaves out the value date, the amount, the account-number columns and
        /// Account Currency, so those values keep their exact text.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Currency", "Beneficiary Name 1", "Beneficiary Name 2", "Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3", "Beneficiary Country", "Beneficiary Bank Name", "Beneficiary Bank Code", "Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2", "Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name", "Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3", "Intermediary Bank Country", "Intermediary Bank BIC", "Message to Beneficiary", "Message to Bank", "Customer Reference", "Charge Code", "Contract No", "Delivery Mode", "Special Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR", "Transaction Advice" };
        /// <summary>
        /// The default Output File Format
        /// </summary>
        public const string OutputFormatString = "iRTMSCI";

        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validGroupByFields;
            }
        }

        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validGroupByFields;
            }
        }

        /// <summary>
        /// Adds one rule to the iRTMS checks: when Delivery Mode is "B", ignoring case and
        /// surrounding spaces, Beneficiary Address 1 must not be empty. Errors carry the 1-based
        /// record number and column position, as the other checks do.
        /// </summary>
        protected override void CustomiRTMSValidate()
        {
            int intCounter = 0;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (dr["Delivery Mode"].ToString().Trim().ToUpper() == "B")
                {
                    if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Address 1"]))
                    {
                        AddValidationError("Beneficiary Address 1", _PreviewTable.Columns["Beneficiary Address 1"].Ordinal + 1, string.Format(MsgReader.GetString("E09050010"), "Record", intCounter + 1, ("Beneficiary Address 1"), "'Delivery Mode' is 'B'"), intCounter + 1, true);
                    }
                }
                // The counter is raised for every row, including rows the rule skips, so record
                // numbers match table positions.
                intCounter += 1;
            }
        }
    }
}
