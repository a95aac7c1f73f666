/*
 * Shows and persists a user-built tree of folders, shortcuts and repository nodes, and keeps a
 * TreeNodeInfo in each node's Tag. Saving turns the nodes into an XML document with one element
 * per node, named after the node's type. The XML goes to a temporary file, which is then encrypted
 * into the target. Loading reverses this: decrypt to a temporary file, parse it, and rebuild the
 * nodes recursively. Repository roots are saved without their contents, together with
 * RepositoryExpand entries; on load these fill m_RepositoryExpandTable so SetRepositoryExpand can
 * later re-open matching nodes. Node pictures are keys into the control's ImageList, which starts
 * from embedded resources and an icon folder and grows on demand with shell icons per file
 * extension.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace iDAM.Tree
{
    /// <summary>
    /// Every node this class creates or reads back carries a TreeNodeInfo in Tag, and most methods
    /// cast Tag without checking, so nodes added from elsewhere must follow the same rule.
    /// </summary>
    class TreeViewBase : TreeView
    {
        /// <summary>
        /// Image names the user can pick for a node. Index 0 is always the default name because it
        /// is added before any loading that can throw. After it come the base names of icon-folder
        /// files that do not start with '.'.
        /// </summary>
        public List<String> m_ImageNameList;

        /// <summary>
        /// Marker value for TreeNodeInfo.Image. When a node's Image equals it, SetTreeNodeInfo
        /// derives the picture from the node type and Url instead of using Image as a key.
        /// </summary>
        public String m_ImageNameDefault;

        /// <summary>
        /// Repository URLs whose nodes were expanded when the tree was saved. Values are always
        /// "Expand"; only key presence is checked. Keys from every repository root share this one
        /// table. It is emptied by NewTree and by each ReadXml.
        /// </summary>
        public Dictionary<String, String> m_RepositoryExpandTable;

        public TreeViewBase()
        {
            // Must be set before InitImageList runs, because that method puts this name at index 0
            // of m_ImageNameList.
            m_ImageNameDefault = "デフォルト";
            m_RepositoryExpandTable = new Dictionary<string, string>();
            // Users cannot rename nodes in place; SetTreeNodeInfo is what keeps Name and Text
            // equal to info.Name.
            LabelEdit = false;
            InitImageList();
        }

        public String GetImageNameDefault()
        {
            return m_ImageNameDefault;
        }

        /// <summary>
        /// Replaces the whole ImageList, so any image keys registered earlier by SetTreeNodeInfo
        /// are lost. It also rebuilds m_ImageNameList from scratch.
        /// </summary>
        public void InitImageList()
        {
            // ツリーノードの画像のイメージリストを作成
            ImageList = new ImageList();
            // 16bit (65536)  色でツリーノードの画像を作成
            ImageList.ColorDepth = ColorDepth.Depth16Bit;

            m_ImageNameList = new List<string>();
            m_ImageNameList.Add(GetImageNameDefault());
            // Any exception in this block ends loading at that point: a missing icon folder, or a
            // file that is not an image. Images added before the exception stay, and the control
            // keeps working with them.
            try
            {
                // SetTreeNodeInfo refers to these fixed keys, so they must be present before any
                // node is created.
                ImageList.Images.Add("RepositoryRoot", Properties.Resources.Repository);
                ImageList.Images.Add("Repository_Lock", Properties.Resources.Repository_Lock);
                ImageList.Images.Add("Repository_Edit", Properties.Resources.Repository_Edit);
                ImageList.Images.Add("File", Properties.Resources.File);
                ImageList.Images.Add("Directory", Properties.Resources.Directory);

                {
                    Int32 pos;
                    String ImageFileName;
                    String ImageName;
                    // The icon folder is the "icon" subfolder next to the running assembly.
                    // Directory.GetFiles throws if that folder does not exist.
                    String dir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    dir += "\\icon\\";

                    // Every file is taken, whatever its extension. Image.FromFile throws on a
                    // non-image, and that ends the loop through the catch below.
                    String[] dirList = System.IO.Directory.GetFiles(dir);
                    foreach (var file in dirList)
                    {
                        ImageName = System.IO.Path.GetFileNameWithoutExtension(file);
                        // A base name that is already a key is skipped. The built-in keys
                        // therefore win over a file of the same name, and among icon-folder files
                        // with the same base name the first one listed wins.
                        pos = ImageList.Images.IndexOfKey(ImageName);
                        if (pos == -1)
                        {
                            ImageList.Images.Add(ImageName, Image.FromFile(file));
                            // A base name starting with '.' is an extension icon and is not
                            // offered for manual choice. For example ".pdf.ico" gives ".pdf" and
                            // is also stored as "F.pdf". SetTreeNodeInfo looks for the "F" key for
                            // nodes that have a WorkPath, so this preset is used instead of
                            // extracting an icon from the working file.
                            if (ImageName.Substring(0, 1).CompareTo(".") == 0)
                            {
                                ImageFileName = "F";
                                ImageFileName += ImageName;
                                ImageList.Images.Add(ImageFileName, Image.FromFile(file));
                            }
                            else
                            {
                                // Only ordinary names reach the list shown in the shortcut dialog.
                                m_ImageNameList.Add(ImageName);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        //////////////////////////////////////////////////////////////
        // メニュー
        public void NewTree()
        {
            // The user is asked to confirm only when there is something to lose; an empty tree is
            // reset without a prompt.
            if (Nodes.Count != 0)
            {
                String MessageStr = "ツリーがクリアされます\n";
                MessageStr += "新規作成をしますか";
                if (MsgBox.Show(this, MessageStr, "新規作成",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                 == DialogResult.No)
                {
                    return;
                }
            }

            // The expand table is cleared too, so expansion states from the previous tree cannot
            // reopen nodes in the new one.
            m_RepositoryExpandTable.Clear();
            Nodes.Clear();
        }

        /// <summary>
        /// Loads from the fixed location used by WriteData(): the iDAM folder under the roaming
        /// application-data folder. It returns false without creating anything when the folder or
        /// the data file is missing.
        /// </summary>
        public Boolean ReadData()
        {
            String DataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DataFolder += "\\iDAM";
            if (System.IO.Directory.Exists(DataFolder) == false)
            {
                return false;
            }


            String fnameIn = DataFolder;
            fnameIn += "\\TreeData.iDAIM_DATA";

            if (System.IO.File.Exists(fnameIn) == true)
            {
                return ReadData(fnameIn);
            }

            return false;
        }

        /// <summary>
        /// GetTempFileName creates an empty temporary file for the decrypted XML. Each branch below
        /// deletes it before returning except the one where it no longer exists. ReadXml clears the
        /// current tree before parsing, so a failed parse leaves an empty tree rather than the old
        /// one.
        /// </summary>
        public Boolean ReadData(String Inputfname)
        {
            String Outputfname = System.IO.Path.GetTempFileName();
            try
            {
                if (System.IO.File.Exists(Inputfname) == false)
                {
                    // The temporary file already exists at this point because GetTempFileName
                    // created it, so it is removed before giving up.
                    System.IO.File.Delete(Outputfname);
                    return false;
                }

                // Decrypts using the same third argument that WriteData(String) passes to
                // EncryptFile, so the two methods stay paired.
                Cryptography.DecryptFile(Inputfname, Outputfname, "iDAM_Lock");
                if (System.IO.File.Exists(Outputfname) == false)
                {
                    return false;
                }

                if (ReadXml(Outputfname) == false)
                {
                    System.IO.File.Delete(Outputfname);
                    // ReadXml may have added part of the tree before it failed; clearing it avoids
                    // leaving a half-loaded tree.
                    Nodes.Clear();
                    return false;
                }

                System.IO.File.Delete(Outputfname);
            }
            catch
            {
                System.IO.File.Delete(Outputfname);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike ReadData(), this creates the iDAM folder if it is missing, so the first save
        /// works on a fresh profile.
        /// </summary>
        public Boolean WriteData()
        {
            String DataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DataFolder += "\\iDAM";
            if (System.IO.Directory.Exists(DataFolder) == false)
            {
                System.IO.Directory.CreateDirectory(DataFolder);
            }

            String fnameOut = DataFolder;
            fnameOut += "\\TreeData.iDAIM_DATA";

            if (WriteData(fnameOut) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Despite its name, the parameter is the encrypted destination. The XML is written to a
        /// temporary file and encrypted into the destination, and the temporary file is deleted on
        /// every path. True is returned only when the destination exists afterwards.
        /// </summary>
        public Boolean WriteData(String Inputfname)
        {
            String Outputfname = System.IO.Path.GetTempFileName();
            try
            {
                if (WriteXml(Outputfname) == false)
                {
                    System.IO.File.Delete(Outputfname);
                    return false;
                }

                Cryptography.EncryptFile(Outputfname, Inputfname, "iDAM_Lock");
                if (System.IO.File.Exists(Inputfname) == false)
                {
                    System.IO.File.Delete(Outputfname);
                    return false;
                }
                System.IO.File.Delete(Outputfname);
            }
            catch
            {
                System.IO.File.Delete(Outputfname);
                return false;
            }

            return true;
        }

        #region XMlの読み込み
        /// <summary>
        /// Turns one element back into a TreeNodeInfo. The element name is mapped back to a node
        /// type by SetStringType, the counterpart of GetStringType used when writing. Attributes
        /// that are absent leave TreeNodeInfo's defaults; the writer omits empty values, so absence
        /// means empty.
        /// </summary>
        public TreeNodeInfo GetXmlNodeToTreeNode(XmlNode node)
        {
            TreeNodeInfo info = new TreeNodeInfo();
            info.SetStringType(((XmlElement)node).Name);

            // 名前
            if (((XmlElement)node).HasAttribute("Name") == true)
            {
                info.Name = ((XmlElement)node).GetAttribute("Name");
            }

            // 画像
            if (((XmlElement)node).HasAttribute("Image") == true)
            {
                info.Image = ((XmlElement)node).GetAttribute("Image");
            }

            // URL
            if (((XmlElement)node).HasAttribute("Url") == true)
            {
                info.Url = ((XmlElement)node).GetAttribute("Url");
                // A repository Url is normalised on load, so expansion keys compare against one
                // form. For example "C:\work\repo\" becomes "C:/work/repo".
                if (info.NodeType == NodeType.Repository)
                {
                    info.Url = CreateRepositoryExpandTableName(info.Url);
                }
            }

            // 説明
            if (((XmlElement)node).HasAttribute("Note") == true)
            {
                info.Note = ((XmlElement)node).GetAttribute("Note");
            }

            // Repository nodes take their expansion state from RepositoryExpand entries, not from
            // this attribute. For other nodes, the attribute's presence alone means expanded; its
            // value is not read.
            if (info.NodeType != NodeType.Repository)
            {
                // [ ] 開いた状態
                if (((XmlElement)node).HasAttribute("Expand") == true)
                {
                    info.Expand = true;
                }
            }

            return info;
        }

        /// <summary>
        /// Clears the current tree and expand table first, so loading never merges with existing
        /// nodes.
        /// </summary>
        private Boolean ReadXml(String FileName)
        {
            try
            {
                m_RepositoryExpandTable.Clear();
                Nodes.Clear();

                XmlDocument XmlDoc = new XmlDocument();
                // With the resolver set to null, external DTDs and entities referenced by the file
                // are not fetched.
                XmlDoc.XmlResolver = null;

                XmlDoc.Load(FileName);
                // The root element's name is not checked. Its children become the top-level nodes,
                // matching the single TreeSetting element that WriteXml creates.
                XmlNode Xmlnode = XmlDoc.DocumentElement;

                RecursiveShowToTreeNode(Xmlnode, Nodes);

                if (Nodes.Count != 0)
                {
                    // Scrolls to and selects the first top-level node, so a freshly loaded tree
                    // opens with a selection.
                    TopNode = Nodes[0];
                    SelectedNode = Nodes[0];
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Depth-first rebuild. Each element is added to the collection, then its children are
        /// built into it, and only then is it expanded if flagged.
        /// </summary>
        private void RecursiveShowToTreeNode(XmlNode Parentnode, TreeNodeCollection NodeCollection)
        {
            foreach (XmlNode node in Parentnode.ChildNodes)
            {
                // Text nodes are skipped; only elements describe tree nodes.
                if (node.Name.CompareTo("#text") != 0)
                {
                    // A RepositoryExpand element does not become a node. It only records its Url
                    // as expanded, in the single table shared by all repository roots.
                    if (((XmlElement)node).Name.CompareTo("RepositoryExpand") == 0)
                    {
                        // [ ] 開いた状態
                        if (((XmlElement)node).HasAttribute("Url") == true)
                        {
                            String Url = ((XmlElement)node).GetAttribute("Url");
                            m_RepositoryExpandTable[Url] = "Expand";
                        }
                    }
                    else
                    {
                        TreeNodeInfo info = GetXmlNodeToTreeNode(node);
                        TreeNode newTreeNode = new TreeNode();
                        SetTreeNodeInfo(newTreeNode, info);
                        NodeCollection.Add(newTreeNode);
                        RecursiveShowToTreeNode(node, newTreeNode.Nodes);

                        if (info.Expand)
                        {
                            newTreeNode.Expand();
                        }
                    }
                }
            }
        }

        #endregion XMlの読み込み

        #region XMlの書き込み
        /// <summary>
        /// Counterpart of GetXmlNodeToTreeNode. The node's Tag must be a TreeNodeInfo, and its
        /// Name, Image, Url and Note must be non-null, since their Length is read. Empty strings
        /// are left out of the XML.
        /// </summary>
        public XmlElement GetTreeNodeToXmlElement(XmlDocument XmlDoc, TreeNode node)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;

            // The element name comes from GetStringType, so reading maps it back to the same node
            // type through SetStringType.
            XmlElement XmlNode = XmlDoc.CreateElement(info.GetStringType());

            // 名前
            if (info.Name.Length != 0)
            {
                XmlNode.SetAttribute("Name", info.Name);
            }
            // 画像
            if (info.Image.Length != 0)
            {
                XmlNode.SetAttribute("Image", info.Image);
            }
            // URL
            if (info.Url.Length != 0)
            {
                XmlNode.SetAttribute("Url", info.Url);
            }
            // 説明
            if (info.Note.Length != 0)
            {
                XmlNode.SetAttribute("Note", info.Note);
            }

            // Repository nodes never get an Expand attribute; their expansion is saved as
            // RepositoryExpand entries by RecursiveShowToXml.
            if (info.NodeType != NodeType.Repository)
            {
                // [ ] 開いた状態
                if (node.IsExpanded)
                {
                    XmlNode.SetAttribute("Expand", "true");
                }
            }

            return XmlNode;
        }

        #region データ置き場の[ ] 開いた状態 の読み込みと設定
        /// <summary>
        /// Normalises a repository path into the form used as an expand-table key. One trailing
        /// separator, either the platform separator or '/', is dropped, and every backslash becomes
        /// '/'. For example "C:\a\b\" becomes "C:/a/b", and "x//" becomes "x/". The path must be
        /// non-empty, because its last character is read first.
        /// </summary>
        public String CreateRepositoryExpandTableName(String path)
        {
            if (path[path.Length-1] == System.IO.Path.DirectorySeparatorChar)
            {
                path = path.Substring(0, path.Length-1);
            }
            else if (path[path.Length - 1] == '/')
            {
                path = path.Substring(0, path.Length - 1);
            }

            Int32 i;
            StringBuilder sb = new StringBuilder();

            for (i = 0; i < path.Length; i++)
            {
                if (path[i] == '\\')
                {
                    sb.Append("/");
                }
                else
                {
                    sb.Append(path[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Walks the whole subtree, including branches under collapsed nodes. It records the Url of
        /// every expanded repository node that is not a file, and a root's own Url is included when
        /// the root itself is expanded. Writing through the indexer makes a repeated Url harmless.
        /// </summary>
        public void GetRepositoryExpand(TreeNode node, Dictionary<String, String> ExpandTable)
        {
            if (node.IsExpanded)
            {
                TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                if ((info.NodeType == NodeType.Repository)
                &&  (info.RepositoryType != RepositoryType.File))
                {
                    ExpandTable[info.Url] = "Expand";
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                GetRepositoryExpand(childnode, ExpandTable);
            }
        }

        /// <summary>
        /// Mirror of GetRepositoryExpand. Every non-file repository node whose Url is an exact,
        /// case-sensitive key in the table is expanded, anywhere in the subtree.
        /// </summary>
        public void SetRepositoryExpand(TreeNode node, Dictionary<String, String> ExpandTable)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if ((info.NodeType == NodeType.Repository)
                && (info.RepositoryType != RepositoryType.File))
            {
                if (ExpandTable.ContainsKey(info.Url))
                {
                    node.Expand();
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                SetRepositoryExpand(childnode, ExpandTable);
            }
        }

        /// <summary>
        /// Expands the directory or root repository node whose WorkPath, with a trailing separator
        /// added, equals ExpandWorkPath. Callers must pass the path with a trailing separator:
        /// WorkPath "C:\w\repo" matches "C:\w\repo\" but not "C:\w\repo". After a match, that
        /// node's children are not searched, but sibling branches still are.
        /// </summary>
        public void SetRepositoryExpand_WorkPath(TreeNode node, String ExpandWorkPath)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info.NodeType == NodeType.Repository)
            {
                String tmpWorkPath = info.WorkPath;
                if ((info.RepositoryType == RepositoryType.Directory)
                 || (info.RepositoryType == RepositoryType.Root))
                {
                    if (tmpWorkPath[tmpWorkPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        tmpWorkPath = tmpWorkPath + System.IO.Path.DirectorySeparatorChar;
                    }

                    if (ExpandWorkPath.CompareTo(tmpWorkPath) == 0)
                    {
                        node.Expand();
                        return;
                    }
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                SetRepositoryExpand_WorkPath(childnode, ExpandWorkPath);
            }
        }

        /// <summary>
        /// Unlike SetRepositoryExpand_WorkPath, the comparison runs for every repository node type.
        /// File nodes compare their WorkPath as is, with no separator added. The match's parent is
        /// expanded; a top-level match has no parent, so nothing opens.
        /// </summary>
        public void SetRepositoryParentExpand_WorkPath(TreeNode node, String ExpandWorkPath)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info.NodeType == NodeType.Repository)
            {
                String tmpWorkPath = info.WorkPath;
                if ((info.RepositoryType == RepositoryType.Directory)
                 || (info.RepositoryType == RepositoryType.Root))
                {
                    if (tmpWorkPath[tmpWorkPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        tmpWorkPath = tmpWorkPath + System.IO.Path.DirectorySeparatorChar;
                    }
                }
                if (ExpandWorkPath.CompareTo(tmpWorkPath) == 0)
                {
                    if (node.Parent != null)
                    {
                        node.Parent.Expand();
                    }

                    return;
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                SetRepositoryParentExpand_WorkPath(childnode, ExpandWorkPath);
            }
        }

        /// <summary>
        /// Matches in the same way as SetRepositoryParentExpand_WorkPath and selects the matching
        /// node. The return only stops the search inside that node, so when several nodes match,
        /// the last one in depth-first order ends up selected.
        /// </summary>
        public void SetRepositorySelect_WorkPath(TreeNode node, String SelectWorkPath)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info.NodeType == NodeType.Repository)
            {
                String tmpWorkPath = info.WorkPath;
                if ((info.RepositoryType == RepositoryType.Directory)
                 || (info.RepositoryType == RepositoryType.Root))
                {
                    if (tmpWorkPath[tmpWorkPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        tmpWorkPath = tmpWorkPath + System.IO.Path.DirectorySeparatorChar;
                    }
                }

                if (SelectWorkPath.CompareTo(tmpWorkPath) == 0)
                {
                    SelectedNode = node;
                    return;
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                SetRepositorySelect_WorkPath(childnode, SelectWorkPath);
            }
        }

        /// <summary>
        /// Same matching again, but selects the match's parent. A top-level match changes nothing.
        /// </summary>
        public void SetRepositoryParentSelect_WorkPath(TreeNode node, String SelectWorkPath)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info.NodeType == NodeType.Repository)
            {
                String tmpWorkPath = info.WorkPath;
                if ((info.RepositoryType == RepositoryType.Directory)
                 || (info.RepositoryType == RepositoryType.Root))
                {
                    if (tmpWorkPath[tmpWorkPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        tmpWorkPath = tmpWorkPath + System.IO.Path.DirectorySeparatorChar;
                    }
                }
                if (SelectWorkPath.CompareTo(tmpWorkPath) == 0)
                {
                    if (node.Parent != null)
                    {
                        SelectedNode = node.Parent;
                    }

                    return;
                }
            }

            foreach (TreeNode childnode in node.Nodes)
            {
                SetRepositoryParentSelect_WorkPath(childnode, SelectWorkPath);
            }
        }

        /// <summary>
        /// Applies the expansion states recorded by the last ReadXml.
        /// </summary>
        public void SetRepositoryExpand(TreeNode node)
        {
            SetRepositoryExpand(node, m_RepositoryExpandTable);
        }

        #endregion データ置き場の[ ] 開いた状態 の読み込みと設定

        /// <summary>
        /// Writes the children of Parentnode. Non-repository nodes are written and recursed into.
        /// Among repository nodes, only roots are written, with no content nodes; other repository
        /// nodes at this level are skipped entirely.
        /// </summary>
        private void RecursiveShowToXml(XmlDocument XmlDoc, TreeNode Parentnode, XmlNode ParentXmlNode)
        {
            foreach (TreeNode node in Parentnode.Nodes)
            {
                TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                if (info.NodeType == NodeType.Repository)
                {
                    if (info.RepositoryType == RepositoryType.Root)
                    {
                        XmlElement element = GetTreeNodeToXmlElement(XmlDoc, node);
                        ParentXmlNode.AppendChild(element);

                        // A fresh table per root gathers the expanded URLs under that root only.
                        Dictionary<String, String> ExpandTable = new Dictionary<String, String>();
                        GetRepositoryExpand(node, ExpandTable);

                        // One RepositoryExpand child per URL is placed inside the root's element.
                        // The reader therefore meets these entries while recursing that root and
                        // turns them back into table keys.
                        foreach (String key in ExpandTable.Keys)
                        {
                            XmlElement RepositoryExpandElement = XmlDoc.CreateElement("RepositoryExpand");
                            RepositoryExpandElement.SetAttribute("Url", key);
                            element.AppendChild(RepositoryExpandElement);
                        }
                    }
                }
                else
                {
                    XmlElement element = GetTreeNodeToXmlElement(XmlDoc, node);
                    ParentXmlNode.AppendChild(element);
                    RecursiveShowToXml(XmlDoc,node, element);
                }
            }
        }


        /// <summary>
        /// Builds a UTF-8 document with a single TreeSetting root element. Each top-level node is
        /// written, and its children are handed to RecursiveShowToXml. Any exception returns false.
        /// </summary>
        private Boolean WriteXml(String FileName)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();

                XmlDeclaration XmlDeclaration = XmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlDoc.AppendChild(XmlDeclaration);

                XmlElement XmlElement = XmlDoc.CreateElement("TreeSetting");

                XmlDoc.AppendChild(XmlElement);

                // ツリーノードでループ
                foreach (TreeNode node in Nodes)
                {
                    XmlElement element = GetTreeNodeToXmlElement(XmlDoc,node);
                    XmlElement.AppendChild(element);
                    RecursiveShowToXml(XmlDoc, node, element);
                }

                // FileMode.Create truncates the temporary file that GetTempFileName already
                // created.
                using (FileStream fs = new FileStream(FileName, FileMode.Create))
                {
                    // Indented output keeps the saved XML readable once decrypted. The writer is
                    // closed inside the using block so everything is flushed before the stream is
                    // disposed.
                    XmlTextWriter XmlTextWriter = new XmlTextWriter(fs, Encoding.UTF8);
                    XmlTextWriter.Formatting = Formatting.Indented;

                    XmlDoc.Save(XmlTextWriter);
                    XmlTextWriter.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion XMlの書き込み

        #region WIN32API
        /// <summary>
        /// Platform-invoke declarations for the shell call that fetches the icon associated with a
        /// path.
        /// </summary>
        private static class Win32
        {
            // SHGetFileInfoメソッドにより取得したファイル情報が返される構造体
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct SHFILEINFO
            {
                public IntPtr hIcon;
                public IntPtr iIcon;
                public uint dwAttributes;
                /// <summary>
                /// Fixed-size character buffers of 260 and 80 make the managed layout match the
                /// shell's structure; its size is passed as cbFileInfo.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
                public string szTypeName;
            };

            public const uint SHGFI_ICON = 0x00000100;          // アイコン・リソースの取得
            public const uint SHGFI_LARGEICON = 0x00000000;     // 大きいアイコン
            public const uint SHGFI_SMALLICON = 0x00000001;     // 小さいアイコン
            public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010; //Useful to get associated file

            // ディスプレイ名、システムアイコン関係、ファイル属性、ファイル属性をチェックする時のパラメータ
            [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = false)]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
        }
        #endregion

        /// <summary>
        /// アイコンを探して、イメージリストに登録する
        /// </summary>
        private Boolean AddAssociatedExecutableFile(string extName)
        {
            // Finds the program registered to open an extension and adds that program's small icon
            // under the extension as key. It returns false when the extension is empty, when no
            // registration exists, or when anything throws, for example a missing
            // shell\open\command key.
            try
            {
                if (extName.Length == 0)
                {
                    return false;
                }

                // The default value of the extension key under HKEY_CLASSES_ROOT names the
                // registered file type, which is used to find the open command.
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(extName);
                if (key == null)
                {
                    return false;
                }
                string executableFileAssociation = (string)key.GetValue("");
                key.Close();

                key = Registry.ClassesRoot.OpenSubKey(String.Format
                ("{0}\\shell\\open\\command", executableFileAssociation));
                string executablePath = (string)key.GetValue("");
                key.Close();

                System.Globalization.TextElementEnumerator enumerator =
                System.Globalization.StringInfo.GetTextElementEnumerator(executablePath);

                // Keeps the command text up to its second double quote, minus the quotes. For
                // example "C:\App\app.exe" "%1" becomes C:\App\app.exe. A command without quotes
                // is kept whole, arguments included.
                int quoteCnt = 0;
                StringBuilder path = new StringBuilder();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.ToString().CompareTo("\"") == 0)
                    {
                        quoteCnt++;
                    }
                    else
                    {
                        if (quoteCnt < 2)
                        {
                            path.Append(enumerator.Current);
                        }
                    }
                }
                string iconPath = path.ToString();


                //ファイルのアイコンを取得する
                Win32.SHFILEINFO shinfo;
                shinfo = new Win32.SHFILEINFO();
                // Asks for the small icon; the return value is not checked, and only hIcon is
                // used.
                Win32.SHGetFileInfo(iconPath, 0, ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);

                Icon icon = System.Drawing.Icon.FromHandle(shinfo.hIcon);

                // Registering under the extension lets later nodes with the same extension find
                // the icon with IndexOfKey and skip the registry lookup.
                ImageList.Images.Add(extName,icon);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies info into the node and picks its ImageKey. The Lock mode uses the Repository_Lock
        /// image. EditRoot and any other unlisted mode leave the image keys as they were. None and
        /// Edit choose a base picture from the node type and then apply overrides.
        /// </summary>
        public void SetTreeNodeInfo(TreeNode node, TreeNodeInfo info)
        {
            node.Name = info.Name;
            node.Text = info.Name;
            node.Tag = info;

            Int32 pos;
            String ImageFileName;
            String ImageName = "";

 
            switch (info.RepositoryMode)
            {
                case RepositoryMode.None:
                case RepositoryMode.Edit:
                    switch (info.NodeType)
                    {
                        case NodeType.Directory:
                            ImageName = "Directory";
                            break;
                        case NodeType.ShortCut:
                            ImageName = "File";
                            break;
                        case NodeType.Repository:
                        // Repository nodes, and any unlisted type, choose by repository type.
                        // Repository directories share the folder image, and any type other than
                        // Root or Directory is drawn as a file.
                        default:
                            switch (info.RepositoryType)
                            {
                                case RepositoryType.Root:
                                    ImageName = "RepositoryRoot";
                                    break;
                                case RepositoryType.Directory:
                                    ImageName = "Directory";
                                    break;
                                default:
                                    ImageName = "File";
                                    break;
                            }
                            break;
                    }

                    switch (ImageName)
                    {
                        case "Directory":
                            // A non-default Image is used directly as the key and must name an
                            // entry in ImageList.
                            if (info.Image.Equals(GetImageNameDefault())==false)
                            {
                                node.SelectedImageKey = info.Image;
                                node.ImageKey = info.Image;
                            }
                            else
                            {
                                node.SelectedImageKey = ImageName;
                                node.ImageKey = ImageName;
                            }
                            break;
                        case "File":
                            if (info.Image.Equals(GetImageNameDefault()) == false)
                            {
                                node.SelectedImageKey = info.Image;
                                node.ImageKey = info.Image;
                            }
                            else
                            {
                                // The picture is derived from the Url's extension, for example
                                // "report.pdf" gives ".pdf". Without an extension, a Url longer
                                // than 8 characters that starts with "http" (case-sensitive) is
                                // treated as ".html". Anything else uses the generic "File" key.
                                // The length check also guarantees the four characters read by
                                // Substring exist.
                                ImageName = System.IO.Path.GetExtension(info.Url);
                                if (ImageName.Length == 0)
                                {
                                    if (info.Url.Length > 8)
                                    {
                                        String urlhead = info.Url.Substring(0, 4);
                                        if (urlhead.Equals("http"))
                                        {
                                            ImageName = ".html";
                                        }
                                        else
                                        {
                                            ImageName = "File";
                                        }
                                    }
                                    else
                                    {
                                        ImageName = "File";
                                    }
                                }

                                // Nodes without a working copy, such as shortcuts, use the plain
                                // extension key. When the key is missing, the icon of the
                                // registered program is tried first, and the generic file image is
                                // stored under the extension as a fallback.
                                if (info.WorkPath.Length == 0)
                                {
                                    pos = ImageList.Images.IndexOfKey(ImageName);
                                    if (pos < 0)
                                    {
                                        if (AddAssociatedExecutableFile(ImageName) != true)
                                        {
                                            ImageList.Images.Add(ImageName, Properties.Resources.File);                                           
                                        }
                                    }
                                }
                                else
                                {
                                    // Nodes with a working copy use the "F" key. It is filled from
                                    // the first working file seen with that extension, or from an
                                    // icon-folder preset, and then reused for every later node
                                    // with the same extension.
                                    ImageFileName = "F";
                                    ImageFileName += ImageName;

                                    pos = ImageList.Images.IndexOfKey(ImageFileName);
                                    if (pos < 0)
                                    {
                                        if (System.IO.File.Exists(info.WorkPath))
                                        {
                                            System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(info.WorkPath);
                                            ImageList.Images.Add(ImageFileName, icon);
                                            ImageName = ImageFileName;
                                        }
                                        else
                                        {
                                            // When the working file does not exist, ImageName
                                            // stays the plain extension, so the node gets the
                                            // association icon or the generic fallback.
                                            if (AddAssociatedExecutableFile(ImageName) != true)
                                            {
                                                ImageList.Images.Add(ImageName, Properties.Resources.File);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        ImageName = ImageFileName;
                                    }                                  
                                }

                                node.SelectedImageKey = ImageName;
                                node.ImageKey = ImageName;
                            }
                            break;
                        case "RepositoryRoot":
                            if (info.Image.Equals(GetImageNameDefault()) == false)
                            {
                                node.SelectedImageKey = info.Image;
                                node.ImageKey = info.Image;
                            }
                            else
                            {
                                node.SelectedImageKey = ImageName;
                                node.ImageKey = ImageName;
                            }
                            break;
                        default:
                            node.SelectedImageKey = "File";
                            node.ImageKey = "File";
                            break;
                    }

                    break;
                case RepositoryMode.Lock:
                    node.SelectedImageKey = "Repository_Lock";
                    node.ImageKey = "Repository_Lock";
                    break;
                case RepositoryMode.EditRoot:
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds the node as the last child of the selection and expands it so the new node is
        /// visible. With no selection it is added at top level. Either way the new node becomes
        /// selected.
        /// </summary>
        public void AddSelectedNode(TreeNodeInfo info)
        {
            TreeNode selectedNode = SelectedNode;
            TreeNode newNode = new TreeNode();
            SetTreeNodeInfo(newNode, info);

            if (selectedNode == null)
            {
                Nodes.Add(newNode);
            }
            else
            {
                selectedNode.Nodes.Add(newNode);

                selectedNode.Expand();
            }

            SelectedNode = newNode;
        }

        /// <summary>
        /// Adds the node as a sibling of the selection, under the same parent, and expands that
        /// parent. It is added at top level when nothing is selected or the selection is itself
        /// top-level. The new node becomes selected.
        /// </summary>
        public void AddSelectedNodeParent(TreeNodeInfo info)
        {
            TreeNode selectedNode = SelectedNode;
            TreeNode newNode = new TreeNode();
            SetTreeNodeInfo(newNode, info);

            if (selectedNode == null)
            {
                Nodes.Add(newNode);
            }
            else
            {
                if (selectedNode.Parent == null)
                {
                    Nodes.Add(newNode);
                }
                else
                {
                    selectedNode.Parent.Nodes.Add(newNode);
                    selectedNode.Parent.Expand();
                }
            }

            SelectedNode = newNode;
        }

        /// <summary>
        /// Opens the selected item through the shell. A shortcut opens its Url, and a repository
        /// file opens its WorkPath only in Edit mode. Other nodes do nothing. UseShellExecute lets
        /// documents open in their associated program and web addresses open in the browser. A
        /// failure shows a warning titled with the node's name.
        /// </summary>
        public void ProcessStartSelectedNode()
        {
            if (SelectedNode == null)
            {
                return;
            }

            TreeNodeInfo selectedInfo = (TreeNodeInfo)SelectedNode.Tag;

            String path = "";
            if (selectedInfo.NodeType == NodeType.ShortCut)
            {
                path = selectedInfo.Url;
            }
            else if (selectedInfo.RepositoryType == RepositoryType.File)
            {
                if (selectedInfo.RepositoryMode == RepositoryMode.Edit)
                {
                    path = selectedInfo.WorkPath;
                }
            }

            if (path.Length != 0)
            {
                try
                {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.FileName = path;

                    psi.UseShellExecute = true;
                    System.Diagnostics.Process.Start(psi);
                }
                catch
                {
                    MsgBox.Show(this, "起動ができません"
                          , selectedInfo.Name
                          , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Adding is refused without a selection, when the selection is a repository node, or when
        /// the target parent would be a repository node. A selected folder receives the shortcut as
        /// a child. A selected shortcut gets it as a sibling, which requires that it is not
        /// top-level.
        /// </summary>
        public void AddSelectedNode_ShortCut()
        {
            if (SelectedNode == null)
            {
                MsgBox.Show(this
                        , "ショートカットはフォルダの下にしか追加できません"
                        , "追加"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Boolean bAddParent = true;

            TreeNodeInfo selectedInfo = (TreeNodeInfo)SelectedNode.Tag;
            if (selectedInfo.NodeType == NodeType.Repository)
            {
                MsgBox.Show(this
                        , "データ置き場に追加ができません"
                        , "追加"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (selectedInfo.NodeType == NodeType.Directory)
            {
                bAddParent = false;
            }
            else
            {
                if (SelectedNode.Parent == null)
                {
                    MsgBox.Show(this
                            , "ショートカットはフォルダの下にしか追加できません"
                            , "追加"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                TreeNodeInfo parentInfo = (TreeNodeInfo)SelectedNode.Parent.Tag;
                if (parentInfo.NodeType == NodeType.Repository)
                {
                    MsgBox.Show(this
                            , "データ置き場に追加ができません"
                            , "追加"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            frmShortCutNodeEdit dlgShortCut = new frmShortCutNodeEdit();
            dlgShortCut.Text = "ショートカットの追加";
            dlgShortCut.SetImageNameList(m_ImageNameList);
            // Preselects the default image name, so a shortcut left unchanged takes its icon from
            // its Url in SetTreeNodeInfo.
            dlgShortCut.ImageName = m_ImageNameList[0];

            if (dlgShortCut.ShowDialog(this) == DialogResult.OK)
            {
                TreeNodeInfo info = new TreeNodeInfo();
                info.NodeType = NodeType.ShortCut;
                info.Image = dlgShortCut.ImageName;
                info.Name = dlgShortCut.ShortCutName;
                info.Url = dlgShortCut.ShortCutPath;

                if (bAddParent)
                {
                    AddSelectedNodeParent(info);
                }
                else
                {
                    AddSelectedNode(info);
                }
            }
            // The dialog is disposed whether the user confirmed or cancelled.
            dlgShortCut.Dispose();
        }

        /// <summary>
        /// Returns null when nothing is selected; otherwise it returns the selected node's Tag as a
        /// TreeNodeInfo.
        /// </summary>
        public TreeNodeInfo GetSelectedTreeNodeInfo()
        {
            if (SelectedNode == null)
            {
                return null;
            }
            TreeNodeInfo selectedInfo = (TreeNodeInfo)SelectedNode.Tag;

            return selectedInfo;
        }       

        /// <summary>
        /// When asked to confirm, any answer other than Yes cancels the deletion. Without
        /// confirmation, the selected node is deleted at once.
        /// </summary>
        public void Edit_SelectedNode_Delete(Boolean bDeleteMessageFlg)
        {
            TreeNodeInfo selectedInfo = GetSelectedTreeNodeInfo();
            if (selectedInfo == null)
            {
                return;
            }

            if (bDeleteMessageFlg)
            {
                String message = selectedInfo.Name;
                message += " を削除しますか？";   
                if (MsgBox.Show(this, message, "削除",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                      != DialogResult.Yes)
                {
                    return;
                }
            }

            DeleteSelectedNode();
        }

        /// <summary>
        /// Removes the selected node together with its whole subtree, from its parent's collection
        /// or from the top level.
        /// </summary>
        public void DeleteSelectedNode()
        {
            if (SelectedNode == null)
            {
                return;
            }

            if (SelectedNode.Parent == null)
            {
                Nodes.Remove(SelectedNode);
            }
            else
            {
                SelectedNode.Parent.Nodes.Remove(SelectedNode);
            }
        }
    }
}
