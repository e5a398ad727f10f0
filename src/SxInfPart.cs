/*
 * Holds information on an in-drawing external part: name, comment, placement coordinate system,
 * mirror, external, read-only and unloaded flags, referenced model name and path, plus internal
 * state. The copy constructor gives the copy its own coordinate system, and isOwner links this
 * record to an SxEntPart by id.
 */
namespace sxnet
{
	/// <summary>
	/// 図面内外部部品の情報を保持します。
	/// </summary>
	public class SxInfPart
	{
		/// <summary>
		/// 名称を取得するプロパティです。
		/// </summary>
		public string	name;
		/// <summary>
		/// コメントを取得するプロパティです。
		/// </summary>
		public string	comment;
		/// <summary>
		/// 座標系を取得するプロパティです。
		/// </summary>
		public SxCoordSys		cs;
		/// <summary>
		/// ミラー表示かを取得するプロパティです。
		/// </summary>
		public bool				is_mirror;
		/// <summary>
		/// 外部部品かを取得するプロパティです。
		/// </summary>
		public bool				is_external;
		/// <summary>
		/// 読み取り専用かを取得するプロパティです。
		/// </summary>
		public bool				is_read_only;
		/// <summary>
		/// 参照モデルがフリー状態かを取得するプロパティです。
		/// </summary>
		public bool				is_unloaded;
		internal bool			edit;

		/// <summary>
		/// 参照モデル名を取得するプロパティです。
		/// </summary>
		public string	ref_model_name;
		/// <summary>
		/// 参照モデルのパスを取得するプロパティです。
		/// </summary>
		public string	path;
		internal int		date;
		internal int		time;

		internal bool			is_active;
		internal bool			has_grp;

		internal int id;


		internal SxInfPart()
		{
			name = "";
			comment = "";
			cs = new SxCoordSys();
			is_mirror = false;
			is_external = false;
			is_read_only = false;
			is_unloaded = false;
			edit = false;
			ref_model_name = "";
			path = "";
			date = 0;
			time = 0;
			is_active = false;
			has_grp = false;
			id = 0;
		}

		/// <summary>
		///    SxInfPartクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">パーツの情報。</param>
		public SxInfPart(SxInfPart inf)
		{
			name = inf.name;
			comment = inf.comment;
			// Copies cs through its own constructor so the copy and inf do not share one
			// coordinate-system object; every other field is a value or a string.
			cs = new SxCoordSys(inf.cs);
			is_mirror = inf.is_mirror;
			is_external = inf.is_external;
			is_read_only = inf.is_read_only;
			is_unloaded = inf.is_unloaded;
			edit = inf.edit;
			ref_model_name = inf.ref_model_name;
			path = inf.path;
			date = inf.date;
			time = inf.time;
			is_active = inf.is_active;
			has_grp = inf.has_grp;
			id = inf.id;
		}

		internal bool isOwner(SxEntPart part)
		{
			// Only the id is compared; a null part or a different id gives false.
			if(part == null) return(false);
			if(id == part.Id) {
				return(true);
			}
			return(false);
		}
	}
}
