namespace IxmeZo.Utility.SANConfig.SANCfgCommonInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "SANDevice".
	/// </summary>
	public class SANDevice : MarshalByRefObject
	{
	}
}
