using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;

namespace SyvaLia.Background
{
	/// <summary>
	/// Runs in the Event Server. It listens for the switches' syslog lines and fires the event type
	/// whose pattern a line matches, with the sending switch as its source.
	/// </summary>
	public class SyvaLiaBackgroundPlugin : BackgroundPlugin
	{
		private const int SYSLOG_PORT = 514;

		/// <summary>
		/// Replaced whole when the configuration changes; the listening thread reads it.
		/// </summary>
		private volatile List<Item> _switches = new List<Item>();
		private object _configUpdateReceiver;
		private UdpClient _syslogClient;
		private Thread _listenThread;

		public override Guid Id
		{
			get { return SyvaLiaDefinition.SyvaLiaBackgroundPlugin; }
		}

		public override string Name
		{
			get { return "Lormerio syslog"; }
		}

		public override List<EnvironmentType> TargetEnvironments
		{
			get { return new List<EnvironmentType>() { EnvironmentType.Service }; }
		}

		public override void Init()
		{
			LoadSwitches();
			MipEvents.hasTheConfigLoaded = true;
			_configUpdateReceiver = EnvironmentManager.Instance.RegisterReceiver(ConfigUpdateReceiver, new MessageIdFilter(SyvaLiaDefinition.CONFIG_UPDATE_MESSAGE));
			_syslogClient = new UdpClient(new IPEndPoint(IPAddress.Any, SYSLOG_PORT));
			_listenThread = new Thread(Listen) { IsBackground = true, Name = "SyvaLia syslog" };
			_listenThread.Start(_syslogClient);
		}

		public override void Close()
		{
			EnvironmentManager.Instance.UnRegisterReceiver(_configUpdateReceiver);
			_syslogClient.Close();
			_listenThread.Join();
		}

		private object ConfigUpdateReceiver(Message message, FQID destination, FQID sender)
		{
			LoadSwitches();
			return null;
		}

		private void LoadSwitches()
		{
			_switches = Configuration.Instance.GetItemConfigurations(SyvaLiaDefinition.SyvaLiaPluginId, null, SyvaLiaDefinition.SyvaLiaKind);
		}

		/// <summary>
		/// Takes one datagram after another until the client is closed.
		/// </summary>
		private void Listen(object syslogClient)
		{
			UdpClient client = (UdpClient)syslogClient;
			IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
			while (true)
			{
				byte[] datagram;
				try
				{
					datagram = client.Receive(ref sender);
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				FireEvent(sender.Address.ToString(), Encoding.UTF8.GetString(datagram));
			}
		}

		/// <summary>
		/// Fires the event type of the first pattern that matches the line, in list order, if the
		/// sender is a configured switch.
		/// </summary>
		private void FireEvent(string senderAddress, string logLine)
		{
			Item switchItem = _switches.FirstOrDefault(item => item.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS)
				&& Regex.Replace(item.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS], "^https?://", "") == senderAddress);
			if (switchItem == null)
			{
				return;
			}
			int index = MipEvents.EventTypeRegularExpressions.FindIndex(pattern => Regex.IsMatch(logLine, pattern));
			if (index < 0)
			{
				return;
			}
			EventType eventType = MipEvents.ListOfEventTypes[index];
			EventData eventData = new EventData()
			{
				EventHeader = new EventHeader()
				{
					ID = Guid.NewGuid(),
					MessageId = eventType.ID,
					Message = eventType.Message,
					Timestamp = DateTime.Now,
					Source = new EventSource() { FQID = switchItem.FQID, Name = switchItem.Name },
					CustomTag = logLine
				}
			};
			EnvironmentManager.Instance.SendMessage(new Message(MessageId.Server.NewEventCommand) { Data = eventData });
		}
	}
}
