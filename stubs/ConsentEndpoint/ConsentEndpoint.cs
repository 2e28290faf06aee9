// Stand-in for the ad service's consent-config endpoint: answers every request, proxied or direct,
// with {"is_request_in_eea_or_unknown":true|false} as it was started.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class ConsentEndpoint
{
	// Usage: ConsentEndpoint true|false [port]
	static void Main(string[] args)
	{
		int port = Start(args.Length > 0 && args[0] == "true", args.Length > 1 ? int.Parse(args[1]) : 8765);
		Console.WriteLine("consent endpoint on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	public static int Start(bool inEea, int port = 0)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		byte[] body = Encoding.ASCII.GetBytes("{\"is_request_in_eea_or_unknown\":" + (inEea ? "true" : "false") + "}");
		Task.Run(async () =>
		{
			while (true)
			{
				using (TcpClient client = await listener.AcceptTcpClientAsync())
				using (NetworkStream stream = client.GetStream())
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
					await stream.WriteAsync(head);
					await stream.WriteAsync(body);
				}
			}
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
