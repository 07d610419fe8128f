/*
 * Checks that GetStringHttpRequest turns the app-config request into a query string with its keys
 * in order.
 */
using Xunit;

public class RequestTests
{
	[Fact]
	public void HttpRequestFlattensTheConfigRequestInKeyOrder()
	{
		BaseGameController.appConfig = new AppConfig { PartnerID = "p1", ClientType = "android", Version = "1.0" };
		JSONObject request = RequestDataModel.GetAppConfig();
		Assert.Equal("0=50&a=p1&b=android&c=1.0&g=2", RequestDataModel.GetStringHttpRequest(request));
	}
}
