// スタンドイン(stand-in): Unity エンジンの WWW クラスの代替。HttpClient で POST を送信する。
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// @class WWW
	/// @brief HTTP で POST を送信するクラス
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

		/// @brief フォームのフィールドを application/x-www-form-urlencoded の本文として url に POST する
		/// @param url 送信先 URL
		/// @param form 送信するフォーム
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				using (HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult())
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
