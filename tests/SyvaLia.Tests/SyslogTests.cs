/*
 * Runs the plugin as the Event Server would: the constructor registers a receiver for new-event
 * messages, which queues each event header, and then calls the definition's Init. Each test adds a
 * switch through the item manager and starts the background plugins, in either order. It then
 * sends a syslog datagram to loopback port 514 from a chosen source address and waits for the
 * queued event. Dispose closes the plugins, deletes every saved switch, closes the definition and
 * removes the receiver, so the next test starts with no switches and no listener bound.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using Xunit;

namespace SyvaLia.Tests
{
	/// <summary>
	/// The Event Server's part: the definition and its background plugin run as the host runs
	/// them, and the events that reach the host are collected.
	/// </summary>
	public class SyslogTests : IDisposable
	{
		private readonly SyvaLiaDefinition _definition = new SyvaLiaDefinition();
		private readonly BlockingCollection<EventHeader> _events = new BlockingCollection<EventHeader>();
		private readonly object _eventReceiver;

		public SyslogTests()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Service;
			_eventReceiver = EnvironmentManager.Instance.RegisterReceiver((message, destination, sender) =>
			{
				// Every message that passes the filter is assumed to carry EventData; the header
				// is all the tests inspect.
				_events.Add(((EventData)message.Data).EventHeader);
				return null;
			}, new MessageIdFilter(MessageId.Server.NewEventCommand));
			_definition.Init();
		}

		public void Dispose()
		{
			foreach (BackgroundPlugin backgroundPlugin in _definition.BackgroundPlugins)
			{
				backgroundPlugin.Close();
			}
			// Saved switches stay in the process-wide configuration, so they are removed here;
			// otherwise the next test would start with them.
			foreach (Item item in _definition.ItemNodes[0].ItemManager.GetItems())
			{
				_definition.ItemNodes[0].ItemManager.DeleteItem(item);
			}
			_definition.Close();
			EnvironmentManager.Instance.UnRegisterReceiver(_eventReceiver);
		}

		private void StartBackgroundPlugins()
		{
			foreach (BackgroundPlugin backgroundPlugin in _definition.BackgroundPlugins)
			{
				backgroundPlugin.Init();
			}
		}

		private static void SendSyslog(string fromAddress, string logLine)
		{
			// Binding to fromAddress with port 0 lets the system choose the port, while the
			// datagram's source address is fromAddress, the value compared with a switch's IP.
			using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Parse(fromAddress), 0)))
			{
				byte[] datagram = Encoding.UTF8.GetBytes(logLine);
				client.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Loopback, 514));
			}
		}

		private EventHeader NextEvent()
		{
			EventHeader header;
			// TryTake returns false after waiting 5 seconds, and the assert fails with that
			// message.
			Assert.True(_events.TryTake(out header, TimeSpan.FromSeconds(5)), "no event within 5 seconds");
			return header;
		}

		[Fact]
		public void LinkUpFromConfiguredSwitchFiresLinkStatusEventWithTheSwitchAsSource()
		{
			Item switchItem = SwitchTests.AddSwitch(_definition.ItemNodes[0], "Core switch", "127.0.0.1", "admin", "admin");
			StartBackgroundPlugins();

			SendSyslog("127.0.0.1", "Link up on port 3");

			EventHeader header = NextEvent();
			Assert.Equal(MipEvents.EventType07.ID, header.MessageId);
			Assert.Equal("Link-Status", header.Message);
			Assert.Equal(switchItem.FQID.ObjectId, header.Source.FQID.ObjectId);
			Assert.Equal("Core switch", header.Source.Name);
			Assert.Equal("Link up on port 3", header.CustomTag);
			// Checks that no second event is queued at this moment.
			Assert.Empty(_events);
		}

		[Fact]
		public void UnmatchedLinesAndUnknownSendersAreDroppedAndTheFirstMatchingPatternWins()
		{
			SwitchTests.AddSwitch(_definition.ItemNodes[0], "Core switch", "127.0.0.1", "admin", "admin");
			StartBackgroundPlugins();

			// This line matches no pattern, and the next comes from an address that no switch has,
			// so neither should raise an event.
			SendSyslog("127.0.0.1", "Fan speed normal");
			SendSyslog("127.0.0.2", "Link up on port 3");
			// This line fits both the PoE and the link patterns; the expected Link-Status message
			// is what the test name calls the first matching pattern.
			SendSyslog("127.0.0.1", "PoE Link up on port 4");

			// The datagrams are handled in order, so the last one's event comes after any other.
			EventHeader header = NextEvent();
			Assert.Equal("PoE Link up on port 4", header.CustomTag);
			Assert.Equal("Link-Status", header.Message);
			Assert.Empty(_events);
		}

		[Fact]
		public void SwitchSavedAfterInitIsRecognisedWithoutRestart()
		{
			StartBackgroundPlugins();
			// The plugins' start must already have loaded the configuration before the switch
			// below exists.
			Assert.True(MipEvents.hasTheConfigLoaded);

			SwitchTests.AddSwitch(_definition.ItemNodes[0], "Edge switch", "https://127.0.0.1", "admin", "admin");
			SendSyslog("127.0.0.1", "cold boot");

			EventHeader header = NextEvent();
			Assert.Equal("Boot", header.Message);
			Assert.Equal("Edge switch", header.Source.Name);
		}
	}
}
