// スタンドイン(stand-in): Unity エンジンの WWWForm クラスの代替。
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// @class WWWForm
	/// @brief WWW で送信するフォームのフィールドを持つクラス
	/// </summary>
	public class WWWForm
	{
		/// fields フィールドの名前と値
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		/// @brief フィールドを追加する
		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}
