using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Evaluates the filter strings the list views hand it: <c>Property = 'value'</c> or
    /// <c>Property LIKE 'value'</c>, where a doubled quote is a quote, % and * match any text,
    /// and a character in brackets stands for itself. The test ignores case.
    /// </summary>
    public class DefaultFilterEngine<T> : IFilterEngine<T>
    {
        /// <summary>
        /// Group 1 is the property name, with or without brackets. Group 3 is everything between
        /// the first quote and the last. Singleline lets the quoted value span lines.
        /// </summary>
        private static readonly Regex FilterSyntax = new Regex(@"^\s*\[?(\w+)\]?\s*(=|LIKE)\s*'(.*)'\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private string _filterString;
        private string _property;
        private Regex _pattern;

        public DefaultFilterEngine()
        {
        }

        public DefaultFilterEngine(string filterString)
        {
            FilterString = filterString;
        }

        public string FilterString
        {
            get { return _filterString; }
            set
            {
                _filterString = value;
                // These are cleared before parsing. An empty filter, or one rejected below,
                // therefore leaves no pattern, and Evaluate then passes every item.
                _property = null;
                _pattern = null;
                if (string.IsNullOrEmpty(value))
                    return;

                Match m = FilterSyntax.Match(value);
                if (!m.Success)
                    throw new ArgumentException("Unsupported filter: " + value);

                _property = m.Groups[1].Value;
                // The pattern is anchored, so the whole value must match. For example, 'AB%'
                // becomes ^AB.*$ and 'It''s' matches It's.
                _pattern = new Regex("^" + ToPattern(m.Groups[3].Value.Replace("''", "'")) + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
        }

        private static string ToPattern(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                // A single character in brackets, such as [%] or [*], matches that character
                // literally instead of acting as a wildcard.
                if (ch == '[' && i + 2 < value.Length && value[i + 2] == ']')
                {
                    sb.Append(Regex.Escape(value[i + 1].ToString()));
                    i += 2;
                }
                else if (ch == '%' || ch == '*')
                    sb.Append(".*");
                else
                    sb.Append(Regex.Escape(ch.ToString()));
            }
            return sb.ToString();
        }

        public bool Evaluate(object item)
        {
            if (_pattern == null)
                return true;

            // The name is looked up ignoring case. An item without the property fails the filter.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(item).Find(_property, true);
            if (prop == null)
                return false;

            object value = prop.GetValue(item);
            // A null value is tested as empty text, so '%' matches it and 'A%' does not.
            return _pattern.IsMatch(value == null ? string.Empty : value.ToString());
        }
    }
}
