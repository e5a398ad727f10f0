namespace sxnet
{
	/// <summary>
	/// CADの応答（sx_ent, sx_entinf, sx_inf_vs …）の属性値を読むための定義
	/// </summary>
	internal static class SxDefS
	{
		/// <summary>sx_ent の kind 属性</summary>
		internal enum Ent {
			SEG		= 0,	// SxCom.KIND_SEG
			RPART	= 1,	// SxCom.KIND_RPART
			GRP		= 2,	// SxCom.KIND_GRP
			REFER	= 3,	// SxCom.KIND_REFER
			PART	= 6,	// SxCom.KIND_PART
		}

		/// <summary>sx_entinf の kind 属性（CAD側の要素種別）。ここに無い種別はそのまま SxInfEnt.kind になる</summary>
		internal enum EntInfKind {
			SEG				= SxInfEnt.KIND_SEGMENT,
			GRP				= SxInfEnt.KIND_GROUP,
			PART			= SxInfEnt.KIND_PART,
			// 以下は最初のコミットに値が無いため、KIND_ と重ならない値を選んだ
			BLOCK_REF		= 4,
			STANDARD_PARTS	= 5,
			DIM				= 7,
		}

		/// <summary>SxInfEnt.kind に入れる値</summary>
		internal enum ItemType {
			SEG		= SxInfEnt.KIND_SEGMENT,
			RGRP	= SxInfEnt.KIND_RPART,
			GRP		= SxInfEnt.KIND_GROUP,
			PART	= SxInfEnt.KIND_PART,
			// 最初のコミットに値が無いため、他の種別と重ならない値を選んだ
			DIM		= 7,
		}

		/// <summary>sx_entinf の grp_kind 属性</summary>
		internal enum GrpKind {
			GRP = 0,
		}

		/// <summary>sx_entinf の dim 属性（SxInfEnt.dim：3次元なら3、2次元なら2）</summary>
		internal enum ItemDim {
			I3D = 3,
		}

		/// <summary>CADが返す基本ビューの名前（SxVS.getViewName と同じ）</summary>
		internal static class VS_NAME {
			internal const string XY	= "!XY";	// 正面図
			internal const string RXY	= "!X-Y";	// 背面図
			internal const string RXZ	= "!-XZ";	// 平面図
			internal const string XZ	= "!XZ";	// 下面図
			internal const string RYZ	= "!-YZ";	// 左側面図
			internal const string YZ	= "!YZ";	// 右側面図
		}

		/// <summary>SxInfVS.view_type（SxVS.VIEW_ と同じコード。名前との対応は SxCom の sx_inf_vs）</summary>
		internal enum ViewType {
			I3D	= SxVS.VIEW_FRONT,
			XZ	= SxVS.VIEW_TOP,
			RXZ	= SxVS.VIEW_BOTTOM,
			YZ	= SxVS.VIEW_RIGHT,
			RYZ	= SxVS.VIEW_LEFT,
			RXY	= SxVS.VIEW_BACK,
		}

		internal enum ENTITY {
			// 部品の要素型：最初のコミットに値が無いため、SEGTYPE_ と重ならない値を選んだ
			PART			= 100,
			MARK_METALMARK	= SxGeomSymbol.SYMBOL_METAL,
			MARK_HEATMARK	= SxGeomSymbol.SYMBOL_R5,	// 熱処理記号
		}

		/// <summary>引出し線の矢印（データム）</summary>
		internal enum DraftDEF {
			LEADAROW_DATUM0_SEL604 = 604,
			LEADAROW_DATUM1_SEL605 = 605,
		}

		internal enum Term {
			NONE = 0,	// 矢印なし
		}
	}

	/// <summary>
	/// 要素の型（SxEnt.Type）。SxEntSeg.SEGTYPE_ と同じコード
	/// </summary>
	internal enum SxEntType
	{
		E_TYPE_POINT		= SxEntSeg.SEGTYPE_POINT,
		E_TYPE_LINE			= SxEntSeg.SEGTYPE_LINE,
		E_TYPE_CIRCLE		= SxEntSeg.SEGTYPE_CIR,
		E_TYPE_TEXT			= SxEntSeg.SEGTYPE_TEXT,
		E_TYPE_PRISM		= SxEntSeg.SEGTYPE_PRSM,
		E_TYPE_CONE			= SxEntSeg.SEGTYPE_CONE,
		E_TYPE_CYLINDER		= SxEntSeg.SEGTYPE_CYL,
		E_TYPE_SPHERE		= SxEntSeg.SEGTYPE_SPHR,
		E_TYPE_BOX			= SxEntSeg.SEGTYPE_BOX,
		E_TYPE_JOINING		= SxEntSeg.SEGTYPE_SOLID,
		E_TYPE_ELLIPSE		= SxEntSeg.SEGTYPE_ELP,
		// 以下は SEGTYPE_ に無い形状：最初のコミットに値が無いため、SEGTYPE_ と重ならない値を選んだ
		E_TYPE_CHAMFERBOX	= 1001,
		E_TYPE_EQUTWOPRISM	= 1002,
		E_TYPE_TETRAHEDRON	= 1003,
		E_TYPE_SLOPINGBOX	= 1004,
	}

	/// <summary>
	/// 寸法の端末記号（オプションの mark1, mark2）
	/// </summary>
	public static class SxEnumTerminalMark
	{
		public const int NonMark	= 0;	// 付加記号なし
		public const int OpenMark	= 3;	// 半径の標準記号（mark2 で種類を選ぶ）
		public const int MMarkType1	= 6;	// 面幅記号
		public const int Nin_Kuti	= 9;	// 任意文字
		// mark2
		public const int Senka_1	= 1;
		public const int Senka_2	= 2;
	}
}
