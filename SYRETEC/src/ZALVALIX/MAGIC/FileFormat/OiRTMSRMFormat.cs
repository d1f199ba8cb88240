/*
 * Defines the OiRTMSRM output format by handing field-name lists to the iRTMSFormat base class
 * through overridden properties. It adds no logic of its own. One static array of column names
 * serves as the editable, group-by and reference list, and a smaller array names the columns to
 * auto-trim.
 */
namespace SYRETEC.ZALVALIX.MAGIC.FileFormat;

public class OiRTMSRMFormat : iRTMSFormat
{
    /// <summary>
    /// Returned as FileFormatName; being a public const, it is readable without an instance.
    /// </summary>
    public const string OutputFormatString = "OiRTMSRM";

    /// <summary>
    /// Full column list for this format, shared by EditableFields, ValidGroupByFields and
    /// ValidReferenceFields.
    /// </summary>
    private static string[] _editableFields = new string[]{ "Serial No. TR","Payment Method TR","Transaction Code TR","Record Type TR","Value Date","Account No. with ZALVALIX","Currency","Amount","Beneficiary Name 1","Beneficiary Name 2","Beneficiary Attention","Beneficiary Contact","Beneficiary Address 1","Beneficiary Address 2","Beneficiary Address 3","Beneficiary Country","Beneficiary Account No.","Beneficiary Bank Name","Beneficiary Bank Code","Beneficiary Bank Branch Name","Beneficiary Bank Branch Code","Beneficiary Bank Address 1","Beneficiary Bank Address 2","Beneficiary Bank Address 3","Beneficiary Bank Country","Beneficiary Bank BIC","Intermediary Bank Name","Intermediary Bank Branch Name","Intermediary Bank Address 1","Intermediary Bank Address 2","Intermediary Bank Address 3","Intermediary Bank Country","Intermediary Bank BIC","Charge Account No.","Message to Beneficiary","Message to Bank","Customer Reference","Charge Code","Contract No","Delivery Mode","Pre-Advice Flag","Serial No. AR","Payment Method AR","Transaction Code AR","Record Type AR","Transaction Advice","Account Currency"  };

    /// <summary>
    /// Subset of the editable columns that leaves out Value Date, Account No. with ZALVALIX,
    /// Amount, Beneficiary Account No., Charge Account No. and Account Currency.
    /// </summary>
    private static string[] _autoTrimmableFields = new string[]{ "Serial No. TR","Payment Method TR","Transaction Code TR","Record Type TR","Currency","Beneficiary Name 1","Beneficiary Name 2","Beneficiary Attention","Beneficiary Contact","Beneficiary Address 1","Beneficiary Address 2","Beneficiary Address 3","Beneficiary Country","Beneficiary Bank Name","Beneficiary Bank Code","Beneficiary Bank Branch Name","Beneficiary Bank Branch Code","Beneficiary Bank Address 1","Beneficiary Bank Address 2","Beneficiary Bank Address 3","Beneficiary Bank Country","Beneficiary Bank BIC","Intermediary Bank Name","Intermediary Bank Branch Name","Intermediary Bank Address 1","Intermediary Bank Address 2","Intermediary Bank Address 3","Intermediary Bank Country","Intermediary Bank BIC","Message to Beneficiary","Message to Bank","Customer Reference","Charge Code","Contract No","Delivery Mode","Pre-Advice Flag","Serial No. AR","Payment Method AR","Transaction Code AR","Record Type AR","Transaction Advice"  };

    /// <summary>
    /// Hands out the static array itself, not a copy, so any change by a caller also changes the
    /// group-by and reference lists.
    /// </summary>
    public static string[] EditableFields => _editableFields;
    protected override string[] AutoTrimmableFields => _autoTrimmableFields;

    protected override string FileFormatName => OutputFormatString;

    /// <summary>
    /// Any editable column is also accepted for grouping and as a reference field.
    /// </summary>
    protected override string[] ValidGroupByFields => _editableFields;

    protected override string[] ValidReferenceFields => _editableFields;
}
