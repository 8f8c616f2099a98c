using UnityEngine;

namespace jp.co.art.sdk
{
	/// <summary>
	/// @class Conversion
	/// @brief コンバージョン（計測）のためのクラス
	/// @details ＡＲＴ広告プラットフォームでコンバージョン（計測）するためのクラスです。
	/// 	起動時、計測URLにアクセスしコンバージョンデータを送信し、
	///		起動ページURLをリダイレクト先として計測URLをブラウザで開きます。
	/// </summary>
	public class Conversion
	{
		/// baseAdManager ベースとなるメソッドが格納されているBaseAdManager
		private BaseAdManager baseAdManager;

		/// @brief コンストラクタ
		/// 計測用クラスです。
		/// ArtAdManagerのインスタンス化に引数で送られたベースとなるurlと
		/// appIdを使い作ったobjectを受け取ります。
		/// @param baseAdManager ベースとなるmethodが格納されている
		/// 	インスタンス化したオブジェクト
		/// @return なし
		/// @exception なし
		public Conversion(BaseAdManager baseAdManager)
		{
			this.baseAdManager = baseAdManager;
		}

		/// @brief コンバージョン送信メソッド
		/// @details 未送信の場合のみ、計測URLにHTTPリクエストを送信し、
		/// 送信済みとして保存する。
		/// @param xevent アクセス時のイベント区分:0=インストール、
		/// 	1=起動、2=その他
		/// @return なし
		/// @exception なし
		private void sendConversion(int xevent)
		{
			// Offline, this returns without setting the flag, so the next call tries again.
			if (!UtilMisc.isConnected())
			{
				return;
			}
			if (baseAdManager.isAppConversionCompleted()) 
			{
				// すでに送信済み
				return;
			}
			string convUrl = this.getConversionUrl(xevent);
			
			UtilMisc.sendHttpRequest(convUrl);
			// The flag is set as soon as the request is issued. The response is not checked here.
			baseAdManager.setAppConversionCompleted("sendConversion");
		}

		/// @brief コンバージョン送信メソッド
		/// @details 未送信の場合のみ、起動時表示ページUrlをリダイレクト先とした
		/// 計測URLをopenUrlで開き、送信済みとして保存する。
		/// @param startPageUrlは起動時表示ページUrl
		/// 	（https://play.google.com/store/apps/details?id=jp.co.art.sdk.testapp）
		/// @return なし
		/// @exception なし
		public void sendConversion(string startPageUrl)
		{
			// The app conversion runs first and does not depend on the web one, so it is sent even
			// when startPageUrl is empty.
			sendConversion(UtilConst.XEVENT_START);

			if (!UtilMisc.isConnected())
			{
				return;
			}
			if (baseAdManager.isWebConversionCompleted()) 
			{
				// すでに送信済み
				return;
			}
			// With no start page there is nothing to open, so the web conversion is marked done
			// without a request. A later call that has a URL will not open it.
			if (string.IsNullOrEmpty(startPageUrl))
			{
				baseAdManager.setWebConversionCompleted("sendConversion");
				return;
			}

			string convUrl = this.getConversionUrl(UtilConst.XEVENT_START, startPageUrl);
			Debug.Log("sendConversion URL. " + convUrl);
			// Opens the measurement URL in the external browser, which redirects to startPageUrl.
			Application.OpenURL(convUrl);
			baseAdManager.setWebConversionCompleted("sendConversion");
		}

		/// @brief コンバージョン送信URL取得メソッド
		/// Webコンバージョンのパラメータ作り、リダイレクトを取得する。
		/// @param xevent アクセス時のイベント識別パラメータ:install=0 start=1 other=2
		/// @return 送信先URL and Urlにエンコード後redirectをつけて
		/// パラメータを作ったString型URLを返します。
		/// @exception エンコード失敗した時の例外
		private string getConversionUrl(int xevent)
		{
			// The app conversion passes no redirect, so its URL ends with _rurl=default.
			return getConversionUrl(xevent, null);
		}
				


				/// _rurl(redirectのキー)
				/// @brief コンバージョン送信URL取得メソッド
				/// @details
				/// @param xevent   アクセス時のイベント識別パラメータ:install=0 
				/// 	start=1 other=2
				/// @param redirect コンバージョン送信URL(androidのみ有効)
				/// @return String webConversionのパラメータ作ったString型URLを返す。
				/// @exception エンコード失敗した時の例外
				private string getConversionUrl(int xevent, string redirect)
				{
			// Example: app 12, xuid "abc", xuniq "d1" and event 1 give
			// "/p/cv?_app=12&_xuid=abc&_xuniq=d1&_xevent=1".
			string convUrl =
				string.Format(UtilConst.URL_CONVERSION,
					baseAdManager.getAppId(), baseAdManager.getXuid(), baseAdManager.getXuniq(), xevent);
						if (UtilConst.TEST) {
								convUrl = convUrl + "&" + UtilConst.URL_PARAM_TEST_MODE + "=1";
						}
						string rurl = "default";
						if (!string.IsNullOrEmpty (redirect)) {
								rurl = redirect;
						}
						
						// OpenUriで遷移を行うと、NULLは遷移しない為デフォルト値を入れる
						// (Android 2.3.6時にギャラリーが開く不具合を防ぐため)
						convUrl = convUrl + "&_rurl=" + WWW.EscapeURL (rurl);

						// The path starts with a slash, so serverUrl should not end with one.
						return baseAdManager.getSeverUrl () + convUrl;
			}
	}
}
