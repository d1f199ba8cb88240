/*
 * Runs validation rules against one target object and keeps the set of current failures. Rules are
 * registered per property name and keyed by a name built from the handler's method name and its
 * arguments' text. Validate invokes them, adding an ErrorInfo when a rule fails and removing it
 * when that rule later passes. IsValid and RetrieveError report from this stored set, so each
 * rule's standing reflects its most recent run.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    public class ValidationEngine
    {
        /// <summary>
        /// Maps property name to rule name to failure. An inner dictionary can stay empty after its
        /// errors are removed.
        /// </summary>
        private Dictionary<string, Dictionary<string, ErrorInfo>> _errorInfoCollection;
        /// <summary>
        /// Maps property name to rule name to rule, and rule names are unique within a property.
        /// </summary>
        private Dictionary<string, Dictionary<string, IValidationMethod>> _validationMethodCollection;
        private object _target;
        /// <summary>
        /// When this is false, Validate returns at once, so errors stored earlier stay as they
        /// were.
        /// </summary>
        private bool _enableValidationEngine = true;

        public ValidationEngine(object target)
        {
            _target = target;
            _errorInfoCollection = new Dictionary<string, Dictionary<string, ErrorInfo>>();
            _validationMethodCollection = new Dictionary<string, Dictionary<string, IValidationMethod>>();
        }

        public bool EnableValidationEngine
        {
            set { _enableValidationEngine = value; }
            get { return _enableValidationEngine; }
        }




        public void AddValidationRule(ValidationHandler handler, ValidationArgs args)
        {
            if (!_validationMethodCollection.ContainsKey(args.PropertyName))
                _validationMethodCollection.Add(args.PropertyName, new Dictionary<string, IValidationMethod>());

            Dictionary<string, IValidationMethod> v = _validationMethodCollection[args.PropertyName];

            ValidationMethod vm = new ValidationMethod(handler, args);

            // Two rules for one property clash when they use the same handler method name and
            // arguments with the same ToString text, such as the same method added twice with the
            // same args object.
            if (v.ContainsKey(vm.ValidationName))
                throw new Exception(string.Format("Validation Name: {0} has already existed", vm.ValidationName));

            v.Add(vm.ValidationName, vm);
        }


        public void Validate()
        {
            foreach (string property in _validationMethodCollection.Keys)
            {
                Validate(property);
            }
        }

        public void Validate(string propertyName)
        {
            if (!_enableValidationEngine)
                return;
            if (_validationMethodCollection.ContainsKey(propertyName))
            {
                Dictionary<string, IValidationMethod> vCol = _validationMethodCollection[propertyName];

                foreach (IValidationMethod v in vCol.Values)
                {
                    // A failing rule adds its ErrorInfo only when none is stored under its name,
                    // so repeated failures keep a single entry; a passing rule removes any stored
                    // entry.
                    if (!v.Invoke(_target))
                    {
                        if (_errorInfoCollection.ContainsKey(propertyName)
                            && _errorInfoCollection[propertyName].ContainsKey(v.ValidationName))
                        {

                        }
                        else
                        {
                            if (!_errorInfoCollection.ContainsKey(propertyName))
                                _errorInfoCollection.Add(propertyName, new Dictionary<string, ErrorInfo>());

                            _errorInfoCollection[propertyName].Add(v.ValidationName, new ErrorInfo(v));
                        }
                    }
                    else
                    {
                        if (_errorInfoCollection.ContainsKey(propertyName)
                            && _errorInfoCollection[propertyName].ContainsKey(v.ValidationName))
                        {
                            _errorInfoCollection[propertyName].Remove(v.ValidationName);
                        }
                        else
                        {
                            //Nothing to do;
                        }
                    }
                }
            }
        }

        public string RetrieveError()
        {
            StringBuilder import = new StringBuilder();

            string str;

            // Properties are appended in the dictionary's enumeration order. A property whose text
            // is blank after Trim, such as one whose errors all have empty descriptions, adds
            // nothing.
            foreach (string v in _errorInfoCollection.Keys)
            {
                str = RetrieveError(v);

                if (str.Trim().Length > 0)
                    import.Append(str);
            }

            return import.ToString();
        }

        public string RetrieveError(string propertyName)
        {
            StringBuilder import = new StringBuilder();

            if (_errorInfoCollection.ContainsKey(propertyName) && _errorInfoCollection[propertyName].Count > 0)
            {
                // Each description goes on its own line, so two errors give desc1, a newline,
                // desc2 and a newline.
                foreach (ErrorInfo info in _errorInfoCollection[propertyName].Values)
                {
                    import.AppendLine(info.Description);
                }

                return import.ToString();
            }

            return string.Empty;
        }

        public bool IsValid()
        {
            // Removals leave empty inner dictionaries, so the result depends on whether any inner
            // dictionary still holds an entry, not on the outer count alone.
            if (_errorInfoCollection.Count == 0)
                return true;

            foreach (Dictionary<string, ErrorInfo> dInfo in _errorInfoCollection.Values)
            {
                if (dInfo.Count > 0)
                    return false;
            }

            return true;
        }
    }

    internal class ValidationMethod : IValidationMethod
    {
        private string _validationName = string.Empty;

        public ValidationMethod(ValidationHandler handler, ValidationArgs args)
        {
            _handler = handler;
            _args = args;
            _validationName = String.Format("rule://{0}/{1}", _handler.Method.Name, _args.ToString());
        }

        public override string ToString()
        {
            return _validationName;
        }

        public string ValidationName
        {
            get { return _validationName; }
        }

        public ValidationArgs ValidationArgs
        {
            get { return _args; }
        }

        private ValidationHandler _handler;

        private ValidationArgs _args;

        public bool Invoke(object target)
        {
            // Passes the target and the stored arguments to the handler; a true result means the
            // rule passed.
            return _handler.Invoke(target, _args);
        }
    }
}
