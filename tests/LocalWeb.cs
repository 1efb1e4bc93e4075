using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// A web server on 127.0.0.1 that answers every request with one status and body. The proxy
// setting sends the game's requests (http://google.com) to it, so no test reaches the internet.
sealed class LocalWeb : IDisposable {
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

	public LocalWeb(int status, string body) {
		listener.Start();
		WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(() => {
			try {
				while (true) {
					using (TcpClient client = listener.AcceptTcpClient()) {
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream);
						while (!string.IsNullOrEmpty(reader.ReadLine())) {}
						stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " X\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
					}
				}
			} catch (Exception) {
				// stopped
			}
		}) { IsBackground = true }.Start();
	}

	// no server: the proxy points at a closed port
	public static void none() {
		new LocalWeb(200, "").Dispose();
	}

	public void Dispose() {
		listener.Stop();
	}
}
