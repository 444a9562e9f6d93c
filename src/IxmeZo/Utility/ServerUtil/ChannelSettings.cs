namespace IxmeZo.Utility.ServerUtil
{
	using System.Configuration;

	/// <summary>
	/// Port numbers of the Remoting channels, from the appSettings of the program's config file.
	/// </summary>
	public class ChannelSettings
	{
		/// <summary>
		/// Reads the ports under the keys "name.HttpPort", "name.TcpPort" and "name.SOAPPort".
		/// </summary>
		public static void GetSANConfigChannelSettings(string name, out int portnoHttp, out int portnoTcp, out int portnoSOAP)
		{
			portnoHttp = int.Parse(ConfigurationManager.AppSettings[name + ".HttpPort"]);
			portnoTcp = int.Parse(ConfigurationManager.AppSettings[name + ".TcpPort"]);
			portnoSOAP = int.Parse(ConfigurationManager.AppSettings[name + ".SOAPPort"]);
		}
	}
}
