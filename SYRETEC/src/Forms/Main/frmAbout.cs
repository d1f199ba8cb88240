using System;
using System.Reflection;
using System.Windows.Forms;

namespace SYRETEC.Forms.Main
{
    public partial class frmAbout : Form
    {
        /// <summary>
        /// Declared here but created, sized and placed by InitializeComponent; internal, so other
        /// code in the assembly can reach them.
        /// </summary>
        internal Label AboutContentLabel;
        internal Button OKButton;
        internal Label WarningContentLabel;

        internal Label CopyrightLabel;

        public frmAbout()
        {
            // Must run first: it creates every label written below, and they are null until then.
            InitializeComponent();

            // Layout is held off while the label texts change and runs once at ResumeLayout.
            SuspendLayout();

            string linebreak = Environment.NewLine;
            string content;
            content = "Disclaimer" + linebreak + linebreak;
            content += "While every effort has been made to ensure high quality of ZALVALIX-MAGIC, ";
            content += "Northwind Trust Co., (\"ZALVALIX\") is not responsible for ";
            content += "any errors or omissions in ZALVALIX-MAGIC. No part of ZALVALIX-MAGIC may be reproduced, ";
            content += "transmitted, transcribed, stored in a retrieval system ";
            content += "in any form, by any means, without the prior permission of ZALVALIX. ";
            content += "ZALVALIX makes no warranty for damages resulting from corrupted or loss data due to ";
            content += "the operation or use of ZALVALIX-MAGIC. " + linebreak + linebreak;
            content += "ZALVALIX makes no guarantees of any kind with regards to the ZALVALIX-MAGIC, files or any ";
            content += "other materials to which ZALVALIX-MAGIC relates. ZALVALIX-MAGIC, files and any other ";
            content += "materials are supplied \"as is\"." + linebreak + linebreak;
            content += "ZALVALIX disclaims all warranties expressed or implied, including without limitation, ";
            content += "implied warranties of merchantability, fitness for a particular purpose and ";
            content += "non-infringement. ZALVALIX shall not be held liable for errors contained in ZALVALIX-MAGIC ";
            content += "or for loss of profits, loss of business, loss of contract, loss of revenue, ";
            content += "loss of anticipated savings, loss of goodwill, loss of opportunities, consequential ";
            content += "or incidental damages of any nature whatsoever incurred as a result of acting on ";
            content += "the operation or use of ZALVALIX-MAGIC or any other matters whatsoever." + linebreak + linebreak;

            // Reads the metadata of the assembly compiled with this form, not of whichever program
            // started it.
            Assembly versionAssembly = typeof(frmAbout).Assembly;
            // Using the GetName method to retrieve an AssemblyName object.
            AssemblyName versionAssemblyName = versionAssembly.GetName();
            var version = versionAssemblyName.Version;
            MagicVersionLabel.Text = "Version " + version;
            // Each attribute may be missing; ?. then yields null and the label shows no text
            // instead of throwing.
            AboutContentLabel.Text = versionAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
            WarningContentLabel.Text = versionAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            CopyrightLabel.Text = versionAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            ResumeLayout();
        }

        /// <summary>
        /// Hooked to OKButton.Click in InitializeComponent.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
