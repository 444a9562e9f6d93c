namespace IxmeZo.Utility.SANConfig.iScsiClientInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "iScsiInitiator".
	/// </summary>
	public class iScsiInitiatorConfiguration : MarshalByRefObject
	{
	}
}
