/*
 * Shows one switch as four labelled text boxes. The item manager fills it from an Item or clears
 * it, and on save UpdateItem copies the boxes back into the item's name and properties, where the
 * background plugin later looks up the IP address.
 */
using System.Windows.Forms;
using VideoOS.Platform;

namespace SyvaLia.Admin
{
	/// <summary>
	/// The detail control of one switch: its name, IP address, login and password.
	/// </summary>
	public class SyvaLiaUserControl : UserControl
	{
		private readonly TextBox textBoxName = new TextBox() { Name = "textBoxName", Width = 250 };
		private readonly TextBox textBoxIP = new TextBox() { Name = "textBoxIP", Width = 250 };
		private readonly TextBox textBoxLogin = new TextBox() { Name = "textBoxLogin", Width = 250 };
		/// <summary>
		/// Masking changes only what is displayed; FillContent and UpdateItem move the text
		/// unchanged.
		/// </summary>
		private readonly TextBox textBoxPassword = new TextBox() { Name = "textBoxPassword", Width = 250, UseSystemPasswordChar = true };

		public SyvaLiaUserControl()
		{
			// AddRow adds a label, then its box, so each call fills one two-column row; AutoSize
			// lets the table grow to four rows.
			TableLayoutPanel table = new TableLayoutPanel() { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
			AddRow(table, "Name:", textBoxName);
			AddRow(table, "IP address:", textBoxIP);
			AddRow(table, "Login:", textBoxLogin);
			AddRow(table, "Password:", textBoxPassword);
			Controls.Add(table);
			Size = new System.Drawing.Size(400, 140);
		}

		private static void AddRow(TableLayoutPanel table, string labelText, TextBox textBox)
		{
			table.Controls.Add(new Label() { Text = labelText, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(textBox);
		}

		/// <summary>
		/// Shows the item; a property that the item lacks shows as an empty field.
		/// </summary>
		internal void FillContent(Item item)
		{
			textBoxName.Text = item.Name;
			textBoxIP.Text = Property(item, SyvaLiaDefinition.PROPERTY_IP_ADDRESS);
			textBoxLogin.Text = Property(item, SyvaLiaDefinition.PROPERTY_LOGIN);
			textBoxPassword.Text = Property(item, SyvaLiaDefinition.PROPERTY_PASSWORD);
		}

		internal void ClearContent()
		{
			textBoxName.Text = "";
			textBoxIP.Text = "";
			textBoxLogin.Text = "";
			textBoxPassword.Text = "";
		}

		/// <summary>
		/// Writes the fields into the item, as typed.
		/// </summary>
		internal void UpdateItem(Item item)
		{
			item.Name = textBoxName.Text;
			// All three keys are written on every save, as empty strings if left blank. An item
			// lacks them only until its first save, as a new switch does.
			item.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] = textBoxIP.Text;
			item.Properties[SyvaLiaDefinition.PROPERTY_LOGIN] = textBoxLogin.Text;
			item.Properties[SyvaLiaDefinition.PROPERTY_PASSWORD] = textBoxPassword.Text;
		}

		private static string Property(Item item, string key)
		{
			// Uses the empty string instead of the indexer, which throws KeyNotFoundException for
			// a missing key.
			return item.Properties.ContainsKey(key) ? item.Properties[key] : "";
		}
	}
}
