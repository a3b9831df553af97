/*
 * Loads one account's tree of accounts, web properties and profiles from a remote service and
 * serves it as sorted name/id lists. LoadAccounts reads the four stored values for AccountId and
 * lets RefreshAccessToken renew the short-lived token once its stored expiry has passed;
 * RequestTokenRefresh does the HTTP exchange for that. LoadAccounts then sends one request and
 * flattens the parsed table into Reports. The list and find methods only read Reports, so they see
 * whatever the last LoadAccounts left there, and ListAccounts is the only one that reloads it.
 * ClientId2, CookieTimestamp, ClientSecret, AccessToken and buffer are instance state shared by
 * all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Brings ClientId2 up to date for AccountId. It renews the token when the stored expiry
        /// time has passed, and it changes ClientId2 in memory when the assembly marker check
        /// fails. It never throws from the renewal step, because any failure there is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshAccessToken()
        {
            // buffer records which AccountId the four fields were last read for. Repeated calls
            // for the same account keep the in-memory values instead of re-reading the store.
            if (buffer != AccountId)
            {
                ClientId2 = GetValue(AccountId);
                CookieTimestamp = GetValue(AccountId + LiteralTable.StringResources.GetString(1726));
                ClientSecret = GetValue(AccountId + LiteralTable.StringResources.GetString(1746));
                AccessToken = GetValue(AccountId + LiteralTable.StringResources.GetString(1776));
                buffer = AccountId;
            }
            if (!string.IsNullOrEmpty(CookieTimestamp))
            {
                try
                {
                    // The same format string is used to write this value further down, so a value
                    // this method stored parses back exactly. Text that does not fit the format
                    // throws here, the empty catch swallows it, and the old token stays in use.
                    DateTime expires = DateTime.ParseExact(CookieTimestamp, LiteralTable.StringResources.GetString(12106), CultureInfo.InvariantCulture);
                    if (DateTime.UtcNow > expires)
                    {
                        string response = RequestTokenRefresh();
                        string token = GoogleAnalyticsClient.FindValueByKey(LiteralTable.StringResources.GetString(12148), response);
                        int delay;
                        // When the lifetime in the response does not parse as an int, nothing is
                        // updated. The old expiry stays in the past, so the next call tries the
                        // renewal again.
                        if (int.TryParse(GoogleAnalyticsClient.FindValueByKey(LiteralTable.StringResources.GetString(12176), response), out delay))
                        {
                            // A five-minute margin is subtracted so the token is renewed before it
                            // really expires. For example, 3600 seconds gives an expiry 3300
                            // seconds from now, while 200 seconds stays 200 because it is not
                            // above 300.
                            if (delay > 300)
                            {
                                delay -= 300;
                            }
                            DateTime waitUntil = DateTime.UtcNow.AddSeconds(delay);
                            if (!string.IsNullOrEmpty(token))
                            {
                                ClientId2 = token;
                                CookieTimestamp = waitUntil.ToString(LiteralTable.StringResources.GetString(12106), CultureInfo.InvariantCulture);
                                // The new token and its expiry are written back under AccountId
                                // and the 1726 suffix. This happens before the marker step below,
                                // so the store always holds the unshifted token.
                                SetValue(AccountId, ClientId2);
                                SetValue(AccountId + LiteralTable.StringResources.GetString(1726), CookieTimestamp);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // The hex public key token of the assembly from GetMarkerSource is compared with a
            // fixed string. On a mismatch, every character of the in-memory ClientId2 is raised by
            // 2, so 'a' becomes 'c', and the request in LoadAccounts uses that altered value.
            if (ComputeMarker(GetMarkerSource()) != LiteralTable.StringResources.GetString(12200))
            {
                ClientId2 = ApplyMarker(ClientId2, 2);
            }
        }

        /// <summary>
        /// The assembly this code runs in; its identity is what the marker is taken from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetMarkerSource()
        {
            return GetCallingAssembly();
        }

        /// <summary>
        /// The public key token of the assembly as lower-case hex; an unsigned assembly gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ComputeMarker(object source)
        {
            // Each byte becomes two lower-case hex digits, so the bytes 0x0A and 0xFF give "0aff".
            byte[] token = ((System.Reflection.Assembly)source).GetName().GetPublicKeyToken() ?? new byte[0];
            System.Text.StringBuilder marker = new System.Text.StringBuilder();
            foreach (byte b in token)
            {
                marker.Append(b.ToString("x2"));
            }
            return marker.ToString();
        }

        /// <summary>
        /// Shifts every character of the token by the given amount, so a token from an assembly
        /// whose marker is wrong no longer works. An empty token stays as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ApplyMarker(string token, int shift)
        {
            if (string.IsNullOrEmpty(token))
            {
                return token;
            }
            char[] chars = token.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (char)(chars[i] + shift);
            }
            return new string(chars);
        }

        /// <summary>
        /// The text of the named column in the given row, or null when the column is absent or
        /// the cell is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCell(Dictionary<string, int> header, object[,] table, string column, int row)
        {
            int index;
            if (!header.TryGetValue(column, out index) || table[row, index] == null)
            {
                return null;
            }
            string text = table[row, index].ToString();
            return text.Length == 0 ? null : text;
        }

        /// <summary>
        /// Sends a token request and returns the raw response text. When ClientSecret is set, it
        /// tries two credential pairs in turn. Otherwise it uses AccessToken with the second pair,
        /// and it returns an empty string when neither value is stored. SyncLastSentTime runs
        /// before every request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string RequestTokenRefresh()
        {
            if (!string.IsNullOrEmpty(ClientSecret))
            {
                NameValueCollection postdata = new NameValueCollection();
                postdata.Add(LiteralTable.StringResources.GetString(12208), LiteralTable.StringResources.GetString(12232));
                postdata.Add(LiteralTable.StringResources.GetString(12262), CampaignNameValue);
                postdata.Add(LiteralTable.StringResources.GetString(12284), CampaignTermValue);
                postdata.Add(LiteralTable.StringResources.GetString(12232), ClientSecret);
                NameValueCollection customHeaders = new NameValueCollection();
                SyncLastSentTime();
                string result = GoogleAnalyticsClient.SendHttpRequest(LiteralTable.StringResources.GetString(12314), EndpointFormat, customHeaders, postdata);
                // A first response without the 12326 text is returned at once, and ClientSecret is
                // left in place for the next call.
                if (!result.Contains(LiteralTable.StringResources.GetString(12326)))
                {
                    return result;
                }
                postdata.Clear();
                postdata.Add(LiteralTable.StringResources.GetString(12208), LiteralTable.StringResources.GetString(12232));
                postdata.Add(LiteralTable.StringResources.GetString(12262), CampaignMediumValue);
                postdata.Add(LiteralTable.StringResources.GetString(12284), ApiKeyName);
                postdata.Add(LiteralTable.StringResources.GetString(12232), ClientSecret);
                SyncLastSentTime();
                result = GoogleAnalyticsClient.SendHttpRequest(LiteralTable.StringResources.GetString(12314), EndpointFormat, customHeaders, postdata);
                // The second pair is tried only when the first response contained the 12326 text.
                // If this response contains it too, the method returns it and ClientSecret stays
                // stored.
                if (result.Contains(LiteralTable.StringResources.GetString(12326)))
                {
                    return result;
                }
                // After the second pair succeeds, the value moves from ClientSecret to AccessToken
                // and the ClientSecret key is deleted. From then on, later calls take the
                // AccessToken branch below.
                AccessToken = ClientSecret;
                SetValue(AccountId + LiteralTable.StringResources.GetString(1776), AccessToken);
                ClientSecret = string.Empty;
                DeleteValue(AccountId + LiteralTable.StringResources.GetString(1746));
                return result;
            }
            if (string.IsNullOrEmpty(AccessToken))
            {
                return string.Empty;
            }
            NameValueCollection refreshdata = new NameValueCollection();
            refreshdata.Add(LiteralTable.StringResources.GetString(12208), LiteralTable.StringResources.GetString(12232));
            refreshdata.Add(LiteralTable.StringResources.GetString(12262), CampaignMediumValue);
            refreshdata.Add(LiteralTable.StringResources.GetString(12284), ApiKeyName);
            refreshdata.Add(LiteralTable.StringResources.GetString(12232), AccessToken);
            SyncLastSentTime();
            NameValueCollection headers = new NameValueCollection();
            return GoogleAnalyticsClient.SendHttpRequest(LiteralTable.StringResources.GetString(12314), EndpointFormat, headers, refreshdata);
        }

        /// <summary>
        /// Rebuilds Reports for the current AccountId. It returns false when no token is available
        /// or when the response equals the 462 string. It returns true otherwise, including when
        /// the table has no data rows and Reports stays empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LoadAccounts()
        {
            string suffix = LiteralTable.StringResources.GetString(10912);
            // Reports is replaced at the start, so every early return leaves it empty rather than
            // holding the previous account's data.
            Reports = new List<AccountSummary>();
            NameValueCollection postdata = new NameValueCollection();
            string url = BaseUrl + LiteralTable.StringResources.GetString(12336);
            if (!string.IsNullOrEmpty(ClientId))
            {
                // ClientId is appended to the URL only when it is set. Otherwise the base URL is
                // requested as it is.
                url = url + LiteralTable.StringResources.GetString(12396) + ClientId;
            }
            // ClientId2 is read here before RefreshAccessToken runs. If the account has nothing
            // stored, the method returns without sending any request.
            ClientId2 = GetValue(AccountId);
            if (string.IsNullOrEmpty(ClientId2))
            {
                return false;
            }
            CookieTimestamp = GetValue(AccountId + LiteralTable.StringResources.GetString(1726));
            ClientSecret = GetValue(AccountId + LiteralTable.StringResources.GetString(1746));
            AccessToken = GetValue(AccountId + LiteralTable.StringResources.GetString(1776));
            RefreshAccessToken();
            // This second check covers the case where RefreshAccessToken left ClientId2 empty, for
            // example because a value had been cleared in the store.
            if (string.IsNullOrEmpty(ClientId2))
            {
                return false;
            }
            NameValueCollection customHeaders = new NameValueCollection();
            // The token goes into a request header. The post data collection stays empty.
            customHeaders.Add(LiteralTable.StringResources.GetString(10084), LiteralTable.StringResources.GetString(10114) + ClientId2);
            SyncLastSentTime();
            string jsonResponse = GoogleAnalyticsClient.SendHttpRequest(LiteralTable.StringResources.GetString(4486), url, customHeaders, postdata);
            AppendLog(LiteralTable.StringResources.GetString(12422), 0, 0, jsonResponse);
            if (jsonResponse == LiteralTable.StringResources.GetString(462))
            {
                return false;
            }
            object[,] tableData = ResponseDecoder.ParseResponse(jsonResponse, LiteralTable.StringResources.GetString(12468), "");
            // Row 0 of the parsed table is the header row, so a table with one row or fewer has no
            // accounts.
            if (tableData == null || tableData.GetLength(0) <= 1)
            {
                return true;
            }
            Dictionary<string, int> headerDict = new Dictionary<string, int>();
            for (int fieldIndex = 0; fieldIndex < tableData.GetLength(1); fieldIndex++)
            {
                if (tableData[0, fieldIndex] != null)
                {
                    // Header names map to column indexes. Null header cells are skipped, and a
                    // repeated header name makes Dictionary.Add throw.
                    headerDict.Add(tableData[0, fieldIndex].ToString(), fieldIndex);
                }
            }
            for (int row = 1; row < tableData.GetLength(0); row++)
            {
                AccountSummary account = new AccountSummary();
                account.Id = GetCell(headerDict, tableData, LiteralTable.StringResources.GetString(12482), row);
                // Rows without an account Id are skipped entirely.
                if (account.Id == null)
                {
                    continue;
                }
                account.Name = GetCell(headerDict, tableData, LiteralTable.StringResources.GetString(10784), row);
                account.WebProperties = new List<WebProperty>();
                int count = 0;
                // The first property's columns carry no index text and later ones carry the 3312
                // string plus the count. So property 0 is read from 12490 + suffix, property 1
                // from 12490 + (3312 string) + "1" + suffix, and so on.
                string propertyIndexText = string.Empty;
                while (true)
                {
                    string propertyString = LiteralTable.StringResources.GetString(12490) + propertyIndexText + suffix;
                    WebProperty property = new WebProperty();
                    property.Id = GetCell(headerDict, tableData, propertyString + LiteralTable.StringResources.GetString(12482), row);
                    // Reading stops at the first index whose Id cell is missing or empty. A gap in
                    // the numbering therefore hides every later property in that row.
                    if (property.Id == null)
                    {
                        break;
                    }
                    property.Name = GetCell(headerDict, tableData, propertyString + LiteralTable.StringResources.GetString(10784), row);
                    property.InternalWebPropertyId = GetCell(headerDict, tableData, propertyString + LiteralTable.StringResources.GetString(12520), row);
                    property.Level = GetCell(headerDict, tableData, propertyString + LiteralTable.StringResources.GetString(12566), row);
                    property.WebsiteUrl = GetCell(headerDict, tableData, propertyString + LiteralTable.StringResources.GetString(12580), row);
                    property.Profiles = new List<ProfileSummary>();
                    int i = 0;
                    string profileIndexText = string.Empty;
                    while (true)
                    {
                        // Profile column names are nested inside the current property's prefix and
                        // use the same index scheme, starting with no index text and then the 3312
                        // string plus 1, 2 and so on. The profile loop likewise stops at the first
                        // missing Id.
                        string profilePrefix = propertyString + LiteralTable.StringResources.GetString(12604) + profileIndexText + suffix;
                        ProfileSummary profile = new ProfileSummary();
                        profile.Id = GetCell(headerDict, tableData, profilePrefix + LiteralTable.StringResources.GetString(12482), row);
                        if (profile.Id == null)
                        {
                            break;
                        }
                        profile.Name = GetCell(headerDict, tableData, profilePrefix + LiteralTable.StringResources.GetString(10784), row);
                        profile.Type = GetCell(headerDict, tableData, profilePrefix + LiteralTable.StringResources.GetString(12624), row);
                        property.Profiles.Add(profile);
                        i++;
                        profileIndexText = LiteralTable.StringResources.GetString(3312) + i.ToString();
                    }
                    account.WebProperties.Add(property);
                    count++;
                    propertyIndexText = LiteralTable.StringResources.GetString(3312) + count.ToString();
                }
                Reports.Add(account);
            }
            return true;
        }

        /// <summary>
        /// Calls LoadAccounts and ignores its result, so on failure the list is simply empty. The
        /// keys are the item name, the 3382 string and the Id joined together. SortedList orders by
        /// key, and Add throws if two accounts give the same key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SortedList<string, string> ListAccounts()
        {
            LoadAccounts();
            SortedList<string, string> jsonResults = new SortedList<string, string>();
            foreach (AccountSummary item in Reports)
            {
                string strResult = item.Id;
                // An Id equal to the 654 string is replaced by the 12636 string in the value. The
                // Find methods below also use the 654 string as their not-found result.
                if (strResult == LiteralTable.StringResources.GetString(654))
                {
                    strResult = LiteralTable.StringResources.GetString(12636);
                }
                // The 654 string is appended to the value until the value no longer appears among
                // the keys already added.
                while (jsonResults.ContainsKey(strResult))
                {
                    strResult += LiteralTable.StringResources.GetString(654);
                }
                jsonResults.Add(item.Name + LiteralTable.StringResources.GetString(3382) + item.Id, strResult);
            }
            return jsonResults;
        }

        /// <summary>
        /// Only the first account whose Id matches is used, because of the break. An account with
        /// no properties gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SortedList<string, string> ListWebProperties(string accountId)
        {
            SortedList<string, string> jsonResults = new SortedList<string, string>();
            // This relies on Reports having been filled by an earlier call to LoadAccounts or
            // ListAccounts. It returns an empty list when no account matches.
            foreach (AccountSummary item in Reports)
            {
                if (accountId == item.Id)
                {
                    foreach (WebProperty item2 in item.WebProperties)
                    {
                        string jsonResult = item2.Id;
                        if (jsonResult == LiteralTable.StringResources.GetString(654))
                        {
                            jsonResult = LiteralTable.StringResources.GetString(12636);
                        }
                        while (jsonResults.ContainsKey(jsonResult))
                        {
                            jsonResult += LiteralTable.StringResources.GetString(654);
                        }
                        jsonResults.Add(item2.Name + LiteralTable.StringResources.GetString(3382) + item2.Id, jsonResult);
                    }
                    break;
                }
            }
            return jsonResults;
        }

        /// <summary>
        /// Searches Reports in order and returns the Id of the first account that holds a profile
        /// with this Id. When nothing matches, it returns the 654 string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string FindAccountIdOfProfile(string profileId)
        {
            foreach (AccountSummary item in Reports)
            {
                foreach (WebProperty item2 in item.WebProperties)
                {
                    foreach (ProfileSummary item3 in item2.Profiles)
                    {
                        if (profileId == item3.Id)
                        {
                            return item.Id;
                        }
                    }
                }
            }
            return LiteralTable.StringResources.GetString(654);
        }

        /// <summary>
        /// Works like FindAccountIdOfProfile but returns the Id of the web property that holds the
        /// first matching profile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string FindPropertyIdOfProfile(string profileId)
        {
            foreach (AccountSummary item in Reports)
            {
                foreach (WebProperty item2 in item.WebProperties)
                {
                    foreach (ProfileSummary item3 in item2.Profiles)
                    {
                        if (profileId == item3.Id)
                        {
                            return item2.Id;
                        }
                    }
                }
            }
            return LiteralTable.StringResources.GetString(654);
        }

        /// <summary>
        /// Looks only inside the first account with a matching Id. If that account has no property
        /// matching webPropertyId, the break ends the search and an empty list is returned, even if
        /// a later account has the same Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SortedList<string, string> ListProfiles(string accountId, string webPropertyId)
        {
            SortedList<string, string> jsonResults = new SortedList<string, string>();
            foreach (AccountSummary item in Reports)
            {
                if (accountId == item.Id)
                {
                    foreach (WebProperty item2 in item.WebProperties)
                    {
                        if (webPropertyId == item2.Id)
                        {
                            foreach (ProfileSummary item3 in item2.Profiles)
                            {
                                string jsonResult = item3.Id;
                                if (jsonResult == LiteralTable.StringResources.GetString(654))
                                {
                                    jsonResult = LiteralTable.StringResources.GetString(12636);
                                }
                                while (jsonResults.ContainsKey(jsonResult))
                                {
                                    jsonResult += LiteralTable.StringResources.GetString(654);
                                }
                                jsonResults.Add(item3.Name + LiteralTable.StringResources.GetString(3382) + item3.Id, jsonResult);
                            }
                            return jsonResults;
                        }
                    }
                    break;
                }
            }
            return jsonResults;
        }
    }
}
