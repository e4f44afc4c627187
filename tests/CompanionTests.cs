/*
 * Runs the two helper programs built beside the tests, Companion.exe and UpdateSite.exe, as child
 * processes on a free loopback port. It points Form1's private static TrackerPort and
 * UpdateAddress at them through reflection. One test checks which tracker commands reach the
 * companion. The other checks the three outcomes of the update check: a newer version, the same
 * version, and a site that can't be reached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class CompanionTests
	{
		/// <summary>Starts a stand-in from stubs/ and collects what it prints.</summary>
		static Process Start(string exe, string args, List<string> printed)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
			// The Mono.Runtime type exists only under Mono, where the .exe has to be run through
			// the mono command.
			bool mono = Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo info = new ProcessStartInfo(mono ? "mono" : path, (mono ? path + " " : "") + args);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			Process p = Process.Start(info);
			// Output lines arrive on another thread, so the list is locked both here and where the
			// test reads it.
			p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (printed) printed.Add(e.Data); };
			p.BeginOutputReadLine();
			// Waits up to 100 × 50 ms, five seconds, for a first printed line, which is taken as
			// the sign that the program is up.
			for (int i = 0; i < 100 && printed.Count == 0; i++)
				Thread.Sleep(50);
			return p;
		}

		static int FreePort()
		{
			// Port 0 lets the system pick a free port. The listener is stopped so the child
			// process can bind that port.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		static void SetStatic(string name, object value)
		{
			typeof(Form1).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
		}

		[Fact]
		public void CommandsReachTheCompanionOnlyWhileTheTrackerIsOn()
		{
			int port = FreePort();
			List<string> printed = new List<string>();
			Process companion = Start("Companion.exe", port.ToString(), printed);
			SetStatic("TrackerPort", port);
			try
			{
				string file = Workbook.Write(new double[] { 1, 2 }, new[] { "Grass" }, new[] { "1" });
				using (Ui ui = Ui.Loaded(file))
				{
					ui.Get<MenuItem>("mnuTracker").PerformClick();
					ui.Get<Button>("btnRotate").PerformClick();
					ui.Get<MenuItem>("mnuTracker").PerformClick();
					ui.Get<Button>("Lighten").PerformClick();
					Thread.Sleep(500);
				}
				lock (printed)
				{
					// The first printed line, the program's own start message, is skipped.
					// Expected are ROTATE:1 and a LOAD with the image's full path, in that order,
					// and nothing for Lighten, which comes after the tracker is turned off.
					Assert.Equal(new[] { "ROTATE:1", "LOAD:" + Path.Combine(Path.GetDirectoryName(file), "img1.png") },
						printed.GetRange(1, printed.Count - 1));
				}
			}
			finally
			{
				companion.Kill();
			}
		}

		[Fact]
		public void UpdateCheckSaysWhatTheUpdateSiteServes()
		{
			int port = FreePort();
			SetStatic("UpdateAddress", "http://127.0.0.1:" + port + "/");
			List<string> printed = new List<string>();
			Process site = Start("UpdateSite.exe", port + " 4", printed);
			try
			{
				// The check runs as the form starts, and a served 4 makes it report a newer
				// version.
				using (Ui ui = new Ui())
					Assert.Contains(ui.Said, s => s.Contains("A newer version of SampleFreq (version 4) is available."));
			}
			finally
			{
				site.Kill();
				site.WaitForExit();
			}
			site = Start("UpdateSite.exe", port + " 3", new List<string>());
			try
			{
				using (Ui ui = new Ui())
				{
					// When the served version matches this program, nothing is said at start, but
					// the menu check confirms it is the newest.
					Assert.Empty(ui.Said);
					ui.Get<MenuItem>("muCkUpdate").PerformClick();
					Assert.Contains(ui.Said, s => s.Contains("This is the newest version of SampleFreq (v1.03)."));
				}
			}
			finally
			{
				site.Kill();
				site.WaitForExit();
			}
			// With the site stopped, nothing is said at start, and the menu check says the site
			// can't be reached.
			using (Ui ui = new Ui())
			{
				Assert.Empty(ui.Said);
				ui.Get<MenuItem>("muCkUpdate").PerformClick();
				Assert.Contains(ui.Said, s => s.Contains("The update site can't be reached."));
			}
			// Set back to null so the other tests don't get this address.
			SetStatic("UpdateAddress", null);
		}
	}
}
