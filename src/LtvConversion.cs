using System.Collections;
using System.Text;
using UnityEngine;


namespace jp.co.art.sdk
{
	/// <summary>
	/// @class LtvConversion
	/// @brief 名寄せのためのクラス
	/// @details ＡＲＴ広告プラットフォームでユーザーの行動を明確にするためのクラスです。
	/// ユーザーが起こした、アイテム購入、ランキングの獲得などを
	/// あるキーを使って数値化した情報を送信していきます。
	/// </summary>
	public class LtvConversion
	{
		/// paramMap 取引金額(price)、商品(sku)、buid、 任意のパラメータ
		/// baseAdManager ベースとなるメソッドが格納されているBaseAdManager
		private Hashtable paramMap;
		private BaseAdManager baseAdManager;

		/// @brief コンストラクタ
		/// 名寄せするために観測をするクラスです。
		/// adManagerを変数に登録
		/// paramMapに値を入れるクラスを作る。
		/// @param baseAdmanger ベースとなるメソッドが格納されている
		/// 	BaseAdManagerを使用する。
		/// @return なし
		/// @exception なし
		public LtvConversion(BaseAdManager baseAdmanager)
		{
			this.baseAdManager = baseAdmanager;
			// Keys are unique, so adding the same key again replaces its earlier value.
			this.paramMap = new Hashtable();
		}

		/// @brief LTV(名寄せ)のコンバージョン送信メソッド
		/// ネットが使えない時は送信をしない。
		/// 設定したパラメータは送信ごとに消去する。
		/// @param　なし
		/// @return なし
		/// @exception なし
		public void sendLtvConversion()
		{
			if (!UtilMisc.isConnected())
			{
				// Cleared even when offline, so stale parameters are not carried into the next
				// send. Offline sends are dropped, not queued.
				paramMap.Clear();
				return;
			}
			string ltvConvUrl = getLtvConversionUrl();
			// Cleared after the URL is built from the map and before the request is issued.
			paramMap.Clear();
			UtilMisc.sendHttpRequest(ltvConvUrl);
		}

		/// @brief 名寄せのコンバージョン送信URLを取得するメソッド
		/// @details 名寄せのコンバージョン送信URLにパラメータを付けてURL
		/// を作るメソッド
		/// @param　なし
		/// @return string LTV(名寄せ)送信先URLとLTV(名寄せ)のパラメータをつけた文
		///	   をString型に返します。
		/// @exception なし
		private string getLtvConversionUrl()
		{
			string ltvConvUrl =
				string.Format(UtilConst.URL_LTV_CONVERSION,
					baseAdManager.getAppId(), baseAdManager.getXuid(), baseAdManager.getXuniq());
			string prm = getParams();
			// An empty map yields the base URL with no trailing "&".
			if (!string.IsNullOrEmpty(prm))
			{
				ltvConvUrl = ltvConvUrl + "&" + prm;
			}
			return baseAdManager.getSeverUrl() + ltvConvUrl;
		}

		/// @brief パラメータを設定
		/// @details LTV（名寄せ）のパラメータを作りpramsに挿入していくメソッド
		/// @param key Hashtableにいれるパラメータ
		/// 	cvpoint(名寄せを行う時に必要なオリジナルキーとして使われる)
		/// @param 送信に含ませたい任意のパラメータ
		/// 	任意のパラメータはnullが許されている
		/// @return なし
		/// @exception なし
		public void addParam(string key, string val)
		{
			// Null or empty keys are ignored without notice. The value may be null.
			if (!string.IsNullOrEmpty(key))
			{
				paramMap[key] = val;
			}
		}

		/// @brief パラメータを設定
		/// @details キーと任意のパラメータを送信するパラメータに
		/// 設定し、paramsに挿入するメソッドです
		/// @param key Hashtableにいれるパラメータ(名寄せを行う時に
		/// 	必要なオリジナルキーとして使われる)
		/// @param val 送信に含ませたい任意のパラメータ
		/// @return なし
		/// @exception なし
		public void addParam(string key, int val)
		{
			// Stored as a string because getParams casts every value to string.
			addParam(key, val.ToString());
		}

		/// @brief パラメータを取得
		/// @details データストレージに保存されたLTV（名寄せ）のパラメータを作りpramsに挿
		/// 入し、返します
		/// @param　なし
		/// @return StringBuilder キーとキーの対応する値がセットされた
		/// 	送信したい任意のパラメータを返す(存在しない場合はstring.Emptyを返す)				
		/// @exception なし
		private string getParams()
		{
			StringBuilder sb = new StringBuilder();
			bool first = false;
			string key;
			string val;
			string arg;
			if (paramMap.Count != 0) {
				// Hashtable enumeration order is not defined, so parameter order in the URL can
				// differ between sends.
				foreach (DictionaryEntry a in paramMap) {
					key = (string)a.Key;
					// _app, _xuid and _xuniq are dropped, so callers cannot replace the values
					// already in the base URL.
					if (isDuplicateKey(key)) {
						continue;
					}
					val = (string)a.Value;
					// Only the value is escaped and the key is appended as given. For example,
					// _price with 100 gives "_price=100".
					arg = key + "=" + WWW.EscapeURL(val);
					if (first) {
						sb.Append("&");
					} else {
						first = true;
					}
					sb.Append(arg);
					first = true;
				}						
			}
			return sb.ToString();
		}

		/// @brief 送信禁止パラメータの確認
		/// @details 送信禁止パラメータかどうかを調べる
		/// @param key パラメータを検査するキー
		/// @return true=送信禁止パラメータ false=送信可能なパラメータ
		/// @exception　なし
		private bool isDuplicateKey(string key)
		{
			// The comparison is exact and case-sensitive.
			for (int i = 0; i < UtilConst.SINGLE_KEY_ARRAY.Length; i++)
			{
				if (key.Equals(UtilConst.SINGLE_KEY_ARRAY[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
