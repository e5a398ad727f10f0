namespace sxnet
{
	/// <summary>
	/// モデルの個別の情報を保持する構造体です。
	/// </summary>
	public class SxInfModel
	{
		/// <summary>
		/// モデルファイルのパスを取得するプロパティです。
		/// </summary>
		public string	path;
		/// <summary>
		/// モデル名を取得するプロパティです。
		/// </summary>
		public string	name;
		/// <summary>
		/// コメントを取得するプロパティです。
		/// </summary>
		public string	comment;
		/// <summary>
		/// Password and access level are internal; the copy passes them on unchanged.
		/// </summary>
		internal string	passwd;
		internal int		access;

		/// <summary>
		/// レベルが３以下のモデルが読み取り専用かを取得するプロパティです。
		/// </summary>
		public bool		is_read_only;
		internal bool	is_modify;

		/// <summary>
		/// 濃淡情報設定の総数を取得するプロパティです。
		/// </summary>
		public int		nvs;
		/// <summary>
		/// ワイヤフレーム情報設定の総数を取得するプロパティです。
		/// </summary>
		public int		nwf;


		internal SxInfModel()
		{
			// Unlike most records here, the strings start out null and not empty, so callers must
			// check for null.
			path = null;
			name = null;
			comment = null;
			passwd = null;
			access = 0;
			is_read_only = false;
			is_modify = false;
			nvs = 0;
			nwf = 0;
		}

		/// <summary>
		/// SxInfModelクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">モデルの個別の情報</param>
		public SxInfModel(SxInfModel inf)
		{
			path = inf.path;
			name = inf.name;
			comment = inf.comment;
			passwd = inf.passwd;
			access = inf.access;
			is_read_only = inf.is_read_only;
			is_modify = inf.is_modify;
			nvs = inf.nvs;
			nwf = inf.nwf;
		}
	}
}
