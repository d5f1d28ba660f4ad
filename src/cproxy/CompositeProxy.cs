/*
 * Hosts a navigation page that shows up to three trees of page parts, chosen by the page's ID,
 * beside a credentials panel that edits the logon settings used for scanning. BuildPagePartsTree
 * fills the trees through AddNode/AddNodeEx, which also record every node in the nodes dictionary
 * so that selection, focus and lookup by ID can find it in whichever panel holds it. Selecting a
 * node makes the matching page part active and clears selection in the other panels. The
 * credential controls read from, and write straight back to, an option snapshot and a password
 * store, and each edit sends a ChangeCredentials request to the security scanner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LandetroAppFramework;
using LandetroAppFramework.UI;
using gfiappframeworkex;
using LsapiDotnet;
using CRMIMODULELib;
using System.Diagnostics;
using NorveRio;

namespace cproxy
{
	[Page()]
	public class CompositeProxy : CompositePageControl
	{
        /// <summary>
        /// Identifies the password store that every Connect and SaveUpdates call in this class
        /// uses; readers and writers must pass the same value so they share one store.
        /// </summary>
        private const string PasswordStorageTypeGuid = "7C5B7940-3BC4-4888-A8E4-F948A163BD20";
        /// <summary>
        /// Logon type stored in the password store; it doubles as the combo box index of the fourth
        /// cbUsing item added by LoadLocalizedText, so the two orders must stay aligned.
        /// </summary>
        private const int LogonTypePrivateKeyFile = 3;
        /// <summary>
        /// Payload sent with each ChangeCredentials request, so the scanner reloads credentials
        /// whenever any field in the credentials panel changes.
        /// </summary>
        private const string ChangeCredentialsXml = "<module><call caller=\"framework\" module=\"SecurityScannerUI\" run_in_background=\"1\" method=\"ChangeCredentials\"></call></module>";

        bool bLocked = false;
        int InitialNavigationControlWidth;
        /// <summary>
        /// Remembers whether the Lite flag was on at the last RefreshLicensingInfo call, so the
        /// tree is rebuilt once when the flag turns off again.
        /// </summary>
        bool LastSelectLiteFlagOn = false;

        /// <summary>
        /// Maps each page-part ID to its tree node across all three panels; IDs must be unique over
        /// the whole page because Dictionary.Add throws on a repeated key.
        /// </summary>
        Dictionary<string, TreeNode> nodes;
		LoadStringsLsapi LSAPI;

        private IContainer components;
        private ImageList imageList;
        private NavigationPanel pnlCredentials;
        private Label lbAuthenticateUsing;
        private ComboBox cbUsing;
        private CheckBox ckUseComputerProfiles;
        private CheckBox ckSaveCredentials;
        private TextBox edPassword;
        private Label lbPassword;
        private TextBox edUsername;
        private Label lbUserName;
        private TreeNavigationPanelEx treeNavigationPanelEx1;
        private TreeNavigationPanelEx treeNavigationPanelEx3;
        private TreeNavigationPanelEx treeNavigationPanelEx2;
        private LinkLabel lbEditComputerProfiles;
        private Button btnBrowseKeyFile;
        private TextBox edKeyFile;

        [DllImport("dproxy.dll", EntryPoint = "SetToolParent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr SetToolParent(IntPtr hParent, IntPtr hMessageTarget, string p_strLibrary);

        [DllImport("dproxy.dll", EntryPoint = "ModuleCommToPlugin", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void ModuleCommToPlugin(string p_strXML);

		public CompositeProxy()
		{
			InitializeComponent();
            // The designer code sets Images to null, so the shared image list has to be attached
            // after InitializeComponent; AddNode image indexes refer to positions in this list.
            treeNavigationPanelEx1.Images = imageList;
            treeNavigationPanelEx2.Images = imageList;
            treeNavigationPanelEx3.Images = imageList;
            nodes = new Dictionary<string, TreeNode>();

            LANDETROLog.InitializeLogging("CompositeProxy", "framework");

            LSAPI = new LoadStringsLsapi();
            LSAPI.Initialize("cproxy");

            InitialNavigationControlWidth = navigationControl.Width;

            DPIAwareChanges();
		}

        /// <summary>
        /// Stacks the credential controls top to bottom with a 3-pixel gap from their actual
        /// measured heights instead of designer positions, so scaled fonts don't make them overlap.
        /// </summary>
        void DPIAwareChanges()
        {
            // inside the Authenticate using panel
            cbUsing.Top = lbAuthenticateUsing.Bottom + 3;
            lbUserName.Top = cbUsing.Bottom + 3;
            edUsername.Top = lbUserName.Bottom + 3;
            lbPassword.Top = edUsername.Bottom + 3;
            edKeyFile.Top = lbPassword.Bottom + 3;
            // Password box and browse button share the key-file row because SetControlsState shows
            // either the password box or the key-file box with its button, never both.
            edPassword.Top = edKeyFile.Top;
            btnBrowseKeyFile.Top = edKeyFile.Top;
            ckSaveCredentials.Top = edKeyFile.Bottom + 3;
            ckUseComputerProfiles.Top = ckSaveCredentials.Bottom + 3;
            lbEditComputerProfiles.Top = ckUseComputerProfiles.Bottom + 3;
            // Panel height ends 3 pixels below the last control, so the panel fits whatever height
            // the stacked controls reach.
            pnlCredentials.Height = lbEditComputerProfiles.Bottom + 3;
        }

		/// <summary>
		/// LoadLocalizedText must run before LoadCredentials: it fills cbUsing's four items, and
		/// setting SelectedIndex to the stored logon type needs those items to exist.
		/// </summary>
		private void CompositeProxy_Load(object sender, EventArgs e)
		{
			BuildPagePartsTree();
            LoadLocalizedText();
            LoadCredentials();
            SetControlsState();
		}

		/// <summary>
		/// Rebuilds all trees from scratch for the page ID; an ID not named in the switch leaves
		/// all three trees empty. It can run again later from RefreshLicensingInfo, which is why
		/// everything is cleared first.
		/// </summary>
		private void BuildPagePartsTree()
		{
			LANDETROLog.LogInfo(">> {0}", this.ID);

			treeNavigationPanelEx1.Nodes.Clear();
            treeNavigationPanelEx2.Nodes.Clear();
            treeNavigationPanelEx3.Nodes.Clear();
            // Clearing the dictionary with the trees lets a rebuild add the same IDs again without
            // AddNode throwing on duplicate keys.
            nodes.Clear();

            switch (this.ID)
			{
                case "idRemediate":

                    // AddNode always adds to the first panel; the second and third panels are
                    // filled through AddNodeEx.
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_DeployMicrosoftPatches"), 0, "deploypatchesui");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_DeployMicrosoftServicePacks"), 0, "deployspsui");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_UninstallMicrosoftPatches"), 17, "uninstpatchesui");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_UninstallMicrosoftServicePacks"), 17, "uninstspsui");
                    treeNavigationPanelEx1.Title = LSAPI.LoadStringFromLSAPI("IDS_PatchManagement");
                    treeNavigationPanelEx1.Height = 100;

                    AddNodeEx(treeNavigationPanelEx2, null, LSAPI.LoadStringFromLSAPI("IDS_DeployCustomSoftware"), 25, "custompatchesui");
                    AddNodeEx(treeNavigationPanelEx2, null, LSAPI.LoadStringFromLSAPI("IDS_UninstallApplications"), 26, "uninstappsui");
                    treeNavigationPanelEx2.Title = LSAPI.LoadStringFromLSAPI("IDS_ApplicationManagement");
                    treeNavigationPanelEx2.Height = 70;

                    AddNodeEx(treeNavigationPanelEx3, null, LSAPI.LoadStringFromLSAPI("IDS_RemoteDesktopConnections"), 15, "idRemoteDesktopConnections");
                    treeNavigationPanelEx3.Title = LSAPI.LoadStringFromLSAPI("IDS_RemoteRemediation");
                    treeNavigationPanelEx3.Height = 50;

                    break;

				case "idConfiguration":
                    {
                        bool hasRoles = false;

                        // Manage Agents
                        AddNode(null, LSAPI.LoadStringFromLSAPI("Manage Agents"), 32, "idManageAgents");


                        // ScanProfiles
                        TreeNode scanProfileNode = AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_ScanningProfiles"), 2, "idScanProfiles");
                        AddNode(scanProfileNode, LSAPI.LoadStringFromLSAPI("IDS_CompleteCombinationScans"), 20, "idScanProfiles_Complete");
                        AddNode(scanProfileNode, LSAPI.LoadStringFromLSAPI("IDS_VulnerabilityAssessment"), 21, "idScanProfiles_Vulnerability");
                        AddNode(scanProfileNode, LSAPI.LoadStringFromLSAPI("IDS_NetworkSoftwareAudit"), 22, "idScanProfiles_NSAudit");

                        AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_ScheduledScans"), 27, "ScheduleScanUI");

                        // Applications Inventory
                        TreeNode applicationInventoryNode = AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_ApplicationsInventory"), 29, "idAppsInventory");
                        if (!hasRoles)
                        {
                            AddNode(applicationInventoryNode, LSAPI.LoadStringFromLSAPI("IDS_AutoUninstallValidation"), 31, "idAutoUninstallValidation");
                        }
                        // Expand is called after the child is added, since a node with no children
                        // has nothing to expand.
                        applicationInventoryNode.Expand();

                        // Software Updates
                        if (!hasRoles)
                        {
                            // Software Updates
                            TreeNode softwareUpdates = AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_SoftwareUpdates"), 24, "idRemediationMsUpdates");
                            AddNode(softwareUpdates, LSAPI.LoadStringFromLSAPI("IDS_PatchAutoDeployment"), 19, "idRemediationDeployment");
                            AddNode(softwareUpdates, LSAPI.LoadStringFromLSAPI("IDS_PatchAutoDownload"), 18, "PatchAutodownloadUI");
                            softwareUpdates.Expand();
                        }


                        treeNavigationPanelEx1.ShowRootLines = true;

                        // General Configurations
                        AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_AlertingOptions"), 5, "AlerterOptionsUI");

                        AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_DatabaseMaintenanceOptions"), 7, "MaintenanceUI");

                        AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_ProgramUpdates"), 9, "ProgramUpdatesUI");

                        // General
                        TreeNode general = AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_General"), 28, "idGeneral");
                        AddNode(general, LSAPI.LoadStringFromLSAPI("IDS_VersionInformation"), 10, "LNSSVersion");
                        AddNode(general, LSAPI.LoadStringFromLSAPI("IDS_Licensing"), 11, "LNSSLicense");

                        general.Expand();

                        treeNavigationPanelEx1.Title = LSAPI.LoadStringFromLSAPI("IDS_Configurations");
                        treeNavigationPanelEx1.Height = 300;
                        // Only the first panel is used for this page, so the other two are taken
                        // off the navigation control and don't take up space.
                        this.navigationControl.Controls.Remove(treeNavigationPanelEx2);
                        this.navigationControl.Controls.Remove(treeNavigationPanelEx3);
                    }
                    break;

                case "idTools":

                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_DNSLookup"), 8, "DNSLookUpUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_Traceroute"), 8, "TraceRouteUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_Whois"), 8, "WhoIsClientUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_EnumerateComputers"), 8, "EnumerateComputersUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_EnumerateUsers"), 8, "EnumerateUsersUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_SNMPAudit"), 8, "SNMPAuditUI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_SNMPWalk"), 8, "SNMPWALK_UI");
                    AddNode(null, LSAPI.LoadStringFromLSAPI("IDS_SQLServerAudit"), 8, "SQLAuditUI");
                    treeNavigationPanelEx1.Title = LSAPI.LoadStringFromLSAPI("IDS_Tools");
                    treeNavigationPanelEx1.Height = 200;
                    this.navigationControl.Controls.Remove(treeNavigationPanelEx2);
                    this.navigationControl.Controls.Remove(treeNavigationPanelEx3);

                    break;
			}

			LANDETROLog.LogInfo("<< {0}", this.ID);
		}

		/// <summary>
		/// Creates a node keyed and tagged with id, under parent or at the root of the first panel,
		/// and registers it in nodes. The tag is what the AfterSelect handlers read to find the
		/// page part.
		/// </summary>
		private TreeNode AddNode(TreeNode parent, string text, int imageIdx, string id)
		{
			TreeNode node;

			if (parent == null)
			{
				node = treeNavigationPanelEx1.Nodes.Add(id, text);
			}
			else
			{
				node = parent.Nodes.Add(id, text);
			}

			node.ImageIndex = imageIdx;
			// Using the same index for the selected image keeps the icon from changing when the
			// node is selected.
			node.SelectedImageIndex = node.ImageIndex;
			node.Tag = id;

			// Throws ArgumentException if id is already registered, so each ID may appear only
			// once per build.
			nodes.Add(id, node);

			return node;
		}

        /// <summary>
        /// Same as AddNode but takes the target panel, so nodes can go into the second or third
        /// tree while still being recorded in the shared dictionary.
        /// </summary>
        private TreeNode AddNodeEx(TreeNavigationPanelEx navPanel, TreeNode parent, string text, int imageIdx, string id)
        {
            TreeNode node;

            if (parent == null)
            {
                node = navPanel.Nodes.Add(id, text);
            }
            else
            {
                node = parent.Nodes.Add(id, text);
            }

            node.ImageIndex = imageIdx;
            node.SelectedImageIndex = node.ImageIndex;
            node.Tag = id;

            nodes.Add(id, node);

            return node;
        }

		/// <summary>
		/// Selects the node with the given ID in whichever panel contains it, searching panel 1,
		/// then 2, then 3. Unknown IDs, or IDs whose node is no longer in any panel, change
		/// nothing.
		/// </summary>
		public override void SelectPagePart(string id)
		{
			LANDETROLog.LogInfo(">> {0}", id);

			if (nodes.ContainsKey(id))
			{
                if (treeNavigationPanelEx1.Nodes.Find(id, true).Length > 0)
                {
                    // Focus moves and the other panels are cleared before SelectedNode is set, so
                    // the AfterSelect that follows runs with this panel as the only one holding a
                    // selection.
                    treeNavigationPanelEx1.Focus();
                    treeNavigationPanelEx2.SelectedNode = null;
                    treeNavigationPanelEx3.SelectedNode = null;
                    treeNavigationPanelEx1.SelectedNode = nodes[id];
                }
                else if (treeNavigationPanelEx2.Nodes.Find(id, true).Length > 0)
                {
                    treeNavigationPanelEx2.Focus();
                    treeNavigationPanelEx1.SelectedNode = null;
                    treeNavigationPanelEx3.SelectedNode = null;
                    treeNavigationPanelEx2.SelectedNode = nodes[id];
                }
                else if (treeNavigationPanelEx3.Nodes.Find(id, true).Length > 0)
                {
                    treeNavigationPanelEx3.Focus();
                    treeNavigationPanelEx1.SelectedNode = null;
                    treeNavigationPanelEx2.SelectedNode = null;
                    treeNavigationPanelEx3.SelectedNode = nodes[id];
                }
			}

			LANDETROLog.LogInfo("<< {0}", id);
		}	

		/// <summary>
		/// Only UpdateCredentials has an effect, reloading the panel from storage; every request
		/// returns null whatever the method.
		/// </summary>
		public override object OnRequest(string senderId, string method, params object[] list)
		{
			if (method == "UpdateCredentials")
			{
                LoadCredentials();
                SetControlsState();
                return null;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Runs when the page is shown: reloads credentials, restores or picks a page part,
		/// refreshes the Lite-flag tree and sets focus to the panel holding the active part.
		/// </summary>
		public override void OnSelect()
		{
            LANDETROLog.LogInfo(">> {0}", this.ID);

			// remove possible statusbar text
			Framework.SetStatusBar("", -1, false);

            LoadCredentials();
            SetControlsState();

            // Clearing and reassigning the same part means the assignment is always a change from
            // null, even though the part itself stays the same.
            PageControl tempOldPart = ActivePagePart;
            ActivePagePart = null;
            ActivePagePart = tempOldPart;
			// Only the first panel's selection is checked here; with nothing active, the last
			// remembered part is tried, then the first root node of panel 1.
			if (ActivePagePart == null && treeNavigationPanelEx1.SelectedNode == null)
			{
				// try lastactive node
				TreeNode node = GetNodeByID(PagePartIDForInitialization);

				if (node != null)
				{
					if (nodes.ContainsKey(PagePartIDForInitialization))
					{
						if (treeNavigationPanelEx1.Nodes.Find(PagePartIDForInitialization, true).Length > 0)
						{
							treeNavigationPanelEx1.SelectedNode = node;
						}
						else if (treeNavigationPanelEx2.Nodes.Find(PagePartIDForInitialization, true).Length > 0)
						{
							treeNavigationPanelEx2.SelectedNode = node;
						}
						else if (treeNavigationPanelEx3.Nodes.Find(PagePartIDForInitialization, true).Length > 0)
						{
							treeNavigationPanelEx3.SelectedNode = node;
						}
					}
				}
				else if (treeNavigationPanelEx1.Nodes.Count > 0)
				{
					// use first node
					treeNavigationPanelEx1.SelectedNode = treeNavigationPanelEx1.Nodes[0];
				}
			}

            // Runs after the selection step, so a rebuild triggered here replaces the trees that
            // were just selected in.
            RefreshLicensingInfo();

			// set focus
			if (ActivePagePart != null)
			{
                // Panels are searched in order 1, 2, 3 and only the first panel containing the
                // active part's ID gets focus, and only if it lacks it.
                if (treeNavigationPanelEx1.Nodes.Find(ActivePagePart.ID, true).Length > 0)
                {
                    if (!treeNavigationPanelEx1.Focused)
                    {
                        treeNavigationPanelEx1.Focus();
                    }
                }
                else if (treeNavigationPanelEx2.Nodes.Find(ActivePagePart.ID, true).Length > 0)
                {
                    if (!treeNavigationPanelEx2.Focused)
                    {
                        treeNavigationPanelEx2.Focus();
                    }
                }
                else if (treeNavigationPanelEx3.Nodes.Find(ActivePagePart.ID, true).Length > 0)
                {
                    if (!treeNavigationPanelEx3.Focused)
                    {
                        treeNavigationPanelEx3.Focus();
                    }
                }
			}

			isActive = true;

            LANDETROLog.LogInfo("<< {0}", this.ID);
        }

		/// <summary>
		/// Forwards the leave notice to the active page part before the page marks itself inactive.
		/// </summary>
		public override void OnLeave()
		{
			if (ActivePagePart != null)
			{
				ActivePagePart.OnLeave();
			}

			isActive = false;
		}

        /// <summary>
        /// Returns the node for id only if it is registered and still found in one of the three
        /// panels; a null id, a missing dictionary or any thrown exception gives null, with the
        /// exception logged.
        /// </summary>
        private TreeNode GetNodeByID(string id)
        {
            TreeNode node = null;

            try 
            {
                if (id != null)
                {
                    if (nodes != null)
                    {
                        if (nodes.ContainsKey(id))
                        {
                            if (treeNavigationPanelEx1.Nodes.Find(id, true).Length > 0)
                            {
                                node = nodes[id];
                            }
                            else if (treeNavigationPanelEx2.Nodes.Find(id, true).Length > 0)
                            {
                                node = nodes[id];
                            }
                            else if (treeNavigationPanelEx3.Nodes.Find(id, true).Length > 0)
                            {
                                node = nodes[id];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LANDETROLog.LogError("Exception caught: {0}", ex.Message);
            }

            return node;
        }

		/// <summary>
		/// Turns a node selection in panel 1 into the active page part, looked up by the node's
		/// tag. The handlers for panels 2 and 3 do the same with their own panel.
		/// </summary>
		private void treeNavigationPanelEx1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			LANDETROLog.LogInfo(">> {0}", e.Node.Tag);

			string id = (string)e.Node.Tag;
			PageControl page = Framework.GetPagePart(id);

            // Clearing first makes the assignment a change from null even when the same part is
            // selected again.
            ActivePagePart = null;
            ActivePagePart = page;

			if (page ==  null)
			{
				// With no page part for the ID, the panel gets no context menu instead of keeping
				// the previous part's menu.
				treeNavigationPanelEx1.ContextMenuStrip = null;
			}
			else
			{
				treeNavigationPanelEx1.ContextMenuStrip = page.ContextMenuStrip;
			}

            // The credentials panel is shown or hidden each time the selection changes, based on
            // the page ID.
            pnlCredentials.Visible = DisplayCredentials();
            // Clearing and unbolding the other panels keeps only one highlighted selection across
            // the three trees.
            this.treeNavigationPanelEx2.SelectedNode = null;
            this.treeNavigationPanelEx2.UnBoldAll();
            this.treeNavigationPanelEx3.SelectedNode = null;
            this.treeNavigationPanelEx3.UnBoldAll();
            LANDETROLog.LogInfo("<<");
		}

        private void treeNavigationPanelEx2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LANDETROLog.LogInfo(">> {0}", e.Node.Tag);

            string id = (string)e.Node.Tag;
            PageControl page = Framework.GetPagePart(id);

            ActivePagePart = null;
            ActivePagePart = page;

            if (page == null)
            {
                treeNavigationPanelEx2.ContextMenuStrip = null;
            }
            else
            {
                treeNavigationPanelEx2.ContextMenuStrip = page.ContextMenuStrip;
            }

            pnlCredentials.Visible = DisplayCredentials();
            this.treeNavigationPanelEx1.SelectedNode = null;
            this.treeNavigationPanelEx1.UnBoldAll();
            this.treeNavigationPanelEx3.SelectedNode = null;
            this.treeNavigationPanelEx3.UnBoldAll();
            LANDETROLog.LogInfo("<<");
        }

        private void treeNavigationPanelEx3_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LANDETROLog.LogInfo(">> {0}", e.Node.Tag);

            string id = (string)e.Node.Tag;
            PageControl page = Framework.GetPagePart(id);

            ActivePagePart = null;
            ActivePagePart = page;

            if (page == null)
            {
                treeNavigationPanelEx3.ContextMenuStrip = null;
            }
            else
            {
                treeNavigationPanelEx3.ContextMenuStrip = page.ContextMenuStrip;
            }

            pnlCredentials.Visible = DisplayCredentials();
            this.treeNavigationPanelEx1.SelectedNode = null;
            this.treeNavigationPanelEx1.UnBoldAll();
            this.treeNavigationPanelEx2.SelectedNode = null;
            this.treeNavigationPanelEx2.UnBoldAll();
            LANDETROLog.LogInfo("<<");
        }

        /// <summary>
        /// Hides the credentials panel on the three listed page IDs and shows it on all others.
        /// </summary>
        private bool DisplayCredentials()
        {
            if (this.ID == "idConfiguration" || this.ID == "idReporting" || this.ID == "idGeneral")
            {
                return false;
            }
            else
            {
                return true;
            }
        }        

        /// <summary>
        /// Fills the credentials panel from the option snapshot and password store. Setting Text,
        /// SelectedIndex and Checked here raises the change handlers, which write the same values
        /// back and notify the scanner.
        /// </summary>
        private void LoadCredentials()
        {
            PasswordStorageConfig pass = new PasswordStorageConfig();
            pass.Connect(PasswordStorageTypeGuid);
            OptionConfig options = new OptionConfig();
            options.ConnectToSnapshot("");

            string userName;
            options.GetString("User", out userName);

            string passwordToken;
            options.GetString("Password", out passwordToken);
            string password;
            // The Password option holds only a token; the actual secret is looked up in the
            // password store by that token.
            pass.Get(passwordToken, out password);

            edUsername.Text = userName;
            // Password and key-file path share one stored value; the logon type decides which box
            // shows it. For type 3 it goes to the key-file box, for any other type to the password
            // box.
            if (pass.LogonType == LogonTypePrivateKeyFile)
            {
                edKeyFile.Text = password;
            }
            else
            {
                edPassword.Text = password;
            }
            // The stored logon type is used directly as the combo index, so it has to be between 0
            // and 3; outside that range the ComboBox setter throws.
            cbUsing.SelectedIndex = pass.LogonType;

            string saveCreds;
            options.GetString("SaveCredentials", out saveCreds);
            ckSaveCredentials.Checked = saveCreds == "1";

            int globalCredentials;
            options.GetInteger("UIScanUseGlbCredentials", out globalCredentials);
            // Inverted mapping: a stored 0 means the box is checked, any other value leaves it
            // unchecked; ckUseComputerProfiles_CheckedChanged writes the reverse.
            ckUseComputerProfiles.Checked = globalCredentials == 0;

            options.DisconnectSnapshot();
        }

        /// <summary>
        /// Enables the user name, password and save-credentials controls only for index 1 or 3,
        /// then switches the label text and which input is visible for the key-file case.
        /// </summary>
        private void SetControlsState()
        {
            if (cbUsing.SelectedIndex == 1 || cbUsing.SelectedIndex == LogonTypePrivateKeyFile) //Alt Creds or Key File
            {
                // enable alternative credentials stuff
                edUsername.Enabled = true;
                lbUserName.Enabled = true;
                edPassword.Enabled = true;
                lbPassword.Enabled = true;
                ckSaveCredentials.Enabled = true;
            }
            else
            {
                // disable alternative credentials stuff
                edUsername.Enabled = false;
                lbUserName.Enabled = false;
                edPassword.Enabled = false;
                lbPassword.Enabled = false;
                ckSaveCredentials.Enabled = false;
            }

            if (cbUsing.SelectedIndex == LogonTypePrivateKeyFile)
            {
                // Key file: show browse button and keyfile path edit
                lbPassword.Text = LSAPI.LoadStringFromLSAPI("IDS_Keyfile");
            }
            else
            {
                // hide them
                lbPassword.Text = LSAPI.LoadStringFromLSAPI("IDS_Password");
            }
            // Exactly one of the two inputs is visible, and the browse button always goes with the
            // key-file box.
            edKeyFile.Visible = (cbUsing.SelectedIndex == LogonTypePrivateKeyFile);
            edPassword.Visible = !edKeyFile.Visible;
            btnBrowseKeyFile.Visible = edKeyFile.Visible;
        }

        /// <summary>
        /// Applies a new logon type: updates the labels and visible input, stores the type in the
        /// password store, refreshes enabling and notifies the scanner.
        /// </summary>
        private void cbUsing_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbUsing.SelectedIndex == LogonTypePrivateKeyFile)
            {
                // Key file: show browse button and keyfile path edit
                lbPassword.Text = LSAPI.LoadStringFromLSAPI("IDS_Keyfile");
                // Re-saves the text of the box that is now visible under the shared password
                // token, so the stored value matches the newly chosen type.
                edKeyFile_TextChanged(this, null);
            }
            else
            {
                // hide them
                lbPassword.Text = LSAPI.LoadStringFromLSAPI("IDS_Password");
                edPassword_TextChanged(this, null);
            }
            edKeyFile.Visible = (cbUsing.SelectedIndex == LogonTypePrivateKeyFile);
            edPassword.Visible = !edKeyFile.Visible;
            btnBrowseKeyFile.Visible = edKeyFile.Visible;

            PasswordStorageConfig pass = new PasswordStorageConfig();
            pass.Connect(PasswordStorageTypeGuid);
            // The combo index is stored as the logon type as it is, which is why the item order
            // must match the logon type numbers.
            pass.LogonType = cbUsing.SelectedIndex;
            pass.SaveUpdates(PasswordStorageTypeGuid);

            SetControlsState();

            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Writes each change to the user name straight to the option snapshot, then tells the
        /// scanner to reload credentials.
        /// </summary>
        private void edUsername_TextChanged(object sender, EventArgs e)
        {
            OptionConfig options = new OptionConfig();

            options.ConnectToSnapshot("");
            options.SetString("User", edUsername.Text);
            options.DisconnectSnapshot();

            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Reads the current token from the options and replaces the secret stored under it with
        /// the typed text, so the Password option keeps its token while the value changes.
        /// </summary>
        private void edPassword_TextChanged(object sender, EventArgs e)
        {
            PasswordStorageConfig pass = new PasswordStorageConfig();
            OptionConfig options = new OptionConfig();

            options.ConnectToSnapshot("");

            string currentToken;
            options.GetString("Password", out currentToken);
            options.DisconnectSnapshot();

            pass.Connect(PasswordStorageTypeGuid);
            pass.Modify(currentToken, edPassword.Text);
            pass.SaveUpdates(PasswordStorageTypeGuid);

            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Stores the checkbox as the string "1" or "0", the same form LoadCredentials compares
        /// against.
        /// </summary>
        private void ckSaveCredentials_CheckedChanged(object sender, EventArgs e)
        {
            OptionConfig options = new OptionConfig();

            options.ConnectToSnapshot("");
            if (ckSaveCredentials.Checked)
            {
                options.SetString("SaveCredentials", "1");
            }
            else
            {
                options.SetString("SaveCredentials", "0");
            }
            options.DisconnectSnapshot();

            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Checked stores 0 and unchecked stores 1, the inverse of the mapping LoadCredentials
        /// reads.
        /// </summary>
        private void ckUseComputerProfiles_CheckedChanged(object sender, EventArgs e)
        {
            OptionConfig options = new OptionConfig();
            options.ConnectToSnapshot("");
            if (ckUseComputerProfiles.Checked)
            {
                options.SetInteger("UIScanUseGlbCredentials", 0);
            }
            else
            {
                options.SetInteger("UIScanUseGlbCredentials", 1);
            }
            options.DisconnectSnapshot();
            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Sends a request to the computer-profiles page part with no method name and no arguments.
        /// </summary>
        private void lbEditComputerProfiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Framework.SendRequest(this.ID, "ComputerProfilesUI", "", true, true, new object[0]);
        }

        /// <summary>
        /// Sets the chosen path in the read-only key-file box; that change fires
        /// edKeyFile_TextChanged, which saves the path. Cancelling leaves the box as it was.
        /// </summary>
        private void btnBrowseKeyFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All files|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                edKeyFile.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Saves the key-file path under the same password token that edPassword_TextChanged uses,
        /// then notifies the scanner.
        /// </summary>
        private void edKeyFile_TextChanged(object sender, EventArgs e)
        {
            PasswordStorageConfig pass = new PasswordStorageConfig();
            OptionConfig options = new OptionConfig();

            options.ConnectToSnapshot("");

            string currentToken;
            options.GetString("Password", out currentToken);
            options.DisconnectSnapshot();

            pass.Connect(PasswordStorageTypeGuid);
            pass.Modify(currentToken, edKeyFile.Text);
            pass.SaveUpdates(PasswordStorageTypeGuid);

            // notify security scanner
            Framework.SendRequest(this.ID, "idSecurityScanner", "ChangeCredentials", false, new object[] { ChangeCredentialsXml });
        }

        /// <summary>
        /// Replaces the designer text with localized strings looked up by ID.
        /// </summary>
        private void LoadLocalizedText()
        {
            pnlCredentials.Title = LSAPI.LoadStringFromLSAPI("IDS_pnlCredentials.Title");
            lbAuthenticateUsing.Text = LSAPI.LoadStringFromLSAPI("IDS_lbAuthenticateUsing.Text");

            // Clearing removes the four items from the designer resources and resets the selection
            // to none; the four added next are in logon-type order 0 to 3.
            cbUsing.Items.Clear();
            cbUsing.Items.Add(LSAPI.LoadStringFromLSAPI("IDS_CurrentlyLoggedOnUser"));
            cbUsing.Items.Add(LSAPI.LoadStringFromLSAPI("IDS_AlternativeCredentials"));
            cbUsing.Items.Add(LSAPI.LoadStringFromLSAPI("IDS_ANullSession"));
            cbUsing.Items.Add(LSAPI.LoadStringFromLSAPI("IDS_APrivateKeyFile"));

            lbUserName.Text = LSAPI.LoadStringFromLSAPI("IDS_lbUsername.Text");
            ckSaveCredentials.Text = LSAPI.LoadStringFromLSAPI("IDS_ckSaveCredentials.Text");
            ckUseComputerProfiles.Text = LSAPI.LoadStringFromLSAPI("IDS_ckUseComputerProfiles.Text");
            lbEditComputerProfiles.Text = LSAPI.LoadStringFromLSAPI("IDS_lbEditComputerProfiles.Text");
        }

		// Asks LnSS for Lite flag, and reloads tree nodes list if it has changed
		private void RefreshLicensingInfo()
		{
			if (this.ID == "idRemediate")
			{
				// Lite, do nothing
			}
			else if (this.ID == "idConfiguration")
			{
				// refresh settings
                bool IsToolCheckOnly = false;
                // The tree is rebuilt on every call while the flag is on. Example: on, on, off
                // gives rebuilds on the first and second calls, one more on the third, then none
                // while it stays off.
                if (LsapiDotnet.Licensing.IsLiteFlagOn(ref IsToolCheckOnly))
				{
					LANDETROLog.LogInfo("idConfiguration: Lite flag on - rebuilding pagepartstree");
					LastSelectLiteFlagOn = true;
					BuildPagePartsTree();
				}
				else
				{
					// Rebuilds only on the first call after the flag turns off, so the tree built
					// under the Lite flag is replaced once.
					if (LastSelectLiteFlagOn)
					{
						BuildPagePartsTree();
					}

					LastSelectLiteFlagOn = false;
				}
			}
		}

		/// <summary>
		/// When the browser navigates to a URL containing the marker text, opens the link read from
		/// the update options through the shell; other URLs are left alone.
		/// </summary>
		private void webBrowserLiteEdition_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
            if (e.Url.ToString().Contains("LINKID_InformationAboutFullVersion"))
            {
                InternalConfig config = new InternalConfig();
                string link = "";

                config.GetUpdateOption("LearnAboutFullEditionLink", out link);
                System.Diagnostics.Process.Start(link);
            }
		}

	    /// <summary>
	    /// Help is handled only when a page part is active and it reports handling it; otherwise
	    /// false.
	    /// </summary>
	    public override bool OnContextHelp()
	    {
	        return ActivePagePart != null && ActivePagePart.OnContextHelp();
	    }

        /// <summary>
        /// Releases the components container, which owns the image list, before the base class
        /// disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, attaches the change and selection handlers and applies layout and
        /// text from the resources. Each SetChildIndex(…, 0) moves a control to the front, so
        /// pnlCredentials, placed last, ends at index 0. Image positions 0 to 32 set here are the
        /// indexes AddNode receives.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompositeProxy));
            this.imageList = new ImageList(this.components);
            this.pnlCredentials = new NavigationPanel();
            this.edKeyFile = new TextBox();
            this.lbAuthenticateUsing = new Label();
            this.cbUsing = new ComboBox();
            this.btnBrowseKeyFile = new Button();
            this.ckSaveCredentials = new CheckBox();
            this.edPassword = new TextBox();
            this.ckUseComputerProfiles = new CheckBox();
            this.lbPassword = new Label();
            this.edUsername = new TextBox();
            this.lbUserName = new Label();
            this.lbEditComputerProfiles = new LinkLabel();
            this.treeNavigationPanelEx1 = new TreeNavigationPanelEx();
            this.treeNavigationPanelEx2 = new TreeNavigationPanelEx();
            this.treeNavigationPanelEx3 = new TreeNavigationPanelEx();
            this.navigationControl.SuspendLayout();
            this.pnlCredentials.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigationControl
            // 
            this.navigationControl.Controls.Add(this.pnlCredentials);
            this.navigationControl.Controls.Add(this.treeNavigationPanelEx3);
            this.navigationControl.Controls.Add(this.treeNavigationPanelEx2);
            this.navigationControl.Controls.Add(this.treeNavigationPanelEx1);
            resources.ApplyResources(this.navigationControl, "navigationControl");
            this.navigationControl.Controls.SetChildIndex(this.panelPlaceHolder, 0);
            this.navigationControl.Controls.SetChildIndex(this.treeNavigationPanelEx1, 0);
            this.navigationControl.Controls.SetChildIndex(this.treeNavigationPanelEx2, 0);
            this.navigationControl.Controls.SetChildIndex(this.treeNavigationPanelEx3, 0);
            this.navigationControl.Controls.SetChildIndex(this.pnlCredentials, 0);
            // 
            // panelPageContent
            // 
            resources.ApplyResources(this.panelPageContent, "panelPageContent");
            // 
            // splitter
            // 
            resources.ApplyResources(this.splitter, "splitter");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "PatchDeployment16x16.ico");
            this.imageList.Images.SetKeyName(1, "main 16x16 1mil.ico");
            this.imageList.Images.SetKeyName(2, "Profiles16x16.ico");
            this.imageList.Images.SetKeyName(3, "9_16x16_16m.ico");
            this.imageList.Images.SetKeyName(4, "13_16x16_16m.ico");
            this.imageList.Images.SetKeyName(5, "Alerting Options16x16.ico");
            this.imageList.Images.SetKeyName(6, "11_16x16_16m.ico");
            this.imageList.Images.SetKeyName(7, "databasebackendsettings16x16.ico");
            this.imageList.Images.SetKeyName(8, "Utilities icon16x16.ico");
            this.imageList.Images.SetKeyName(9, "ProductUpdates16x16.ico");
            this.imageList.Images.SetKeyName(10, "VersionInfo16x16.ico");
            this.imageList.Images.SetKeyName(11, "Licensing16x16.ico");
            this.imageList.Images.SetKeyName(12, "Xplore_smallico.ico");
            this.imageList.Images.SetKeyName(13, "shell32_33.ico");
            this.imageList.Images.SetKeyName(14, "shell32_262.ico");
            this.imageList.Images.SetKeyName(15, "RemoteDesktopConnection16x16.ico");
            this.imageList.Images.SetKeyName(16, "PatchManagement_16x16_16m.ico");
            this.imageList.Images.SetKeyName(17, "PatchUninstall16x16.ico");
            this.imageList.Images.SetKeyName(18, "Patch auto-download16x16.ico");
            this.imageList.Images.SetKeyName(19, "Patch auto-deployment16x16.ico");
            this.imageList.Images.SetKeyName(20, "ScanProfile-CombinedScans16x16.ico");
            this.imageList.Images.SetKeyName(21, "ScanProfile-VulnerabilityScan16x16.ico");
            this.imageList.Images.SetKeyName(22, "ScanProfile-NwAuditScan16x16.ico");
            this.imageList.Images.SetKeyName(23, "Installed Applications 16x16_256.ico");
            this.imageList.Images.SetKeyName(24, "MicrosoftUpdates16x16.ico");
            this.imageList.Images.SetKeyName(25, "DeployCustomSoftware16x16.ico");
            this.imageList.Images.SetKeyName(26, "UninstallCustomSoftware16x16.ico");
            this.imageList.Images.SetKeyName(27, "ScheduledScan16x16.ico");
            this.imageList.Images.SetKeyName(28, "ComputerProfile16x16.ico");
            this.imageList.Images.SetKeyName(29, "ApplicationsInventory16x16.ico");
            this.imageList.Images.SetKeyName(30, "Auto-RemediateSettings16x16.ico");
            this.imageList.Images.SetKeyName(31, "AppAutoUninstall16x16.ico");
            this.imageList.Images.SetKeyName(32, "agent_installed.ico");
            // 
            // pnlCredentials
            // 
            this.pnlCredentials.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCredentials.Controls.Add(this.lbAuthenticateUsing);
            this.pnlCredentials.Controls.Add(this.cbUsing);
            this.pnlCredentials.Controls.Add(this.edKeyFile);
            this.pnlCredentials.Controls.Add(this.lbEditComputerProfiles);
            this.pnlCredentials.Controls.Add(this.ckSaveCredentials);
            this.pnlCredentials.Controls.Add(this.lbUserName);
            this.pnlCredentials.Controls.Add(this.btnBrowseKeyFile);
            this.pnlCredentials.Controls.Add(this.edPassword);
            this.pnlCredentials.Controls.Add(this.ckUseComputerProfiles);
            this.pnlCredentials.Controls.Add(this.lbPassword);
            this.pnlCredentials.Controls.Add(this.edUsername);
            resources.ApplyResources(this.pnlCredentials, "pnlCredentials");
            this.pnlCredentials.Name = "pnlCredentials";
            // 
            // edKeyFile
            // 
            this.edKeyFile.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.edKeyFile, "edKeyFile");
            this.edKeyFile.Name = "edKeyFile";
            this.edKeyFile.ReadOnly = true;
            this.edKeyFile.TextChanged += new EventHandler(this.edKeyFile_TextChanged);
            // 
            // lbAuthenticateUsing
            // 
            resources.ApplyResources(this.lbAuthenticateUsing, "lbAuthenticateUsing");
            this.lbAuthenticateUsing.Name = "lbAuthenticateUsing";
            // 
            // cbUsing
            // 
            this.cbUsing.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUsing.FormattingEnabled = true;
            this.cbUsing.Items.AddRange(new object[] {
                resources.GetString("cbUsing.Items"),
                resources.GetString("cbUsing.Items1"),
                resources.GetString("cbUsing.Items2"),
                resources.GetString("cbUsing.Items3")});
            resources.ApplyResources(this.cbUsing, "cbUsing");
            this.cbUsing.Name = "cbUsing";
            this.cbUsing.SelectedIndexChanged += new EventHandler(this.cbUsing_SelectedIndexChanged);
            // 
            // btnBrowseKeyFile
            // 
            resources.ApplyResources(this.btnBrowseKeyFile, "btnBrowseKeyFile");
            this.btnBrowseKeyFile.Name = "btnBrowseKeyFile";
            this.btnBrowseKeyFile.UseVisualStyleBackColor = true;
            this.btnBrowseKeyFile.Click += new EventHandler(this.btnBrowseKeyFile_Click);
            // 
            // ckSaveCredentials
            // 
            resources.ApplyResources(this.ckSaveCredentials, "ckSaveCredentials");
            this.ckSaveCredentials.Name = "ckSaveCredentials";
            this.ckSaveCredentials.UseVisualStyleBackColor = true;
            this.ckSaveCredentials.CheckedChanged += new EventHandler(this.ckSaveCredentials_CheckedChanged);
            // 
            // edPassword
            // 
            this.edPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.edPassword, "edPassword");
            this.edPassword.Name = "edPassword";
            this.edPassword.TextChanged += new EventHandler(this.edPassword_TextChanged);
            // 
            // ckUseComputerProfiles
            // 
            resources.ApplyResources(this.ckUseComputerProfiles, "ckUseComputerProfiles");
            this.ckUseComputerProfiles.Name = "ckUseComputerProfiles";
            this.ckUseComputerProfiles.UseVisualStyleBackColor = true;
            this.ckUseComputerProfiles.CheckedChanged += new EventHandler(this.ckUseComputerProfiles_CheckedChanged);
            // 
            // lbPassword
            // 
            resources.ApplyResources(this.lbPassword, "lbPassword");
            this.lbPassword.Name = "lbPassword";
            // 
            // edUsername
            // 
            this.edUsername.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.edUsername, "edUsername");
            this.edUsername.Name = "edUsername";
            this.edUsername.TextChanged += new EventHandler(this.edUsername_TextChanged);
            // 
            // lbUserName
            // 
            resources.ApplyResources(this.lbUserName, "lbUserName");
            this.lbUserName.Name = "lbUserName";
            // 
            // lbEditComputerProfiles
            // 
            resources.ApplyResources(this.lbEditComputerProfiles, "lbEditComputerProfiles");
            this.lbEditComputerProfiles.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lbEditComputerProfiles.Name = "lbEditComputerProfiles";
            this.lbEditComputerProfiles.TabStop = true;
            this.lbEditComputerProfiles.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbEditComputerProfiles_LinkClicked);
            // 
            // treeNavigationPanelEx1
            // 
            this.treeNavigationPanelEx1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.treeNavigationPanelEx1, "treeNavigationPanelEx1");
            this.treeNavigationPanelEx1.HotTracking = true;
            this.treeNavigationPanelEx1.Images = null;
            this.treeNavigationPanelEx1.LabelEdit = false;
            this.treeNavigationPanelEx1.Name = "treeNavigationPanelEx1";
            this.treeNavigationPanelEx1.NodeSorter = null;
            this.treeNavigationPanelEx1.SelectedNode = null;
            this.treeNavigationPanelEx1.ShowLines = true;
            this.treeNavigationPanelEx1.ShowRootLines = false;
            this.treeNavigationPanelEx1.TreeContextMenu = null;
            this.treeNavigationPanelEx1.AfterSelect += new TreeViewEventHandler(this.treeNavigationPanelEx1_AfterSelect);
            // 
            // treeNavigationPanelEx2
            // 
            this.treeNavigationPanelEx2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.treeNavigationPanelEx2, "treeNavigationPanelEx2");
            this.treeNavigationPanelEx2.HotTracking = true;
            this.treeNavigationPanelEx2.Images = null;
            this.treeNavigationPanelEx2.LabelEdit = false;
            this.treeNavigationPanelEx2.Name = "treeNavigationPanelEx2";
            this.treeNavigationPanelEx2.NodeSorter = null;
            this.treeNavigationPanelEx2.SelectedNode = null;
            this.treeNavigationPanelEx2.ShowLines = true;
            this.treeNavigationPanelEx2.ShowRootLines = false;
            this.treeNavigationPanelEx2.TreeContextMenu = null;
            this.treeNavigationPanelEx2.AfterSelect += new TreeViewEventHandler(this.treeNavigationPanelEx2_AfterSelect);
            // 
            // treeNavigationPanelEx3
            // 
            this.treeNavigationPanelEx3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.treeNavigationPanelEx3, "treeNavigationPanelEx3");
            this.treeNavigationPanelEx3.HotTracking = true;
            this.treeNavigationPanelEx3.Images = null;
            this.treeNavigationPanelEx3.LabelEdit = false;
            this.treeNavigationPanelEx3.Name = "treeNavigationPanelEx3";
            this.treeNavigationPanelEx3.NodeSorter = null;
            this.treeNavigationPanelEx3.SelectedNode = null;
            this.treeNavigationPanelEx3.ShowLines = true;
            this.treeNavigationPanelEx3.ShowRootLines = false;
            this.treeNavigationPanelEx3.TreeContextMenu = null;
            this.treeNavigationPanelEx3.AfterSelect += new TreeViewEventHandler(this.treeNavigationPanelEx3_AfterSelect);
            // 
            // CompositeProxy
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "CompositeProxy";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.CompositeProxy_Load);
            this.navigationControl.ResumeLayout(false);
            this.pnlCredentials.ResumeLayout(false);
            this.pnlCredentials.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
