/*
 * Implements the grid editing control as a ComboBox. Typing raises TextChanged, which marks the
 * cell dirty through EditingControlValueChanged. The grid reads the typed text back as the
 * formatted value. AddItems swaps the editor to a fixed pick list and restores the value stored in
 * SelectedItemPersistent.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class DataGridViewComboEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;
        private int _rowIndex;
        private bool _valueChanged;

        /// <summary>
        /// Set by DataGridViewComboCell when editing starts. AddItems reads it so the selection
        /// survives clearing and refilling the items.
        /// </summary>
        private object _valueSelectedPersistent;

        public DataGridViewComboEditingControl()
        {
            TextChanged += new EventHandler(DataGridViewComboEditingControl_TextChanged);
        }

        public object SelectedItemPersistent
        {
            get { return _valueSelectedPersistent; }
            set { _valueSelectedPersistent = value; }
        }

        #region IDataGridViewEditingControl

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor =dataGridViewCellStyle.BackColor;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return _dataGridView; }
            set { _dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            // Assigning null throws, because ToString is called on the value.
            set { Text = value.ToString(); }
        }

        public int EditingControlRowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            // Each assignment, true or false, also tells the grid the current cell is dirty when a
            // grid is attached.
            set
            {
                _valueChanged = value;
                EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// Returning true keeps the key in the combo box, and false hands it to the grid. Up and
        /// Down move between grid rows while the list is closed and move through the items while it
        /// is open. Enter ends the edit and is still kept.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            if (keyData == Keys.F4)
                return true;
            if (keyData == (Keys.Alt | Keys.Down) && Enabled)
                return true;
            if (keyData == Keys.Down && !DroppedDown)
                return false;
            if (keyData == Keys.Up && !DroppedDown)
                return false;
            if (keyData == Keys.Right && !DroppedDown)
                return true;
            if (keyData == Keys.Left && !DroppedDown)
                return true;
            if (keyData == Keys.End && !DroppedDown)
                return true;
            if (keyData == Keys.Home && !DroppedDown)
                return true;
            if (keyData == Keys.Escape && DroppedDown)
                return true;
            if (keyData == Keys.Down && DroppedDown)
                return true;
            if (keyData == Keys.Up && DroppedDown)
                return true;
            if (keyData == Keys.Enter)
                _dataGridView.EndEdit();
            return true;
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return true; }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // The list opens automatically when editing starts, but only if there are items to
            // show.
            if (Items.Count > 0) DroppedDown = true; else DroppedDown = false;
            Cursor.Current = EditingPanelCursor;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        void DataGridViewComboEditingControl_TextChanged(object sender, EventArgs e)
        {
            EditingControlValueChanged = true;
        }

        #endregion

        /// <summary>
        /// Switches to DropDownList, so typed free text is no longer allowed. It then replaces all
        /// items, optionally with a leading " " entry as the empty choice, and reselects the value
        /// stored when editing began.
        /// </summary>
        public void AddItems(string[] items, bool addEmptyOption = false)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.Clear();
            if (addEmptyOption)
            {
                Items.Add(" ");
            }
            this.Items.AddRange(items);
            this.SelectedItem = this.SelectedItemPersistent;
        }
    }
}
