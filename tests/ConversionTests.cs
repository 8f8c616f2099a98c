/*
 * Checks ArtAdManager.sendConversion against a RecordingServer. A first call is expected to send
 * one GET to /p/cv carrying the app id, the device id and event 1, and to open the start page in
 * the browser once. A second manager is expected to send and open nothing. An empty start page
 * skips the browser but still counts the web conversion as done. An unreachable network sends and
 * marks nothing.
 */
using System.Collections.Specialized;
using UnityEngine;
using Xunit;

namespace jp.co.art.sdk.tests
{
	/// <summary>
	/// @class ConversionTests
	/// @brief ArtAdManager.sendConversion のテスト
	/// </summary>
	public class ConversionTests
	{
		/// START_PAGE 起動ページURL
		private const string START_PAGE = "https://play.google.com/store/apps/details?id=jp.co.art.sdk.testapp";

		[Fact]
		public void sendConversion_sendsAndOpensOncePerInstall()
		{
			using (RecordingServer server = new RecordingServer())
			{
				new ArtAdManager(server.Url, 123).sendConversion(START_PAGE);

				string request = Assert.Single(server.Requests);
				Assert.StartsWith("GET /p/cv?", request);
				// Only the User-Agent prefix is fixed, so anything after HEAD/ may vary.
				Assert.StartsWith("ARTSDK/Unity/v1.0/HEAD/", Assert.Single(server.UserAgents));
				NameValueCollection query = RecordingServer.Query(request);
				Assert.Equal("123", query["_app"]);
				Assert.Equal(SystemInfo.deviceUniqueIdentifier, query["_xuniq"]);
				Assert.Equal("1", query["_xevent"]);
				// The recorded request carries _rurl=default, while the URL handed to the browser
				// carries the real start page, as the next two lines check.
				Assert.Equal("default", query["_rurl"]);
				// The Application.OpenURL stub prints "OpenURL " plus the URL to the captured
				// console. Single with a predicate demands exactly one such line.
				string opened = Assert.Single(server.Output().Split('\n'), line => line.StartsWith("OpenURL "));
				Assert.Equal(START_PAGE, RecordingServer.Query(opened)["_rurl"]);

				// 次の起動では送信もブラウザ起動もしない
				new ArtAdManager(server.Url, 123).sendConversion(START_PAGE);
				// The new manager reads the completion flags from PlayerPrefs, so the request and
				// OpenURL counts must stay at one.
				Assert.Single(server.Requests);
				Assert.Single(server.Output().Split('\n'), line => line.StartsWith("OpenURL "));
			}
		}

		[Fact]
		public void sendConversion_emptyStartPage_sendsOnlyTheAppConversion()
		{
			using (RecordingServer server = new RecordingServer())
			{
				ArtAdManager adManager = new ArtAdManager(server.Url, 123);
				adManager.sendConversion(string.Empty);

				Assert.Single(server.Requests);
				Assert.DoesNotContain("OpenURL ", server.Output());
				// Even with no browser launch, the web step is expected to count as done, so a
				// later start does not try it again.
				Assert.True(adManager.getBaseAdManager().isWebConversionCompleted());
			}
		}

		[Fact]
		public void sendConversion_notReachable_sendsAndMarksNothing()
		{
			using (RecordingServer server = new RecordingServer())
			{
				// This must come after the RecordingServer is created, because its constructor
				// resets the reachability to reachable.
				Application.internetReachability = NetworkReachability.NotReachable;
				ArtAdManager adManager = new ArtAdManager(server.Url, 123);
				adManager.sendConversion(START_PAGE);

				Assert.Empty(server.Requests);
				Assert.DoesNotContain("OpenURL ", server.Output());
				Assert.False(adManager.getBaseAdManager().isAppConversionCompleted());
				Assert.False(adManager.getBaseAdManager().isWebConversionCompleted());
			}
		}
	}
}
