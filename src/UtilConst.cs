using UnityEngine;

namespace jp.co.art.sdk
{
	/// <summary>
	/// @class UtilConst
	/// @brief SDK内に出てくる定数をストックするクラス
	/// @details SDK内のクラスに存在し、値が変わる可能性のあるものを格納しています。
	/// 繰り返すものに関しては、定数化することで値の変更に強く
	/// バグを防ぐ値として使われます。
	/// </summary>
	public static class UtilConst
	{
		/// DEVICE_ID デバイスユニークネームを取得(一意に表す)
		public static readonly string DEVICE_ID = SystemInfo.deviceUniqueIdentifier;

		/// SDK_VERSION_STRING バージョンの記述
		public static readonly string SDK_VERSION_STRING = "v1.0";

		/// SDK_VERSION_MAJOR メジャーバージョンの記述
		public static readonly int SDK_VERSION_MAJOR = 1;

		/// SDK_VERSION_MINOR マイナーバージョンの記述
		public static readonly int SDK_VERSION_MINOR = 0;

		/// SDK_USER_AGENT ユーザーエージェントの記述
		public static readonly string SDK_USER_AGENT =
			"ARTSDK/Unity/v1.0/HEAD/{0}/{1}/{2}";

		/// URL_CONVERSION コンバージョン記述
		public static readonly string URL_CONVERSION =
			"/p/cv?_app={0}&_xuid={1}&_xuniq={2}&_xevent={3}";

		/// URL_LTV_CONVERSION ＬＴＶコンバージョン記述
		public static readonly string URL_LTV_CONVERSION =
			"/p/cv?_app={0}&_xuid={1}&_xuniq={2}";

		/// URL_OPEN_BROWSER ブラウザ起動記述
		public static readonly string URL_OPEN_BROWSER =
			"/p/ls?_app={0}&_xuid={1}&_xuniq={2}";

		/// URL_PARAM_TEST_MODE テストモードのフラグを立てる
		public static readonly string URL_PARAM_TEST_MODE = "_sdktest";

		/// URL_PARAM_CV_POINT 一意につくられる数値
		public static readonly string URL_PARAM_CV_POINT = "_cvpoint";

		/// URL_PARAM_BUID 世界に二つとない統合数値
		public static readonly string URL_PARAM_BUID = "_buid";

		/// URL_PARAM_PRICE 取引された金額
		public static readonly string URL_PARAM_PRICE = "_price";

		/// URL_PARAM_SKU アイテム、サービス商品、情報商品などを       
		/// 管理する上で必要なID（世界で一つのものを識別するためのコード）
		public static readonly string URL_PARAM_SKU = "_sku";

		/// URL_PARAM_OUT 広告からする行動のキーワード
		public static readonly string URL_PARAM_OUT = "_out";

		/// SINGLE_KEY_ARRAY 送信禁止パラメータ配列
		public static readonly string[] SINGLE_KEY_ARRAY = new string[]{"_app", "_xuid", "_xuniq"};

		/// XEVENT_INSTALL インストールイベント
		public static readonly int XEVENT_INSTALL = 0;

		/// XEVENT_START 起動時イベント
		public static readonly int XEVENT_START = 1;

		/// XEVENT_OTHERS インストール起動以外のイベント
		public static readonly int XEVENT_OTHERS = 2;

		/// WEB_CONVERSION_COMPLETED Webコンバージョン送信済みフラグのキー
		public static readonly string WEB_CONVERSION_COMPLETED = "__ART_WEB_CONVERSION_COMPLETED__";

		/// APP_CONVERSION_COMPLETED Appコンバージョン送信済みフラグのキー
		public static readonly string APP_CONVERSION_COMPLETED = "__ART_APP_CONVERSION_COMPLETED__";

		/// TEST テストやっている時のフラグ
		public static readonly bool TEST = false;

	}
}
