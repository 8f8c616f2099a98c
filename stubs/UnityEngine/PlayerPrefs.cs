// スタンドイン(stand-in): Unity エンジンの PlayerPrefs クラスの代替。値をプログラムごとのファイルに保存する。
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// @class PlayerPrefs
	/// @brief キーと値を保存するクラス
	/// @details Save で値をファイルに書き、次に同じプログラムが起動した時に読み込みます。
	/// 	ファイルはローカルアプリケーションデータ下の、起動したアセンブリ名のフォルダに置きます。
	/// </summary>
	public static class PlayerPrefs
	{
		/// path 保存先ファイルのパス
		private static readonly string path = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
			Assembly.GetEntryAssembly().GetName().Name, "PlayerPrefs.json");

		/// values 保存されている値
		private static readonly Dictionary<string, string> values = load();

		/// @brief 保存先ファイルから値を読み込む
		/// @return ファイルがない場合は空の値
		private static Dictionary<string, string> load()
		{
			if (!File.Exists(path))
			{
				return new Dictionary<string, string>();
			}
			return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
		}

		/// @brief 文字列を取得する
		/// @return キーがない場合は空文字列
		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : string.Empty;
		}

		/// @brief 整数を取得する
		/// @return キーがない場合は0
		public static int GetInt(string key)
		{
			int value;
			// Parses the stored text, so a value set with SetString is readable here, whereas
			// Unity keeps int and string values apart.
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		/// @brief 文字列を設定する
		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		/// @brief 整数を設定する
		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		/// @brief 値をファイルに書き込む
		/// @exception 書き込みに失敗した時:PlayerPrefsException
		public static void Save()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, JsonSerializer.Serialize(values));
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				throw new PlayerPrefsException(ex.Message);
			}
		}
	}
}
