/*
 * Holds plain data classes for dimension, annotation and curve geometry; each derives from SxGeom
 * and sets its own type code in its constructor. The constructors allocate the nested coordinate
 * system, attribute and point objects, so those fields start non-null, while arrays such as the
 * balloon's lead lines and added balloons start as null. The 3D arc and B-spline classes narrow
 * ownership: a segment owns them only when edgeno is 0, and an edge only when id, prmno and edgeno
 * all match.
 */
namespace sxnet
{
	//角度寸法
	public class SxGeomAngDim : SxGeom
	{
		public SxCoordSys cs;// 座標系
		public SxDimValueAtr txtinfo;	// 寸法値属性
		public SxDimLineAtr diminfo;	// 寸法線・寸法補助線属性
		public SxPos pnt1; // 寸法線切片
		public SxPos pnt2; // 寸法線切片
		public SxPos pnt3; // 寸法補助線切片
		public SxPos pnt4; // 寸法補助線切片
		public SxPos pnt5; // 寸法補助線切片
		public SxPos pnt6; // 寸法補助線切片
		internal SxPos pnt7;
		internal SxPos pnt8;
		internal SxPos pnt9;
		internal SxPos pnt10;

		public SxGeomAngDim()
		{
			// The record is tagged TYPE_DANG, and all ten points, the four internal ones included,
			// start as new SxPos objects.
			type = TYPE_DANG;
			cs = new SxCoordSys();
			txtinfo = new SxDimValueAtr();
			diminfo = new SxDimLineAtr();
			pnt1 = new SxPos();
			pnt2 = new SxPos();
			pnt3 = new SxPos();
			pnt4 = new SxPos();
			pnt5 = new SxPos();
			pnt6 = new SxPos();
			pnt7 = new SxPos();
			pnt8 = new SxPos();
			pnt9 = new SxPos();
			pnt10 = new SxPos();
		}
	}

	//弧長差し示し記号
	public class SxGeomAplDim : SxGeom
	{
		public SxCoordSys cs;// 座標系
		public SxDimValueAtr txtinfo;	// 寸法値属性
		public SxDimLineAtr diminfo;	// 寸法線・寸法補助線属性
		public SxPos pnt1; // 寸法線切片
		public SxPos pnt2; // 寸法補助線切片
		public SxPos pnt3; // 寸法補助線切片
		public SxPos pnt4; // 寸法補助線切片
		public SxPos pnt5; // 寸法補助線切片
		internal SxPos pnt6;
		internal SxPos pnt7;
		internal SxPos pnt8;
		internal SxPos pnt9;
		internal SxPos pnt10;

		public SxGeomAplDim()
		{
			// The record is tagged TYPE_APL; five points are public and five internal, and all ten
			// are allocated here.
			type = TYPE_APL;
			cs = new SxCoordSys();
			txtinfo = new SxDimValueAtr();
			diminfo = new SxDimLineAtr();
			pnt1 = new SxPos();
			pnt2 = new SxPos();
			pnt3 = new SxPos();
			pnt4 = new SxPos();
			pnt5 = new SxPos();
			pnt6 = new SxPos();
			pnt7 = new SxPos();
			pnt8 = new SxPos();
			pnt9 = new SxPos();
			pnt10 = new SxPos();
		}
	}

	//円弧
	public class SxGeomArc2D : SxGeom
	{
		public SxPos cp;		// 中心
		public double radius;		// 半径
		public double sang;		// 始点角度 (Radian)
		public double eang;		// 終点角度 (Radian)

		public SxGeomArc2D()
		{
			type = TYPE_ARC2D;
			cp = new SxPos();
			// A new arc has radius 0 and both angles 0 until the caller fills it in.
			radius = 0.0;
			sang = 0.0;
			eang = 0.0;
		}
	}

	//空間中の円弧
	public class SxGeomArc3D : SxGeom
	{
		public SxPos cp;		// 中心
		public SxVec axis;	// 軸
		public double radius;		// 半径
		public SxVec vecs;	// 始点単位ベクトル
		public SxVec vece;	// 終点単位ベクトル
		internal int csgsol;
		internal int prmno;		// 母線の番号
		internal int edgeno;	// 自由境界線番号

