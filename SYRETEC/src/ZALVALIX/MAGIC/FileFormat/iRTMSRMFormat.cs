/*
 * Defines the iRTMSRM output layout and works on the base class's shared _PreviewTable in place.
 * Besides its field lists, it checks required fields per transaction code, rewrites each row's
 * amount, strips characters from text columns, and fills in missing transaction codes.
 * GenerateOutputFormat and its twin GenerateOutputFormat1 format and clean every row first, then
 * call GenerateTransactionCode once. Code matching therefore reads the cleaned values of whichever
 * columns the cleaning touched. Problems are reported through AddValidationError, or as a
 * MagicException carrying a 1-based record number.
 */
using System;
using System.Text;
using System.Data;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
	public class iRTMSRMFormat : iRTMSFormat
	{		
		/// <summary>
		/// Editable field names for this layout. Pre-Advice Flag replaces the Special Flag used by
		/// the other iRTMS layouts.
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
			"Message to Bank", "Customer Reference", "Charge Code", "Contract No",
			"Delivery Mode", "Pre-Advice Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR",
			"Transaction Advice", "Account Currency"	
			            };     
		/// <summary>
		/// The editable fields plus Consolidate Field. Both group-by and reference validation use
		/// this array, so Consolidate Field can be chosen there even though it is not editable.
		/// </summary>
		static string[] _validGroupByFields = {
						"Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR", "Value Date",
						"Account No. with ZALVALIX", "Currency", "Amount", "Beneficiary Name 1", "Beneficiary Name 2",
						"Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3",
						"Beneficiary Country", "Beneficiary Account No.", "Beneficiary Bank Name", "Beneficiary Bank Code",
						"Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2",
						"Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name",
						"Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3",
						"Intermediary Bank Country", "Intermediary Bank BIC", "Charge Account No.", "Message to Beneficiary",
						"Message to Bank", "Customer Reference", "Charge Code", "Contract No",
						"Delivery Mode", "Pre-Advice Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR",
						"Transaction Advice", "Account Currency", "Consolidate Field"	
						   };               
		/// <summary>
		/// Auto-trim names: the editable list minus Value Date, Account No. with ZALVALIX, Amount,
		/// Beneficiary Account No., Charge Account No. and Account Currency. Beneficiary Bank Code
		/// and Beneficiary Bank Branch Code are trimmed here.
		/// </summary>
		static string[] _autoTrimmableFields = {
						"Serial No. TR", "Payment Method TR", "Transaction Code TR", "Record Type TR",
						"Currency", "Beneficiary Name 1", "Beneficiary Name 2",
						"Beneficiary Attention", "Beneficiary Contact", "Beneficiary Address 1", "Beneficiary Address 2", "Beneficiary Address 3",
						"Beneficiary Country",
						"Beneficiary Bank Name", "Beneficiary Bank Code",
						"Beneficiary Bank Branch Name", "Beneficiary Bank Branch Code", "Beneficiary Bank Address 1", "Beneficiary Bank Address 2",
						"Beneficiary Bank Address 3", "Beneficiary Bank Country", "Beneficiary Bank BIC", "Intermediary Bank Name",
						"Intermediary Bank Branch Name", "Intermediary Bank Address 1", "Intermediary Bank Address 2", "Intermediary Bank Address 3",
						"Intermediary Bank Country", "Intermediary Bank BIC",
						"Message to Beneficiary",
						"Message to Bank", "Customer Reference", "Charge Code", "Contract No",
						"Delivery Mode", "Pre-Advice Flag", "Serial No. AR", "Payment Method AR", "Transaction Code AR", "Record Type AR",
						"Transaction Advice"						   
						   };        
	
		#region Properties!
		/// <summary>
		/// Returns the shared static array itself, not a copy.
		/// </summary>
		public static string[] EditableFields
		{
			get { return _editableFields; }
		}

		protected override string[] AutoTrimmableFields
		{
			get { return _autoTrimmableFields; }
		}	

		public const string OutputFormatString = "iRTMSRM";
		
		protected override string FileFormatName
		{
			get { return OutputFormatString; }
		}
        
		protected override string[] ValidGroupByFields
		{
			get { return _validGroupByFields; }
		}

		/// <summary>
		/// Reference fields share the group-by array, not the editable one, so both lists accept
		/// Consolidate Field.
		/// </summary>
		protected override string[] ValidReferenceFields
		{
			get { return _validGroupByFields; }
		}
        #endregion Properties!

		#region Method

		/// <summary>
		/// Checks required fields row by row according to Transaction Code TR. Rows whose code cell
		/// is empty are skipped. Otherwise the code is trimmed and upper-cased before matching, so
		/// " bt " is treated as BT. Codes other than DD, BT, DT, FR and the trimmed-empty case get
		/// no check at all. Each error records the field, its 1-based column ordinal, the formatted
		/// message and the 1-based record number.
		/// </summary>
		protected override void CustomiRTMSValidate()
		{		
		// i is the zero-based row index and advances for every row, skipped ones included, so i +
		// 1 always matches the row's position in the table.
		int i = 0;
		foreach ( DataRow row in _PreviewTable.Rows )
			{
			if ( !row["Transaction Code TR"].IsNothingOrEmptyString() )
				{
				switch ( row["Transaction Code TR"].ToString().Trim().ToUpper() )
					{
					case "DD":  //"Beneficiary Country" is required,  as there is no pattern and sample data for "Beneficiary Bank Country" in DD
								// The E09050010 message is filled with "Record", the record
								// number, the missing field and a text describing the condition.
								if ( row["Beneficiary Country"].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Country", _PreviewTable.Columns["Beneficiary Country"].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Country", "'Transaction Code TR' is 'DD'"),
													   i + 1, true);
								break;
							
					case "BT":  //Beneficiary Account No. is required
								// BT requires both Beneficiary Account No. and Beneficiary Bank
								// Name. Either one missing adds its own error, so a row can
								// produce two.
								if ( row["Beneficiary Account No."].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Account No.", _PreviewTable.Columns["Beneficiary Account No."].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Account No.", "'Transaction Code TR' is 'BT' or 'DT' or 'FR'"),
													   i + 1, true);
								//"Beneficiary Bank Name" is required
								if ( row["Beneficiary Bank Name"].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Bank Name", _PreviewTable.Columns["Beneficiary Bank Name"].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Bank Name", "'Transaction Code TR' is 'BT', 'DT', 'FR' or empty"),
													   i + 1, true);
								break;

					// DT falls through to FR, and both run the same two checks as BT.
					case "DT" :
					case "FR" :	//Beneficiary Account No. is required
								if ( row["Beneficiary Account No."].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Account No.", _PreviewTable.Columns["Beneficiary Account No."].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Account No.", "'Transaction Code TR' is 'BT' or 'DT' or 'FR'"),
													   i + 1, true);
								//"Beneficiary Bank Name" is required
								if ( row["Beneficiary Bank Name"].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Bank Name", _PreviewTable.Columns["Beneficiary Bank Name"].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Bank Name", "'Transaction Code TR' is 'BT', 'DT', 'FR' or empty"),
													   i + 1, true);
								break;
					// Reached only when the cell passes the outer emptiness check yet trims to
					// nothing, for example a value of spaces if that check does not trim. In that
					// case only Beneficiary Bank Name is required.
					case ""  : 
								//"Beneficiary Bank Name" is required
								if ( row["Beneficiary Bank Name"].IsNothingOrEmptyString() )
									AddValidationError("Beneficiary Bank Name", _PreviewTable.Columns["Beneficiary Bank Name"].Ordinal + 1,
												       string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Beneficiary Bank Name", "'Transaction Code TR' is 'DT' or 'FR' or empty"),
													   i + 1, true);

								break;
					}
				}
			
			i++;
			}									        		
		}

		/// <summary>
		/// Fills each empty Transaction Code TR by matching row values against sample lists
		/// configured on the bank fields. It then copies the TR code into Transaction Code AR for
		/// every row. GenerateOutputFormat calls it only after its cleaning loop has finished.
		/// </summary>
		private void GenerateTransactionCode()
		{
			//Prepare the transaction code mapping
			string[] saBenBankName= "".Split('|');
			string[] saBenBankCountry= "".Split('|');
			string[] saBenBranchName= "".Split('|');
			string[] saBenCountry= "".Split('|');
			string[] saCurrency= "".Split('|');

			// A non-empty BankSampleValue replaces the default with its '|'-separated entries; for
			// example, "A|B" gives two candidates. The default from "".Split('|') is a one-element
			// array holding an empty string, so no list is ever null.
			if ( !TblBankFields["Beneficiary Bank Name"].BankSampleValue.IsNothingOrEmptyString() )
				saBenBankName = TblBankFields["Beneficiary Bank Name"].BankSampleValue.Split('|');

			if ( !TblBankFields["Beneficiary Bank Country"].BankSampleValue.IsNothingOrEmptyString() )
				saBenBankCountry =  TblBankFields["Beneficiary Bank Country"].BankSampleValue.Split('|');		

			if ( !TblBankFields["Beneficiary Bank Branch Name"].BankSampleValue.IsNothingOrEmptyString() )
				saBenBranchName =  TblBankFields["Beneficiary Bank Branch Name"].BankSampleValue.Split('|');		

			if ( !TblBankFields["Beneficiary Country"].BankSampleValue.IsNothingOrEmptyString() )
				saBenCountry =  TblBankFields["Beneficiary Country"].BankSampleValue.Split('|');					

			if ( !TblBankFields["Currency"].BankSampleValue.IsNothingOrEmptyString() )
				saCurrency =  TblBankFields["Currency"].BankSampleValue.Split('|');		
						
			foreach ( DataRow row in _PreviewTable.Rows )
				{
				// Blank cells in the six columns used below are overwritten with an empty string,
				// so the row stores a string before it is searched and compared.
				if (row["Transaction Code TR"].IsNothingOrEmptyString())
					row["Transaction Code TR"] = "";

				if (row["Beneficiary Bank Name"].IsNothingOrEmptyString())
					row["Beneficiary Bank Name"] = "";

				if (row["Beneficiary Bank Country"].IsNothingOrEmptyString())
					row["Beneficiary Bank Country"] = "";
				
				if (row["Beneficiary Bank Branch Name"].IsNothingOrEmptyString())
					row["Beneficiary Bank Branch Name"] = "";

				if (row["Beneficiary Country"].IsNothingOrEmptyString())
					row["Beneficiary Country"] = "";
				
				if (row["Currency"].IsNothingOrEmptyString())
					row["Currency"] = "";

				//DD = Direct Debit to a foreign currency account. (D)
				//BT = Bank Transfer to a foreign currency account. (D)
				//DT = Domestic Transfer to a local account. (D)
				//FR = Bank Transfer to a bank account not controlled by receivers (like TT Reimbursement) (D)
				if (row["Transaction Code TR"].IsNothingOrEmptyString())
					{
					// A field matches when HelperModule.BinarySearchCI returns a non-negative
					// index for the cell text in the corresponding sample list.
					bool bBankNameMatchesTrx = HelperModule.BinarySearchCI(saBenBankName, row["Beneficiary Bank Name"].ToString()) >= 0;
					bool bBankCountryMatchesTrx = HelperModule.BinarySearchCI(saBenBankCountry, row["Beneficiary Bank Country"].ToString()) >= 0;						
					bool bBranchNameMatchesTrx = HelperModule.BinarySearchCI(saBenBranchName, row["Beneficiary Bank Branch Name"].ToString()) >= 0;
					bool bCountryMatchesTrx = HelperModule.BinarySearchCI(saBenCountry, row["Beneficiary Country"].ToString()) >= 0;
					bool bCurrencyMatchesTrx = HelperModule.BinarySearchCI(saCurrency, row["Currency"].ToString()) >= 0;

					// && binds tighter than ||, so the country part means: bank country matches,
					// or bank country is empty and beneficiary country matches. Example: bank name
					// listed, bank country blank and beneficiary country listed gives BT. Bank
					// name unlisted, but currency and bank country listed, gives DT. If no rule
					// holds, the result is FR.
					if (bBankNameMatchesTrx && (bBankCountryMatchesTrx || row["Beneficiary Bank Country"].ToString()=="" && bCountryMatchesTrx)) 
						row["Transaction Code TR"] = "BT";
					else if (bBankNameMatchesTrx && bBranchNameMatchesTrx)
						row["Transaction Code TR"] = "BT";
					else if (bCurrencyMatchesTrx && (bBankCountryMatchesTrx || row["Beneficiary Bank Country"].ToString()=="" && bCountryMatchesTrx)) 
						row["Transaction Code TR"] = "DT";
					else
						row["Transaction Code TR"] = "FR";
					}									
				                                        
				// Runs for every row, so a code the user supplied is also copied, and any existing
				// AR value is overwritten.
				row["Transaction Code AR"] = row["Transaction Code TR"].ToString();
				}
		}
		
		#endregion Method

		#region Abstract Methods

		/// <summary>
		/// Rewrites each preview row in place: amount scaling and formatting, character stripping
		/// in text columns, then transaction codes. i is incremented at the top of each pass, so it
		/// holds the 1-based record number of the row in progress when an amount error is rethrown.
		/// </summary>
		protected override void GenerateOutputFormat()
		{
		int i = 0;
		    try
		    {	    
			foreach ( DataRow row in _PreviewTable.Rows )
				{
                i++;
        
				//Amount as in cents
				Decimal amount = 0;
				// An empty amount skips both the cents division and the reformatting, but the
				// row's text columns are still cleaned.
				if ( !row["Amount"].IsNothingOrEmptyString() )
					{
					// TryParse guards only the cents division. An unparseable amount still reaches
					// Convert.ToDecimal below; its FormatException becomes E09030190 for this
					// record, and an ArithmeticException such as an overflow becomes E09030180.
					if ( Decimal.TryParse(row["Amount"].ToString(),out amount) )
						{
						// With IsAmountInCents set, "150000" becomes 1500.
						if ( _DataModel.IsAmountInCents )
							row["Amount"] = Convert.ToDecimal(row["Amount"].ToString())/100;
						}

					// TWD, JPY and KRW use a pattern with no fraction digits; every other currency
					// gets exactly two decimals. For example, 1500 becomes "1500" for JPY and
					// "1500.00" for USD.
					switch ( row["Currency"].ToString().ToUpper() )
					    {
						case "TWD":	//treating TWD as not needed decimal point
						case "JPY": //if amount is not needed decimal , just treat it as no point(e.g. 100.0000 ,it remove the .0000
						case "KRW":	
								row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0");
								break;
						default :
								row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.00");
								break;
						}
					}
					
				// Columns are addressed by position, so reordering the preview table's columns
				// changes which fields are cleaned. In _editableFields order, position 8 is
				// Beneficiary Name 1 and position 34 is Message to Beneficiary.
				row[8]  = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[8].ToString());
				row[9]  = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[9].ToString());
				//remaining characters remove from 12
				row[12] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[12].ToString());
				row[13] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[13].ToString());
				row[14] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[14].ToString());
				row[15] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[15].ToString());
				row[17] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[17].ToString());				
				row[19] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[19].ToString());	
											                
				row[21] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[21].ToString());				
				row[22] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[22].ToString());
				row[23] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[23].ToString());
				row[24] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[24].ToString());
				row[26] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[26].ToString());
				row[27] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[27].ToString());
				row[28] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[28].ToString());
				row[29] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[29].ToString());
				row[30] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[30].ToString());
				row[31] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[31].ToString());
				row[34] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[34].ToString()); 
 
				//Replace dash and colon with blank space
				StringBuilder sRow34 = new StringBuilder(row[34].ToString());
				// Each position in BaseFileFormat.ReplaceCharLocs that lies inside the text has a
				// '-' or ':' there changed to a space. Positions past the end are skipped, and
				// other characters are left alone. For example, if 0 is listed, "-REF" becomes "
				// REF".
				foreach ( int iRow34 in BaseFileFormat.ReplaceCharLocs )
					{
					if ( iRow34 < sRow34.Length )
						{
						if ( sRow34[iRow34] == '-' || sRow34[iRow34] == ':' ) 
								sRow34[iRow34] = ' ';
						}
					}									                
				row[34] = sRow34.ToString();														                
    			sRow34 = null;
			}
			
			// Called once after every row has been formatted, inside the same try block, so
			// transaction codes are derived from the cleaned values.
			GenerateTransactionCode();
		    }
		    catch ( ArithmeticException )
				{
				// i is the 1-based number of the record being processed when the exception arose.
				throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", i, " Amount")); 
				}		
		    catch ( FormatException )
				{
				throw new MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", i, " Amount")); 
				}
		}

		/// <summary>
		/// Performs the same steps as GenerateOutputFormat, in the same order and with an identical
		/// body, so an edit to one is not reflected in the other.
		/// </summary>
		protected override void GenerateOutputFormat1()
		{
		int i = 0; ;
		    try
		    {	    
			foreach ( DataRow row in _PreviewTable.Rows )
				{
                i++;

				//Amount as in cents
				Decimal amount = 0;
				if ( !row["Amount"].IsNothingOrEmptyString() )
					{
					if ( Decimal.TryParse(row["Amount"].ToString(),out amount) )
						{
						if ( _DataModel.IsAmountInCents )
							row["Amount"] = Convert.ToDecimal(row["Amount"].ToString())/100;
						}
					
					switch ( row["Currency"].ToString().ToUpper() )
					    {
						case "TWD":	//treating TWD as not needed decimal point
						case "JPY":	//if amount is not needed decimal , just treat it as no point(e.g. 100.0000 ,it remove the .0000
						case "KRW":	
								row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0");
								break;
						default :
								row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.00");
								break;
						}
					}
					
				row[8]  = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[8].ToString());
				row[9]  = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[9].ToString());
				//remaining characters remove from 12
				row[12] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[12].ToString());
				row[13] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[13].ToString());
				row[14] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[14].ToString());
				row[15] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[15].ToString());
				row[17] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[17].ToString());				
				row[19] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[19].ToString());	
				
				row[21] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[21].ToString());				
				row[22] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[22].ToString());
				row[23] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[23].ToString());
				row[24] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[24].ToString());
				row[26] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[26].ToString());
				row[27] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[27].ToString());
				row[28] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[28].ToString());
				row[29] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[29].ToString());
				row[30] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[30].ToString());
				row[31] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[31].ToString());
				row[34] = BaseFileFormat.RemoveIRTMSNonSWIFTCharacters(row[34].ToString()); 
 
				//Replace dash and colon with blank space
				StringBuilder sRow34 = new StringBuilder(row[34].ToString());
				foreach ( int iRow34 in BaseFileFormat.ReplaceCharLocs )
					{
					if ( iRow34 < sRow34.Length )
						{
						if ( sRow34[iRow34] == '-' || sRow34[iRow34] == ':' ) 
								sRow34[iRow34] = ' ';
						}
					}									                
				row[34] = sRow34.ToString();														                
    			sRow34 = null;
			}

			GenerateTransactionCode();
		    }
		    catch ( ArithmeticException )
				{
				throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", i, " Amount")); 
				}		
		    catch ( FormatException )
				{
				throw new MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", i, " Amount")); 
				}
		}
		#endregion Abstract Methods
	}
}
