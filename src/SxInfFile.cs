namespace sxnet
{
	/// <summary>
	/// ファイルの情報を保持するクラスです。
	/// </summary>
	/// <remarks>
	/// <p>PC関連ファイルのファイル名やディレクトリ名等に無関係に取得する情報。</p>
	/// <p>SxPCとのリンク時のみ有効。</p>
	/// </remarks>
	public class SxInfFile
	{
		/// <summary>
		/// File type codes are internal; TYPE_2DPART and TYPE_2DSYMBOL are 3 and 4.
		/// </summary>
		internal const int TYPE_OTHER		= 0;	// other file
		internal const int TYPE_SXPC		= 1;	// SxPC
		internal const int TYPE_MODEL		= 2;	// model
		internal const int TYPE_2DPART	= 3;	// 3dra file
		internal const int TYPE_2DSYMBOL	= 4;	// symbol file

		internal int type;
		/// <summary>
		/// ディレクトリかを取得するプロパティです。
		/// </summary>
		public bool is_dir;
		/// <summary>
		/// 読み込み属性を取得するプロパティです。
		/// </summary>
		public bool read_attr;
		/// <summary>
		/// 書き込み属性を取得するプロパティです。
		/// </summary>
		public bool write_attr;
		/// <summary>
		/// ファイルのサイズを取得するプロパティです。
		/// </summary>
		public int size;
		/// <summary>
		/// 日付のタイプを取得するプロパティです。
		/// </summary>
		public int cdate;
		/// <summary>
		/// 時刻のタイプを取得するプロパティです。
		/// </summary>
		public int ctime;
		/// <summary>
		/// 日付のタイプを取得するプロパティです。
		/// </summary>
		public int adate;
		/// <summary>
		/// 時刻のタイプを取得するプロパティです。
		/// </summary>
		public int atime;
		/// <summary>
		/// 日付のタイプを取得するプロパティです。
		/// </summary>
		public int mdate;
		/// <summary>
		/// 時刻のタイプを取得するプロパティです。
		/// </summary>
		public int mtime;

		/// <summary>
		/// The model-specific fields live here internally and are exposed through SxInfFileModel's
		/// internal constructor taking SxInfFile.
		/// </summary>
		internal int version;
		internal int level;
		internal bool exc;
		internal string comment;
		internal string owner;
		internal int n_vs;
		internal int n_wf;

		/// <summary>
		/// Every date and time is 0 and the strings are empty until filled in.
		/// </summary>
		internal SxInfFile()
		{
			type = TYPE_OTHER;
			is_dir = false;
			read_attr = false;
			write_attr = false;
			size = 0;
			cdate = 0;
			ctime = 0;
			adate = 0;
			atime = 0;
			mdate = 0;
			mtime = 0;
			version = 0;
			level = 0;
			exc = false;
			comment = "";
			owner = "";
			n_vs = 0;
			n_wf = 0;
		}

		/// <summary>
		///    SxInfFileクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">ファイルの個別情報。</param>
		public SxInfFile(SxInfFile inf)
		{
			// A field-by-field copy; all members are value types or immutable strings, so this
			// copy is complete.
			type = inf.type;
			is_dir = inf.is_dir;
			read_attr = inf.read_attr;
			write_attr = inf.write_attr;
			size = inf.size;
			cdate = inf.cdate;
			ctime = inf.ctime;
			adate = inf.adate;
			atime = inf.atime;
			mdate = inf.mdate;
			mtime = inf.mtime;
			version = inf.version;
			level = inf.level;
			exc = inf.exc;
			comment = inf.comment;
			owner = inf.owner;
			n_vs = inf.n_vs;
			n_wf = inf.n_wf;
		}
	}
}
