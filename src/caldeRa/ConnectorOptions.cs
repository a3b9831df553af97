using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace caldeRa
{
    /// <summary>
    /// Decodes service replies into 0-based tables whose row 0 holds the column names and whose
    /// later rows hold the values.
    /// </summary>
    internal class ConnectorOptions
    {
        /// <summary>
        /// Decodes JSON text. The value under path (the whole text when path is empty) gives one
        /// row per array element, or one row for an object. Nested names are joined the way
        /// LoadAccounts reads them: parent, index separator and index for every array element
        /// after the first, level separator, child. Text that is not JSON, or a missing path,
        /// gives null.
        /// </summary>
        internal object[,] JsonDecode(string text, string path, string key)
        {
            JToken root;
            try
            {
                JsonReader reader = new JsonTextReader(new System.IO.StringReader(text));
                reader.DateParseHandling = DateParseHandling.None;
                root = JToken.ReadFrom(reader);
            }
            catch (JsonException)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(path))
            {
                root = root is JObject ? root[path] : null;
                if (root == null)
                {
                    return null;
                }
            }

            List<JToken> items = root is JArray ? new List<JToken>(root) : new List<JToken> { root };
            List<string> names = new List<string>();
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (JToken item in items)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                Flatten(item, string.Empty, row, names);
                rows.Add(row);
            }

            object[,] table = new object[rows.Count + 1, names.Count];
            for (int column = 0; column < names.Count; column++)
            {
                table[0, column] = names[column];
                for (int row = 0; row < rows.Count; row++)
                {
                    object value;
                    rows[row].TryGetValue(names[column], out value);
                    table[row + 1, column] = value;
                }
            }

            return table;
        }

        internal object[,] ParseResponse(string json, string path, string key)
        {
            return JsonDecode(json, path, key);
        }

        /// <summary>
        /// Decodes separated text (one line a row, the first line the header) with the reader of
        /// ColumnTable.ReadCsv. Short lines leave their last cells null.
        /// </summary>
        internal object[,] ParseTable(string text, string separator, string quote)
        {
            List<List<string>> lines = ColumnTable.ParseCsv(text, separator, quote);
            int columns = 0;
            foreach (List<string> line in lines)
            {
                if (line.Count > columns)
                {
                    columns = line.Count;
                }
            }

            object[,] table = new object[lines.Count, columns];
            for (int row = 0; row < lines.Count; row++)
            {
                for (int column = 0; column < lines[row].Count; column++)
                {
                    table[row, column] = lines[row][column];
                }
            }

            return table;
        }

        private static void Flatten(JToken token, string name, Dictionary<string, object> row, List<string> names)
        {
            if (token is JObject)
            {
                string prefix = name.Length == 0 ? string.Empty : name + LiteralTable.StringResources.GetString(10912);
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    Flatten(property.Value, prefix + property.Name, row, names);
                }
            }
            else if (token is JArray)
            {
                int index = 0;
                foreach (JToken element in (JArray)token)
                {
                    Flatten(element, index == 0 ? name : name + LiteralTable.StringResources.GetString(3312) + index.ToString(), row, names);
                    index++;
                }
            }
            else
            {
                if (!names.Contains(name))
                {
                    names.Add(name);
                }

                row[name] = ((JValue)token).Value;
            }
        }
    }
}
