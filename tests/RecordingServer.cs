/*
 * Gives each test a local HTTP server that records the method, path and query, and User-Agent of
 * each request, then answers with an empty 200. It also puts shared statics back to a
 * fresh-install start: both conversion flags to 0, the network to reachable, and console output
 * into a buffer read through Output. Dispose restores the console and closes the listener, so
 * tests wrap it in using.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web;
using UnityEngine;
using Xunit;

// PlayerPrefs、Application、コンソールを共有するため、テストは一つずつ実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jp.co.art.sdk.tests
{
	/// <summary>
	/// @class RecordingServer
	/// @brief 受け取った要求を記録するテスト用サーバー
	/// @details 127.0.0.1 の空きポートで待ち受け、200 を返します。
	/// 	作成時に送信済みフラグとネットワーク状態を戻し、標準出力を記録します。
	/// </summary>
	public sealed class RecordingServer : IDisposable
	{
		/// listener 待ち受けに使う HttpListener
		private readonly HttpListener listener = new HttpListener();

		/// output 記録中の標準出力
		private readonly StringWriter output = new StringWriter();

		/// console 元の標準出力
		private readonly TextWriter console = Console.Out;

		/// @brief サーバーの URL(末尾の / なし)
		public readonly string Url;

		/// @brief 受け取った要求("メソッド パスとクエリ")
		public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

		/// @brief 受け取った要求の User-Agent ヘッダー
		public readonly ConcurrentQueue<string> UserAgents = new ConcurrentQueue<string>();

		public RecordingServer()
		{
			// Binding port 0 lets the OS pick a free port. The probe is stopped so HttpListener
			// can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			listener.BeginGetContext(onRequest, null);
			// The flags change only in memory, with no Save call, which is enough for the SDK code
			// in this process to act as on a first install.
			PlayerPrefs.SetInt(UtilConst.APP_CONVERSION_COMPLETED, 0);
			PlayerPrefs.SetInt(UtilConst.WEB_CONVERSION_COMPLETED, 0);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// From here until Dispose, every Console.WriteLine, including the stubs' output, goes
			// into the buffer instead of the terminal.
			Console.SetOut(output);
		}

		/// @brief 要求を記録して 200 を返す
		private void onRequest(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				context = listener.EndGetContext(result);
			}
			catch (Exception)
			{
				// EndGetContext throws once Dispose has closed the listener. Returning here ends
				// the accept loop.
				return;
			}
			// The next accept is armed before this request is handled, so a following request is
			// not missed.
			listener.BeginGetContext(onRequest, null);
			UserAgents.Enqueue(context.Request.UserAgent);
			Requests.Enqueue(context.Request.HttpMethod + " " + context.Request.RawUrl);
			// Both queues are filled before the response closes, so when the client's blocking
			// send returns, the request is already recorded.
			context.Response.Close();
		}

		/// @brief 標準出力に書かれた内容
		public string Output()
		{
			return output.ToString();
		}

		/// @brief URL のクエリを取り出す
		public static NameValueCollection Query(string url)
		{
			// The string must contain '?'. Everything from it on is parsed, and the leading '?' is
			// ignored: "GET /p/cv?_app=123" gives _app = "123".
			return HttpUtility.ParseQueryString(url.Substring(url.IndexOf('?')));
		}

		public void Dispose()
		{
			// The console is restored first, so output written after the test returns goes to the
			// real terminal.
			Console.SetOut(console);
			listener.Close();
		}
	}
}
