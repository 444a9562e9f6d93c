namespace IxmeZo.Utility.SANConfig.SANCfgCommonInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "FSClient".
	/// </summary>
	public class FSClient : MarshalByRefObject
	{
	}
}
