namespace iDAM.Tree
{
	/// <summary>
	/// ノードタイプ
	/// </summary>
	enum NodeType
	{
		Directory,
		ShortCut,
		Repository
	}

	/// <summary>
	/// リポジトリタイプ
	/// </summary>
	enum RepositoryType
	{
		None,
		Root,
		Directory,
		File
	}

	/// <summary>
	/// リポジトリ取得モード
	/// </summary>
	enum RepositoryMode
	{
		None,
		EditRoot,
		Edit,
		Lock,
		// 修正中でない状態（None の別名）
		Normal = None
	}
}
