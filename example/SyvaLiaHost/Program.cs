// The start: this program stands for the host's Management Client and Event Server. It loads the
// plug-in as they do, runs its background plugin in the Service environment, prints each event
// that the plug-in fires, and shows a window in place of the Management Client's tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyvaLia;
using VideoOS.Platform;
using VideoOS.Platform.Background;
using VideoOS.Platform.Data;
using VideoOS.Platform.Messaging;
using Message = VideoOS.Platform.Messaging.Message;

namespace SyvaLiaHost
{
	/// <summary>
	/// Register the printer before any plug-in code starts. SendMessage hands a message only to the
	/// receivers registered at that moment, so an event fired earlier would never be printed.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Service;
			// The filter admits only NewEventCommand. The background plugin sends that message
			// with an EventData attached, which is what PrintEvent casts to.
			EnvironmentManager.Instance.RegisterReceiver(PrintEvent, new MessageIdFilter(MessageId.Server.NewEventCommand));
			SyvaLiaDefinition definition = new SyvaLiaDefinition();
			definition.Init();
			// Like the Event Server, this host starts only the background plugins whose
			// TargetEnvironments include Service.
			List<BackgroundPlugin> backgroundPlugins = definition.BackgroundPlugins.Where(plugin => plugin.TargetEnvironments.Contains(EnvironmentType.Service)).ToList();
			// Init binds UDP port 514 and starts the listening thread. If that port is already
			// taken, the UdpClient constructor throws and the window never opens.
			backgroundPlugins.ForEach(plugin => plugin.Init());

			// Blocks on this STA thread until the window closes.
			Application.Run(new HostForm(definition));

			// Close unregisters the config receiver and closes the socket, which makes the pending
			// Receive throw so the listener returns, then joins that thread. It runs before
			// definition.Close.
			backgroundPlugins.ForEach(plugin => plugin.Close());
			definition.Close();
		}

		/// <summary>
		/// SendMessage calls receivers synchronously, so for syslog events this runs on the
		/// listening thread, not the UI thread. It returns null because the message needs no
		/// answer.
		/// </summary>
		private static object PrintEvent(Message message, FQID destination, FQID sender)
		{
			EventHeader header = ((EventData)message.Data).EventHeader;
			// Columns are time, the event type's message, the switch's name, and CustomTag, which
			// carries the raw syslog line.
			Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss}  {1}  {2}  {3}", header.Timestamp, header.Message, header.Source.Name, header.CustomTag);
			return null;
		}
	}

	/// <summary>
	/// The Management Client's tree: the plug-in's top entry shows its help page, and the Switches
	/// node lists the switches, each shown in the item manager's detail control.
	/// </summary>
	class HostForm : Form
	{
		private readonly SyvaLiaDefinition _definition;
		private readonly ItemNode _node;
		private readonly TreeView _tree = new TreeView() { Dock = DockStyle.Fill, HideSelection = false };
		private readonly Panel _detailPanel = new Panel() { Dock = DockStyle.Fill };
		private readonly UserControl _detailControl;
		private readonly TreeNode _topNode;
		private readonly TreeNode _switchesNode;

		public HostForm(SyvaLiaDefinition definition)
		{
			_definition = definition;
			_node = definition.ItemNodes[0];
			// Generated once and reused for every switch. The item manager fills only the control
			// it generated last, so generating another would leave this form showing one it no
			// longer updates.
			_detailControl = _node.ItemManager.GenerateDetailUserControl();
			Text = "Management Client - " + definition.Name + " " + definition.VersionString;
			Size = new Size(800, 450);

			_tree.ImageList = new ImageList();
			_tree.ImageList.Images.Add(definition.Icon);
			_topNode = _tree.Nodes.Add(definition.Name);
			_switchesNode = _topNode.Nodes.Add("Switches");
			// This also fires when code sets SelectedNode, as the constructor, ListSwitches and
			// DeleteSwitch do.
			_tree.AfterSelect += (sender, e) => ShowSelected();

			FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 35 };
			buttons.Controls.Add(NewButton("Add", AddSwitch));
			buttons.Controls.Add(NewButton("Delete", DeleteSwitch));
			buttons.Controls.Add(NewButton("Save", SaveSwitch));
			SplitContainer split = new SplitContainer() { Dock = DockStyle.Fill };
			split.Panel1.Controls.Add(_tree);
			// Added after the tree so it docks first, and the Fill-docked tree takes only the
			// space above it.
			split.Panel1.Controls.Add(buttons);
			split.Panel2.Controls.Add(_detailPanel);
			Controls.Add(split);
			split.SplitterDistance = 260;

			ListSwitches(null);
			// Set after listing; AfterSelect then shows the help page.
			_tree.SelectedNode = _topNode;
		}

		private static Button NewButton(string text, Action onClick)
		{
			Button button = new Button() { Text = text };
			button.Click += (sender, e) => onClick();
			return button;
		}

		private Item SelectedSwitch
		{
			// Only switch nodes carry an Item in Tag, so the top and Switches nodes give null.
			get { return _tree.SelectedNode?.Tag as Item; }
		}

		/// <summary>
		/// Rebuilds the nodes from fresh store copies. A match is by ObjectId, because toSelect is
		/// never the same object as the new copies.
		/// </summary>
		private void ListSwitches(Item toSelect)
		{
			_switchesNode.Nodes.Clear();
			foreach (Item item in _node.ItemManager.GetItems())
			{
				TreeNode treeNode = _switchesNode.Nodes.Add(item.Name);
				treeNode.Tag = item;
				if (toSelect != null && item.FQID.ObjectId == toSelect.FQID.ObjectId)
				{
					_tree.SelectedNode = treeNode;
				}
			}
			_topNode.ExpandAll();
		}

		private void ShowSelected()
		{
			_detailPanel.Controls.Clear();
			if (SelectedSwitch != null)
			{
				// This makes the node's Item the manager's CurrentItem, the object a later save
				// writes into.
				_node.ItemManager.FillUserControl(SelectedSwitch);
				_detailPanel.Controls.Add(_detailControl);
			}
			else
			{
				// Clearing CurrentItem makes a save with no switch selected do nothing in the
				// manager.
				_node.ItemManager.ClearUserControl();
				if (_tree.SelectedNode == _topNode)
				{
					UserControl helpPage = _definition.GenerateUserControl();
					helpPage.Dock = _definition.UserControlFillEntirePanel ? DockStyle.Fill : DockStyle.None;
					_detailPanel.Controls.Add(helpPage);
				}
			}
		}

		private void AddSwitch()
		{
			// CreateItem stores a "New switch" under a new Guid. Relisting selects it, which
			// refills the detail control from the stored copy.
			ListSwitches(_node.ItemManager.CreateItem(null, new FQID() { Kind = _node.Kind, ObjectId = Guid.NewGuid() }));
		}

		private void DeleteSwitch()
		{
			if (SelectedSwitch != null)
			{
				_node.ItemManager.DeleteItem(SelectedSwitch);
				// Moving off the deleted switch first empties the detail panel and clears the
				// manager's CurrentItem before the nodes are rebuilt.
				_tree.SelectedNode = _switchesNode;
				ListSwitches(null);
			}
		}

		private void SaveSwitch()
		{
			// This is the same object as CurrentItem, so the save renames it. Relisting then shows
			// the new name and reselects it by ObjectId.
			Item saved = SelectedSwitch;
			if (saved != null && _node.ItemManager.ValidateAndSaveUserControl())
			{
				ListSwitches(saved);
			}
		}
	}
}
