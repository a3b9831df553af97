/*
 * Builds JSON fragments from stored variables, exposes connection settings as field-backed
 * properties, and sets up the add-in's state in the constructor. The constructor gives every
 * collection and path a starting value, then ends early unless an import file sits in the storage
 * folder next to the XLL. When that file exists, keys are collected from both the store file and
 * the import file. Each imported key's values are decrypted and written through SetValue, under a
 * renamed key if the store already uses that name. A marked key is then selected, the import file
 * is deleted and a message box reports the result.
 */
namespace caldeRa
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using ExcelDna.Integration;
    using System.Windows.Forms;

    public partial class caldeRa
    {
        /// <summary>
        /// Writes the variable under key as a JSON array: a List&lt;string&gt; gives one quoted
        /// element per non-empty item, and a plain string gives a one-element array. When json
        /// already has content, a comma comes first. For example, with json "x" and the list ["a",
        /// "", "b\"c"], the result is x,"key": ["a","b\"c"]. The key name, not label, is written,
        /// and only when label is non-empty. A missing key or a value of any other exact type
        /// leaves json unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendVariable(StringBuilder json, string key, string label)
        {
            StringBuilder builder;
            if (this._variables.ContainsKey(key) && (this._variables[key].GetType() == typeof(List<string>)))
            {
                List<string> list = (List<string>) this._variables[key];
                builder = new StringBuilder();
                foreach (string current in list)
                {
                    // An empty item adds nothing, not even a comma.
                    if (builder.Length > 0 && !string.IsNullOrEmpty(current))
                    {
                        // The check on builder.Length keeps a leading empty item from causing a
                        // stray comma: ["", "a"] yields "a".
                        builder.Append(",");
                    }
                    if (!string.IsNullOrEmpty(current))
                    {
                        // Backslashes and quotes inside a value are escaped for the JSON text.
                        builder.Append("\"");
                        builder.Append(current.Replace("\\", "\\\\").Replace("\"", "\\\""));
                        builder.Append("\"");
                    }
                }
                // The separator is added even when every item was empty, so an all-empty list
                // still writes [].
                if (json.Length > 0)
                {
                    json.Append(",");
                }
                if (!string.IsNullOrEmpty(label))
                {
                    json.Append("\"");
                    json.Append(key);
                    json.Append("\": ");
                }
                json.Append("[");
                json.Append(builder);
                json.Append("]");
            }
            else if (this._variables.ContainsKey(key) && (this._variables[key].GetType() == typeof(string)))
            {
                if (json.Length > 0)
                {
                    json.Append(",");
                }
                if (!string.IsNullOrEmpty(label))
                {
                    json.Append("\"");
                    json.Append(key);
                    json.Append("\": ");
                }
                json.Append("[");
                json.Append("\"");
                json.Append(((string) this._variables[key]).Replace("\\", "\\\\").Replace("\"", "\\\""));
                json.Append("\"");
                json.Append("]");
            }
            return json;
        }

        /// <summary>
        /// When values is empty nothing is written, so no separator comma is added either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendEntries(StringBuilder json, string name, StringBuilder values)
        {
            if (values.Length > 0)
            {
                if (json.Length > 0)
                {
                    json.Append(",");
                }
                json.Append("\"");
                json.Append(name);
                json.Append("\": ");
                json.Append(values);
                json.Append("\"");
                json.Append(",");
            }
            return json;
        }

        /// <summary>
        /// Unlike AppendVariable, this method does not escape backslashes or quotes in value before
        /// wrapping it. It also ends with a comma whatever follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringBuilder AppendParameter(StringBuilder json, StringBuilder value)
        {
            json.Append("\"");
            json.Append(value);
            json.Append("\",");
            return json;
        }

        internal string ClientId2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.clientId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.clientId = value;
            }
        }

        internal string ClientSecret
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.clientSecret;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.clientSecret = value;
            }
        }

        internal string AccessToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.accessToken;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.accessToken = value;
            }
        }

        /// <summary>
        /// The value is stored in the refreshToken field, so this property and that field hold the
        /// same value.
        /// </summary>
        internal string CookieTimestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.refreshToken;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.refreshToken = value;
            }
        }

        internal string TokenType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tokenType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tokenType = value;
            }
        }

        internal string Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.region;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.region = value;
            }
        }

        internal string ApiVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apiVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.apiVersion = value;
            }
        }

        /// <summary>
        /// The first block runs every time and sets every collection and path. This means the early
        /// return below still leaves a usable object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public caldeRa()
        {
            string importPath;
            string firstKey;
            List<string> existingKeys;
            List<string> importKeys;
            string cryptoKey;
            string cryptoIv;
            this.Columns = new Dictionary<string, ColumnTable>();
            this.FunctionLines = new List<string>();
            this.ExcelApp = (Microsoft.Office.Interop.Excel.Application) ExcelDnaUtil.Application;
            this.LastRefresh = DateTime.Now;
            this.ResponseDecoder = new ConnectorOptions();
            this.ExcludedKeys = new List<string>();
            this.Reports = new List<AccountSummary>();
            this.Charts = new List<ReportRequest>();
            this.Parameters = new Dictionary<string, string>();
            this.Aliases = new Dictionary<string, string>();
            // FilePath is the store file in the StorageName folder beside the loaded XLL;
            // importPath below is built the same way.
            this.FilePath = Path.Combine(Path.GetDirectoryName(ExcelDnaUtil.XllPath), StorageName, "<string1394>");
            this.CipherKey = "<string1464>";
            this.CipherIv = "<string1556>";
            this.buffer = string.Empty;
            this.Rows = new List<List<string>>();
            this.ColumnIndexes = new Dictionary<string, List<int>>();
            this.RowIndexes = new List<int>();
            importPath = Path.Combine(Path.GetDirectoryName(ExcelDnaUtil.XllPath), StorageName, "<string1648>");
            // This is the usual exit. The import steps below run only while an import file is
            // waiting, and that file is deleted at the end.
            if (!File.Exists(importPath))
            {
                return;
            }
            firstKey = null;
            existingKeys = new List<string>();
            // Keys already in the store are gathered so that an imported key with the same name
            // can be renamed instead of overwritten.
            if (File.Exists(this.FilePath))
            {
                string[] lines = File.ReadAllLines(this.FilePath, Encoding.UTF8);
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    bool include = true;
                    // Lines that start with CommentPrefix followed by the marker are not keys.
                    if (line.StartsWith(CommentPrefix + "<string620>"))
                    {
                        include = false;
                    }
                    // Contains, not StartsWith, is used here, so any line holding "Medium:",
                    // "Campaign:", "Content:", "Term:" or "UserId:" anywhere is skipped. This
                    // keeps the per-key detail entries out of the key list.
                    foreach (string item in new List<string> { "Medium", "Campaign", "Content", "Term", "UserId" })
                    {
                        if (line.Contains(item + ":"))
                        {
                            include = false;
                        }
                    }
                    if (include && line.Contains(":"))
                    {
                        // The key is everything before the first colon: "abc:x:y" gives "abc".
                        string key = line.Substring(0, line.IndexOf(":"));
                        // A marked key loses its first character. In the store file each marked
                        // line overwrites firstKey, so the last one found wins.
                        if (key.StartsWith("<string654>"))
                        {
                            key = key.Substring(1);
                            firstKey = key;
                        }
                        existingKeys.Add(key);
                    }
                }
            }
            importKeys = new List<string>();
            if (File.Exists(importPath))
            {
                string[] importLines = File.ReadAllLines(importPath, Encoding.UTF8);
                for (int j = 0; j < importLines.Length; j++)
                {
                    string line = importLines[j];
                    bool include = true;
                    if (line.StartsWith(CommentPrefix + "<string620>"))
                    {
                        include = false;
                    }
                    foreach (string item in new List<string> { "Medium", "Campaign", "Content", "Term", "UserId" })
                    {
                        if (line.Contains(item + ":"))
                        {
                            include = false;
                        }
                    }
                    if (include && line.Contains(":"))
                    {
                        string key = line.Substring(0, line.IndexOf(":"));
                        if (key.StartsWith("<string654>"))
                        {
                            key = key.Substring(1);
                            // A marked key in the import file is used only when the store file had
                            // none.
                            if (string.IsNullOrEmpty(firstKey))
                            {
                                firstKey = key;
                            }
                        }
                        importKeys.Add(key);
                    }
                }
            }
            // The import file is decrypted with this key and IV, not with CipherKey and CipherIv.
            cryptoKey = "<string1868>";
            cryptoIv = "<string1960>";
            foreach (string key in importKeys)
            {
                string name = key;
                // Only the stored name gets the suffix. The lookups below still use the original
                // key, because that is the name in the import file.
                if (existingKeys.Contains(key))
                {
                    name = key + "<string2052>";
                }
                string value = this.GetValueFromFileWithKeyAndIv(key, importPath, cryptoKey, cryptoIv);
                // Medium, Campaign, Content and UserId are read under the key plus that suffix,
                // for example "abcMedium".
                string medium = this.GetValueFromFileWithKeyAndIv(key + "Medium", importPath, cryptoKey, cryptoIv);
                string campaign = this.GetValueFromFileWithKeyAndIv(key + "Campaign", importPath, cryptoKey, cryptoIv);
                string content = this.GetValueFromFileWithKeyAndIv(key + "Content", importPath, cryptoKey, cryptoIv);
                // An empty Content falls back to the Campaign value. Campaign itself is not stored
                // on its own.
                if (string.IsNullOrEmpty(content))
                {
                    content = campaign;
                }
                string userId = this.GetValueFromFileWithKeyAndIv(key + "UserId", importPath, cryptoKey, cryptoIv);
                // Four entries are written per imported key: the value and its Medium, Content and
                // UserId.
                this.SetValue(name, value);
                this.SetValue(name + "Medium", medium);
                this.SetValue(name + "Content", content);
                this.SetValue(name + "UserId", userId);
            }
            // Neither file may have had a marked key; then the selection stays as it is.
            if (firstKey != null)
            {
                // SelectEntry receives firstKey as it was read, without any collision suffix added
                // above.
                this.SelectEntry(firstKey);
            }
            // Deleting the import file makes the next construction stop at the existence check.
            // MessageBox.Show then blocks until the user dismisses it.
            File.Delete(importPath);
            MessageBox.Show("<string2066>", "<string2310>");
        }
    }
}
