/*
 * Defines the abstract base for geometry records: a numeric type code taken from the listed
 * constants, an internal element id, and ownership tests that subclasses override. The base test
 * matches segments by id only; the edge and face tests return false unless a subclass overrides
 * them.
 */
namespace sxnet
{
	/// <summary>
	/// 形状の基底クラス
	/// </summary>
	public abstract class SxGeom
	{
		public const int TYPE_POINT3D = 64;
		public const int TYPE_LINE3D = 65;
		public const int TYPE_CIRCLE3D = 67;
		public const int TYPE_ARC3D = 68;
		public const int TYPE_BSPLINE3D = 69;
		public const int TYPE_OTHER_CURVE = 255;
		public const int TYPE_POINT2D = 1;
		public const int TYPE_LINE2D = 2;
		public const int TYPE_CIRCLE2D = 4;
		public const int TYPE_ARC2D = 5;
		public const int TYPE_ELLIPSE2D = 7;
		public const int TYPE_ELPARC2D = 8;
		public const int TYPE_SPLINE2D = 16;
		public const int TYPE_PLANE = 305;
		public const int TYPE_CYLINDER = 306;
		public const int TYPE_CONE = 307;
		public const int TYPE_TORUS = 308;
		internal const int TYPE_SWEPT = 309;
		internal const int TYPE_SPUN = 310;
		public const int TYPE_SPHERE = 311;
		internal const int TYPE_BSURF = 312;
		public const int TYPE_CAP = 313;
		public const int TYPE_OTHER_SURF = 511;
		public const int TYPE_SYMBOL = 526;
		public const int TYPE_SYM_METAL = 626;
		public const int TYPE_SYM_INDICATOR = 627;
		public const int TYPE_ARROW_VIEW = 628;
		public const int TYPE_CUTLINE = 629;
		public const int TYPE_APL = 527;
		public const int TYPE_NOTE = 533;
		public const int TYPE_LBL = 534;
		internal const int TYPE_CENL = 535;
		public const int TYPE_ARL = 536;
		public const int TYPE_DLIN = 537;
		public const int TYPE_DANG = 538;
		public const int TYPE_DARC = 539;
		public const int TYPE_FMRK = 540;
		public const int TYPE_DCHA = 541;
		public const int TYPE_BALL = 546;
		public const int TYPE_DELTA = 549;
		public const int TYPE_OTHER_DRAFT = 554;
		public const int TYPE_WELD = 555;
		public const int TYPE_SIMWELD = 655;
		public const int TYPE_LEAD = 556;
		public const int TYPE_GTOL = 557;
		public const int TYPE_TOLDATUM = 657;
		public const int TYPE_SMRK = 558;
		public const int TYPE_MARK = 602;
		public const int TYPE_HATCH = 604;
		public const int TYPE_OTHER_GEOM = 767;
		/// <summary>
		/// These aliases share the values of TYPE_GTOL and TYPE_WELD, so a switch over type codes
		/// cannot list both names of a pair as separate cases.
		/// </summary>
		internal const int SEGTYPE_NGTOL = TYPE_GTOL;
		internal const int SEGTYPE_WELD = TYPE_WELD;

		public int type;	// 形状タイプ
		internal int id;	// 要素ID

		public SxGeom()
		{
			// A new instance starts as TYPE_OTHER_GEOM with id 0 until a subclass or caller sets
			// them.
			type = TYPE_OTHER_GEOM;
			id = 0;
		}

		internal virtual bool isOwner(SxEntSeg seg)
		{
			// A null segment never matches; otherwise ownership is plain equality between id and
			// seg.Id.
			if (seg != null && id == seg.Id) {
				return true;
			}
			return false;
		}

		internal virtual bool isOwner(SxEdge edge)
		{
			return false;
		}

		internal virtual bool isOwner(SxFace face)
		{
			return false;
		}
	}
}
