namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "Gateway".
	/// </summary>
	public class Gateway : MarshalByRefObject
	{
	}
}
