// スタンドイン(stand-in): Unity エンジンの Debug クラスの代替。ログをコンソールに出力する。
using System;

namespace UnityEngine
{
	/// <summary>
	/// @class Debug
	/// @brief ログを出力するクラス
	/// </summary>
	public static class Debug
	{
		/// @brief メッセージを標準出力に出力する
		public static void Log(string message)
		{
			Console.WriteLine(message);
		}

		/// @brief 警告を標準エラー出力に出力する
		public static void LogWarning(string message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
