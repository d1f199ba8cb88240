/*
 * Shared static helpers for the unstructured file converter editor and viewer. They filter keys
 * and set defaults for numeric text boxes, turn one-letter codes into names, test a source line
 * against a layout pattern, copy one converter definition into another and detect changes between
 * two, and check files, reporting problems in a modal ErrorWindow. The only state shared across
 * calls is IdentifierString, which CheckCorrectLine overwrites on each literal-pattern test.
 * CheckItChange compares the same identifier and column collections that
 * CloneUnstructuredFileConverter copies, item by item in order.
 */
#region 

using System;


using System.Text;

using System.Drawing;

using SYRETEC.ZALVALIX.MAGIC.Common;

using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

using System.Windows.Forms;

using System.Text.RegularExpressions;

using System.IO;

#endregion



namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    /// <summary>
    /// Class required by both UnstructureFileConverterEditor Form and Template Viewer UI.
    /// </summary>
    public class UnstructureFileConverterCommonFunc
    {
        public static Color EditorBackColor = Color.Gainsboro;
        /// <summary>
        /// Holds the regex built by the most recent literal-pattern call to CheckCorrectLine; being
        /// static, it is shared by all callers.
        /// </summary>
        private static string IdentifierString;
        private static string Identifier_Decode;

        /// <summary>
        /// To validate Numeric Text Input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="AllowDecimal"></param>
        /// <param name="Precision"></param>
        /// <param name="DecimalPoint"></param>
        /// <param name="AllowMinus"></param>
        public static void NumericTextBox_Validate(object sender, KeyPressEventArgs e, bool AllowDecimal, int Precision, int DecimalPoint, bool AllowMinus = false)
        {
            // Meant as the body of a KeyPress handler: sender must be a TextBox, or the cast
            // throws. blnMatch starts true, and the first failing rule sets it false and jumps to
            // decide, which ends the checks.
            bool blnMatch = true;

            TextBox txtbox_parameter = new TextBox();
            txtbox_parameter = (TextBox)sender;

            // This runs before the key is examined, so any key, accepted or not, empties a box
            // whose whole text is selected. An empty box also passes this test and is set to ""
            // again.
            if (txtbox_parameter.SelectionLength == txtbox_parameter.Text.Length)
            {
                txtbox_parameter.Text = "";
            }

            // Characters that HelperModule.IsNumeric accepts, backspace (8), tab (9) and '.' go on
            // to the checks. Any other key is rejected unless it is an allowed leading minus.
            if (HelperModule.IsNumeric(e.KeyChar) || e.KeyChar == Convert.ToChar(8) || e.KeyChar == Convert.ToChar(9) || e.KeyChar == '.')
            {
                
                if (HelperModule.IsNumeric(e.KeyChar))
                {
                    
                    String[] strArr = null;
                    char[] splitter = { '.' };

                    // Lengths are taken from the text before the new character is inserted.
                    // strArr[0] is the part before the first dot, or the whole text when there is
                    // no dot.
                    strArr = txtbox_parameter.Text.Split(splitter);

                    if (!AllowDecimal)
                    {
                        // Without decimals, a digit is refused once the text already has Precision
                        // characters: with Precision 3, "123" refuses a fourth digit.
                        if (strArr[0].Length == Precision)
                        {
                            blnMatch = false;
                            goto decide;
                        }
                    }
                    else
                    {
                        // With decimals and no dot yet, a digit is refused only when the integer
                        // part is already longer than Precision. With Precision 3, "123" still
                        // accepts a digit and "1234" does not. Once a dot is present this test
                        // never rejects.
                        if (strArr[0].Length > Precision)
                        {
                            if (!(txtbox_parameter.Text.Contains(".")))
                            {
                                blnMatch = false;
                                goto decide;
                            }
                        }

                        // The fraction test applies only when exactly one dot splits the text;
                        // with DecimalPoint 2, "1.234" refuses further digits.
                        if ((strArr.Length == 2))
                        {
                            if (strArr[1].Length > DecimalPoint)
                            {
                                blnMatch = false;
                                goto decide;
                            }
                        }

                    }

                    // If everything is pass, proceed ON
                }

                // If decimal is allowed, then accept '.' and display in textbox
                if (AllowDecimal && (e.KeyChar == '.'))
                {
                    // A second dot is refused, so typing can produce at most one dot.
                    if (txtbox_parameter.Text.Contains("."))
                    {
                        blnMatch = false;
                        goto decide;
                    }

                }
                // If decimal is not allowed, then reject '.' input in textbox
                else if ((e.KeyChar == '.'))
                {
                    {
                        blnMatch = false;
                        goto decide;
                    }
                }


            }
            else
            {
                // A minus is accepted only as the first character of an empty box and only when
                // AllowMinus is true. The jump to decide with blnMatch still true lets it through.
                if ((e.KeyChar == '-' && txtbox_parameter.Text == "") && AllowMinus)
                {
                    // negative sign
                    goto decide;
                }

                blnMatch = false;
                goto decide;
            }

            decide:
            if (blnMatch == false)
            {
                // A rejected character is suppressed so it is not inserted, and a beep is
                // produced. Control keys such as Ctrl+C and Ctrl+V still reach the box.
                e.Handled = !char.IsControl(e.KeyChar);

                //Provide an audible tone to notify the user.
                System.Console.Beep();
            }
        }

        /// <summary>
        /// Replaces text that is not a whole number, or is below defaultValueParameter, with
        /// defaultValueParameter, and rewrites valid text in plain int form. Examples with default
        /// 1: "abc" becomes "1", "-5" becomes "1" and "007" becomes "7".
        /// </summary>
        public static void NumericTextBox_DefaultValue(TextBox senderTextBoxParameter, int defaultValueParameter = 0)
        {
            int lineIndex = 0;

            if (!int.TryParse(senderTextBoxParameter.Text, out lineIndex))
            {
                lineIndex = defaultValueParameter;
            }
            else
            {
                if (lineIndex < defaultValueParameter)
                {
                    lineIndex = defaultValueParameter;
                }

            }

            senderTextBoxParameter.Text = lineIndex.ToString();
        }

        /// <summary>
        /// To parse a value to integer.  0 will be return if failed.
        /// </summary>
        /// <param name="objectParameter"></param>
        /// <returns></returns>
        public static int IntegerParse(string objectParameter)
        {
            int intResult = 0;
            // TryParse leaves intResult at 0 on failure, so null, "", "12.5" and values beyond the
            // int range all return 0.
            int.TryParse(objectParameter, out intResult);

            return intResult;
        }

        /// <summary>
        /// Return the Identifier Type, base on the type that pass thru.
        /// </summary>
        /// <param name="identifierTypeCodeParameter"></param>
        /// <returns></returns>
        public static string GetIdentifierTypeName(string identifierTypeCodeParameter)
        {
            // Codes are matched exactly and case-sensitively; "h" or any other unknown code
            // returns "".
            switch (identifierTypeCodeParameter)
            {
                case "H":
                    return "Header";
                case "D":
                    return "Detail";
                case "T":
                    return "Trailer";
                case "X":
                    return "Delete";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Return the Column Data Type Name, base on the type that pass thru.
        /// </summary>
        /// <param name="columnDataTypeCodeParameter">Column Data Type Code</param>
        /// <returns></returns>
        public static string GetColumnDataTypeName(string columnDataTypeCodeParameter)
        {
            // Same rule as GetIdentifierTypeName: exact codes only, and anything else gives "".
            switch (columnDataTypeCodeParameter)
            {
                case "T":
                    return "Text";
                case "N":
                    return "Numeric";
                case "D":
                    return "Date";
                case "M":
                    return "Multiline";
                default:
                    return "";
            }

        }

        /// <summary>
        /// Parse the pattern text and check if vSourceLine fall into the pattern format criteria
        /// </summary>
        /// <param name="vSourceLine"></param>
        /// <returns></returns>
        public static bool CheckCorrectLine(string vSourceLine, string patternTextParameter, string lineIndexParameter)
        {
            // A blank or whitespace-only pattern matches every line. After trimming, "<EMPTY
            // LINE>" needs a blank line and "<NEW PAGE>" needs a line that trims to "^". Any other
            // pattern is either a "<LINE ...>" line-number rule or a literal layout tested against
            // the start of the line.
            String vOut = "";

            vOut = patternTextParameter;

            if (vOut.Trim() == "") return true;

            switch (vOut.Trim())
            {
                case "<EMPTY LINE>":
                    return (vSourceLine.Trim() == "") ? true : false;

                case "<NEW PAGE>":
                    return (vSourceLine.Trim() == "^") ? true : false;

                default:
                    if ((vOut.IndexOf("<LINE ") != (-1)))
                    {
                        try
                        {
                            string[] splitStr = vOut.Replace("<LINE ", "").Replace(">", "").Split(',');

                            if ((splitStr[0].Trim() == ""))
                            {
                                return false;
                            }
                            else if (((int.Parse(lineIndexParameter) + 1).ToString() == splitStr[0]))
                            {
                                return true;
                            }
                            else if (splitStr.Length > 1)
                            {
                                if ((int.Parse(lineIndexParameter) + 1) >= int.Parse(splitStr[0]) && ((int.Parse(lineIndexParameter) + 1) - (int.Parse(splitStr[0]))) % (int.Parse(splitStr[1])) == 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The length test uses the pattern before its trailing spaces are removed,
                        // so the line must be at least as long as the full pattern text.
                        if (vOut.Length > vSourceLine.Length)
                        {
                            return false;
                        }

                        var sb = new StringBuilder();

                        string patternTextTrimEnd = vOut.TrimEnd();
                        char[] charArray = patternTextTrimEnd.ToCharArray();
                        // Listed pattern characters map to single-character regex classes: a space
                        // matches any one character, '#' a digit, '@' a word character, '_'
                        // whitespace and '?' non-whitespace. The listed regex metacharacters are
                        // wrapped in classes so they match themselves, and every other character
                        // is used as it is.
                        foreach (char myChar in charArray)
                        {
                            switch (myChar)
                            {
                                case '[': sb.Append("[\\[]"); break;
                                case ']': sb.Append("[\\]]"); break;
                                case '\\': sb.Append("[\\\\]"); break;
                                case '.': sb.Append("[\\.]"); break;
                                case ' ': sb.Append(".{1}"); break;
                                case '^': sb.Append("[\\^]"); break;
                                case '$': sb.Append("[\\$]"); break;
                                case '|': sb.Append("[\\|]"); break;
                                case '*': sb.Append("[\\*]"); break;
                                case '+': sb.Append("[\\+]"); break;
                                case '(': sb.Append("[\\(]"); break;
                                case ')': sb.Append("[\\)]"); break;
                                case '#': sb.Append("[\\d]"); break;
                                case '@': sb.Append("[\\w]"); break;
                                case '_': sb.Append("[\\s]"); break;
                                case '?': sb.Append("[\\S]"); break;
                                default:
                                    sb.Append(myChar);
                                    break;

                            }

                        }

                        // Example: the pattern "INV ####" becomes "INV.{1}[\d][\d][\d][\d]" and is
                        // tested on the first 8 characters of the line. "INV 1234 TOTAL" matches
                        // and "INV 12A4 TOTAL" does not.
                        IdentifierString = sb.ToString();

                        String s1 = vSourceLine.Substring(0, vOut.TrimEnd().Length);

                        // Only a prefix as long as the trimmed pattern is tested; the rest of the
                        // line is ignored.
                        return Regex.IsMatch(vSourceLine.Substring(0, vOut.TrimEnd().Length), IdentifierString, RegexOptions.None);
                    }
                    break;


            }
            // Reached when a "<LINE n>" pattern without a step names a different line.
            return false;

        }

        /// <summary>
        /// To clone the input Unstructured File Converter with another new Object Instance 
        /// </summary>
        /// <param name="BaseUnstructureFileConverter"></param>
        /// <param name="cloneUnstructureFileConverter"></param>
        public static void CloneUnstructuredFileConverter(ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter BaseUnstructureFileConverter, ref ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter cloneUnstructureFileConverter)
        {
            // Header values are assigned directly, while each identifier and column gets a new
            // object with its fields copied, so later edits to the clone's items leave the base's
            // items alone. New items are appended to whatever the clone's collections already
            // hold, so the clone must start with empty collections to mirror the base.
            cloneUnstructureFileConverter.SourceFileType = BaseUnstructureFileConverter.SourceFileType;
            cloneUnstructureFileConverter.CreatedDate = BaseUnstructureFileConverter.CreatedDate;
            cloneUnstructureFileConverter.DefinitionFile = BaseUnstructureFileConverter.DefinitionFile;
            cloneUnstructureFileConverter.Delimiter = BaseUnstructureFileConverter.Delimiter;
            cloneUnstructureFileConverter.DefinitionDesc = BaseUnstructureFileConverter.DefinitionDesc;
            cloneUnstructureFileConverter.ImportFirstLine = BaseUnstructureFileConverter.ImportFirstLine;
            cloneUnstructureFileConverter.SourceFile = BaseUnstructureFileConverter.SourceFile;

            cloneUnstructureFileConverter.TextQualifier = BaseUnstructureFileConverter.TextQualifier;


            foreach (ZALVALIX.MAGIC.UnstructuredFileConverter.Identifier ID in BaseUnstructureFileConverter.IdentifierCollection)
            {
                ZALVALIX.MAGIC.UnstructuredFileConverter.Identifier cloneID = new ZALVALIX.MAGIC.UnstructuredFileConverter.Identifier();
                cloneID.IDNo = ID.IDNo;
                cloneID.IDString = ID.IDString;
                cloneID.IDType = ID.IDType;
                cloneID.LineOffset = ID.LineOffset;
                cloneUnstructureFileConverter.IdentifierCollection.Add(cloneID);
            }

            foreach (ZALVALIX.MAGIC.UnstructuredFileConverter.Column Col in BaseUnstructureFileConverter.ColumnCollection)
            {
                ZALVALIX.MAGIC.UnstructuredFileConverter.Column cloneCol = new ZALVALIX.MAGIC.UnstructuredFileConverter.Column();
                cloneCol.ColDataType = Col.ColDataType;
                cloneCol.ColLength = Col.ColLength;
                cloneCol.ColLineNo = Col.ColLineNo;
                cloneCol.ColName = Col.ColName;
                cloneCol.ColNo = Col.ColNo;
                cloneCol.DataFormat = Col.DataFormat;
                cloneCol.DelimColNo = Col.DelimColNo;
                cloneCol.Delimiter = Col.Delimiter;
                cloneCol.IDNo = Col.IDNo;
                cloneCol.MultiLineEnd = Col.MultiLineEnd;
                cloneCol.Repeat = Col.Repeat;
                cloneCol.Start = Col.Start;
                cloneCol.TextQualifier = Col.TextQualifier;

                cloneUnstructureFileConverter.ColumnCollection.Add(cloneCol);
            }

        }

        /// <summary>
        /// Function to check if there is any parameter has changed between two different Unstructure File Converter
        /// </summary>
        /// <param name="firstUnstructureFileConverter"></param>
        /// <param name="secondUnstructureFileConverter"></param>
        /// <returns></returns>
        public static bool CheckItChange(ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter firstUnstructureFileConverter, ref ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter secondUnstructureFileConverter)
        {

            #region Compare Meta-Data Information
            // Compare Meta-Data Information
            if ((firstUnstructureFileConverter.DefinitionDesc != secondUnstructureFileConverter.DefinitionDesc)) return true;
            // The first difference found returns true. With the DefinitionDesc test above, five
            // header values are compared. SourceFileType, CreatedDate and DefinitionFile, which
            // the clone copies, are not compared.
            if ((firstUnstructureFileConverter.Delimiter != secondUnstructureFileConverter.Delimiter)) return true;
            if ((firstUnstructureFileConverter.ImportFirstLine != secondUnstructureFileConverter.ImportFirstLine)) return true;
            if ((firstUnstructureFileConverter.SourceFile != secondUnstructureFileConverter.SourceFile)) return true;
            if ((firstUnstructureFileConverter.TextQualifier != secondUnstructureFileConverter.TextQualifier)) return true;
            #endregion

            #region Compare identifier
            // Compare identifierCollection
            if (firstUnstructureFileConverter.IdentifierCollection.Count != secondUnstructureFileConverter.IdentifierCollection.Count)
            {
                return true;
            }

            // Items are compared by position, so the same identifiers in a different order count
            // as a change.
            for (int idx = 0; idx <= firstUnstructureFileConverter.IdentifierCollection.Count - 1; idx++)
            {
                ZALVALIX.MAGIC.UnstructuredFileConverter.Identifier identifier_In_First_UFC = firstUnstructureFileConverter.IdentifierCollection[idx];
                ZALVALIX.MAGIC.UnstructuredFileConverter.Identifier identifier_In_Second_UFC = secondUnstructureFileConverter.IdentifierCollection[idx];

                if (identifier_In_First_UFC.IDNo != identifier_In_Second_UFC.IDNo) return true;
                if (identifier_In_First_UFC.IDString != identifier_In_Second_UFC.IDString) return true;
                if (identifier_In_First_UFC.IDType != identifier_In_Second_UFC.IDType) return true;
                if (identifier_In_First_UFC.LineOffset != identifier_In_Second_UFC.LineOffset) return true;

            }
            #endregion

            #region Compare Column
            // Compare ColumnCollection
            if (firstUnstructureFileConverter.ColumnCollection.Count != secondUnstructureFileConverter.ColumnCollection.Count)
            {
                return true;
            }


            for (int idx = 0; idx <= firstUnstructureFileConverter.ColumnCollection.Count - 1; idx++)
            {

                ZALVALIX.MAGIC.UnstructuredFileConverter.Column Column_In_First_UFC = firstUnstructureFileConverter.ColumnCollection[idx];
                ZALVALIX.MAGIC.UnstructuredFileConverter.Column Column_In_Second_UFC = secondUnstructureFileConverter.ColumnCollection[idx];

                if (Column_In_First_UFC.ColDataType != Column_In_Second_UFC.ColDataType) return true;
                if (Column_In_First_UFC.ColLength != Column_In_Second_UFC.ColLength) return true;
                if (Column_In_First_UFC.ColLineNo != Column_In_Second_UFC.ColLineNo) return true;
                if (Column_In_First_UFC.ColName != Column_In_Second_UFC.ColName) return true;
                if (Column_In_First_UFC.ColNo != Column_In_Second_UFC.ColNo) return true;
                if (Column_In_First_UFC.DataFormat != Column_In_Second_UFC.DataFormat) return true;
                // From here the values pass through NothingToString, so null and an empty string
                // count as equal for these seven fields; the six fields above are compared
                // directly.
                if (NothingToString(Column_In_First_UFC.DelimColNo) != NothingToString(Column_In_Second_UFC.DelimColNo)) return true;
                if (NothingToString(Column_In_First_UFC.Delimiter) != NothingToString(Column_In_Second_UFC.Delimiter)) return true;
                if (NothingToString(Column_In_First_UFC.IDNo) != NothingToString(Column_In_Second_UFC.IDNo)) return true;
                if (NothingToString(Column_In_First_UFC.MultiLineEnd) != NothingToString(Column_In_Second_UFC.MultiLineEnd)) return true;
                if (NothingToString(Column_In_First_UFC.Repeat) != NothingToString(Column_In_Second_UFC.Repeat)) return true;
                if (NothingToString(Column_In_First_UFC.Start) != NothingToString(Column_In_Second_UFC.Start)) return true;
                if (NothingToString(Column_In_First_UFC.TextQualifier) != NothingToString(Column_In_Second_UFC.TextQualifier)) return true;

            }
            #endregion

            return false;

        }

        /// <summary>
        /// Function to convert a text parameter into string
        /// If Text parameter is null in value.  An empty string will be returned.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static string NothingToString(string parameter)
        {
            return parameter == null ? "" : parameter;
        }

        /// <summary>
        /// Function to check if file is being access by other process.
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        public static bool FileInUse(string sFile)
        {
            // Any exception from opening the file for reading returns true, so a missing file, a
            // bad path or lacking permission also count as in use. When opening failed the reader
            // is still null, and the empty catch in finally absorbs the error from closing it.
            StreamReader objStreamReader = null;
            try
            {
                objStreamReader = File.OpenText(sFile);
                // no file is used
                return false;
            }
            catch (Exception)
            {
                // file is being used
                return true;
            }
            finally
            {
                try
                {
                    objStreamReader.Close();
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// To check if sourcefilepath is a valid file
        /// </summary>
        /// <param name="sourceFilePath">Source File Path</param> 
        /// <param name="typeStringParameter">typeCode of the file type was pass thru the function.  S : Source File.  D : Definition File.  R : Destination/Reference File</param>
        /// <returns></returns>
        public static bool ValidateSourceFile(string sourceFilePath, string typeStringParameter)
        {
            // blnReturn marks a failure, not the result: the method returns false when it is set.
            // Each check runs only while no earlier one has failed, so only the first problem is
            // reported.
            bool blnReturn = false;
            string strErrDesc = "";

            try
            {
                FileInfo sourceFile = new FileInfo(sourceFilePath);

                // Check if file is exists
                if (!sourceFile.Exists && !blnReturn)
                {
                    strErrDesc = System.Environment.NewLine + typeStringParameter + " does not exist !";
                    blnReturn = true;
                }

                // FileInUse also returns true for a missing file, but the guard keeps the "does
                // not exist" message from being replaced.
                if (FileInUse(sourceFile.FullName) && !blnReturn)
                {
                    strErrDesc = System.Environment.NewLine + typeStringParameter + " is used by another program !";
                    blnReturn = true;
                }

                if (!blnReturn)
                {
                    //Not from Master Template, as such, it need to check the file extension.
                    if (typeStringParameter.StartsWith("D"))
                    {
                        // A typeStringParameter starting with an upper-case "D" marks a definition
                        // file, whose last three characters must be "mdt" in any letter case:
                        // "layout.MDT" passes and "layout.txt" fails. A path shorter than three
                        // characters throws here and is reported by the catch.
                        string masterTemplateFileType = sourceFilePath.Substring(sourceFilePath.Length - 3, 3);
                        if (masterTemplateFileType.ToLower() != "mdt")
                        {
                            strErrDesc = System.Environment.NewLine + "Definition File is not in correct file format !";
                            blnReturn = true;
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any exception, including one from an empty or malformed path, is reported as the
                // file not existing.
                strErrDesc = System.Environment.NewLine + typeStringParameter + " does not exist !";
                blnReturn = true;
            }

            if (blnReturn)
            {
                // The detailed text puts the path before the message. The window is modal, so the
                // method returns only after it is closed.
                ErrorWindow displayErrorWindow = new ErrorWindow();
                displayErrorWindow.BriefErrorMessage = strErrDesc;
                displayErrorWindow.DetailedErrorMessage = sourceFilePath + strErrDesc;
                displayErrorWindow.ShowDialog();

                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Shows Header and Detail in a modal ErrorWindow and returns once the window is closed.
        /// </summary>
        public static void ShowErrorMsg(string Header, string Detail)
        {
            ErrorWindow displayErrorWindow = new ErrorWindow();
            displayErrorWindow.BriefErrorMessage = Header;
            displayErrorWindow.DetailedErrorMessage = Detail;
            displayErrorWindow.ShowDialog();
        }


        public static bool CheckExcelFormat(string excelFile)
        {
            // The whole check is delegated to ExcelReaderInterop.IsValidExcelFile.
            return ExcelReaderInterop.IsValidExcelFile(excelFile);
        }
    }
}
