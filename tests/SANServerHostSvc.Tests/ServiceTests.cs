/*
 * Tests the hosted service from outside by starting it as a separate Mono process. One test starts
 * the service, waits for its HTTP and TCP ports, then asks each published Remoting object for its
 * type name over both channels. The other runs the installer against a private event-log directory
 * and reads back the entry it wrote. Run supplies the common start settings for both.
 */
namespace SANServerHostSvc.Tests
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Runtime.Remoting.Channels;
	using System.Runtime.Remoting.Channels.Http;
	using System.Runtime.Remoting.Channels.Tcp;
	using System.Security;
	using IxmeZo.Utility.SANConfig.SANServerInterface;
	using IxmeZo.Utility.SANConfig.SANCfgCommonInterface;
	using IxmeZo.Utility.SANConfig.iScsiClientInterface;
	using Xunit;

	public class ServiceTests
	{
		static readonly string ExeDir = Path.GetDirectoryName(typeof(SANServerSvc).Assembly.Location);

		static Process Run(string file, string arguments, string eventLogDir = null)
		{
			ProcessStartInfo info = new ProcessStartInfo(file, arguments) { WorkingDirectory = ExeDir, UseShellExecute = false };
			if (eventLogDir != null)
			{
				// Points Mono's event log at a local directory, so entries land in files this test
				// can read.
				info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLogDir;
			}
			return Process.Start(info);
		}

		[Fact]
		public void ServesEachObjectOverTcpAndHttp()
		{
			Type[] published = { typeof(SANDevice), typeof(SANServer), typeof(FileSystemServer), typeof(Bridge), typeof(DbServer), typeof(FSClient),
				typeof(FtpServer), typeof(Gateway), typeof(FailoverMonitor), typeof(iScsiInitiatorConfiguration), typeof(NASClient), typeof(LANGateway) };
			// A fresh lock-file path on each run, under the temp directory.
			string lockFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lock");
			Process service = Run("mono-service", "--no-daemon -l:" + lockFile + " -d:. SANServerHostSvc.exe");
			try
			{
				// Polls every 500 ms, giving up after 60 tries (about 30 seconds) or as soon as
				// the service process has exited.
				for (int i = 0; !Listening(47701) || !Listening(47702); i++)
				{
					Assert.True(i < 60 && !service.HasExited, "the service did not open its ports");
					System.Threading.Thread.Sleep(500);
				}
				ServicePointManager.DefaultConnectionLimit = 100;
				ChannelServices.RegisterChannel(new TcpClientChannel(), false);
				// The HTTP client channel uses the binary formatter in place of its default SOAP
				// formatter.
				ChannelServices.RegisterChannel(new HttpClientChannel(new Hashtable(), new BinaryClientFormatterSinkProvider()), false);
				foreach (string url in new[] { "tcp://localhost:47702/", "http://localhost:47701/" })
				{
					foreach (Type type in published)
					{
						// iScsiInitiatorConfiguration is published under "iScsiInitiator", not
						// under its class name.
						string uri = type == typeof(iScsiInitiatorConfiguration) ? "iScsiInitiator" : type.Name;
						object proxy = Activator.GetObject(typeof(MarshalByRefObject), url + uri);
						// The proxy's ToString must return the full name of the published type.
						Assert.Equal(type.FullName, proxy.ToString());
					}
					// An object reference sent by a client is refused, not deserialized.
					object server = Activator.GetObject(typeof(MarshalByRefObject), url + "FileSystemServer");
					Assert.Throws<SecurityException>(() => server.Equals(new FileSystemServer()));
				}
			}
			finally
			{
				// Kills the service even when an assertion failed, so it does not outlive the
				// test.
				if (!service.HasExited)
				{
					service.Kill();
				}
			}
		}

		/// <summary>
		/// A successful connect counts as listening; a refused connection throws SocketException
		/// and counts as not.
		/// </summary>
		static bool Listening(int port)
		{
			try
			{
				new TcpClient("localhost", port).Close();
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		[Fact]
		public void InstallerWritesEventLogEntry()
		{
			// A directory new to this run, so entry 0 can only come from this install.
			string logDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Process install = Run("mono", "/usr/lib/mono/4.5/installutil.exe SANServerHostSvc.exe", logDir);
			install.WaitForExit();
			Assert.Equal(0, install.ExitCode);
			// Points this process's event log at the directory the installer wrote to.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + logDir);
			EventLogEntry entry = new EventLog("IxmeZo K2 Config").Entries[0];
			Assert.Equal("K2 Config is installed", entry.Message);
			Assert.Equal(EventLogEntryType.Information, entry.EntryType);
		}
	}
}
