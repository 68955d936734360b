/*
 * Runs the REST client against a local HttpListener that each test instance starts on a free
 * loopback port. A background loop records the method, content type, length and body of every
 * request, then answers with the current mReply and mStatus, which tests may change between calls.
 * Client builds a rest client from an operation name and a URL. Tests check that GET returns the
 * reply body and that POST sends its argument serialized as XML, and that each bad setup or bad
 * reply raises SpcfRemoteProxyException.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

using Intuit.Spc.Foundations.Component.Proxy;
using Intuit.Spc.Foundations.ComponentSpecific.Proxy;
using Intuit.Spc.Foundations.ComponentSpecific.Proxy.Client;
using Intuit.Spc.Foundations.Portability.Net;
using Xunit;

namespace Tests
{
	public class Note
	{
		public String Text { get; set; }
	}

	/// <summary>
	/// Runs the client against an HttpListener on 127.0.0.1, which records each request.
	/// </summary>
	public class RestClientTests : IDisposable
	{
		private readonly HttpListener mListener = new HttpListener();
		private readonly String mUrl;
		/// <summary>
		/// Written by the Serve task and read by the test after Invoke returns; they are set before
		/// the response is closed, so the client sees the reply only after recording is done.
		/// </summary>
		private String mMethod, mBody, mContentType;
		private long mLength;
		private int mStatus = 200;
		private String mReply = "<Page>hello</Page>";

		public RestClientTests()
		{
			// Port 0 makes the OS pick a free port; the probe stops again so HttpListener can bind
			// that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			// HttpListener prefixes must end with a slash.
			mUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/node/";
			probe.Stop();
			mListener.Prefixes.Add(mUrl);
			mListener.Start();
			Task.Run(Serve);
		}

		public void Dispose()
		{
			mListener.Close();
		}

		private async Task Serve()
		{
			// Loops until Dispose closes the listener.
			while (mListener.IsListening)
			{
				HttpListenerContext context = await mListener.GetContextAsync();
				mMethod = context.Request.HttpMethod;
				mContentType = context.Request.ContentType;
				mLength = context.Request.ContentLength64;
				// The whole body is read as UTF-8 before any reply is sent.
				mBody = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] reply = Encoding.UTF8.GetBytes(mReply);
				context.Response.StatusCode = mStatus;
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			}
		}

		private SpcfRestClientImpl Client(String operation, String url)
		{
			SpcfNodeImpl node = new SpcfNodeImpl();
			// A null url leaves the node without a URL, for the failure test.
			node.URL = url == null ? null : SpcfURL.CreateInstance(url);
			SpcfRestClientImpl client = new SpcfRestClientImpl();
			client.Node = node;
			client.Operation = operation;
			return client;
		}

		[Fact]
		public void GetReturnsBodyAndPostSendsObjectAsXml()
		{
			Assert.Equal("<Page>hello</Page>", Client("GET", mUrl).Invoke(null));

			// POST returns null and sends the Note as indented XML with platform newlines and no
			// declaration; the length header counts UTF-8 bytes, so "é" counts as two.
			Assert.Null(Client("POST", mUrl).Invoke(new Object[] { new Note { Text = "é" } }));
			String nl = Environment.NewLine;
			Assert.Equal("POST", mMethod);
			Assert.Equal("text/xml", mContentType);
			Assert.Equal("<Note>" + nl + "  <Text>é</Text>" + nl + "</Note>", mBody);
			Assert.Equal(Encoding.UTF8.GetByteCount(mBody), mLength);

			Client("DELETE", mUrl).Invoke(null);
			Assert.Equal("DELETE", mMethod);
		}

		[Fact]
		public void FailuresRaiseRemoteProxyException()
		{
			Note note = new Note { Text = "a" };
			// Lowercase "get" is rejected, so operation names are matched case-sensitively.
			Assert.Throws<SpcfRemoteProxyException>(() => Client("get", mUrl).Invoke(null));
			Assert.Throws<SpcfRemoteProxyException>(() => Client("GET", null).Invoke(null));
			// Two arguments are refused for PUT.
			Assert.Throws<SpcfRemoteProxyException>(() => Client("PUT", mUrl).Invoke(new Object[] { note, note }));
			SpcfRestClientImpl noNode = Client("GET", mUrl);
			noNode.Node = null;
			Assert.Throws<SpcfRemoteProxyException>(() => noNode.Invoke(null));

			// An empty reply body fails for GET, as does a 404 status below.
			mReply = "";
			Assert.Throws<SpcfRemoteProxyException>(() => Client("GET", mUrl).Invoke(null));
			mStatus = 404;
			Assert.Throws<SpcfRemoteProxyException>(() => Client("GET", mUrl).Invoke(null));
		}
	}
}
