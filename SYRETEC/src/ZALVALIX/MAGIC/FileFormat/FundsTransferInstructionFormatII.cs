using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Funds transfer instruction for ACMS ("FTI ACMS"). It keeps the FTI fields, defaulting,
    /// validation, consolidation and CRC file. As with the other ACMS formats (AutoCheque ACMS,
    /// FTI ACMS ISO20022), "Consolidate Field" is no group-by or reference field, and the file
    /// carries the data rows only when the master template is of this format.
    /// </summary>
    public class FundsTransferInstructionFormatII : FundsTransferInstructionFormat
    {
        public new const string OutputFormatString = "FTI ACMS";

        /// <summary>
        /// The FTI group-by fields without "Consolidate Field", that is the editable fields; they
        /// are the reference fields too.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get
            {
                return EditableFields;
            }
        }

        protected override string[] ValidReferenceFields
        {
            get
            {
                return EditableFields;
            }
        }

        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        protected override bool WritesHeaderLine(MasterTemplateNonFixed objMaster)
        {
            return !objMaster.OutputFormat.Equals(OutputFormatString);
        }
    }
}
