/*
 * Fetches campaigns over HTTP and turns the tabular response into CampaignInfo objects.
 * LoadCampaigns builds the URL, refreshes the access token and syncs the last-sent time, sends the
 * request, then logs the raw response. A response containing the error marker, or a table with no
 * data rows, yields an empty array, never null. Otherwise row 0 of the table supplies column
 * headers and each later row becomes one campaign.
 */
using System.Collections.Specialized;

namespace caldeRa
{
    public partial class caldeRa
    {
        internal CampaignInfo[] LoadCampaigns()
        {
            NameValueCollection body = new NameValueCollection();
            string url = BaseUrl + "REQUEST_PATH";
            if (!string.IsNullOrEmpty(ClientId))
            {
                // The client parameter is added only when ClientId is non-empty; otherwise the
                // request URL goes out without it.
                url = url + "CLIENT_ID_PARAMETER" + ClientId;
            }

            RefreshAccessToken();
            NameValueCollection headers = new NameValueCollection();
            headers.Add("HEADER_NAME", "HEADER_PREFIX" + ClientId2);
            SyncLastSentTime();

            string response = (string)GoogleAnalyticsClient.SendHttpRequest("REQUEST_METHOD", url, headers, body);
            AppendLog("LOG_LABEL", 0, 0, response);
            if (response.Contains("ERROR_MARKER"))
            {
                return new CampaignInfo[0];
            }

            object[,] table = (object[,])ResponseDecoder.ParseTable(response, "TABLE_NAME", "");
            // A table with a single row holds only headers, so it gives no campaigns; a null table
            // is treated the same way.
            if (table == null || table.GetLength(0) <= 1)
            {
                return new CampaignInfo[0];
            }

            int rowCount = table.GetLength(0);
            // Row 0 holds the headers, so a 4-row table gives 3 campaigns, and campaign i comes
            // from row i+1.
            CampaignInfo[] campaigns = new CampaignInfo[rowCount - 1];
            for (int row = 1; row < rowCount; row++)
            {
                campaigns[row - 1] = new CampaignInfo();
            }

            // Columns are matched by header text, so their order in the response does not matter.
            // Unrecognised headers are skipped, and fields with no matching column keep their
            // defaults. Null cells become empty strings. If a header appears twice, the later
            // column overwrites the earlier one.
            for (int column = 0; column < table.GetLength(1); column++)
            {
                string header = (table[0, column] ?? string.Empty).ToString();
                if (header == "COLUMN_1")
                {
                    for (int row = 1; row < rowCount; row++)
                    {
                        campaigns[row - 1].Id = (table[row, column] ?? string.Empty).ToString();
                    }
                }
                else if (header == "COLUMN_2")
                {
                    for (int row = 1; row < rowCount; row++)
                    {
                        campaigns[row - 1].Name = (table[row, column] ?? string.Empty).ToString();
                    }
                }
                else if (header == "COLUMN_3")
                {
                    for (int row = 1; row < rowCount; row++)
                    {
                        campaigns[row - 1].Source = (table[row, column] ?? string.Empty).ToString();
                    }
                }
                else if (header == "COLUMN_4")
                {
                    for (int row = 1; row < rowCount; row++)
                    {
                        campaigns[row - 1].Medium = (table[row, column] ?? string.Empty).ToString();
                    }
                }
            }

            return campaigns;
        }
    }
}
