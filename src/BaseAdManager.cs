using System;
using UnityEngine;

namespace jp.co.art.sdk
{
	/// <summary>
	/// @class BaseAdManager
	/// @brief ART広告プラットフォーム呼び出しのためのベースとなるクラス
	/// @details ArtAdManager,Conversion,LtvConversionの三つのクラスを使い
	///		広告の配信を行うための基礎情報を取得する。
	///		さらに、端末に対する重複のない値を生成するメソッドや、
	///		取り出す事を行うメソッドなどを格納している。
	/// @param serverUrl ART広告プラットフォームのサーバーURL
	/// @param appId ART広告プラットフォームが発行するアプリケーションID
	/// @return なし
	/// @exception なし
	/// @date 2013/11/21 
	/// @version 1.0.0  
	/// </summary>
	public class BaseAdManager
	{
		/// _userAgent UserAgent(HTTP_USER_AGENTとして使われる)
		private string userAgent;

		/// _xuniq xuniq(端末を一意に表すID)
		private string xuniq = string.Empty; 

		/// _appId アプリケーションID(ART広告プラットフォームが発行するアプリケーションID)
		private string appId = string.Empty; 

		/// _appOptions アプリケーションオプション
		private string appOptions = string.Empty;

		/// _installCv 端末上にコンバージョンデータが保存されているか
		private bool installCv;

		/// _webConversionCompleted Web端末がコンバージョンの成功・失敗を答える
		private bool webConversionCompleted;

		/// _appConversionCompleted App端末がコンバージョンの成功・失敗を答える
		private bool appConversionCompleted;

		/// _xuid 端末が持つXuid
		private string xuid = string.Empty;

		/// _xroute 端末が持つXroute
		private string xroute = string.Empty;

		/// serverUrl ART広告プラットフォームから提供されるURL
		private string serverUrl = string.Empty;

		/// @brief コンストラクタ
		/// @details ArtAdManagerのインスタンス化ができた時点で、
		/// 	ART広告プラットフォームのサーバーURLとApp_idが小文字、大文字で取得され
		///		初期化される。
		/// @param serverUrl ART広告プラットフォームから提供されるURL
		/// @param appId アプリケーションID
		/// @return なし
		/// @exception なし
		public BaseAdManager(string serverUrl, int appId)
		{
			this.serverUrl = serverUrl;
			this.appId = appId.ToString();
			// xuniq is always the current device identifier. It is written to PlayerPrefs on every
			// construction, not read back.
			setXuniq();
			// Missing PlayerPrefs keys give empty strings and 0, so on a fresh install both flags
			// read as not yet sent.
			loadConversion();
			// For OS "Android OS 4.4", model "M1" and name "N1" this gives
			// ARTSDK/Unity/v1.0/HEAD/Android OS 4.4/M1/N1.
			userAgent = string.Format(UtilConst.SDK_USER_AGENT,
				SystemInfo.operatingSystem, SystemInfo.deviceModel, SystemInfo.deviceName);
		}

		/// @brief コンバージョンデータの取得を行うメソッド
		/// @details PlayerPrefsに保存された_xuid、_xrouteと
		/// コンバージョン送信済みフラグを読み込みます。
		/// @param　なし
		/// @return なし
		/// @exception PlayerPrefs処理の例外、PlayerPrefsException
		private void loadConversion()
		{
			try
			{
				 xuid = PlayerPrefs.GetString("xuid");
				xroute = PlayerPrefs.GetString("xroute");
				// PlayerPrefs has no bool type, so the flags are stored as ints and only 1 counts
				// as completed.
				this.webConversionCompleted = PlayerPrefs.GetInt(UtilConst.WEB_CONVERSION_COMPLETED) == 1;
				this.appConversionCompleted = PlayerPrefs.GetInt(UtilConst.APP_CONVERSION_COMPLETED) == 1;
			}
			catch (PlayerPrefsException ex) 
			{
				// Failures are only logged, so construction does not fail here. Fields read before
				// the failure keep their values, and the rest keep their defaults.
				Debug.LogWarning("loadConversion failed PlayerPrefs. " + ex.Message);
			}
			catch (Exception ex) 
			{
				Debug.LogWarning("loadConversion failed. " + ex.Message);
			}
		}
		
