// Stand-in for the host's SDK (VideoOS.Platform.Client): the Smart Client's workspaces, view
// layouts and view items. The Smart Client itself is not rebuilt: a workspace only records the
// layout and the view item plugins that it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;

namespace VideoOS.Platform.Client
{
	public class SidePanelPlugin { }

	public class SettingsPanelPlugin { }

	public class ToolsOptionsDialogPlugin { }

	public class ViewItemToolbarPlugin { }

	public class WorkSpaceToolbarPlugin { }

	public abstract class ViewItemPlugin
	{
		public abstract Guid Id { get; }
		public abstract ViewItemManager GenerateViewItemManager();
	}

	public abstract class ViewItemManager
	{
		public abstract ViewItemWpfUserControl GenerateViewItemWpfUserControl();
	}

	/// <summary>
	/// A view item's WPF content. A click on it raises ClickEvent or DoubleClickEvent; the view
	/// item answers with FireClickEvent or FireDoubleClickEvent, which would tell the Smart Client
	/// to select the item, and which here have no host to tell.
	/// </summary>
	public class ViewItemWpfUserControl : System.Windows.Controls.UserControl
	{
		public event EventHandler ClickEvent;
		public event EventHandler DoubleClickEvent;

		public virtual bool ShowToolbar
		{
			get { return true; }
		}

		public virtual void Init() { }

		public virtual void Close() { }

		public void FireClickEvent() { }

		public void FireDoubleClickEvent() { }

		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseLeftButtonDown(e);
			(e.ClickCount > 1 ? DoubleClickEvent : ClickEvent)?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A workspace's one view: its layout and the view item plugin placed in each of its rectangles.
	/// </summary>
	public class ViewAndLayoutItem
	{
		public Rectangle[] Layout { get; set; }
		public string Name { get; set; }
		public Dictionary<int, ViewItemPlugin> ViewItemPlugins { get; } = new Dictionary<int, ViewItemPlugin>();

		public void InsertViewItemPlugin(int index, ViewItemPlugin viewItemPlugin, Dictionary<string, string> properties)
		{
			ViewItemPlugins[index] = viewItemPlugin;
		}
	}

	public abstract class WorkSpacePlugin
	{
		public abstract Guid Id { get; }
		public abstract string Name { get; }
		public ViewAndLayoutItem ViewAndLayoutItem { get; } = new ViewAndLayoutItem();
		public abstract void Init();
	}

	public abstract class ViewLayout
	{
		public abstract Guid Id { get; }
		public abstract string DisplayName { get; }
		public abstract Image Icon { get; }
		public abstract Rectangle[] Rectangles { get; }
	}
}
