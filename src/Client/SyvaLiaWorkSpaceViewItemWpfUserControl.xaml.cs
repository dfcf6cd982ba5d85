using CefSharp;
using CefSharp.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VideoOS.Platform;
using VideoOS.Platform.Client;

namespace SyvaLia.Client
{
    /// <summary>
    /// Define a WPF UserControl that can be assigned to a View (in Smart Client)
    /// </summary>
    public partial class SyvaLiaWorkSpaceViewItemWpfUserControl : VideoOS.Platform.Client.ViewItemWpfUserControl
    {
        /// <summary>
        /// Switch item currently selected in switchesLB; its Properties supply the IP address,
        /// login and password used to build URLs and fill the login form.
        /// </summary>
        private Item _selectedSwitch;
        /// <summary>
        /// Full URL of the page last asked for, or null when there is none; the load handler
        /// compares loaded URLs against it, and check404Error rewrites it to the alternate page
        /// name.
        /// </summary>
        private string _clickedNavigationSite;
        /// <summary>
        /// Set once the login form is submitted, so that the next main-frame load that is not the
        /// target reloads the target; cleared as soon as that reload is issued.
        /// </summary>
        private bool _hasJustLoggedIn;

        /// <summary>
        /// QUERY makes the next target load of the PoE config page fill the port list; REBOOT makes
        /// it run the disable, apply, enable, apply sequence once; NONE does neither.
        /// </summary>
        private const int POE_REBOOT_STATE_NONE = 0;
        private const int POE_REBOOT_STATE_REBOOT = 1;
        private const int POE_REBOOT_STATE_QUERY = 2;
        private int _poeRebootState = POE_REBOOT_STATE_NONE;

        /// <summary>
        /// setGUIState compares against exactly these values; any other value only hides
        /// rightPaneSelectSwitchTB.
        /// </summary>
        private const int GUI_STATE_NO_SWITCH = 0;
        private const int GUI_STATE_QUICK_BUTTONS = 1;
        private const int GUI_STATE_BROWSER = 3;
        private const int GUI_STATE_POE_PORT_SELECT = 4;
        private const int GUI_STATE_POE_REBOOT = 5;
        /// <summary>
        /// Port numbers selected when Apply was pressed, read later by the reboot task on a worker
        /// thread; null when no reboot is pending.
        /// </summary>
        private List<int> _portsToReboot;
        /// <summary>
        /// Last visibility asked of the browser; setBrowserVisibility reads it again after its
        /// delay so that a later hide wins.
        /// </summary>
        private Visibility _browserVisibility;

        public SyvaLiaWorkSpaceViewItemWpfUserControl()
        {
            InitializeComponent();
            // The configured items of the plugin's kind are read once, when the control is built.
            switchesLB.ItemsSource = Configuration.Instance.GetItemConfigurations(SyvaLiaDefinition.SyvaLiaPluginId, null, SyvaLiaDefinition.SyvaLiaKind);
            browserSwitch.RequestHandler = new SyvaLiaRequestHandler();
            // Sorting by Name happens in the view, so the source list order is untouched and
            // SelectedIndex and SelectedItem refer to the sorted view.
            switchesLB.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Init and Close are empty overrides; nothing here needs setting up or releasing.
        /// </summary>
        public override void Init()
        {
        }

        public override void Close()
        {
        }

        /// <summary>
        /// Avoid (duplicate) borders, when e.g. used as Smart Wall content
        /// </summary>
        public override bool ShowToolbar
        {
            get { return false; }
        }

        private void ViewItemWpfUserControl_ClickEvent(object sender, EventArgs e)
        {
            // Raises the base class click event so the view item host receives the click.
            FireClickEvent();
        }

        private void ViewItemWpfUserControl_DoubleClickEvent(object sender, EventArgs e)
        {
            // Raises the base class double-click event so the view item host receives it.
            FireDoubleClickEvent();
        }

        /// <summary>
        /// Picking a switch resets all per-switch state and preloads its PoE status page while the
        /// browser stays hidden; an index of -1 (no selection) shows the select-switch prompt
        /// instead. An item without an IP property shows the buttons but loads nothing.
        /// </summary>
        private void switchesLB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (switchesLB.SelectedIndex >= 0)
            {
                setGUIState(GUI_STATE_QUICK_BUTTONS);
                // Reset before the new load so its load events are not read with the previous
                // switch's reboot or login state.
                _poeRebootState = POE_REBOOT_STATE_NONE;
                _hasJustLoggedIn = false;
                _portsToReboot = null;
                _clickedNavigationSite = null;
                try
                {
                    _selectedSwitch = (Item) switchesLB.SelectedItem;
                    // Header reads "Name - " followed by the IP property, or just "Name - " when
                    // the item has no IP property.
                    rightPaneSwitchNameTB.Text = _selectedSwitch.Name + " - " + (_selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS) ? _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] : "");
                }
                catch(Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }



