/*
 * Holds a geometric tolerance annotation: tolerance frames, up to six numbered leaders of three
 * points each, a further array of leader blocks, tolerance attributes and a base point. Each frame
 * is a TolFrame. It records its characteristic symbol (TOL_MARK_*, 1 to 14), its tolerance-zone
 * symbol (TOL_AREA_MARK_*, 1 to 5), up to three datum marks and four value marks, and the text
 * parts of the frame. Leader k uses the matching refline type field and the points numbered 3k−2
 * to 3k, so leader 4 uses refline4_type with pnt10, pnt11 and pnt12.
 */
namespace sxnet
{
	/// <summary>図形項目（幾何公差）</summary>
	public class SxGeomTol : SxGeom
	{
		/// <summary>同一直線度</summary>
		public const int TOL_MARK_LINE = 1;

		/// <summary>平面度</summary>
		public const int TOL_MARK_PLANE = 2;

		/// <summary>真円度</summary>
		public const int TOL_MARK_PCIR = 3;

		/// <summary>円筒度</summary>
		public const int TOL_MARK_CYLI = 4;

		/// <summary>線の輪郭度</summary>
		public const int TOL_MARK_LOUTLINE = 5;

		/// <summary>面の輪郭度</summary>
		public const int TOL_MARK_FOUTLINE = 6;

		/// <summary>平行度</summary>
		public const int TOL_MARK_PARALLEL = 7;

		/// <summary>直角度</summary>
		public const int TOL_MARK_RIGHT_ANGLE = 8;

		/// <summary>傾斜度</summary>
		public const int TOL_MARK_TILT = 9;

		/// <summary>位置度</summary>
		public const int TOL_MARK_SITE = 10;

		/// <summary>同一軸線上</summary>
		public const int TOL_MARK_COAXIAL = 11;

		/// <summary>対称度</summary>
		public const int TOL_MARK_SYMMETRY = 12;

		/// <summary>円周振れ測定</summary>
		public const int TOL_MARK_CIRR = 13;

		/// <summary>全振れ測定</summary>
		public const int TOL_MARK_TOTRUN = 14;

		/// <summary>補足記号（空白）</summary>
		public const int TOL_EX_MARK_NONE = 0;

		/// <summary>補足記号（M）</summary>
		public const int TOL_EX_MARK_M = 1;

		/// <summary>補足記号（L）</summary>
		public const int TOL_EX_MARK_L = 2;

		/// <summary>補足記号（P）</summary>
		public const int TOL_EX_MARK_P = 3;

		/// <summary>補足記号（E）</summary>
		public const int TOL_EX_MARK_E = 4;

		/// <summary>補足記号（F）</summary>
		public const int TOL_EX_MARK_F = 5;

		/// <summary>補足記号（CZ）</summary>
		public const int TOL_EX_MARK_CZ = 6;

		/// <summary>公差域の記号（無）</summary>
		public const int TOL_AREA_MARK_NONE = 1;

		/// <summary>公差域の記号（平行２線）</summary>
		public const int TOL_AREA_MARK_FAI = 2;

		/// <summary>公差域の記号（直径に逆三角形 ）</summary>
		public const int TOL_AREA_MARK_SFAI = 3;

		/// <summary>公差域の記号（直径に四角形）</summary>
		public const int TOL_AREA_MARK_QFAI = 4;

		/// <summary>公差域の記号（四角形）</summary>
		public const int TOL_AREA_MARK_SQ = 5;

		/// <summary>幾何公差枠の矩形枠。0 は、除く。</summary>
		public SxCoordSys cs;

		/// <summary>幾何公差枠</summary>
		public SxGeomTol.TolFrame[] frame;
		/// <summary>幾何公差枠の個数</summary>
		public int frame_num;

		/// <summary>引出し線１の型。0:引出し線なし</summary>
		public int refline1_type;
		/// <summary>座標列の座標値（引出し線１）</summary>
		public SxPos pnt1;
		/// <summary>座標列の座標値（引出し線１）</summary>
		public SxPos pnt2;
		/// <summary>座標列の座標値（引出し線１）</summary>
		public SxPos pnt3;

		/// <summary>引出し線２の型。0:引出し線なし</summary>
		public int refline2_type;
		/// <summary>座標列の座標値（引出し線２）</summary>
		public SxPos pnt4;
		/// <summary>座標列の座標値（引出し線２）</summary>
		public SxPos pnt5;
		/// <summary>座標列の座標値（引出し線２）</summary>
		public SxPos pnt6;

		/// <summary>引出し線３の型。0:引出し線なし</summary>
		public int refline3_type;
		/// <summary>座標列の座標値（引出し線３）</summary>
		public SxPos pnt7;
		/// <summary>座標列の座標値（引出し線３）</summary>
		public SxPos pnt8;
		/// <summary>座標列の座標値（引出し線３）</summary>
		public SxPos pnt9;

		/// <summary>引出し線４の型。0:引出し線なし</summary>
		public int refline4_type;
		/// <summary>座標列の座標値（引出し線４）</summary>
		public SxPos pnt10;
		/// <summary>座標列の座標値（引出し線４）</summary>
		public SxPos pnt11;
		/// <summary>座標列の座標値（引出し線４）</summary>
		public SxPos pnt12;

		/// <summary>引出し線５の型。0:引出し線なし</summary>
		public int refline5_type;
		/// <summary>座標列の座標値（引出し線５）</summary>
		public SxPos pnt13;
		/// <summary>座標列の座標値（引出し線５）</summary>
		public SxPos pnt14;
		/// <summary>座標列の座標値（引出し線５）</summary>
		public SxPos pnt15;

