/*
 * Sends HTTP requests through HttpWebRequest and reads the whole reply body into a string passed
 * back by ref. Each method returns true only when GetResponse succeeds, and then stores the body.
 * On failure it returns false and stores either the error body the server sent or an exception
 * message, so callers must check the result before parsing the string. The POST variants set every
 * header and the byte length before they open the request stream, then write a UTF-8 body and read
 * the reply. No state is kept between calls.
 */
using System;
using System.Net;
using System.IO;

namespace MelvoLin
{
    /// <summary>
    /// Has no fields; every call builds and configures its own HttpWebRequest from scratch.
    /// </summary>
    public class APIRequest
    {
        /// <summary>
        /// Every path assigns responseXML. An exception thrown while reading an error body inside
        /// the inner catch is caught by the outer catch, so the caller still gets false plus a
        /// message.
        /// </summary>
        public bool CallAPI(string url, ref string responseXML)
        {
            bool returnValue = false;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                // Timeout is in milliseconds, so 100000 gives GetResponse 100 seconds.
                httpWebRequest.Timeout = 100000;
                // A null Proxy sends the request directly and bypasses any default system proxy.
                httpWebRequest.Proxy = null;
                httpWebRequest.UserAgent = "PostmanRuntime/7.29.0";
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;
                try
                {
                    // GetResponse throws WebException for error statuses such as 404 or 500, as
                    // well as for timeouts and connection failures. The true branch is therefore
                    // reached only for a successful status.
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    // Closing the response hands its connection back for the next request.
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    var result = streamReader.ReadToEnd();
                    httpResponse.Close();
                    responseXML = result;
                    returnValue = true;
                }
                catch (WebException wex)
                {
                    // For an error status, the exception carries the server's response and its
                    // body is handed back. Timeouts and DNS or connection failures carry no
                    // response, so only the message is returned.
                    var response = wex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (var streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            responseXML = result;
                        }
                    }
                    else
                    {
                        responseXML = wex.Message;
                    }
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                // Catches everything else, including failures while reading the error stream
                // above, so these reach the caller as false plus a message.
                responseXML = ex.Message;
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// POSTs requestXML as JSON under the same result contract as CallAPI. The string is sent
        /// as is, and a null requestXML makes GetByteCount throw, which ends in the outer catch.
        /// </summary>
        public bool CallPostAPI(string url, string requestXML, ref string responseXML)
        {
            bool returnValue = false;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;
                httpWebRequest.ContentType = "application/json";
                // ContentLength is the UTF-8 byte count, not the character count. For example,
                // {"a":"é"} is 9 characters but 10 bytes, because é takes two bytes. It must match
                // the bytes written below, and like the headers it must be set before
                // GetRequestStream, after which HttpWebRequest no longer accepts changes.
                httpWebRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestXML);
                // 180000 ms gives the POST 3 minutes, compared with 100 seconds in CallAPI.
                httpWebRequest.Timeout = 180000;

                // Opening the request stream contacts the server. A WebException here is outside
                // the inner try, so it reaches the outer catch and returns only the message, never
                // a response body.
                using (var stream = httpWebRequest.GetRequestStream())
                {
                    // This branch returns false without assigning responseXML, so the caller's
                    // earlier value stays in place.
                    if (stream == null)
                        return false;

                    byte[] xmlDoc = System.Text.Encoding.UTF8.GetBytes(requestXML);
                    stream.Write(xmlDoc, 0, xmlDoc.Length);
                    // The whole body is written and the stream closed before GetResponse is
                    // called; the using block would also close it.
                    stream.Close();
                }
                try
                {
                    // Same status handling as CallAPI: only a successful status reaches the true
                    // branch.
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    var result = streamReader.ReadToEnd();
                    httpResponse.Close();
                    responseXML = result;
                    returnValue = true;
                }
                catch (WebException wex)
                {
                    var response = wex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (var streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            responseXML = result;
                        }
                    }
                    else
                    {
                        responseXML = wex.Message;
                    }
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                responseXML = ex.Message;
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Submits a plain-text body with fixed client headers, and the auth token and proxy from
        /// the settings, using the same result contract.
        /// </summary>
        public bool CallSubmitAPI(string url, string requestXML, ref string responseXML)
        {
            bool returnValue = false;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                // Header values are read from appSettings on each call. The platform and version
                // headers are fixed strings.
                httpWebRequest.Headers.Add("X-Auth-Token", System.Configuration.ConfigurationManager.AppSettings["SubmitAuthToken"]);
                httpWebRequest.Headers.Add("X-Client-Platform", "ALNOREX");
                httpWebRequest.Headers.Add("X-App-Version", "1.2");
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;
                // The body is sent as text/plain, but its byte count and UTF-8 writing follow the
                // same rule as the JSON methods.
                httpWebRequest.ContentType = "text/plain";
                httpWebRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestXML);
                httpWebRequest.Timeout = 180000;
                // Unlike the other methods, this one routes the request through a proxy whose
                // address comes from the SubmitProxy setting.
                httpWebRequest.Proxy = new WebProxy(System.Configuration.ConfigurationManager.AppSettings["SubmitProxy"]);
                using (var stream = httpWebRequest.GetRequestStream())
                {
                    if (stream == null)
                        return false;

                    byte[] xmlDoc = System.Text.Encoding.UTF8.GetBytes(requestXML);
                    stream.Write(xmlDoc, 0, xmlDoc.Length);
                    stream.Close();
                }
                try
                {
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    var result = streamReader.ReadToEnd();
                    httpResponse.Close();
                    responseXML = result;
                    returnValue = true;
                }
                catch (WebException wex)
                {
                    var response = wex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (var streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            responseXML = result;
                        }
                    }
                    else
                    {
                        responseXML = wex.Message;
                    }
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                responseXML = ex.Message;
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends a JSON search POST that authenticates with header credentials from the settings,
        /// using the same result contract.
        /// </summary>
        public bool CallSearchRequestAPI(string url, string requestXML, ref string responseXML)
        {
            bool returnValue = false;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                // Credentials are sent as two request headers named Username and Password, read
                // from appSettings on each call.
                httpWebRequest.Headers.Add("Username", System.Configuration.ConfigurationManager.AppSettings["SearchUsername"]);
                httpWebRequest.Headers.Add("Password", System.Configuration.ConfigurationManager.AppSettings["SearchPassword"]);
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestXML);
                httpWebRequest.Timeout = 180000;

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    if (stream == null)
                        return false;

                    byte[] xmlDoc = System.Text.Encoding.UTF8.GetBytes(requestXML);
                    stream.Write(xmlDoc, 0, xmlDoc.Length);
                    stream.Close();
                }
                try
                {
                    HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    var result = streamReader.ReadToEnd();
                    httpResponse.Close();
                    responseXML = result;
                    returnValue = true;
                }
                catch (WebException wex)
                {
                    var response = wex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (var streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            responseXML = result;
                        }
                    }
                    else
                    {
                        responseXML = wex.Message;
                    }
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                responseXML = ex.Message;
                returnValue = false;
            }

            return returnValue;
        }


        /// <summary>
        /// Sets no timeout, proxy or content type, so the HttpWebRequest defaults apply: a
        /// 100-second timeout and the default system proxy. It has a single catch, so every
        /// failure, including an error status, returns only the exception message and never the
        /// server's error body.
        /// </summary>
        public bool callgetApi(string url, ref string responseXML)
        {
            try
            {
                var wr = (HttpWebRequest)WebRequest.Create(url);
                wr.Method = "GET";
                wr.ProtocolVersion = HttpVersion.Version11;

                var response = (HttpWebResponse)wr.GetResponse();
                var reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                var result = reader.ReadToEnd();
                response.Close();
                responseXML = result;
                return true;
            }
            catch (Exception ex)
            {
                responseXML = ex.Message;
                return false;
            }

        }

    }
}
