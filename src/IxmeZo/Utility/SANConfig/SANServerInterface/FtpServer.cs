namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "FtpServer".
	/// </summary>
	public class FtpServer : MarshalByRefObject
	{
	}
}
