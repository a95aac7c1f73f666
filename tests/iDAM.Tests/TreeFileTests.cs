/*
 * Checks the tree file round trip: a tree written with WriteData is read back by ReadData into a
 * second tree with its node types, URLs, image keys and expanded state intact. It also checks that
 * Cryptography gives back a file's exact bytes after encrypting and decrypting with the same key.
 * Finally, NewTree must ask before clearing, and ReadData must refuse a file that is not a tree
 * without touching the current nodes.
 */
using System.IO;
using System.Windows.Forms;
using iDAM.Tree;
using Xunit;

namespace iDAM.Tests
{
    /// <summary>
    /// 新規作成, 保存 and 開く of the tree file, through the tree's own code.
    /// </summary>
    public class TreeFileTests
    {
        [Fact]
        public void SavedTreeIsReadBackWithItsNodes()
        {
            string url = Svn.CreateRepository("docs/", "docs/a.txt");
            string file = Path.Combine(Ui.TempDir("tree"), "tree.iDAIM_DATA");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                // NodeType is left at its default here, and the nodes added after it still go
                // beneath it.
                tree.AddSelectedNode(new TreeNodeInfo { Name = "フォルダ", Image = "デフォルト" });
                tree.AddSelectedNode(new TreeNodeInfo { NodeType = NodeType.Directory, Name = "下のフォルダ", Image = "デフォルト" });
                tree.AddSelectedNodeParent(new TreeNodeInfo { NodeType = NodeType.ShortCut, Name = "リンク", Image = "File", Url = "http://localhost/" });
                tree.AddSelectedNodeParent(new TreeNodeInfo { NodeType = NodeType.Repository, RepositoryType = RepositoryType.Root, Name = "置き場", Image = "デフォルト", Url = url });
                // Only the subfolder is collapsed, so the read-back tree must restore expanded and
                // collapsed nodes separately.
                tree.Nodes[0].Nodes[0].Collapse();
                Assert.True(tree.WriteData(file));
                // The saved file, read as text, must not contain a node name in plain form.
                Assert.DoesNotContain("フォルダ", File.ReadAllText(file));

                TreeViewEx read = Ui.NewTree();
                Assert.True(read.ReadData(file));
                TreeNode top = read.Nodes[0];
                Assert.True(top.IsExpanded);
                Assert.Equal(new[] { "下のフォルダ", "リンク", "置き場" }, new[] { top.Nodes[0].Text, top.Nodes[1].Text, top.Nodes[2].Text });
                Assert.False(top.Nodes[0].IsExpanded);
                TreeNodeInfo link = (TreeNodeInfo)top.Nodes[1].Tag;
                Assert.Equal(NodeType.ShortCut, link.NodeType);
                Assert.Equal("http://localhost/", link.Url);
                Assert.Equal("File", top.Nodes[1].ImageKey);
                TreeNodeInfo store = (TreeNodeInfo)top.Nodes[2].Tag;
                Assert.Equal(RepositoryType.Root, store.RepositoryType);
                Assert.Equal(url, store.Url);
                // The store's image key is expected to follow its repository type, not the Image
                // value it was given.
                Assert.Equal("RepositoryRoot", top.Nodes[2].ImageKey);
                Ui.Close(tree);
                Ui.Close(read);
            });
        }

        [Fact]
        public void EncryptedFileIsDecryptedByteForByte()
        {
            string dir = Ui.TempDir("crypt");
            byte[] data = { 0x3C, 0xFF, 0xFE, 0x00, 0x80, 0xC3, 0x28, 0x0A };
            File.WriteAllBytes(Path.Combine(dir, "plain"), data);
            Cryptography.EncryptFile(Path.Combine(dir, "plain"), Path.Combine(dir, "locked"), "iDAM_Lock");
            Cryptography.DecryptFile(Path.Combine(dir, "locked"), Path.Combine(dir, "back"), "iDAM_Lock");
            // The bytes are compared one for one, so any change made by encryption, decryption or
            // text handling fails the test.
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "back")));
        }

        [Fact]
        public void NewTreeAsksFirstAndFileThatIsNotATreeIsRefused()
        {
            string notTree = Path.Combine(Ui.TempDir("tree"), "other.iDAIM_DATA");
            File.WriteAllText(notTree, "これはツリーのファイルではありません");
            Ui.Run(() =>
            {
                TreeViewEx tree = Ui.NewTree();
                // On an empty tree NewTree is expected to ask nothing. The two prompts come from
                // the later calls, where No keeps the node and Yes clears it.
                tree.NewTree();
                tree.AddSelectedNode(new TreeNodeInfo { Name = "残るフォルダ", Image = "デフォルト" });
                // Reading a file that is not a tree returns false and leaves the existing folder
                // in place, with no message expected.
                Assert.False(tree.ReadData(notTree));
                Assert.Single(tree.Nodes);

                tree.NewTree();
                Assert.Single(tree.Nodes);
                tree.NewTree();
                Assert.Empty(tree.Nodes);
                Ui.Close(tree);
            }, Ui.Press(DialogResult.No), Ui.Press(DialogResult.Yes));
            Assert.Equal(new[] { "ツリーがクリアされます\n新規作成をしますか", "ツリーがクリアされます\n新規作成をしますか" }, Ui.Seen);
        }
    }
}
