using System.Text;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Security;
using caldeRa;
namespace caldeRa
{
    public partial class caldeRa
    {
        
        /// <summary>
        /// Each appender returns the builder it was given so that calls can be chained. When the
        /// key is absent or its type does not match, the builder is returned unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendKnownValueParameter(StringBuilder builder, string key) {
            string value;
            if (!_variables.ContainsKey(key)) {
                return builder;
            }
            // The exact type is compared, so only a string or a List<string> is accepted. From a
            // list, only its first element is used.
            if (_variables[key].GetType() == typeof(string)) {
                value = ((string)(_variables[key]));
            }
            else if (_variables[key].GetType() == typeof(List<string>)) {
                value = ((List<string>)(_variables[key]))[0];
            }
            else {
                return builder;
            }
            // Only two specific values are written; any other stored value is left out. Unlike the
            // other appenders, this one separates entries with a literal comma rather than
            // GetString(1332).
            if (value == GetString(596) || value == GetString(1338)) {
                if (builder.Length > 0) {
                    builder.Append(',');
                }
                builder.Append(GetString(1352)).Append(key).Append(GetString(1358)).Append(value);
            }
            return builder;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendNumericParameter(StringBuilder builder, string key) {
            int number;
            if (!_variables.ContainsKey(key)) {
                return builder;
            }
            if (_variables[key].GetType() == typeof(string)) {
                // A value that does not parse as an int adds nothing. This also skips text with
                // surrounding spaces or values outside the Int32 range. The parsed number is
                // appended, not the original text.
                if (!int.TryParse(((string)(_variables[key])), out number)) {
                    return builder;
                }
            }
            else if (_variables[key].GetType() == typeof(List<string>)) {
                if (!int.TryParse(((List<string>)(_variables[key]))[0], out number)) {
                    return builder;
                }
            }
            else {
                return builder;
            }
            // The separator is written only when earlier entries exist, so the first entry never
            // starts with one.
            if (builder.Length > 0) {
                builder.Append(GetString(1332));
            }
            builder.Append(GetString(1352)).Append(key).Append(GetString(1358)).Append(number);
            return builder;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendParameterValues(StringBuilder builder, string key) {
            string value;
            if (!_variables.ContainsKey(key)) {
                return builder;
            }
            if (_variables[key].GetType() == typeof(string)) {
                value = ((string)(_variables[key]));
            }
            else if (_variables[key].GetType() == typeof(List<string>)) {
                value = ((List<string>)(_variables[key]))[0];
            }
            else {
                return builder;
            }
            if (builder.Length > 0) {
                builder.Append(GetString(1332));
            }
            // Both the key and the value are wrapped in the same string, with GetString(480)
            // placed between them.
            builder.Append(GetString(1352)).Append(key).Append(GetString(1352)).Append(GetString(480)).Append(GetString(1352)).Append(value).Append(GetString(1352));
            return builder;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendParameterList(StringBuilder builder, string key) {
            string value;
            if (!_variables.ContainsKey(key)) {
                return builder;
            }
            if (_variables[key].GetType() == typeof(string)) {
                value = ((string)(_variables[key]));
            }
            else if (_variables[key].GetType() == typeof(List<string>)) {
                value = ((List<string>)(_variables[key]))[0];
            }
            else {
                return builder;
            }
            if (builder.Length > 0) {
                builder.Append(GetString(1332));
            }
            // The key and value are wrapped in the same quote-like string and enclosed by the
            // outer pair GetString(518) and GetString(524).
            builder.Append(GetString(518)).Append(GetString(1352)).Append(key).Append(GetString(1366)).Append(value).Append(GetString(1352)).Append(GetString(524));
            return builder;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendFallbackParameter(StringBuilder builder, string keyName, string valueName) {
            string name = null;
            string value = null;
            if (_variables.ContainsKey(keyName)) {
                if (_variables[keyName].GetType() == typeof(string)) {
                    name = ((string)(_variables[keyName]));
                }
                else if (_variables[keyName].GetType() == typeof(List<string>)) {
                    name = ((List<string>)(_variables[keyName]))[0];
                }
            }
            if (_variables.ContainsKey(valueName)) {
                if (_variables[valueName].GetType() == typeof(string)) {
                    value = ((string)(_variables[valueName]));
                }
                else if (_variables[valueName].GetType() == typeof(List<string>)) {
                    value = ((List<string>)(_variables[valueName]))[0];
                }
            }
            // Both the name and the value must be non-empty, otherwise nothing is appended. The
            // name here is read from keyName's stored value rather than being the key itself.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value)) {
                return builder;
            }
            if (builder.Length > 0) {
                builder.Append(GetString(1332));
            }
            builder.Append(GetString(1352)).Append(name).Append(GetString(1366)).Append(value).Append(GetString(1352));
            return builder;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendKeyValues(StringBuilder builder, string key) {
            // The key is passed as the name as well, so the label is written whenever the key is
            // non-empty.
            return AppendKeyValuesNamed(builder, key, key);
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder AppendKeyValuesNamed(StringBuilder builder, string key, string name) {
            if (!_variables.ContainsKey(key)) {
                return builder;
            }
            // A list value becomes a bracketed sequence of quoted items, and a plain string
            // becomes a one-item sequence. Any other type adds nothing. For example, the list "a",
            // "", "b" gives two quoted items, "a" and "b", joined by a comma.
            if (_variables[key].GetType() == typeof(List<string>)) {
                List<string> items = ((List<string>)(_variables[key]));
                StringBuilder values = new StringBuilder();
                foreach (string item in items) {
                    // Empty or null items are skipped, so the comma is only placed between items
                    // that are written.
                    if (string.IsNullOrEmpty(item)) {
                        continue;
                    }
                    if (values.Length > 0) {
                        values.Append(',');
                    }
                    values.Append(GetString(1352)).Append(item).Append(GetString(1352));
                }
                // The separator and brackets are still written when every item was skipped, which
                // gives an empty sequence rather than no entry.
                if (builder.Length > 0) {
                    builder.Append(GetString(1332));
                }
                // The key is written as the label, not name. Name only decides whether the label
                // is written; with an empty name the bare sequence is appended.
                if (!string.IsNullOrEmpty(name)) {
                    builder.Append(GetString(1352)).Append(key).Append(GetString(1352)).Append(GetString(480));
                }
                builder.Append(GetString(506)).Append(values).Append(GetString(512));
            }
            else if (_variables[key].GetType() == typeof(string)) {
                if (builder.Length > 0) {
                    builder.Append(GetString(1332));
                }
                if (!string.IsNullOrEmpty(name)) {
                    builder.Append(GetString(1352)).Append(key).Append(GetString(1352)).Append(GetString(480));
                }
                builder.Append(GetString(506)).Append(GetString(1352)).Append(((string)(_variables[key]))).Append(GetString(1352)).Append(GetString(512));
            }
            return builder;
        }
    }
}
