namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    /// <summary>
    /// Arguments of one rule: the property it checks, the name shown to the user, and the message
    /// that the rule sets when it fails.
    /// </summary>
    public class ValidationArgs
    {
        private string _propertyName;
        private string _friendlyName;

        public ValidationArgs(string propertyName, string friendlyName)
        {
            _propertyName = propertyName;
            _friendlyName = friendlyName;
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        public string Description { get; set; }

        /// <summary>
        /// The friendly name, or the property name where none was given.
        /// </summary>
        public static object GetFriendlyPropertyName(ValidationArgs e)
        {
            return string.IsNullOrEmpty(e._friendlyName) ? e._propertyName : e._friendlyName;
        }

        /// <summary>
        /// Part of the rule name in ValidationEngine, so one handler can serve several properties.
        /// </summary>
        public override string ToString()
        {
            return _propertyName;
        }
    }
}
