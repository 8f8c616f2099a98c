// スタンドイン(stand-in): Unity エンジンの PlayerPrefsException クラスの代替。
using System;

namespace UnityEngine
{
	/// <summary>
	/// @class PlayerPrefsException
	/// @brief PlayerPrefs の処理に失敗した時の例外
	/// </summary>
	public class PlayerPrefsException : Exception
	{
		/// @brief コンストラクタ
		/// @param error 失敗の内容
		public PlayerPrefsException(string error) : base(error)
		{
		}
	}
}
