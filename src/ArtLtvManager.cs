using UnityEngine;

namespace jp.co.art.sdk
{
	/// <summary>
	/// @fn ArtLtvManager
	/// @brief ART広告プラットフォームを呼び出すクラス
	/// @details ART広告プラットフォームのAPIを呼び出す場合、
	/// 	このクラスのオブジェクトをインスタンス化します。
	/// @param adManager 初期化済みのArtAdManager
	/// @return なし
	/// @exception なし
	/// @date 2013/11/21
	/// @version 1.0.0
	/// </summary>
	public class ArtLtvManager
	{
		/// _baseAdManager ベースとなるメソッドが格納されているBaseAdManager
		private BaseAdManager baseAdManager;

		/// _ltvConversion ユーザーの行動を精査するクラス
		private LtvConversion ltvConversion;

		/// ArtAdManager ART広告プラットフォームのベースとなるクラス
		private ArtAdManager adManager;

		/// @brief コンストラクタ
		/// @details ユーザーの行動を精査するobjectを作成するクラスです
		/// ArtAdManagerのインスタンス化に引数でベースとなるurl、appIdを渡し、
		/// その引数を用いて初期化し、広告配信に必要な基礎情報を取得します。
		/// @param adManager AdManagerの値をここから取得
		/// @return なし
		/// @exception なし
		public ArtLtvManager(ArtAdManager adManager)
		{
			this.adManager = adManager;
			// Shares the adManager's BaseAdManager, so both managers use the same app id, xuid and
			// xuniq.
			baseAdManager = this.adManager.getBaseAdManager();
			ltvConversion = new LtvConversion(baseAdManager);
		}

		/// @brief ユーザーの行動を名寄せするcvPointを送信する
		/// @details ユーザーの行動を名寄せする時に必要なidに見たてるpoint、この場合はcvPointを送信する。
		/// @param cvPoint 特定のユーザーの行動とみなすために、認識させるための数値
		/// @return なし
		/// @exception なし
		public void sendLtvConversion(int cvPoint)
		{
			// Parameters added earlier, such as a price from setPrice, stay in the map and go out
			// with this send. The map is emptied after every send attempt, connected or not.
			ltvConversion.addParam(UtilConst.URL_PARAM_CV_POINT, cvPoint.ToString());
			ltvConversion.sendLtvConversion();
		}

		/// @brief ユーザーの行動を名寄せするcvPointを送信する
		/// @details ユーザーの行動を名寄せする時に必要なidに見たてるpoint、
		/// この場合はcvPointを送信する。
		/// buidの必要なアプリ、広告の場合はこのメソッドを使用する。
		/// (jp.co.art.sdk.testapp参考)
		/// @param cvPoint 特定のユーザーの行動とみなすために、認識させるための数値
		/// @return なし
		/// @exception なし
		public void sendLtvConversion(int cvPoint, string buid)
		{
			ltvConversion.addParam(UtilConst.URL_PARAM_CV_POINT, cvPoint.ToString());
			// addParam only skips null or empty keys, so a null or empty buid is still stored
			// under _buid.
			ltvConversion.addParam(UtilConst.URL_PARAM_BUID, buid);
			ltvConversion.sendLtvConversion();
		}

		/// @brief 取引額を送信するメソッド
		/// @details ユーザーが実際に行動を起こした時の取引額を送信する
		/// @param price 取引額
		/// @return なし
		/// @exception なし
		public void setPrice(int price)
		{
			// Only stores the price. Nothing is sent until sendLtvConversion, so call this before
			// it.
			ltvConversion.addParam(UtilConst.URL_PARAM_PRICE, price);
		}
	}
}
