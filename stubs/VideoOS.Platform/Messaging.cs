// Stand-in for the host's SDK (VideoOS.Platform.Messaging): the messages that EnvironmentManager
// carries between the plug-in and the host.
using System;

namespace VideoOS.Platform.Messaging
{
	public delegate object MessageReceiver(Message message, FQID destination, FQID sender);

	public class Message
	{
		public Message(string messageId)
		{
			MessageId = messageId;
		}

		public string MessageId { get; }
		public object Data { get; set; }
	}

	public class MessageIdFilter
	{
		public MessageIdFilter(string messageId)
		{
			MessageId = messageId;
		}

		public string MessageId { get; }
	}

	public static class MessageId
	{
		public static class Server
		{
			/// <summary>
			/// Hands a new event, as EventData, to the Event Server.
			/// </summary>
			public const string NewEventCommand = "Server.NewEventCommand";
		}
	}
}
