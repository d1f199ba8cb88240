/*
 * Typed holder for the application's settings: two switches, then folder and file paths, the
 * SQLite database location and the GnuPG locations. Because every property is `required`, an
 * object initializer must set all of them. Most names match the settings that
 * GenerateLicenseFileInstaller rewrites in the exe config. There, however, the database setting is
 * named MagicDB rather than Sqlite.
 */
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models
{
	/// <summary>
	/// Sealed, so the settings set cannot be extended by subclassing.
	/// </summary>
	public sealed class AppConfigurations
	{
		public required bool EnableExceptionLog { get; set; }
		public required bool GCMSHashing { get; set; }

		public required string SampleSourceFolder { get; set; }

		public required string SwiftFolder { get; set; }

		public required string SwiftDraftFolder { get; set; }

		public required string ConvertCommonFolder { get; set; }

		public required string ConvertSWIFTFolder { get; set; }

		public required string CommonTemplateExcelFolder { get; set; }

		public required string CommonTemplateExcelDraftFolder { get; set; }

		public required string MasterTemplateViewFolder { get; set; }

		public required string MasterTemplateViewDraftFolder { get; set; }

		public required string CommonTemplateTextFolder { get; set; }

		public required string CommonTemplateTextDraftFolder { get; set; }

		public required string DefinitionFileFolder { get; set; }

		/// <summary>
		/// Unlike the folder properties, this holds a file path; the installer sets it to
		/// Intermediary\MDTOutput.txt under the install folder.
		/// </summary>
		public required string IntermediateFile { get; set; }

        /// <summary>
        /// MagicDB location; sqlite
        /// </summary>
        public required string Sqlite { get; set; }

        /// <summary>
        /// GnuPGHome
        /// </summary>
		public required string GnuPGHome { get; set; }

		/// <summary>
		/// 1.4.7 gpg executable
		/// </summary>
		public required string Gnu147 { get; set; }

		/// <summary>
		/// 1.4.7 public key file
		/// </summary>
		public required string Gnu147PubKey { get; set; }
	}
}
