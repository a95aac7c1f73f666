/*
 * Drives frmMain as a user without a licence would, through its menu and the settings, licence and
 * version dialogs. The first test saves a tree and a Setting.xml, opens the window and checks that
 * size, location and the tree come from them and are written back on close. The second clicks the
 * three licence entries; the third opens the settings dialog twice and then the version window.
 * Menu entries are found by their Tag, not their text, with a depth-first search through
 * drop-downs, so each tag must stand only once in the menu strip.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

namespace iDAM.Tests
{
    /// <summary>
    /// The main window as a user without a licence starts it.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Searches the menu depth first and returns the first item whose Tag equals tag, or null
        /// when no item matches. Separators and other items that are not ToolStripMenuItem are
        /// skipped, because they have no drop-downs to search.
        /// </summary>
        static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string tag)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null)
                    continue;
                // Calling tag.Equals(menu.Tag), not the reverse, makes an item whose Tag is null
                // compare false instead of throwing.
                if (tag.Equals(menu.Tag))
                    return menu;
                ToolStripMenuItem found = MenuItem(menu.DropDownItems, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void ClickMenu(frmMain form, string tag)
        {
            // If no item carries the tag, MenuItem returns null and this line throws
            // NullReferenceException, so the test fails at the click that named the missing entry.
            MenuItem(form.MainMenuStrip.Items, tag).PerformClick();
        }

        [Fact]
        public void StartReadsSettingsAndTreeAndWritesThemBackOnClose()
        {
            Ui.Run(() =>
            {
                TreeViewEx saved = Ui.NewTree();
                saved.AddSelectedNode(new TreeNodeInfo { Name = "起動時のフォルダ", Image = "デフォルト" });
                Assert.True(saved.WriteData());
                Ui.Close(saved);
                // Written before the window opens, so the form must take width 500, height 420 and
                // location (30, 40) from it; WorkPath /w and DeleteMessageFlg false must come back
                // unchanged after the close below.
                File.WriteAllText(Path.Combine(Ui.SettingsFolder, "Setting.xml"),
                    "<Setting><WorkPath>/w</WorkPath><DeleteMessageFlg>false</DeleteMessageFlg><FormWidth>500</FormWidth>" +
                    "<FormHeight>420</FormHeight><FormLocationX>30</FormLocationX><FormLocationY>40</FormLocationY></Setting>");

                frmMain form = new frmMain();
                form.Show();
                Assert.Equal(new Size(500, 420), form.Size);
                Assert.Equal(new Point(30, 40), form.DesktopLocation);
                TreeViewEx tree = Ui.Find<TreeViewEx>(form, "TreeView");
                Assert.Equal("起動時のフォルダ", tree.Nodes[0].Text);
                // Without a licence the tree is hidden, and so is its toolbar.
                Assert.False(tree.Visible);
                // The 保存 entry is disabled as well for the unlicensed user.
                Assert.False(MenuItem(form.MainMenuStrip.Items, "保存").Enabled);

                // Clearing the selection makes AddSelectedNode add at the top level, so the new
                // folder becomes the second root node that is read back below.
                tree.SelectedNode = null;
                tree.AddSelectedNode(new TreeNodeInfo { Name = "追加したフォルダ", Image = "デフォルト" });
                form.Size = new Size(520, 430);
                // Closing writes both the settings, now with the 520 x 430 size, and the tree; the
                // lines after it read them back through fresh objects.
                form.Close();

                SettingData setting = new SettingData();
                Assert.True(setting.Read());
                Assert.Equal(520, setting.FormWidth);
                Assert.Equal(430, setting.FormHeight);
                Assert.Equal("/w", setting.WorkPath);
                Assert.False(setting.DeleteMessageFlg);
                TreeViewEx read = Ui.NewTree();
                Assert.True(read.ReadData());
                Assert.Equal(new[] { "起動時のフォルダ", "追加したフォルダ" }, new[] { read.Nodes[0].Text, read.Nodes[1].Text });
                Ui.Close(read);
            });
        }

        [Fact]
        public void LicenceMenuAnswersAsForAUserWithoutLicence()
        {
            // A licence file holding arbitrary text; setting it must still copy it into the iDAM
            // folder under the common application data folder.
            string licence = Path.Combine(Ui.TempDir("licence"), "user.iDAM_License");
            File.WriteAllText(licence, "not a licence");
            string userFile = Path.Combine(Ui.TempDir("user"), "pc.iDAM_SystemInfo");
            string licenceFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "iDAM");
            // Remembered so that the finally block removes the folder only when this test created
            // it.
            bool folderWasThere = Directory.Exists(licenceFolder);
            try
            {
                Ui.Run(() =>
                {
                    frmMain form = new frmMain();
                    form.Show();
                    ClickMenu(form, "ライセンス確認");
                    ClickMenu(form, "ライセンス設定");
                    ClickMenu(form, "ユーザー情報の作成");
                    form.Dispose();
                },
                    Ui.Press(DialogResult.OK),
                    Ui.ChooseFile(licence), Ui.Press(DialogResult.OK),
                    Ui.ChooseFile(userFile), Ui.Press(DialogResult.OK));

                // Both licence checks report ライセンスエラー and creating the user information reports
                // ファイルの書き込みができません; entries 1 and 3 fall between them and are not checked.
                Assert.Equal("ライセンスエラー", Ui.Seen[0]);
                Assert.Equal("ライセンスエラー", Ui.Seen[2]);
                Assert.True(File.Exists(Path.Combine(licenceFolder, "user.iDAM_License")));
                Assert.Equal("ファイルの書き込みができません", Ui.Seen[4]);
            }
            finally
            {
                // Runs even when an assertion fails, so the copied licence does not stay behind
                // for later runs.
                File.Delete(Path.Combine(licenceFolder, "user.iDAM_License"));
                if (!folderWasThere && Directory.Exists(licenceFolder))
                    Directory.Delete(licenceFolder);
            }
        }
    
        [Fact]
        public void SettingsAreShownStoredOnOkAndKeptOnCancelAndVersionOpens()
        {
            Ui.Run(() =>
            {
                // A known WorkPath is stored first, so the first opening of the dialog can be
                // checked against /first; the delete check box is expected ticked, although only
                // WorkPath was set.
                SettingData first = new SettingData();
                first.WorkPath = "/first";
                Assert.True(first.Write());
                frmMain form = new frmMain();
                form.Show();
                ClickMenu(form, "設定");
                // The second opening is cancelled, so /third must not reach the settings that are
                // read next.
                ClickMenu(form, "設定");
                SettingData stored = new SettingData();
                Assert.True(stored.Read());
                Assert.Equal("/second", stored.WorkPath);
                Assert.False(stored.DeleteMessageFlg);
                ClickMenu(form, "バージョン情報");
                form.Dispose();
            },
                Ui.Fill(f =>
                {
                    Assert.Equal("/first", Ui.Find<TextBox>(f, "txtWorkPath").Text);
                    Assert.True(Ui.Find<CheckBox>(f, "chkDeleteMessage").Checked);
                    Ui.Find<TextBox>(f, "txtWorkPath").Text = "/second";
                    Ui.Find<CheckBox>(f, "chkDeleteMessage").Checked = false;
                }),
                f =>
                {
                    Assert.Equal("/second", Ui.Find<TextBox>(f, "txtWorkPath").Text);
                    Ui.Find<TextBox>(f, "txtWorkPath").Text = "/third";
                    // Setting DialogResult on a modal form closes it with Cancel, which discards
                    // the edited /third.
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                },
                f =>
                {
                    // Only the start of the version label is fixed; whatever follows 1.0.0 may
                    // vary.
                    Assert.StartsWith("バージョン 1.0.0", Ui.Find<Label>(f, "lblVersion").Text);
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                    return true;
                });
            Assert.Equal(new[] { "設定", "設定", "バージョン情報" }, Ui.Seen);
        }
    }
}
