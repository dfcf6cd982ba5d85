/*
 * Fills the control with one label docked to fill it. The label's text gives the setup steps for a
 * switch, ending with sending its syslog to UDP port 514, the port the background plugin listens
 * on.
 */
using System.Windows.Forms;

namespace SyvaLia.Admin
{
	/// <summary>
	/// Shown for the plugin's top-level entry in the Management Client.
	/// </summary>
	public class HelpPage : UserControl
	{
		public HelpPage()
		{
			Controls.Add(new Label()
			{
				Dock = DockStyle.Fill,
				Text = "This plugin manages the site's network switches: it opens their web pages from a Smart Client workspace, "
					+ "and turns their syslog lines into events that alarms and rules can use.\n\n"
					+ "To set up a switch:\n"
					+ "1. Add it under Switches and give it a name.\n"
					+ "2. Enter its IP address and the login and password of its web pages, then save.\n"
					+ "3. On the switch, send its syslog to the Event Server's address, UDP port 514."
			});
			Size = new System.Drawing.Size(500, 200);
		}
	}
}
