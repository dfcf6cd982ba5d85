using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using Message = VideoOS.Platform.Messaging.Message;

namespace SyvaLia.Admin
{
	/// <summary>
	/// Manages the switches under the "Switches" node of the Management Client. Every change is
	/// saved in the host's configuration and announced with CONFIG_UPDATE_MESSAGE, so that the
	/// background plugin reads the switches again.
	/// </summary>
	public class SyvaLiaItemManager : ItemManager
	{
		private readonly Guid _kind;
		private SyvaLiaUserControl _userControl;

		public SyvaLiaItemManager(Guid kind)
		{
			_kind = kind;
		}

		public override UserControl GenerateDetailUserControl()
		{
			_userControl = new SyvaLiaUserControl();
			return _userControl;
		}

		public override void FillUserControl(Item item)
		{
			CurrentItem = item;
			_userControl?.FillContent(item);
		}

		public override void ClearUserControl()
		{
			CurrentItem = null;
			_userControl?.ClearContent();
		}

		public override bool ValidateAndSaveUserControl()
		{
			if (CurrentItem != null && _userControl != null)
			{
				_userControl.UpdateItem(CurrentItem);
				Configuration.Instance.SaveItemConfiguration(SyvaLiaDefinition.SyvaLiaPluginId, CurrentItem);
				SendConfigUpdate();
			}
			return true;
		}

		public override Item CreateItem(Item parentItem, FQID suggestedFQID)
		{
			Item item = new Item(suggestedFQID, "New switch");
			Configuration.Instance.SaveItemConfiguration(SyvaLiaDefinition.SyvaLiaPluginId, item);
			SendConfigUpdate();
			FillUserControl(item);
			return item;
		}

		public override void DeleteItem(Item item)
		{
			Configuration.Instance.DeleteItemConfiguration(SyvaLiaDefinition.SyvaLiaPluginId, item);
			SendConfigUpdate();
		}

		public override List<Item> GetItems()
		{
			return Configuration.Instance.GetItemConfigurations(SyvaLiaDefinition.SyvaLiaPluginId, null, _kind);
		}

		public override Item GetItem(FQID fqid)
		{
			return Configuration.Instance.GetItemConfiguration(SyvaLiaDefinition.SyvaLiaPluginId, _kind, fqid.ObjectId);
		}

		/// <summary>
		/// The host offers these groups and event types when alarms and rules are set up.
		/// </summary>
		public override Collection<EventGroup> GetKnownEventGroups(CultureInfo culture)
		{
			return new Collection<EventGroup>() { MipEvents.EventGroupDevice };
		}

		public override Collection<EventType> GetKnownEventTypes(CultureInfo culture)
		{
			return new Collection<EventType>(MipEvents.ListOfEventTypes);
		}

		private static void SendConfigUpdate()
		{
			EnvironmentManager.Instance.SendMessage(new Message(SyvaLiaDefinition.CONFIG_UPDATE_MESSAGE));
		}
	}
}
