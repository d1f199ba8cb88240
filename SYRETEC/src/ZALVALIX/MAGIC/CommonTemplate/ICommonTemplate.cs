/*
 * Defines the members a template exposes: read-only getters for its setting collections,
 * read-write flags and strings for amount, date, number, filter and advice-record options, and a
 * preview step that fills the data tables. Callers are expected to call PrepareForPreview before
 * reading the preview data and before DuplicateCheck.
 */
using System.Data;

using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public interface ICommonTemplate
    {
        /// <summary>
        /// The collection properties have no setter, so implementers own these instances and
        /// callers change only their contents.
        /// </summary>
        RowFilterCollection Filters { get; }
        MapSourceFieldCollection MapSourceFields { get; }
        MapBankFieldCollection MapBankFields { get; }
        TranslatorSettingCollection TranslatorSettings { get; }
        EditableSettingCollection EditableSettings { get; }
        LookupSettingCollection LookupSettings { get; }
        CalculatedFieldCollection CalculatedFields { get; }
        StringManipulationCollection StringManipulations { get; }

        /// <summary>
        /// These are two separate flags, and the interface does not tie them together.
        /// </summary>
        bool IsAmountInDollars { get; set; }
        bool IsAmountInCents { get; set; }

        string TransactionReferenceField1 { get; set; }
        string TransactionReferenceField2 { get; set; }
        string TransactionReferenceField3 { get; set; }

        string DateSeparator { get; set; }
        string DateType { get; set; }

        string DecimalSeparator { get; set; }
        string ThousandSeparator { get; set; }

        bool IsFilterConditionAND { get; set; }
        string OutputTemplateName { get; set; }
        string DefinitionFile { get; set; }

        bool IsZerosInDate { get; set; }
        bool IsAdviceRecordForEveryRow { get; set; }
        bool IsAdviceRecordAfterChar { get; set; }
        bool IsAdviceRecordDelimited { get; set; }
        string AdviceRecordChar { get; set; }
        string AdviceRecordDelimiter { get; set; }

        /// <summary>
        /// Checks the preview rows for duplicate transaction references.
        /// </summary>
        void DuplicateCheck(string fileFormat = "");

        #region Public functions
        /// <summary>
        /// The optional defaults of "" and 0 are compiled into each call site, so changing them
        /// here affects only callers that are rebuilt.
        /// </summary>
        void PrepareForPreview(string strOutputFileFormat = "", string SourceFile = "", string WorksheetName = "", int TransactionEndRow = 0, int RemoveRowsFromEnd = 0);
        
        #endregion
        #region Public properties
        DataTable SourceData { get; }
        DataView FilteredSourceData { get; }
        /// <summary>
        /// Unlike SourceData and FilteredSourceData, this property can be replaced from outside.
        /// </summary>
        DataTable PreviewSourceData { get; set; }
        #endregion

    }
}
