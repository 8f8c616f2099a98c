using System.Collections.Generic;
using UnityEngine;



namespace jp.co.art.sdk
{
	/// <summary>
	/// @class UtilMisc
	/// @brief SDKをサポートするクラス
	/// @details ネットワークの確認や、Http通信を行うメソッドがあります。
	/// @date 2013/12/4
	/// </summary>
	public static class UtilMisc
	{
		/// @brief ネットワーク到達メソッド
		/// @details ネットワークにつながっていないときは、
		/// 警告を出力してfalseを返すが、
		/// つながった時はtrueを返します。
		/// @param なし
		/// @return true=ネットワークに到達できます
		/// @exception なし
		/// @date 2013/11/21
		public static bool isConnected()
		{
			// Only NotReachable counts as offline. Reachability does not show whether the server
			// answers.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.LogWarning("network connection error");
				return false;
			}
			return true;
		}

		/// @brief HTTPを送信するメソッド
		/// @details URLにアクセスする際に、ユーザーエージェントをつけて、アクセスします。
		/// @param url アクセスサーバーが格納されているURL
		/// @return なし
		/// @exception なし
		/// @date 2013/12/4
		public static void sendHttpRequest(string url)
		{
			sendHttpRequest(url, string.Empty);
		}

		/// @brief HTTPを送信するメソッド
		/// @details URLにアクセスする際に、ユーザーエージェントをつけて、アクセスします。
		/// @param url アクセスサーバーが格納されているURL
		/// @return なし
		/// @exception なし
		/// @date 2013/12/4
		public static void sendHttpRequest(string url, string text)
		{
			// Checked again here so that callers which skip the check still never send while
			// offline.
			if (!isConnected())
			{
				return;
			}
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("User-Agent", string.Format(UtilConst.SDK_USER_AGENT,
				SystemInfo.operatingSystem, SystemInfo.deviceModel, SystemInfo.deviceName));
			// Null post data makes this a GET. The request starts here and this method does not
			// wait for it to finish.
			WWW www = new WWW(url, null, header);
			Debug.Log("request url. " + www.url);
			// サーバーとの接続で起こるエラー(例:存在しないドメインに接続 or 存在しないページへ接続)
			// 接続に関するエラーは、失敗時にnullが返ってきます
			// @see http://docs.unity3d.com/Documentation/ScriptReference/WWW-error.html
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogWarning("sendHttp error . " + www.error);
			}
		}
	}
}
