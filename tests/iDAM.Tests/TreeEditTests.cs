/*
 * Exercises TreeViewEx editing end to end. Each test builds a tree, selects nodes and calls the
 * add, edit, move, delete and start methods, then checks the node layout and the strings expected
 * in Ui.Seen. The functions passed to Ui.Run after each action are listed in the order the
 * action's calls reach their dialogs. Adding a call that opens a form therefore means adding a
 * handler at the same place. Folder and ShortCut build such handlers for the two edit forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

namespace iDAM.Tests
{
    /// <summary>
    /// Folders, shortcuts and data stores added, edited, moved, deleted and opened through the tree's code.
    /// </summary>
    public class TreeEditTests
    {
        static Func<Form, bool?> Folder(string name)
        {
            // The cast throws if a different form arrives, so a handler out of order fails the
            // test instead of filling the wrong dialog.
            return Ui.Fill(f => ((frmDirectoryNodeEdit)f).DirectoryName = name);
        }

        static Func<Form, bool?> ShortCut(string name, string path)
        {
            return Ui.Fill(f =>
            {
                ((frmShortCutNodeEdit)f).ShortCutName = name;
                ((frmShortCutNodeEdit)f).ShortCutPath = path;
            });
        }

        /// <summary>
        /// Selects the parent first, with null giving the top level as the moves test uses, and
        /// returns SelectedNode. This relies on the add leaving the new node selected.
        /// </summary>
        static TreeNode Add(TreeViewEx tree, NodeType type, string name, TreeNode under)
        {
            tree.SelectedNode = under;
            tree.AddSelectedNode(new TreeNodeInfo { NodeType = type, Name = name, Image = "デフォルト" });
            return tree.SelectedNode;
        }

        static string[] Names(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void AddsWhereAllowedAndRefusesElsewhere()
        {
            string url = Svn.CreateRepository("a.txt");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                // With nothing selected, a shortcut and a data store are both refused, and the
                // first two OK presses answer these two refusals.
                tree.AddSelectedNode_ShortCut();
                tree.AddSelectedNode_RepositoryRoot();
                tree.AddSelectedNode_Directory();
                TreeNode folder = tree.SelectedNode;
                Assert.Equal("フォルダ", folder.Text);
                Assert.Null(folder.Parent);
                Assert.Equal("デフォルト", ((TreeNodeInfo)folder.Tag).Image);

                // The shortcut lands under the selected folder and becomes the selection. The next
                // folder add, made with the shortcut selected, still goes under the folder beside
                // it.
                tree.AddSelectedNode_ShortCut();
                TreeNode link = tree.SelectedNode;
                Assert.Same(folder, link.Parent);
                Assert.Equal("/bin/true", ((TreeNodeInfo)link.Tag).Url);
                tree.AddSelectedNode_Directory();
                Assert.Same(folder, tree.SelectedNode.Parent);

                tree.SelectedNode = folder;
                // The first store form has an empty URL, which is refused with a message. The form
                // is then answered again with the real repository, whose a.txt is listed as a
                // child.
                tree.AddSelectedNode_RepositoryRoot();
                TreeNode store = tree.SelectedNode;
                Assert.Same(folder, store.Parent);
                Assert.Equal("a.txt", store.Nodes[0].Text);

                // Three refused adds follow: a folder and a shortcut with the store selected, then
                // a store on a listed repository file. The top folder keeps exactly the link, the
                // second folder and the store.
                tree.AddSelectedNode_Directory();
                tree.AddSelectedNode_ShortCut();
                tree.SelectedNode = store.Nodes[0];
                tree.AddSelectedNode_RepositoryRoot();
                Assert.Equal(3, folder.Nodes.Count);
                Assert.Single(store.Nodes);
                Ui.Close(tree);
            },
                Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK), Folder("フォルダ"),
                ShortCut("実行", "/bin/true"), Folder("同じ階層"),
                RepositoryTests.Store("置き場", ""), Ui.Press(DialogResult.OK), RepositoryTests.Store("置き場", url),
                Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
            Assert.Equal(new[] {
                "ショートカットはフォルダの下にしか追加できません", "データ置き場はフォルダの下にしか追加できません",
                "フォルダの追加", "ショートカットの追加", "フォルダの追加",
                "データ置き場の追加", "URLを入力してください", "データ置き場の追加",
                "データの修正中にしか追加ができません", "データ置き場に追加ができません", "データ置き場に追加ができません" }, Ui.Seen);
        }

        [Fact]
        public void EditChangesEachKindAndListsAnEditedStoreAgain()
        {
            string first = Svn.CreateRepository("one.txt");
            string second = Svn.CreateRepository("two.txt");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = RepositoryTests.AddStore(tree);
                TreeNode folder = store.Parent;
                TreeNode link = Add(tree, NodeType.ShortCut, "古いリンク", folder);

                // Each edit opens the form matching the node's type: folder, then shortcut, then
                // store, in the same order as the handlers below.
                tree.SelectedNode = folder;
                tree.EditSelectedNode();
                tree.SelectedNode = link;
                tree.EditSelectedNode();
                tree.SelectedNode = store;
                tree.EditSelectedNode();

                Assert.Equal("新しいフォルダ名", folder.Text);
                Assert.Equal("新しいリンク", link.Text);
                Assert.Equal("/bin/false", ((TreeNodeInfo)link.Tag).Url);
                Assert.Equal("別の置き場", store.Text);
                Assert.Equal(second, ((TreeNodeInfo)store.Tag).Url);
                Assert.Equal(new[] { "two.txt" }, Names(store.Nodes));
                Ui.Close(tree);
            },
                RepositoryTests.Store("置き場", first),
                f =>
                {
                    // The edit form arrives filled with the node's current name, here the folder
                    // made by RepositoryTests.AddStore.
                    Assert.Equal("フォルダ", ((frmDirectoryNodeEdit)f).DirectoryName);
                    return Folder("新しいフォルダ名")(f);
                },
                ShortCut("新しいリンク", "/bin/false"),
                f =>
                {
                    Assert.Equal(first, ((frmRepositoryNodeEdit)f).RepositoryPath);
                    // The new URL is given with a trailing '/', but the stored Url is expected
                    // without it, and the store's children are relisted from the second
                    // repository.
                    return RepositoryTests.Store("別の置き場", second + "/")(f);
                });
            Assert.Equal(new[] { "データ置き場の追加", "フォルダの編集", "ショートカットの編集", "データ置き場の編集" }, Ui.Seen);
        }

        [Fact]
        public void MovesPutEachNodeOnceWhereTheCodeSaysAndRefuseTheRest()
        {
            string url = Svn.CreateRepository("a.txt", "b.txt");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode store = RepositoryTests.AddStore(tree);
                TreeNode top = store.Parent;
                // Passing null adds a second top-level folder. The top folder then holds the
                // store, 子 and リンク, in that order.
                TreeNode second = Add(tree, NodeType.Directory, "二番目", null);
                TreeNode child = Add(tree, NodeType.Directory, "子", top);
                TreeNode link = Add(tree, NodeType.ShortCut, "リンク", top);

                tree.SelectedNode = second;
                tree.MoveSelectedNode_Up();
                Assert.Equal(new[] { "二番目", "フォルダ" }, Names(tree.Nodes));
                tree.MoveSelectedNode_Down();
                Assert.Equal(new[] { "フォルダ", "二番目" }, Names(tree.Nodes));

                tree.SelectedNode = link;
                tree.MoveSelectedNode_Up();
                Assert.Equal(new[] { "置き場", "リンク", "子" }, Names(top.Nodes));
                // Right moves a node out one level, as the next assertions show for 子. For a
                // shortcut that would mean the top level, so this move is expected to be refused.
                tree.MoveSelectedNode_Right();

                tree.SelectedNode = child;
                // 子 leaves the top folder and is appended at the end of the top level, where it
                // appears once and no longer under its old parent.
                tree.MoveSelectedNode_Right();
                Assert.Equal(new[] { "フォルダ", "二番目", "子" }, Names(tree.Nodes));
                Assert.Equal(new[] { "置き場", "リンク" }, Names(top.Nodes));
                // Left moves it into its previous sibling, 二番目, as that folder's only child.
                tree.MoveSelectedNode_Left();
                Assert.Equal(new[] { "フォルダ", "二番目" }, Names(tree.Nodes));
                Assert.Equal(new[] { "子" }, Names(second.Nodes));

                tree.SelectedNode = store;
                // The remaining moves are all expected to leave the layout unchanged. The store
                // cannot leave its folder, a listed repository file cannot be reordered, and the
                // shortcut cannot move into the store before it.
                tree.MoveSelectedNode_Right();
                tree.SelectedNode = store.Nodes[1];
                tree.MoveSelectedNode_Up();
                Assert.Equal(new[] { "a.txt", "b.txt" }, Names(store.Nodes));
                tree.SelectedNode = link;
                tree.MoveSelectedNode_Left();
                Assert.Equal(new[] { "置き場", "リンク" }, Names(top.Nodes));
                Ui.Close(tree);
            },
                RepositoryTests.Store("置き場", url),
                Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
            Assert.Equal(new[] { "データ置き場の追加", "ショートカットはフォルダの下にしか移動ができません",
                "データ置き場はフォルダの下にしか移動ができません", "データ置き場の下に移動ができません" }, Ui.Seen);
        }

        [Fact]
        public void DeleteRefusesAFullFolderAndAsksWhenSetTo()
        {
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode folder = Add(tree, NodeType.Directory, "フォルダ", null);
                TreeNode link = Add(tree, NodeType.ShortCut, "リンク", folder);
                tree.SelectedNode = folder;
                // A folder that still has a child is refused whatever the flag, and the first OK
                // answers the refusal.
                tree.SelectedNode_Delete(true);
                tree.SelectedNode = link;
                // With the flag set, a confirmation names the node. Answering No keeps it and
                // answering Yes removes it.
                tree.SelectedNode_Delete(true);
                Assert.Single(folder.Nodes);
                tree.SelectedNode_Delete(true);
                Assert.Empty(folder.Nodes);
                tree.SelectedNode = folder;
                // With the flag cleared, the now empty folder is removed without asking, which is
                // why only two confirmations are expected.
                tree.SelectedNode_Delete(false);
                Assert.Empty(tree.Nodes);
                Ui.Close(tree);
            }, Ui.Press(DialogResult.OK), Ui.Press(DialogResult.No), Ui.Press(DialogResult.Yes));
            Assert.Equal(new[] { "フォルダ内にデータがあるため削除ができません", "リンク を削除しますか？", "リンク を削除しますか？" }, Ui.Seen);
        }

        [Fact]
        public void DoubleClickedShortCutStartsItsProgramOrSaysItCannot()
        {
            string dir = Ui.TempDir("program");
            string program = Path.Combine(dir, "run.sh");
            string marker = Path.Combine(dir, "started");
            // The script only creates the marker file, so the marker's existence proves that the
            // shortcut's program ran.
            File.WriteAllText(program, "#!/bin/sh\ntouch " + marker + "\n");
            Svn.Run("chmod", "+x " + program);
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                TreeNode folder = Add(tree, NodeType.Directory, "フォルダ", null);
                tree.SelectedNode = folder;
                tree.AddSelectedNodeParent(new TreeNodeInfo { NodeType = NodeType.ShortCut, Name = "プログラム", Image = "デフォルト", Url = program });
                tree.ProcessStartSelectedNode();
                // The start is not awaited, so the test polls for the marker up to 50 times at 100
                // ms each, about five seconds in all.
                for (int i = 0; i < 50 && !File.Exists(marker); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(marker));
                ((TreeNodeInfo)tree.SelectedNode.Tag).Url = Path.Combine(dir, "missing");
                tree.ProcessStartSelectedNode();
                Ui.Close(tree);
            }, Ui.Press(DialogResult.OK));
            Assert.Equal(new[] { "起動ができません" }, Ui.Seen);
        }
    }
}
