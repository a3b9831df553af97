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
        static WebRequestHelper()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string SendWebRequest(object method, object url, object headers, object body)
        {
            string returnValue = string.Empty;
            // Any other method string returns null without sending anything; the verb actually
            // sent is set on its own line below.
            if ((string)method != StringTable.eHJNYN113(528))
            {
                return null;
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)url);
            request.Method = StringTable.eHJNYN113(538);
            request.Headers.Add((NameValueCollection)headers);
            // The system proxy uses the logged-on user's default credentials, so proxies that need
            // Windows authentication are passed.
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
            try
            {
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                var reader = new StreamReader(response.GetResponseStream());
                try
                {
                    returnValue = reader.ReadToEnd();
                }
                finally
                {
                    if ((reader != null))
                    {
                        ((IDisposable)reader).Dispose();
                    }
                }
            }
            catch (WebException e)
            {
                // Only WebException is caught and turned into text; other failures, such as a bad
                // URL or a wrong argument type, propagate to the caller.
                returnValue = StringTable.eHJNYN113(548) + e.Message;
            }
            return returnValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string HTTPResponseMessage(int code)
        {
            switch (code)
            {
                case 200:
                    return StringTable.eHJNYN113(566);
                case 201:
                    return StringTable.eHJNYN113(606);
                case 204:
                    return StringTable.eHJNYN113(688);
                case 400:
                    return StringTable.eHJNYN113(796);
                case 401:
                    return StringTable.eHJNYN113(822);
                case 404:
                    return StringTable.eHJNYN113(870);
                case 405:
                    return StringTable.eHJNYN113(902);
                case 406:
                    return StringTable.eHJNYN113(978);
                case 409:
                    return StringTable.eHJNYN113(1096);
                case 415:
                    return StringTable.eHJNYN113(1138);
                case 500:
                    return StringTable.eHJNYN113(1262);
                default:
                    // Codes with no mapping get the numeric code appended to a generic prefix.
                    return StringTable.eHJNYN113(1326) + code.ToString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string SendWebRequestWithBody(object method, object url, object headers, object body)
        {
            string returnValue = string.Empty;
            int code;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
            request.UserAgent = StringTable.eHJNYN113(1360);
            request.Headers.Add((NameValueCollection)headers);
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;

            // The method string picks one of four branches; a value matching none of them skips
            // every request and returns the fixed text at the end.
            if ((string)method == StringTable.eHJNYN113(1390))
            {
                request.Method = StringTable.eHJNYN113(1400);
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    // Only codes above 204 are mapped to a message; 200 to 204 fall through and
                    // the body is read.
                    if ((code > 204))
                    {
                        response.Close();
                        return StringTable.eHJNYN113(1410) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if ((reader != null))
                        {
                            ((IDisposable)reader).Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    // When the exception message contains this text the method returns null
                    // instead of an error string, so callers have to handle null as well as text.
                    if (e.Message.Contains(StringTable.eHJNYN113(1428)))
                    {
                        return null;
                    }
                    returnValue = StringTable.eHJNYN113(1446) + e.Message;
                }
                return returnValue;
            }

            if ((string)method == StringTable.eHJNYN113(1466))
            {
                request.Method = StringTable.eHJNYN113(1476);
                request.ContentType = StringTable.eHJNYN113(1486);
                // Sixty seconds, in milliseconds, for the requests that send a body.
                request.Timeout = 60000;
                // The body is encoded once, and ContentLength is set from that byte count, not
                // from the string length, so multi-byte characters are counted correctly.
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                request.ContentLength = (long)data.Length;
                try
                {
                    // ContentLength has to be set before the request stream is opened; GetResponse
                    // then sends the written bytes.
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if ((code > 204))
                    {
                        response.Close();
                        return StringTable.eHJNYN113(1522) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if ((reader != null))
                        {
                            ((IDisposable)reader).Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    returnValue = StringTable.eHJNYN113(1540) + e.Message + StringTable.eHJNYN113(1564);
                }
                return returnValue;
            }

            if ((string)method == StringTable.eHJNYN113(1572))
            {
                request.Method = StringTable.eHJNYN113(1584);
                request.ContentType = StringTable.eHJNYN113(1596);
                request.Timeout = 60000;
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                request.ContentLength = (long)data.Length;
                try
                {
                    using (Stream dataStream = request.GetRequestStream())
                    {
                        dataStream.Write(data, 0, data.Length);
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if ((code > 204))
                    {
                        response.Close();
                        return StringTable.eHJNYN113(1632) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if ((reader != null))
                        {
                            ((IDisposable)reader).Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    returnValue = StringTable.eHJNYN113(1650) + e.Message + StringTable.eHJNYN113(1674);
                }
                return returnValue;
            }

            if ((string)method == StringTable.eHJNYN113(1682))
            {
                request.Method = StringTable.eHJNYN113(1698);
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    code = (int)response.StatusCode;
                    if ((code > 204))
                    {
                        response.Close();
                        return StringTable.eHJNYN113(1714) + HTTPResponseMessage(code);
                    }
                    var reader = new StreamReader(response.GetResponseStream());
                    try
                    {
                        returnValue = reader.ReadToEnd();
                    }
                    finally
                    {
                        if ((reader != null))
                        {
                            ((IDisposable)reader).Dispose();
                        }
                    }
                }
                catch (WebException e)
                {
                    returnValue = StringTable.eHJNYN113(1732) + e.Message;
                }
                return returnValue;
            }

            return StringTable.eHJNYN113(1750);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string UrlEncode(object value)
        {
            // A null or empty value gives an empty string instead of reaching
            // Uri.EscapeDataString; a value that is not a string throws InvalidCastException here.
            if (string.IsNullOrEmpty((string)value))
            {
                return string.Empty;
            }
            value = Uri.EscapeDataString((string)value);
            // Upper-cases only the text the pattern matches, leaving the rest of the escaped
            // string as it was.
            value = Regex.Replace((string)value, StringTable.eHJNYN113(1800), m => m.Value.ToUpper());
            // Each pair swaps one literal for another on the already-escaped text, in sequence, so
            // a later pair sees the output of the earlier ones; reordering the pairs can change
            // the result.
            value = ((string)value)
                .Replace(StringTable.eHJNYN113(1842), StringTable.eHJNYN113(1848))
                .Replace(StringTable.eHJNYN113(1858), StringTable.eHJNYN113(1864))
                .Replace(StringTable.eHJNYN113(1874), StringTable.eHJNYN113(1880))
                .Replace(StringTable.eHJNYN113(1890), StringTable.eHJNYN113(1896))
                .Replace(StringTable.eHJNYN113(1906), StringTable.eHJNYN113(1912))
                .Replace(StringTable.eHJNYN113(1922), StringTable.eHJNYN113(1928));
            // Runs after the chained swaps, so it also acts on anything those swaps produced.
            value = ((string)value).Replace(StringTable.eHJNYN113(1938), StringTable.eHJNYN113(1948));
            return (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string FindJsonValue(object key, object json)
        {
            // The decoded table is expected to have two rows, keys in row 0 and values in row 1,
            // with one column per entry.
            object[,] codes = new caldeRa.ConnectorOptions().JsonDecode((string)json, string.Empty, (string)key);
            if (codes == null)
            {
                return null;
            }
            // Any other row count is treated as "not found" instead of an error.
            if (codes.GetLength(0) != 2)
            {
                return null;
            }
            for (int i = 0; i < codes.GetLength(1); i++)
            {
                // The first column whose key matches exactly (ordinal, case-sensitive) wins; later
                // duplicates are ignored. A null cell here throws NullReferenceException.
                if ((codes[0, i]).ToString() == (string)key)
                {
                    return (codes[1, i]).ToString();
                }
            }
            // Null covers a missing key, an empty table and a failed decode alike.
            return null;
        }
    }
}
