// スタンドイン(stand-in): Unity エンジンの WWW クラスの代替。HttpClient で要求を送信する。
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// @class WWW
	/// @brief HTTP で要求を送信するクラス
	/// @details コンストラクタは応答を受け取るまで戻りません。
	/// </summary>
	public class WWW
	{
		/// client 送信に使う HttpClient
		private static readonly HttpClient client = new HttpClient();

		/// @brief 要求した URL
		public string url { get; private set; }

		/// @brief 失敗の内容(2xx の応答では null)
		public string error { get; private set; }

		/// @brief ヘッダーを付けて url に要求を送る
		/// @details postData が null なら GET、そうでなければそれを本文として POST する
		/// @param url 送信先 URL
		/// @param postData 送信する本文
		/// @param headers 付けるヘッダー
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
				}
				foreach (KeyValuePair<string, string> header in headers)
				{
					request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
				// Waits for the response here, whereas Unity's WWW returns at once and finishes in
				// the background.
				using (HttpResponseMessage response = client.Send(request))
				{
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
		}

		/// @brief 文字列を UTF-8 で URL エンコードする
		/// @return s が null の場合は null
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
