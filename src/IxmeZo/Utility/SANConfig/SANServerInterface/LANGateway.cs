namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "LANGateway".
	/// </summary>
	public class LANGateway : MarshalByRefObject
	{
	}
}
