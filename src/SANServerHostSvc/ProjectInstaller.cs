/*
 * Registers SANServerSvc with the service controller when it is installed through the .NET
 * installer tools. The service runs as LocalSystem and starts automatically, and after
 * installation an informational event is recorded under the K2 Config log name.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using IxmeZo.Utility.SANConfig.CommonLib;

namespace SANServerHostSvc
{
	/// <summary>
	/// Service installer.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Both installers are built in InitializeComponent and added to Installers; the process
		/// installer sets the account, and the service installer sets the name and start mode.
		/// </summary>
		private System.ServiceProcess.ServiceProcessInstaller SANServerHostSvcProcessInstaller;
		private System.ServiceProcess.ServiceInstaller SANServerHostSvcInstaller;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProjectInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(  bool disposing )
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SANServerHostSvcProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
			this.SANServerHostSvcInstaller = new System.ServiceProcess.ServiceInstaller();
			// 
			// SANServerHostSvcProcessInstaller
			// 
			this.SANServerHostSvcProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.SANServerHostSvcProcessInstaller.Password = null;
			this.SANServerHostSvcProcessInstaller.Username = null;
			// 
			// SANServerHostSvcInstaller
			// 
			this.SANServerHostSvcInstaller.DisplayName = "IxmeZo K2 Config";
			this.SANServerHostSvcInstaller.ServiceName = "SANServerSvc";
			this.SANServerHostSvcInstaller.Description = "Provides .NET remoting access for server configuration.";
			this.SANServerHostSvcInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
																					  this.SANServerHostSvcProcessInstaller,
																					  this.SANServerHostSvcInstaller});

		}
		#endregion

		/// <summary>
		/// Calls the base first so the usual after-install handlers run, then creates the log under
		/// the same string as the display name and writes one informational entry.
		/// </summary>
		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall (savedState);

            Logger log = new Logger();
            log.CreateLog("IxmeZo K2 Config");
            log.Write("K2 Config is installed", Logger.EventSeverity.Info);
        }

	}
}
