/*
 * Part of a user control for editing a text-file template. It handles three jobs: moving rows up
 * and down in several setting grids, deleting rows through a button column, and checking the
 * format fields before use. Every grid edit writes straight into a list on _dataModel while the
 * shared bindingSrcCommonTemplateTextDetailCollection is told not to raise list-change events. A
 * single ResetBindings call afterwards redraws the bound grids once. Each Validate method checks
 * one group of inputs and stops at the first failure. On failure it shows a warning, puts focus on
 * the offending control and returns false; otherwise it returns true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// Control for common payment CSV/flat file templates
    /// </summary>
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {

        #region Button evt

        /// <summary>
        /// Moves the selected translator row one place down by swapping it with the row below in
        /// _dataModel.TranslatorSettings. Any exception is swallowed, so a failed move changes
        /// nothing visible and reports nothing.
        /// </summary>
        private void btnTranslatorSettingRowDown_Click(object sender, EventArgs e)
        {
            // No current row, or the current row is the last grid row, means there is nothing
            // below to swap with. Example: with 4 rows, index 3 gives 3 + 1 == 4, so the method
            // returns.
            if (dgvTranslator.CurrentRow == null || (dgvTranslator.CurrentRow.Index + 1 == dgvTranslator.Rows.Count))
                return;
            try
            {
                // Both items are captured before the selection moves, because the writes below
                // index from the moved current row, not from the original one.
                var currentItem = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index];
                var nextItem = _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index + 1];
                // The two writes below use CurrentRow.Index after this call. They place the items
                // correctly only if this call has moved the current row exactly one step down.
                SelectGridRow(GridRow.Down, dgvTranslator);
                // The list briefly holds the same item at two positions between the two writes.
                // Suppressing events keeps the grid from being notified of that half-swapped
                // state.
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                // Example: start at index 2 with A at 2 and B at 3, and the current row now at 3.
                // This write sets index 3 to A, and the next sets index 2 to B.
                _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index] = currentItem;
                _dataModel.TranslatorSettings[dgvTranslator.CurrentRow.Index - 1] = nextItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                // false means only the values changed, not the list schema. One reset notifies
                // bound controls after both writes are in place.
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected editable-setting row one place up by swapping it with the row above
        /// in _dataModel.EditableSettings. Unlike the translator and lookup handlers, a failure
        /// here is logged.
        /// </summary>
        private void btnEditableSettingRowUp_Click(object sender, EventArgs e)
        {
            // Index 0 has no row above it, so a null or first-row selection returns without
            // touching the list.
            if (dgvEditable.CurrentRow == null || dgvEditable.CurrentRow.Index < 1)
                return;
            try
            {
                var currentItem = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index];
                var previousItem = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index - 1];
                // From here on CurrentRow.Index is expected to be one less than before. This is
                // why the item above is written back at Index + 1.
                SelectGridRow(GridRow.Up, dgvEditable);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                // Example: A at 1 and B at 0, with the current row now at 0. Index 0 becomes A and
                // index 1 becomes B.
                _dataModel.EditableSettings[dgvEditable.CurrentRow.Index] = currentItem;
                _dataModel.EditableSettings[dgvEditable.CurrentRow.Index + 1] = previousItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The user sees nothing and the list keeps
                // whatever state it reached.
                _logger.LogError("btnEditableSettingRowUp_Click Exception = {Message}", ex.Message);
            }
        }

        /// <summary>
        /// Moves the selected editable-setting row one place down, using the same capture, move
        /// selection, then swap sequence as the translator handler.
        /// </summary>
        private void btnEditableSettingRowDown_Click(object sender, EventArgs e)
        {
            // The last row cannot move down: with Rows.Count 5, index 4 returns here.
            if (dgvEditable.CurrentRow == null || (dgvEditable.CurrentRow.Index + 1 == dgvEditable.Rows.Count))
                return;
            try
            {
                var currentItem = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index];
                var nextItem = _dataModel.EditableSettings[dgvEditable.CurrentRow.Index + 1];
                // The writes that follow assume this call moved the current row from i to i + 1,
                // so the captured current item lands at i + 1.
                SelectGridRow(GridRow.Down, dgvEditable);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                // The current item goes to the new position and the former next item goes one
                // above it, i.e. to the original index.
                _dataModel.EditableSettings[dgvEditable.CurrentRow.Index] = currentItem;
                _dataModel.EditableSettings[dgvEditable.CurrentRow.Index - 1] = nextItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception ex)
            {
                // Same handling as the move-up handler: logged by message only, with no dialog.
                _logger.LogError("btnEditableSettingRowDown_Click Exception = {Message}", ex.Message);
            }
        }

        /// <summary>
        /// Moves the selected lookup row one place up in _dataModel.LookupSettings. Any exception
        /// is swallowed silently.
        /// </summary>
        private void btnLookupRowUp_Click(object sender, EventArgs e)
        {
            if (dgvLookup.CurrentRow == null || dgvLookup.CurrentRow.Index < 1)
                return;
            try
            {
                var currentItem = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index];
                var previousItem = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index - 1];
                // After this call the current row is one above its old place. Index therefore now
                // names the upper slot and Index + 1 the lower one.
                SelectGridRow(GridRow.Up, dgvLookup);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.LookupSettings[dgvLookup.CurrentRow.Index] = currentItem;
                _dataModel.LookupSettings[dgvLookup.CurrentRow.Index + 1] = previousItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected lookup row one place down in _dataModel.LookupSettings. The guard,
        /// capture and swap order match the other move-down handlers.
        /// </summary>
        private void btnLookupRowDown_Click(object sender, EventArgs e)
        {
            // Returns when there is no selection or the selection is already the final grid row.
            if (dgvLookup.CurrentRow == null || (dgvLookup.CurrentRow.Index + 1 == dgvLookup.Rows.Count))
                return;
            try
            {
                var currentItem = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index];
                var nextItem = _dataModel.LookupSettings[dgvLookup.CurrentRow.Index + 1];
                // Both writes rely on the current row having advanced by one here. If it did not,
                // the item at Index - 1 would be overwritten with the wrong neighbour.
                SelectGridRow(GridRow.Down, dgvLookup);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.LookupSettings[dgvLookup.CurrentRow.Index] = currentItem;
                _dataModel.LookupSettings[dgvLookup.CurrentRow.Index - 1] = nextItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected calculated-field row one place up in _dataModel.CalculatedFields.
        /// Exceptions are swallowed.
        /// </summary>
        private void btnCalculatedFieldsRowUp_Click(object sender, EventArgs e)
        {
            // A selection at index 0 or no selection at all cannot move up.
            if (dgvCalculated.CurrentRow == null || dgvCalculated.CurrentRow.Index < 1)
                return;
            try
            {
                var currentItem = _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index];
                var previousItem = _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index - 1];
                // After the selection moves up, Index is the upper slot that receives the current
                // item. Index + 1 receives the former upper item.
                SelectGridRow(GridRow.Up, dgvCalculated);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index] = currentItem;
                _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index + 1] = previousItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected calculated-field row one place down in _dataModel.CalculatedFields.
        /// Exceptions are swallowed.
        /// </summary>
        private void btnCalculatedFieldsRowDown_Click(object sender, EventArgs e)
        {
            if (dgvCalculated.CurrentRow == null || (dgvCalculated.CurrentRow.Index + 1 == dgvCalculated.Rows.Count))
                return;
            try
            {
                var currentItem = _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index];
                var nextItem = _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index + 1];
                // Example: item C at 0 and D at 1, with the current row now at 1. Index 1 becomes
                // C and index 0 becomes D.
                SelectGridRow(GridRow.Down, dgvCalculated);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index] = currentItem;
                _dataModel.CalculatedFields[dgvCalculated.CurrentRow.Index - 1] = nextItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected string-manipulation row one place up in
        /// _dataModel.StringManipulations. It uses the same capture, move selection, then swap
        /// pattern as the other move-up handlers.
        /// </summary>
        private void btnStringManipulationRowUp_Click(object sender, EventArgs e)
        {
            if (dgvStringManipulation.CurrentRow == null || dgvStringManipulation.CurrentRow.Index < 1)
                return;
            try
            {
                var currentItem = _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index];
                var previousItem = _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index - 1];
                // The items were read at the original indexes above; this call must run before the
                // writes so they target the new positions.
                SelectGridRow(GridRow.Up, dgvStringManipulation);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index] = currentItem;
                _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index + 1] = previousItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Moves the selected string-manipulation row one place down in
        /// _dataModel.StringManipulations. Exceptions are swallowed.
        /// </summary>
        private void btnStringManipulationRowDown_Click(object sender, EventArgs e)
        {
            if (dgvStringManipulation.CurrentRow == null || (dgvStringManipulation.CurrentRow.Index + 1 == dgvStringManipulation.Rows.Count))
                return;
            try
            {
                var currentItem = _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index];
                var nextItem = _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index + 1];
                // The writes after this use the advanced CurrentRow.Index, placing the current
                // item below its former neighbour.
                SelectGridRow(GridRow.Down, dgvStringManipulation);
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index] = currentItem;
                _dataModel.StringManipulations[dgvStringManipulation.CurrentRow.Index - 1] = nextItem;
                bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            }
            catch (Exception)
            { }
        }
        #endregion Button evt

        #region Datagridview

        /// <summary>
        /// Deletes a filter row when its delete button, the first column, is clicked and the user
        /// confirms. Any exception is shown in an error box.
        /// </summary>
        private void dgvFilterSettings_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the column header, and only column 0 holds the delete button.
                // Clicks anywhere else are ignored.
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    return;
                }

                // A button cell with no value is treated as having no delete button, so the click
                // does nothing.
                if (dgvFilterSettings.Rows[e.RowIndex].Cells["dgvBtnDelete"].Value == null)
                {
                    return;
                }
                // The message is filled with the section name and a 1-based row number: RowIndex 0
                // shows as row 1. Button2, No, is the default, so pressing Enter does not delete.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Filter Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Events stay off while the current cell is cleared and the item is removed,
                    // so the grid is notified only once, by the reset below.
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                    dgvFilterSettings.CurrentCell = null;
                    // Removes by the clicked grid row's index, which assumes grid rows and Filters
                    // list positions line up one to one.
                    _dataModel.Filters.RemoveAt(e.RowIndex);
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    // Refreshes every control bound to the shared binding source after the
                    // removal, not just this grid.
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the cell, formatting the message or removing the item all
                // land here and are shown to the user.
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes a translation row on a confirmed click of its delete button in column 0. It
        /// follows the same steps as the filter grid.
        /// </summary>
        private void dgvTranslator_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    return;
                }

                if (dgvTranslator.Rows[e.RowIndex].Cells["dgvTranslatorBtnDelete"].Value == null)
                {
                    return;
                }
                // Shows "Translation Setting" and the 1-based row number in the confirmation. Only
                // an explicit Yes proceeds.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Translation Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                    dgvTranslator.CurrentCell = null;
                    // The current cell was cleared just before this, so the removal happens with
                    // no cell selected in this grid.
                    _dataModel.TranslatorSettings.RemoveAt(e.RowIndex);
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes an editable-setting row on a confirmed click of its delete button in column 0.
        /// </summary>
        private void dgvEditable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    return;
                }

                if (dgvEditable.Rows[e.RowIndex].Cells["dgvEditableBtnDelete"].Value == null)
                {
                    return;
                }
                // The confirmation uses the same message key as the other grids, differing only in
                // the section name passed in.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Editable Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                    dgvEditable.CurrentCell = null;
                    _dataModel.EditableSettings.RemoveAt(e.RowIndex);
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes a lookup row on a confirmed click of its delete button in column 0.
        /// </summary>
        private void dgvLookup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    return;
                }

                if (dgvLookup.Rows[e.RowIndex].Cells["dgvLookupBtnDelete"].Value == null)
                {
                    return;
                }
                // The row number shown is RowIndex + 1; the removal below uses RowIndex itself.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Lookup Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // The current cell is not cleared here before the item is removed, as it is in
                    // the other delete handlers.
                    _dataModel.LookupSettings.RemoveAt(e.RowIndex);
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes a calculated-field row on a confirmed click of its delete button in column 0.
        /// </summary>
        private void dgvCalculated_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                {
                    return;
                }

                if (dgvCalculated.Rows[e.RowIndex].Cells["dgvCalculatedBtnDelete"].Value == null)
                {
                    return;
                }
                // Declining the dialog, or closing it without Yes, leaves
                // _dataModel.CalculatedFields untouched.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Calculation Setting", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                    dgvCalculated.CurrentCell = null;
                    _dataModel.CalculatedFields.RemoveAt(e.RowIndex);
                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Datagridview

        #region Txt, Cbo

        /// <summary>
        /// Requires an enclosure character to be picked from the list. SelectedIndex -1 means no
        /// item is chosen.
        /// </summary>
        private bool ValidateEnclosureCharacter()
        {
            if (cboEnclosureChar.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000072"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboEnclosureChar.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a starting character position of at least 1. Blank is reported with one message
        /// and zero or negative with another.
        /// </summary>
        private bool ValidateSampleStartingCharacter()
        {
            if (string.IsNullOrEmpty(txtStartingChar.Number))
            {
                MessageBox.Show(MsgReader.GetString("E10000071"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStartingChar.Focus();
                return false;
            }
            // Reached only when the text is non-empty. Example: "0" fails here, while "1" passes.
            if (Convert.ToInt32(txtStartingChar.Number) <= 0)
            {
                MessageBox.Show(MsgReader.GetString("E10000075"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStartingChar.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a character length of at least 1, checked in the same two steps as the starting
        /// character.
        /// </summary>
        private bool ValidateLengthOfCharacterTransaction()
        {
            if (string.IsNullOrEmpty(txtLenOfChar.Number))
            {
                MessageBox.Show(MsgReader.GetString("E10000070"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLenOfChar.Focus();
                return false;
            }
            // Zero or a negative length is rejected with its own message, separate from the blank
            // case.
            if (Convert.ToInt32(txtLenOfChar.Number) <= 0)
            {
                MessageBox.Show(MsgReader.GetString("E10000076"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLenOfChar.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a delimiter to be chosen. When the choice is "Other", the custom delimiter text
        /// box must also contain a non-whitespace character.
        /// </summary>
        private bool ValidateDelimiterCharacter()
        {
            if (cboDelimiter.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000069"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDelimiter.Focus();
                return false;
            }
            // Compared by displayed text, so the choice must read exactly "Other" for the extra
            // text box check to apply.
            if (cboDelimiter.Text == "Other")
            {
                if (string.IsNullOrWhiteSpace(txtOtherDelimiter.Text))
                {
                    MessageBox.Show(MsgReader.GetString("E10000068"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOtherDelimiter.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the number format: both separators must be chosen and must not be the same
        /// character. If amounts are set to cents while a decimal separator is in use, the user
        /// must confirm.
        /// </summary>
        private bool ValidateNumberSetting()
        {
            if (cboDecimalSep.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000046"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDecimalSep.Focus();
                return false;
            }
            if (cboThousandSep.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000067"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboThousandSep.Focus();
                return false;
            }
            // && binds tighter than ||, so this reads as both "." or both ",". Example: decimal
            // "," with thousand "." passes this check.
            if (cboDecimalSep.Text == "." && cboThousandSep.Text == "." || (cboDecimalSep.Text == "," && cboThousandSep.Text == ","))
            {
                MessageBox.Show(MsgReader.GetString("E02000070"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDecimalSep.Focus();
                return false;
            }

            // A Yes answer lets validation continue and return true. Only No fails it and sends
            // focus to the decimal separator.
            if ((cboDecimalSep.Text == "." || cboDecimalSep.Text == ",") && rdoCents.Checked)
            {
                if (MessageBox.Show(MsgReader.GetString("E10000047"), "Generate Common Transaction Template", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    cboDecimalSep.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requires both a date type and a date separator to be chosen, checked in that order.
        /// </summary>
        private bool ValidateDateSetting()
        {
            if (cboDateType.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000066"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDateType.Focus();
                return false;
            }
            if (cboDateSep.SelectedIndex == -1)
            {
                MessageBox.Show(MsgReader.GetString("E10000065"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cboDateSep.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires the header row number to be non-blank. No range is checked here.
        /// </summary>
        private bool ValidateHeaderRow()
        {
            // Trimming first means a value made only of spaces counts as blank.
            if (string.IsNullOrWhiteSpace(txtHeaderRowNo.Number.Trim()))
            {
                MessageBox.Show(MsgReader.GetString("E10000064"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHeaderRowNo.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires a transaction start row of at least 1 that comes strictly after the header row.
        /// </summary>
        private bool ValidateTransactionStartRow()
        {
            if (txtTransactionStartRow.Number.Trim() == "")
            {
                MessageBox.Show(MsgReader.GetString("E10000063"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTransactionStartRow.Focus();
                return false;
            }
            // Example: "0" fails here, while "1" goes on to the header comparison.
            if (Convert.ToInt32(txtTransactionStartRow.Number) < 1)
            {
                MessageBox.Show(MsgReader.GetString("E10000062"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTransactionStartRow.Focus();
                return false;
            }
            // Converts txtHeaderRowNo.Number without checking it, so the header row should already
            // have passed ValidateHeaderRow. Example: header 1 with start 1 fails, while start 2
            // passes.
            if (Convert.ToInt32(txtTransactionStartRow.Number) <= Convert.ToInt32(txtHeaderRowNo.Number))
            {
                MessageBox.Show(MsgReader.GetString("E02000160"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTransactionStartRow.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires the sample row to be non-empty. It compares against string.Empty only, so
        /// spaces alone pass.
        /// </summary>
        private bool ValidateSampleRow()
        {
            if (txtSampleRow.Number == string.Empty)
            {
                MessageBox.Show(MsgReader.GetString("E10000061"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtSampleRow.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs when focus enters the second duplicate-reference combo. It checks that the first
        /// field is filled and that the two fields differ.
        /// </summary>
        private void cboDuplicateTxnRefField2_Enter(System.Object sender, System.EventArgs e)
        {
            // With an empty item list in the first combo, no check is made and focus stays on the
            // second field.
            if (cboDuplicateTxnRefField1.Items.Count == 0)
                return;
            // A blank first field sends focus back to it, so the fields are filled in order.
            if (cboDuplicateTxnRefField1.Text.Trim() == "")
            {
                    MessageBox.Show(MsgReader.GetString("E02000170"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField1.Focus();
            }
            else
            {
                // Text is compared exactly, including case. Matching choices keep focus on the
                // second field so it can be changed.
                if (cboDuplicateTxnRefField1.Text == cboDuplicateTxnRefField2.Text)
                {
                    MessageBox.Show(MsgReader.GetString("E02000180"), "Generate Swift Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboDuplicateTxnRefField2.Focus();
                }
            }
        }
        #endregion Txt, Cbo
    }
}
