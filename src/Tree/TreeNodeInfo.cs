/*
 * Holds the data for one tree node: its node kind, repository kind and mode, name, image, URL,
 * note, local work path and expanded flag. A new node starts as Directory with no repository kind
 * or mode, empty strings and not expanded. GetStringType and SetStringType convert the pair of
 * node kind and repository kind to one text token and back.
 */
namespace iDAM.Tree
{
	/// <summary>
	/// ノード情報
	/// </summary>
	class TreeNodeInfo
	{
		private NodeType m_NodeType;				// ノードタイプ
		private RepositoryType m_RepositoryType;	// リポジトリタイプ
		private RepositoryMode m_RepositoryMode;	// リポジトリ取得モード
		private string m_Name;
		private string m_Image;
		private string m_Url;
		private string m_Note;
		private string m_WorkPath;
		private bool m_Expand;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TreeNodeInfo()
		{
			// 初期化
			m_NodeType = NodeType.Directory;
			m_RepositoryType = RepositoryType.None;
			m_RepositoryMode = RepositoryMode.None;
			m_Name = "";
			m_Image = "";
			m_Url = "";
			m_Note = "";
			m_WorkPath = "";
			m_Expand = false;
		}

		/// <summary>
		/// プロパティ：ノードタイプ
		/// </summary>
		public NodeType NodeType
		{
			set { m_NodeType = value; }
			get { return m_NodeType; }
		}

		/// <summary>
		/// プロパティ：リポジトリタイプ
		/// </summary>
		public RepositoryType RepositoryType
		{
			set { m_RepositoryType = value; }
			get { return m_RepositoryType; }
		}

		/// <summary>
		/// プロパティ：リポジトリ取得モード
		/// </summary>
		public RepositoryMode RepositoryMode
		{
			set { m_RepositoryMode = value; }
			get { return m_RepositoryMode; }
		}

		/// <summary>
		/// 文字列に変換
		/// </summary>
		/// <returns></returns>
		public string GetStringType()
		{
			// タイプを文字列に変換
			string strNodeType = "";
			// The node kind decides the token, and only Repository nodes look at RepositoryType. A
			// Directory node whose RepositoryType is Root still yields "Directory".
			switch (m_NodeType)
			{
				case NodeType.Directory:
					strNodeType = "Directory";
					break;
				case NodeType.ShortCut:
					strNodeType = "ShortCut";
					break;
				case NodeType.Repository:
					// A Repository node whose RepositoryType is None matches no case here, so the
					// method returns an empty string.
					switch (this.RepositoryType)
					{
						case RepositoryType.Root:
							strNodeType = "RepositoryRoot";
							break;
						case RepositoryType.File:
							strNodeType = "RepositoryFile";
							break;
						case RepositoryType.Directory:
							strNodeType = "RepositoryDirectory";
							break;
					}
					break;
				// Any NodeType value other than the three named ones reads as "Directory", the
				// same result as SetStringType's fallback.
				default:
					strNodeType = "Directory";
					break;
			}
			return strNodeType;
		}

		/// <summary>
		/// 文字列で設定
		/// </summary>
		/// <param name="type"></param>
		public void SetStringType(string type)
		{
			// タイプを文字列に変換
			switch (type)
			{
				// Each token sets both fields together, and non-repository kinds reset
				// RepositoryType to None. RepositoryMode is never touched. Example:
				// "RepositoryFile" sets Repository and File, and GetStringType then returns
				// "RepositoryFile" again.
				case "Directory":
					m_NodeType = NodeType.Directory;
					m_RepositoryType = RepositoryType.None;
					break;
				case "ShortCut":
					m_NodeType = NodeType.ShortCut;
					m_RepositoryType = RepositoryType.None;
					break;
				case "RepositoryRoot":
					m_NodeType = NodeType.Repository;
					m_RepositoryType = RepositoryType.Root;
					break;
				case "RepositoryFile":
					m_NodeType = NodeType.Repository;
					m_RepositoryType = RepositoryType.File;
					break;
				case "RepositoryDirectory":
					m_NodeType = NodeType.Repository;
					m_RepositoryType = RepositoryType.Directory;
					break;
				// Matching is case-sensitive, so "directory" lands here. Unknown text, including
				// the empty string from a Repository node with no repository kind, becomes
				// Directory with None.
				default:
					m_RepositoryType = RepositoryType.None;
					m_NodeType = NodeType.Directory;
					break;
			}
		}

		/// <summary>
		/// プロパティ：ノード名称
		/// </summary>
		public string Name
		{
			set { m_Name = value; }
			get { return m_Name; }
		}

		/// <summary>
		/// プロパティ：イメージ
		/// </summary>
		public string Image
		{
			set { m_Image = value; }
			get { return m_Image; }
		}

		/// <summary>
		/// プロパティ：URL
		/// </summary>
		public string Url
		{
			set { m_Url = value; }
			get { return m_Url; }
		}

		/// <summary>
		/// プロパティ：備考
		/// </summary>
		public string Note
		{
			set { m_Note = value; }
			get { return m_Note; }
		}

		/// <summary>
		/// プロパティ：ローカルパス
		/// </summary>
		public string WorkPath
		{
			set { m_WorkPath = value; }
			get { return m_WorkPath; }
		}

		/// <summary>
		/// プロパティ：展開
		/// </summary>
		public bool Expand
		{
			set { m_Expand = value; }
			get { return m_Expand; }
		}
	}
}
