namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "Bridge".
	/// </summary>
	public class Bridge : MarshalByRefObject
	{
	}
}
