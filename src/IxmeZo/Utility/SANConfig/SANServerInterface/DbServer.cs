namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "DbServer".
	/// </summary>
	public class DbServer : MarshalByRefObject
	{
	}
}
