/*
 * Sends HTTP requests through HttpWebRequest and returns either the response body as a string or a
 * message string built from string-table entries when the status or a WebException signals
 * failure. SendWebRequest accepts only one method value and always sends a fixed verb.
 * SendWebRequestWithBody picks one of four branches by comparing its method argument with
 * string-table entries, and two of those branches write a UTF-8 body. HTTPResponseMessage turns
 * status codes above 204 into text for those branches. UrlEncode and FindJsonValue are standalone
 * helpers that escape a value and pull one key's value out of JSON, and all literal text comes
 * from StringTable.Get by index.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using StringTable = Resources.StringTable;
namespace galneLorSocialSharesFree
{
    static class WebRequestHelper
    {
        /// <summary>
        /// Runs once, before the first use of any member of this class, so EnsureInitialized has
        /// been called before any method below looks up StringTable entries.
        /// </summary>
        static WebRequestHelper()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string SendWebRequest(object method, object url, object headers, object body)
        {
            string returnValue = string.Empty;
            // Any method value other than entry 528 returns null without sending a request;
            // because the parameter is typed object, a non-string value throws
            // InvalidCastException on this cast.
            if ((string)method != StringTable.Get(528))
            {
                return null;
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)url);
            // The verb that is sent comes from entry 538, not from the method argument.
            request.Method = StringTable.Get(538);
            // Headers must be a NameValueCollection, or the cast throws before any request is
            // sent.
            request.Headers.Add((NameValueCollection)headers);
            // Routes the request through the system proxy and gives that proxy the current user's
            // default credentials.
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
            try
            {
                // HttpWebRequest throws WebException for protocol error statuses, so those cases
                // end in the catch block rather than continuing here.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                var reader = new StreamReader(response.GetResponseStream());
                try
                {
                    returnValue = reader.ReadToEnd();
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Dispose();
                    }
                }
            }
            catch (WebException e)
            {
                // On failure the caller gets the entry-548 prefix followed by the exception
                // message, so both success and failure return a string.
                returnValue = StringTable.Get(548) + e.Message;
            }
            return returnValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string HTTPResponseMessage(int code)
        {
            // Maps 200, 201, 204, 400, 401, 404, 405, 406, 409, 415 and 500 to fixed text; any
            // other code, for example 302, returns the entry-1326 prefix followed by "302".
            switch (code)
            {
                case 200:
                    return StringTable.Get(566);
                case 201:
                    return StringTable.Get(606);
                case 204:
                    return StringTable.Get(688);
                case 400:
                    return StringTable.Get(796);
                case 401:
                    return StringTable.Get(822);
                case 404:
                    return StringTable.Get(870);
                case 405:
                    return StringTable.Get(902);
                case 406:
                    return StringTable.Get(978);
                case 409:
                    return StringTable.Get(1096);
                case 415:
                    return StringTable.Get(1138);
                case 500:
                    return StringTable.Get(1262);
                default:
                    return StringTable.Get(1326) + code.ToString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string SendWebRequestWithBody(object method, object url, object headers, object body)
        {
            string returnValue = string.Empty;
            int code;
            // Unlike SendWebRequest, this converts url with ToString instead of casting it.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
            request.UserAgent = StringTable.Get(1360);
            request.Headers.Add((NameValueCollection)headers);
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;

            // Each of the four branches compares method with a different entry and returns on its
            // own; if none match, the request object is built but never sent.
            if ((string)method == StringTable.Get(1390))
            {
                request.Method = StringTable.Get(1400);
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    // Codes 200 to 204 count as success; any higher code that GetResponse returns
                    // without throwing, such as 206, becomes a message, and the body is not read.
                    if (code > 204)
                    {
                        response.Close();
                        return StringTable.Get(1410) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    // A WebException whose message contains entry 1428 returns null instead of an
                    // error string, so callers of this branch must handle null as well.
                    if (e.Message.Contains(StringTable.Get(1428)))
                    {
                        return null;
                    }
                    returnValue = StringTable.Get(1446) + e.Message;
                }
                return returnValue;
            }

            if ((string)method == StringTable.Get(1466))
            {
                request.Method = StringTable.Get(1476);
                request.ContentType = StringTable.Get(1486);
                // 60000 milliseconds, which is a 60-second limit on the request.
                request.Timeout = 60000;
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                // ContentLength is a byte count, not a character count: a body of "é" is one
                // character but two UTF-8 bytes, so this is set to 2, and it must be set before
                // GetRequestStream is called.
                request.ContentLength = data.Length;
                try
                {
                    // The using block closes the request stream before GetResponse is called, so
                    // the full body has been written when the response is requested.
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if (code > 204)
                    {
                        response.Close();
                        return StringTable.Get(1522) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    // In this branch the exception message is placed between entries 1540 and
                    // 1564.
                    returnValue = StringTable.Get(1540) + e.Message + StringTable.Get(1564);
                }
                return returnValue;
            }

            // Follows the same steps as the previous branch, but with its own verb, content type
            // and message entries.
            if ((string)method == StringTable.Get(1572))
            {
                request.Method = StringTable.Get(1584);
                request.ContentType = StringTable.Get(1596);
                request.Timeout = 60000;
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                request.ContentLength = data.Length;
                try
                {
                    using (Stream dataStream = request.GetRequestStream())
                    {
                        dataStream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if (code > 204)
                    {
                        response.Close();
                        return StringTable.Get(1632) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    returnValue = StringTable.Get(1650) + e.Message + StringTable.Get(1674);
                }
                return returnValue;
            }

            // Like the first branch it sends no body, but here every WebException becomes an error
            // string and none returns null.
            if ((string)method == StringTable.Get(1682))
            {
                request.Method = StringTable.Get(1698);
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if (code > 204)
                    {
                        response.Close();
                        return StringTable.Get(1714) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    returnValue = StringTable.Get(1732) + e.Message;
                }
                return returnValue;
            }

            // Reached only when method matches none of the four entries.
            return StringTable.Get(1750);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string UrlEncode(object value)
        {
            // Null or empty input returns an empty string; a non-string value throws on the cast.
            if (string.IsNullOrEmpty((string)value))
            {
                return string.Empty;
            }
            // EscapeDataString percent-encodes reserved characters, and the regex pass then
            // uppercases each match it finds in that escaped text.
            value = Uri.EscapeDataString((string)value);
            value = Regex.Replace((string)value, StringTable.Get(1800), m => m.Value.ToUpper());
            // Six more replacements run in order on the escaped text, followed by one more below;
            // the order matters if one replacement produces text that a later pattern matches.
            value = ((string)value)
                .Replace(StringTable.Get(1842), StringTable.Get(1848))
                .Replace(StringTable.Get(1858), StringTable.Get(1864))
                .Replace(StringTable.Get(1874), StringTable.Get(1880))
                .Replace(StringTable.Get(1890), StringTable.Get(1896))
                .Replace(StringTable.Get(1906), StringTable.Get(1912))
                .Replace(StringTable.Get(1922), StringTable.Get(1928));
            value = ((string)value).Replace(StringTable.Get(1938), StringTable.Get(1948));
            return (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string FindJsonValue(object key, object json)
        {
            // JsonDecode receives an empty string as its second argument and the key as its third,
            // and its result is read as a two-row array.
            object[,] codes = new caldeRa.ConnectorOptions().JsonDecode((string)json, string.Empty, (string)key);
            if (codes == null)
            {
                return null;
            }
            // Any result that does not have exactly two rows is rejected with null.
            if (codes.GetLength(0) != 2)
            {
                return null;
            }
            // Row 0 holds names and row 1 the matching values; for a [2,3] result, columns 0 to 2
            // are scanned and the first column whose name equals key wins, so later duplicates are
            // ignored.
            for (int i = 0; i < codes.GetLength(1); i++)
            {
                if (codes[0, i].ToString() == (string)key)
                {
                    return codes[1, i].ToString();
                }
            }
            // Returns null when no column's name matches the key.
            return null;
        }
    }
}
