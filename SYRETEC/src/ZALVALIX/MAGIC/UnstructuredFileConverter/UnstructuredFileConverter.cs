using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.Extensions.Logging;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls;

namespace SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter
{
    /// <summary>
    /// A definition (.mdt) that pulls columns out of a report-like source, a fixed width text (F),
    /// a delimited text (D) or an Excel sheet (E), and the engine that applies it.
    /// Identifier lines start records: a Detail line starts a new record (or fills the open one
    /// when that identifier has not filled it yet), a Header line gives values to the records that
    /// follow it, a Trailer line gives values to the records since the previous trailer, and a
    /// Delete line is left out of the data.
    /// </summary>
    public class UnstructuredFileConverter
    {
        private readonly ILogger<UnstructuredFileConverter> _logger;
        private readonly IdentifierCollection _identifierCollection = new IdentifierCollection();
        private readonly ColumnCollection _columnCollection = new ColumnCollection();

        public UnstructuredFileConverter(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory?.CreateLogger<UnstructuredFileConverter>();
        }

        #region Definition

        /// <summary>Path of the definition file; it is not stored inside the file.</summary>
        public string DefinitionFile { get; set; }

        /// <summary>Description, with line breaks stored as "^".</summary>
        public string DefinitionDesc { get; set; }

        public string SourceFile { get; set; }

        /// <summary>"E" Excel, "D" delimited, "F" fixed width.</summary>
        public string SourceFileType { get; set; }

        public string CreatedDate { get; set; }

        /// <summary>Delimiter as the editor shows it ("{,}", "{tab}" ...); the sheet name for Excel.</summary>
        public string Delimiter { get; set; }

        /// <summary>Text qualifier as the editor shows it ("{\"}", "{'}", "{none}").</summary>
        public string TextQualifier { get; set; }

        /// <summary>"Y" when the first line of a delimited or Excel source is data.</summary>
        public string ImportFirstLine { get; set; }

        public IdentifierCollection IdentifierCollection
        {
            get { return _identifierCollection; }
        }

        public ColumnCollection ColumnCollection
        {
            get { return _columnCollection; }
        }

