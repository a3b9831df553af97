/*
 * Stores settings as key, separator (resource 468) and value lines in a UTF-8 text file,
 * encrypting each value with Encrypt on write and decrypting it with Decrypt on read. Each write
 * reads the whole file and rebuilds its lines, then either rewrites the file or appends one line
 * when nothing matched. A one-character marker (resource 654) at the start of a line flags the
 * selected entry: SelectEntry moves it, ReadEntry reports its key, and the lookups skip it before
 * comparing. One line that starts with CommentPrefix and resource 620 holds an extra value, which
 * AddUniqueLine writes, ReadSetting reads and ListKeys leaves out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;


namespace caldeRa
{
    //===============================================================================
    public partial class caldeRa
    {
        /// <summary>
        /// Converts an in-memory variable to an int. A missing name, an unparsable string, a list
        /// with no parsable entry and any other stored type all give 0. A list returns its first
        /// parsable entry, so ["x", "7", "9"] gives 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal int GetVariableAsInt(string name)
        {
            if (!_variables.ContainsKey(name))
            {
                return 0;
            }

            object value = _variables[name];

            // GetType() == typeof(...) compares the exact runtime type, so subclasses of a checked
            // type fall through to the final return 0.
            if (value.GetType() == typeof(System.String))
            {
                int number = 0;
                if (int.TryParse((string)value, out number))
                {
                    return number;
                }
                return 0;
            }

            if (value.GetType() == typeof(System.Collections.Generic.List<string>))
            {
                foreach (string key in (List<string>)value)
                {
                    int n = 0;
                    if (int.TryParse(key, out n))
                    {
                        return n;
                    }
                }
                return 0;
            }

            if (value.GetType() == typeof(System.Int32))
            {
                return (int)value;
            }

            return 0;
        }
        /// <summary>
        /// Returns the decrypted value of the prefixed line, or an empty string when the file or
        /// the line is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal string ReadSetting()
        {
            string b = string.Empty;
            if (!File.Exists(FilePath))
            {
                return b;
            }

            string[] d = File.ReadAllLines(FilePath, Encoding.UTF8);

            // Only the first prefixed line is read. The loop breaks as soon as it has found one.
            for (int f = 0; f < d.Length; f++)
            {
                string o = d[f];
                if (o.StartsWith(CommentPrefix + LiteralTable.StringResources.GetString(620)))
                {
                    // If the separator is absent, IndexOf gives -1, the +1 makes the start 0, and
                    // the whole line is decrypted.
                    b = Decrypt(o.Substring(o.IndexOf(LiteralTable.StringResources.GetString(468)) + 1));
                    break;
                }
            }

            // An empty result, from a missing line or an empty decryption, moves on to the lines
            // that have resource 620 without CommentPrefix.
            if (!string.IsNullOrEmpty(b))
            {
                return b;
            }

            for (int p = 0; p < d.Length; p++)
            {
                string q = d[p];
                if (q.StartsWith(LiteralTable.StringResources.GetString(620)))
                {
                    b = Decrypt(q.Substring(q.IndexOf(LiteralTable.StringResources.GetString(468)) + 1));
                    // Writes the value under a CommentPrefix key and deletes the key without the
                    // prefix before returning, so this branch also changes the file.
                    SetValue(CommentPrefix + LiteralTable.StringResources.GetString(638), b);
                    DeleteValue(LiteralTable.StringResources.GetString(638));
                    return b;
                }
            }

            return b;
        }
        /// <summary>
        /// Writes value as the prefixed line: it replaces every existing prefixed line, or appends
        /// one when there is none or the file does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void AddUniqueLine(string value)
        {
            bool b = false;
            // Values are stored in the form Encrypt returns and passed through Decrypt when read
            // back.
            string c = Encrypt(value);

            if (!File.Exists(FilePath))
            {
                File.AppendAllText(FilePath, CommentPrefix + LiteralTable.StringResources.GetString(620) + c + Environment.NewLine, Encoding.UTF8);
                return;
            }

            List<string> e = new List<string>();
            string[] o = File.ReadAllLines(FilePath, Encoding.UTF8);

            for (int p = 0; p < o.Length; p++)
            {
                if (o[p].StartsWith(CommentPrefix + LiteralTable.StringResources.GetString(620)))
                {
                    b = true;
                    // Every prefixed line gets the same new content, so duplicates stay duplicates
                    // rather than being merged.
                    e.Add(CommentPrefix + LiteralTable.StringResources.GetString(620) + c);
                }
                else
                {
                    e.Add(o[p]);
                }
            }

            if (!b)
            {
                File.AppendAllText(FilePath, CommentPrefix + LiteralTable.StringResources.GetString(620) + c + Environment.NewLine, Encoding.UTF8);
                return;
            }

            // The whole file is rewritten only when at least one line was replaced. Otherwise the
            // earlier append has already returned.
            File.WriteAllLines(FilePath, e, Encoding.UTF8);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] internal string GetValue(string key)
        {
            return GetValueFromFile(key, FilePath);
        }
        /// <summary>
        /// A leading marker (resource 654) flags the selected entry. It is one character wide, so offset
        /// skips exactly that character before the key is compared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal string GetValueFromFile(string key, string path)
        {
            // Returns the first matching value. An empty string comes back for a missing file, for
            // no match and for a stored empty value alike.
            string value = string.Empty;
            if (!File.Exists(path))
            {
                return value;
            }

            string[] lines = File.ReadAllLines(path, Encoding.UTF8);

            for (int index = 0; index < lines.Length; index++)
            {
                string line = lines[index];
                int offset = 0;
                if (line.StartsWith(LiteralTable.StringResources.GetString(654)))
                {
                    offset = 1;
                }

                // A key that starts with the marker matches the first marked line whatever its
                // name, which looks up the selected entry. Otherwise the separator is appended, so
                // key "a" matches "a<sep>x" but not "ab<sep>x".
                if ((offset == 1 && key.StartsWith(LiteralTable.StringResources.GetString(654)))
                    || line.Substring(offset).StartsWith(key + LiteralTable.StringResources.GetString(468)))
                {
                    value = Decrypt(line.Substring(line.IndexOf(LiteralTable.StringResources.GetString(468)) + 1));
                    return value;
                }
            }

            return value;
        }
        /// <summary>
        /// Uses the same matching rules as GetValueFromFile, but decrypts with the key and IV given
        /// by the caller instead of Decrypt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal string GetValueFromFileWithKeyAndIv(string key, string path, string cryptoKey, string cryptoIv)
        {
            string value = string.Empty;
            if (!File.Exists(path))
            {
                return value;
            }

            string[] lines = File.ReadAllLines(path, Encoding.UTF8);

            for (int index = 0; index < lines.Length; index++)
            {
                string line = lines[index];
                int offset = 0;
                if (line.StartsWith(LiteralTable.StringResources.GetString(654)))
                {
                    offset = 1;
                }

                if ((offset == 1 && key.StartsWith(LiteralTable.StringResources.GetString(654)))
                    || line.Substring(offset).StartsWith(key + LiteralTable.StringResources.GetString(468)))
                {
                    value = DecryptWithKeyAndIv(line.Substring(line.IndexOf(LiteralTable.StringResources.GetString(468)) + 1), cryptoKey, cryptoIv);
                    return value;
                }
            }

            return value;
        }
        /// <summary>
        /// Returns the key of the first marked line, or an empty string when the file is missing or
        /// no line is marked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal string ReadEntry()
        {
            if (!File.Exists(FilePath))
            {
                return "";
            }

            string[] lines = File.ReadAllLines(FilePath, Encoding.UTF8);

            for (int index = 0; index < lines.Length; index++)
            {
                string line = lines[index];
                if (line.StartsWith(LiteralTable.StringResources.GetString(654)))
                {
                    // Starts at index 1 to skip the marker and takes IndexOf(separator) - 1
                    // characters, so the marked line needs a separator. Without one the length is
                    // -2 and Substring throws.
                    return line.Substring(1, line.IndexOf(LiteralTable.StringResources.GetString(468)) - 1);
                }
            }

            return "";
        }
        /// <summary>
        /// Collects the text before the first separator on each line, skipping the prefixed line
        /// and any line that contains an excluded key followed by the separator. A marked line
        /// keeps its marker in the returned key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal List<string> ListKeys()
        {
            List<string> keys = new List<string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    var listed = true;
                    if (line.StartsWith(CommentPrefix + LiteralTable.StringResources.GetString(620)))
                    {
                        listed = false;
                    }

                    foreach (string excluded in ExcludedKeys)
                    {
                        // Contains searches the whole line, so an excluded name followed by the
                        // separator inside a value also hides that line.
                        if (line.Contains(excluded + LiteralTable.StringResources.GetString(468)))
                        {
                            listed = false;
                        }
                    }

                    if (listed)
                    {
                        // Lines without a separator add no key.
                        if (line.Contains(LiteralTable.StringResources.GetString(468)))
                        {
                            var found = line.Substring(0, line.IndexOf(LiteralTable.StringResources.GetString(468)));
                            keys.Add(found);
                        }
                    }
                }
            }
            return keys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal void SetValue(string key, string value)
        {
            SetValueInFile(key, value, FilePath);
        }
        /// <summary>
        /// Sets key to the encrypted value in the file at path. A missing file is created with that
        /// line, and a key with no matching line is appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void SetValueInFile(string key, string value, string path)
        {
            bool found = false;
            string stored = Encrypt(value);

            if (!File.Exists(path))
            {
                File.AppendAllText(path, key + LiteralTable.StringResources.GetString(468) + stored + Environment.NewLine, Encoding.UTF8);
                return;
            }

            List<string> updated = new List<string>();
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);

            for (int index = 0; index < lines.Length; index++)
            {
                bool marked = false;
                string line = lines[index];
                if (line.StartsWith(LiteralTable.StringResources.GetString(654)))
                {
                    // The marker is dropped only from this local copy. Unmatched lines are copied
                    // from lines[index] with the marker still in place.
                    line = line.Substring(1);
                    marked = true;
                }

                // The marker has already been stripped from line, so marked and unmarked lines match
                // the same key.
                if (line.StartsWith(key + LiteralTable.StringResources.GetString(468)))
                {
                    found = true;
                    if (marked)
                    {
                        // Putting the marker back in front of the key keeps the entry selected
                        // after the update.
                        key = LiteralTable.StringResources.GetString(654) + key;
                    }
                    updated.Add(key + LiteralTable.StringResources.GetString(468) + stored);
                }
                else
                {
                    updated.Add(lines[index]);
                }
            }

            if (!found)
            {
                File.AppendAllText(path, key + LiteralTable.StringResources.GetString(468) + stored + Environment.NewLine, Encoding.UTF8);
                return;
            }

            // The file is rewritten only when some line matched, because the append branch has
            // already returned.
            File.WriteAllLines(path, updated, Encoding.UTF8);
        }
        /// <summary>
        /// Moves the selected marker: the line for key gets the marker and
        /// every other marked line loses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void SelectEntry(string key)
        {
            // Keys that start with the marker are ignored, so the marker is never doubled.
            if (key.StartsWith(LiteralTable.StringResources.GetString(654)))
            {
                return;
            }

            bool found = false;
            if (!File.Exists(FilePath))
            {
                return;
            }

            List<string> updated = new List<string>();
            string[] lines = File.ReadAllLines(FilePath, Encoding.UTF8);

            for (int index = 0; index < lines.Length; index++)
            {
                string line = lines[index];
                // Only unmarked lines can match here. If key is already selected, its line starts
                // with the marker, so found stays false and the file is left as it was.
                if (line.StartsWith(key + LiteralTable.StringResources.GetString(468)))
                {
                    found = true;
                    updated.Add(LiteralTable.StringResources.GetString(654) + line);
                }
                else if (lines[index].StartsWith(LiteralTable.StringResources.GetString(654)))
                {
                    updated.Add(lines[index].Substring(1));
                }
                else
                {
                    updated.Add(lines[index]);
                }
            }

            // If key was not found, nothing is written and the previous selection stays in the
            // file.
            if (!found)
            {
                return;
            }

            File.WriteAllLines(FilePath, updated, Encoding.UTF8);
        }
        /// <summary>
        /// Removes key from the settings file by passing it to DeleteValueFromFile with FilePath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal void DeleteValue(string key)
        {
            DeleteValueFromFile(key, FilePath);
        }
    }
}
