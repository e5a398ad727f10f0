/*
 * Describes a torus by coordinate system, two radii and normal direction, and answers whether a
 * segment or a face belongs to it.
 */
namespace sxnet
{
	/// <summary>
	///    SxGeomTorusクラスのインスタンスは、トーラスを表すサーフェース、
	///		およびソリッドを生成するために使用されます。
	/// </summary>
	public class SxGeomTorus : SxGeom
	{
		public SxCoordSys	cs;				// 座標系
		public double		max_radius;		// 最大半径
		public double		min_radius;		// 最小半径
		public bool			orient;			// 向き(法線方向が外向きの時true)

		internal int		csgsol;			// CSGSOL template
		internal int		prmno;			// 複合立体のプリミティブ番号
		internal int		faceno;			// サーフェースの面番号

		/// <summary>
		///   SxGeomTorusクラスの新規インスタンスを作成します。座標系は単位行列です。
		/// </summary>
		public SxGeomTorus() : base()
		{
			type = TYPE_TORUS;

			cs = new SxCoordSys();
			max_radius = 0;
			min_radius = 0;
			orient = true;

			csgsol = 0;
			prmno = 0;
			faceno = 0;
		}

		/// <summary>
		/// Returns false for every segment, null included.
		/// </summary>
		internal override bool isOwner(SxEntSeg seg)
		{
			return false;
		}

		internal override bool isOwner(SxFace face)
		{
			if(face == null) return(false);
			// A face matches only when id, prmno and faceno all agree; csgsol is not compared
			// here.
			if( (id == face.id) && (prmno == face.prmno) && (faceno == face.faceno) ) {
				return(true);
			}
			return(false);
		}
	}
}
