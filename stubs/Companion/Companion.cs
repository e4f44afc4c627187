// Stand-in for the companion display program that SampleFreq's Tracker menu drives (a host program
// that is not rebuilt here). It listens for SampleFreq's UDP commands on 127.0.0.1 and prints each
// one it receives on a line of its own.
//   mono Companion.exe [port]      (port: TrackerPort in SampleFreq.exe.config, 9050 by default)
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class Companion
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 9050;
		UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
		Console.WriteLine("Listening on 127.0.0.1:" + port);
		while (true)
		{
			IPEndPoint from = null;
			byte[] data = udp.Receive(ref from);
			Console.WriteLine(Encoding.UTF8.GetString(data));
		}
	}
}
