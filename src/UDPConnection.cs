using System.Collections;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// The connection to the game server: one JSON object per UDP datagram, UTF-8, both ways. A receive
/// thread parses each reply and queues it on GlobalData.ListRespone, which BaseGameController.Update
/// hands to pasterDataResponse.
/// </summary>
public class UDPConnection
{
	// The server setting, in this one place.
	public static string Host = "api.game.example";
	public static int Port = 8181;
	public static string WebHandlerUrl = "http://api.game.example:8282/webhandler?";

	static UDPConnection instance;
	UdpClient client;
	Thread receiveThread;
	bool logged;
	readonly Stopwatch sinceRequest = new Stopwatch();
	/// <summary>Round trip in ms of the last request answered, or -1 until one is.</summary>
	public long lastPing = -1;

	public static UDPConnection getInstance()
	{
		if (instance == null)
		{
			instance = new UDPConnection();
		}
		return instance;
	}

	public bool isLogged
	{
		get { return logged; }
	}

	public void setLogged(bool logged)
	{
		this.logged = logged;
	}

	public void sendRequest(JSONObject data)
	{
		if (client == null)
		{
			client = new UdpClient();
			client.Connect(Host, Port);
			receiveThread = new Thread(Receive);
			receiveThread.IsBackground = true;
			receiveThread.Start(client);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(data.ToString());
		sinceRequest.Restart();
		client.Send(bytes, bytes.Length);
	}

	void Receive(object state)
	{
		UdpClient socket = (UdpClient)state;
		System.Net.IPEndPoint from = null;
		while (true)
		{
			byte[] bytes;
			try
			{
				bytes = socket.Receive(ref from);
			}
			catch (System.Exception) when (socket.Client == null)
			{
				return; // closed by disconnectServer: whatever the socket throws then ends the thread quietly
			}
			catch (SocketException)
			{
				continue;
			}
			catch (System.ObjectDisposedException)
			{
				return;
			}
			if (sinceRequest.IsRunning)
			{
				lastPing = sinceRequest.ElapsedMilliseconds;
				sinceRequest.Reset();
			}
			IDictionary reply = MiniJSON.Json.Deserialize(Encoding.UTF8.GetString(bytes)) as IDictionary;
			if (reply != null)
			{
				lock (GlobalData.ListRespone.SyncRoot)
				{
					GlobalData.ListRespone.Enqueue(reply);
				}
			}
		}
	}

	public void disconnectServer()
	{
		logged = false;
		if (client != null)
		{
			client.Close();
			client = null;
		}
		instance = null;
	}
}
