using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    /// <summary>
    /// Stock rules that read the checked property from the target by name.
    /// </summary>
    public static class CommonRules
    {
        private static object GetValue(object target, string propertyName)
        {
            return target.GetType().GetProperty(propertyName).GetValue(target, null);
        }

        /// <summary>
        /// Fails when the property is null or holds only white space.
        /// </summary>
        public static bool StringRequired(object target, ValidationArgs e)
        {
            object value = GetValue(target, e.PropertyName);
            if (value == null || value.ToString().Trim().Length == 0)
            {
                e.Description = string.Format("{0} is required.", ValidationArgs.GetFriendlyPropertyName(e));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tests the property against the pattern. With failOnMatch a match breaks the rule (a
        /// pattern of forbidden characters); otherwise the value must match. An empty value passes.
        /// </summary>
        public static bool RegExMatch(object target, ValidationArgs e)
        {
            RegExValidationArgs args = (RegExValidationArgs)e;
            object value = GetValue(target, e.PropertyName);
            if (value == null || value.ToString().Length == 0)
                return true;

            if (Regex.IsMatch(value.ToString(), args.Pattern) == args.FailOnMatch)
            {
                e.Description = string.Format(args.Message, ValidationArgs.GetFriendlyPropertyName(e));
                return false;
            }
            return true;
        }

        public class RegExValidationArgs : ValidationArgs
        {
            public RegExValidationArgs(string propertyName, string pattern, string friendlyName, string message, bool failOnMatch)
                : base(propertyName, friendlyName)
            {
                Pattern = pattern;
                Message = message;
                FailOnMatch = failOnMatch;
            }

            public string Pattern { get; private set; }

            public string Message { get; private set; }

            public bool FailOnMatch { get; private set; }
        }
    }
}
