// スタンドイン(stand-in): Unity エンジンの NetworkReachability 列挙型の代替。
namespace UnityEngine
{
	/// <summary>
	/// @brief 端末のネットワーク到達状態
	/// </summary>
	public enum NetworkReachability
	{
		/// NotReachable ネットワークに到達できない
		NotReachable,

		/// ReachableViaLocalAreaNetwork ネットワークに到達できる
		ReachableViaLocalAreaNetwork
	}
}
