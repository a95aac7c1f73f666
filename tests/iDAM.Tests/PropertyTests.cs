/*
 * Tests the information windows for a data store, a folder and a file, the export of a chosen
 * revision, and the search for a name across stores and a work folder. Each test builds Subversion
 * repositories with the svn command line, adds them to a fresh tree through
 * RepositoryTests.AddStore and then calls the tree's Repository_ methods, which open the windows
 * checked here. Revisions and SelectRevision read and set column 0 of the dgvLog grid, which the
 * file, store, folder and export windows share. The compare test finds the started tool through
 * /proc, so it needs a Linux-style process file system.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

namespace iDAM.Tests
{
    /// <summary>
    /// 情報, データ出力 and データ置き場の検索.
    /// </summary>
    public class PropertyTests
    {
        /// <summary>
        /// Revision numbers in grid order, read as strings from column 0 of every row; a log listed
        /// newest first gives { "2", "1" }.
        /// </summary>
        static string[] Revisions(Form f)
        {
            DataGridView log = Ui.Find<DataGridView>(f, "dgvLog");
            return Enumerable.Range(0, log.RowCount).Select(i => (string)log[0, i].Value).ToArray();
        }

        static void SelectRevision(Form f, string revision)
        {
            DataGridView log = Ui.Find<DataGridView>(f, "dgvLog");
            // First throws when no row carries the revision, which fails the test; setting
            // CurrentCell makes that row the current one.
            log.CurrentCell = log[0, log.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == revision).Index];
        }

        [Fact]
        public void FileInformationShowsItsLogPreviewAndExport()
        {
            string url = RepositoryTests.RepositoryWithHistory();
            string wc = Svn.CheckOut(url);
            // A 300 x 150 PNG is committed on top of the repository's history, so the preview has
            // a picture to scale.
            using (Bitmap picture = new Bitmap(300, 150))
                picture.Save(Path.Combine(wc, "pic.png"), System.Drawing.Imaging.ImageFormat.Png);
            Svn.Run("svn", "add -q \"" + Path.Combine(wc, "pic.png") + "\"");
            Svn.Run("svn", "commit -q -m 画像 \"" + wc + "\"");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = RepositoryTests.AddStore(tree);
                tree.SelectedNode = RepositoryTests.Node(store, "a.txt");
                Assert.True(tree.Repository_SelectedNode_Property(Ui.TempDir("work")));
                tree.SelectedNode = RepositoryTests.Node(store, "pic.png");
                Assert.True(tree.Repository_SelectedNode_Property(Ui.TempDir("work")));
                Ui.Close(tree);
            },
                RepositoryTests.Store("置き場", url),
                f =>
                {
                    frmRepositoryPropertyFile property = (frmRepositoryPropertyFile)f;
                    // The a.txt log lists only revisions 2 and 1, the ones that touched it; a
                    // limit of 1 keeps only the newest.
                    Assert.Equal(new[] { "2", "1" }, Revisions(f));
                    Ui.Find<ComboBox>(f, "cmbLogLimit").Text = "1";
                    property.SetRepositoryLog();
                    Assert.Equal(new[] { "2" }, Revisions(f));
                    // Limits of 0 and 20 also go through SetRepositoryLog; the final message list
                    // shows 0 refused with 表示数が不正です, and after 20 both rows are back, which
                    // SelectRevision relies on.
                    Ui.Find<ComboBox>(f, "cmbLogLimit").Text = "0";
                    property.SetRepositoryLog();
                    Ui.Find<ComboBox>(f, "cmbLogLimit").Text = "20";
                    property.SetRepositoryLog();
                    SelectRevision(f, "1");
                    // Opens revision 1 of a.txt; its checked-out text equals its name, as the
                    // repository was created.
                    Ui.Find<Button>(f, "btnShow").PerformClick();
                    Assert.Equal("a.txt", File.ReadAllText(property.GetCheckOutFileName()));
                    // With a text file the preview ends in プレビューが表示できません, and without an open edit
                    // the compare button stays hidden.
                    Ui.Find<Button>(f, "btnPreView").PerformClick();
                    Assert.False(Ui.Find<Button>(f, "btnFileDiff").Visible);
                    f.Close();
                    return true;
                },
                Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK),
                f =>
                {
                    Ui.Find<Button>(f, "btnPreView").PerformClick();
                    Image shown = Ui.Find<PictureBox>(f, "PictureBox").Image;
                    // The 300 x 150 picture is shown at 96 x 48, both sides scaled by 0.32, so the
                    // 2:1 ratio is kept.
                    Assert.Equal(new Size(96, 48), shown.Size);
                    f.Close();
                    return true;
                });
            // Captions in order: the store dialog, the a.txt window, the messages for limit 0, the
            // show button and the text preview, and then the pic.png window.
            Assert.Equal(new[] { "データ置き場の追加", "a.txt", "表示数が不正です", "起動ができません", "プレビューが表示できません", "pic.png" }, Ui.Seen);
        }

        /// <summary>
        /// Reads a process's command line from its /proc entry; when a process has exited or cannot
        /// be read, the result is an empty string, so the scan goes on.
        /// </summary>
        static string CommandLine(string process)
        {
            try { return File.ReadAllText(Path.Combine(process, "cmdline")); }
            catch (IOException) { return ""; }
            catch (System.UnauthorizedAccessException) { return ""; }
        }

        [Fact]
        public void CompareStartsTheToolWithTheChosenRevisionAndTheEditedFile()
        {
            string url = Svn.CreateRepository("main.cs");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = RepositoryTests.AddStore(tree);
                // An edit must be open for the compare button to appear; main.cs is then changed
                // in the working copy so that there is a difference to show.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, Ui.TempDir("work")));
                tree.SelectedNode = RepositoryTests.Node(store, "main.cs");
                File.WriteAllText(((TreeNodeInfo)tree.SelectedNode.Tag).WorkPath, "edited");
                Assert.True(tree.Repository_SelectedNode_Property(Ui.TempDir("work")));
                Assert.True(tree.RepositoryEditRoot_SelectedNode_End(false));
                Ui.Close(tree);
            },
                RepositoryTests.Store("置き場", url), Ui.Done,
                f =>
                {
                    Button compare = Ui.Find<Button>(f, "btnFileDiff");
                    Assert.True(compare.Visible);
                    compare.PerformClick();
                    string started = null;
                    // Polls /proc up to 50 times at 100 ms, about five seconds, for a process
                    // whose command line names FileDiff.exe; it is killed afterwards so that it
                    // does not outlive the test.
                    for (int i = 0; i < 50 && started == null; i++)
                    {
                        System.Threading.Thread.Sleep(100);
                        started = Directory.GetDirectories("/proc").FirstOrDefault(p => CommandLine(p).Contains("FileDiff.exe"));
                    }
                    Assert.NotNull(started);
                    // The tool's arguments include the edited main.cs.
                    Assert.Contains("main.cs", CommandLine(started));
                    System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(started))).Kill();
                    f.Close();
                    return true;
                });
        }

        [Fact]
        public void StoreAndFolderInformationShowTheirLogs()
        {
            string url = Svn.CreateRepository("docs/", "docs/x.txt", "top.txt");
            string wc = Svn.CheckOut(url);
            File.WriteAllText(Path.Combine(wc, "top.txt"), "v2");
            Svn.Run("svn", "commit -q -m 二番目 \"" + wc + "\"");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = RepositoryTests.AddStore(tree);
                // The store node is still selected after AddStore, so this opens the store's
                // window, frmRepositoryPropertyRoot.
                Assert.True(tree.Repository_SelectedNode_Property(""));
                tree.SelectedNode = RepositoryTests.Node(store, "docs");
                Assert.True(tree.Repository_SelectedNode_Property(""));
                Ui.Close(tree);
            },
                RepositoryTests.Store("置き場", url),
                f =>
                {
                    Assert.IsType<frmRepositoryPropertyRoot>(f);
                    // The store lists both commits, while docs was not touched by revision 2 and
                    // lists only revision 1.
                    Assert.Equal(new[] { "2", "1" }, Revisions(f));
                    f.DialogResult = DialogResult.OK;
                    return true;
                },
                f =>
                {
                    Assert.IsType<frmRepositoryPropertyDirectory>(f);
                    Assert.Equal(new[] { "1" }, Revisions(f));
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
            Assert.Equal(new[] { "データ置き場の追加", "置き場", "docs" }, Ui.Seen);
        }

        [Fact]
        public void ExportWritesOnlyTheChosenRevisionsFiles()
        {
            string url = RepositoryTests.RepositoryWithHistory();
            string wc = Svn.CheckOut(url);
            Directory.CreateDirectory(Path.Combine(wc, "docs"));
            File.WriteAllText(Path.Combine(wc, "docs", "y.txt"), "y");
            Svn.Run("svn", "add -q \"" + Path.Combine(wc, "docs") + "\"");
            Svn.Run("svn", "commit -q -m 三番目 \"" + wc + "\"");
            // Mono's folder dialog chooses only below the home folder.
            string home = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "iDAM-export-test");
            string storeOut = Path.Combine(home, "store");
            string folderOut = Path.Combine(home, "folder");
            Directory.CreateDirectory(storeOut);
            Directory.CreateDirectory(folderOut);
            // A working copy of another repository: svn refuses to check out into it.
            string busy = Path.Combine(home, "busy");
            // busy is a working copy of another repository, so the first export into it fails with
            // 出力ができません.
            Svn.Run("svn", "checkout -q " + Svn.CreateRepository("other.txt") + " \"" + busy + "\"");
            try
            {
                Ui.Run(() =>
                {
                    TreeViewEx tree = Ui.NewTree();
                    TreeNode store = RepositoryTests.AddStore(tree);
                    // The store is exported first and then docs; the windows they open pick
                    // revision 1 and the output folders in turn.
                    Assert.True(tree.Repository_SelectedNode_Export());
                    tree.SelectedNode = RepositoryTests.Node(store, "docs");
                    Assert.True(tree.Repository_SelectedNode_Export());
                    Ui.Close(tree);
                },
                    RepositoryTests.Store("置き場", url),
                    f => { SelectRevision(f, "1"); f.DialogResult = DialogResult.OK; return true; },
                    Ui.ChooseFolder(busy),
                    Ui.Press(DialogResult.OK),
                    Ui.Press(DialogResult.OK),
                    Ui.ChooseFolder(storeOut),
                    Ui.Press(DialogResult.OK),
                    Ui.ChooseFolder(folderOut));
                Assert.Contains("出力ができません", Ui.Seen);
                // Revision 1 holds a.txt with its first text and gone.txt, but not b.txt or docs,
                // which came later.
                Assert.Equal(new[] { "a.txt", "gone.txt" }, Directory.GetFileSystemEntries(storeOut).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("a.txt", File.ReadAllText(Path.Combine(storeOut, "a.txt")));
                // The folder export writes the contents of docs, only y.txt, and not the folder
                // itself.
                Assert.Equal(new[] { "y.txt" }, Directory.GetFileSystemEntries(folderOut).Select(Path.GetFileName));
            }
            finally
            {
                // Removes the test tree below the home folder even on failure, since it lies
                // outside the temporary folders.
                Directory.Delete(home, true);
            }
        }

        [Fact]
        public void FindListsEveryPlaceWhereTheNameStands()
        {
            // common.txt stands in both repositories, at /src/common.txt and /common.txt; the edit
            // opened below adds a third copy under work.
            string first = Svn.CreateRepository("src/", "src/common.txt", "one.txt");
            string second = Svn.CreateRepository("common.txt");
            string work = Ui.TempDir("work");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                RepositoryTests.AddStore(tree);
                RepositoryTests.AddStore(tree);
                // The second store is still selected from AddStore, so the edit checks it out
                // under work, and its common.txt is the 作業フォルダ hit.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, work));
                tree.RepositoryFind(work);
                Assert.True(tree.RepositoryEditRoot_SelectedNode_End(false));
                Ui.Close(tree);
            },
                RepositoryTests.Store("一つ目", first), RepositoryTests.Store("二つ目", second), Ui.Done,
                f =>
                {
                    DataGridView list = Ui.Find<DataGridView>(f, "dgvList");
                    // A search with an empty name is refused with ファイル名またはフォルダ名を入力してください, which is
                    // checked after the run.
                    Ui.Find<Button>(f, "btnFind").PerformClick();
                    Ui.Find<TextBox>(f, "txtName").Text = "common.txt";
                    Ui.Find<Button>(f, "btnFind").PerformClick();
                    // Each row becomes place:path, with column 0 the store name or 作業フォルダ and
                    // column 1 the path inside it.
                    string[] places = list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value).ToArray();
                    Assert.Equal(3, places.Length);
                    Assert.Contains("一つ目:/src/common.txt", places);
                    Assert.Contains("二つ目:/common.txt", places);
                    Assert.Contains(places, p => p.StartsWith("作業フォルダ:" + work) && p.EndsWith("common.txt"));
                    Ui.Find<TextBox>(f, "txtName").Text = "nowhere.txt";
                    Ui.Find<Button>(f, "btnFind").PerformClick();
                    // A name found nowhere must clear the three rows of the previous search.
                    Assert.Equal(0, list.Rows.Count);
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                },
                Ui.Press(DialogResult.OK));
            Assert.Contains("ファイル名またはフォルダ名を入力してください", Ui.Seen);
        }
    }
}
