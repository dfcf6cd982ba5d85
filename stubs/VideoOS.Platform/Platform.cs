// Stand-in for the host's SDK (VideoOS.Platform): the plug-in's definition, item nodes, items and
// the host's configuration store and message hub, with only the members that the plug-in and the
// example host call. The store and the hub do their work in memory, within one process.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Background;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;

namespace VideoOS.Platform
{
	public enum EnvironmentType { SmartClient, Administration, Service }

	public enum Category { Text }

	public enum ItemsAllowed { Many }

	public class SecurityAction { }

	public abstract class PluginDefinition
	{
		public abstract Guid Id { get; }
		public abstract Guid SharedNodeId { get; }
		public abstract string Name { get; }
		public abstract string Manufacturer { get; }
		public abstract string VersionString { get; }
		public abstract Image Icon { get; }
		public abstract void Init();
		public abstract void Close();
		public abstract List<string> PluginDefinedMessageIds { get; }
		public abstract List<SecurityAction> SecurityActions { get; set; }
		public abstract List<ItemNode> ItemNodes { get; }
		public abstract ICollection<TabPlugin> TabPlugins { get; }
		public abstract List<ToolsOptionsDialogPlugin> ToolsOptionsDialogPlugins { get; }
		public abstract System.Windows.Forms.UserControl GenerateUserControl();
		public abstract bool UserControlFillEntirePanel { get; }
		public abstract List<ViewItemPlugin> ViewItemPlugins { get; }
		public abstract Collection<SettingsPanelPlugin> SettingsPanelPlugins { get; }
		public abstract List<SidePanelPlugin> SidePanelPlugins { get; }
		public abstract List<WorkSpacePlugin> WorkSpacePlugins { get; }
		public abstract List<ViewItemToolbarPlugin> ViewItemToolbarPlugins { get; }
		public abstract List<WorkSpaceToolbarPlugin> WorkSpaceToolbarPlugins { get; }
		public abstract List<ViewLayout> ViewLayouts { get; }
		public abstract List<BackgroundPlugin> BackgroundPlugins { get; }
	}

	/// <summary>
	/// A node of the Management Client's tree: the items of one kind, handled by one item manager.
	/// </summary>
	public class ItemNode
	{
		public ItemNode(Guid kind, Guid parentKind, string name, Image image, string groupName, Image groupImage, Category category, bool allowItems, ItemsAllowed itemsAllowed, ItemManager itemManager)
		{
			Kind = kind;
			ItemManager = itemManager;
		}

		public Guid Kind { get; }
		public ItemManager ItemManager { get; }
		public Icon MapIcon { get; set; }
	}

	public class FQID
	{
		public Guid ObjectId { get; set; }
		public Guid Kind { get; set; }
	}

	public class Item
	{
		public Item(FQID fqid, string name)
		{
			FQID = fqid;
			Name = name;
		}

		public FQID FQID { get; }
		public string Name { get; set; }
		public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
	}

	/// <summary>
	/// The host's configuration store: items saved per plug-in id, found by kind and object id.
	/// It keeps copies, so an item changes in the store only when it is saved.
	/// </summary>
	public class Configuration
	{
		public static readonly Configuration Instance = new Configuration();

		private readonly Dictionary<Guid, List<Item>> _itemsByPlugin = new Dictionary<Guid, List<Item>>();

		public List<Item> GetItemConfigurations(Guid pluginId, Item parentItem, Guid kind)
		{
			lock (_itemsByPlugin)
			{
				return Stored(pluginId).Where(item => item.FQID.Kind == kind).Select(Copy).ToList();
			}
		}

		public Item GetItemConfiguration(Guid pluginId, Guid kind, Guid objectId)
		{
			lock (_itemsByPlugin)
			{
				return Stored(pluginId).Where(item => item.FQID.Kind == kind && item.FQID.ObjectId == objectId).Select(Copy).FirstOrDefault();
			}
		}

		public void SaveItemConfiguration(Guid pluginId, Item item)
		{
			lock (_itemsByPlugin)
			{
				List<Item> stored = Stored(pluginId);
				int index = stored.FindIndex(storedItem => SameItem(storedItem, item));
				if (index < 0)
				{
					stored.Add(Copy(item));
				}
				else
				{
					stored[index] = Copy(item);
				}
			}
		}

		public void DeleteItemConfiguration(Guid pluginId, Item item)
		{
			lock (_itemsByPlugin)
			{
				Stored(pluginId).RemoveAll(storedItem => SameItem(storedItem, item));
			}
		}

		private List<Item> Stored(Guid pluginId)
		{
			if (!_itemsByPlugin.ContainsKey(pluginId))
			{
				_itemsByPlugin[pluginId] = new List<Item>();
			}
			return _itemsByPlugin[pluginId];
		}

		private static bool SameItem(Item first, Item second)
		{
			return first.FQID.Kind == second.FQID.Kind && first.FQID.ObjectId == second.FQID.ObjectId;
		}

		private static Item Copy(Item item)
		{
			Item copy = new Item(new FQID() { ObjectId = item.FQID.ObjectId, Kind = item.FQID.Kind }, item.Name);
			foreach (KeyValuePair<string, string> property in item.Properties)
			{
				copy.Properties[property.Key] = property.Value;
			}
			return copy;
		}
	}

	/// <summary>
	/// The host's environment: which of its programs runs the plug-in, and its message hub, which
	/// hands each sent message to every receiver registered for that message id.
	/// </summary>
	public class EnvironmentManager
	{
		public static readonly EnvironmentManager Instance = new EnvironmentManager();

		private readonly List<Tuple<MessageIdFilter, MessageReceiver>> _registrations = new List<Tuple<MessageIdFilter, MessageReceiver>>();

		public EnvironmentType EnvironmentType { get; set; }

		public object RegisterReceiver(MessageReceiver receiver, MessageIdFilter filter)
		{
			Tuple<MessageIdFilter, MessageReceiver> registration = Tuple.Create(filter, receiver);
			lock (_registrations)
			{
				_registrations.Add(registration);
			}
			return registration;
		}

		public void UnRegisterReceiver(object registration)
		{
			lock (_registrations)
			{
				_registrations.Remove((Tuple<MessageIdFilter, MessageReceiver>)registration);
			}
		}

		public void SendMessage(Message message)
		{
			List<MessageReceiver> receivers;
			lock (_registrations)
			{
				receivers = _registrations.Where(registration => registration.Item1.MessageId == message.MessageId).Select(registration => registration.Item2).ToList();
			}
			foreach (MessageReceiver receiver in receivers)
			{
				receiver(message, null, null);
			}
		}
	}
}
