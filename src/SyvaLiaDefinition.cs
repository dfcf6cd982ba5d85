/*
 * Acts as the plugin's entry point for the VideoOS platform, exposing its ID, name, icon and
 * plugin collections through overridden properties. The static constructor loads the tree images
 * once. Init fills the collections: the item node and background plugin always, and the workspace
 * and view-item plugins only in the Smart Client. Close empties them again. Most collections stay
 * empty and are returned as they are. The constants give other code shared names for switch web
 * pages and stored settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyvaLia.Admin;
using SyvaLia.Background;
using SyvaLia.Client;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using VideoOS.Platform.Background;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;

namespace SyvaLia
{
	//The named PluginDefinition class is used in the plugin system as the starting point for communicating with an plugin.
	public class SyvaLiaDefinition : PluginDefinition
	{
		//some finals for quick navigation in the URL's.
		public const string PROPERTY_IP_ADDRESS = "SyvaLia.IP";
		/// <summary>
		/// Other code looks values up by these strings, so changing the text here means entries
		/// stored under the old text are no longer found.
		/// </summary>
		public const string PROPERTY_LOGIN = "SyvaLia.LOGIN";
		public const string PROPERTY_PASSWORD = "SyvaLia.PASSWORD";
		
		/// <summary>
		/// Each switch page has a primary and an _ALT suffix. Most pairs differ only in .html
		/// versus .htm, but for cable diagnostics and port statistics the alternate is a different
		/// file name.
		/// </summary>
		public const string POE_STATUS_URL_END = "/poe_status.html";
		public const string POE_STATUS_URL_END_ALT = "/poe_status.htm";
		public const string POE_REBOOT_URL_END = "/poe_config.html";
		public const string POE_REBOOT_URL_END_ALT = "/poe_config.htm";
		public const string APR_URL_END = "/poe_auto_checking.html";
		public const string APR_URL_END_ALT = "/poe_auto_checking.htm";
		public const string TOPOLOGY_URL_END = "/topology.html";
		public const string TOPOLOGY_URL_END_ALT = "/topology.htm";
		public const string CABLE_DIAGNOSTICS_URL_END = "/diagcable.html"; // example: https://203.0.113.19/diagcable.html&portlist=1/5
		public const string CABLE_DIAGNOSTICS_URL_END_ALT = "/cable_diagnostics.htm"; // example: https://203.0.113.19/cable_diagnostics.htm&portlist=1/5
		public const string DETAILED_PORT_STATISTICS_URL_END = "/stats.html";
		public const string DETAILED_PORT_STATISTICS_URL_END_ALT = "/stat_ports.htm";
		
		public const string ERROR_404_MESSAGE = "404 Page Not Found!";
		/// <summary>
		/// Although this is a message ID, _messageIdStrings stays empty, so PluginDefinedMessageIds
		/// does not include it.
		/// </summary>
		public const string CONFIG_UPDATE_MESSAGE = "SyvaLia.ConfigUpdate";

		internal static Image TreeNodeImage
		{
			get
			{
				return _treeNodeImage;
			}
		}
		static private Image _treeNodeImage;
		static private Image _topTreeNodeImage;
		internal static Guid SyvaLiaPluginId = new Guid("b8c4b7db-84b2-427e-a68e-56c79ec71d90");
		/// <summary>
		/// Both this class and MipEvents use this kind GUID: the item node is registered under it,
		/// and every event type lists it as its source kind, so the two must stay the same value.
		/// </summary>
		internal static Guid SyvaLiaKind = new Guid("141b12c1-9a18-44f6-95cb-ae5529fa9ff1");
		internal static Guid SyvaLiaSidePanel = new Guid("d336090d-0477-4199-844f-5d5ecf861ccc");
		internal static Guid SyvaLiaViewItemPlugin = new Guid("e2a7c922-69be-4989-8cc3-ad05bb0e79da");
		internal static Guid SyvaLiaSettingsPanel = new Guid("7af8b289-e4c9-4a55-a472-33abd9348f14");
		internal static Guid SyvaLiaBackgroundPlugin = new Guid("309ab4ea-be6f-444d-a8d5-2e19af3f9462");
		internal static Guid SyvaLiaWorkSpacePluginId = new Guid("89ef7e5e-1ca9-45ca-855e-5788d13e9c48");
		internal static Guid SyvaLiaWorkSpaceViewItemPluginId = new Guid("e5edc65e-3a53-495e-81a4-0e7e13abc7e5");
		internal static Guid SyvaLiaTabPluginId = new Guid("56331621-b9af-4067-a39e-e8882f76effa");
		internal static Guid SyvaLiaViewLayoutId = new Guid("4eb0dddf-1d64-4fce-b60f-6cc948a8bdbe");
		internal static Guid SyvaLiaWorkSpaceToolbarPluginId = new Guid("58770814-edba-4256-beab-069cf2aeaab8");
		internal static Guid SyvaLiaViewItemToolbarPluginId = new Guid("679de873-8658-4d6d-8463-69dc76029198");
		internal static Guid SyvaLiaToolsOptionDialogPluginId = new Guid("fb425c5d-c8cc-4140-88b3-f5069f99bde6");

		/// <summary>
		/// Runs once, before any static member is first used. The switch icon is rendered at 16 by
		/// 16 pixels and turned into a bitmap for the tree nodes. The server resource is kept as it
		/// is for the top-level Icon.
		/// </summary>
		static SyvaLiaDefinition()
		{
			_treeNodeImage = new Icon(global::SyvaLia.Properties.Resources.SwitchIconG2, 16, 16).ToBitmap();
			_topTreeNodeImage = global::SyvaLia.Properties.Resources.Server;
		}
		
		public override void Init()
		{
			//tree node for SyvaLia (server type).
			_itemNodes.Add(new ItemNode(SyvaLiaKind, Guid.Empty, "Lormerio", _treeNodeImage, "Switches", _treeNodeImage, Category.Text, true, ItemsAllowed.Many, new SyvaLiaItemManager(SyvaLiaKind)));
			// Index 0 is the node added just above, because the list starts empty and Close clears
			// it before any later Init.
			_itemNodes[0].MapIcon = global::SyvaLia.Properties.Resources.SwitchIconG2;

			// Outside the Smart Client only the item node and the background plugin are added, so
			// the workspace and its view item appear only in that client.
			if (EnvironmentManager.Instance.EnvironmentType == EnvironmentType.SmartClient)
			{
				_workSpacePlugins.Add(new SyvaLiaWorkSpacePlugin());
				_viewItemPlugins.Add(new SyvaLiaWorkSpaceViewItemPlugin());
			}

			_backgroundPlugins.Add(new SyvaLiaBackgroundPlugin());
		}

		public override void Close()
		{
			// Clears every collection Init fills, plus the ones that always stay empty, so a later
			// Init starts from empty lists again.
			_itemNodes.Clear();
			_sidePanelPlugins.Clear();
			_viewItemPlugins.Clear();
			_settingsPanelPlugins.Clear();
			_backgroundPlugins.Clear();
			_workSpacePlugins.Clear();
			_tabPlugins.Clear();
			_viewItemToolbarPlugins.Clear();
			_workSpaceToolbarPlugins.Clear();
			_toolsOptionsDialogPlugins.Clear();
		}

		public override List<string> PluginDefinedMessageIds
		{
			get { return _messageIdStrings; }
		}

		public override List<SecurityAction> SecurityActions
		{
			get { return _securityActions; }
			set { }
		}

		public override Guid Id
		{
			get { return SyvaLiaPluginId; }
		}

		public override Guid SharedNodeId
		{
			get { return Guid.Empty; }
		}

		public override string Name
		{
			get { return "Lormerio"; }
		}

		public override string Manufacturer
		{
			get { return "Lormerio"; }
		}

		public override string VersionString
		{
			get { return "2.0.2.0"; }
		}

		public override Image Icon
		{
			get { return _topTreeNodeImage; }
		}

		public override List<ItemNode> ItemNodes
		{
			get { return _itemNodes; }
		}

		public override ICollection<TabPlugin> TabPlugins
		{
			get { return _tabPlugins; }
		}
		public override List<ToolsOptionsDialogPlugin> ToolsOptionsDialogPlugins
		{
			get { return _toolsOptionsDialogPlugins; }
		}

		public override UserControl GenerateUserControl()
		{
			// Builds a new HelpPage on every call and keeps only the most recent one in the field.
			_treeNodeInfoUserControl = new HelpPage();
			return _treeNodeInfoUserControl;
		}

		public override bool UserControlFillEntirePanel
		{
			get { return false; }
		}

		public override List<ViewItemPlugin> ViewItemPlugins
		{
			get { return _viewItemPlugins; }
		}

		public override System.Collections.ObjectModel.Collection<SettingsPanelPlugin> SettingsPanelPlugins
		{
			get { return _settingsPanelPlugins; }
		}

		public override List<SidePanelPlugin> SidePanelPlugins
		{
			get { return _sidePanelPlugins; }
		}

		public override List<WorkSpacePlugin> WorkSpacePlugins
		{
			get { return _workSpacePlugins; }
		}

		public override List<ViewItemToolbarPlugin> ViewItemToolbarPlugins
		{
			get { return _viewItemToolbarPlugins; }
		}

		public override List<WorkSpaceToolbarPlugin> WorkSpaceToolbarPlugins
		{
			get { return _workSpaceToolbarPlugins; }
		}

		public override List<ViewLayout> ViewLayouts
		{
			get { return _viewLayouts; }
		}

		public override List<BackgroundPlugin> BackgroundPlugins
		{
			get { return _backgroundPlugins; }
		}

		private List<BackgroundPlugin> _backgroundPlugins = new List<BackgroundPlugin>();
		private System.Collections.ObjectModel.Collection<SettingsPanelPlugin> _settingsPanelPlugins = new System.Collections.ObjectModel.Collection<SettingsPanelPlugin>();
		private List<ViewItemPlugin> _viewItemPlugins = new List<ViewItemPlugin>();
		private List<ItemNode> _itemNodes = new List<ItemNode>();
		private List<SidePanelPlugin> _sidePanelPlugins = new List<SidePanelPlugin>();

		private List<string> _messageIdStrings = new List<string>();
		private List<SecurityAction> _securityActions = new List<SecurityAction>();
		private List<WorkSpacePlugin> _workSpacePlugins = new List<WorkSpacePlugin>();
		private List<TabPlugin> _tabPlugins = new List<TabPlugin>();
		private List<ViewItemToolbarPlugin> _viewItemToolbarPlugins = new List<ViewItemToolbarPlugin>();
		private List<WorkSpaceToolbarPlugin> _workSpaceToolbarPlugins = new List<WorkSpaceToolbarPlugin>();
		/// <summary>
		/// The only collection that is created non-empty: it holds one SyvaLiaViewLayout from
		/// construction, and Init does not add to it.
		/// </summary>
		private List<ViewLayout> _viewLayouts = new List<ViewLayout>() { new SyvaLiaViewLayout() };
		private List<ToolsOptionsDialogPlugin> _toolsOptionsDialogPlugins = new List<ToolsOptionsDialogPlugin>();
		private UserControl _treeNodeInfoUserControl;
	}
}
