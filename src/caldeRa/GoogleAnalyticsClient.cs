/*
 * Sends HTTP requests through HttpWebRequest and turns each reply, or each failure, into text for
 * the caller. Each entry point builds a request with a fixed user agent, the caller's headers, and
 * the system proxy using the process's default credentials. It writes a UTF-8 body when the method
 * needs one, then reads the reply, catching a WebException raised while getting the reply and
 * returning it as a string. Form bodies are built from a NameValueCollection with UrlEncode, and
 * UrlDecodeWithEncoding reverses percent and plus escapes. Fixed texts come from StringById, so
 * the static constructor prepares the embedded resources before any member runs.
 */
namespace caldeRa {
    internal static partial class GoogleAnalyticsClient {
        static GoogleAnalyticsClient() {
            // A static constructor runs once, before the first use of any member, so the resources
            // that StringById reads are loaded before any request is built; if this throws, every
            // later use of the class fails with a TypeInitializationException.
            InitializeLibrary();
        }

        /// <summary>
        /// Takes two method strings: for the first it sends the request with no body, and for the
        /// second it sends the parameters as a URL-encoded form. Returns the reply text, an error
        /// prefix plus the exception message on a WebException from the reply, or null for any
        /// other method.
        /// </summary>
        internal static string SendHttpRequest(object method, object url, object headers, object parameters) {
            string result = string.Empty;
            if (StringEquals(method, StringById(4486))) {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)CreateWebRequest(url);
                SetMethod(request, StringById(4486));
                SetUserAgent(request, StringById(36352));
                // The whole header collection is copied in one call here, while the form branch
                // below adds each header as one combined string.
                AddHeaders(GetHeaders(request), headers);
                SetProxy(request, GetSystemProxy());
                // This must follow SetProxy, because GetProxy returns the proxy just assigned, and
                // the credentials are set on that object.
                SetCredentials(GetProxy(request), GetDefaultCredentials());
                try {
                    // Disposing the reader in the finally block also closes the response stream
                    // under it.
                    System.IO.StreamReader reader = new System.IO.StreamReader((System.IO.Stream)GetResponseStream((System.Net.HttpWebResponse)GetResponse(request)));
                    try {
                        result = (string)ReadToEnd(reader);
                    } finally {
                        if (reader != null) {
                            DisposeObject(reader);
                        }
                    }
                } catch (System.Net.WebException webException) {
                    // A failed request still returns text, so callers must check for the error
                    // prefix rather than expect an exception.
                    result = (string)Concatenate(StringById(36382), GetExceptionMessage(webException));
                }
                return result;
            }
            // An unrecognised method returns null without creating any request.
            if (!StringEquals(method, StringById(12314))) {
                return null;
            }
            System.Text.StringBuilder body = new System.Text.StringBuilder();
            // Pairs are joined in key order. With two keys the body is key1, pair separator,
            // encoded value1, joiner, key2, pair separator, encoded value2. The joiner is written
            // only when the builder is already non-empty, so it never appears at the start or end.
            foreach (string key in (System.Collections.IEnumerable)GetKeys(parameters)) {
                if (GetBuilderLength(body) > 0) {
                    AppendString(body, StringById(1326));
                }
                // After UrlEncode, one more resource-string replacement is applied to each value;
                // PostAndReadLines does not apply it.
                AppendString(body, ConcatThree(key, StringById(468), ReplaceString(UrlEncodeValue(GetNamedValue(parameters, key)), StringById(36400), StringById(36410))));
            }
            System.Net.HttpWebRequest postRequest = (System.Net.HttpWebRequest)CreateWebRequest(url);
            SetMethod(postRequest, StringById(12314));
            SetUserAgent(postRequest, StringById(36352));
            foreach (string name in (System.Collections.IEnumerable)GetKeys(headers)) {
                // Each header goes in as one string made of its name, a separator and its value,
                // which WebHeaderCollection.Add(string) parses back into a name and a value.
                AddHeader(GetHeaders(postRequest), ConcatThree(name, StringById(36416), GetNamedValue(headers, name)));
            }
            SetContentType(postRequest, StringById(36424));
            byte[] bytes = (byte[])GetBytes(GetUtf8Encoding(), body.ToString());
            // ContentLength is the UTF-8 byte count, not the character count. A body with one
            // two-byte character among five ASCII ones gives 7. HttpWebRequest needs this and the
            // method set before the request stream is opened.
            SetContentLength(postRequest, bytes.Length);
            SetProxy(postRequest, GetSystemProxy());
            SetCredentials(GetProxy(postRequest), GetDefaultCredentials());
            // Opening and writing the request stream happens outside the try below, so an
            // exception thrown here reaches the caller instead of becoming an error string.
            using (System.IO.Stream requestStream = (System.IO.Stream)GetRequestStream(postRequest)) {
                WriteBytes(requestStream, bytes, 0, bytes.Length);
            }
            try {
                System.IO.StreamReader reader = new System.IO.StreamReader((System.IO.Stream)GetResponseStream((System.Net.HttpWebResponse)GetResponse(postRequest)));
                try {
                    result = (string)ReadToEnd(reader);
                } finally {
                    if (reader != null) {
                        DisposeObject(reader);
                    }
                }
            } catch (System.Net.WebException webException) {
                result = (string)Concatenate(StringById(36382), GetExceptionMessage(webException));
            }
            return result;
        }

