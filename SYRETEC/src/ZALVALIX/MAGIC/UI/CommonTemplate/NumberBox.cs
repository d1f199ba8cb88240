using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class NumberBox : UserControl
    {
        public NumberBox()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            //Add any initialization after the InitializeComponent() call
        }

        [Description("Digits entered into the NumberBox"), DefaultValue(""), Category("Appearance"), Bindable(true, BindingDirection.TwoWay)]
        public string Number
        {
            // Returns the raw text, which is empty when nothing has been typed. It is not parsed
            // here.
            get { return txtNumber.Text; }

            // The setter is not filtered, so code can place any text here. Only typed keys are
            // checked.
            set { txtNumber.Text = value; }
        }

        [Description("Specifies the maximum number of digits that can be entered into the NumberBox"), DefaultValue(5), Category("Appearance")]
        public int MaxLength
        {
            get { return txtNumber.MaxLength; }

            // Limits how many characters can be typed into the inner text box.
            set { txtNumber.MaxLength = value; }
        }

        public void ClearDigits()
        {
            txtNumber.Text = "";
        }

        /// <summary>
        /// Lets through digits plus backspace (8) and tab (9), and swallows any other key.
        /// char.IsDigit also accepts non-ASCII decimal digits, not only 0-9.
        /// </summary>
        private void txtNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The Char.IsDigit method lets you know when the pressed key is a digit (0-9)

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != (char)9) 
            {
                 e.Handled = true;
            }
        }

        //Custom User Control overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private TextBox txtNumber;
        private void InitializeComponent()
        {
            this.txtNumber = new TextBox();
            this.SuspendLayout();
            this.txtNumber.KeyPress += new KeyPressEventHandler(this.txtNumber_KeyPress);
            // txtNumber
            // 
            this.txtNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNumber.Location = new System.Drawing.Point(0, 0);
            this.txtNumber.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(58, 27);
            this.txtNumber.TabIndex = 0;

            // 
            //NumberBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtNumber);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "NumberBox";
            this.Size = new System.Drawing.Size(58, 31);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
