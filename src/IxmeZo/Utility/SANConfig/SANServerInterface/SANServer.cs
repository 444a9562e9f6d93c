namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "SANServer".
	/// </summary>
	public class SANServer : MarshalByRefObject
	{
	}
}