        /// <summary>
        /// Reads a definition written by SaveToFile; every setting not in the file is left null.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            DefinitionDesc = null;
            SourceFile = null;
            SourceFileType = null;
            CreatedDate = null;
            Delimiter = null;
            TextQualifier = null;
            ImportFirstLine = null;
            _identifierCollection.Clear();
            _columnCollection.Clear();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                reader.MoveToContent();
                reader.ReadStartElement("UnstructuredFileConverter");
                while (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "IdentifierCollection":
                            if (reader.IsEmptyElement)
                                reader.Read();
                            else
                                _identifierCollection.ReadXml(reader);
                            break;
                        case "ColumnCollection":
                            if (reader.IsEmptyElement)
                                reader.Read();
                            else
                                _columnCollection.ReadXml(reader);
                            break;
                        case "DefinitionDesc":
                            DefinitionDesc = reader.ReadElementContentAsString();
                            break;
                        case "SourceFile":
                            SourceFile = reader.ReadElementContentAsString();
                            break;
                        case "SourceFileType":
                            SourceFileType = reader.ReadElementContentAsString();
                            break;
                        case "CreatedDate":
                            CreatedDate = reader.ReadElementContentAsString();
                            break;
                        case "Delimiter":
                            Delimiter = reader.ReadElementContentAsString();
                            break;
                        case "TextQualifier":
                            TextQualifier = reader.ReadElementContentAsString();
                            break;
                        case "ImportFirstLine":
                            ImportFirstLine = reader.ReadElementContentAsString();
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                }
            }
            DefinitionFile = fileName;
        }

        /// <summary>
        /// Writes the definition as XML; a null setting is left out, the collections are written by
        /// their own WriteXml inside a wrapper element.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("UnstructuredFileConverter");
                WriteSetting(writer, "DefinitionDesc", DefinitionDesc);
                WriteSetting(writer, "SourceFile", SourceFile);
                WriteSetting(writer, "SourceFileType", SourceFileType);
                WriteSetting(writer, "CreatedDate", CreatedDate);
                WriteSetting(writer, "Delimiter", Delimiter);
                WriteSetting(writer, "TextQualifier", TextQualifier);
                WriteSetting(writer, "ImportFirstLine", ImportFirstLine);
                writer.WriteStartElement("IdentifierCollection");
                _identifierCollection.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("ColumnCollection");
                _columnCollection.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private static void WriteSetting(XmlWriter writer, string name, string value)
        {
            if (value != null)
                writer.WriteElementString(name, value);
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Extracts the rows that the definition gives for the source. The first column is the
        /// record number; the errors come back one a line as "Line n Column 'X' ...", n being
        /// that record number.
        /// </summary>
        public DataTable Preview(string definitionFile, string sourceFile, ref string errors)
        {
            LoadFromFile(definitionFile);
            SourceFile = sourceFile;
            StringBuilder errorText = new StringBuilder();
            DataTable result = Extract(errorText);
            errors = errorText.ToString();
            return result;
        }

        /// <summary>
        /// Writes the extracted rows to outputFile as a delimited text: the column names first,
        /// then one line a record. Any extraction error stops the conversion with an exception
        /// that lists the errors.
        /// </summary>
        public bool UnstructuredFileconverter(string userName, string definitionFile, string sourceFile, string outputFile, string outputType, string delimiter, string textQualifier)
        {
            _logger?.LogInformation("[UnstructuredFileconverter] user={user} definition={definition} source={source} output={output}", userName, definitionFile, sourceFile, outputFile);
            LoadFromFile(definitionFile);
            SourceFile = sourceFile;
            StringBuilder errorText = new StringBuilder();
            DataTable result = Extract(errorText);
            if (errorText.Length > 0)
                throw new Exception("The source file does not fit the definition:" + Environment.NewLine + errorText.ToString());

            string delimiterCode = GetDelimiterCode(delimiter);
            string qualifierCode = GetTextQualifierCode(textQualifier);
            StringBuilder output = new StringBuilder();
            List<string> fields = new List<string>();
            for (int i = 1; i < result.Columns.Count; i++)
                fields.Add(QualifyField(result.Columns[i].ColumnName, qualifierCode));
            output.Append(string.Join(delimiterCode, fields.ToArray())).Append("\r\n");
            foreach (DataRow row in result.Rows)
            {
                fields.Clear();
                for (int i = 1; i < result.Columns.Count; i++)
                    fields.Add(QualifyField(row[i].ToString(), qualifierCode));
                output.Append(string.Join(delimiterCode, fields.ToArray())).Append("\r\n");
            }
            File.WriteAllText(outputFile, output.ToString(), Encoding.UTF8);
            return true;
        }

        private static string QualifyField(string value, string qualifierCode)
        {
            if (qualifierCode == "")
                return value;
            return qualifierCode + value.Replace(qualifierCode, qualifierCode + qualifierCode) + qualifierCode;
        }

        /// <summary>
        /// Splits a delimited line. Text between qualifiers keeps its delimiters; a doubled
        /// qualifier inside it stands for one. With removeQualifier the qualifiers are dropped.
        /// </summary>
        public string[] SplitString(string line, string delimiter, string textQualifier, bool removeQualifier)
        {
            List<string> parts = new List<string>();
            if (line == null)
                return parts.ToArray();
            if (string.IsNullOrEmpty(delimiter))
                return new string[] { line };
            if (textQualifier == null)
                textQualifier = "";

            StringBuilder field = new StringBuilder();
            bool inQualifier = false;
            int i = 0;
            while (i < line.Length)
            {
                if (textQualifier != "" && string.CompareOrdinal(line, i, textQualifier, 0, textQualifier.Length) == 0)
                {
                    if (inQualifier && string.CompareOrdinal(line, i + textQualifier.Length, textQualifier, 0, textQualifier.Length) == 0)
                    {
                        field.Append(removeQualifier ? textQualifier : textQualifier + textQualifier);
                        i += textQualifier.Length * 2;
                        continue;
                    }
                    inQualifier = !inQualifier;
                    if (!removeQualifier)
                        field.Append(textQualifier);
                    i += textQualifier.Length;
                    continue;
                }
                if (!inQualifier && string.CompareOrdinal(line, i, delimiter, 0, delimiter.Length) == 0)
                {
                    parts.Add(field.ToString());
                    field.Length = 0;
                    i += delimiter.Length;
                    continue;
                }
                field.Append(line[i]);
                i++;
            }
            parts.Add(field.ToString());
            return parts.ToArray();
        }

        /// <summary>Turns the editor's delimiter name into the delimiter itself.</summary>
        private static string GetDelimiterCode(string delimiterName)
        {
            switch (delimiterName)
            {
                case null:
                case "{space}":
                    return " ";
                case "{tab}":
                    return "\t";
                case "{new line}":
                    return "\r\n";
                case "{,}":
                    return ",";
            }
            if (delimiterName.StartsWith("{") && delimiterName.EndsWith("}"))
                return delimiterName.Substring(1, delimiterName.Length - 2);
            return delimiterName;
        }

        /// <summary>Turns the editor's qualifier name into the qualifier itself.</summary>
        private static string GetTextQualifierCode(string qualifierName)
        {
            switch (qualifierName)
            {
                case null:
                case "{\"}":
                    return "\"";
                case "{'}":
                    return "'";
                case "{none}":
                case "":
                    return "";
            }
            if (qualifierName.StartsWith("{") && qualifierName.EndsWith("}"))
                return qualifierName.Substring(1, qualifierName.Length - 2);
            return qualifierName;
        }

        /// <summary>One extracted value: the column that gave it and the source line it came from.</summary>
        private class Cell
        {
            public Column Column;
            public string Value;
            public int SourceLine;
        }

        private DataTable Extract(StringBuilder errors)
        {
            List<string[]> rows = ReadSourceRows();
            bool isFixed = SourceFileType != "D" && SourceFileType != "E";

            // Lines that a Delete identifier matches never take part in a record.
            bool[] deleted = new bool[rows.Count];
            for (int i = 0; i < rows.Count; i++)
                foreach (Identifier id in _identifierCollection)
                    if (id.IDType == "X" && IsIdentifierLine(rows, i, id, isFixed))
                        deleted[i] = true;

            List<Dictionary<string, Cell>> records = new List<Dictionary<string, Cell>>();
            Dictionary<string, Cell> headerValues = new Dictionary<string, Cell>();
            Dictionary<string, Cell> current = null;
            HashSet<string> currentIdentifiers = new HashSet<string>();
            int trailerStart = 0;

            for (int i = 0; i < rows.Count; i++)
            {
                if (deleted[i])
                    continue;
                foreach (Identifier id in _identifierCollection)
                {
                    if (id.IDType == "X" || !IsIdentifierLine(rows, i, id, isFixed))
                        continue;
                    switch (id.IDType)
                    {
                        case "H":
                            foreach (Column col in ColumnsOf(id))
                                headerValues[col.ColName] = ReadCell(rows, deleted, i, col, isFixed);
                            break;
                        case "T":
                            foreach (Column col in ColumnsOf(id))
                            {
                                Cell cell = ReadCell(rows, deleted, i, col, isFixed);
                                for (int r = trailerStart; r < records.Count; r++)
                                    records[r][col.ColName] = cell;
                            }
                            trailerStart = records.Count;
                            break;
                        default:
                            if (current == null || currentIdentifiers.Contains(id.IDNo))
                            {
                                current = new Dictionary<string, Cell>(headerValues);
                                currentIdentifiers.Clear();
                                records.Add(current);
                            }
                            currentIdentifiers.Add(id.IDNo);
                            foreach (Column col in ColumnsOf(id))
                                current[col.ColName] = ReadCell(rows, deleted, i, col, isFixed);
                            break;
                    }
                }
            }

            DataTable table = new DataTable();
            table.Columns.Add("Line", typeof(int));
            List<string> names = new List<string>();
            Dictionary<string, string> repeatOf = new Dictionary<string, string>();
            foreach (Column col in _columnCollection)
            {
                if (col.ColName == null || names.Contains(col.ColName))
                    continue;
                names.Add(col.ColName);
                repeatOf[col.ColName] = col.Repeat;
                table.Columns.Add(col.ColName, typeof(string));
            }

            Dictionary<string, string> lastValue = new Dictionary<string, string>();
            for (int r = 0; r < records.Count; r++)
            {
                DataRow row = table.NewRow();
                row[0] = r + 1;
                foreach (string name in names)
                {
                    Cell cell;
                    string value = null;
                    if (records[r].TryGetValue(name, out cell))
                    {
                        string message;
                        value = FormatValue(cell.Column, cell.Value, out message);
                        if (message != null)
                        {
                            errors.Append("Line ").Append(r + 1).Append(" Column '").Append(name).Append("' ")
                                  .Append(message).Append(" (source line ").Append(cell.SourceLine).Append(")").Append(Environment.NewLine);
                        }
                    }
                    // Repeat "1" fills a blank value and "2" a value that was not imported for
                    // this record, both with the last value imported for the column.
                    string lastImported;
                    lastValue.TryGetValue(name, out lastImported);
                    if ((repeatOf[name] == "1" && string.IsNullOrEmpty(value)) || (repeatOf[name] == "2" && value == null))
                        value = lastImported;
                    if (!string.IsNullOrEmpty(value))
                        lastValue[name] = value;
                    row[name] = value ?? "";
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private List<Column> ColumnsOf(Identifier id)
        {
            List<Column> result = new List<Column>();
            foreach (Column col in _columnCollection)
                if (col.IDNo == id.IDNo && col.ColName != null)
                    result.Add(col);
            return result;
        }

        /// <summary>
        /// Source rows: one single-cell row a line for fixed width text, the split fields for a
        /// delimited text, the cells for Excel. The first line is left out of a delimited or
        /// Excel source unless ImportFirstLine is "Y", as the editor shows it.
        /// </summary>
        private List<string[]> ReadSourceRows()
        {
            List<string[]> rows = new List<string[]>();
            if (SourceFileType == "E")
            {
                DataTable sheet = ExcelReaderInterop.ExcelOpenSpreadsheets(SourceFile, Delimiter, false);
                foreach (DataRow dataRow in sheet.Rows)
                {
                    string[] cells = new string[sheet.Columns.Count];
                    for (int c = 0; c < cells.Length; c++)
                        cells[c] = dataRow[c] == DBNull.Value ? "" : dataRow[c].ToString();
                    rows.Add(cells);
                }
            }
            else
            {
                string text;
                using (StreamReader reader = new StreamReader(SourceFile, HelperModule.GetFileEncoding(SourceFile)))
                    text = reader.ReadToEnd().Replace("\r\r\n", "\r");
                string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                int count = lines.Length;
                // The line break that ends the last line gives no line of its own.
                if (count > 0 && lines[count - 1] == "")
                    count--;
                for (int i = 0; i < count; i++)
                {
                    if (SourceFileType == "D")
                        rows.Add(SplitString(lines[i], GetDelimiterCode(Delimiter), GetTextQualifierCode(TextQualifier), true));
                    else
                        // A form feed alone is a new page, which the patterns know as "^".
                        rows.Add(new string[] { lines[i] == "\f" ? "^" : lines[i].Replace("\t", " ") });
                }
            }
            if (SourceFileType != "F" && ImportFirstLine != "Y" && rows.Count > 0)
                rows.RemoveAt(0);
            return rows;
        }

        /// <summary>
        /// A fixed width line is tested whole. A delimited or Excel row is tested on the column
        /// that LineOffset names (1-based); offset 0 takes every row, as the grid editor paints it.
        /// </summary>
        private static bool IsIdentifierLine(List<string[]> rows, int index, Identifier id, bool isFixed)
        {
            string text;
            if (isFixed)
            {
                text = rows[index][0];
            }
            else
            {
                int offset = UnstructureFileConverterCommonFunc.IntegerParse(id.LineOffset);
                if (offset <= 0)
                    return true;
                text = offset <= rows[index].Length ? rows[index][offset - 1] : "";
            }
            return UnstructureFileConverterCommonFunc.CheckCorrectLine(text, id.IDString, index.ToString());
        }

        private Cell ReadCell(List<string[]> rows, bool[] deleted, int identifierLine, Column col, bool isFixed)
        {
            Cell cell = new Cell();
            cell.Column = col;
            int target = identifierLine + UnstructureFileConverterCommonFunc.IntegerParse(col.ColLineNo);
            cell.SourceLine = target + 1;
            if (target < 0 || target >= rows.Count)
            {
                cell.Value = "";
                return cell;
            }
            if (!isFixed)
            {
                int colNo = UnstructureFileConverterCommonFunc.IntegerParse(col.ColNo);
                cell.Value = colNo >= 1 && colNo <= rows[target].Length ? rows[target][colNo - 1] : "";
                return cell;
            }

            if (col.ColDataType != "M")
            {
                cell.Value = FixedField(rows[target][0], col);
                return cell;
            }

            // A multi-line value runs on until its end line: a blank line, any identifier's line
            // or one of the named identifiers' lines ("Identifier ID1,ID2"); the end line is not
            // part of it.
            List<string> pieces = new List<string>();
            int start = UnstructureFileConverterCommonFunc.IntegerParse(col.Start);
            string first = rows[target][0];
            pieces.Add(col.DataFormat == "Line" ? (start < first.Length ? first.Substring(start) : "") : FixedField(first, col));
            for (int k = target + 1; k < rows.Count; k++)
            {
                if (deleted[k])
                    continue;
                string line = rows[k][0];
                if (IsMultiLineEnd(rows, k, col.MultiLineEnd))
                    break;
                pieces.Add(col.DataFormat == "Line" ? line : FixedField(line, col));
            }
            List<string> kept = new List<string>();
            foreach (string piece in pieces)
                if (piece.Trim() != "")
                    kept.Add(piece.Trim());
            cell.Value = string.Join(" ", kept.ToArray());
            return cell;
        }

        private bool IsMultiLineEnd(List<string[]> rows, int index, string multiLineEnd)
        {
            string line = rows[index][0];
            if (multiLineEnd == "Blank Line")
                return line.Trim() == "";
            if (multiLineEnd == "Any Identifier")
            {
                foreach (Identifier id in _identifierCollection)
                    if (id.IDString.Trim() != "" && IsIdentifierLine(rows, index, id, true))
                        return true;
                return false;
            }
            if (multiLineEnd != null && multiLineEnd.StartsWith("Identifier "))
            {
                foreach (string name in multiLineEnd.Substring("Identifier ".Length).Split(','))
                    foreach (Identifier id in _identifierCollection)
                        if (id.IDNo == name.Trim() && IsIdentifierLine(rows, index, id, true))
                            return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Start (0-based) and Length slice of a fixed width line; with Delim Col No above
        /// zero, that field of the slice split by the column's delimiter.
        /// </summary>
        private string FixedField(string line, Column col)
        {
            int start = UnstructureFileConverterCommonFunc.IntegerParse(col.Start);
            int length = UnstructureFileConverterCommonFunc.IntegerParse(col.ColLength);
            string value = "";
            if (start < line.Length && length > 0)
                value = line.Substring(start, Math.Min(length, line.Length - start));
            int delimColNo = UnstructureFileConverterCommonFunc.IntegerParse(col.DelimColNo);
            if (delimColNo > 0)
            {
                string[] parts = SplitString(value, GetDelimiterCode(col.Delimiter), GetTextQualifierCode(col.TextQualifier), true);
                value = delimColNo <= parts.Length ? parts[delimColNo - 1] : "";
            }
            return value;
        }

        /// <summary>
        /// Applies the column's type: Text is trimmed unless its format is Raw; Numeric takes its
        /// format as the decimal separator and comes out with a "." and no grouping; Date must be a
        /// date. A value that does not fit gives the message and is shown as read.
        /// </summary>
        private static string FormatValue(Column col, string value, out string message)
        {
            message = null;
            if (value == null)
                return null;
            switch (col.ColDataType)
            {
                case "N":
                    {
                        string number = value.Trim();
                        if (number == "")
                            return "";
                        string decimalSeparator = col.DataFormat == "," ? "," : ".";
                        string groupSeparator = decimalSeparator == "," ? "." : ",";
                        string plain = number.Replace(groupSeparator, "").Replace(" ", "").Replace(decimalSeparator, ".");
                        decimal amount;
                        if (decimal.TryParse(plain, NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out amount))
                            return amount.ToString(CultureInfo.InvariantCulture);
                        message = "is not a valid number: '" + number + "'";
                        return number;
                    }
                case "D":
                    {
                        string date = value.Trim();
                        if (date == "")
                            return "";
                        DateTime parsed;
                        string[] formats = { "yyyyMMdd", "yyMMdd", "ddMMyyyy", "dd/MM/yyyy", "dd-MM-yyyy", "dd.MM.yyyy", "yyyy/MM/dd", "yyyy-MM-dd", "dd/MM/yy", "dd-MMM-yyyy", "dd MMM yyyy" };
                        if (DateTime.TryParseExact(date, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed)
                            || DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                            return date;
                        message = "is not a valid date: '" + date + "'";
                        return date;
                    }
                case "M":
                    return value;
                default:
                    return col.DataFormat == "Raw" ? value : value.Trim();
            }
        }

        #endregion
    }
}
