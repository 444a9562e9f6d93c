namespace IxmeZo.Utility.SANConfig.SANCfgCommonInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "NASClient".
	/// </summary>
	public class NASClient : MarshalByRefObject
	{
	}
}
