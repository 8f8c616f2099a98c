/*
 * Checks the LTV path. ArtLtvManager puts the cv point, buid and price into the query of a GET to
 * /p/cv, and drops buid and price after one send. A null buid goes out as an empty _buid. A key
 * added through addParam that the request already carries is not sent twice.
 */
using System.Collections.Specialized;
using Xunit;

namespace jp.co.art.sdk.tests
{
	/// <summary>
	/// @class LtvConversionTests
	/// @brief ArtLtvManager.sendLtvConversion のテスト
	/// </summary>
	public class LtvConversionTests
	{
		[Fact]
		public void sendLtvConversion_sendsCvPointBuidAndPrice()
		{
			using (RecordingServer server = new RecordingServer())
			{
				ArtLtvManager ltvManager = new ArtLtvManager(new ArtAdManager(server.Url, 123));
				ltvManager.setPrice(300);
				ltvManager.sendLtvConversion(5, "buid-1");

				string request = Assert.Single(server.Requests);
				Assert.StartsWith("GET /p/cv?", request);
				NameValueCollection query = RecordingServer.Query(request);
				Assert.Equal("5", query["_cvpoint"]);
				Assert.Equal("buid-1", query["_buid"]);
				Assert.Equal("300", query["_price"]);

				// 次の送信には前の buid と取引額を付けない
				ltvManager.sendLtvConversion(6);
				// The queue is turned into an array in arrival order, so index 1 is the second
				// send.
				query = RecordingServer.Query(server.Requests.ToArray()[1]);
				Assert.Equal("6", query["_cvpoint"]);
				Assert.Null(query["_buid"]);
				Assert.Null(query["_price"]);
			}
		}

		[Fact]
		public void sendLtvConversion_nullBuid_sendsEmptyBuid()
		{
			using (RecordingServer server = new RecordingServer())
			{
				new ArtLtvManager(new ArtAdManager(server.Url, 123)).sendLtvConversion(5, null);

				Assert.Equal(string.Empty, RecordingServer.Query(Assert.Single(server.Requests))["_buid"]);
			}
		}

		[Fact]
		public void addParam_reservedKey_isNotSentTwice()
		{
			using (RecordingServer server = new RecordingServer())
			{
				LtvConversion ltvConversion = new LtvConversion(new ArtAdManager(server.Url, 123).getBaseAdManager());
				ltvConversion.addParam("_app", "999");
				ltvConversion.sendLtvConversion();

				// GetValues returns every value for the key, so a one-element array of "123" shows
				// the added "999" was dropped and the manager's app id kept.
				Assert.Equal(new[] { "123" }, RecordingServer.Query(Assert.Single(server.Requests)).GetValues("_app"));
			}
		}
	}
}
