/*
 * Fills in, saves, reads back and deletes a switch item through the plugin's item manager, much as
 * the Management Client would, and checks the event group and event types that manager offers.
 * AddSwitch is shared with the syslog tests, so a switch saved here is the one the background
 * plugin later matches incoming datagrams against.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Admin;
using Xunit;

namespace SyvaLia.Tests
{
	public class SwitchTests
	{
		/// <summary>
		/// Adds a switch as a person does in the Management Client: Add, type into the detail
		/// control, Save.
		/// </summary>
		internal static Item AddSwitch(ItemNode node, string name, string ipAddress, string login, string password)
		{
			ItemManager manager = node.ItemManager;
			UserControl control = manager.GenerateDetailUserControl();
			// A new ObjectId on every call lets callers single out this switch later by its id, as
			// the lookup below does.
			Item item = manager.CreateItem(null, new FQID() { Kind = node.Kind, ObjectId = Guid.NewGuid() });
			// Find searches nested controls too; indexing [0] throws if the control has no text
			// box of that name.
			control.Controls.Find("textBoxName", true)[0].Text = name;
			control.Controls.Find("textBoxIP", true)[0].Text = ipAddress;
			control.Controls.Find("textBoxLogin", true)[0].Text = login;
			control.Controls.Find("textBoxPassword", true)[0].Text = password;
			// The test expects saving to copy the typed values into the stored item; a failed
			// validation fails the test here.
			Assert.True(manager.ValidateAndSaveUserControl());
			return item;
		}

		[Fact]
		public void SwitchIsCreatedTypedInSavedReadBackAndDeleted()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Administration;
			SyvaLiaDefinition definition = new SyvaLiaDefinition();
			definition.Init();
			ItemNode node = definition.ItemNodes[0];

			Item created = AddSwitch(node, "Core switch", "203.0.113.19", "operator", "secret");

			// Single throws unless exactly one stored item has this id, so a duplicate save would
			// also fail the test.
			Item saved = Configuration.Instance.GetItemConfigurations(definition.Id, null, node.Kind).Single(item => item.FQID.ObjectId == created.FQID.ObjectId);
			Assert.Equal("Core switch", saved.Name);
			Assert.Equal("203.0.113.19", saved.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS]);
			Assert.Equal("operator", saved.Properties[SyvaLiaDefinition.PROPERTY_LOGIN]);
			Assert.Equal("secret", saved.Properties[SyvaLiaDefinition.PROPERTY_PASSWORD]);

			node.ItemManager.DeleteItem(saved);
			Assert.Null(node.ItemManager.GetItem(created.FQID));
			// An empty list after the delete also means the manager held no other switch.
			Assert.Empty(node.ItemManager.GetItems());
			definition.Close();
		}

		[Fact]
		public void ItemManagerOffersThePluginsEventGroupAndEventTypes()
		{
			// The manager is built on its own with a fresh id, with no definition Init needed.
			ItemManager manager = new SyvaLia.Admin.SyvaLiaItemManager(Guid.NewGuid());

			Assert.Equal(MipEvents.EventGroupDevice, Assert.Single(manager.GetKnownEventGroups(null)));
			Assert.Equal(MipEvents.ListOfEventTypes, manager.GetKnownEventTypes(null));
		}
	}
}
