
public class UDPConnection
{
	public static UDPConnection getInstance() { return default; }
	public void sendRequest(JSONObject data) { }
	public void setLogged(bool logged) { }
	public void disconnectServer() { }
}
