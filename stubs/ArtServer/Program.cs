// スタンドイン(stand-in): ART広告プラットフォームのサーバーの代替。受け取った要求を表示し、200 を返す。
using System;
using System.IO;
using System.Net;

namespace ArtServer
{
	/// <summary>
	/// @class Program
	/// @brief ART広告プラットフォームのサーバーのスタンドイン
	/// @details http://localhost:PORT/ で待ち受け、要求ごとにメソッド、パスとクエリ、User-Agent ヘッダー、本文を一行で表示し、
	/// 	空の本文で 200 を返します。止められるまで動き続けます。
	/// @param args PORT(省略時は8080)
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			string prefix = "http://localhost:" + (args.Length > 0 ? args[0] : "8080") + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("ArtServer listening on " + prefix);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				using (StreamReader reader = new StreamReader(context.Request.InputStream))
				{
					Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl + " User-Agent: " + context.Request.UserAgent + " " + reader.ReadToEnd());
				}
				context.Response.Close();
			}
		}
	}
}