                // Preloading the status page lets the login finish while the quick buttons are on
                // screen, before any page button is pressed.
                if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
                {

                    string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.POE_STATUS_URL_END;
                    if(!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                    {
                        navigationSite = "https://" + navigationSite;
                    }

                    try { 
                        browserSwitch.Load(navigationSite);
                        // The target is recorded only once Load has returned without throwing.
                        _clickedNavigationSite = navigationSite;
                    } catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }
                }
            }
            else
            {
                setGUIState(GUI_STATE_NO_SWITCH);
            }
        }

        /// <summary>
        /// Port selection list, its header text and its three buttons are shown or hidden together.
        /// </summary>
        private void setPOERebootVisibility(Visibility visibilitySetting)
        {
            portSelectionLB.Visibility = visibilitySetting;
            rightPaneSelectPortsTB.Visibility = visibilitySetting;
            poeRebootApplyButton.Visibility = visibilitySetting;
            poeRebootClearButton.Visibility = visibilitySetting;
            poeRebootSelectAllButton.Visibility = visibilitySetting;
        }

        /// <summary>
        /// async void, so callers do not wait; setGUIState returns before a show takes effect.
        /// </summary>
        private async void setBrowserVisibility(Visibility visibilitySetting)
        {
            _browserVisibility = visibilitySetting;
            // Hiding is applied at once, with no delay.
            if (visibilitySetting == Visibility.Hidden)
            {
                browserSwitch.Visibility = visibilitySetting;
            }
            else
            {
                // Need to allow a little time for new browser window to display webpage before showing.
                await Task.Delay(500);
                // A hide asked for during the delay stays in force.
                browserSwitch.Visibility = _browserVisibility;
            }

        }

        /// <summary>
        /// Switch name, images, labels and quick buttons are toggled together; quickLinksButton
        /// gets the opposite setting, so it appears whenever the quick buttons are hidden and leads
        /// back to them.
        /// </summary>
        private void setHotButtonVisibility(Visibility visibilitySetting)
        {
            rightPaneSwitchNameTB.Visibility = visibilitySetting;
            poeStatusImage.Visibility = visibilitySetting;
            poeRebootImage.Visibility = visibilitySetting;
            aprImage.Visibility = visibilitySetting;
            topologyImage.Visibility = visibilitySetting;
            diagnosticsImage.Visibility = visibilitySetting;
            detailedPortStatsImage.Visibility = visibilitySetting;
            poeStatusTextBlock.Visibility = visibilitySetting;
            poeRebootTextBlock.Visibility = visibilitySetting;
            aprTextBlock.Visibility = visibilitySetting;
            topologyTextBlock.Visibility = visibilitySetting;
            diagnosticsTextBlock.Visibility = visibilitySetting;
            detailedPortStatsTextBlock.Visibility = visibilitySetting;
            poeStatusButton.Visibility = visibilitySetting;
            poeRebootButton.Visibility = visibilitySetting;
            aprButton.Visibility = visibilitySetting;
            topologyButton.Visibility = visibilitySetting;
            diagnosticsButton.Visibility = visibilitySetting;
            detailedPortStatsButton.Visibility = visibilitySetting;
            if (visibilitySetting == Visibility.Visible)
            {
                quickLinksButton.Visibility = Visibility.Hidden;
            }
            else
            {
                quickLinksButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each known state sets all three groups, so the result does not depend on the state
        /// before. GUI_STATE_POE_REBOOT gives the same layout as GUI_STATE_QUICK_BUTTONS.
        /// </summary>
        private void setGUIState(int guiState)
        {
            // The prompt is hidden first, and only the NO_SWITCH branch turns it back on.
            rightPaneSelectSwitchTB.Visibility = Visibility.Hidden;
            if (guiState == GUI_STATE_NO_SWITCH)
            {
                setPOERebootVisibility(Visibility.Hidden);
                setBrowserVisibility(Visibility.Hidden);
                setHotButtonVisibility(Visibility.Hidden);
                rightPaneSelectSwitchTB.Visibility = Visibility.Visible;
            }
            else if (guiState == GUI_STATE_QUICK_BUTTONS)
            {
                setPOERebootVisibility(Visibility.Hidden);
                setBrowserVisibility(Visibility.Hidden);
                setHotButtonVisibility(Visibility.Visible);
            }
            else if (guiState == GUI_STATE_BROWSER)
            {
                setPOERebootVisibility(Visibility.Hidden);
                setBrowserVisibility(Visibility.Visible);
                setHotButtonVisibility(Visibility.Hidden);
            }
            else if (guiState == GUI_STATE_POE_PORT_SELECT)
            {
                setPOERebootVisibility(Visibility.Visible);
                setBrowserVisibility(Visibility.Hidden);
                setHotButtonVisibility(Visibility.Hidden);
            }
            else if (guiState == GUI_STATE_POE_REBOOT)
            {
                setPOERebootVisibility(Visibility.Hidden);
                setBrowserVisibility(Visibility.Hidden);
                setHotButtonVisibility(Visibility.Visible);
            }
        }

        /// <summary>
        /// Without a selected switch or IP property nothing happens and the current layout stays.
        /// </summary>
        private void poeStatusButton_Click(object sender, RoutedEventArgs e)
        {
            // status site button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.POE_STATUS_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                // The browser is shown even if Load threw; the target then keeps its previous
                // value.
                setGUIState(GUI_STATE_BROWSER);
            }
        }

        /// <summary>
        /// Escapes a value for a single-quoted JavaScript string literal, and turns null into an
        /// empty string. Backslashes are doubled first so that the backslashes added later are not
        /// doubled again: a'b\c becomes a'b\\c, then a\'b\\c.
        /// </summary>
        private static string escapeJavaScriptString(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// CefSharp raises this for every frame, subframes included, and not on the WPF UI thread.
        /// The branches are tried in order: login page, first load after login, target page, and
        /// otherwise a reset of the reboot state.
        /// </summary>
        private void browserSwitch_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            // A load end without a URL is ignored and changes no state.
            if (e.Url == null || e.Url.Length < 1)
            {
                // escape
                return;
            }

            try { 

                if (e.Frame.IsMain && _selectedSwitch != null && e.Url.Contains("login.htm"))
                {
                    // logging in
                    string switchIP = _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS) ? _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] : null;
                    // Credentials are filled only when the login URL contains the selected
                    // switch's IP, so a login page from any other host gets nothing.
                    if (switchIP == null || switchIP.Length<1 || !e.Url.Contains(switchIP))
                    {
                        return;
                    }

                    // A missing property falls back to "admin". A null or empty login stops the
                    // autofill, while an empty password is still sent.
                    string login = _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_LOGIN) ? _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_LOGIN] : "admin";
                    string password = _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_PASSWORD) ? _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_PASSWORD] : "admin";

                    if (login == null || login.Length < 1)
                    {
                        return;
                    }

                    // Three scripts are queued in order: user name, password, then a click on the
                    // page's first button element; none of their results are awaited.
                    e.Frame.ExecuteJavaScriptAsync("document.getElementById('username').value='" + escapeJavaScriptString(login) + "'");
                    e.Frame.ExecuteJavaScriptAsync("document.getElementById('password').value='" + escapeJavaScriptString(password) + "'");
                    e.Frame.ExecuteJavaScriptAsync("document.getElementsByTagName('button')[0].click()");
                    _hasJustLoggedIn = true;
                }
                else if (_hasJustLoggedIn && e.Frame.IsMain && _clickedNavigationSite != null && !e.Url.Contains(_clickedNavigationSite))
                {
                    // initially logged in after clicking site
                    // reload site that was clicked
                    _hasJustLoggedIn = false;
                    // The flag is cleared before the reload, so the reload's own load end reaches
                    // the target branch rather than this one.
                    browserSwitch.Load(_clickedNavigationSite);
                }
                // After correctly logging in & loading initially clicked site, then clickling POE Port Select button
                else if (e.Frame.IsMain && !_hasJustLoggedIn && _clickedNavigationSite != null && e.Url.Contains(_clickedNavigationSite))
                {
                    // POE_REBOOT_URL_END.Replace("html", "htm") gives "/poe_config.htm". That text
                    // is contained in both the .html and the .htm address, so this branch matches
                    // either form after a fallback.
                    if (_clickedNavigationSite.Contains(SyvaLiaDefinition.POE_REBOOT_URL_END.Replace("html", "htm")))
                    {
                        // The state stays QUERY after the read, so any later reload of the config
                        // page fills the list again.
                        if (_poeRebootState == POE_REBOOT_STATE_QUERY)
                        {
                            getEnabledPOEPorts(e);
                        }
                        else if (_poeRebootState == POE_REBOOT_STATE_REBOOT)
                        {
                            // The reboot runs once: the page reloads after each apply, and that load
                            // must not start it again. It runs off the browser's event thread, so the
                            // page can reload between its steps.
                            _poeRebootState = POE_REBOOT_STATE_NONE;
                            Task.Run(() =>
                            {
                                try { 
                                    // Determine the ports that are both selected by user and currently are enabled for POE
                                    // Then disable only them, apply, re-enable them, then apply
                                    string applyJS = "var pagebtns = document.getElementsByClassName('button');\n" +
                                                     "if (pagebtns.length < 1){\n" +
                                                     "pagebtns = document.getElementsByClassName('btn btn-primary');\n" +
                                                     "}\n" +
                                                     "if (pagebtns.length > 0){\n" +
                                                     "pagebtns[0].click();\n" +
                                                     "}";
                                    // Timing of the sequence: 200 ms before the disable scripts,
                                    // 200 ms before the first apply, 2000 ms for the switch to
                                    // apply, then the enable scripts and 200 ms before the second
                                    // apply.
                                    System.Threading.Thread.Sleep(200);
                                    foreach(int port in _portsToReboot)
                                    {
                                        string portStr = port.ToString();
                                        string portStrMinus1 = (port - 1).ToString();
                                        // Each port's mode element is looked up by id Mode_N and,
                                        // failing that, poe_mode_(N-1), so the same port number
                                        // fits pages with either numbering. A port with neither
                                        // element is skipped. Value 0 is set here, and 2 later,
                                        // which is the value getEnabledPOEPorts counts as enabled.
                                        string disablePortJS = "var elem = document.getElementById('Mode_" + portStr + "');\n" +
                                                                "if (elem == null){\n" +
                                                                "elem = document.getElementById('poe_mode_" + portStrMinus1 + "');\n" +
                                                                "}\n" +
                                                                "if (elem != null){\n" +
                                                                "elem.value=0;\n" +
                                                                "}\n";
                                        // Scripts go to e.Browser.MainFrame instead of e.Frame, so
                                        // they reach whatever main frame is current when each one
                                        // runs.
                                        e.Browser.MainFrame.ExecuteJavaScriptAsync(disablePortJS);
                                    }
                                    System.Threading.Thread.Sleep(200);
                                    // applyJS clicks the first element with class 'button', else
                                    // the first with class 'btn btn-primary', and does nothing
                                    // when neither is found.
                                    e.Browser.MainFrame.ExecuteJavaScriptAsync(applyJS);
                                    System.Threading.Thread.Sleep(2000);

                                    foreach (int port in _portsToReboot)
                                    {
                                        string portStr = port.ToString();
                                        string portStrMinus1 = (port - 1).ToString();
                                        string enablePortJS = "var elem = document.getElementById('Mode_" + portStr + "');\n" +
                                                                "if (elem == null){\n" +
                                                                "elem = document.getElementById('poe_mode_" + portStrMinus1 + "');\n" +
                                                                "}\n" +
                                                                "if (elem != null){\n" +
                                                                "elem.value=2;\n" +
                                                                "}\n";
                                        // Every selected port is set back to value 2, the value
                                        // getEnabledPOEPorts reads as enabled.
                                        e.Browser.MainFrame.ExecuteJavaScriptAsync(enablePortJS);
                                    }
                                    System.Threading.Thread.Sleep(200);

                                    e.Browser.MainFrame.ExecuteJavaScriptAsync(applyJS);
                            
                                }
                                catch(Exception ex) { System.Windows.Forms.MessageBox.Show("1\n" +ex.ToString()); }
                            });
                        }
                        // The missing-page check also runs on the config page, whatever the reboot
                        // state, so a missing .html page falls back to its .htm form here as well.
                        check404Error(e);
                    }
                    else
                    {
                        check404Error(e);
                    }
                }
                else
                {
                    // Any other load, including subframe loads and loads with no target, cancels a
                    // pending query or reboot.
                    _poeRebootState = POE_REBOOT_STATE_NONE;
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("2\n" + ex.ToString()); }

        }

        /// <summary>
        /// Reads the ports whose mode element has value 2, scanning i from 0 to 49 with the same id
        /// fallback as the reboot scripts, and joins them as text such as "1;3;". The final
        /// statement makes result the script's completion value, which EvaluateScriptAsync returns.
        /// "1;3;" splits into "1", "3" and "", and the empty piece is skipped, giving [1, 3].
        /// </summary>
        private async void getEnabledPOEPorts(FrameLoadEndEventArgs e)
        {
            string enabledPortsJS = "var result = '';var elem;var i;for (i = 0; i < 50; i++){elem = document.getElementById('Mode_' + i.toString());if (elem == null){elem = document.getElementById('poe_mode_' + (i-1).toString());}if (elem != null){if (elem.value == 2){result = result + i.toString() + ';';}}}result = result;";
            try { 
                // When the main frame cannot run JavaScript, the list keeps its previous contents.
                if (browserSwitch.CanExecuteJavascriptInMainFrame)
                {
                    // Thread.Sleep blocks the calling thread for 200 ms before the evaluation
                    // starts.
                    System.Threading.Thread.Sleep(200);
                    JavascriptResponse response = await browserSwitch.EvaluateScriptAsync(enabledPortsJS);
                    // An empty result, meaning no port with value 2, leaves ItemsSource unchanged.
                    if (response != null && response.Result != null && response.Result.ToString().Length > 0)
                    {
                        List<int> availablePOEPorts = new List<int>();
                        foreach (string port in response.Result.ToString().Split(';'))
                        {
                            if (port.Length > 0)
                            {
                                availablePOEPorts.Add(int.Parse(port));
                            }
                        }
                        // ItemsSource is set through the Dispatcher because this code runs on the
                        // browser's thread.
                        await this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            portSelectionLB.ItemsSource = availablePOEPorts;
                        }));
                    }
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("3\n" + ex.ToString()); }
        }

        private async void check404Error(FrameLoadEndEventArgs e)
        {
            // A page counts as missing if it holds the "404 Page Not Found!" text or an empty
            // body. In that case the known .html page names are swapped for their .htm forms, and
            // the switch's page is loaded again. A page already in its .htm form, or with none, is
            // not loaded again.
            string source = await e.Frame.GetSourceAsync();
            // Quick Links or a switch change may have cleared the target while the source loaded.
            if (_clickedNavigationSite != null && (source.Contains(SyvaLiaDefinition.ERROR_404_MESSAGE) || source.Contains("<body></body>")))
            {
                // Only the first matching suffix is swapped, tested in the order status, reboot,
                // APR, topology, cable diagnostics, detailed port statistics. That last case tests
                // the loaded URL e.Url, while the others test the target.
                if (_clickedNavigationSite.Contains(SyvaLiaDefinition.POE_STATUS_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.POE_STATUS_URL_END, SyvaLiaDefinition.POE_STATUS_URL_END_ALT);
                }
                else if (_clickedNavigationSite.Contains(SyvaLiaDefinition.POE_REBOOT_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.POE_REBOOT_URL_END, SyvaLiaDefinition.POE_REBOOT_URL_END_ALT);
                }
                else if (_clickedNavigationSite.Contains(SyvaLiaDefinition.APR_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.APR_URL_END, SyvaLiaDefinition.APR_URL_END_ALT);
                }
                else if (_clickedNavigationSite.Contains(SyvaLiaDefinition.TOPOLOGY_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.TOPOLOGY_URL_END, SyvaLiaDefinition.TOPOLOGY_URL_END_ALT);
                }
                else if (_clickedNavigationSite.Contains(SyvaLiaDefinition.CABLE_DIAGNOSTICS_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.CABLE_DIAGNOSTICS_URL_END, SyvaLiaDefinition.CABLE_DIAGNOSTICS_URL_END_ALT);
                }
                else if (e.Url.Contains(SyvaLiaDefinition.DETAILED_PORT_STATISTICS_URL_END))
                {
                    _clickedNavigationSite = _clickedNavigationSite.Replace(SyvaLiaDefinition.DETAILED_PORT_STATISTICS_URL_END, SyvaLiaDefinition.DETAILED_PORT_STATISTICS_URL_END_ALT);
                }
                else
                {
                    return;
                }
                // The rewritten target is loaded in the main frame, so its load end matches the
                // target branch again, and check404Error runs once more.
                e.Browser.MainFrame.LoadUrl(_clickedNavigationSite);
            }
        }

        /// <summary>
        /// Same steps as poeStatusButton_Click, using the APR page suffix.
        /// </summary>
        private void aprButton_Click(object sender, RoutedEventArgs e)
        {
            // apr button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.APR_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                setGUIState(GUI_STATE_BROWSER);
            }
        }

        /// <summary>
        /// Same steps as poeStatusButton_Click, using the topology page suffix.
        /// </summary>
        private void topologyButton_Click(object sender, RoutedEventArgs e)
        {
            // topology button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.TOPOLOGY_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                setGUIState(GUI_STATE_BROWSER);
            }
        }

        /// <summary>
        /// Same steps as poeStatusButton_Click, using the cable diagnostics page suffix.
        /// </summary>
        private void diagnosticsButton_Click(object sender, RoutedEventArgs e)
        {
            // diagnostics button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.CABLE_DIAGNOSTICS_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                setGUIState(GUI_STATE_BROWSER);
            }
        }

        /// <summary>
        /// Same steps as poeStatusButton_Click, using the detailed port statistics page suffix.
        /// </summary>
        private void detailedPortStatsButton_Click(object sender, RoutedEventArgs e)
        {
            // detailed port stats button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.DETAILED_PORT_STATISTICS_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                setGUIState(GUI_STATE_BROWSER);
            }
        }

        /// <summary>
        /// Returns to the quick buttons and drops the target, the login flag and any pending query
        /// or reboot. With no target, later load events fall through to the reset branch.
        /// </summary>
        private void quickLinksButton_Click(object sender, RoutedEventArgs e)
        {
            setGUIState(GUI_STATE_QUICK_BUTTONS);
            _poeRebootState = POE_REBOOT_STATE_NONE;
            _hasJustLoggedIn = false;
            _portsToReboot = null;
            _clickedNavigationSite = null;
        }

        private void poeRebootButton_Click(object sender, RoutedEventArgs e)
        {
            // poe reboot button pressed

            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.POE_REBOOT_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }

                // Opens the PoE config page in the QUERY reboot state, so that its enabled PoE
                // ports fill the port list, and shows that list for the ports to reboot.
                _poeRebootState = POE_REBOOT_STATE_QUERY;
                // The list is shown at once and still holds any earlier ports until
                // getEnabledPOEPorts replaces them.
                setGUIState(GUI_STATE_POE_PORT_SELECT);
            }
        }

        private void poeRebootSelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Only changes the selection in portSelectionLB; nothing is sent to the switch until
            // Apply.
            portSelectionLB.SelectAll();
        }

        private void poeRebootClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Only clears the selection in portSelectionLB; nothing is sent to the switch.
            portSelectionLB.SelectedItems.Clear();
        }

        /// <summary>
        /// Collects the selected ports, sets REBOOT and reloads the PoE config page; that page's
        /// target load end runs the reboot sequence once, without waiting for a QUERY read.
        /// </summary>
        private void poeRebootApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // load poe config page for the selected ports
            setGUIState(GUI_STATE_QUICK_BUTTONS);
            _poeRebootState = POE_REBOOT_STATE_REBOOT;
            _portsToReboot = new List<int>();

            try
            {
                foreach (var port in portSelectionLB.SelectedItems)
                {
                    // The list items are the ints from getEnabledPOEPorts, parsed back from their
                    // text. A parse failure ends the loop, keeping the ports gathered so far. An
                    // empty selection still runs the sequence: no port is changed, but both apply
                    // clicks happen.
                    _portsToReboot.Add(int.Parse(port.ToString()));
                }
            }
            catch { }

            // Without an IP property, REBOOT stays set with no load started, and the next load
            // decides whether it runs or is cancelled.
            if (_selectedSwitch != null && _selectedSwitch.Properties.ContainsKey(SyvaLiaDefinition.PROPERTY_IP_ADDRESS))
            {
                string navigationSite = _selectedSwitch.Properties[SyvaLiaDefinition.PROPERTY_IP_ADDRESS] + SyvaLiaDefinition.POE_REBOOT_URL_END;
                if (!navigationSite.Contains("http://") && !navigationSite.Contains("https://"))
                {
                    navigationSite = "https://" + navigationSite;
                }

                try
                {
                    browserSwitch.Load(navigationSite);
                    _clickedNavigationSite = navigationSite;
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show("poeRebootApplyButton_Click\n" + ex.ToString()); }
            }
        }
    }
}
