/*
 * Gathers sheet columns and share-URL choices for an Excel-DNA add-in, and builds ribbon XML text
 * once when the type loads. The static constructor reads labels and XML fragments from StringTable
 * and nests one shared group fragment inside the large and medium ribbon strings. Instances
 * collect named column tables in sheetColumns, append share entries to ShareUrls from form
 * controls, and refill controls from _variables. RunWizardUrlShares prunes _variables to prefixed
 * keys before showing ShareOptionsForm. _variables must be assigned before GetVariableText or
 * HasVariable are called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ExcelDna.Integration;
using Resources;

namespace galneLorSocialSharesFree
{
    public class galneLorSocialSharesFree
    {
        #region class variables

        /// <summary>
        /// Starts one minute before construction time.
        /// </summary>
        private DateTime lastUpdated;
        private List<string> unusedInputVariables;
        /// <summary>
        /// Keyed by header text; each table gains one column per AddSheet*Column call made with
        /// that header.
        /// </summary>
        internal Dictionary<string, DataTable> sheetColumns;
        internal bool IsProMode;
        internal List<string> ShareUrls;
        internal static string VariablePrefix;
        internal static string ShareFormat;
        internal static string ButtonLabel;
        internal static string MenuLabel;
        internal Microsoft.Office.Interop.Excel.Application ExcelApp;
        internal bool IsBusy;
        internal bool IsReady;
        internal bool IsLoaded;
        private static AssemblyName assemblyName;
        private static string ribbonGroupXml;

        #endregion

        #region public variables

        public static string ribbonXmlLarge;
        public static string ribbonXmlMedium;
        public static string ribbonXml;
        public static string ribbonXmlSetup;

        internal string SelectedUrl { get; set; }

        /// <summary>
        /// May be null; PruneVariables allows that, but GetVariableText and HasVariable index it
        /// directly.
        /// </summary>
        public Dictionary<string, object> _variables { get; set; }

        public string StatusMessage { get; set; }

        #endregion

        #region constructor

        public galneLorSocialSharesFree()
        {

            this.unusedInputVariables = new List<string>();
            this.ShareUrls = new List<string>();

            sheetColumns = new Dictionary<string, DataTable>();


            // The cast needs an Excel-DNA host; ExcelDnaUtil.Application returns the running Excel
            // instance.
            ExcelApp = (Microsoft.Office.Interop.Excel.Application)ExcelDnaUtil.Application;

            lastUpdated = DateTime.Now;
            lastUpdated = lastUpdated.AddMinutes(-1);
            
        }

        /// <summary>
        /// Runs once before first use, and the order matters: assemblyName and ribbonGroupXml must
        /// exist before the large and medium strings embed them, and ribbonXmlLarge before
        /// ribbonXml wraps it.
        /// </summary>
        static galneLorSocialSharesFree()
        {
            VariablePrefix = StringTable.Get(6710);
            ShareFormat = StringTable.Get(6716);
            ButtonLabel = StringTable.Get(6750);
            MenuLabel = StringTable.Get(6786);

            assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);

            ribbonGroupXml = string.Concat(new string[] {
                StringTable.Get(6826), Environment.NewLine,
                StringTable.Get(7082), Environment.NewLine,
                StringTable.Get(7328), Environment.NewLine });

            // The assembly version is placed between the two leading fragments.
            ribbonXmlLarge = string.Concat(new object[] {
                StringTable.Get(7632), assemblyName.Version,
                StringTable.Get(7948), Environment.NewLine,
                ribbonGroupXml,
                StringTable.Get(7956), Environment.NewLine });

            ribbonXmlMedium = string.Concat(new object[] {
                StringTable.Get(7974), assemblyName.Version,
                StringTable.Get(8292), Environment.NewLine,
                ribbonGroupXml,
                StringTable.Get(8300), Environment.NewLine });

            ribbonXml = string.Concat(new string[] {
                StringTable.Get(8318), Environment.NewLine,
                ribbonXmlLarge,
                StringTable.Get(8434), Environment.NewLine });

            // Same string as ribbonXml.
            ribbonXmlSetup = ribbonXml;
        }

        #endregion

        #region public functions

        public void SetProMode(bool proMode) { this.IsProMode = proMode; }

        /// <summary>
        /// Get-or-create: the first call for a header makes a new table, and later calls with the
        /// same header add columns to it.
        /// </summary>
        public void AddSheetTextColumn(string headerText, string columnpath, string[] values)
        {

            DataTable table;

            if (!sheetColumns.ContainsKey(headerText))
            {
                table = new DataTable();
                sheetColumns.Add(headerText, table);
            }
            else table = sheetColumns[headerText];

            table.AddColumn(values, columnpath);
        }

        public void AddSheetNumericColumn(string headerText, string columnpath, double?[] values)
        {

            DataTable table;

            if (!sheetColumns.ContainsKey(headerText))
            {
                table = new DataTable();
                sheetColumns.Add(headerText, table);
            }
            else table = sheetColumns[headerText];

            table.AddColumn(values, columnpath);

        }

        public void AddSheetDateColumn(string headerText, string columnpath, DateTime?[] values)
        {

            DataTable table;

            if (!sheetColumns.ContainsKey(headerText))
            {
                table = new DataTable();
                sheetColumns.Add(headerText, table);
            }
            else table = sheetColumns[headerText];

            table.AddColumn(values, columnpath);

        }

        /// <summary>
        /// Returns form.GetFunction() only when the dialog ends with OK; it returns null on cancel
        /// and on any exception, which is also shown in a message box.
        /// </summary>
        public object RunWizardUrlShares(List<string> urls)
        {
            try
            {
                // Pruning first means the form only sees variables whose names start with
                // VariablePrefix.
                PruneVariables();

                using ShareOptionsForm form = new ShareOptionsForm(this, urls);
                form.SetProMode(IsProMode);

                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    return form.GetFunction();
                }

                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.Get(5152) + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Returns "" for a missing key, and a string value as it is. For a List&lt;string&gt; it
        /// returns the first item or "" when the list is empty, so {"a","b"} gives "a". Any other
        /// type returns ToString().
        /// </summary>
        internal string GetVariableText(string name)
        {

            if (!_variables.ContainsKey(name)) return "";

            object varValue = _variables[name];

            if (varValue.GetType() == typeof(string)) return (string)varValue;
            else if (varValue.GetType() == typeof(List<string>))
            {
                if (((List<string>)varValue).Count > 0) return ((List<string>)varValue)[0];
                else return "";
            }
            else return varValue.ToString();

        }

        

        internal bool HasVariable(string name)
        {
            if (_variables.ContainsKey(name)) return true;
            return false;
        }

        
        #endregion

        #region private functions

        #region error handling
        /// <summary>
        /// Builds a one-column, one-cell table holding err and returns it as an array.
        /// </summary>
        object[] CreateResultWithError(string err)
        {

            DataTable table = new DataTable();
            string[] temp = new string[1];
            temp[0] = err;
            table.AddColumn(temp, StringTable.Get(5066));

            return table.ToArray();
        }


        #endregion

        #region INPUT VARIABLES
        /// <summary>
        /// Unchecked boxes add nothing. ShareUrls is only appended to here, so repeated calls can
        /// add duplicates.
        /// </summary>
        internal void AddCheckedUrl(string name, CheckBox checkBox)
        {

            if (checkBox.Checked)
            {
                this.ShareUrls.Add(StringTable.Get(5084) + name + StringTable.Get(5096));
            }

        }

        /// <summary>
        /// The text is first normalized by WrapInBraces, and empty text is skipped.
        /// </summary>
        internal void AddTextBoxUrl(string name, TextBox textBox)
        {

            string input = WrapInBraces(textBox.Text);

            if (!String.IsNullOrEmpty(input))
            {
                this.ShareUrls.Add(StringTable.Get(5110) + name + StringTable.Get(5122) + input);
            }

        }
        /// <summary>
        /// Any non-empty stored value checks the box; an empty or missing value leaves the box as
        /// it was rather than unchecking it.
        /// </summary>
        internal void RestoreCheckBox(string name, CheckBox checkBox)
        {

            if (!String.IsNullOrEmpty(GetVariableText(name)))
            {
                checkBox.Checked = true;
            }

        }


        /// <summary>
        /// The stored value passes through WrapInBrackets before it is shown.
        /// </summary>
        internal void RestoreTextBox(string name, TextBox textBox)
        {


            if (!String.IsNullOrEmpty(GetVariableText(name)))
            {
                textBox.Text = WrapInBrackets(GetVariableText(name));

            }

        }
        #endregion

        #region INPUT COLUMNS
        /// <summary>
        /// When the text starts and ends with the configured markers, exactly one character is
        /// stripped from each end and the middle is wrapped in braces. A 5-character match becomes
        /// "{" plus its middle 3 characters plus "}"; other text is returned unchanged.
        /// </summary>
        internal string WrapInBraces(string text)
        {

            if (text.StartsWith(StringTable.Get(5128)) && text.EndsWith(StringTable.Get(5134)))
            {
                return "{" + text.Substring(1, text.Length - 2) + "}";
            }

            return text;

        }

        /// <summary>
        /// Same as WrapInBraces, but with its own markers and square brackets.
        /// </summary>
        internal string WrapInBrackets(string text)
        {

            if (text.StartsWith(StringTable.Get(5140)) && text.EndsWith(StringTable.Get(5146)))
            {
                return "[" + text.Substring(1, text.Length - 2) + "]";
            }

            return text;

        }
        #endregion


        /// <summary>
        /// A null _variables is left as null. Otherwise a new dictionary with only the keys that
        /// start with VariablePrefix replaces the reference, so the old dictionary object is not
        /// changed.
        /// </summary>
        internal void PruneVariables()
        {
            if (_variables == null) return;

            Dictionary<string, Object> dict;
            dict = new Dictionary<string, Object>();
            foreach (var v in _variables.Keys)
            {
                if (v.StartsWith(VariablePrefix)) dict.Add(v, _variables[v]);

            }
            _variables = dict;
        }
        #endregion


    }


}
