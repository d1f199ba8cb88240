/*
 * Edits the settings of one import column in a property panel and writes them back to a Column
 * object. FillData copies the column into the controls, picks the data-type list and the visible
 * fields by file type, and raises a flag so the change handlers it triggers do nothing. After
 * that, most edits update the column at once and ask the hosting form to repaint its preview,
 * while name and length problems are recorded on the error provider. CloseEdit reads those errors
 * and a delimiter rule, and only when all pass copies the control values back into the column.
 */
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;
using System;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    public partial class ucColumnsProperty : UserControl
    {
        /// <summary>
        /// Name and identifier as they were at the last FillData; they are passed to the form's
        /// CanUseNewName next to the edited name and identifier.
        /// </summary>
        private string _OriginalColumnName;
        private string _OriginalIdNo;
        /// <summary>
        /// Set from ParentForm in the Load handler and null until then.
        /// </summary>
        private object _parentForm;
        /// <summary>
        /// "F" shows the position and delimiter fields and the multi-line end box; "D" and "E" hide
        /// them and show the Column No box in the multi-line slot instead.
        /// </summary>
        private string _fileType;
        private IdentifierCollection _IdentifierCollection = new IdentifierCollection();
        private Column _Column = new Column();
        /// <summary>
        /// True only while FillData runs. Every change handler except DelimColNoTextBox_TextChanged
        /// returns early on it, so programmatic assignments neither write back to column nor
        /// repaint; LengthPointChange clears its error before checking the flag.
        /// </summary>
        private bool _isStillFillData = false;

        public Column column
        {
            get { return _Column; }
            set { _Column = value; }
        }
        public IdentifierCollection identifierCollection
        {
            get { return _IdentifierCollection; }
            set { _IdentifierCollection = value; }
        }
        public string fileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        public string OriginalIdNo
        {
            get { return _OriginalIdNo; }
            set { _OriginalIdNo = value; }
        }
        public string OriginalColumnName
        {
            get { return _OriginalColumnName; }
            set { _OriginalColumnName = value; }
        }
        /// <summary>
        /// Constant tag; this control also passes the same "Column" string as the first argument of
        /// CanUseNewName.
        /// </summary>
        public string UserControlType
        {
            get { return "Column"; }
        }

        /// <summary>
        /// Leaves the default Column and a null fileType, so none of the file-type cases apply
        /// until FillData is called. The handler wiring is repeated in the other constructor, so
        /// both lists have to be kept in step.
        /// </summary>
        public ucColumnsProperty()
        {
            InitializeComponent();
            Load += ucColumnsProperty_Load;
            LineTextBox.KeyPress += NumericKeyPressEvent;
            StartTextBox.KeyPress += NumericKeyPressEvent;
            LengthTextBox.KeyPress += NumericKeyPressEvent;
            DelimColNoTextBox.KeyPress += NumericKeyPressEvent;
            ColumnNoTextbox.KeyPress += NumericKeyPressEvent;
            DataFormatComboBox.SelectedIndexChanged += DataFormatChange;
            MultiLineEndComboBox.TextChanged += MultiLineEndChange;
            StartTextBox.TextChanged += StartPointChange;
            LengthTextBox.TextChanged += LengthPointChange;
            NameTextBox.TextChanged += ColumnNameChnage;
            IdentiferComboBox.SelectedIndexChanged += IdentiferNoChange;
            LineTextBox.TextChanged += LineNoChange;
            ColumnNoTextbox.TextChanged += ColumnNoChanged;
            DelimColNoTextBox.TextChanged += DelimColNoTextBox_TextChanged;
            LengthTextBox.Validating += NumericZeroValidate;
            DelimColNoTextBox.Validating += NumericZeroValidate;
            LineTextBox.Validating += NumericZeroValidate;
            StartTextBox.Validating += NumericOneValidate;
            ColumnNoTextbox.Validating += NumericOneValidate;
            NameTextBox.KeyPress += NotAllowSpecialCharacter;
            DataTypeComboBox.SelectedIndexChanged += DataTypeChange;
        }
        /// <summary>
        /// FillData runs last, after every handler is attached, so the fill flag is what keeps
        /// those handlers quiet during the first copy.
        /// </summary>
        public ucColumnsProperty(Column columnParameter, IdentifierCollection identifierCollectionParameter, string fileTypeParameter)
        {
            InitializeComponent();
            Load += ucColumnsProperty_Load;
            LineTextBox.KeyPress += NumericKeyPressEvent;
            StartTextBox.KeyPress += NumericKeyPressEvent;
            LengthTextBox.KeyPress += NumericKeyPressEvent;
            DelimColNoTextBox.KeyPress += NumericKeyPressEvent;
            ColumnNoTextbox.KeyPress += NumericKeyPressEvent;
            DataFormatComboBox.SelectedIndexChanged += DataFormatChange;
            MultiLineEndComboBox.TextChanged += MultiLineEndChange;
            StartTextBox.TextChanged += StartPointChange;
            LengthTextBox.TextChanged += LengthPointChange;
            NameTextBox.TextChanged += ColumnNameChnage;
            IdentiferComboBox.SelectedIndexChanged += IdentiferNoChange;
            LineTextBox.TextChanged += LineNoChange;
            ColumnNoTextbox.TextChanged += ColumnNoChanged;
            DelimColNoTextBox.TextChanged += DelimColNoTextBox_TextChanged;
            LengthTextBox.Validating += NumericZeroValidate;
            DelimColNoTextBox.Validating += NumericZeroValidate;
            LineTextBox.Validating += NumericZeroValidate;
            StartTextBox.Validating += NumericOneValidate;
            ColumnNoTextbox.Validating += NumericOneValidate;
            NameTextBox.KeyPress += NotAllowSpecialCharacter;
            DataTypeComboBox.SelectedIndexChanged += DataTypeChange;
            FillData(columnParameter, identifierCollectionParameter, fileTypeParameter);
        }
        public void FillData(Column columnParameter, IdentifierCollection identifierCollectionParameter, string fileTypeParameter)
        {
            _isStillFillData = true;
            column = columnParameter;
            identifierCollection = identifierCollectionParameter;
            fileType = fileTypeParameter;

            // For "F" the Multiline type is offered and the slot is captioned Multi Line End; for
            // "D" and "E" Multiline is dropped and the caption becomes Column No. Any other code
            // keeps the designer's four items and caption.
            switch (fileType)
            {
                case ("F"):
                    this.MultiLineEndLabel.Text = "Multi Line End";
                    this.DataTypeComboBox.Items.Clear();
                    this.DataTypeComboBox.Items.Add("Text");
                    this.DataTypeComboBox.Items.Add("Numeric");
                    this.DataTypeComboBox.Items.Add("Date");
                    this.DataTypeComboBox.Items.Add("Multiline");
                    break;
                case ("D"):
                case ("E"):
                    this.MultiLineEndLabel.Text = "Column No";
                    this.DataTypeComboBox.Items.Clear();
                    this.DataTypeComboBox.Items.Add("Text");
                    this.DataTypeComboBox.Items.Add("Numeric");
                    this.DataTypeComboBox.Items.Add("Date");
                    break;
            }

            this.NameTextBox.Text = column.ColName;
            OriginalColumnName = column.ColName;
            OriginalIdNo = column.IDNo;
            // FillDataFormat runs before type and format are assigned so that DataFormatComboBox
            // already holds the matching list; it also clears MultiLineEndComboBox and selects
            // index 0, which the following lines then override.
            FillDataFormat(UnstructureFileConverterCommonFunc.GetColumnDataTypeName(column.ColDataType));
            this.DataTypeComboBox.Text = UnstructureFileConverterCommonFunc.GetColumnDataTypeName(column.ColDataType);
            this.DataFormatComboBox.Text = column.DataFormat;

            // A custom end marker saved on a Multiline column is added as its own item and
            // replaces the "Identifier n, m, &" template in the list; the two fixed choices stay
            // as they are.
            if (column.ColDataType == "M")
            {
                if (column.MultiLineEnd != "Any Identifier" && column.MultiLineEnd != "Blank Line")
                {
                    this.MultiLineEndComboBox.Items.Add(column.MultiLineEnd);
                    this.MultiLineEndComboBox.Items.Remove("Identifier n, m, &");
                }
            }
            MultiLineEndComboBox.Text = column.MultiLineEnd;

            // Repeat is stored as "0", "1" or "2"; any other value leaves the combo as it was.
            // CloseEdit maps the texts back the same way.
            switch (column.Repeat)
            {
                case "0":
                    this.RepeatComboBox.Text = "No";
                    break;
                case "1":
                    this.RepeatComboBox.Text = "Yes, repeat when imported value is blank";
                    break;
                case "2":
                    this.RepeatComboBox.Text = "Yes, repeat last imported value";
                    break;
            }
            // The identifier list is rebuilt from each Identifier's IDNo before column.IDNo is
            // assigned, since IdentiferComboBox is a drop-down list and can only select an
            // existing item.
            this.IdentiferComboBox.Items.Clear();
            foreach (Identifier i in identifierCollection)
            {
                this.IdentiferComboBox.Items.Add(i.IDNo);
            }

            this.IdentiferComboBox.Text = column.IDNo;
            this.LineTextBox.Text = column.ColLineNo;
            // Start is kept zero-based in the column and shown one-based: a stored "4" displays as
            // "5", and CloseEdit and StartPointChange subtract 1 again.
            this.StartTextBox.Text = (UnstructureFileConverterCommonFunc.IntegerParse(column.Start) + 1).ToString();
            this.LengthTextBox.Text = column.ColLength;
            // Called directly because under the fill flag LengthPointChange only clears any Length
            // error left from the previous column.
            LengthPointChange(LengthTextBox, new EventArgs());
            // DelimColNoTextBox_TextChanged has no fill guard, so this assignment enables or
            // disables the delimiter and qualifier boxes, and blanks them for "0", before the
            // saved Delimiter and TextQualifier are written on the next lines.
            this.DelimColNoTextBox.Text = column.DelimColNo;
            this.DelimiterComboBox.Text = column.Delimiter;
            this.TextQualifierComboBox.Text = column.TextQualifier;
            this.ColumnNoTextbox.Text = column.ColNo;

            // MultiLineEndComboBox and ColumnNoTextbox share one position, and these two rules
            // make exactly one of them visible for any fileType.
            this.StartTextBox.Visible = fileType == "F";
            this.StartLabel.Visible = fileType == "F";
            this.LengthTextBox.Visible = fileType == "F";
            this.LengthLabel.Visible = fileType == "F";
            this.DelimColNoTextBox.Visible = fileType == "F";
            this.DelimColNoLabel.Visible = fileType == "F";
            this.DelimiterComboBox.Visible = fileType == "F";
            this.DelimiterLabel.Visible = fileType == "F";
            this.TextQualifierComboBox.Visible = fileType == "F";
            this.TextQualifierLabel.Visible = fileType == "F";
            this.MultiLineEndComboBox.Visible = fileType == "F";

            this.ColumnNoTextbox.Visible = fileType != "F";

            _isStillFillData = false;
        }

        /// <summary>
        /// Re-running FillData also resets OriginalColumnName and OriginalIdNo to the column's
        /// current values, so later name checks use the refreshed originals.
        /// </summary>
        public void RefreshPropertyBox()
        {
            FillData(column, identifierCollection, fileType);
        }
        /// <summary>
        /// Returns false and leaves column unchanged when the name or length box carries an error
        /// message, or when Delim Col No is above zero with a blank delimiter. Column No is not
        /// copied here; it reaches column only through ColumnNoChanged.
        /// </summary>
        public Boolean CloseEdit()
        {
            string errorMessage = erroProvider.GetError(this.NameTextBox);

            // Error messages come only from the change handlers, so a box not edited since
            // FillData carries none and passes this check.
            if (errorMessage != "")
            {
                UnstructureFileConverterCommonFunc.ShowErrorMsg(erroProvider.GetError(this.NameTextBox), erroProvider.GetError(this.NameTextBox));

                return false;
            }

            errorMessage = erroProvider.GetError(this.LengthTextBox);
            if (errorMessage != "")
            {
                UnstructureFileConverterCommonFunc.ShowErrorMsg(erroProvider.GetError(this.LengthTextBox), erroProvider.GetError(this.LengthTextBox));

                return false;
            }

            // Mandatory Delimiter
            try
            {
                bool IntergerOk;
                int DelimiterPosition;
                // A non-numeric Delim Col No skips the delimiter rule, and "0" or a negative
                // number passes it. Example: "3" with a Delimiter of two spaces fails, because the
                // text is trimmed before the comparison.
                IntergerOk = int.TryParse(DelimColNoTextBox.Text, out DelimiterPosition);
                if (IntergerOk)
                {
                    if (DelimiterPosition > 0 && DelimiterComboBox.Text.Trim().Equals(""))
                    {
                        UnstructureFileConverterCommonFunc.ShowErrorMsg("Delimiter cannot be blank when Delim Col No is greater than zero!", "Delimiter cannot be blank when Delim Col No is greater than zero!");
                        this.DelimiterComboBox.Focus();
                        return false;
                    }
                }
            }
            catch (Exception)
            {
            }

            column.ColName = this.NameTextBox.Text;
            // Unrecognised type text leaves ColDataType unchanged; DataTypeChange repeats the same
            // mapping.
            switch (this.DataTypeComboBox.Text)
            {
                case "Text":
                    column.ColDataType = "T";
                    break;
                case "Numeric":
                    column.ColDataType = "N";
                    break;
                case "Date":
                    column.ColDataType = "D";
                    break;
                case "Multiline":
                    column.ColDataType = "M";
                    break;
            }
            column.DataFormat = this.DataFormatComboBox.Text;
            column.MultiLineEnd = this.MultiLineEndComboBox.Text;
            switch (this.RepeatComboBox.Text)
            {
                case "No":
                    column.Repeat = "0";
                    break;
                case "Yes, repeat when imported value is blank":
                    column.Repeat = "1";
                    break;
                case "Yes, repeat last imported value":
                    column.Repeat = "2";
                    break;
            }
            column.IDNo = this.IdentiferComboBox.Text;
            column.ColLineNo = this.LineTextBox.Text;
            // Back to zero-based: a box showing "5" is stored as "4".
            column.Start = (UnstructureFileConverterCommonFunc.IntegerParse(this.StartTextBox.Text) - 1).ToString();
            column.ColLength = this.LengthTextBox.Text;
            column.DelimColNo = this.DelimColNoTextBox.Text;
            column.Delimiter = this.DelimiterComboBox.Text;
            column.TextQualifier = this.TextQualifierComboBox.Text;

            return true;
        }
        private void ucColumnsProperty_Load(object sender, EventArgs e)
        {
            // Every handler casts this to frmMA5003, so the control has to be hosted on that form.
            // Before Load it is null, which is why the constructor's FillData relies on the fill
            // flag, and why the boxes that closing the form validates while the control is still
            // hidden (Line, Start, Length, Column No) skip the refresh.
            _parentForm = ParentForm;
        }

        private void NumericKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            UnstructureFileConverterCommonFunc.NumericTextBox_Validate(sender, e, false, 10, 0, true);
        }
        /// <summary>
        /// Only Multiline columns push the format into column at once; other types wait for
        /// CloseEdit. The test reads column.ColDataType, which DataTypeChange updates only after
        /// FillDataFormat has selected the first format, so the previous type decides here.
        /// </summary>
        private void DataFormatChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            if (column.ColDataType != "M")
                return;

            column.DataFormat = DataFormatComboBox.Text;
            ((frmMA5003)_parentForm).RefreshPaintScreen();
        }
        /// <summary>
        /// There is no data-type test, so any text change is written to column.MultiLineEnd,
        /// including the first-item selection FillDataFormat makes for Multiline during a type
        /// change.
        /// </summary>
        private void MultiLineEndChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            column.MultiLineEnd = MultiLineEndComboBox.Text;

            ((frmMA5003)_parentForm).RefreshPaintScreen();
        }
        private void StartPointChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            column.Start = (UnstructureFileConverterCommonFunc.IntegerParse(StartTextBox.Text) - 1).ToString();

            ((frmMA5003)_parentForm)?.RefreshPaintScreen();
        }
        /// <summary>
        /// The error is cleared and then set again from the current text: blank gives the blank
        /// message, a parsed value of 0 or less gives the other, and text that int.Parse rejects
        /// leaves no message.
        /// </summary>
        private void LengthPointChange(object sender, EventArgs e)
        {
            erroProvider.SetError((Control)sender, "");
            if (_isStillFillData) return;

            if (LengthTextBox.Text == "")
            {
                erroProvider.SetError((Control)sender, "Length cannot be blank!");
            }
            else
            {
                try
                {
                    if (!(int.Parse(LengthTextBox.Text) > 0))
                    {
                        erroProvider.SetError((Control)sender, "Length cannot be less than one!");
                    }
                }
                catch (Exception)
                {
                }
            }

            // Column.ColLength is updated even when an error was just set, so the preview repaints
            // with the IntegerParse result of whatever was typed.
            column.ColLength = UnstructureFileConverterCommonFunc.IntegerParse(LengthTextBox.Text).ToString();

            ((frmMA5003)_parentForm)?.RefreshPaintScreen();
        }
        /// <summary>
        /// A blank name is flagged without asking the form; otherwise the form's CanUseNewName
        /// decides, given the originals from the last fill and the current name and identifier. The
        /// name itself reaches column only in CloseEdit.
        /// </summary>
        private void ColumnNameChnage(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            if (NameTextBox.Text == "")
            {
                erroProvider.SetError((Control)sender, "Column name cannot be blank!");

                return;
            }

            if (((frmMA5003)_parentForm).CanUseNewName("Column", column, OriginalColumnName, OriginalIdNo, NameTextBox.Text, IdentiferComboBox.Text))
            {
                erroProvider.SetError((Control)sender, "");
            }
            else
            {
                erroProvider.SetError((Control)sender, "Column name cannot be repeated under the same identifer!");
            }

        }
        /// <summary>
        /// When the form accepts the identifier change, column.IDNo takes the combo's current text
        /// and the current name is checked again under it; when it refuses, column and the name
        /// error stay as they were. The error lands on NameTextBox, which CloseEdit checks.
        /// </summary>
        private void IdentiferNoChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            string oldIdentiferName = IdentiferComboBox.Text;

            if (((frmMA5003)_parentForm).ColumnChangeIdentifier(IdentiferComboBox.Text))
            {
                column.IDNo = oldIdentiferName;
                if (((frmMA5003)_parentForm).CanUseNewName("Column", column, OriginalColumnName, OriginalIdNo, NameTextBox.Text, IdentiferComboBox.Text))
                {
                    erroProvider.SetError(NameTextBox, "");
                }
                else
                {
                    erroProvider.SetError(NameTextBox, "This column name can't be same in same identifier!");
                }
            }
        }
        /// <summary>
        /// Stores the IntegerParse result formatted back to a string rather than the raw box text.
        /// </summary>
        private void LineNoChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            column.ColLineNo = UnstructureFileConverterCommonFunc.IntegerParse(LineTextBox.Text).ToString();
            ((frmMA5003)_parentForm)?.RefreshPaintScreen();

        }
        /// <summary>
        /// Column No is written here on every change; CloseEdit does not copy it.
        /// </summary>
        private void ColumnNoChanged(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            column.ColNo = UnstructureFileConverterCommonFunc.IntegerParse(ColumnNoTextbox.Text).ToString();
            ((frmMA5003)_parentForm)?.RefreshPaintScreen();
        }
        /// <summary>
        /// Runs on every change, FillData included. A positive number enables the delimiter and
        /// qualifier boxes and anything else disables them, but only the exact text "0" also clears
        /// them: "00" disables without clearing.
        /// </summary>
        private void DelimColNoTextBox_TextChanged(object sender, EventArgs e)
        {
            int DelimColNo = 0;
            int.TryParse(DelimColNoTextBox.Text, out DelimColNo);
            DelimiterLabel.Enabled = DelimColNo > 0;
            DelimiterComboBox.Enabled = DelimColNo > 0;
            TextQualifierLabel.Enabled = DelimColNo > 0;
            TextQualifierComboBox.Enabled = DelimColNo > 0;
            if (DelimColNoTextBox.Text == "0")
            {
                DelimiterComboBox.Text = "";
                TextQualifierComboBox.Text = "";
            }
        }
        /// <summary>
        /// Line, Length and Delim Col No pass 0 to NumericTextBox_DefaultValue when focus leaves
        /// them; Start and Column No, both shown one-based, pass 1 below.
        /// </summary>
        private void NumericZeroValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UnstructureFileConverterCommonFunc.NumericTextBox_DefaultValue((TextBox)sender, 0);
        }
        private void NumericOneValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UnstructureFileConverterCommonFunc.NumericTextBox_DefaultValue((TextBox)sender, 1);
        }
        /// <summary>
        /// Lets letters, digits, whitespace and control keys such as Backspace through and swallows
        /// punctuation and symbols; it only sees typed keys.
        /// </summary>
        private void NotAllowSpecialCharacter(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Rebuilds both lists for the given type and selects the first entry, which raises the
        /// format and multi-line handlers. Date adds no formats and disables the format box. The
        /// multi-line box is enabled only for Multiline; its label follows that rule for "F" but
        /// stays enabled for "D" and "E", where it captions the Column No box.
        /// </summary>
        private void FillDataFormat(string DataType)
        {
            DataFormatComboBox.Items.Clear();
            MultiLineEndComboBox.Items.Clear();

            switch (DataType)
            {
                case "Text":
                    DataFormatComboBox.Items.Add("Trim");
                    DataFormatComboBox.Items.Add("Raw");
                    DataFormatComboBox.SelectedIndex = 0;
                    break;
                case "Numeric":
                    DataFormatComboBox.Items.Add(".");
                    DataFormatComboBox.Items.Add(",");
                    DataFormatComboBox.SelectedIndex = 0;
                    break;
                case "Multiline":
                    DataFormatComboBox.Items.Add("Clip");
                    DataFormatComboBox.Items.Add("Line");
                    DataFormatComboBox.SelectedIndex = 0;
                    MultiLineEndComboBox.Items.Add("Any Identifier");
                    MultiLineEndComboBox.Items.Add("Identifier n, m, &");
                    MultiLineEndComboBox.Items.Add("Blank Line");
                    MultiLineEndComboBox.SelectedIndex = 0;
                    break;
            }
            DataFormatLabel.Enabled = DataType != "Date";
            DataFormatComboBox.Enabled = DataType != "Date";
            MultiLineEndComboBox.Enabled = DataType == "Multiline";

            switch (fileType)
            {
                case ("F"):
                    MultiLineEndLabel.Enabled = DataType == "Multiline";
                    break;
                case ("D"):
                case ("E"):
                    MultiLineEndLabel.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// The lists are rebuilt before ColDataType changes, so handlers raised by that rebuild
        /// still see the previous type; the repaint at the end sees the new one.
        /// </summary>
        private void DataTypeChange(object sender, EventArgs e)
        {
            if (_isStillFillData) return;
            FillDataFormat(DataTypeComboBox.Text);
            switch (DataTypeComboBox.Text)
            {
                case "Text":
                    column.ColDataType = "T";
                    break;
                case "Numeric":
                    column.ColDataType = "N";
                    break;
                case "Date":
                    column.ColDataType = "D";
                    break;
                case "Multiline":
                    column.ColDataType = "M";
                    break;
            }

            ((frmMA5003)_parentForm).RefreshPaintScreen();
        }
    }
}
