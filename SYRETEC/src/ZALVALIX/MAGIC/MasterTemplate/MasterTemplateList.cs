/*
 * Holds one template's display row on top of CommonListItem: three text fields that are trimmed
 * when stored, plus four independent boolean flags. No method or field here depends on another, so
 * the properties can be set in any order.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using System;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateList : CommonListItem
    {
        private string _templateName;
        public string TemplateName
        {
            get { return this._templateName; }
            // A null value is ignored and keeps the previous name. Input is compared before
            // trimming, so " Invoice " differs from a stored "Invoice" but is saved as "Invoice"
            // again.
            set { if (value != null && this._templateName != value) { this._templateName = value.Trim(); } }
        }

        private string _description;
        public string Description
        {
            get { return this._description; }
            // Follows the same null-ignoring, trim-on-store rule as TemplateName.
            set { if (value != null && this._description != value) { this._description = value.Trim(); } }
        }

        private string _outputFormat;
        public string OutputFormat
        {
            get { return this._outputFormat; }
            // Follows the same null-ignoring, trim-on-store rule as TemplateName.
            set { if (value != null && this._outputFormat != value) { this._outputFormat = value.Trim(); } }
        }

        private bool _templateStatus;
        public bool TemplateStatus{ get => _templateStatus; set => _templateStatus = value; }

        private bool _encryptCustomerOutputFile;
        public bool EncryptCustomerOutputFile { get => _encryptCustomerOutputFile; set => _encryptCustomerOutputFile = value; }

        private bool _isDraft;
        public bool IsDraft { get => _isDraft; set => _isDraft = value; }

        private bool _isFixed;

        public bool IsFixed { get => _isFixed; set => _isFixed = value; }

    }
}
