/*
 * Checks data stores end to end against real Subversion repositories. A store added to the tree
 * lists the repository's folders and files as nodes; an edit checks the store out into a work
 * folder, tree operations change that working copy, and ending the edit commits or discards it.
 * AddStore, Store and Named add a store and fill the store, commit-message and folder-name
 * dialogs, while Texts and Node walk nodes by slash-separated paths. Results are checked both in
 * the tree and with svn list, cat and log on the repository.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

namespace iDAM.Tests
{
    /// <summary>
    /// Data stores: their files in the tree, an edit checked out from them and saved back.
    /// </summary>
    public class RepositoryTests
    {
        /// <summary>Adds a data store under a new folder through the tree's own dialog (answered by Store).</summary>
        internal static TreeNode AddStore(TreeViewEx tree)
        {
            // Clearing the selection puts the folder at the top level;
            // AddSelectedNode_RepositoryRoot adds the store under it and leaves the store
            // selected, and that node is returned.
            tree.SelectedNode = null;
            tree.AddSelectedNode(new TreeNodeInfo { Name = "フォルダ", Image = "デフォルト" });
            tree.AddSelectedNode_RepositoryRoot();
            return tree.SelectedNode;
        }

        /// <summary>Fills the data store dialog.</summary>
        internal static System.Func<Form, bool?> Store(string name, string url)
        {
            // Casts the form to frmRepositoryNodeEdit, so any other window arriving at this point
            // makes the test throw.
            return Ui.Fill(f =>
            {
                ((frmRepositoryNodeEdit)f).RepositoryName = name;
                ((frmRepositoryNodeEdit)f).RepositoryPath = url;
            });
        }

        /// <summary>
        /// Flattens the subtree into paths relative to node, each parent before its children; a
        /// root holding src, which holds lib, gives src and then src/lib.
        /// </summary>
        internal static List<string> Texts(TreeNode node)
        {
            List<string> texts = new List<string>();
            foreach (TreeNode child in node.Nodes)
            {
                texts.Add(child.Text);
                foreach (string below in Texts(child))
                    texts.Add(child.Text + "/" + below);
            }
            return texts;
        }

        /// <summary>
        /// Follows the path one name at a time; Single throws on a missing or doubled name, so a
        /// wrong tree fails at the lookup.
        /// </summary>
        internal static TreeNode Node(TreeNode root, string path)
        {
            TreeNode node = root;
            foreach (string name in path.Split('/'))
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            return node;
        }

        [Fact]
        public void StoreShowsItsFilesAndKeepsExpandedFoldersOverSaveAndOpen()
        {
            string url = Svn.CreateRepository("src/", "src/lib/", "src/lib/a.cs", "src/main.cs", "readme.txt");
            string file = Path.Combine(Ui.TempDir("tree"), "tree.iDAIM_DATA");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                // The store was given the URL with a trailing slash but keeps it without one, and
                // each child URL appends its path, for example url + /src/lib.
                Assert.Equal(url, ((TreeNodeInfo)store.Tag).Url);
                Assert.Equal(new[] { "readme.txt", "src", "src/lib", "src/lib/a.cs", "src/main.cs" }, Texts(store).OrderBy(t => t));
                TreeNodeInfo lib = (TreeNodeInfo)Node(store, "src/lib").Tag;
                Assert.Equal(url + "/src/lib", lib.Url);
                Assert.Equal(RepositoryType.Directory, lib.RepositoryType);
                Assert.Equal(RepositoryType.File, ((TreeNodeInfo)Node(store, "readme.txt").Tag).RepositoryType);

                // Expanded state is saved with the tree: the store and src open, src/lib closed.
                // It is checked after a write, an empty new tree and a read of the same file.
                store.Expand();
                Node(store, "src").Expand();
                Node(store, "src/lib").Collapse();
                Assert.True(tree.WriteData(file));
                tree.NewTree();
                Assert.True(tree.ReadData(file));
                // Lists the repository again, so the five file and folder nodes come back under
                // the store that was read.
                tree.UpdateTreeRepositoryData();
                // The store sits under the top folder, so it is the first child of the first root.
                TreeNode read = tree.Nodes[0].Nodes[0];
                Assert.Equal(5, Texts(read).Count);
                Assert.True(read.IsExpanded);
                Assert.True(Node(read, "src").IsExpanded);
                Assert.False(Node(read, "src/lib").IsExpanded);
                Ui.Close(tree);
            }, Store("置き場", url + "/"), Ui.Press(DialogResult.Yes));
        }

        [Fact]
        public void StoreThatCannotBeListedSaysSo()
        {
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                Assert.Empty(store.Nodes);
                Ui.Close(tree);
            }, Store("無い置き場", "file:///nonexistent/repository"), Ui.Press(DialogResult.OK));
            Assert.Equal("一覧の取得できません", Ui.Seen.Last());
        }
    
        static TreeNodeInfo Info(TreeNode node)
        {
            return (TreeNodeInfo)node.Tag;
        }

        static System.Func<Form, bool?> Named(string name)
        {
            // Fills the commit-message dialog or, for any other form, the folder-name dialog; a
            // third kind of window fails the cast.
            return Ui.Fill(f =>
            {
                if (f is frmRepositoryCommitMessage)
                    ((frmRepositoryCommitMessage)f).CommitMessage = name;
                else
                    ((frmRepositoryCreateDirectory)f).DirectoryName = name;
            });
        }

        [Fact]
        public void EditIsCheckedOutChangedAndSavedBack()
        {
            string url = Svn.CreateRepository("src/", "src/lib/", "src/lib/a.cs", "src/main.cs", "readme.txt", "old.txt");
            string work = Ui.TempDir("work");
            string outside = Ui.TempDir("outside");
            File.WriteAllText(Path.Combine(outside, "added.txt"), "added");
            Directory.CreateDirectory(Path.Combine(outside, "newdir"));
            File.WriteAllText(Path.Combine(outside, "newdir", "inner.txt"), "inner");
            // Set inside the commit dialog's handler, so the rows shown before the commit can be
            // checked after the run.
            string[] committed = null;
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                // Opens an edit of the whole store: the store becomes EditRoot, its nodes become
                // Edit, and the working copy lands in a folder below work.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, work));
                Assert.True(tree.IsRepositoryEdit());
                Assert.Equal(RepositoryMode.EditRoot, Info(store).RepositoryMode);
                string workRoot = Info(store).WorkPath;
                Assert.StartsWith(work, workRoot);
                Assert.Equal("src/main.cs", File.ReadAllText(Path.Combine(workRoot, "src", "main.cs")));
                Assert.Equal(new[] { "old.txt", "readme.txt", "src", "src/lib", "src/lib/a.cs", "src/main.cs" }, Texts(store).OrderBy(t => t));
                Assert.Equal(RepositoryMode.Edit, Info(Node(store, "src/main.cs")).RepositoryMode);

                // 右に移動: into the folder above it (folders are listed first).
                tree.SelectedNode = Node(store, "src/main.cs");
                tree.MoveSelectedNode_Left();
                // The moved file's Url follows its new place; the commit later records it as a
                // copy from /src/main.cs:1.
                Assert.Equal(url + "/src/lib/main.cs", Info(Node(store, "src/lib/main.cs")).Url);
                tree.SelectedNode = store;
                tree.Repository_SelectedNode_AddFile(Path.Combine(outside, "added.txt"));
                tree.SelectedNode = Node(store, "src");
                tree.Repository_SelectedNode_AddDirectory(Path.Combine(outside, "newdir"));
                tree.SelectedNode = store;
                // A first answer with an empty name is refused with フォルダ名を入力してください, and the next
                // answer, made, becomes the folder.
                Assert.True(tree.Repository_SelectedNode_CreateDirectory());
                tree.SelectedNode = Node(store, "readme.txt");
                // Renaming keeps the node selected and updates both its WorkPath and its Url to
                // readme2.txt.
                Assert.True(tree.Repository_SelectedNode_ReName_End("readme2.txt"));
                Assert.Equal(Path.Combine(workRoot, "readme2.txt"), Info(tree.SelectedNode).WorkPath);
                Assert.Equal(url + "/readme2.txt", Info(tree.SelectedNode).Url);
                tree.SelectedNode = Node(store, "old.txt");
                tree.SelectedNode_Delete(false);
                // Not onto the name of a file deleted in this edit.
                tree.SelectedNode = Node(store, "readme.txt");
                Assert.False(tree.Repository_SelectedNode_ReName_End("old.txt"));
                File.WriteAllText(Path.Combine(workRoot, "src", "lib", "a.cs"), "changed");
                // These changes are made directly in the working copy: a.cs is modified, and
                // found.txt is unknown to svn until AddFind picks it up from a list where its
                // first entry is ticked.
                File.WriteAllText(Path.Combine(workRoot, "found.txt"), "found");
                tree.SelectedNode = store;
                tree.Repository_SelectedNode_AddFind();
                // After the update the tree shows the moved, added, created, renamed and found
                // entries, ten in all, and no old.txt.
                Assert.True(tree.Repository_SelectedNode_TreeUpdate());
                Assert.Equal(new[] { "added.txt", "found.txt", "made", "readme2.txt", "src", "src/lib", "src/lib/a.cs", "src/lib/main.cs", "src/newdir", "src/newdir/inner.txt" },
                    Texts(store).OrderBy(t => t));

                // Ending with true commits under 保存のテスト, removes the working copy and sets the
                // store back to None while keeping the ten nodes.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_End(true));
                Assert.False(tree.IsRepositoryEdit());
                Assert.False(Directory.Exists(workRoot));
                Assert.Equal(RepositoryMode.None, Info(store).RepositoryMode);
                Assert.Equal(10, Texts(store).Count);
                Ui.Close(tree);
            },
                Store("置き場", url), Ui.Done, Named(""), Ui.Press(DialogResult.OK), Named("made"),
                f => { ((CheckedListBox)Ui.Find<CheckedListBox>(f, "clbPath")).SetItemChecked(0, true); f.DialogResult = DialogResult.OK; return true; },
                Named("保存のテスト"), f =>
                {
                    DataGridView list = Ui.Find<DataGridView>(f, "dgvList");
                    // Each row is read as status and path, for example 追加済 added.txt or 削除済
                    // old.txt.
                    committed = Enumerable.Range(0, list.RowCount).Select(i => list[0, i].Value + " " + list[1, i].Value).ToArray();
                    return Ui.Done(f);
                });

            Assert.Contains("フォルダ名を入力してください", Ui.Seen);
            Assert.Contains("追加済 added.txt", committed);
            Assert.Contains("削除済 old.txt", committed);

            // svn list marks folders with a trailing slash.
            Assert.Equal(new[] { "added.txt", "found.txt", "made/", "readme2.txt", "src/", "src/lib/", "src/lib/a.cs", "src/lib/main.cs", "src/newdir/", "src/newdir/inner.txt" },
                Svn.List(url));
            Assert.Equal("changed", Svn.Run("svn", "cat " + url + "/src/lib/a.cs"));
            string log = Svn.Run("svn", "log -v -l 1 " + url);
            Assert.Contains("保存のテスト", log);
            // The rename and the move are committed as copies with history, not as a delete and an
            // add.
            Assert.Contains("/readme2.txt (from /readme.txt:1)", log);
            Assert.Contains("/src/lib/main.cs (from /src/main.cs:1)", log);
        }
    
        [Fact]
        public void FolderEditsKeepTheirCopiesAndDeletesWhereTheyWereMade()
        {
            // same.txt stands both at the root and in doc, so adding outside/same.txt to doc must
            // replace doc/same.txt only.
            string url = Svn.CreateRepository("same.txt", "doc/", "doc/same.txt", "doc/gone.txt");
            string outside = Ui.TempDir("outside");
            File.WriteAllText(Path.Combine(outside, "same.txt"), "copied");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, Ui.TempDir("work")));
                // A file added over one of its name replaces that one, not another of the same name.
                tree.SelectedNode = Node(store, "doc");
                tree.Repository_SelectedNode_AddFile(Path.Combine(outside, "same.txt"));
                // A file deleted in a folder stays deleted when the folder is renamed.
                tree.SelectedNode = Node(store, "doc/gone.txt");
                tree.SelectedNode_Delete(false);
                tree.SelectedNode = Node(store, "doc");
                Assert.True(tree.Repository_SelectedNode_ReName_End("doc2"));
                tree.SelectedNode = store;
                // Commits under フォルダの変更; doc2 must hold the copied same.txt and no gone.txt, while
                // the root same.txt keeps its first text.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_End(true));
                Ui.Close(tree);
            }, Store("置き場", url), Ui.Done, Named("フォルダの変更"), Ui.Done);
            Assert.Equal(new[] { "doc2/", "doc2/same.txt", "same.txt" }, Svn.List(url));
            Assert.Equal("same.txt", Svn.Run("svn", "cat " + url + "/same.txt"));
            Assert.Equal("copied", Svn.Run("svn", "cat " + url + "/doc2/same.txt"));
        }

        /// <summary>A repository at revision 2: a.txt changed, b.txt added, gone.txt deleted.</summary>
        internal static string RepositoryWithHistory()
        {
            // Revision 1 holds a.txt and gone.txt; revision 2 changes a.txt to v2, adds b.txt and
            // deletes gone.txt in one commit.
            string url = Svn.CreateRepository("a.txt", "gone.txt");
            string wc = Svn.CheckOut(url);
            File.WriteAllText(Path.Combine(wc, "a.txt"), "v2");
            File.WriteAllText(Path.Combine(wc, "b.txt"), "b");
            Svn.Run("svn", "add -q \"" + Path.Combine(wc, "b.txt") + "\"");
            Svn.Run("svn", "delete -q \"" + Path.Combine(wc, "gone.txt") + "\"");
            Svn.Run("svn", "commit -q -m 二番目 \"" + wc + "\"");
            return url;
        }

        [Fact]
        public void EditOfAnEarlierRevisionShowsThatRevisionsFiles()
        {
            string url = RepositoryWithHistory();
            // A revision with no author is listed all the same.
            Svn.Run("svnadmin", "delrevprop \"" + url.Substring("file://".Length) + "\" -r 1 svn:author");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                // The revision window lists 2 and then 1; choosing its second row checks out
                // revision 1, with a.txt holding its first text and gone.txt present.
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(true, Ui.TempDir("work")));
                Assert.Equal(new[] { "a.txt", "gone.txt" }, Texts(store).OrderBy(t => t));
                Assert.Equal("a.txt", File.ReadAllText(Path.Combine(Info(store).WorkPath, "a.txt")));
                Ui.Close(tree);
            }, Store("置き場", url), f =>
            {
                DataGridView log = Ui.Find<DataGridView>(f, "dgvLog");
                Assert.Equal(new[] { "2", "1" }, log.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                log.CurrentCell = log[0, 1];
                f.DialogResult = DialogResult.OK;
                return true;
            }, Ui.Done);
        }

        [Fact]
        public void FailedCheckOutAndRefusedCommitKeepTheTreeAsItWas()
        {
            string url = Svn.CreateRepository("a.txt");
            // The hook exits 1, so the repository refuses every commit; it is written only after
            // the edit is open.
            string hook = Path.Combine(url.Substring("file://".Length), "hooks", "pre-commit");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = AddStore(tree);
                string goodUrl = Info(store).Url;
                // Pointing the store at a missing path makes the checkout fail, and no edit may be
                // left open.
                Info(store).Url = url + "/missing";
                Assert.False(tree.RepositoryEditRoot_SelectedNode_Start(false, Ui.TempDir("work")));
                Assert.False(tree.IsRepositoryEdit());
                Assert.Equal(RepositoryMode.None, Info(store).RepositoryMode);

                Info(store).Url = goodUrl;
                Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, Ui.TempDir("work")));
                File.WriteAllText(hook, "#!/bin/sh\necho refused >&2\nexit 1\n");
                Svn.Run("chmod", "+x \"" + hook + "\"");
                string changed = Path.Combine(Info(store).WorkPath, "a.txt");
                File.WriteAllText(changed, "changed");
                // The refused commit returns false and leaves the edit open with the changed file
                // in place.
                Assert.False(tree.RepositoryEditRoot_SelectedNode_End(true));
                Assert.True(tree.IsRepositoryEdit());
                Assert.Equal(RepositoryMode.EditRoot, Info(store).RepositoryMode);
                Assert.Equal("changed", File.ReadAllText(changed));
                Ui.Close(tree);
            }, Store("置き場", url), Ui.Done, Named("拒否される"));
            // The repository still lists only a.txt.
            Assert.Equal(new[] { "a.txt" }, Svn.List(url));
        }

        [Fact]
        public void OpenEditRefusesClosingTheWindowAndDeletingItsRoot()
        {
            string url = Svn.CreateRepository("a.txt");
            string bin = Ui.TempDir("bin");
            string opened = Path.Combine(bin, "opened");
            // A shell script named EXPLORER.EXE writes the arguments it is started with into
            // opened, so the explorer call can be checked.
            File.WriteAllText(Path.Combine(bin, "EXPLORER.EXE"), "#!/bin/sh\necho \"$@\" > " + opened + "\n");
            Svn.Run("chmod", "+x " + Path.Combine(bin, "EXPLORER.EXE"));
            string path = System.Environment.GetEnvironmentVariable("PATH");
            // Put first on PATH so that this script is found before any other of that name; the
            // finally block restores PATH.
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Ui.Run(() =>
                {
                    frmMain form = new frmMain();
                    form.Show();
                    TreeViewEx tree = Ui.Find<TreeViewEx>(form, "TreeView");
                    TreeNode store = AddStore(tree);
                    Assert.True(tree.RepositoryEditRoot_SelectedNode_Start(false, Ui.TempDir("work")));
                    // With an edit open, closing is refused and the window stays visible; deleting
                    // the store is refused too, and the store stays selected.
                    form.Close();
                    Assert.True(form.Visible);
                    tree.SelectedNode = store;
                    tree.SelectedNode_Delete(true);
                    Assert.Same(store, tree.SelectedNode);
                    Assert.True(tree.Repository_SelectedNode_ProcessStartExplorer());
                    for (int i = 0; i < 50 && !File.Exists(opened); i++)
                        System.Threading.Thread.Sleep(100);
                    // The script echoes /n, followed by the work path of the store.
                    Assert.Equal("/n, " + Info(store).WorkPath, File.ReadAllText(opened).Trim());
                    Assert.True(tree.RepositoryEditRoot_SelectedNode_End(false));
                    // Once the edit has ended without committing, the close goes through and
                    // disposes the form.
                    form.Close();
                    Assert.True(form.IsDisposed);
                }, Store("置き場", url), Ui.Done, Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
            // The third and fourth messages are the refusals of the close and of the delete.
            Assert.Equal("修正中のデータがあるため、終了ができません", Ui.Seen[2]);
            Assert.Equal("修正中のため削除ができません", Ui.Seen[3]);
        }
    }
}