		public SxGeomArc3D()
		{
			type = TYPE_ARC3D;
			cp = new SxPos();
			axis = new SxVec();
			radius = 0.0;
			vecs = new SxVec();
			vece = new SxVec();
			csgsol = 0;
			prmno = 0;
			edgeno = 0;
		}

		internal override bool isOwner(SxEntSeg seg)
		{
			// A segment owns this arc only when edgeno is 0 and the base id test also matches.
			return edgeno == 0 && base.isOwner(seg);
		}

		internal override bool isOwner(SxEdge edge)
		{
			// Edge ownership requires id, prmno and edgeno to all equal the edge's values; a null
			// edge never matches.
			if (edge != null && this.id == edge.id
				&& this.prmno == edge.prmno
				&& this.edgeno == edge.edgeno) {
				return true;
			}
			return false;
		}
	}
	//円弧長寸法
	public class SxGeomArcLengDim : SxGeom
	{
		public SxCoordSys cs;// 座標系
		public SxDimValueAtr txtinfo;	// 寸法値属性
		public SxDimLineAtr diminfo;	// 寸法線・寸法補助線属性
		public SxPos pnt1; // 寸法線切片
		public SxPos pnt2; // 寸法線切片
		public SxPos pnt3; // 寸法補助線切片
		public SxPos pnt4; // 寸法補助線切片
		public SxPos pnt5; // 寸法補助線切片
		public SxPos pnt6; // 寸法補助線切片
		internal SxPos pnt7;
		internal SxPos pnt8;
		internal SxPos pnt9;
		internal SxPos pnt10;

		public SxGeomArcLengDim()
		{
			// The record is tagged TYPE_ARL and uses the same ten-point layout as the angle
			// dimension.
			type = TYPE_ARL;
			cs = new SxCoordSys();
			txtinfo = new SxDimValueAtr();
			diminfo = new SxDimLineAtr();
			pnt1 = new SxPos();
			pnt2 = new SxPos();
			pnt3 = new SxPos();
			pnt4 = new SxPos();
			pnt5 = new SxPos();
			pnt6 = new SxPos();
			pnt7 = new SxPos();
			pnt8 = new SxPos();
			pnt9 = new SxPos();
			pnt10 = new SxPos();
		}
	}

	//引き出し線シンボル
	public class SxGeomArrow : SxGeom
	{
		public SxCoordSys cs;// 座標系
		public int color;	// 色
		public int width;		// 太さ
		internal int style;		// 線種	
		public int arrow_type;	// 矢形状
		public double arrow_width;	// 矢幅
		public double arrow_ang;	// 矢角度
		public double dot_diam;	// 矢の点の径
		public int pnt_num; // 折れ点数
		public SxPos[] pntlist;  // 折れ点列

		public SxGeomArrow()
		{
			// A new leader starts with color 1, width 2, arrow type 2 and no bend points.
			type = TYPE_LEAD;
			cs = new SxCoordSys();
			color = 1;
			width = 2;
			style = 1;
			arrow_type = 2;
			arrow_width = 1.5;
			arrow_ang = 15.0;
			dot_diam = 1.0;
			pnt_num = 0;
			// The array has 29 slots, all null at first; pnt_num starts at 0 and is kept
			// separately from the array length.
			pntlist = new SxPos[29];
		}
	}

	//矢視注記
	public class SxGeomArrowView : SxGeom
	{
		public SxCoordSys cs;// 座標系
		// 表示方向
		public bool place; // フラグ（true：見る／false： から見る)
		// 記号
		public string name;	// 記号(4文字以下)
		public SxPos pnt1;	// 始点
		public SxPos pnt2;	// 終点
		// 記号・文字注記属性
		public SxDraftAtrText atr_word;
		internal int lres01;
		internal int lres02;
		internal int lres03;
		internal int lres04;
		internal double dres00;
		internal double dres01;
		internal double dres02;

		public SxGeomArrowView()
		{
			this.cs = new SxCoordSys();
			// The record defaults to place true with an empty name, and the internal lres and dres
			// fields are zeroed.
			this.type = TYPE_ARROW_VIEW;
			this.atr_word = new SxDraftAtrText();
			place = true;
			name = "";
			pnt1 = new SxPos();
			pnt2 = new SxPos();
			lres01 = 0;
			lres02 = 0;
			lres03 = 0;
			lres04 = 0;
			dres00 = 0.0;
			dres01 = 0.0;
			dres02 = 0.0;
		}
	}

