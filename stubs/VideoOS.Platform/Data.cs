// Stand-in for the host's SDK (VideoOS.Platform.Data): the event groups and event types that a
// plug-in declares, and the event data that it sends to the Event Server.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform.Data
{
	public class EventGroup
	{
		public Guid ID { get; set; }
		public string Name { get; set; }
	}

	public class EventType
	{
		public Guid ID { get; set; }
		public Guid GroupID { get; set; }
		public string Message { get; set; }
		public List<Guid> SourceKinds { get; set; }
		public Guid DefaultSourceKind { get; set; }
	}

	public class EventData
	{
		public EventHeader EventHeader { get; set; }
	}

	public class EventHeader
	{
		public Guid ID { get; set; }
		public Guid MessageId { get; set; }
		public string Message { get; set; }
		public DateTime Timestamp { get; set; }
		public EventSource Source { get; set; }
		public string CustomTag { get; set; }
	}

	public class EventSource
	{
		public FQID FQID { get; set; }
		public string Name { get; set; }
	}
}
