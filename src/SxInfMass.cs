namespace sxnet
{
	/// <summary>
	/// 物理量の情報を保持する構造体です。
	/// </summary>
	public class SxInfMass
	{
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_MM_G	= 1;	// mm - g
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_MM_KG	= 2;	// mm - kg
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_CM_G	= 3;	// cm - g
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_CM_KG	= 4;	// cm - kg
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_M_G	= 5;	// m - g
		/// <summary>
		/// 物理単位系を取得または設定するプロパティです。
		/// </summary>
		public const int UNIT_M_KG	= 6;	// m - kg
		//-------------------------------------------
		// public member variables
		//-------------------------------------------
		/// <summary>
		/// SI単位で計算しているかを取得します。
		/// </summary>
		public bool				is_SI;
		/// <summary>
		/// 物理単位系を取得または設定します。
		/// </summary>
		public int				unit_type;
		/// <summary>
		/// 体積を取得します。
		/// </summary>
		public double			volume;
		/// <summary>
		/// 表面積を取得します。
		/// </summary>
		public double			area;
		/// <summary>
		/// 長さを取得します。
		/// </summary>
		public double			length;
		/// <summary>
		/// 密度を取得します。
		/// </summary>
		public double			density;
		/// <summary>
		/// 質量を取得します。
		/// </summary>
		public double			mass;
		/// <summary>
		/// 重量を取得します。
		/// </summary>
		public double			weight;
		/// <summary>
		/// 重心の座標を取得します。
		/// </summary>
		public SxPos			pos;
		/// <summary>
		/// 全体座標系でのモーメントを取得します。
		/// </summary>
		public SxInfMoment		inf_global_moment;
		/// <summary>
		/// 重心でのモーメントを取得します。
		/// </summary>
		public SxInfMoment		inf_gravity_moment;
		/// <summary>
		/// 主モーメントを取得します。
		/// </summary>
		public SxInfMoment		inf_main_moment;
		/// <summary>
		/// 断面モードで、軸位置を取得します。
		/// </summary>
		public SxPos			specific_pos;
		/// <summary>
		/// 断面モードで、軸方向を取得します。
		/// </summary>
		public SxVec 			specific_axis;
		/// <summary>
		/// 慣性能率特異値を取得します。
		/// </summary>
		public double			specific_moment;
		/// <summary>
		/// 回転半径特異値を取得します。
		/// </summary>
		public double			specific_radius;

		/// <summary>
		/// Together, id, template, primitive, face and edge number name the target whose mass was
		/// measured: a whole entity, one face, or one edge.
		/// </summary>
		internal int id;
		internal int	csgsol;		// template
		internal int	prmno;
		internal int	faceno;
		internal int	edgeno;


		internal SxInfMass()
		{
			is_SI = false;
			// The default unit system is cm with g (UNIT_CM_G = 3), and all results start at zero
			// with null positions and moments.
			unit_type = UNIT_CM_G;
			volume = 0.0;
			area = 0.0;
			length = 0.0;
			density = 0.0;
			mass = 0.0;
			weight = 0.0;
			pos = null;
			inf_global_moment = null;
			inf_gravity_moment = null;
			inf_main_moment = null;
			specific_pos = null;
			specific_axis = null;
			specific_moment = 0.0;
			specific_radius = 0.0;

			id = 0;
			csgsol = 0;
			prmno = 0;
			faceno = 0;
			edgeno = 0;
		}

		/// <summary>
		/// SxInfMassクラスの新規インスタンスを作成します。
		/// </summary>
		/// <param name="inf">物理量の情報。</param>
		public SxInfMass(SxInfMass inf)
		{
			is_SI = inf.is_SI;
			unit_type = inf.unit_type;
			volume = inf.volume;
			area = inf.area;
			length = inf.length;
			density = inf.density;
			mass = inf.mass;
			weight = inf.weight;
			// Each optional result is deep-copied only when present, so a result missing from the
			// source stays null in the copy.
			if(inf.pos != null) {
				pos = new SxPos(inf.pos);
			}
			else {
				pos = null;
			}
			if(inf.inf_global_moment != null) {
				inf_global_moment = new SxInfMoment(inf.inf_global_moment);
			}
			else {
				inf_global_moment = null;
			}
			if(inf.inf_gravity_moment != null) {
				inf_gravity_moment = new SxInfMoment(inf.inf_gravity_moment);
			}
			else {
				inf_gravity_moment = null;
			}
			if(inf.inf_main_moment != null) {
				inf_main_moment = new SxInfMoment(inf.inf_main_moment);
			}
			else {
				inf_main_moment = null;
			}
			if(inf.specific_pos != null) {
				specific_pos = new SxPos(inf.specific_pos);
			}
			else {
				specific_pos = null;
			}
			if(inf.specific_axis != null) {
				specific_axis = new SxVec(inf.specific_axis);
			}
			else {
				specific_axis = null;
			}
			specific_moment = inf.specific_moment;
			specific_radius = inf.specific_radius;

			id = inf.id;
			csgsol = inf.csgsol;
			prmno = inf.prmno;
			faceno = inf.faceno;
			edgeno = inf.edgeno;
		}

		/// <summary>
		/// A record that names a face or an edge never matches a whole entity.
		/// </summary>
		internal bool isOwner(SxEnt ent)
		{
			if(ent == null) return(false);
			// A non-zero face or edge number means the result describes a sub-element and not the
			// entity itself.
			if(edgeno != 0 || faceno != 0) return(false);
			if(id == ent.Id) {
				return(true);
			}
			return(false);
		}

		/// <summary>
		/// A face matches only when no edge is named and id, template, primitive and face number
		/// are all equal.
		/// </summary>
		internal bool isOwner(SxFace face)
		{
			if(face == null) return(false);
			if(edgeno != 0) return(false);
			if( (id == face.id) && (csgsol == face.csgsol) && (prmno == face.prmno) && (faceno == face.faceno) ) {
				return(true);
			}
			return(false);
		}

		/// <summary>
		/// This mirrors the face check: a named face excludes every edge match.
		/// </summary>
		internal bool isOwner(SxEdge edge)
		{
			if(edge == null) return(false);
			if(faceno != 0) return(false);
			if( (id == edge.id) && (csgsol == edge.csgsol) && (prmno == edge.prmno) && (edgeno == edge.edgeno) ) {
				return(true);
			}
			return(false);
		}
	}
}
