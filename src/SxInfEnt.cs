namespace sxnet
{
	/// <summary>
	/// 要素の個別情報を定義します。
	/// </summary>
	public class SxInfEnt
	{
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_SEGMENT	= 0;	// segment entity
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_RPART		= 1;	// relational part entity
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_GROUP		= 2;	// group entity
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_REFER		= 3;	// refer model entity
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_PART		= 6;	// part entity
		/// <summary>
		/// 要素の種類を取得するプロパティです。
		/// </summary>
		public const int KIND_INVALID	= 100;	// invalid entity


		/// <summary>
		/// 要素のメンバー型を取得するプロパティです。
		/// </summary>
		public const int MEMBER_NONE	= 0;	// not member
		/// <summary>
		/// 要素のメンバー型を取得するプロパティです。
		/// </summary>
		public const int MEMBER_GRP		= 2;	// group member
		/// <summary>
		/// 要素のメンバー型を取得するプロパティです。
		/// </summary>
		internal const int MEMBER_FC	= 5;	// fc member

		/// <summary>
		/// 要素の演算状態を取得するプロパティです。
		/// </summary>
		public const int FC_STATE_NONE			= 0;
		/// <summary>
		/// 要素の演算状態を取得するプロパティです。
		/// </summary>
		public const int FC_STATE_NORMAL		= 1;
		/// <summary>
		/// 要素の演算状態を取得するプロパティです。
		/// </summary>
		public const int FC_STATE_ELEMENT		= 2;
		/// <summary>
		/// 要素の演算状態を取得するプロパティです。
		/// </summary>
		public const int FC_STATE_NONMANIFOLD	= 3;

		/// <summary>
		/// 要素のボディタイプを取得するプロパティです。
		/// </summary>
		public const int BODY_OTHER=0;
		/// <summary>
		/// 要素のボディタイプを取得するプロパティです。
		/// </summary>
		public const int BODY_SOLID=1;
		/// <summary>
		/// 要素のボディタイプを取得するプロパティです。
		/// </summary>
		public const int BODY_SHEET=2;
		/// <summary>
		/// 要素のボディタイプを取得するプロパティです。
		/// </summary>
		public const int BODY_WIRE=3;


		//-------------------------------------------
		// public member variables
		//-------------------------------------------
		/// <summary>
		/// 要素の型を取得するプロパティです。
		/// KIND_SEGMENT、KIND_RPART、KIND_GROUP、KIND_REFER、KIND_PART、KIND_INVALIDのどちらかです。
		/// </summary>
		public int kind;
		/// <summary>
		/// Fields without public documentation stay internal; the copy constructor still carries
		/// each one across so that a copy keeps isOwner working through id.
		/// </summary>
		internal int userid;
		/// <summary>
		/// 次元を取得するプロパティです。
		/// サーフェースがある形状なら、3、ないならば2です。
		/// </summary>
		public int dim;

		/// <summary>
		/// 濃淡情報設定が作られています。
		/// </summary>
		public SxVS vs;
		/// <summary>
		/// ワイヤーフレーム情報設定が作られています。
		/// </summary>
		public SxWF wf;

		/// <summary>
		/// 線分が所属しているレイヤを取得するプロパティです。
		/// 値が1～2047。
		/// </summary>
		public int layer;
		/// <summary>
		/// 線分の型を取得するプロパティです。
		/// </summary>
		public int type;
		/// <summary>
		/// 要素が表示されているかどうかを取得するプロパティです。
		/// </summary>
		public bool visi;

		internal bool is_25d;

		/// <summary>
		/// 要素のメンバー型を取得するプロパティです。
		/// レイヤもしくは、グループ。
		/// </summary>
		public int member_kind;

		internal int prim_num;
		internal int ent_len;

		/// <summary>
		/// SxModelクラスのインスタンスです。
		/// 要素が所属しているモデルです。
		/// </summary>
		public SxModel model;

		internal int grp_kind;

		internal int cg_attr;
		internal int profile_attr;

		/// <summary>
		/// 透明かを取得するプロパティです。
		/// </summary>
		public bool is_transparent;

		/// <summary>
		/// SxEntPartクラスのインスタンスです。
		/// モデルパーツが設定されています。
		/// </summary>
		public SxEntPart part; 

		/// <summary>
		/// ボディタイプを取得するプロパティです。
		/// </summary>
		public int body_type;

		internal int id;

		/// <summary>
		/// スケッチ線かを取得するプロパティです。
		/// </summary>
		public bool is_draft;
		/// <summary>
		/// FCの演算状態を取得するプロパティです。
		/// </summary>
		public int fc_state;


		internal SxInfEnt()
		{
			// Defaults describe an empty entity: segment kind, no layer, invisible, no model or
			// part.
			kind = KIND_SEGMENT;
			userid = 0;
			dim = 0;
			vs = null;
			wf = null;
			layer = 0;
			type = 0;
			visi = false;
			is_25d = false;
			member_kind = MEMBER_NONE;
			prim_num = 0;
			ent_len = 0;
			model = null;
			grp_kind = 0;
			cg_attr = 0;
			profile_attr = 0;
			is_transparent = false;
			is_draft = false;
			part = null;
			body_type = BODY_OTHER;
			id = 0;
			fc_state = FC_STATE_NONE;
		}

		/// <summary>
		///    SxInfEntクラスのの新規インスタンスを作成します。
		/// </summary>
		/// <param name="einf">要素の個別情報。</param>
		public SxInfEnt(SxInfEnt einf)
		{
			kind = einf.kind;
			userid = einf.userid;
			dim = einf.dim;
			// VS, WF, model and part are deep-copied when present and stay null when absent, so
			// editing a copy never changes the source entity's objects.
			if(einf.vs != null) {
				vs = new SxVS(einf.vs);
			}
			else {
				vs = null;
			}
			if(einf.wf != null) {
				wf = new SxWF(einf.wf);
			}
			else {
				wf = null;
			}
			layer = einf.layer;
			type = einf.type;
			is_25d = einf.is_25d;
			visi = einf.visi;
			member_kind = einf.member_kind;
			prim_num = einf.prim_num;
			ent_len = einf.ent_len;

			if(einf.model != null) {
				// The model is copied too, not shared, so a copied entity refers to its own
				// SxModel instance.
				model = new SxModel(einf.model);
			}
			else {
				model = null;
			}

			grp_kind = einf.grp_kind;
			cg_attr = einf.cg_attr;
			profile_attr = einf.profile_attr;
			is_transparent = einf.is_transparent;
			is_draft = einf.is_draft;
			if(einf.part != null) {
				part = new SxEntPart(einf.part);
			}
			else {
				part = null;
			}
			body_type = einf.body_type;
			id = einf.id;
			fc_state = einf.fc_state;
		}

		/// <summary>
		/// Ownership is decided by id alone; kind and layer play no part.
		/// </summary>
		internal bool isOwner(SxEnt ent)
		{
			if(ent == null) return(false);
			if(id == ent.Id) {
				return(true);
			}
			return(false);
		}
	}
}
