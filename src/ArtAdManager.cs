using UnityEngine;

namespace jp.co.art.sdk
{
	/// <summary>
	/// @fn ArtAdManager
	/// @brief ART広告プラットフォームを呼び出すクラス
	/// @details ART広告プラットフォームのAPIを呼び出す場合、
	/// 	このクラスのオブジェクトをインスタンス化します。
	/// @param serverUrl ART広告プラットフォームのベースURL
	/// @param appId ART広告プラットフォームで発行されるAPP_ID
	/// @return なし
	/// @exception なし
	/// @date 2013/11/21
	/// @version 1.0.0
	/// </summary>
	public class ArtAdManager
	{
		/// _baseAdManager ベースとなるメソッドが格納されているBaseAdManager
		private BaseAdManager baseAdManager;

		/// _conversion 計測用クラス
		private Conversion conversion;

		/// @brief セットアップを行うコンストラクタ
		/// @details ART広告プラットフォームを呼び出すクラスです。
		/// 	ART広告プラットフォームのサーバーURLとアプリケーションIDを
		/// 	引数に渡す事で初期化され、広告配信に必要な
		/// 	基礎情報を取得します。
		/// @param serverUrl ART広告プラットフォームのサーバーURL
		/// @param appId ART広告プラットフォームが発行するアプリケーションID
		/// @return なし
		/// @exception なし
		public ArtAdManager(string serverUrl, int appId)
		{
			// BaseAdManager must exist before Conversion, because its constructor stores the
			// device id and reads the saved sent flags that Conversion checks.
			baseAdManager = new BaseAdManager(serverUrl, appId);
			conversion = new Conversion(baseAdManager);
		}

		/// @brief コンバージョンを送信するメソッド
		/// @details アプリケーションインストール時（アプリケーションの立ち上げ）に
		/// 	ART広告プラットフォームのコンバージョンをサーバーに送信します。
		/// @param startPageUrl Androidのみ有効。コンバージョン計測を行う、
		/// 	Google Playに表示されるアプリケーションの起動ページURL
		/// 	(https://play.google.com/store/apps/details?id=jp.co.art.sdk.testapp)
		/// @return なし
		/// @exception なし
		public void sendConversion(string startPageUrl)
		{
			// Each conversion kind is skipped once its completed flag is set, so this can be
			// called on every launch.
			conversion.sendConversion(startPageUrl);
		}

		/// @fn getBaseAdManager
		/// @brief ベースとなるBaseAdManagerを取得する。
		/// @param なし
		/// @return BaseAdManager
		/// @exception なし
		public BaseAdManager getBaseAdManager()
		{
			return baseAdManager;
		}
	}
}