	// バルーン記号
	public class SxGeomBalloon : SxGeom
	{
		public SxCoordSys cs;// 座標系
		// 引き出し線(自動作成用)
		public int tbl; // 線種-1点接続
		public int lead_line_num; // 引出線数
		// バルーン記号の寸法
		public double diam; // 直径：指定
		public bool auto_size; // 直径：自動
		// 記号・文字注記属性
		public SxDraftAtrText atr_word;
		public SxPos pnt; // バルーン記号中心
		// 規定値
		public string txt1;
		public string txt2;
		public SxGeomLeadLine[] lead_line;	// 引出線
		// 色・太さ
		public int line_color;	// 色
		public int line_width;	// 太さ
		// アプリケーション使用
		public int num_use;

		public int n_addball; // 追加バルーン数
		public AddBalloon[] addball;

		internal int lres07;
		internal int lres08;
		internal int lres09;
		internal double scale;
		internal double dres02;
		internal double dres03;
		internal double dres04;
		internal double dres05;
		internal double dres06;
		internal double dres07;
		internal double dres08;
		internal double dres09;
		internal string cres02;
		internal string cres03;
		internal string cres04;
		internal string cres05;
		internal string cres06;
		internal string cres07;
		internal string cres08;
		internal string cres09;

		// バルーン 追加バルーン属性
		public class AddBalloon
		{
			public SxPos pnt; // バルーン記号中心
			public int tbl;
			// 規定値
			public string txt1; // バルーン記号内規定値1
			public string txt2; // バルーン記号内規定値2
							// アプリケーション使用
			public int num_use;

			internal AddBalloon()
			{
				// pnt starts as null here, unlike the outer balloon, whose pnt is allocated.
				pnt = null;
				tbl = 0;
				txt1 = "";
				txt2 = "";
				num_use = 0;
			}
		}


		public SxGeomBalloon()
		{
			// Defaults are a diameter of 10.0 with auto_size on, line color 1, width 3 and scale
			// 1.0. n_addball and lead_line_num are 0, and addball and lead_line stay null.
			type = SxGeom.TYPE_BALL;
			cs = new SxCoordSys();
			tbl = 1;
			lead_line_num = 0;
			diam = 10.0;
			auto_size = true;
			atr_word = new SxDraftAtrText();
			pnt = new SxPos();
			txt1 = "";
			txt2 = "";
			line_color = 1;
			line_width = 3;
			num_use = 0;
			n_addball = 0;
			addball = null;
			lres07 = 0;
			lres08 = 0;
			lres09 = 0;
			scale = 1.0;
			dres02 = 0.0;
			dres03 = 0.0;
			dres04 = 0.0;
			dres05 = 0.0;
			dres06 = 0.0;
			dres07 = 0.0;
			dres08 = 0.0;
			dres09 = 0.0;
			cres02 = "";
			cres03 = "";
			cres04 = "";
			cres05 = "";
			cres06 = "";
			cres07 = "";
			cres08 = "";
			cres09 = "";
			lead_line = null;
		}

	}

	//空間中のスプライン曲線
	internal class SxGeomBSpline3D : SxGeom
	{
		internal int csgsol;
		internal int prmno;		// 母線の番号
		internal int edgeno;	// 自由境界線番号

		public SxGeomBSpline3D()
		{
			type = TYPE_BSPLINE3D;
			csgsol = 0;
			prmno = 0;
			edgeno = 0;
		}

		internal override bool isOwner(SxEntSeg seg)
		{
			// The same rule as the 3D arc applies: segment ownership needs edgeno 0 as well as an
			// id match.
			return edgeno == 0 && base.isOwner(seg);
		}

		internal override bool isOwner(SxEdge edge)
		{
			// An edge matches only on id, prmno and edgeno together.
			if (edge != null && this.id == edge.id
				&& this.prmno == edge.prmno
				&& this.edgeno == edge.edgeno) {
				return true;
			}
			return false;
		}
	}
}