        /// <summary>
        /// Sends the same kind of form body as SendHttpRequest's body branch, but returns the reply
        /// split into lines. Values pass only through UrlEncode, with no extra replacement, and the
        /// header collection is copied in bulk.
        /// </summary>
        internal static System.Collections.Generic.List<string> PostAndReadLines(object url, object headers, object parameters) {
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            System.Text.StringBuilder body = new System.Text.StringBuilder();
            foreach (string key in ((System.Collections.Specialized.NameObjectCollectionBase)parameters).Keys) {
                if (body.Length > 0) {
                    body.Append(StringById(1326));
                }
                body.Append(string.Concat(key, StringById(468), UrlEncode(((System.Collections.Specialized.NameValueCollection)parameters)[key])));
            }
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create((string)url);
            request.Method = (string)StringById(12314);
            request.UserAgent = (string)StringById(36352);
            // NameValueCollection.Add copies every name and value of the given collection into the
            // request headers.
            request.Headers.Add((System.Collections.Specialized.NameValueCollection)headers);
            request.ContentType = (string)StringById(36424);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body.ToString());
            request.ContentLength = bytes.Length;
            request.Proxy = System.Net.WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            using (System.IO.Stream requestStream = request.GetRequestStream()) {
                requestStream.Write(bytes, 0, bytes.Length);
            }
            try {
                // ReadLine strips line endings. An empty reply gives an empty list, not a list
                // with one empty string.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(((System.Net.HttpWebResponse)request.GetResponse()).GetResponseStream())) {
                    string line;
                    while ((line = reader.ReadLine()) != null) {
                        lines.Add(line);
                    }
                }
            } catch (System.Net.WebException webException) {
                // The error becomes one more list entry; if the failure happens partway through
                // reading, the lines already read stay ahead of it.
                lines.Add(string.Concat(StringById(36382), webException.Message));
            }
            return lines;
        }

        /// <summary>
        /// Picks the request shape from the method string: the first choice sends no body, two
        /// choices send data as a UTF-8 body with a 60-second timeout, and a fourth sends no body.
        /// Any other method returns a fixed message. HTTP errors are turned into text built from
        /// fields of the error body.
        /// </summary>
        internal static string SendWebRequestWithBody(object method, object url, object headers, object data) {
            string result = string.Empty;
            // Starts at 200 and is overwritten by the real status once a response, or an error
            // response, is seen.
            int statusCode = 200;
            // The request is created and configured before the method is checked, so an
            // unsupported method still creates a request object but never sends it.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)CreateWebRequest(url.ToString());
            SetUserAgent(request, StringById(36352));
            AddHeaders(GetHeaders(request), headers);
            SetProxy(request, GetSystemProxy());
            SetCredentials(GetProxy(request), GetDefaultCredentials());
            byte[] bytes = null;
            if (StringEquals(method, StringById(4486))) {
                SetMethod(request, StringById(4486));
            } else if (StringEquals(method, StringById(36654)) || StringEquals(method, StringById(12314))) {
                SetMethod(request, method);
                SetContentType(request, StringById(36664));
                // Timeout is in milliseconds, so 60000 allows 60 seconds for the response.
                SetTimeout(request, 60000);
                bytes = (byte[])GetBytes(GetUtf8Encoding(), data.ToString());
                SetContentLength(request, bytes.Length);
            } else if (StringEquals(method, StringById(36700))) {
                SetMethod(request, StringById(36700));
            } else {
                // Returns without touching the network, so no error prefix is involved.
                return (string)StringById(36716);
            }
            try {
                // bytes stays null for the two body-less methods, so no request stream is opened
                // for them.
                if (bytes != null) {
                    using (System.IO.Stream requestStream = (System.IO.Stream)GetRequestStream(request)) {
                        WriteBytes(requestStream, bytes, 0, bytes.Length);
                    }
                }
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)GetResponse(request);
                statusCode = (int)GetStatusCode(response);
                // Any status above 204 that arrives without an exception is reported through
                // GetStatusDescription. The response is disposed first because its body is never
                // read.
                if (statusCode > 204) {
                    DisposeObject(response);
                    return (string)Concatenate(StringById(36382), DescribeStatus(statusCode));
                }
                System.IO.StreamReader reader = new System.IO.StreamReader((System.IO.Stream)GetResponseStream(response));
                try {
                    result = (string)ReadToEnd(reader);
                } finally {
                    if (reader != null) {
                        DisposeObject(reader);
                    }
                }
            } catch (System.Net.WebException webException) {
                // Response is null when no HTTP reply arrived, for example on a name lookup
                // failure or a timeout, so only the exception message is available.
                System.Net.HttpWebResponse errorResponse = (System.Net.HttpWebResponse)GetWebExceptionResponse(webException);
                if (errorResponse == null) {
                    return (string)Concatenate(StringById(36382), GetExceptionMessage(webException));
                }
                statusCode = (int)GetStatusCode(errorResponse);
                string errorText = "";
                System.IO.Stream stream = (System.IO.Stream)GetResponseStream(errorResponse);
                try {
                    // The error body is always decoded as UTF-8, whatever charset the server
                    // declares.
                    errorText = (string)ReadToEnd(new System.IO.StreamReader(stream, (System.Text.Encoding)GetUtf8Encoding()));
                } finally {
                    if (stream != null) {
                        DisposeObject(stream);
                    }
                }
                // Each lookup parses errorText again and returns null if the body is not a table
                // or lacks the key; the later null-or-empty checks and string.Concat both accept
                // null.
                string firstDetail = (string)GetField(StringById(36494), errorText);
                string secondDetail = (string)GetField(StringById(36536), errorText);
                string leadValue = (string)GetField(StringById(36582), errorText);
                string fallbackValue = (string)GetField(StringById(36606), errorText);
                // Without the second detail the text is prefix, lead value, separator, fallback
                // value. With it, the text is prefix, lead value, separator, first detail,
                // separator, second detail, and the fallback is left out.
                if (IsNullOrEmpty(secondDetail)) {
                    result = (string)ConcatFour(StringById(13802), leadValue, StringById(608), fallbackValue);
                } else {
                    result = (string)ConcatArray(new string[] { (string)StringById(13802), leadValue, (string)StringById(608), firstDetail, (string)StringById(608), secondDetail });
                }
                // If none of the three fields that can appear in the message has text, the message
                // is replaced by a second prefix and the numeric status, for example the prefix
                // followed by "404".
                if (IsNullOrEmpty(secondDetail) && IsNullOrEmpty(leadValue) && IsNullOrEmpty(fallbackValue)) {
                    result = (string)Concatenate(StringById(36636), statusCode.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Sends data as a UTF-8 body with the same content type and 60-second timeout as
        /// SendWebRequestWithBody's body branch. The caller's string is used as is, with no URL
        /// encoding.
        /// </summary>
        internal static string PostWithBody(object url, object headers, object data) {
            string result = string.Empty;
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)CreateWebRequest(url);
            SetMethod(request, StringById(12314));
            SetUserAgent(request, StringById(36352));
            AddHeaders(GetHeaders(request), headers);
            SetContentType(request, StringById(36664));
            SetTimeout(request, 60000);
            byte[] bytes = (byte[])GetBytes(GetUtf8Encoding(), data.ToString());
            SetContentLength(request, bytes.Length);
            SetProxy(request, GetSystemProxy());
            SetCredentials(GetProxy(request), GetDefaultCredentials());
            try {
                // Unlike SendHttpRequest, writing the body is inside the try, so a failure to
                // connect also comes back as an error string.
                using (System.IO.Stream requestStream = (System.IO.Stream)GetRequestStream(request)) {
                    WriteBytes(requestStream, bytes, 0, bytes.Length);
                }
                System.IO.StreamReader reader = new System.IO.StreamReader((System.IO.Stream)GetResponseStream((System.Net.HttpWebResponse)GetResponse(request)));
                try {
                    result = (string)ReadToEnd(reader);
                } finally {
                    if (reader != null) {
                        DisposeObject(reader);
                    }
                }
            } catch (System.Net.WebException webException) {
                // Wraps the exception message between two resource strings, unlike the other
                // methods, which only add a prefix.
                result = (string)ConcatThree(StringById(36766), GetExceptionMessage(webException), StringById(36790));
            }
            return result;
        }

        /// <summary>
        /// Maps a small set of status codes to fixed texts and any other code to a prefix plus its
        /// number, so 302 gives the prefix followed by "302".
        /// </summary>
        private static string GetStatusDescription(int statusCode) {
            switch (statusCode) {
            case 200:
                return (string)StringById(36798);
            case 201:
                return (string)StringById(36838);
            case 204:
                return (string)StringById(36920);
            case 400:
                return (string)StringById(37028);
            case 401:
                return (string)StringById(37054);
            case 404:
                return (string)StringById(37102);
            case 405:
                return (string)StringById(37134);
            case 406:
                return (string)StringById(37210);
            case 409:
                return (string)StringById(37328);
            case 415:
                return (string)StringById(37370);
            case 500:
                return (string)StringById(37494);
            default:
                return (string)Concatenate(StringById(37558), statusCode.ToString());
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it percent-encodes with
        /// Uri.EscapeDataString and then adjusts the result in three passes, whose order matters
        /// because each pass sees the output of the one before.
        /// </summary>
        internal static string UrlEncode(object value) {
            if (IsNullOrEmpty(value)) {
                return string.Empty;
            }
            value = EscapeDataString(value);
            // Each regex match is replaced by its upper-case form; the lambda touches only the
            // matched text.
            value = RegexReplace(value, StringById(37592), new System.Text.RegularExpressions.MatchEvaluator(match => match.Value.ToUpper()));
            // Six literal replacements run innermost first, so a later replacement also rewrites
            // any text an earlier one produced.
            value = ReplaceString(ReplaceString(ReplaceString(ReplaceString(ReplaceString(ReplaceString(value, StringById(37634), StringById(37640)), StringById(37650), StringById(37656)), StringById(37666), StringById(37672)), StringById(462), StringById(37682)), StringById(654), StringById(37692)), StringById(474), StringById(37702));
            // This final replacement runs after all six above and sees their output.
            value = ReplaceString(value, StringById(37712), StringById(37722));
            return (string)value;
        }

        /// <summary>
        /// Always decodes with UTF-8; use UrlDecodeWithEncoding to choose another encoding.
        /// </summary>
        public static string UrlDecode(object str) {
            return (string)UrlDecodeWith(str, GetUtf8Encoding());
        }

        /// <summary>
        /// Turns "+" into a space and "%XX" or "%uXXXX" escapes into bytes or characters, then
        /// decodes all collected bytes at once. For example "a+b%41" gives the bytes 61 20 62 41,
        /// which decode to "a bA".
        /// </summary>
        public static string UrlDecodeWithEncoding(object s, object e) {
            if (s == null) {
                return null;
            }
            // Text with no '%' and no '+' is returned as the same string, with no byte round trip.
            if (IndexOfChar(s, '%') == -1 && IndexOfChar(s, '+') == -1) {
                return (string)s;
            }
            // A null encoding falls back to UTF-8 rather than failing.
            if (e == null) {
                e = GetUtf8Encoding();
            }
            int length = GetStringLength(s);
            // Bytes are gathered first and decoded only at the end, so consecutive escapes such as
            // "%C3%A9" form one two-byte UTF-8 character instead of two broken ones.
            System.Collections.ArrayList bytes = new System.Collections.ArrayList();
            for (int index = 0; index < length; index++) {
                char ch = GetCharAt(s, index);
                // An escape needs at least two characters after '%', and a second '%' right after
                // it is not treated as an escape. In "%%41" the first '%' is copied literally and
                // the second then starts the "%41" escape.
                if (ch == '%' && index + 2 < length && GetCharAt(s, index + 1) != '%') {
                    int value;
                    // The "%u" form needs four hex digits after the 'u'. "%u0041" has length 6 and
                    // index 0, so 0 + 5 < 6 holds and it yields 'A'.
                    if (GetCharAt(s, index + 1) == 'u' && index + 5 < length) {
                        value = ParseHexAtIndex(s, index + 2, 4);
                        if (value != -1) {
                            WriteChar(bytes, (char)value, e);
                            // Skips the 'u' and four digits; the loop's own increment steps past
                            // the last one.
                            index += 5;
                        } else {
                            // Only the '%' is written and the index is not advanced, so the 'u'
                            // and the following characters are copied as ordinary text.
                            WriteChar(bytes, '%', e);
                        }
                    } else if ((value = ParseHexAtIndex(s, index + 1, 2)) != -1) {
                        // A "%XX" value is one raw byte and is added without passing through the
                        // encoding.
                        AddToList(bytes, (byte)value);
                        index += 2;
                    } else {
                        // A '%' followed by two non-hex characters, as in "%zz", keeps the '%',
                        // and "zz" is copied on the next iterations.
                        WriteChar(bytes, '%', e);
                    }
                } else if (ch == '+') {
                    WriteChar(bytes, ' ', e);
                } else {
                    WriteChar(bytes, ch, e);
                }
            }
            // Every item in the list is a boxed byte, which ArrayList.ToArray(typeof(byte))
            // requires to build the byte array.
            byte[] buffer = (byte[])ToTypedArray(bytes, typeof(byte));
            return (string)DecodeBytes(e, buffer);
        }

        private static void AppendCharBytes(object buf, char ch, object e) {
            // ASCII characters are stored as a single raw byte; any other character goes through
            // the encoding, while "%XX" escapes add their byte directly.
            if (ch <= 127) {
                AddToList(buf, (byte)ch);
                return;
            }
            // A character above 127 adds every byte the encoding gives for it, in order, so
            // encoded characters and raw escape bytes share one list before the single decode.
            byte[] bytes = (byte[])EncodeChars(e, new char[] { ch });
            for (int index = 0; index < bytes.Length; index++) {
                AddToList(buf, bytes[index]);
            }
        }

        /// <summary>
        /// Reads length hex digits from offset, shifting four bits per digit. For "1F" the value
        /// goes 0 → 1 → 31. Any non-ASCII or non-hex character gives -1. The caller checks that the
        /// digits lie inside the string.
        /// </summary>
        private static int ParseHex(object str, int offset, int length) {
            int value = 0;
            int end = length + offset;
            for (int index = offset; index < end; index++) {
                char ch = GetCharAt(str, index);
                if (ch > 127) {
                    return -1;
                }
                int digit = HexValueOf((byte)ch);
                if (digit == -1) {
                    return -1;
                }
                value = (value << 4) + digit;
            }
            return value;
        }

        /// <summary>
        /// Accepts both letter cases, so 'a' and 'A' both give 10 and 'f' or 'F' gives 15; anything
        /// else gives -1.
        /// </summary>
        private static int HexDigitValue(byte b) {
            char ch = (char)b;
            if (ch >= '0' && ch <= '9') {
                return ch - '0';
            }
            if (ch >= 'a' && ch <= 'f') {
                return ch - 'a' + 10;
            }
            if (ch >= 'A' && ch <= 'F') {
                return ch - 'A' + 10;
            }
            return -1;
        }

        /// <summary>
        /// Puts key into a resource pattern with string.Format and returns the named group of the
        /// first match. With no match it returns an empty string, and a group that took no part in
        /// the match also gives an empty value.
        /// </summary>
        internal static string ExtractRegexGroup(object key, object text) {
            System.Text.RegularExpressions.Match match = (System.Text.RegularExpressions.Match)RegexMatch(text, FormatString(StringById(37728), key));
            if (!IsSuccess(match)) {
                return string.Empty;
            }
            return (string)GetCaptureValue(GetGroup(GetGroups(match), StringById(37770)));
        }

        /// <summary>
        /// Expects JsonDecode to return a table with exactly two rows, keys in row 0 and values in
        /// row 1. It returns the value in the first column whose key equals key. Returns null when
        /// there is no table, the row count differs, or no key matches.
        /// </summary>
        internal static string FindValueByKey(object key, object text) {
            object[,] table = (object[,])JsonDecode(new ConnectorOptions(), text, "", key);
            if (table == null) {
                return null;
            }
            if (GetArrayLength(table, 0) != 2) {
                return null;
            }
            for (int column = 0; column < GetArrayLength(table, 1); column++) {
                if (StringEquals(GetTableCell(table, 0, column).ToString(), key)) {
                    return GetTableCell(table, 1, column).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Every fixed text in the class is fetched here by number at the moment of use; nothing is
        /// cached in this class.
        /// </summary>
        internal static object StringById(int id) {
            return LiteralTable.StringResources.GetString(id);
        }

        /// <summary>
        /// Casts both sides to string and compares them by value, case-sensitively. Two nulls are
        /// equal, and a non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool StringEquals(object left, object right) {
            return (string)left == (string)right;
        }

        internal static object CreateWebRequest(object url) {
            return System.Net.WebRequest.Create((string)url);
        }

        internal static void SetMethod(object request, object method) {
            ((System.Net.WebRequest)request).Method = (string)method;
        }

        internal static void SetUserAgent(object request, object userAgent) {
            ((System.Net.HttpWebRequest)request).UserAgent = (string)userAgent;
        }

        internal static object GetHeaders(object request) {
            return ((System.Net.WebRequest)request).Headers;
        }

        internal static void AddHeaders(object target, object source) {
            ((System.Collections.Specialized.NameValueCollection)target).Add((System.Collections.Specialized.NameValueCollection)source);
        }

        internal static object GetSystemProxy() {
            return System.Net.WebRequest.GetSystemWebProxy();
        }

        internal static void SetProxy(object request, object proxy) {
            ((System.Net.WebRequest)request).Proxy = (System.Net.IWebProxy)proxy;
        }

        internal static object GetProxy(object request) {
            return ((System.Net.WebRequest)request).Proxy;
        }

        internal static object GetDefaultCredentials() {
            return System.Net.CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Applies to the proxy object, not the request, so the default credentials go to the proxy
        /// if it asks for authentication.
        /// </summary>
        internal static void SetCredentials(object proxy, object credentials) {
            ((System.Net.IWebProxy)proxy).Credentials = (System.Net.ICredentials)credentials;
        }

        internal static object GetResponse(object request) {
            return ((System.Net.WebRequest)request).GetResponse();
        }

        internal static object GetResponseStream(object response) {
            return ((System.Net.WebResponse)response).GetResponseStream();
        }

        /// <summary>
        /// Reads everything that is left, so a second call on the same reader returns an empty
        /// string.
        /// </summary>
        internal static object ReadToEnd(object reader) {
            return ((System.IO.TextReader)reader).ReadToEnd();
        }

        internal static void DisposeObject(object disposable) {
            ((System.IDisposable)disposable).Dispose();
        }

        internal static object GetExceptionMessage(object exception) {
            return ((System.Exception)exception).Message;
        }

        internal static object Concatenate(object first, object second) {
            return string.Concat((string)first, (string)second);
        }

        internal static object GetKeys(object collection) {
            return ((System.Collections.Specialized.NameObjectCollectionBase)collection).Keys;
        }

        internal static int GetBuilderLength(object builder) {
            return ((System.Text.StringBuilder)builder).Length;
        }

        internal static object AppendString(object builder, object text) {
            return ((System.Text.StringBuilder)builder).Append((string)text);
        }

        internal static object GetNamedValue(object collection, object name) {
            return ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];
        }

        internal static object UrlEncodeValue(object value) {
            return UrlEncode(value);
        }

        internal static object ReplaceString(object text, object oldValue, object newValue) {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static object ConcatThree(object first, object second, object third) {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static void AddHeader(object headers, object header) {
            ((System.Net.WebHeaderCollection)headers).Add((string)header);
        }

        internal static void SetContentType(object request, object contentType) {
            ((System.Net.WebRequest)request).ContentType = (string)contentType;
        }

        internal static object GetUtf8Encoding() {
            return System.Text.Encoding.UTF8;
        }

        internal static object GetBytes(object encoding, object text) {
            return ((System.Text.Encoding)encoding).GetBytes((string)text);
        }

        /// <summary>
        /// For HttpWebRequest this must be set before GetRequestStream, and writing a different
        /// number of bytes than this value makes the request fail.
        /// </summary>
        internal static void SetContentLength(object request, long length) {
            ((System.Net.WebRequest)request).ContentLength = length;
        }

        /// <summary>
        /// Once this stream is opened, method, content type and length can no longer be changed on
        /// the request.
        /// </summary>
        internal static object GetRequestStream(object request) {
            return ((System.Net.WebRequest)request).GetRequestStream();
        }

        internal static void WriteBytes(object stream, object buffer, int offset, int count) {
            ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);
        }

        internal static object GetWebExceptionResponse(object exception) {
            return ((System.Net.WebException)exception).Response;
        }

        internal static System.Net.HttpStatusCode GetStatusCode(object response) {
            return ((System.Net.HttpWebResponse)response).StatusCode;
        }

        internal static object DescribeStatus(int statusCode) {
            return GetStatusDescription(statusCode);
        }

        internal static object GetField(object key, object text) {
            return FindValueByKey(key, text);
        }

        internal static bool IsNullOrEmpty(object text) {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object ConcatFour(object first, object second, object third, object fourth) {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object ConcatArray(object parts) {
            return string.Concat((string[])parts);
        }

        internal static void SetTimeout(object request, int timeout) {
            ((System.Net.WebRequest)request).Timeout = timeout;
        }

        internal static object EscapeDataString(object text) {
            return System.Uri.EscapeDataString((string)text);
        }

        internal static object RegexReplace(object input, object pattern, object evaluator) {
            return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (System.Text.RegularExpressions.MatchEvaluator)evaluator);
        }

        internal static object UrlDecodeWith(object text, object encoding) {
            return UrlDecodeWithEncoding(text, encoding);
        }

        internal static int IndexOfChar(object text, char ch) {
            return ((string)text).IndexOf(ch);
        }

        internal static int GetStringLength(object text) {
            return ((string)text).Length;
        }

        internal static char GetCharAt(object text, int index) {
            return ((string)text)[index];
        }

        internal static int ParseHexAtIndex(object text, int offset, int length) {
            return ParseHex(text, offset, length);
        }

        internal static void WriteChar(object buffer, char ch, object encoding) {
            AppendCharBytes(buffer, ch, encoding);
        }

        /// <summary>
        /// Throws if any item is not a byte, so callers must add only byte values.
        /// </summary>
        internal static object ToTypedArray(object list, System.Type type) {
            return ((System.Collections.ArrayList)list).ToArray(type);
        }

        internal static object DecodeBytes(object encoding, object bytes) {
            return ((System.Text.Encoding)encoding).GetString((byte[])bytes);
        }

        internal static object EncodeChars(object encoding, object chars) {
            return ((System.Text.Encoding)encoding).GetBytes((char[])chars);
        }

        /// <summary>
        /// Returns the index at which the item was stored; the decoder ignores it.
        /// </summary>
        internal static int AddToList(object list, object item) {
            return ((System.Collections.IList)list).Add(item);
        }

        internal static int HexValueOf(byte b) {
            return HexDigitValue(b);
        }

        internal static object FormatString(object format, object argument) {
            return string.Format((string)format, argument);
        }

        internal static object RegexMatch(object input, object pattern) {
            return System.Text.RegularExpressions.Regex.Match((string)input, (string)pattern);
        }

        internal static bool IsSuccess(object group) {
            return ((System.Text.RegularExpressions.Group)group).Success;
        }

        internal static object GetGroups(object match) {
            return ((System.Text.RegularExpressions.Match)match).Groups;
        }

        internal static object GetGroup(object groups, object name) {
            return ((System.Text.RegularExpressions.GroupCollection)groups)[(string)name];
        }

        internal static object GetCaptureValue(object capture) {
            return ((System.Text.RegularExpressions.Capture)capture).Value;
        }

        /// <summary>
        /// A new ConnectorOptions is made for each call, so no parsing state carries over between
        /// lookups.
        /// </summary>
        internal static object JsonDecode(object options, object text, object path, object key) {
            return ((ConnectorOptions)options).JsonDecode((string)text, (string)path, (string)key);
        }

        internal static int GetArrayLength(object array, int dimension) {
            return ((System.Array)array).GetLength(dimension);
        }

        internal static object GetTableCell(object table, int row, int column) {
            return ((object[,])table)[row, column];
        }

        internal static void InitializeLibrary() {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
    }
}
