/*
 * Hosts the SAN configuration objects in a Windows service and exposes them over .NET remoting.
 * Main hands a new instance to the service controller, which then calls OnStart. OnStart reads
 * three port numbers, applies the process's remoting config file, registers a binary-over-HTTP
 * channel and a TCP channel, then publishes a list of types as Singleton well-known objects. The
 * config file is applied and the channels registered before the types are published, and once
 * OnStart returns the channels keep listening until the process stops.
 */
namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;
	using System.ServiceProcess;
	using System.Runtime.Remoting;
	using IxmeZo.Utility.ServerUtil;
	using System.IO;
	using System.Reflection;
	using System.Collections;
	using IxmeZo.Utility.SANConfig.CommonLib;
    using IxmeZo.Utility.SANConfig.iScsiClientInterface;

    public class SANServerSvc : System.ServiceProcess.ServiceBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Through InitializeComponent this sets ServiceName to "SANServerSvc", which must equal
		/// the ServiceName the installer registers or the service controller cannot match the
		/// running service.
		/// </summary>
		public SANServerSvc()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// The main entry point for the process
		static void Main()
		{
			// Run blocks until the service is stopped; OnStart runs when the controller asks for
			// it, not here.
			System.ServiceProcess.ServiceBase.Run(new SANServerSvc());
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// SANServerSvc
			// 
			this.ServiceName = "SANServerSvc";
		}

		/// <summary>
		/// Handle 'Dispose'.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnStart(string[] args)
		{
			// Get the port numbers
			int portnoHttp;
			int portnoTcp;
			int portnoSOAP;

			// The name passed here is the same string the installer uses as the display name and
			// the event log name; the three ports come back through out parameters.
			ChannelSettings.GetSANConfigChannelSettings("IxmeZo K2 Config", out portnoHttp, out portnoTcp, out portnoSOAP);

			// load server config file.
			string configFilePath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // ConfigurationFile is the path of the process's .config file; an empty path stops
            // startup with an exception, which makes the service start fail.
            if (configFilePath.Length == 0)
            {
				throw  new ApplicationException("configuration file '.\\" + configFilePath + "' not found");
			}
		
			// Loads any remoting settings from that file before the channels below are added, with
			// security enforcement turned off.
			RemotingConfiguration.Configure(configFilePath,false);
			
			// Services start in the system directory, so this points relative paths at the
			// executable's own folder.
			Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

			// Configure and register http channel used by FileSystemServer for iSCSI support.
			Hashtable httpProperties = new Hashtable();
			httpProperties["port"] = portnoHttp;
			
			// Both sink providers use the binary formatter, so the HTTP channel carries binary
			// messages instead of SOAP; the Low filter level limits which types the server will
			// deserialize.
			System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProvider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
			serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
			System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider clientProvider = new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider();
			
			System.Runtime.Remoting.Channels.Http.HttpChannel httpChannel = new System.Runtime.Remoting.Channels.Http.HttpChannel(httpProperties, clientProvider, serverProvider);
			// The HTTP and TCP channels must listen on different ports; if both values were equal,
			// the second registration would fail because the port is already in use.
			System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(httpChannel, false);

			// Configure and register the tcp (binary) channel
			System.Runtime.Remoting.Channels.Tcp.TcpChannel channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(portnoTcp);
			System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel, false);

			// Register the service that was remoted - this instantiates the service
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(IxmeZo.Utility.SANConfig.SANCfgCommonInterface.SANDevice),
				"SANDevice",  WellKnownObjectMode.Singleton);
			
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(SANServer),
				"SANServer",  
				WellKnownObjectMode.Singleton);
			
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(FileSystemServer),
				"FileSystemServer",  
				WellKnownObjectMode.Singleton);

			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(Bridge),
				"Bridge",  
				WellKnownObjectMode.Singleton);
	
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(DbServer),
				"DbServer",  
				WellKnownObjectMode.Singleton);
		
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(IxmeZo.Utility.SANConfig.SANCfgCommonInterface.FSClient),
				"FSClient",  
				WellKnownObjectMode.Singleton);
			
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(FtpServer),
				"FtpServer",  
				WellKnownObjectMode.Singleton);

			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(Gateway),
				"Gateway",  
				WellKnownObjectMode.Singleton);
			
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(FailoverMonitor),
				"FailoverMonitor",  
				WellKnownObjectMode.Singleton);

			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(IxmeZo.Utility.SANConfig.iScsiClientInterface.iScsiInitiatorConfiguration),
				"iScsiInitiator",  
				WellKnownObjectMode.Singleton);

			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(IxmeZo.Utility.SANConfig.SANCfgCommonInterface.NASClient),
				"NASClient",  
				WellKnownObjectMode.Singleton);

            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(LANGateway),
                "LANGateway",
                WellKnownObjectMode.Singleton);


        }

        public override Object InitializeLifetimeService()
		{
			// Infinite lease time.
			return null;
		}


	}
}
