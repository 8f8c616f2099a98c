using System;

namespace jp.co.art.sdk.example
{
	/// <summary>
	/// @class Program
	/// @brief ゲームのスクリプトの代わりに SDK を呼び出す例
	/// @details 使い方: SERVER_URL APP_ID START_PAGE_URL CV_POINT [BUID] [PRICE]
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.Error.WriteLine("usage: SERVER_URL APP_ID START_PAGE_URL CV_POINT [BUID] [PRICE]");
				return 1;
			}
			// int.Parse throws FormatException if APP_ID is not a whole number.
			ArtAdManager adManager = new ArtAdManager(args[0], int.Parse(args[1]));
			adManager.sendConversion(args[2]);

			ArtLtvManager ltvManager = new ArtLtvManager(adManager);
			// The price goes before the send that carries it, because each send clears it
			// afterwards.
			if (args.Length > 5)
			{
				ltvManager.setPrice(int.Parse(args[5]));
			}
			if (args.Length > 4)
			{
				ltvManager.sendLtvConversion(int.Parse(args[3]), args[4]);
			}
			else
			{
				ltvManager.sendLtvConversion(int.Parse(args[3]));
			}
			return 0;
		}
	}
}