		/// @brief Xuniqの取得と保存を行うメソッド
		/// @details 端末に対する値であるXuniqを生成し、PlayerPrefsにKey=xuniqで保存し、
		/// プロパティを更新する。
		/// @param なし
		/// @return なし
		/// @exception SetString処理の例外:PlayerPrefsException
		private void setXuniq()
		{
			xuniq = UtilConst.DEVICE_ID;
			try
			{
				// If the save fails, xuniq still holds the device id in memory, so the URLs built
				// in this run still carry it.
				PlayerPrefs.SetString("xuniq", xuniq);
				PlayerPrefs.Save();
			}
			catch (PlayerPrefsException ex) 
			{
				Debug.LogWarning("xuniq failed PlayerPrefs. " + ex.Message);
			}
			catch (Exception ex) 
			{
				Debug.LogWarning("xuniq failed." + ex.Message);
			}
		}

		/// @brief _xuidを取得するメソッド
		/// @details 端末に対する値であるXuidを取得します。
		/// @return string 端末に対する値であるXuid
		/// @exception なし
		public string getXuid()
		{
			return xuid;
		}

		/// @brief Xuniqを取得するメソッド
		/// @details 端末に対する値であるXuniqを取得します。
		/// @return string 端末に対する値であるXuniq
		/// @exception なし
		public string getXuniq()
		{
			return xuniq;
		}

		/// @fn getAppId
		/// @brief AppIdを取得するメソッド
		/// @details 端末に対するアプリケーションIDを取得します。
		/// @param なし
		/// @return string 端末に対するアプリケーションID
		/// @exception なし
		public string getAppId()
		{
			return appId;
		}

		/// @brief SeverUrlを取得するメソッド
		/// @details サーバーのURLを取得するメソッド
		/// @param なし
		/// @return string serverUrlを型返還して返す
		/// @exception なし
		public string getSeverUrl()
		{
			return serverUrl;
		}

		/// @brief webConversionCompletedを保存するメソッド
		/// @details コンバージョンが完了した時に
		/// 	PlayerPrefsにwebConversionCompletedを保存します。
		/// @param なし
		/// @return なし
		/// @exception PlayerPrefsException
		public void setWebConversionCompleted(string msg)
		{
			// The in-memory flag is set before saving. If the save fails, later calls in this run
			// still see the conversion as sent, but the next launch reads it as unsent.
			webConversionCompleted = true;
			try
			{
				PlayerPrefs.SetInt(UtilConst.WEB_CONVERSION_COMPLETED, 1);
				PlayerPrefs.Save();
			}
			catch (PlayerPrefsException ex) 
			{
				// msg names the caller, so the log shows which send set the flag.
				Debug.LogWarning(msg +" WebConversionCompleted PlayerPrefs failed. \n" + ex.Message);
			}
			catch (Exception ex) 
			{
				Debug.LogWarning(msg+" WebConversionCompleted failed. \n" + ex.Message);
			}
		}

		/// @brief webConversionCompletedを取得するメソッド
		/// @details webのコンバージョンが取得できたかどうか判断する時に呼びだされます。
		/// 	webConversionCompletedを返します。
		/// @param なし
		/// @return bool webConversionCompleted
		/// @exception なし
		public bool isWebConversionCompleted()
		{
			return webConversionCompleted;
		}

		/// @brief appConversionCompletedを保存するメソッド
		/// @details コンバージョンが完了した時に
		/// 	PlayerPrefsにappConversionCompletedを保存する
		/// @param なし
		/// @return なし
		/// @exception なし
		public void setAppConversionCompleted(string msg)
		{
			// Same order as the web flag: memory first, then storage. A failed save therefore only
			// affects later launches.
			appConversionCompleted = true;
			try
			{
				PlayerPrefs.SetInt(UtilConst.APP_CONVERSION_COMPLETED, 1);
				PlayerPrefs.Save();
			}
			catch (PlayerPrefsException ex) 
			{
				Debug.LogWarning(msg + " AppConversionCompleted PlayerPrefs failed. \n" + ex.Message);
			}
			catch (Exception ex) 
			{
				Debug.LogWarning(msg + " AppConversionCompleted failed. \n" + ex.Message);
			}
		}

		/// @brief appConversionCompletedを取得するメソッド
		/// @details appのコンバージョンが取得できたかどうか判断する時に呼びだされます
		/// appConversionCompletedを返します。
		/// @param なし
		/// @return bool appConversionCompleted 
		/// @exception なし
		public bool isAppConversionCompleted()
		{
			return appConversionCompleted;
		}
	}
}
