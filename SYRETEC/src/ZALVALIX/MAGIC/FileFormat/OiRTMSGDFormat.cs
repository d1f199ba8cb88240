/*
 * Describes a third iRTMS output layout by giving the iRTMSFormat base class fixed lists of field
 * names and a format name through overridden properties. It matches the GC layout except that
 * Debtor Reference replaces Creditor Reference in both the editable and auto-trim lists. Every
 * property returns a static array shared by all instances. The editable array doubles as the
 * group-by and reference list, so an edit there changes all three.
 */
using System;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;


namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
	public class OiRTMSGDFormat : iRTMSFormat
	{		
		/// <summary>
		/// Editable field names for this layout. Debtor Reference sits where the other layouts have
		/// a customer or creditor reference.
		/// </summary>
		static string[] _editableFields = {
			"Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Value Date",
			"Account No. with ZALVALIX", "Currency", "Amount", "Beneficiary Name 1", "Beneficiary Name 2",
			"Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3",
			"Beneficiary Country", "Beneficiary Account No.", "Beneficiary Bank Name", "Beneficiary Bank Code",
			"Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2",
			"Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name",
			"Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3",
			"Intermediary Bank Country", "Intermediary Bank BIC", "Charge Account No.", "Message to Beneficiary",
			"Message to Bank", "Debtor Reference", "Charge Code", "Contract No",
			"Delivery Mode", "Special Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR",
			"Transaction Advice", "Account Currency"	
			            };     
		/// <summary>
		/// Auto-trim names: the editable list minus Value Date, Account No. with ZALVALIX, Amount,
		/// Beneficiary Account No., Beneficiary Bank Code, Beneficiary Bank Branch Code and Account
		/// Currency. Charge Account No. is included.
		/// </summary>
		static string[] _autoTrimmableFields = {
												"Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Currency",
												"Beneficiary Name 1", "Beneficiary Name 2", "Beneficiary Attention", "Beneficiary Contact",
												"Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3", "Beneficiary Country",
												"Beneficiary Bank Name", "Beneficiary Bank Branch Name", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2",
												"Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name",
												"Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3",
												"Intermediary Bank Country", "Intermediary Bank BIC", "Charge Account No.", "Message to Beneficiary",
												"Message to Bank", "Debtor Reference", "Charge Code", "Contract No",
												"Delivery Mode", "Special Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR",
												"Transaction Advice"											   
						   };        

		#region Properties!
		/// <summary>
		/// Returns the shared static array itself, so a write through it affects every instance.
		/// </summary>
		public static string[] EditableFields
		{
			get { return _editableFields; }
		}

		protected override string[] AutoTrimmableFields
		{
			get { return _autoTrimmableFields; }
		}	

		/// <summary>
		/// Also served as FileFormatName, so the name can be compared without creating an instance.
		/// </summary>
		public const string OutputFormatString = "OiRTMSGD";
		
		protected override string FileFormatName
		{
			get { return OutputFormatString; }
		}
        
		/// <summary>
		/// Group-by and reference validation both accept exactly the editable fields, the same
		/// array returned by EditableFields.
		/// </summary>
		protected override string[] ValidGroupByFields
		{
			get { return _editableFields; }
		}

		protected override string[] ValidReferenceFields
		{
			get { return _editableFields; }
		}
        #endregion Properties!
	}
}
