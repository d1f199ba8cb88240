/*
 * Records one failed validation rule: its name, the description from its ValidationArgs and the
 * property it checks. These are copied once when the engine creates the record, so later changes
 * to the rule's arguments do not show here.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    public class ErrorInfo
    {
        internal ErrorInfo(IValidationMethod validationMethod)
        {
            _validationName = validationMethod.ValidationName;
            _description = validationMethod.ValidationArgs.Description;
            _property = validationMethod.ValidationArgs.PropertyName;
        }

        private string _validationName;
        public string ValidationName
        {
            get { return _validationName; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
        }

        private string _property;
        public string Property
        {
            get { return _property; }
        }
    }
}
