/*
 * Helpers that build filter and query text from values held in the shared _variables dictionary.
 * Each helper looks up a key, acts only when the value is a string or a List<string>, and appends
 * text to StringBuilders in place. The list-based helpers treat each builder as one expression: a
 * single value goes to every builder, while several values are paired with builders by index or
 * fan a lone builder out into copies. The "filters02=" helpers add ";"-separated entries and
 * create new builders when values outnumber them. WrapInBraces and AppendArrayEntry turn the
 * builders into a bracketed, comma-separated list.
 */
using Microsoft.Win32;
using System;
using 
        System.Collections.Generic;
using System.Linq;

using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using ExcelDna.Integration;
using System.Collections.Specialized;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace caldeRa
{
  public partial class caldeRa
  {
    

    #region helper function

    /// <summary>
    /// Appends name and the two values only when both keys exist and both values are strings, or
    /// both are non-empty lists; in the list case only index 0 of each is used. Any other type
    /// pairing appends nothing and returns q unchanged.
    /// </summary>
    private StringBuilder AppendVariable(StringBuilder q, string name, string key, string secondKey)
    {
      // Contains scans the whole text, so any earlier "AND", even one inside a value, switches the
      // connector to "OR". An empty q gets "AND" and every later call gets "OR".
      string operatorString = "AND";
      if (q.ToString().Contains(operatorString))
        operatorString = "OR";

      // The loop works as an if: the break below ends it after one pass whether or not a branch
      // matched.
      while (_variables.ContainsKey(key) && _variables.ContainsKey(secondKey))
      {
        if (_variables[key].GetType() == typeof(string) && _variables[secondKey].GetType() == typeof(string))
        {
          q.Append(operatorString).Append(name);
          q.Append(",\"").Append((string)_variables[key]);
          q.Append(",\"").Append((string)_variables[secondKey]);
        }
        else if (_variables[key].GetType() == typeof(List<string>) && _variables[secondKey].GetType() == typeof(List<string>)
          && ((List<string>)_variables[key]).Count > 0 && ((List<string>)_variables[secondKey]).Count > 0)
        {
          q.Append(operatorString).Append(name);
          q.Append(",\"").Append(((List<string>)_variables[key])[0]);
          q.Append(",\"").Append(((List<string>)_variables[secondKey])[0]);
        }
        break;
      }
      return q;
    }

    /// <summary>
    /// Returns the same builder it was given, so calls can be chained.
    /// </summary>
    private StringBuilder AppendText(StringBuilder sb, string p)
    {
      sb.Append(p);
      return sb;
    }

    /// <summary>
    /// Mutates every builder in the list and returns the same list instance.
    /// </summary>
    private List<StringBuilder> AppendToAll(List<StringBuilder> q, string p)
    {
      foreach (StringBuilder it in q)
        it.Append(p);
      return q;
    }

    /// <summary>
    /// Appends the raw value under key. A string or a one-item list is appended to every builder. A
    /// longer list with a single builder yields a new list of copies, and with several builders it
    /// is paired by index. A missing key, an empty list or another type leaves q as it was.
    /// </summary>
    private List<StringBuilder> AppendVariableValues(List<StringBuilder> q, string key)
    {
      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(string))
        {
          for (int i = 0; i < q.Count; i++)
          {
            q[i].Append((string)_variables[key]);
          }
          return q;
        }
        while (_variables[key].GetType() == typeof(List<string>) && ((List<string>)_variables[key]).Count > 0)
        {
          List<string> li = ((List<string>)_variables[key]);
          // if there is only one filter add that filter to all filters
          if (li.Count == 1)
          {
            for (int i = 0; i < q.Count; i++)
            {
              q[i].Append(li[0]);
            }
            return q;
          }
          else
          {
            // if there are multiple expressions but only one filter
            if (q.Count == 1)
            {
              // This branch returns a new list and leaves q[0] as it was, so callers must use the
              // return value. Example: q = ["x"] and li = ["a","b"] return ["xa","xb"].
              var qq = new List<StringBuilder>();
              for (int i = 0; i < li.Count; i++)
              {
                var query = new StringBuilder();
                query.Append(q[0]);
                query.Append(li[i]);
                qq.Add(query);
              }
              return qq;
            }
            // add every filter to his StringBuilder
            else
            {
              // Pairing stops at the shorter side. With 3 builders and 2 items, q[2] gets nothing.
              // With 2 builders and 4 items, the last two items are dropped.
              for (int i = 0; i < li.Count; i++)
              {
                if (i < q.Count)
                {
                  q[i].Append(li[i]);
                }
              }
              return q;
            }
          }
        }
        break;
      }
      return q;
    }

    /// <summary>
    /// Each builder picks its own connector from its own text, so one call can append "AND" to some
    /// builders and "OR" to others.
    /// </summary>
    private List<StringBuilder> AppendSeparator(List<StringBuilder> q, string p)
    {
      for (int i = 0; i < q.Count; i++)
      {
        string operatorString = "AND";
        if (q[i].ToString().Contains(operatorString))
          operatorString = "OR";

        q[i].Append(operatorString).Append(p);
      }
      return q;
    }

    /// <summary>
    /// Same dispatch as AppendVariableValues, but each value is written as connector, key, "==",
    /// value. Example: q = [""], key "k", li = ["1","2"] give ["ANDk==1","ANDk==2"].
    /// </summary>
    private List<StringBuilder> AppendNamedVariables(List<StringBuilder> q, string key)
    {
      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(string))
        {
          for (int i = 0; i < q.Count; i++)
          {
            string operatorString = "AND";
            if (q[i].ToString().Contains(operatorString))
              operatorString = "OR";

            q[i].Append(operatorString).Append(key);
            q[i].Append("==").Append((string)_variables[key]);
          }
          return q;
        }
        while (_variables[key].GetType() == typeof(List<string>) && ((List<string>)_variables[key]).Count > 0)
        {
          List<string> li = ((List<string>)_variables[key]);
          // if there is only one filter add that filter to all filters
          if (li.Count == 1)
          {
            for (int i = 0; i < q.Count; i++)
            {
              string operatorString = "AND";
              if (q[i].ToString().Contains(operatorString))
                operatorString = "OR";

              q[i].Append(operatorString).Append(key);
              q[i].Append("==").Append(li[0]);
            }
            return q;
          }
          else
          {
            // if there are multiple expressions but only one filter
            if (q.Count == 1)
            {
              var qq = new List<StringBuilder>();
              for (int i = 0; i < li.Count; i++)
              {
                // q[0] never changes inside this loop, so every copy gets the same connector.
                string operatorString = "AND";
                if (q[0].ToString().Contains(operatorString))
                  operatorString = "OR";

                var query = new StringBuilder();
                query.Append(q[0]);
                query.Append(operatorString).Append(key);
                query.Append("==").Append(li[i]);
                qq.Add(query);
              }
              return qq;
            }
            // add every filter to his StringBuilder
            else
            {
              for (int i = 0; i < li.Count; i++)
              {
                if (i < q.Count)
                {
                  string operatorString = "AND";
                  if (q[i].ToString().Contains(operatorString))
                    operatorString = "OR";

                  q[i].Append(operatorString).Append(key);
                  q[i].Append("==").Append(li[i]);
                }
              }
              return q;
            }
          }
        }
        break;
      }
      return q;
    }

    /// <summary>
    /// Adds the value stored under key to the NameValueCollection;
    /// if the value is of type List<string>, only index 0 is taken
    /// </summary>
    private NameValueCollection AddToNameValues(NameValueCollection nvc, string key)
    {
      // Adds the string, or only the first item of a non-empty list. NameValueCollection.Add keeps
      // earlier values under the same key, so repeated calls accumulate values instead of
      // replacing them.
      string value = "";
      string firstItem = "";

      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(string))
        {
          value = (string)_variables[key];

          nvc.Add(key, value);

          break;
        }

        while (_variables[key].GetType() == typeof(List<string>) && ((List<string>)_variables[key]).Count > 0)
        {
          firstItem = ((List<string>)_variables[key])[0];

          nvc.Add(key, firstItem);

          break;
        }

        break;
      }

      return nvc;
    }

    /// <summary>
    /// Adds a filter entry for every value of key that is one of the two comparison markers
    /// </summary>
    private List<StringBuilder> AppendMatchingValues(List<StringBuilder> items, string key)
    {
      // Only values equal to "<" or ">" produce an entry. Any other value is skipped and adds
      // nothing.
      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(List<string>))
        {
          List<string> li = (List<string>)_variables[key];

          for (int i = 0; i < li.Count; i++)
          {
            // The while works as an if and runs at most once because of the break.
            while (li[i] == "<" || li[i] == ">")
            {
              // A list index past the end adds a new builder at the end, not at index i. Example:
              // with items empty and li = ["a", ">"], index 0 is skipped, and index 1 creates
              // items[0] = "filters02=key!=>".
              if (i < items.Count)
              {
                // A ";" is added only when the builder already has text, so the first entry in a
                // builder has no leading separator.
                if (items[i].Length > 0)
                  items[i].Append(";");

                items[i].Append("filters02=").Append(key).Append("!=").Append(li[i]);
              }
              else
              {
                items.Add(new StringBuilder("filters02=").Append(key).Append("!=").Append(li[i]));
              }
              break;
            }
          }
          break;
        }
        // A single string value always targets items[0], or creates it when the list is empty.
        while (_variables[key].GetType() == typeof(string))
        {
          string value = (string)_variables[key];
          while (value == "<" || value == ">")
          {
            if (0 < items.Count)
            {
              if (items[0].Length > 0)
                items[0].Append(";");

              items[0].Append("filters02=").Append(key).Append("!=").Append(value);
            }
            else
            {
              items.Add(new StringBuilder("filters02=").Append(key).Append("!=").Append(value));
            }
            break;
          }
          break;
        }
        break;
      }
      return items;
    }

    /// <summary>
    /// Same placement rules as AppendMatchingValues, but a value counts only if int.TryParse
    /// accepts it under the current culture. The parsed number is written, not the original text,
    /// so " 007" becomes "7". Values outside the int range fail to parse and are skipped.
    /// </summary>
    private List<StringBuilder> AppendIntegerValues(List<StringBuilder> items, string key)
    {
      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(List<string>))
        {
          List<string> li = (List<string>)_variables[key];

          for (int i = 0; i < li.Count; i++)
          {
            int integerValue;
            while (int.TryParse(li[i], out integerValue))
            {
              if (i < items.Count)
              {
                if (items[i].Length > 0)
                  items[i].Append(";");

                items[i].Append("filters02=").Append(key).Append("!=").Append(integerValue);
              }
              else
              {
                items.Add(new StringBuilder("filters02=").Append(key).Append("!=").Append(integerValue));
              }
              break;
            }
          }
          break;
        }
        while (_variables[key].GetType() == typeof(string))
        {
          int integerValue;
          while (int.TryParse((string)_variables[key], out integerValue))
          {
            if (0 < items.Count)
            {
              if (items[0].Length > 0)
                items[0].Append(";");

              items[0].Append("filters02=").Append(key).Append("!=").Append(integerValue);
            }
            else
            {
              items.Add(new StringBuilder("filters02=").Append(key).Append("!=").Append(integerValue));
            }
            break;
          }
          break;
        }
        break;
      }
      return items;
    }

    /// <summary>
    /// Writes every value with "==" and a trailing ";", with no filtering. Only a missing key or a
    /// value that is neither a string nor a List&lt;string&gt; adds nothing.
    /// </summary>
    private List<StringBuilder> AppendRawValues(List<StringBuilder> items, string key)
    {
      while (_variables.ContainsKey(key))
      {
        while (_variables[key].GetType() == typeof(List<string>))
        {
          List<string> li = (List<string>)_variables[key];

          for (int i = 0; i < li.Count; i++)
          {
            // while (true) with an unconditional break runs the body exactly once.
            while (true)
            {
              if (i < items.Count)
              {
                if (items[i].Length > 0)
                  items[i].Append(";");

                items[i].Append("filters02=").Append(key).Append("==").Append(li[i]).Append(";");
              }
              else
              {
                items.Add(new StringBuilder("filters02=").Append(key).Append("==").Append(li[i]).Append(";"));
              }
              break;
            }
          }
          break;
        }

        // This check still runs after the list branch, but it cannot match once the value was a
        // list.
        while (_variables[key].GetType() == typeof(string))
        {
          string value = (string)_variables[key];

          while (true)
          {
            if (0 < items.Count)
            {
              if (items[0].Length > 0)
                items[0].Append(";");

              items[0].Append("filters02=").Append(key).Append("==").Append(value).Append(";");
            }
            else
            {
              items.Add(new StringBuilder("filters02=").Append(key).Append("==").Append(value).Append(";"));
            }

            break;
          }
          break;
        }

        break;
      }
      return items;
    }

    /// <summary>
    /// Needs both keys. Two lists are paired by index up to the shorter length, two strings give
    /// one entry, and mixed types give nothing. The entry uses the stored name, not the key.
    /// </summary>
    private List<StringBuilder> AppendPairValues(List<StringBuilder> items, string nameKey, string valueKey)
    {
      while (_variables.ContainsKey(nameKey))
      {
        while (_variables.ContainsKey(valueKey))
        {
          while (_variables[nameKey].GetType() == typeof(List<string>) && _variables[valueKey].GetType() == typeof(List<string>))
          {
            List<string> names = (List<string>)_variables[nameKey];
            List<string> values = (List<string>)_variables[valueKey];

            for (int i = 0; i < names.Count && i < values.Count; i++)
            {
              // Pairs where either side is null or empty are skipped. Example: names ["a","b"] and
              // values ["1",""] add only "filters02=a==1;" to items[0].
              while (!string.IsNullOrEmpty(names[i]) && !string.IsNullOrEmpty(values[i]))
              {
                if (i < items.Count)
                {
                  if (items[i].Length > 0)
                    items[i].Append(";");

                  items[i].Append("filters02=").Append(names[i]).Append("==").Append(values[i]).Append(";");
                }
                else
                {
                  items.Add(new StringBuilder("filters02=").Append(names[i]).Append("==").Append(values[i]).Append(";"));
                }
                break;
              }
            }
            break;
          }
          while (_variables[nameKey].GetType() == typeof(string) && _variables[valueKey].GetType() == typeof(string))
          {
            string name = (string)_variables[nameKey];
            string value = (string)_variables[valueKey];

            while (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
              if (0 < items.Count)
              {
                if (items[0].Length > 0)
                  items[0].Append(";");

                items[0].Append("filters02=").Append(name).Append("==").Append(value).Append(";");
              }
              else
              {
                items.Add(new StringBuilder("filters02=").Append(name).Append("==").Append(value).Append(";"));
              }
              break;
            }
            break;
          }
          break;
        }
        break;
      }
      return items;
    }

    /// <summary>
    /// Merges values[i] into items[i] as name "=~ " value "$;". An empty values[i] adds nothing to
    /// that position.
    /// </summary>
    private List<StringBuilder> AppendNestedValues(List<StringBuilder> items, string name, List<StringBuilder> values)
    {
      for (int i = 0; i < items.Count; i++)
      {
        while (i < values.Count && values[i].Length > 0)
        {
          // A builder with text gets the new match joined by "|", and an empty one starts with
          // "filters02=".
          if (items[i].Length > 0)
          {
            items[i].Append("|").Append(name).Append("=~ ").Append(values[i]).Append("$;");
          }
          else
          {
            items[i].Append("filters02=").Append(name).Append("=~ ").Append(values[i]).Append("$;");
          }
          break;
        }
      }
      // Surplus values become new builders at the end. Empty ones are skipped, so a later value
      // can land at an earlier position than its own index.
      if (values.Count > items.Count)
      {
        for (int i = items.Count; i < values.Count; i++)
        {
          while (values[i].Length > 0)
          {
            var sb = new StringBuilder();
            sb.Append("filters02=").Append(name).Append("=~ ").Append(values[i]).Append("$;");
            items.Add(sb);
            break;
          }
        }
      }
      return items;
    }

    /// <summary>
    /// Adds "{" at the start and "}" at the end of each non-empty builder in place; empty builders
    /// stay empty. Example: "a" becomes "{a}".
    /// </summary>
    private List<StringBuilder> WrapInBraces(List<StringBuilder> items)
    {
      for (int i = 0; i < items.Count; i++)
      {
        while (items[i].Length > 0)
        {
          items[i].Insert(0, '{').Append('}');
          break;
        }
      }

      return items;
    }

    /// <summary>
    /// Appends one array to result. A comma comes first if result already has text. The quoted name
    /// and a newline come next when name is non-empty. Then "[" and each item wrapped in "{ }",
    /// separated by commas, then "]". Example: empty result, name "n", items ["x","y"] give "n" in
    /// quotes, a newline and "[{x},{y}]"; an empty items list gives "[]".
    /// </summary>
    private StringBuilder AppendArrayEntry(StringBuilder result, string name, List<StringBuilder> items)
    {
      if (result.Length > 0)
        result.Append(',');

      if (!string.IsNullOrEmpty(name))
        result.Append("\"").Append(name).Append("\"").Append(Environment.NewLine);

      result.Append("[");
      for (int i = 0; i < items.Count; i++)
      {
        if (i > 0)
          result.Append(',');

        result.Append('{').Append(items[i]).Append('}');
      }
      result.Append("]");
      return result;
    }
    #endregion helper function
  }
}
