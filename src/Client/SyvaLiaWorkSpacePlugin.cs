/*
 * Declares the Smart Client workspace, its view item plugin and manager, and a one-rectangle view
 * layout. The workspace's Init gives its single view one rectangle at (0,0), 1000 by 1000, and
 * puts a view item plugin in slot 0. That plugin's manager creates the WPF control shown there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VideoOS.Platform.Client;

namespace SyvaLia.Client
{
	/// <summary>
	/// The Smart Client workspace: one full-size view holding the switches view item.
	/// </summary>
	public class SyvaLiaWorkSpacePlugin : WorkSpacePlugin
	{
		public override Guid Id
		{
			get { return SyvaLiaDefinition.SyvaLiaWorkSpacePluginId; }
		}

		public override string Name
		{
			get { return "Lormerio"; }
		}

		public override void Init()
		{
			ViewAndLayoutItem.Layout = new Rectangle[] { new Rectangle(0, 0, 1000, 1000) };
			ViewAndLayoutItem.Name = Name;
			// Slot 0 is the layout's only rectangle; the empty dictionary gives the view item no
			// stored properties.
			ViewAndLayoutItem.InsertViewItemPlugin(0, new SyvaLiaWorkSpaceViewItemPlugin(), new Dictionary<string, string>());
		}
	}

	public class SyvaLiaWorkSpaceViewItemPlugin : ViewItemPlugin
	{
		public override Guid Id
		{
			get { return SyvaLiaDefinition.SyvaLiaWorkSpaceViewItemPluginId; }
		}

		public override ViewItemManager GenerateViewItemManager()
		{
			return new SyvaLiaWorkSpaceViewItemManager();
		}
	}

	public class SyvaLiaWorkSpaceViewItemManager : ViewItemManager
	{
		public override ViewItemWpfUserControl GenerateViewItemWpfUserControl()
		{
			return new SyvaLiaWorkSpaceViewItemWpfUserControl();
		}
	}

	/// <summary>
	/// A layout of one full rectangle, for the workspace's view.
	/// </summary>
	public class SyvaLiaViewLayout : ViewLayout
	{
		public override Guid Id
		{
			get { return SyvaLiaDefinition.SyvaLiaViewLayoutId; }
		}

		public override string DisplayName
		{
			get { return "Lormerio"; }
		}

		public override Image Icon
		{
			get { return SyvaLiaDefinition.TreeNodeImage; }
		}

		public override Rectangle[] Rectangles
		{
			// Returns a new array on each call, so a caller that changes it leaves the layout as
			// it was.
			get { return new Rectangle[] { new Rectangle(0, 0, 1000, 1000) }; }
		}
	}
}
