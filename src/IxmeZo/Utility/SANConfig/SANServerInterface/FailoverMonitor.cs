namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "FailoverMonitor".
	/// </summary>
	public class FailoverMonitor : MarshalByRefObject
	{
	}
}
