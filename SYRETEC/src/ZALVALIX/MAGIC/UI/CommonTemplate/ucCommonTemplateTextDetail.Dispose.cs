/*
 * Deletes a string manipulation row when its grid button is clicked and the user confirms,
 * removing the item from the data model while binding notifications are paused and then refreshing
 * the grid. Dispose releases the designer components before the base control.
 */
using System;
using System.Windows.Forms;

using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        private void dgvStringManipulation_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only clicks on data rows in column 0 continue; the header row reports index -1.
                if (e.RowIndex == -1 | e.ColumnIndex != 0) return;

                if (dgvStringManipulation.Rows[e.RowIndex].Cells["dgvStringManipulationBtnDelete"].Value == null) return;

                // The prompt shows the row 1-based, so index 2 appears as 3; No is the default
                // button.
                if (System.Windows.Forms.MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "String Manipulation Setting", (e.RowIndex + 1)),
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {

                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = false;
                    // Off the row first, or Mono moves the current cell onto the new row and adds an item.
                    dgvStringManipulation.CurrentCell = null;
                    // This assumes grid row order matches the model list order.
                    _dataModel.StringManipulations.RemoveAt(e.RowIndex);

                    bindingSrcCommonTemplateTextDetailCollection.RaiseListChangedEvents = true;
                    // Passing false tells the grid only the items changed, not the schema.
                    bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of escaping the event handler.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true.
            base.Dispose(disposing);
        }

    }
}
