/*
 * Sends an object or a raw XML string over HTTP with HttpWebRequest, to the URL of the configured
 * node, using the verb held in Operation. Invoke serializes its single optional argument to
 * indented XML through SpcfXmlBinder and passes the text to Send. Send validates the verb, node
 * and URL, writes a UTF-8 body for PUT and POST, and returns the response body as text. Operation
 * and Node must be set before either call, and both methods wrap every exception, their own
 * included, in a new SpcfRemoteProxyException.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Intuit.Spc.Foundations.Component.Proxy;
using Intuit.Spc.Foundations.Component.Proxy.Client;
using Intuit.Spc.Foundations.Portability.Net;
using Intuit.Spc.Foundations.Primary.Serialization;
using Intuit.Spc.Foundations.Primary.Xml;
using Intuit.Spc.Foundations.Portability;

namespace Intuit.Spc.Foundations.ComponentSpecific.Proxy.Client
{

    /// <summary>
    /// This is the SpcfRestClient implementation.
    /// <para>
    /// This client allows Portable Platform Framework users to invoke standard HTTP
    /// methods: GET, PUT, POST, and DELETE.
    /// </para>
    /// </summary>
    public class SpcfRestClientImpl 
            : SpcfRestClient
    {
        private const String ContentTypeHeader = "Content-type";
        private const String XmlMimeType = "text/xml";

        /// <inheritdoc />
        public SpcfRestClientImpl()
            : base()
        {
        }

        /// <inheritdoc />
        public override Object Invoke(Object[] parameters)
        {
            Object result = null;

            try
            {
                String aXml = null;

                String operation = Operation;

                if (operation == null)
                {
                    throw new SpcfRemoteProxyException("no operation is set for SpcfRestClient"
                        + " invoke");
                }

                if (parameters != null)
                {
                    // An empty array fails here too, so a call without input must pass null rather
                    // than a zero-length array.
                    if (parameters.Length != 1)
                    {
                        throw new SpcfRemoteProxyException("SpcfRestClient"
                            + " invoke does not take more than one parameter");
                    }

                    SpcfXmlBinder myXmlBinder = SpcfXmlBinder.CreateInstance();

                    SpcfStringBuilder myBuilder = SpcfStringBuilder.CreateInstance();

                    SpcfXmlWriter myWriter = SpcfXmlWriter.CreateInstance(myBuilder);

                    myWriter.Settings.Indented = true;

                    // The object is written into myBuilder through myWriter, so the XML text is
                    // read back from the builder afterwards.
                    myXmlBinder.Serialize(myWriter, parameters[0], null,
                        SpcfXmlDefaultNamespaceResolver.CreateInstance());

                    aXml = myBuilder.ToString();

                    if (aXml == null || aXml.Equals(""))
                    {
                        throw new SpcfRemoteProxyException("no XML associated"
                        + " with input object");
                    }
                }

                // With null parameters aXml stays null; Send accepts that only for GET and DELETE.
                String xml = Send(aXml);

                // Only GET returns the response text, and it must be non-empty; PUT, POST and
                // DELETE return null after a successful send.
                if (operation.Equals("GET"))
                {
                    if (xml == null || xml.Equals(""))
                    {
                        throw new SpcfRemoteProxyException("no XML associated result object");
                    }

                    result = xml;
                }

                return result;
            }
            catch (Exception aRe)
            {
                // A SpcfRemoteProxyException thrown above is wrapped again, so callers find the
                // original as the inner exception.
                throw new SpcfRemoteProxyException(aRe.Message, aRe);
            }
        }

        /// <inheritdoc />
        public override String Send(String xml)
        {
            try
            {
                String operation = Operation;

                ISpcfNode node = Node;

                if (operation == null)
                {
                    throw new SpcfRemoteProxyException("no operation is set for SpcfRestClient"
                        + " invoke");
                }

                // Verbs are matched case-sensitively, so "get" is rejected as unsupported.
                if (!operation.Equals("GET")
                    && !operation.Equals("PUT")
                    && !operation.Equals("POST")
                    && !operation.Equals("DELETE"))
                {
                    throw new SpcfRemoteProxyException("unsupported operation: " + operation);
                }

                if (node == null)
                {
                    throw new SpcfRemoteProxyException("no node is set for SpcfRestClient"
                        + " invoke");
                }

                SpcfURL sURL = node.URL;

                if (sURL == null)
                {
                    throw new SpcfRemoteProxyException("no url is set for node for SpcfRestClient"
                        + " invoke");
                }

                String urlS = sURL.ToString();

                Stream requestStream = null;

                HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(urlS);

                request.Method = operation;

                // GET and DELETE send no body and ignore xml.
                if (!operation.Equals("GET")
                        && !operation.Equals("DELETE"))
                {
                    if (xml == null || xml.Equals(""))
                    {
                        throw new SpcfRemoteProxyException("empty input for operation: " + operation);
                    }

                    byte[] bytes = Encoding.UTF8.GetBytes(xml);

                    request.ContentType = XmlMimeType;
                    // ContentLength counts UTF-8 bytes, not characters: "é" is one char but two
                    // bytes.
                    request.ContentLength = bytes.Length;

                    requestStream = request.GetRequestStream();

                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }

                // For error statuses GetResponse itself throws WebException, which the outer catch
                // wraps.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                // The body is read before the status check so it can appear in the error message.
                String readToEnd = streamReader.ReadToEnd();

                int statusCode = (int)response.StatusCode;

                response.Close();

                // Any status from 200 to 299 counts as success; for example, 204 returns an empty
                // string.
                if (statusCode < 200 || statusCode >= 300)
                {
                    throw new SpcfRemoteProxyException("HTTP error encountered (" + statusCode
                            + ") for " + operation + " to " + sURL.ToString() + ". Details: " + readToEnd);
                }

                return readToEnd;
            }
            catch (Exception aRe)
            {
                throw new SpcfRemoteProxyException(aRe.Message, aRe);
            }
        }
    } // SpcfRestClientImpl
}
