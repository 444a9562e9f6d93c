namespace IxmeZo.Utility.SANConfig.CommonLib
{
	using System.Diagnostics;

	/// <summary>
	/// Writes entries to an event log.
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// Severity of an entry.
		/// </summary>
		public enum EventSeverity
		{
			Info = EventLogEntryType.Information
		}

		private EventLog eventLog;

		/// <summary>
		/// Creates the event log and its source of that name where they do not exist yet, and opens it.
		/// </summary>
		public void CreateLog(string logName)
		{
			if (!EventLog.SourceExists(logName))
			{
				EventLog.CreateEventSource(logName, logName);
			}
			eventLog = new EventLog(logName, ".", logName);
		}

		/// <summary>
		/// Writes the message to the log opened by CreateLog.
		/// </summary>
		public void Write(string message, EventSeverity severity)
		{
			eventLog.WriteEntry(message, (EventLogEntryType)severity);
		}
	}
}
