// Stand-in for the host's SDK (VideoOS.Platform.Admin and .Background): what the Management
// Client and the Event Server call on a plug-in's item managers and background plugins.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using VideoOS.Platform.Data;

namespace VideoOS.Platform.Admin
{
	public class TabPlugin { }

	public abstract class ItemManager
	{
		/// <summary>
		/// The item that the detail control shows.
		/// </summary>
		protected Item CurrentItem { get; set; }

		public abstract UserControl GenerateDetailUserControl();
		public abstract void FillUserControl(Item item);
		public abstract void ClearUserControl();
		public abstract bool ValidateAndSaveUserControl();
		public abstract Item CreateItem(Item parentItem, FQID suggestedFQID);
		public abstract void DeleteItem(Item item);
		public abstract List<Item> GetItems();
		public abstract Item GetItem(FQID fqid);
		public abstract Collection<EventGroup> GetKnownEventGroups(CultureInfo culture);
		public abstract Collection<EventType> GetKnownEventTypes(CultureInfo culture);
	}
}

namespace VideoOS.Platform.Background
{
	public abstract class BackgroundPlugin
	{
		public abstract Guid Id { get; }
		public abstract string Name { get; }
		public abstract List<EnvironmentType> TargetEnvironments { get; }
		public abstract void Init();
		public abstract void Close();
	}
}
