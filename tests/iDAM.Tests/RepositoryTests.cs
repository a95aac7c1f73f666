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
            tree.SelectedNode = null;
            tree.AddSelectedNode(new TreeNodeInfo { Name = "フォルダ", Image = "デフォルト" });
            tree.AddSelectedNode_RepositoryRoot();
            return tree.SelectedNode;
        }

        /// <summary>Fills the data store dialog.</summary>
        internal static System.Func<Form, bool?> Store(string name, string url)
        {
            return Ui.Fill(f =>
            {
                ((frmRepositoryNodeEdit)f).RepositoryName = name;
                ((frmRepositoryNodeEdit)f).RepositoryPath = url;
            });
        }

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
                Assert.Equal(url, ((TreeNodeInfo)store.Tag).Url);
                Assert.Equal(new[] { "readme.txt", "src", "src/lib", "src/lib/a.cs", "src/main.cs" }, Texts(store).OrderBy(t => t));
                TreeNodeInfo lib = (TreeNodeInfo)Node(store, "src/lib").Tag;
                Assert.Equal(url + "/src/lib", lib.Url);
                Assert.Equal(RepositoryType.Directory, lib.RepositoryType);
                Assert.Equal(RepositoryType.File, ((TreeNodeInfo)Node(store, "readme.txt").Tag).RepositoryType);

                store.Expand();
                Node(store, "src").Expand();
                Node(store, "src/lib").Collapse();
                Assert.True(tree.WriteData(file));
                tree.NewTree();
                Assert.True(tree.ReadData(file));
                tree.UpdateTreeRepositoryData();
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
    }
}
