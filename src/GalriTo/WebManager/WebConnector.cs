/*
 * Sends requests to a JSON web service and turns its replies into objects of type TOutput.
 * PostDataToWeb and GetDataFromWeb build the URL from ServiceManager.ServiceUrl, the function
 * enum's name and extra parameters, exchange plain DataContract JSON, and report the outcome
 * through eError. APMPostDataToWeb and APMGetDataFromWeb take the base URL from the caller, add
 * language and user headers, and wrap payloads in a JSON object whose Data member holds a
 * CustomCryptoHelper-encrypted string; their result code is only logged. Each method opens a new
 * cWebClient with caching disabled, catches WebException and other exceptions inside, and logs the
 * outcome in a finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Runtime.Serialization.Json;
using System.Text;
using FenvoTo;
using FenvoTo.ActService;
using FenvoTo.APMService;
using FenvoTo.APMCore.Utility;
using Newtonsoft.Json.Linq;
using GalriTo.ServiceHelper;

namespace GalriTo.WebManager
{
    /// <summary>
    /// Connector class to handle web service interactions
    /// </summary>
    /// <typeparam name="TInput"></typeparam>
    /// <typeparam name="TOutput"></typeparam>
    public class WebConnector<TInput, TOutput>
        where TOutput : class
    {
        #region Service calls
        /// <summary>
        /// Method to call Post method to connect with the service
        /// </summary>
        /// <param name="FunctionName">Service Name</param>
        /// <param name="clsObj">Input object</param>
        /// <param name="sOtherParams">Additional URL parameters</param>
        /// <param name="eError">Output service call result</param>
        /// <returns>Output object</returns>
        public TOutput PostDataToWeb(eRESTFunctions FunctionName, TInput clsObj, string sOtherParams, out cServEnumseRetCode eError, ref bool bInternetFailureOccured)
        {
            // The result stays null and eError stays FailedUnknown unless the call gets all the
            // way through; an exception other than WebException leaves eError at FailedUnknown.
            TOutput cls = null;
            eError = cServEnumseRetCode.FailedUnknown;
            bInternetFailureOccured = false;

            try
            {
                #region Send to web and get response
                // The runtime type, not TInput, selects the data contract, so a derived instance
                // is serialized with its own members. A null clsObj throws here, outside the inner
                // try, and the exception reaches the caller after the finally block logs.
                Type type = clsObj.GetType();

                using (cWebClient webClient = new cWebClient())
                {
                    try
                    {

                        HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                        webClient.CachePolicy = noCachePolicy;
                        webClient.Headers["Content-type"] = "application/json";
                        // 180000 ms is three minutes; it must be set before UploadData because
                        // cWebClient copies it onto the request only when the request is created.
                        webClient.Timeout = 180000;// 3 minutes

                        MemoryStream stream1 = new MemoryStream();
                        DataContractJsonSerializer ser = new DataContractJsonSerializer(type);
                        // The whole payload is serialized into memory first; the same bytes are
                        // logged and then uploaded.
                        ser.WriteObject(stream1, clsObj);

                        #region Enable for getting JSON data easily
                        // ASCII decoding turns any non-ASCII character into '?', which affects
                        // only the log text, not the bytes sent.
                        GlobalObjects.AppLogger.WriteLogVerbose("JSON DATA SENT TO SERVER:" + System.Text.Encoding.ASCII.GetString(stream1.ToArray()));
                        #endregion

                        // The URL is base/function/extra, with the enum formatted by its member
                        // name: with ServiceUrl S, a member named F and sOtherParams 7, the
                        // request goes to S/F/7; an empty sOtherParams leaves a trailing slash.
                        byte[] response = webClient.UploadData(string.Format("{0}/{1}/{2}", ServiceManager.ServiceUrl, FunctionName, sOtherParams), "POST", stream1.ToArray());

                        MemoryStream stream2 = null;
                        // An empty body is not treated as an error: the method returns null while
                        // still reporting Success.
                        if (response.Length > 0)
                        {
                            stream2 = new MemoryStream(response);
                            DataContractJsonSerializer ser1 = new DataContractJsonSerializer(typeof(TOutput));
                            TOutput obj = ser1.ReadObject(stream2) as TOutput;
                            cls = obj;
                        }

                        if (stream1 != null)
                            stream1.Dispose();
                        ser = null;
                        noCachePolicy = null;
                        // Success is set only after the response has been deserialized, so a
                        // malformed reply ends in the general catch with FailedUnknown.
                        eError = cServEnumseRetCode.Success;


                    }
                    catch (WebException exWeb)
                    {
                        // Any WebException, including an HTTP error status, is reported to the
                        // caller as a connection failure.
                        bInternetFailureOccured = true;
                        // Both branches set NoInternet; a ProtocolError, where the server answered
                        // with an error status, is additionally written with LogException.
                        if (exWeb.Status == WebExceptionStatus.ProtocolError)
                        {
                            GlobalObjects.AppLogger.LogException("", exWeb);
                            eError = cServEnumseRetCode.NoInternet;
                        }
                        else
                        {
                            eError = cServEnumseRetCode.NoInternet;
                        }

                        GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exWeb.ToString() + "|" + exWeb.Status);

                    }
                    catch (Exception exception)
                    {
                        // Serialization, deserialization and other failures clear the failure flag
                        // and leave eError at FailedUnknown.
                        bInternetFailureOccured = false;
                        GlobalObjects.AppLogger.LogException(string.Empty, exception);
                    }
                }
                #endregion
            }
            finally
            {
                // Runs on every path, including an exception propagating from outside the inner
                // try, so the final code is logged on every path.
                GlobalObjects.AppLogger.WriteLogVerbose("PostDataToWeb:Function:" + FunctionName + "<|>Return value:" + eError.ToString());
            }

            return cls;
        }

        /// <summary>
        /// Method to call GET method to connect with the service
        /// </summary>
        /// <param name="FunctionName">Service Name</param>
        /// <param name="sOtherParams">Additional URL parameters</param>
        /// <param name="eError">Output service call result</param>
        /// <returns>Output object</returns>
        public TOutput GetDataFromWeb(eRESTFunctions FunctionName, string sOtherParams, out cServEnumseRetCode eError)
        {
            // Unlike the POST, the request parameters are logged before the call, and the received
            // JSON after it.
            GlobalObjects.AppLogger.WriteLogVerbose("GetDataFromWeb:Function:" + FunctionName + "<|>Data:" + sOtherParams);
            TOutput cls = null;
            eError = cServEnumseRetCode.FailedUnknown;

            try
            {
                #region Send to web and get response
                using (cWebClient webClient = new cWebClient())
                {
                    try
                    {
                        // Only the GET methods set the system proxy explicitly; no Timeout is set,
                        // so cWebClient's 120000 ms default applies.
                        webClient.Proxy = WebRequest.GetSystemWebProxy();

                        HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                        webClient.CachePolicy = noCachePolicy;

                        // Same base/function/extra URL layout as PostDataToWeb.
                        byte[] response = webClient.DownloadData(string.Format("{0}/{1}/{2}", ServiceManager.ServiceUrl, FunctionName, sOtherParams));
                        DataContractJsonSerializer ser = null;
                        MemoryStream stream2 = null;
                        if (response.Length > 0)
                        {
                            ser = new DataContractJsonSerializer(typeof(TOutput));
                            stream2 = new MemoryStream(response);
                            TOutput obj = ser.ReadObject(stream2) as TOutput;
                            cls = obj;
                        }

                        // stream2 is non-null only when the response had bytes, so an empty reply
                        // logs nothing here.
                        if (stream2 != null)
                            GlobalObjects.AppLogger.WriteLogVerbose("JSON DATA RECEIVED FROM SERVER:" + System.Text.Encoding.ASCII.GetString(stream2.ToArray()));

                        ser = null;
                        response = null;

                        if (stream2 != null)
                            stream2.Dispose();

                        noCachePolicy = null;
                        eError = cServEnumseRetCode.Success;
                    }
                    catch (WebException exWeb)
                    {
                        // Every WebException maps to NoInternet; this method has no failure flag,
                        // so callers can tell a network problem only from eError.
                        if (exWeb.Status == WebExceptionStatus.ProtocolError)
                        {
                            GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exWeb.ToString() + "|" + exWeb.Status);
                            eError = cServEnumseRetCode.NoInternet;
                        }
                        else
                        {
                            eError = cServEnumseRetCode.NoInternet;
                        }
                        GlobalObjects.AppLogger.WriteLogVerbose(exWeb.ToString());
                    }
                    catch (Exception exception)
                    {
                        // Other exceptions, such as a deserialization failure, leave eError at
                        // FailedUnknown and the result null.
                        GlobalObjects.AppLogger.WriteLogVerbose(exception.ToString());
                    }
                }
                #endregion
            }
            finally
            {
                GlobalObjects.AppLogger.WriteLogVerbose("PostDataToWeb:Function:" + FunctionName + "<|>Return value:" + eError.ToString());
            }

            return cls;
        }
        #endregion

        #region CPM_Proto_code
        /// <summary>
        /// Method to call Post method to connect with the service using encrypted data
        /// </summary>
        /// <param name="sServiceURL">Service URL</param>
        /// <param name="oFunctionName">Service Name</param>
        /// <param name="clsObj">Input object</param>
        /// <param name="bInternetFailureOccured">Set when the connection failed</param>
        /// <returns>Output object</returns>
        public TOutput APMPostDataToWeb(string sServiceURL, APMServiceManager.eAPMServiceFunctions oFunctionName, TInput clsObj, ref bool bInternetFailureOccured)
        {
            // This result code is local: it is only written to the log in the finally block, and
            // the caller sees only the returned object and the failure flag.
            FenvoTo.APMService.ResultCodes eError = FenvoTo.APMService.ResultCodes.FAILED_UNKNOWN;
            TOutput cls = null;
            bInternetFailureOccured = false;

            // It first holds the plain JSON and is then replaced by a new stream holding the
            // encrypted wrapper.
            MemoryStream stream1 = new MemoryStream();

            try
            {
                #region Send to web and get response
                // The enum member's description must be a number; a value of 1 selects the
                // registered user's ID and key, and anything else sends an empty AuthUserID and
                // passes an empty string as key. A non-numeric description throws here, outside
                // the inner catches, and reaches the caller.
                bool bIsUserReg = Convert.ToInt32(EnumHelper.DescriptionOf(oFunctionName)) == 1 ? true : false;

                Type type = clsObj.GetType();
                using (cWebClient webClient = new cWebClient())
                {
                    try
                    {
                        HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                        webClient.CachePolicy = noCachePolicy;
                        webClient.Headers["Content-type"] = "application/json";
                        webClient.Headers.Add("<HEADER_NAME>", "<HEADER_VALUE>");
                        webClient.Headers.Add("ReqTime", "<REQ_TIME_VALUE>");
                        // GENERAL_SETTINGS is read on every call, while LicManager.regDetails is
                        // read only when bIsUserReg is true.
                        webClient.Headers.Add("LanguageID", EnumHelper.DescriptionOf(GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId));
                        webClient.Headers.Add("AuthUserID", bIsUserReg ? Convert.ToString(GlobalObjects.LicManager.regDetails.nUserID) : "");
                        // 180000 ms is three minutes, set before UploadData so cWebClient applies
                        // it to the request.
                        webClient.Timeout = 180000;// 3 minutes

                        DataContractJsonSerializer ser = new DataContractJsonSerializer(type);
                        ser.WriteObject(stream1, clsObj);

                        SecondEnryption secondEncryptObj = new SecondEnryption();
                        // The plain JSON is read back as UTF-8 text, encrypted with
                        // CustomCryptoHelper and stored in the Data member of a SecondEnryption
                        // wrapper, which is what is actually sent.
                        secondEncryptObj.Data = CustomCryptoHelper.GetEncryptString(Encoding.UTF8.GetString(stream1.ToArray()), bIsUserReg ? GlobalObjects.LicManager.regDetails.sMasterPw : "");
                        stream1 = new MemoryStream();

                        DataContractJsonSerializer ser2 = new DataContractJsonSerializer(typeof(SecondEnryption));
                        ser2.WriteObject(stream1, secondEncryptObj);

                        // The wrapper JSON is decoded to a string and re-encoded as UTF-8, giving
                        // the bytes that are posted.
                        string dataString = Encoding.UTF8.GetString(stream1.ToArray());
                        UTF8Encoding UTF8 = new UTF8Encoding();
                        byte[] bytes = UTF8.GetBytes(dataString);

                        // This URL has only two parts, base URL and function name; no extra
                        // parameters are appended.
                        byte[] response = webClient.UploadData(string.Format("{0}/{1}", sServiceURL, oFunctionName), "POST", bytes);

                        MemoryStream stream2 = null;
                        // An empty reply leaves the code at FAILED_UNKNOWN and returns null
                        // without raising anything.
                        if (response.Length > 0)
                        {
                            stream2 = new MemoryStream(response);
                            #region Load the JSON output string first



                            StreamReader reader = new StreamReader(stream2);
                            string text = reader.ReadToEnd();
                            JToken root = JToken.Parse(text);
                            // The reply must be a JSON object with a Data member; if it is
                            // missing, SelectToken yields null and ToString throws, which lands in
                            // the general catch.
                            string strEncryptedOutput = root.SelectToken("Data").ToString();

                            // The reply is decrypted with the same key choice as the request, then
                            // passed to CustomJsonResult.DeserializeSingle with the function name
                            // plus "Data" as second argument, and its Data property becomes the
                            // result.
                            string strDecryptedOutput = CustomCryptoHelper.DecryptString(strEncryptedOutput, bIsUserReg ? GlobalObjects.LicManager.regDetails.sMasterPw : "");

                            //Get the CONVERTED object from the DECRYPTED data string
                            cls = CustomJsonResult.DeserializeSingle<TOutput>(strDecryptedOutput, oFunctionName + "Data").Data;
                            // SUCESS is set only after the whole decrypt-and-deserialize chain
                            // finishes.
                            eError = FenvoTo.APMService.ResultCodes.SUCESS;
                            #endregion
                        }

                        if (stream1 != null)
                            stream1.Dispose();

                        ser = null;
                        ser2 = null;
                        noCachePolicy = null;


                    }
                    catch (WebException exWeb)
                    {
                        // As in PostDataToWeb, any WebException sets the failure flag and maps to
                        // NO_INTERNET, with ProtocolError additionally passed to LogException.
                        bInternetFailureOccured = true;
                        if (exWeb.Status == WebExceptionStatus.ProtocolError)
                        {
                            GlobalObjects.AppLogger.LogException("", exWeb);
                            eError = FenvoTo.APMService.ResultCodes.NO_INTERNET;
                        }
                        else
                        {
                            eError = FenvoTo.APMService.ResultCodes.NO_INTERNET;
                        }

                        GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exWeb.ToString() + "|" + exWeb.Status);

                    }
                    catch (Exception exception)
                    {
                        // Encryption, decryption, parsing and deserialization failures end here:
                        // the flag is cleared and null is returned.
                        bInternetFailureOccured = false;
                        GlobalObjects.AppLogger.LogException(string.Empty, exception);
                    }
                }
                #endregion
            }
            finally
            {
                GlobalObjects.AppLogger.WriteLogVerbose("PostDataToWeb:Function:" + oFunctionName + "<|>Return value:" + eError.ToString());
            }

            return cls;
        }

        /// <summary>
        /// Method to call GET method to connect with the service using encrypted data
        /// </summary>
        /// <param name="sServiceURL">Service URL</param>
        /// <param name="oFunctionName">Service Name</param>
        /// <param name="sOtherParams">Additional URL parameters</param>
        /// <param name="bInternetFailureOccured">Set when the connection failed</param>
        /// <returns>Output object</returns>
        public TOutput APMGetDataFromWeb(string sServiceURL, APMServiceManager.eAPMServiceFunctions oFunctionName, string sOtherParams, ref bool bInternetFailureOccured)
        {
            // As in APMPostDataToWeb, the result code is only logged, never returned.
            FenvoTo.APMService.ResultCodes eError = FenvoTo.APMService.ResultCodes.FAILED_UNKNOWN;
            bInternetFailureOccured = false;
            TOutput cls = null;

            try
            {
                #region Send to web and get response
                // Same numeric-description rule as the POST: 1 selects the registered user's ID
                // and key, and a non-numeric description throws to the caller.
                bool bIsUserReg = Convert.ToInt32(EnumHelper.DescriptionOf(oFunctionName)) == 1 ? true : false;

                using (cWebClient webClient = new cWebClient())
                {
                    try
                    {
                        webClient.Proxy = WebRequest.GetSystemWebProxy();

                        HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                        webClient.CachePolicy = noCachePolicy;

                        //Add the custom CPM headers
                        webClient.Headers.Add("ReqTime", "<REQ_TIME_VALUE>");
                        // No Content-type or timeout is set for this GET, so the request uses
                        // cWebClient's 120000 ms default.
                        webClient.Headers.Add("AuthUserID", bIsUserReg ? Convert.ToString(GlobalObjects.LicManager.regDetails.nUserID) : "");
                        webClient.Headers.Add("LanguageID", EnumHelper.DescriptionOf(GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId));

                        // Unlike APMPostDataToWeb, sOtherParams is appended as a third path
                        // segment.
                        byte[] response = webClient.DownloadData(string.Format("{0}/{1}/{2}", sServiceURL, oFunctionName, sOtherParams));
                        MemoryStream stream2 = null;
                        if (response.Length > 0)
                        {
                            #region Deserialize encrypted json string
                            stream2 = new MemoryStream(response);
                            StreamReader reader = new StreamReader(stream2);
                            string text = reader.ReadToEnd();
                            JToken root = JToken.Parse(text);
                            // The reply is unwrapped like the POST reply: the Data member is
                            // decrypted and passed to DeserializeSingle with the function name
                            // plus "Data".
                            string strEncryptedOutput = root.SelectToken("Data").ToString();

                            string strDecryptedOutput = CustomCryptoHelper.DecryptString(strEncryptedOutput, bIsUserReg ? GlobalObjects.LicManager.regDetails.sMasterPw : "");

                            //Get the CONVERTED object from the DECRYPTED data string
                            cls = CustomJsonResult.DeserializeSingle<TOutput>(strDecryptedOutput, oFunctionName + "Data").Data;
                            eError = FenvoTo.APMService.ResultCodes.SUCESS;
                            #endregion

                        }

                        response = null;

                        if (stream2 != null)
                            stream2.Dispose();

                        noCachePolicy = null;
                    }
                    catch (WebException exWeb)
                    {
                        // Every WebException sets the failure flag and NO_INTERNET; here only
                        // verbose logging is used, with no LogException call.
                        bInternetFailureOccured = true;
                        if (exWeb.Status == WebExceptionStatus.ProtocolError)
                        {
                            GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exWeb.ToString() + "|" + exWeb.Status);
                            eError = FenvoTo.APMService.ResultCodes.NO_INTERNET;
                        }
                        else
                        {
                            eError = FenvoTo.APMService.ResultCodes.NO_INTERNET;
                        }
                        GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exWeb.ToString());
                    }
                    catch (Exception exception)
                    {
                        // Errors other than WebException, including a missing Data member or a
                        // failed decryption, clear the flag and return null.
                        bInternetFailureOccured = false;
                        GlobalObjects.AppLogger.WriteLogVerbose("Exception: " + exception.ToString());
                    }
                }
                #endregion
            }
            finally
            {
                // Runs on every path, so the function and final result code are logged even when
                // an exception reaches the caller.
                GlobalObjects.AppLogger.WriteLogVerbose("GetDataFromWeb<|>Function:" + oFunctionName + "<|>Return value:" + eError.ToString());
            }

            return cls;
        }
        #endregion
    }
}
