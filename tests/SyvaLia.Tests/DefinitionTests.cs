using SyvaLia.Admin;
using SyvaLia.Background;
using SyvaLia.Client;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using Xunit;

// The host's EnvironmentManager and Configuration are process-wide, and the syslog tests bind one
// port: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyvaLia.Tests
{
	public class DefinitionTests
	{
		[Fact]
		public void InitInServiceRegistersSwitchesAndBackgroundPluginAndCloseEmptiesAllButLayouts()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Service;
			SyvaLiaDefinition definition = new SyvaLiaDefinition();
			definition.Init();

			Assert.IsType<SyvaLiaItemManager>(Assert.Single(definition.ItemNodes).ItemManager);
			Assert.IsType<SyvaLiaBackgroundPlugin>(Assert.Single(definition.BackgroundPlugins));
			Assert.Empty(definition.WorkSpacePlugins);
			Assert.Empty(definition.ViewItemPlugins);

			definition.Close();
			Assert.Empty(definition.ItemNodes);
			Assert.Empty(definition.BackgroundPlugins);
			Assert.IsType<SyvaLiaViewLayout>(Assert.Single(definition.ViewLayouts));
		}

		[Fact]
		public void InitInSmartClientAlsoRegistersWorkspaceAndViewItemAndCloseEmptiesThem()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.SmartClient;
			SyvaLiaDefinition definition = new SyvaLiaDefinition();
			definition.Init();

			Assert.Single(definition.ItemNodes);
			Assert.Single(definition.BackgroundPlugins);
			Assert.IsType<SyvaLiaWorkSpacePlugin>(Assert.Single(definition.WorkSpacePlugins));
			Assert.IsType<SyvaLiaWorkSpaceViewItemPlugin>(Assert.Single(definition.ViewItemPlugins));

			definition.Close();
			Assert.Empty(definition.WorkSpacePlugins);
			Assert.Empty(definition.ViewItemPlugins);
			Assert.Single(definition.ViewLayouts);
		}

		/// <summary>
		/// The view item manager that the plugin hands on overrides a method that returns a WPF
		/// type, so Mono cannot load it: that step is followed in the code, not run here.
		/// </summary>
		[Fact]
		public void WorkspaceLaysOutTheViewItemPluginInOneFullView()
		{
			EnvironmentManager.Instance.EnvironmentType = EnvironmentType.SmartClient;
			SyvaLiaDefinition definition = new SyvaLiaDefinition();
			definition.Init();
			WorkSpacePlugin workSpace = definition.WorkSpacePlugins[0];
			workSpace.Init();

			Assert.Equal(new[] { new System.Drawing.Rectangle(0, 0, 1000, 1000) }, workSpace.ViewAndLayoutItem.Layout);
			Assert.Equal(definition.ViewItemPlugins[0].Id, Assert.IsType<SyvaLiaWorkSpaceViewItemPlugin>(workSpace.ViewAndLayoutItem.ViewItemPlugins[0]).Id);
			definition.Close();
		}
	}
}
