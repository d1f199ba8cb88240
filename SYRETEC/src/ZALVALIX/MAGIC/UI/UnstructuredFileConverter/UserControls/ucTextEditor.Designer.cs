using System;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Extensions.Logging;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;

namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    public class ucTextEditor : UserControl
    {
        #region *** Constructor ***
        private readonly ILogger<ucTextEditor> _logger;
        public ucTextEditor(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _logger = loggerFactory.CreateLogger<ucTextEditor>();
        }
        #endregion
        #region *** FormLoad ***
        private void uxTextEditor_Load(object sender, System.EventArgs e)
        {
            rTBHide.SendToBack();
            _parentForm = this.ParentForm;
            clearColor = UnstructureFileConverterCommonFunc.EditorBackColor;
            vSecondEditor.Font = new System.Drawing.Font("Courier New", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            WorkShopTextBox.AutoWordSelection = false;
        }
        #endregion

        #region *** Control Event ***
        private void CheckVertical(object sender, System.EventArgs e)
        {
            if (currentVertical == -1)
            {
                currentVertical = GetScrollPos(WorkShopTextBox.Handle, SB_VERT);
            }
            else if (currentVertical != GetScrollPos(WorkShopTextBox.Handle, SB_VERT))
            {
                if (_StillSroll) { return; }
                LineNoPictureBox.Invalidate();
                SearchPattenTextInHideView();
                RepairLineNoArray();
                LineNoPictureBox.Invalidate();
                currentVertical = GetScrollPos(WorkShopTextBox.Handle, SB_VERT);
            }
        }
        #endregion
        #region *** Control Action ***

        #region ***ScrollBar Action***
        private void pbLineNo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics graph = e.Graphics;
            DrawRichTextBoxLineNumbers(ref graph);
        }
        private void WorkShopTextBox_VScroll(object sender, System.EventArgs e)
        {
            LineNoPictureBox.Invalidate();
        }

        private void DoHorizontalScroll(object sender, System.EventArgs e)
        {
            if (_StillSroll) { return; }
            if (vStillProcessInPaint) { return; }
            RulerPictureBox.Invalidate();
            Int32 xScroll = GetScrollPos(WorkShopTextBox.Handle, SB_HORZ);
            SetScrollPos(patternTextBox.Handle, SB_HORZ, xScroll, true);
            SendMessage(patternTextBox.Handle, WM_HSCROLL, (IntPtr)(4 + 65536 * xScroll), System.IntPtr.Zero);
        }

        private void pbRuler_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics graph = e.Graphics;
            DrawRichRuler(ref graph);
        }

        private void DrawRichRuler(ref System.Drawing.Graphics g)
        {
            font_height = (int)WorkShopTextBox.GetPositionFromCharIndex(WorkShopTextBox.GetFirstCharIndexFromLine(2)).Y - (int)WorkShopTextBox.GetPositionFromCharIndex(WorkShopTextBox.GetFirstCharIndexFromLine(1)).Y;
            if (font_height == 0) { return; }
            int first_char_pos = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(0, (int)(g.VisibleClipBounds.Y + font_height / 3)));
            int first_line_num = WorkShopTextBox.GetLineFromCharIndex(first_char_pos);
            int line_y = WorkShopTextBox.GetPositionFromCharIndex(first_char_pos).X;
            double string_width;
            float line_num_width;
            int counter = 0;
            line_num_width = 0;
            while (line_num_width < g.VisibleClipBounds.X + g.VisibleClipBounds.Width)
            {
                line_num_width = line_y + counter * 5;
                if (counter % 10 == 0)
                {
                    string_width = g.MeasureString("A", WorkShopTextBox.Font).Width;
                    g.DrawString("|" + (counter + 1), WorkShopTextBox.Font, System.Drawing.Brushes.Black, counter * 8 + line_y, 3);
                }
                counter += 1;
            }
        }

        private void SaveCurrentScrollPosition(bool isVertical, bool isHorizontal)
        {
            if (isVertical)
            {
                vCrrHorz = GetScrollPos(WorkShopTextBox.Handle, SB_HORZ);
            }

            if (isHorizontal)
            {
                vCrrVer = GetScrollPos(WorkShopTextBox.Handle, SB_VERT);
            }
        }

        private void BackCurrentScrollPosition(bool isVertical, bool isHorizontal)
        {
            if (isVertical)
            {
                SetScrollPos(WorkShopTextBox.Handle, SB_VERT, vCrrVer, true);
                SendMessage(WorkShopTextBox.Handle, WM_VSCROLL, (IntPtr)(4 + 65536 * vCrrVer), System.IntPtr.Zero);
            }

            if (isHorizontal)
            {
                SetScrollPos(WorkShopTextBox.Handle, SB_HORZ, vCrrHorz, true);
                SendMessage(WorkShopTextBox.Handle, WM_HSCROLL, (IntPtr)(4 + 65536 * vCrrHorz), System.IntPtr.Zero);
            }
        }

        #endregion
        #region ***Identifier TextBox***

        private void PatternTextChange(object sender, System.EventArgs e)
        {
            RefreshPaintScreen();
        }

        public void RepairLineNoArray()
        {
            bool isParsed = true;
            int count = 0;
            for (int i = 0; i <= vOriLineAry.Length - 1; i++)
            {
                if (vOriLineAry[i] == 0)
                {
                    count = 0;
                    if (isParsed)
                    {
                        for (int j = i - 1; j >= 0; j--)
                        {
                            vOriLineAry[j] -= i + 1;
                        }
                        isParsed = false;
                    }
                }
                else
                {
                    count += 1;
                    vOriLineAry[i] = count;
                }
            }
        }
        #endregion
        #region ***Mouse Event***

        private void MouseIsEnter(object sender, System.EventArgs e)
        {
            SaveCurrentScrollPosition(true, true);
            BackCurrentScrollPosition(true, true);
        }

        private void MouseIsMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MoveClick)
            {
                int vEndMouseMovePoint = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y));
                if (vStartMouseMovePoint == 0) { return; }
                WorkShopTextBox.Select(vEndMouseMovePoint, vStartMouseMovePoint - vEndMouseMovePoint);                
            }
        }

        private void MouseIsDoubleClick(object sender, System.EventArgs e)
        {
            MoveClick = false;
        }

        private void CreateNewIdentifierPoint(bool _CanBeNewIdentifier, int ViewLineZeroIndex)
        {
            if (_CanBeNewIdentifier)
            {
                if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show("Do you want to add new Identifier?", "Unstructured File Converter", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    patternTextBox.Text = identifier.IDString;
                }
                else
                {
                    ((Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter.frmMA5003)_parentForm).CreateNewIdentifier("", null);
                    if (!(WorkShopTextBox.SelectionBackColor == columnColor))
                    {
                        ResetLineNo();
                        patternTextBox.Text = WorkShopTextBox.Lines[ViewLineZeroIndex - 1];
                        identifier.IDString = patternTextBox.Text;
                    }

                    BackCurrentScrollPosition(true, true);
                }
            }
            else
            {
                if (WorkShopTextBox.SelectionBackColor == identifierColor && identifier.IDString.Trim() == "")
                {
                    _isStartIdentifier = true;
                    if (!(WorkShopTextBox.SelectionBackColor == columnColor))
                    {
                        ResetLineNo();
                        patternTextBox.Text = WorkShopTextBox.Lines[ViewLineZeroIndex - 1];
                    }

                    BackCurrentScrollPosition(true, true);
                }
            }
        }

        private void MouseIsDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveClick = true;
            vStartMouseMovePoint = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y));

            bool _CanBeNewIdentifier = false;
            if (identifier == null || identifier.IDNo == null)
            {
                _CanBeNewIdentifier = true;
            }
            else if (identifier.IDString == null)
            {
                _CanBeNewIdentifier = true;
            }

            CreateNewIdentifierPoint(_CanBeNewIdentifier, WorkShopTextBox.GetLineFromCharIndex(WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y))) + 1);
        }
        private void MouseIsLeave(object sender, System.EventArgs e)
        {
            MoveClick = false;
        }

        private void CreateNewColumnPoint()
        {
            MoveClick = false;
            if (_isStartIdentifier == true)
            {
                _isStartIdentifier = false;
                return;
            }

            if (column == null && identifier.IDString.Trim() != "")
            {
                if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Do you want to add new Column?", "Unstructured File Converter", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    FillColumnColor(true);
                }
            }
            else if (column != null && identifier.IDString.Trim() != "")
            {
                FillColumnColor();
            }
            ((Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter.frmMA5003)_parentForm).RefreshPropertyBox();
        }
        private void MouseIsUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (is_mouseClick)
            {
                is_mouseClick = false;
                return;
            }

            CreateNewColumnPoint();
        }

        private void MouseIsClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            is_mouseClick = true;
            if (WorkShopTextBox.SelectedText.Length > 0)
            {
                CreateNewColumnPoint();
                return;
            }

            if (WorkShopTextBox.SelectionBackColor == clearColor)
            {
                if (!(identifier.IDString == null))
                {
                    if (!(identifier.IDString.Trim() == ""))
                    {
                        int vLineFoundIndex = WorkShopTextBox.GetLineFromCharIndex(WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y))) + 1;
                        if (!UnstructureFileConverterCommonFunc.CheckCorrectLine(WorkShopTextBox.Lines[vLineFoundIndex - 1], patternTextBox.Text, (vLineFoundIndex - 1).ToString()))
                        {
                            CreateNewIdentifierPoint(true, WorkShopTextBox.GetLineFromCharIndex(WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y))) + 1);
                        }
                    }
                }
            }
            MoveClick = false;
        }
        #endregion
        #endregion

        #region *** Private Function ***

        public void RepairSourceFile()
        {
            return;
        }

        public void ResetLineNo()
        {
            System.Array.Resize<int>(ref vOriLineAry, WorkShopTextBox.Lines.Length);
            for (int i = 0; i <= WorkShopTextBox.Lines.Length - 1; i++)
            {
                vOriLineAry[i] = i + 1;
            }
        }

        private string ReplaceStringDetail(string vOriString)
        {

            int vOriLength = vOriString.Length - 1;
            string vSpace = "";

            if (vOriString == "\f")
            {
                vOriString = "^";
            }


            for (int i = vOriLength; i <= vMaxLength; i++)
            {
                vSpace += " ";
            }

            vSpace = vOriString + vSpace;
            vSpace = vSpace.Substring(0, vMaxLength);
            return vSpace;
        }

        private int GetViewFirstLine()
        {
            int _StartCharIndex = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(0, 0));
            return WorkShopTextBox.GetLineFromCharIndex(_StartCharIndex);
        }

        private int GetViewLastLine()
        {
            int _LastCharIndex = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(0, WorkShopTextBox.Height));
            return WorkShopTextBox.GetLineFromCharIndex(_LastCharIndex);
        }

        public bool isAnyIdentifier(string vSourceLine, string index)
        {
            foreach (Identifier vIdentifier in identifierCollection)
            {
                if (UnstructureFileConverterCommonFunc.CheckCorrectLine(vSourceLine, vIdentifier.IDString, index))
                {
                    return true;
                }
            }
            return false;
        }

        public bool inTheseIdentifier(string vSourceLine, string IdentiferNames, string LineIndex)
        {
            if (IdentiferNames.IndexOf("Identifier ") == -1)
            {
                return false;
            }

            IdentiferNames = IdentiferNames.Replace("Identifier ", "");
            if (IdentiferNames.Trim() == "")
            {
                return false;
            }

            string[] identifierArry = IdentiferNames.Split(',');
            foreach (string identifierName in identifierArry)
            {
                foreach (Identifier vIdentifier in identifierCollection)
                {
                    if (vIdentifier.IDNo == identifierName)
                    {
                        if (UnstructureFileConverterCommonFunc.CheckCorrectLine(vSourceLine, vIdentifier.IDString, LineIndex))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void PointZeroStart(int line_no, int count)
        {
            try
            {
                vOriLineAry[line_no] = count;
            }
            catch (Exception ex)
            {

            }
        }
        public void SearchPattenText()
        {
            ResetLineNo();
            vStillProcessInPaint = true;
            int vStartLineIndex = GetViewFirstLine();
            int vEndLineIndex = GetViewLastLine();
            vSecondEditor.Rtf = WorkShopTextBox.Rtf;

            for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
            {
                vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                vSecondEditor.SelectionBackColor = clearColor;

                bool isMarching = UnstructureFileConverterCommonFunc.CheckCorrectLine(vSecondEditor.Lines[i], patternTextBox.Text, i.ToString());
                if (isMarching)
                {
                    vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                    vSecondEditor.SelectionBackColor = columnColor;
                    PointZeroStart(i, 0);
                }
                else
                {
                    PointZeroStart(i, -1);
                }
            }
            SetBackToWorkShop();
            vStillProcessInPaint = false;
        }

        public void RepairSourceFileHideView(int vStartLineIndex, int vEndLineIndex)
        {
            // Remove Tab
            string[] vLines = WorkShopTextBox.Lines;
            for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
            {
                vLines.SetValue(ReplaceStringDetail(vLines[i]).Replace("\t", " "), i);
            }
            vSecondEditor.Lines = vLines;

            SetBackToWorkShop();
            return;
        }
        public void SearchPattenTextInHideView()
        {
            GetMaxLength();
            int vStartLineIndex = GetViewFirstLine();
            int vEndLineIndex = GetViewLastLine();
            try
            {
                RepairSourceFileHideView(vStartLineIndex, vEndLineIndex);
                vSecondEditor.Rtf = WorkShopTextBox.Rtf;
                string[] _Lines = vSecondEditor.Lines;
                if (column == null || (column.ColLineNo == "0" && column.ColDataType != "M"))
                {
                    for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
                    {
                        if (UnstructureFileConverterCommonFunc.CheckCorrectLine(_Lines[i], patternTextBox.Text, i.ToString()))
                        {
                            vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                            vSecondEditor.SelectionBackColor = identifierColor;
                            if (!(column == null))
                            {
                                vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i) + int.Parse(column.Start), int.Parse(column.ColLength));
                                vSecondEditor.SelectionBackColor = columnColor;
                            }

                            PointZeroStart(i, 0);
                        }
                        else
                        {
                            vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                            vSecondEditor.SelectionBackColor = clearColor;
                            PointZeroStart(i, -1);
                        }
                    }
                }
                else
                {
                    for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
                    {
                        if (UnstructureFileConverterCommonFunc.CheckCorrectLine(_Lines[i], patternTextBox.Text, i.ToString()))
                        {
                            vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                            vSecondEditor.SelectionBackColor = identifierColor;
                            PointZeroStart(i, 0);
                        }
                        else
                        {
                            vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i), vMaxLength);
                            vSecondEditor.SelectionBackColor = clearColor;
                            PointZeroStart(i, -1);
                        }
                    }

                    for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
                    {
                        if (UnstructureFileConverterCommonFunc.CheckCorrectLine(_Lines[i], patternTextBox.Text, i.ToString()))
                        {
                            // Found FirstLineCharStartIndex
                            if (WorkShopTextBox.GetFirstCharIndexFromLine(i + int.Parse(column.ColLineNo)) < 0) { break; }
                            try
                            {
                                if (column.ColDataType == "M" && column.DataFormat == "Line")
                                {
                                    vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i + int.Parse(column.ColLineNo)) + int.Parse(column.Start), vMaxLength - int.Parse(column.Start));
                                }
                                else
                                {
                                    int ColLength = int.Parse(column.Start) + int.Parse(column.ColLength) > vMaxLength ? vMaxLength - int.Parse(column.Start) : int.Parse(column.ColLength);
                                    vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(i + int.Parse(column.ColLineNo)) + int.Parse(column.Start), ColLength);
                                }
                                vSecondEditor.SelectionBackColor = columnColor;

                                // Has Special setting
                                if (column.ColDataType == "M")
                                {
                                    int iLine = 0;
                                    switch (column.MultiLineEnd)
                                    {
                                        case "Blank Line":
                                            {
                                                iLine = i + 1;
                                                try
                                                {
                                                    while (_Lines[iLine + int.Parse(column.ColLineNo)].Trim() != "")
                                                    {
                                                        vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(iLine + int.Parse(column.ColLineNo)) + (column.DataFormat == "Line" ? 0 : int.Parse(column.Start)), column.DataFormat == "Line" ? int.Parse(column.Start) + int.Parse(column.ColLength) : int.Parse(column.ColLength));
                                                        vSecondEditor.SelectionBackColor = columnColor;
                                                        iLine += 1;
                                                    }

                                                    vSecondEditor.SelectionBackColor = clearColor;
                                                    vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine((iLine - 1) + int.Parse(column.ColLineNo)) + (column.DataFormat == "Line" ? 0 : int.Parse(column.Start)), column.DataFormat == "Line" ? int.Parse(column.Start) + int.Parse(column.ColLength) > vMaxLength ? vMaxLength : int.Parse(column.Start) + int.Parse(column.ColLength) : int.Parse(column.ColLength));
                                                    vSecondEditor.SelectionBackColor = columnColor;
                                                }
                                                catch (Exception ex) { }
                                                break;
                                            }
                                        case "Any Identifier":
                                            {
                                                iLine = i + 1;
                                                try
                                                {
                                                    while (!(isAnyIdentifier(WorkShopTextBox.Lines[iLine + int.Parse(column.ColLineNo)], iLine.ToString())))
                                                    {
                                                        vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(iLine + int.Parse(column.ColLineNo)) + (column.DataFormat == "Line" ? 0 : int.Parse(column.Start)), column.DataFormat == "Line" ? vMaxLength : GetLineEnd(column.Start, column.ColLength));
                                                        vSecondEditor.SelectionBackColor = columnColor;
                                                        iLine += 1;
                                                    }


                                                    vSecondEditor.SelectionBackColor = clearColor;
                                                    vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine((iLine - 1) + int.Parse(column.ColLineNo)) + (column.DataFormat == "Line" ? 0 : int.Parse(column.Start)), column.DataFormat == "Line" ? int.Parse(column.Start) + int.Parse(column.ColLength) > vMaxLength ? vMaxLength : int.Parse(column.Start) + int.Parse(column.ColLength) : GetLineEnd(column.Start, column.ColLength));
                                                    vSecondEditor.SelectionBackColor = columnColor;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                                break;
                                            }
                                        default:
                                            {
                                                iLine = i + 1;
                                                try
                                                {
                                                    while (!(inTheseIdentifier(_Lines[iLine + int.Parse(column.ColLineNo)], column.MultiLineEnd, iLine.ToString())))
                                                    {
                                                        vSecondEditor.Select(WorkShopTextBox.GetFirstCharIndexFromLine(iLine + int.Parse(column.ColLineNo)) + (column.DataFormat == "Line" ? 0 : int.Parse(column.Start)), column.DataFormat == "Line" ? vMaxLength - int.Parse(column.Start) : GetLineEnd(column.Start, column.ColLength));
                                                        vSecondEditor.SelectionBackColor = columnColor;
                                                        iLine += 1;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                }
            }
            catch (System.IndexOutOfRangeException ex)
            {
            }
            SetBackToWorkShop();
            return;
        }

        public int GetLineEnd(string vStart, string vLength)
        {
            if (int.Parse(vStart) + int.Parse(vLength) > vMaxLength)
            {
                return vMaxLength;
            }
            else
            {
                return int.Parse(vLength);
            }
        }

        private void SetBackToWorkShop()
        {
            _StillSroll = true;
            SaveCurrentScrollPosition(true, true);
            WorkShopTextBox.SendToBack();
            WorkShopTextBox.Visible = false;
            WorkShopTextBox.Rtf = vSecondEditor.Rtf;
            BackCurrentScrollPosition(true, true);
            WorkShopTextBox.Visible = true;
            rTBHide.SendToBack();
            _StillSroll = false;
        }

        private int GetLineNoFromIdentifier()
        {
            try
            {
                vSecondEditor.Rtf = WorkShopTextBox.Rtf;
                int intPattenLine = 0;

                int vNowLineIndex = WorkShopTextBox.GetLineFromCharIndex(WorkShopTextBox.SelectionStart);
                int vLineIndex = vNowLineIndex;
                int vStartLineIndex = WorkShopTextBox.GetFirstCharIndexFromLine(vNowLineIndex);
                vSecondEditor.Select(vStartLineIndex, 1);
                while (vSecondEditor.SelectionBackColor != identifierColor)
                {
                    vLineIndex -= 1;
                    vStartLineIndex = vSecondEditor.GetFirstCharIndexFromLine(vLineIndex);
                    vSecondEditor.Select(vStartLineIndex, 1);
                    if (vLineIndex < 0)
                    {
                        break;
                    }
                }
                return vNowLineIndex - vLineIndex;
            }
            catch (System.Exception ex)
            {
                return 0;
            }
        }

        private void FillColumnColor(bool isNew = false)
        {
            if (!(WorkShopTextBox.SelectedText.Length > 0))
            {
                return;
            }

            vSecondEditor.Rtf = WorkShopTextBox.Rtf;
            int vStartChar = WorkShopTextBox.SelectionStart;
            int vStartIndex = vStartChar - WorkShopTextBox.GetFirstCharIndexOfCurrentLine();
            int vLength = WorkShopTextBox.SelectedText.Length;
            int vLineFoundIndex;
            if (isNew)
            {
                ((Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter.frmMA5003)_parentForm).CreateNewColumn(identifier.IDNo, null);
            }

            column.Start = vStartIndex.ToString();
            if (vStartIndex + vLength > vMaxLength)
            {
                vLength = vMaxLength - vStartIndex;
            }

            column.ColLength = vLength.ToString();
            try
            {
                vLineFoundIndex = WorkShopTextBox.GetLineFromCharIndex(vStartChar);
                int vOriLineNo = vLineFoundIndex;
                while (!(UnstructureFileConverterCommonFunc.CheckCorrectLine(WorkShopTextBox.Lines[vLineFoundIndex], patternTextBox.Text, vLineFoundIndex.ToString())))
                {
                    vLineFoundIndex -= 1;
                    if (vLineFoundIndex < 0)
                    {
                        vLineFoundIndex = vOriLineNo;
                        break;
                    }
                }

                column.ColLineNo = (vOriLineNo - vLineFoundIndex).ToString();
            }
            catch (System.Exception ex)
            {
                column.ColLineNo = "0";
            }
            int vStartLineIndex = GetViewFirstLine();
            int vEndLineIndex = GetViewLastLine();
            for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
            {
                int vCharStartIndex = WorkShopTextBox.GetFirstCharIndexFromLine(i);
                int vCharColumnIndex = WorkShopTextBox.GetFirstCharIndexFromLine(i + int.Parse(column.ColLineNo));
                vSecondEditor.Select(vCharStartIndex, vMaxLength);
                vSecondEditor.SelectionBackColor = clearColor;
            }
            for (int i = vStartLineIndex; i <= vEndLineIndex; i++)
            {
                try
                {
                    int vCharStartIndex = WorkShopTextBox.GetFirstCharIndexFromLine(i);
                    int vCharColumnIndex = WorkShopTextBox.GetFirstCharIndexFromLine(i + int.Parse(column.ColLineNo));
                    if (UnstructureFileConverterCommonFunc.CheckCorrectLine(vSecondEditor.Lines[i], patternTextBox.Text, i.ToString()))
                    {
                        vSecondEditor.Select(vCharStartIndex, vMaxLength);
                        vSecondEditor.SelectionBackColor = identifierColor;
                        if (!(vCharStartIndex == vCharColumnIndex))
                        {
                            vSecondEditor.Select(vCharColumnIndex, vMaxLength);
                            vSecondEditor.SelectionBackColor = clearColor;
                        }
                        vSecondEditor.Select(vCharColumnIndex + vStartIndex, vLength);
                        vSecondEditor.SelectionBackColor = columnColor;
                    }
                }
                catch (System.Exception ex)
                {
                }
            }


            SetBackToWorkShop();
            return;
        }
        #endregion
        #region *** Variable Declare ***

        private RichTextBox vSecondEditor = new RichTextBox();
        private int currentVertical = -1;

        private bool vStillProcessInPaint = false;
        private bool Still_Process = false;
        private float font_height;
        private int LastSelectPoint;
        private bool is_mouseClick = false;
        private bool _StillSroll = false;
        private Column _column = new Column();
        private Identifier _identifier = new Identifier();
        private IdentifierCollection _identifierCollection = new IdentifierCollection();
        private bool _StillRefreshPaintScreen = false;
        private int vMaxLength = 300;
        private int[] vOriLineAry;
        private System.Drawing.Color columnColor = System.Drawing.Color.Yellow;
        private System.Drawing.Color identifierColor = System.Drawing.Color.LightSteelBlue;
        private System.Drawing.Color clearColor;
        private int vCrrHorz;
        private int vCrrVer;
        private string IdentifierString;
        private string Identifier_Decode;
        private bool MoveClick;
        private int vStartMouseMovePoint;
        private bool _isStartIdentifier;
        private string _errorMsg;
        private string _sourceFilePath;
        private const int SB_HORZ = 0x0;
        private const int SB_VERT = 0x1;
        private const int WM_HSCROLL = 0x114;
        private const int WM_VSCROLL = 0x115;
        private object _parentForm;
        private System.ComponentModel.IContainer components = null;
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        static extern int NativeSetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetScrollPos")]
        static extern int NativeGetScrollPos(IntPtr hWnd, int nBar);

        // Mono's WinForms has no GetScrollPos / SetScrollPos: there the position is the first
        // visible line (SB_VERT) or column (SB_HORZ), and setting it is left to the control.
        static int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw)
        {
            try { return NativeSetScrollPos(hWnd, nBar, nPos, bRedraw); }
            catch (EntryPointNotFoundException) { return 0; }
            catch (DllNotFoundException) { return 0; }
        }

        static int GetScrollPos(IntPtr hWnd, int nBar)
        {
            try { return NativeGetScrollPos(hWnd, nBar); }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                TextBoxBase box = Control.FromHandle(hWnd) as TextBoxBase;
                if (box == null) return 0;
                int firstChar = box.GetCharIndexFromPosition(new System.Drawing.Point(1, 1));
                int line = box.GetLineFromCharIndex(firstChar);
                return nBar == SB_VERT ? line : firstChar - box.GetFirstCharIndexFromLine(line);
            }
        }
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);
        #endregion
        #region Code Out Function

        public string errorMsg
        {
            get
            {
                return _errorMsg;
            }
            set
            {
                _errorMsg = value;
            }
        }

        public string sourceFilePath
        {
            get
            {
                return _sourceFilePath;
            }
            set
            {
                _sourceFilePath = value;
            }
        }
        public Column column
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }
        public Identifier identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }
        public IdentifierCollection identifierCollection
        {
            get
            {
                return _identifierCollection;
            }
            set
            {
                _identifierCollection = value;
            }
        }

        public bool ReadSourceFile()
        {
            bool function_retVal = true;
            try
            {
                var vEncoding = Common.HelperModule.GetFileEncoding(sourceFilePath);
                System.IO.StreamReader vsourceFile = new System.IO.StreamReader(sourceFilePath, vEncoding);
                WorkShopTextBox.SelectionBackColor = System.Drawing.Color.White;
                WorkShopTextBox.Text = (vsourceFile.ReadToEnd()).Replace("\r\r\n","\r").Replace("\t", " ");
                if (WorkShopTextBox.Lines.Length > 2000)
                {
                    string[] _Lines = new string[2000];
                    System.Array.Copy(WorkShopTextBox.Lines, _Lines, 2000);
                    WorkShopTextBox.Lines = _Lines;
                }
                GetMaxLength();
                ResetLineNo();
                RepairSourceFile();
            }
            catch (System.Exception ex)
            {
                errorMsg = ex.Message;
                function_retVal = false;
            }
            return function_retVal;
        }

        private void GetMaxLength()
        {
            string[] vSourceLine = WorkShopTextBox.Lines;
            int vMaxAllLength = 0;
            for (int i = 0; i <= vSourceLine.Length - 1; i++)
            {
                if (i == 0)
                {
                    vMaxAllLength = vSourceLine[i].Length;
                }

                if (vMaxAllLength < vSourceLine[i].Length)
                {
                    vMaxAllLength = vSourceLine[i].Length;
                }
            }

            vMaxLength = vMaxAllLength;
        }

        public void SetObjectPoint(Identifier identifierParameter, Column columnParameter, IdentifierCollection identiferCollectionParameter)
        {
            identifier = identifierParameter;
            column = columnParameter;
            identifierCollection = identiferCollectionParameter;
            if (patternTextBox.Text == identifier.IDString)
            {
                RefreshPaintScreen();
            }
            else
            {
                patternTextBox.Text = identifier.IDString;
            }
            patternTextBox.Enabled = (columnParameter == null) && (identifier.IDNo != null);
        }
        public void CloseEdit()
        {
            identifier.IDString = patternTextBox.Text;
        }

        public void RefreshPaintScreen()
        {
            if ((_StillRefreshPaintScreen))
            {
                return;
            }
            _StillRefreshPaintScreen = true;
            int vCaretPosition = patternTextBox.SelectionStart;
            SaveCurrentScrollPosition(true, true);
            patternTextBox.Text = ReplaceStringDetail(patternTextBox.Text);
            identifier.IDString = patternTextBox.Text;
            IdentifierString = patternTextBox.Text;
            Identifier_Decode = patternTextBox.Text.Replace(" ", "~");
            SearchPattenTextInHideView();
            RepairLineNoArray();
            LineNoPictureBox.Invalidate();
            patternTextBox.Select(vCaretPosition, 0);
            BackCurrentScrollPosition(true, true);
            _StillRefreshPaintScreen = false;
        }

        private void DrawRichTextBoxLineNumbers(ref System.Drawing.Graphics g)
        {
            font_height = (int)WorkShopTextBox.GetPositionFromCharIndex(WorkShopTextBox.GetFirstCharIndexFromLine(2)).Y - (int)WorkShopTextBox.GetPositionFromCharIndex(WorkShopTextBox.GetFirstCharIndexFromLine(1)).Y;
            if (font_height <= 0f)
            {
                font_height = 16f;
            }
            int first_char_pos = WorkShopTextBox.GetCharIndexFromPosition(new System.Drawing.Point(0, (int)(g.VisibleClipBounds.Y + font_height / 3)));
            int first_line_num = WorkShopTextBox.GetLineFromCharIndex(first_char_pos);
            int line_y = WorkShopTextBox.GetPositionFromCharIndex(first_char_pos).Y;

            // clear previous drawing
            g.Clear(System.Windows.Forms.Control.DefaultBackColor);

            int counter = first_line_num;
            float line_num_height = 0;
            int _LastLineNo = 0;
            while (line_num_height < g.VisibleClipBounds.Y + g.VisibleClipBounds.Height)
            {
                int vClipY = (int)(g.VisibleClipBounds.Y + g.VisibleClipBounds.Height);
                string _LineNoText;
                try
                {
                    _LineNoText = vOriLineAry[counter - 1].ToString();
                }
                catch (Exception ex)
                {
                    _LineNoText = (_LastLineNo + 1).ToString();
                }

                line_num_height = (int)(line_y + 2 + font_height * (counter - first_line_num - 1));
                //// start from first visible line -> end to last visible line

                g.DrawString(_LineNoText.Trim(), WorkShopTextBox.Font, System.Drawing.Brushes.Maroon, LineNoPictureBox.Width - g.MeasureString(_LineNoText, WorkShopTextBox.Font).Width, line_num_height);

                try
                {
                    _LastLineNo = int.Parse(_LineNoText);
                }
                catch (Exception ex)
                {
                }
                counter += 1;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region { Component Designer generated code }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.RulerPictureBox = new global::System.Windows.Forms.PictureBox();
            this.patternTextBox = new global::System.Windows.Forms.TextBox();
            this.LineNoPictureBox = new global::System.Windows.Forms.PictureBox();
            this.WorkShopTextBox = new global::System.Windows.Forms.RichTextBox();
            this.Label19 = new global::System.Windows.Forms.Label();
            this.Label1 = new global::System.Windows.Forms.Label();
            this.VerticalTimer = new global::System.Windows.Forms.Timer(this.components);
            this.saveTextBox = new global::System.Windows.Forms.RichTextBox();
            this.rTBHide = new global::System.Windows.Forms.RichTextBox();
            ((global::System.ComponentModel.ISupportInitialize)this.RulerPictureBox).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.LineNoPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // RulerPictureBox
            // 
            this.RulerPictureBox.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.RulerPictureBox.Location = new global::System.Drawing.Point(62, 3);
            this.RulerPictureBox.Name = "RulerPictureBox";
            this.RulerPictureBox.Size = new global::System.Drawing.Size(730, 20);
            this.RulerPictureBox.TabIndex = 21;
            this.RulerPictureBox.TabStop = false;
            this.RulerPictureBox.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pbRuler_Paint);
            // 
            // patternTextBox
            // 
            this.patternTextBox.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.patternTextBox.BackColor = global::System.Drawing.SystemColors.Info;
            this.patternTextBox.Font = new global::System.Drawing.Font("Courier New", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.patternTextBox.Location = new global::System.Drawing.Point(62, 264);
            this.patternTextBox.Name = "patternTextBox";
            this.patternTextBox.Size = new global::System.Drawing.Size(730, 22);
            this.patternTextBox.TabIndex = 20;
            this.patternTextBox.WordWrap = false;
            this.patternTextBox.TextChanged += new global::System.EventHandler(this.PatternTextChange);
            // 
            // LineNoPictureBox
            // 
            this.LineNoPictureBox.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
            this.LineNoPictureBox.Location = new global::System.Drawing.Point(24, 26);
            this.LineNoPictureBox.Name = "LineNoPictureBox";
            this.LineNoPictureBox.Size = new global::System.Drawing.Size(36, 213);
            this.LineNoPictureBox.TabIndex = 19;
            this.LineNoPictureBox.TabStop = false;
            this.LineNoPictureBox.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pbLineNo_Paint);
            // 
            // WorkShopTextBox
            // 
            this.WorkShopTextBox.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.WorkShopTextBox.BackColor = global::System.Drawing.Color.Gainsboro;
            this.WorkShopTextBox.Font = new global::System.Drawing.Font("Courier New", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.WorkShopTextBox.ImeMode = global::System.Windows.Forms.ImeMode.Close;
            this.WorkShopTextBox.Location = new global::System.Drawing.Point(62, 26);
            this.WorkShopTextBox.Name = "WorkShopTextBox";
            this.WorkShopTextBox.ReadOnly = true;
            this.WorkShopTextBox.ScrollBars = global::System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.WorkShopTextBox.Size = new global::System.Drawing.Size(749, 232);
            this.WorkShopTextBox.TabIndex = 18;
            this.WorkShopTextBox.Text = "";
            this.WorkShopTextBox.WordWrap = false;
            this.WorkShopTextBox.HScroll += new global::System.EventHandler(this.DoHorizontalScroll);
            this.WorkShopTextBox.VScroll += new global::System.EventHandler(this.WorkShopTextBox_VScroll);
            this.WorkShopTextBox.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.MouseIsClick);
            this.WorkShopTextBox.DoubleClick += new global::System.EventHandler(this.MouseIsDoubleClick);
            this.WorkShopTextBox.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.MouseIsDown);
            this.WorkShopTextBox.MouseEnter += new global::System.EventHandler(this.MouseIsEnter);
            this.WorkShopTextBox.MouseLeave += new global::System.EventHandler(this.MouseIsLeave);
            this.WorkShopTextBox.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.MouseIsMove);
            this.WorkShopTextBox.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.MouseIsUp);
            // 
            // Label19
            // 
            this.Label19.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
            this.Label19.AutoSize = true;
            this.Label19.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Label19.ForeColor = global::System.Drawing.Color.Blue;
            this.Label19.Location = new global::System.Drawing.Point(3, 261);
            this.Label19.Name = "Label19";
            this.Label19.Size = new global::System.Drawing.Size(57, 26);
            this.Label19.TabIndex = 24;
            this.Label19.Text = "Identifier\r\nType\r\n";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Label1.ForeColor = global::System.Drawing.Color.Maroon;
            this.Label1.Location = new global::System.Drawing.Point(8, 10);
            this.Label1.Name = "Label1";
            this.Label1.Size = new global::System.Drawing.Size(52, 13);
            this.Label1.TabIndex = 25;
            this.Label1.Text = "Position";
            // 
            // VerticalTimer
            // 
            this.VerticalTimer.Enabled = true;
            this.VerticalTimer.Tick += new global::System.EventHandler(this.CheckVertical);
            // 
            // saveTextBox
            // 
            this.saveTextBox.Location = new global::System.Drawing.Point(721, 305);
            this.saveTextBox.Margin = new global::System.Windows.Forms.Padding(2, 2, 2, 2);
            this.saveTextBox.Name = "saveTextBox";
            this.saveTextBox.Size = new global::System.Drawing.Size(100, 52);
            this.saveTextBox.TabIndex = 26;
            this.saveTextBox.Text = "";
            this.saveTextBox.Visible = false;
            // 
            // rTBHide
            // 
            this.rTBHide.Anchor = (global::System.Windows.Forms.AnchorStyles)(global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.rTBHide.BackColor = global::System.Drawing.Color.Gainsboro;
            this.rTBHide.Font = new global::System.Drawing.Font("Courier New", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
            this.rTBHide.ImeMode = global::System.Windows.Forms.ImeMode.Close;
            this.rTBHide.Location = new global::System.Drawing.Point(62, 25);
            this.rTBHide.Name = "rTBHide";
            this.rTBHide.ReadOnly = true;
            this.rTBHide.ScrollBars = global::System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rTBHide.Size = new global::System.Drawing.Size(730, 214);
            this.rTBHide.TabIndex = 27;
            this.rTBHide.Text = "";
            this.rTBHide.WordWrap = false;
            // 
            // ucTextEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rTBHide);
            this.Controls.Add(this.saveTextBox);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label19);
            this.Controls.Add(this.RulerPictureBox);
            this.Controls.Add(this.patternTextBox);
            this.Controls.Add(this.LineNoPictureBox);
            this.Controls.Add(this.WorkShopTextBox);
            this.Margin = new global::System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ucTextEditor";
            this.Size = new global::System.Drawing.Size(824, 320);
            this.Load += new global::System.EventHandler(this.uxTextEditor_Load);
            ((global::System.ComponentModel.ISupportInitialize)this.RulerPictureBox).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.LineNoPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private global::System.Windows.Forms.PictureBox RulerPictureBox;

        private global::System.Windows.Forms.TextBox patternTextBox;

        public global::System.Windows.Forms.PictureBox LineNoPictureBox;

        private global::System.Windows.Forms.RichTextBox WorkShopTextBox;

        private global::System.Windows.Forms.Label Label19;

        private global::System.Windows.Forms.Label Label1;

        private global::System.Windows.Forms.Timer VerticalTimer;

        private global::System.Windows.Forms.RichTextBox saveTextBox;

        private global::System.Windows.Forms.RichTextBox rTBHide;

        #endregion
    }
}
