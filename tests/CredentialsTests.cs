/*
 * Tests the credentials panel of a page. The user name, the logon type, the secret and the two
 * check boxes are written to the configuration store, and a second page shown afterwards must read
 * them back. It also covers the ChangeCredentials request sent on each edit, the UpdateCredentials
 * request that rereads the store, and the link that asks the profiles page.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using cproxy;
using CRMIMODULELib;
using LandetroAppFramework;
using Xunit;

namespace tests
{
    public class CredentialsTests : PageTest
    {
        [Fact]
        public void AlternativeCredentialsAreStoredAndShownAgain()
        {
            RecordingPart scanner = new RecordingPart("idSecurityScanner");
            CompositeProxy page = Show("idRemediate");

            // Drops the requests recorded while the page was shown, so only those caused by the
            // edit below remain.
            scanner.Requests.Clear();

            Find<TextBox>(page, "edUsername").Text = "alice";
            // A single change to the user name sends exactly one ChangeCredentials request from
            // idRemediate to the scanner.
            Assert.Equal(new[] { "idRemediate:ChangeCredentials" }, scanner.Requests);
            Find<ComboBox>(page, "cbUsing").SelectedIndex = 1;
            Find<TextBox>(page, "edPassword").Text = "secret";
            // The second page gets its values only from the store, so matching values prove they
            // were written and not merely held by the first page's controls.
            CompositeProxy again = Show("idTools");
            Assert.Equal(1, Find<ComboBox>(again, "cbUsing").SelectedIndex);
            Assert.Equal("alice", Find<TextBox>(again, "edUsername").Text);
            Assert.Equal("secret", Find<TextBox>(again, "edPassword").Text);
        }

        [Theory]
        [InlineData(3, "Key file:", "edKeyFile", true)]
        [InlineData(1, "Password:", "edPassword", true)]
        [InlineData(0, "Password:", "edPassword", false)]
        public void TheLogonTypeChoosesTheSecretBoxAndTheFields(int logonType, String label, String box, bool enabled)
        {
            CompositeProxy page = Show("idRemediate");

            // Logon type 3 labels the secret "Key file:", uses edKeyFile and shows the browse
            // button. Types 1 and 0 use edPassword, and type 0 also disables the user name and the
            // save check box.
            Find<ComboBox>(page, "cbUsing").SelectedIndex = logonType;
            Find<TextBox>(page, box).Text = "/keys/id_rsa";

            Assert.Equal(label, Find<Label>(page, "lbPassword").Text);
            Assert.True(Find<TextBox>(page, box).Visible);
            Assert.Equal(logonType == 3, Find<Button>(page, "btnBrowseKeyFile").Visible);
            Assert.Equal(enabled, Find<TextBox>(page, "edUsername").Enabled && Find<CheckBox>(page, "ckSaveCredentials").Enabled);
            CompositeProxy again = Show("idTools");
            Assert.Equal(logonType, Find<ComboBox>(again, "cbUsing").SelectedIndex);
            Assert.Equal("/keys/id_rsa", Find<TextBox>(again, box).Text);
        }

        [Theory]
        [InlineData(true, false, "1", 1)]
        [InlineData(false, true, "0", 0)]
        public void CheckBoxesAreStoredAsTheOptionsHoldThem(bool save, bool useProfiles, String savedText, int globalFlag)
        {
            CompositeProxy page = Show("idRemediate");
            CheckBox ckSave = Find<CheckBox>(page, "ckSaveCredentials");
            CheckBox ckProfiles = Find<CheckBox>(page, "ckUseComputerProfiles");

            // Setting the opposite value first ensures a CheckedChanged event, which WinForms does
            // not raise when Checked is set to the value it already has.
            ckSave.Checked = !save;
            ckSave.Checked = save;
            ckProfiles.Checked = !useProfiles;
            ckProfiles.Checked = useProfiles;

            OptionConfig options = new OptionConfig();
            // An empty snapshot name connects to options.txt in the store folder, the file the
            // page is expected to write.
            options.ConnectToSnapshot("");
            String storedSave;
            int storedGlobal;
            options.GetString("SaveCredentials", out storedSave);
            options.GetInteger("UIScanUseGlbCredentials", out storedGlobal);
            // The save flag is kept as the text "1" or "0", while profile use is stored inverted
            // as UIScanUseGlbCredentials: using profiles gives 0, and not using them gives 1.
            Assert.Equal(savedText, storedSave);
            Assert.Equal(globalFlag, storedGlobal);
            CompositeProxy again = Show("idTools");
            Assert.Equal(save, Find<CheckBox>(again, "ckSaveCredentials").Checked);
            Assert.Equal(useProfiles, Find<CheckBox>(again, "ckUseComputerProfiles").Checked);
        }

        [Fact]
        public void UpdateCredentialsRereadsTheStoreAndOtherRequestsDoNothing()
        {
            CompositeProxy page = Show("idRemediate");
            OptionConfig options = new OptionConfig();
            options.ConnectToSnapshot("");
            options.SetString("User", "bob");

            // Refresh is not a request the page handles, so it answers null and leaves the user
            // name as it was, although the store now holds bob.
            Assert.Null(Framework.SendRequest("idTools", "idRemediate", "Refresh", false));
            Assert.Equal("", Find<TextBox>(page, "edUsername").Text);
            Assert.Null(Framework.SendRequest("idTools", "idRemediate", "UpdateCredentials", false));
            Assert.Equal("bob", Find<TextBox>(page, "edUsername").Text);
        }

        [Fact]
        public void EditComputerProfilesAsksTheProfilesPage()
        {
            RecordingPart profiles = new RecordingPart("ComputerProfilesUI");
            CompositeProxy page = Show("idRemediate");
            LinkLabel link = Find<LinkLabel>(page, "lbEditComputerProfiles");

            // LinkClicked is raised only from the protected OnLinkClicked, so reflection calls it
            // to click the link's first link without a mouse.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

            // Nothing follows the colon, so the request to the profiles page carries an empty
            // method name.
            Assert.Equal(new[] { "idRemediate:" }, profiles.Requests);
        }
    }
}
