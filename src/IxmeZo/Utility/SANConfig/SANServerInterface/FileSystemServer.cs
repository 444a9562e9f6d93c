namespace IxmeZo.Utility.SANConfig.SANServerInterface
{
	using System;

	/// <summary>
	/// Published by SANServerSvc at the Remoting URI "FileSystemServer".
	/// </summary>
	public class FileSystemServer : MarshalByRefObject
	{
	}
}