		/// <summary>引出し線６の型。0:引出し線なし</summary>
		public int refline6_type;
		/// <summary>座標列の座標値（引出し線６）</summary>
		public SxPos pnt16;
		/// <summary>座標列の座標値（引出し線６）</summary>
		public SxPos pnt17;
		/// <summary>座標列の座標値（引出し線６）</summary>
		public SxPos pnt18;

		/// <summary>引出し線ブロックの数</summary>
		public int lead_line_num;
		/// <summary>引出し線</summary>
		public SxGeomLeadLine[] lead_line;

		/// <summary>幾何公差属性</summary>
		public SxDraftAtrGeoTol atr_geotol;

		/// <summary>立体下端点座標。</summary>
		public SxPos pnt;

		/// <summary>幾何公差の図形クラスのコンストラクタ</summary>
		public SxGeomTol()
		{
			type = SxGeom.TYPE_GTOL;
			cs = new SxCoordSys();
			atr_geotol = new SxDraftAtrGeoTol();
			// frame_num reports one frame and the array has one slot, but the slot holds null.
			// Reading a member of frame[0] before a TolFrame is stored there throws.
			frame_num = 1;
			frame = new SxGeomTol.TolFrame[1];
			// Type 0 marks each of the six leaders as absent, so the points allocated below carry
			// no leader until a type is set.
			refline1_type = 0;
			refline2_type = 0;
			refline3_type = 0;
			refline4_type = 0;
			refline5_type = 0;
			refline6_type = 0;
			// All eighteen leader points are allocated up front, so coordinates can be written
			// into any of them without a null check.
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
			pnt11 = new SxPos();
			pnt12 = new SxPos();
			pnt13 = new SxPos();
			pnt14 = new SxPos();
			pnt15 = new SxPos();
			pnt16 = new SxPos();
			pnt17 = new SxPos();
			pnt18 = new SxPos();
			// The extra leader blocks start as a count of 0 and a null array; the array must be
			// created before any block is stored.
			lead_line_num = 0;
			lead_line = null;
			// pnt is allocated like the leader points, so every SxPos member of a new instance is
			// non-null.
			pnt = new SxPos();

		} // function SxGeomTol

		/// <summary>幾何公差枠のクラス</summary>
		public class TolFrame
		{
			/// <summary>幾何公差枠の枠番号</summary>
			public int no;
			/// <summary>同一枠内の１段か２段か　true:１段</summary>
			public bool is_one_step;
			/// <summary>幾何特性の記号の種別</summary>
			public int tol_mark;
			/// <summary>公差域の指定の変形記号</summary>
			public int tol_area_mark;
			/// <summary>データ参照部 データム参照記号部１（記号、補足記号を含む）</summary>
			public int datum1_mark;
			/// <summary>データ参照部 データム参照記号部２（記号、補足記号を含む）</summary>
			public int datum2_mark;
			/// <summary>データ参照部 データム参照記号部３（記号、補足記号を含む）</summary>
			public int datum3_mark;
			/// <summary>幾何偏差部 値前の記号１（記号、補足記号を含む）</summary>
			public int tol_value_mark1;
			/// <summary>幾何偏差部 値前の記号２（記号、補足記号を含む）</summary>
			public int tol_value_mark2;
			/// <summary>幾何偏差部 値前の記号３（記号、補足記号を含む）</summary>
			public int tol_value_mark3;
			/// <summary>幾何偏差部 値前の記号４（記号、補足記号を含む）</summary>
			public int tol_value_mark4;
			/// <summary>幾何偏差部 幾何偏差文字列</summary>
			public string str_tolvalue;
			/// <summary>幾何偏差部 設定値の後の修飾記号</summary>
			public string str_range;
			/// <summary>単一のデータム関連で設定可能な記号（径A等）</summary>
			public string str_part_tol;
			/// <summary>データ参照部 データム参照部１（文字列のみ）</summary>
			public string str_datum1;
			/// <summary>データ参照部 データム参照部２（文字列のみ）</summary>
			public string str_datum2;
			/// <summary>データ参照部 データム参照部３（文字列のみ）</summary>
			public string str_datum3;
			/// <summary>補足記載領域（主に英字又はアラビア数字）（二段目の記号等も含む）</summary>
			public string str_tol_note;
			/// <summary>補足記載領域 (漢字等 JISX0208 のユニコード)</summary>
			public string str_tol_utext;
			/// <summary>図形の囲み指示記号（菱形）のフラグ</summary>
			public bool circle_mark;

			/// <summary>幾何公差枠のクラスのコンストラクタ</summary>
			public TolFrame()
			{
				// A new frame is numbered 1, the same as frame_num's default.
				no = 1;
				// The default characteristic is TOL_MARK_LINE, which is 1, the lowest TOL_MARK_*
				// code.
				tol_mark = TOL_MARK_LINE;
				// true selects a single-row frame.
				is_one_step = true;
				// The zone symbol for none is 1, not 0, unlike TOL_EX_MARK_NONE, which is 0.
				// Testing tol_area_mark against 0 would never match this default.
				tol_area_mark = TOL_AREA_MARK_NONE;
				// Every datum and value mark code starts at 0.
				datum1_mark = 0;
				datum2_mark = 0;
				datum3_mark = 0;
				tol_value_mark1 = 0;
				tol_value_mark2 = 0;
				tol_value_mark3 = 0;
				tol_value_mark4 = 0;
				// Each text part starts as an empty string, so none is null on a new frame.
				str_tolvalue = "";
				str_range = "";
				str_part_tol = "";
				str_datum1 = "";
				str_datum2 = "";
				str_datum3 = "";
				str_tol_note = "";
				str_tol_utext = "";
				circle_mark = false;
			}
		}
	}
}
