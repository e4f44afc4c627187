// Stand-in for SampleFreq's update site (a server that can't be had here). It serves the newest
// version number, as plain text, to every request on http://127.0.0.1:port/.
//   mono UpdateSite.exe [port] [version]   (port 8765 and version 3 by default; UpdateAddress in
//                                           SampleFreq.exe.config points at it)
using System;
using System.Net;
using System.Text;

public static class UpdateSite
{
	public static void Main(string[] args)
	{
		string port = args.Length > 0 ? args[0] : "8765";
		string version = args.Length > 1 ? args[1] : "3";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Serving version " + version + " on http://127.0.0.1:" + port + "/");
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			byte[] body = Encoding.ASCII.GetBytes(version + "\n");
			context.Response.ContentType = "text/plain";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
