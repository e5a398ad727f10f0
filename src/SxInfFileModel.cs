/*
 * Carries the model-file fields version, level, exc, comment, owner, n_vs and n_wf, copied either
 * from another instance or from an SxInfFile; the nested Inf2 holds a scale and two
 * entity-presence flags.
 */
namespace sxnet
{
	/// <summary>
	/// 図面モデルファイルの情報を保持するクラスです。
	/// </summary>
	public class SxInfFileModel
	{
		/// <summary>
		/// バージョンを取得するプロパティです。
		/// </summary>
		public int version;
		/// <summary>
		/// レベルを取得するプロパティです。
		/// </summary>
		public int level;
		/// <summary>
		/// 参照専用かを取得するプロパティです。
		/// </summary>
		public bool exc;
		/// <summary>
		/// コメントを取得するプロパティです。
		/// </summary>
		public string comment;
		/// <summary>
		/// 作成者を取得するプロパティです。
		/// </summary>
		public string owner;
		/// <summary>
		/// 濃淡情報の設定数を取得するプロパティです。
		/// </summary>
		public int n_vs;
		/// <summary>
		/// ワイヤーフレーム情報の設定数を取得するプロパティです。
		/// </summary>
		public int n_wf;

		internal SxInfFileModel()
		{
			version = 0;
			level = 0;
			exc = false;
			comment = "";
			owner = "";
			n_vs = 0;
			n_wf = 0;
		}

		/// <summary>
		/// SxInfFileModelクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">図面モデルファイルの情報</param>
		public SxInfFileModel(SxInfFileModel inf)
		{
			// All seven fields are numbers, flags or immutable strings, so the copy shares nothing
			// mutable with inf.
			version = inf.version;
			level = inf.level;
			exc = inf.exc;
			comment = inf.comment;
			owner = inf.owner;
			n_vs = inf.n_vs;
			n_wf = inf.n_wf;
		}

		/// <summary>
		/// Takes only these seven fields from SxInfFile; its type, directory flag, read/write
		/// flags, size and date/time values are dropped.
		/// </summary>
		internal SxInfFileModel(SxInfFile inf)
		{
			version = inf.version;
			level = inf.level;
			exc = inf.exc;
			comment = inf.comment;
			owner = inf.owner;
			n_vs = inf.n_vs;
			n_wf = inf.n_wf;
		}

		internal class Inf2
		{
			internal double scale;
			internal bool exist_2dent;
			internal bool exist_3dent;

			internal Inf2()
			{
				// Scale starts at 1.0 rather than 0, while both presence flags start false.
				scale = 1.0;
				exist_2dent = false;
				exist_3dent = false;
			}

			internal Inf2(SxInfFileModel.Inf2 inf)
			{
				scale = inf.scale;
				exist_2dent = inf.exist_2dent;
				exist_3dent = inf.exist_3dent;
			}
		}
	}
}
