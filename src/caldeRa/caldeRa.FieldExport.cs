/*
 * Downloads a tab-separated field table from the server, saves it as a semicolon-separated text
 * file next to the add-in, and builds the in-memory sets of field names that can be combined.
 * ExportFieldList refreshes the access token, paces the request through SyncLastSentTime, and logs
 * the raw response through AppendLog. It then writes a temporary file and swaps it in for the
 * stored one. ResetCandidates reloads Rows through FillRows when fewer than five sets are held,
 * expands names ending in # into numbered names, and rebuilds ColumnIndexes through
 * AddIndexEntries and RowIndexes over every row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using ExcelDna.Integration;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Returns an empty string on success, or text starting with "Error" on failure. Row 0 of
        /// the parsed table is written as the header line and the remaining rows follow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string ExportFieldList()
        {
            // The stored file and its temporary copy share StorageName in the add-in directory and
            // differ only by extension.
            string serverfilename = Path.Combine(Path.GetDirectoryName(ExcelDnaUtil.XllPath), StorageName + ".txt");
            // Writing to the .tmp file first leaves the existing .txt untouched until the final
            // swap, so a failure while writing does not damage the stored list.
            string targetfilename = Path.Combine(Path.GetDirectoryName(ExcelDnaUtil.XllPath), StorageName + ".tmp");
            NameValueCollection requestData = new NameValueCollection();
            // The URL always carries v=1, and cid is appended only when ClientId is set.
            // requestData stays empty for this GET.
            string request = BaseUrl + "?v=1";
            if (!string.IsNullOrEmpty(ClientId))
                request = request + "&cid=" + ClientId;
            RefreshAccessToken();
            // This check runs after RefreshAccessToken, and that order is kept.
            if (string.IsNullOrEmpty(ClientId2))
                return "Error: The server doesn't know the TrackingID!";
            NameValueCollection headers = new NameValueCollection();
            headers.Add("tid", "UA-" + ClientId2);
            // Waits here so that requests are at least 105 ms apart.
            SyncLastSentTime();
            string response = GoogleAnalyticsClient.SendHttpRequest("GET", request, headers, requestData);
            AppendLog("Response", 0, 0, response);
            // A failed request comes back as text starting with "Error", which is passed through
            // unchanged after it has been logged.
            if (response.StartsWith("Error"))
                return response;
            object[,] data = ResponseDecoder.ParseTable(response, "\t", "");
            // A value is quoted when it contains a quote, the separator, CR or LF, and any inner
            // quotes are doubled. For example, a"b;c is written as "a""b;c".
            string sep = ";";
            string quote = "\"";
            int rows = data.GetLength(0);
            int cols = data.GetLength(1);
            try
            {
                StreamWriter sw = new StreamWriter(targetfilename);
                try
                {
                    // Header cells that are null are written as empty strings.
                    for (int j = 0; j < cols; j++)
                    {
                        if (j > 0)
                            sw.Write(sep);
                        object value = data[0, j];
                        string key = string.Empty;
                        if (value != null)
                            key = value.ToString();
                        if (key.Contains(quote) || key.Contains(sep) || key.Contains("\r") || key.Contains("\n"))
                            sw.Write(quote + key.Replace(quote, quote + quote) + quote);
                        else
                            sw.Write(key);
                    }

                    sw.WriteLine();

                    // The first flag plays the same role as the j > 0 test in the header loop: it
                    // puts the separator only between cells.
                    for (int i = 1; i < rows; i++)
                    {
                        bool first = true;
                        for (int j = 0; j < cols; j++)
                        {
                            if (!first)
                                sw.Write(sep);
                            first = false;
                            object value = data[i, j];
                            string copyline = string.Empty;
                            if (value != null)
                                copyline = value.ToString();
                            if (copyline.Contains(quote) || copyline.Contains(sep) || copyline.Contains("\r") ||
                                copyline.Contains("\n"))
                                sw.Write(quote + copyline.Replace(quote, quote + quote) + quote);
                            else
                                sw.Write(copyline);
                        }

                        sw.WriteLine();
                    }
                }
                finally
                {
                    // The writer is closed in finally so the handle on the temporary file is
                    // released before Replace or Move needs it.
                    sw.Close();
                }

                // File.Replace requires an existing destination, so Move is used for the first
                // export. The null backup argument means no backup copy is kept.
                if (File.Exists(serverfilename))
                    File.Replace(targetfilename, serverfilename, null);
                else
                    File.Move(targetfilename, serverfilename);
                return string.Empty;
            }
            catch (Exception ex)
            {
                // File errors become a returned message instead of an exception. Failures before
                // this try block, such as the request itself, are not caught here.
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Enforces a 105 ms minimum gap between requests. When the value under "RemodelGAStart" in
        /// Options parses as a binary DateTime, it replaces LastRefresh as the previous time.
        /// Example: if the last request was 40 ms ago, the method sleeps 105 - 40 = 65 ms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncLastSentTime()
        {
            int MinimumInterval = 105;
            int ms;
            long msBinary = 0;
            // Options is created here so the timestamp can be stored even when no options were
            // loaded.
            if (Options == null) Options = new Dictionary<string, string>();
            if (Options.ContainsKey("RemodelGAStart"))
            {
                if (long.TryParse(Options["RemodelGAStart"], out msBinary))
                {
                    LastRefresh = DateTime.FromBinary(msBinary);
                }
            }

            ms = (int) DateTime.Now.Subtract(LastRefresh).TotalMilliseconds;
            if (ms < MinimumInterval)
            {
                MinimumInterval = MinimumInterval - ms;
                System.Threading.Thread.Sleep(MinimumInterval);
            }

            // The stamp is taken after any sleep and saved in ToBinary form, so the next call
            // measures from this request.
            LastRefresh = DateTime.Now;
            if (Options.ContainsKey("RemodelGAStart"))
                Options["RemodelGAStart"] = LastRefresh.ToBinary().ToString();
            else
                Options.Add("RemodelGAStart", LastRefresh.ToBinary().ToString());
        }

        /// <summary>
        /// Writes the message to a .tsv file only while IsRunning is true. The file name is
        /// fragment cut at its first CRLF with spaces turned into underscores, then _col and -row
        /// are added when those are positive. For example, ("Response", 0, 0) gives
        /// logGAFree-Response.tsv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendLog(string fragment, int col, int row, string messageToLog)
        {
            if (IsRunning)
                try
                {
                    string path = @"C:\Temp\logGoogleAnalytics";
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                    if (fragment.Contains("\r\n"))
                        fragment = fragment.Substring(0, fragment.IndexOf("\r\n"));
                    string filename = @"C:\Temp\logGoogleAnalytics\logGAFree-" + fragment.Replace(" ", "_");
                    if (col > 0) filename = filename + "_" + col.ToString();
                    if (row > 0) filename = filename + "-" + row.ToString();
                    filename += ".tsv";
                    // StreamWriter truncates an existing file, so each call overwrites the earlier
                    // log with the same name.
                    StreamWriter sw = new StreamWriter(filename);
                    try
                    {
                        sw.Write(messageToLog);
                    }
                    finally
                    {
                        sw.Close();
                    }
                }
                catch
                {
                }
        }

        /// <summary>
        /// Rows is reloaded and expanded only when it holds fewer than five sets. RowIndexes is
        /// rebuilt on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetCandidates()
        {
            if (Rows.Count < 5)
            {
                FillRows();
                // Each placeholder ending in # is removed and replaced by numbered names appended
                // to the end of its list. For example, index 3 turns "a1#" into "a13". The a and b
                // groups expand to 1 through 20, and the c and d groups to 1 through 5.
                foreach (List<string> list in Rows)
                {
                    int maxIndex = 20;
                    string[] metriks = new string[] {"a1#", "a2#"};
                    for (int i = 0; i < metriks.Length; i++)
                    {
                        string metric = metriks[i];
                        if (list.Contains(metric))
                        {
                            for (int index = 1; index <= maxIndex; index++)
                                list.Add(metric.Replace("#", index.ToString()));
                            list.Remove(metric);
                        }
                    }

                    metriks = new string[] {"b1#", "b2#", "b3#", "b4#", "b5#", "b6#", "b7#"};
                    for (int i = 0; i < metriks.Length; i++)
                    {
                        string metric = metriks[i];
                        if (list.Contains(metric))
                        {
                            for (int index = 1; index <= 20; index++)
                                list.Add(metric.Replace("#", index.ToString()));
                            list.Remove(metric);
                        }
                    }

                    maxIndex = 5;
                    metriks = new string[] {"c1#", "c2#"};
                    for (int i = 0; i < metriks.Length; i++)
                    {
                        string metric = metriks[i];
                        if (list.Contains(metric))
                        {
                            for (int index = 1; index <= maxIndex; index++)
                                list.Add(metric.Replace("#", index.ToString()));
                            list.Remove(metric);
                        }
                    }

                    metriks = new string[] {"d1#", "d2#", "d3#", "d4#", "d5#", "d6#"};
                    for (int i = 0; i < metriks.Length; i++)
                    {
                        string metric = metriks[i];
                        if (list.Contains(metric))
                        {
                            for (int index = 1; index <= 5; index++)
                                list.Add(metric.Replace("#", index.ToString()));
                            list.Remove(metric);
                        }
                    }
                }

                // ColumnIndexes is rebuilt only after a reload, so it indexes the expanded names
                // rather than the placeholders.
                ColumnIndexes.Clear();
                AddIndexEntries();
            }

            // RowIndexes lists 0 through Rows.Count - 1 in order.
            RowIndexes.Clear();
            for (int row = 0; row < Rows.Count; row++)
            {
                RowIndexes.Add(row);
            }
        }

        /// <summary>
        /// Fills Rows with the sets of field names that can be combined, one set a line of the
        /// data file beside the field list, read the way LoadFieldList reads that list. Without the
        /// file Rows stays empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillRows()
        {
            Rows.Clear();
            string path = GetBaseDirectory(GetCurrentDomain()) + StorageName + "-rows" + GetString(12742);
            if (!File.Exists(path))
                return;
            foreach (List<string> line in ColumnTable.ReadCsv(path, GetString(1332), GetString(10862), false, false))
            {
                // Empty lines are skipped, so row numbers count only non-empty sets.
                if (line.Count > 0)
                    Rows.Add(line);
            }
        }

        /// <summary>
        /// Maps each field name to the ascending indexes of the Rows entries that contain it. For
        /// example, Rows [[x,y],[y]] gives x:[0] and y:[0,1]. It adds to ColumnIndexes without
        /// clearing it, so ResetCandidates clears it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddIndexEntries()
        {
            for (int row = 0; row < Rows.Count; row++)
            {
                foreach (string key in Rows[row])
                {
                    if (!ColumnIndexes.ContainsKey(key))
                    {
                        ColumnIndexes.Add(key, new List<int> {row});
                    }
                    else
                    {
                        ColumnIndexes[key].Add(row);
                    }
                }
            }
        }
    }
}
