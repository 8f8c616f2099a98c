// スタンドイン(stand-in): Unity エンジンの Application クラスの代替。
using System;

namespace UnityEngine
{
	/// <summary>
	/// @class Application
	/// @brief 端末のネットワーク状態とブラウザ起動を扱うクラス
	/// </summary>
	public static class Application
	{
		/// @brief 端末のネットワーク到達状態(設定しない限り到達可能)
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// @brief URL をブラウザで開く
		/// @details このマシンにはブラウザがないため、開く URL を「OpenURL 」に続けて標準出力に一行で出力します。
		public static void OpenURL(string url)
		{
			// Unity opens the URL in a browser; this stub only prints it.
			Console.WriteLine("OpenURL " + url);
		}
	}
}
