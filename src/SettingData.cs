/*
 * Holds the main window's size and position, a work-folder path and a delete-confirmation flag,
 * and saves them as an XML file under the user's application data folder. Read and Write both find
 * that file through GetFileName, which also creates its folder when absent. Read overwrites only
 * the fields whose element names it recognises, so values missing from the file keep their
 * constructor defaults. Write always emits all six elements in a fixed order under a Setting root,
 * and both methods turn exceptions inside their try blocks into a false return.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace iDAM
{
    /// <summary>
    /// 設定データを管理するクラス
    /// </summary>
    public class SettingData
    {
        #region メンバー変数

        /// <summary>
        /// 作業用フォルダのパス
        /// </summary>
        private string m_WorkPath;

        /// <summary>
        /// 削除確認メッセージを表示するかどうか
        /// true:表示する  false:表示しない
        /// </summary>
        private bool m_DeleteMessageFlg;

        /// <summary>
        /// メインフォームの高さ
        /// </summary>
        private int m_FormHeight;

        /// <summary>
        /// メインフォームの幅
        /// </summary>
        private int m_FormWidth;

        /// <summary>
        /// メインフォームのウィンドウの左の座標
        /// </summary>
        private int m_FormLocationX;

        /// <summary>
        /// メインフォームのウィンドウの上の座標
        /// </summary>
        private int m_FormLocationY;

        #endregion

        #region constructor・destractor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingData()
        {
            // These defaults stay in effect when no file has been read or an element is absent:
            // empty work path, confirmation shown, a 380 by 600 window at (10, 10).
            m_WorkPath = "";
            m_DeleteMessageFlg = true;
            m_FormHeight = 600;
            m_FormWidth = 380;
            m_FormLocationX = 10;
            m_FormLocationY = 10;
        }

        #endregion
        
        #region メソッド

        /// <summary>
        /// 作業用フォルダのパス
        /// </summary>
        public string WorkPath
        {
            get { return m_WorkPath; }
            set { m_WorkPath = value; }
        }

        /// <summary>
        /// 削除確認メッセージを表示するかどうか
        /// true:表示する  false:表示しない
        /// </summary>
        public bool DeleteMessageFlg
        {
            get { return m_DeleteMessageFlg; }
            set { m_DeleteMessageFlg = value; }
        }

        /// <summary>
        /// メインフォームの高さ
        /// </summary>
        public int FormHeight
        {
            get { return m_FormHeight; }
            set { m_FormHeight = value; }
        }

        /// <summary>
        /// メインフォームの幅
        /// </summary>
        public int FormWidth
        {
            get { return m_FormWidth; }
            set { m_FormWidth = value; }
        }


        /// <summary>
        /// メインフォームのウィンドウの左の座標
        /// </summary>
        public int FormLocationX
        {
            get { return m_FormLocationX; }
            set { m_FormLocationX = value; }
        }


        /// <summary>
        /// メインフォームのウィンドウの上の座標
        /// </summary>
        public int FormLocationY
        {
            get { return m_FormLocationY; }
            set { m_FormLocationY = value; }
        }

        /// <summary>
        /// 設定を取得する関数
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            //パス作成
            string path = GetFileName();

            try
            {
                //ドキュメントを開いて指定ノード以下のデータを取得する
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as a DTD
                // referenced by the file.
                xmlDoc.XmlResolver = null;
                // Load throws when the file does not exist yet, as on a first run, or is not
                // well-formed XML; the catch then returns false and the current values stay as
                // they were.
                xmlDoc.Load(path);

                //ルート部の取得
                XmlNode root = xmlDoc.DocumentElement;

                //キャストしないド、システムクラスは拡張できない
                foreach (XmlNode node in root.ChildNodes)
                {
                    //空白行の場合は無視する
                    if(node.Name != "#text")
                    {
                        //タグ名とテキストの取得
                        var xe = (XmlElement)node;
                        // A child that is neither text nor an element, such as an XML comment,
                        // makes the cast above throw, so Read returns false after applying only
                        // the elements that came before it.
                        var xeName = xe.Name;
                        // InnerText joins all descendant text, so any markup nested inside an
                        // element is flattened into one string.
                        var xeText = xe.InnerText;

                        //タグ名で判定
                        if (xeName.CompareTo("WorkPath") == 0)
                        {
                            // Names are compared case-sensitively, and unknown element names fall
                            // through all branches and are ignored.
                            WorkPath = xeText;
                        }
                        else if (xeName.CompareTo("DeleteMessageFlg") == 0)
                        {
                            // Only the exact text "true" enables the flag; "True", "1" or an empty
                            // element all give false.
                            if (xeText.CompareTo("true") == 0)
                            {
                                DeleteMessageFlg = true;
                            } 
                            else
                            {
                                DeleteMessageFlg = false;
                            }
                        }
                        else if (xeName.CompareTo("FormWidth") == 0)
                        {
                            // int.Parse throws on text such as "abc" or "3000000000", which ends
                            // the loop; the remaining elements are not read and Read returns
                            // false.
                            FormWidth = int.Parse(xeText);
                        }
                        else if (xeName.CompareTo("FormHeight") == 0)
                        {
                            FormHeight = int.Parse(xeText);
                        }
                        else if (xeName.CompareTo("FormLocationX") == 0)
                        {
                            FormLocationX = int.Parse(xeText);
                        }
                        else if (xeName.CompareTo("FormLocationY") == 0)
                        {
                            FormLocationY = int.Parse(xeText);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            // True means the file loaded and every child was handled, not that every setting was
            // present in it.
            return true;
        }


        /// <summary>
        /// 設定を書き出す関数
        /// </summary>
        /// <returns></returns>
        public bool Write()
        {
            //パス作成
            string FilePath = GetFileName();

            try
            {
                //設定ファイルの作成（ルート部の作成）
                XmlDocument xmlDocument = new XmlDocument();

                //エンコーディングを指定
                XmlDeclaration declaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration has to be the first child, before the root element is appended.
                xmlDocument.AppendChild(declaration);

                //基本のルート作成
                XmlElement Setting = xmlDocument.CreateElement("Setting");
                // An XmlDocument can hold only one document element, so every setting is appended
                // under this node.
                xmlDocument.AppendChild(Setting);

                //作業用ディレクトリの情報
                XmlElement WorkPath = xmlDocument.CreateElement("WorkPath");
                WorkPath.InnerText = this.WorkPath;
                Setting.AppendChild(WorkPath);

                //削除確認メッセージを表示するかどうか
                XmlElement DeleteMessageFlg = xmlDocument.CreateElement("DeleteMessageFlg");
                // The exact lowercase strings match what Read compares against; bool.ToString
                // would give "True", which Read would load as false.
                if (this.DeleteMessageFlg == true)
                {
                    DeleteMessageFlg.InnerText = "true";
                }
                else
                {
                    DeleteMessageFlg.InnerText = "false";
                }
                Setting.AppendChild(DeleteMessageFlg);

                //フォームの幅
                XmlElement FormWidth = xmlDocument.CreateElement("FormWidth");
                // Written as decimal text so Read can restore it with int.Parse.
                FormWidth.InnerText = this.FormWidth.ToString();
                Setting.AppendChild(FormWidth);

                //フォームの高さ
                XmlElement FormHeight = xmlDocument.CreateElement("FormHeight");
                FormHeight.InnerText = this.FormHeight.ToString();
                Setting.AppendChild(FormHeight);

                //フォームの位置X
                XmlElement FormLocationX = xmlDocument.CreateElement("FormLocationX");
                FormLocationX.InnerText = this.FormLocationX.ToString();
                Setting.AppendChild(FormLocationX);

                //フォームの位置Y
                XmlElement FormLocationY = xmlDocument.CreateElement("FormLocationY");
                FormLocationY.InnerText = this.FormLocationY.ToString();
                Setting.AppendChild(FormLocationY);


                //文字コードを指定してストリームライターの作成
                FileStream fileStream = new FileStream(FilePath, FileMode.Create);
                // The FileStream uses FileMode.Create, so an existing Setting.xml is truncated and
                // replaced, and the writer's UTF-8 encoding matches the declaration.
                XmlTextWriter writer = new XmlTextWriter(fileStream, System.Text.Encoding.UTF8);

                //改行とインデントを設定
                writer.Formatting = Formatting.Indented;

                //ファイルに書き込む
                xmlDocument.Save(writer);

                //ストリームを閉じる
                writer.Close();
            }
            catch
            {
                // Any failure, such as a folder that cannot be written, is reported only as false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイルパスを組み立てる
        /// </summary>
        /// <returns></returns>
        private string GetFileName()
        {
            // Builds the path "<ApplicationData>\iDAM\Setting.xml", which Read and Write share.
            string FilePath;

            //Winの設定ファイルのパスに
            string AppPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            //プログラムごとのパスを追加
            AppPath += "\\iDAM";


            //パスの存在確認
            if (!System.IO.Directory.Exists(AppPath))
            {
                // Read and Write call this before entering their try blocks, so an exception
                // thrown here reaches their callers instead of becoming false.
                System.IO.Directory.CreateDirectory(AppPath);
            }
            FilePath = AppPath;
            //設定ファイル名を追加
            FilePath += "\\Setting.xml";

            return FilePath;
        }

        #endregion
    }
}
