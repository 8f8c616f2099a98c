// スタンドイン(stand-in): Unity エンジンの SystemInfo クラスの代替。このマシンの情報を返す。
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// @class SystemInfo
	/// @brief 端末情報を返すクラス
	/// @details このマシンの OS、アーキテクチャ、マシン名を端末の情報として返します。
	/// </summary>
	public static class SystemInfo
	{
		/// @brief OS の説明を取得する
		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}

		/// @brief 端末の機種(このマシンのアーキテクチャ)を取得する
		public static string deviceModel
		{
			get { return RuntimeInformation.OSArchitecture.ToString(); }
		}

		/// @brief 端末名(このマシンの名前)を取得する
		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		/// @brief 端末を一意に表す ID を取得する
		/// @details マシン名の SHA-256 ハッシュの16進文字列。実行をまたいで変わらず、URL にそのまま使えます。
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}
}
