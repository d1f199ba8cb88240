/*
 * Defines a grid column whose cells use DataGridViewComboCell. It reports itself as never
 * read-only, so its cells can always enter edit mode.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;


namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class DataGridViewEditableComboBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// The template cell passed here makes each new row's cell in this column a
        /// DataGridViewComboCell.
        /// </summary>
        public DataGridViewEditableComboBoxColumn() : base(new DataGridViewComboCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a ComboBoxCell.
                if ((value != null) &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewComboCell)))
                {
                    throw new InvalidCastException("DataGridViewComboCell is expected");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Always reports false, and assignments are ignored, so setting ReadOnly on this column
        /// has no effect.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }
}
