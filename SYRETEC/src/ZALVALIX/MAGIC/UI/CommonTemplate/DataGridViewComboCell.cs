/*
 * Adds a string-valued grid cell whose editor is DataGridViewComboEditingControl. Values pass
 * through formatting and parsing as they are, with only a cast to string. When editing starts, the
 * cell opens the editor in free-text DropDown mode and hands it the current value. The editor
 * stores that value so AddItems can reselect it later.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class DataGridViewComboCell : DataGridViewComboBoxCell
    {
        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that this cell uses.
                return typeof(DataGridViewComboEditingControl);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                // Return the type of the value that this cell contains.
                return typeof(string);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that this cell contains.
                return typeof(string);
            }
        }

        /// <summary>
        /// Non-null values are shown as they are. Null shows the style's NullValue.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null)
                return value;
            return cellStyle.NullValue;
        }

        /// <summary>
        /// A non-string formatted value throws InvalidCastException. Null passes through as null.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return (string)formattedValue;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid's active editor is cast to this cell's EditType. The cast succeeds because
            // EditType names DataGridViewComboEditingControl.
            DataGridViewComboEditingControl editingControl = (DataGridViewComboEditingControl)DataGridView.EditingControl;
            if (editingControl != null)
            {
                // DropDown style lets the user type a value that is not in the item list.
                editingControl.DropDownStyle = ComboBoxStyle.DropDown;
                if (initialFormattedValue != null)
                {
                    editingControl.SelectedText = initialFormattedValue.ToString();
                    // The initial value is kept so a later AddItems call can restore it as the
                    // selection after it replaces the items.
                    editingControl.SelectedItemPersistent = initialFormattedValue;
                }
            }
        }
    }
}
