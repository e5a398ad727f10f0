/*
 * Creates 3D points, lines, circles, arcs, cylinders, blocks, cones and prisms by formatting their
 * parameters into command lines. Each creator runs those lines through the shared SxCom object
 * from SxSys.getSxCom and casts what com.getEnt returns to SxEntSeg. Every public creator first
 * refuses the call when SxSys.isViewer() returns 1 and SxSys.check_viewer is set. Degree and
 * vector overloads turn their input into radian angles and delegate to the *Rad methods, which
 * validate sizes and send the orientation as six matrix components after @CHGTP1. The result is
 * read from the same com object right after exec, so exec and getEnt stay paired in that order. It
 * also declares the int codes for segment kinds, planes, text placement and other options.
 */
using System;
using System.Globalization;

namespace sxnet {
	//--------SxEntSeg-------------------------------------------------------
	/// <summary>
	/// 3次元図形を表す図形オブジェクト
	/// </summary>
	public partial class SxEntSeg : SxEnt {
		/// <summary>図形種別定義</summary>
		public const int SEGTYPE_POINT = 1;	///< 点
		/// <summary>
		/// The SEGTYPE_ codes are plain int constants and do not run in sequence (2 jumps to 5, 16
		/// jumps to 21), so nothing limits a stored code to the values listed here.
		/// </summary>
		public const int SEGTYPE_LINE = 2;		///< 直線
		public const int SEGTYPE_ARC = 5;			///< 円弧
		public const int SEGTYPE_CIR = 6;			///< 円
		internal const int SEGTYPE_FIL = 7;				// フィレット
		/// <summary>
		/// The internal ellipse codes 9 and 10 coexist with the public SEGTYPE_ELP (88) and
		/// SEGTYPE_ELPA (89), so a check for ellipses has to decide which numbering it accepts.
		/// </summary>
		internal const int SEGTYPE_OLD_ELP = 9;   // 楕円
		internal const int SEGTYPE_OLD_ELPA = 10; // 楕円弧
		internal const int SEGTYPE_CURV = 11;     // 曲線
		public const int SEGTYPE_OTHER_DRAW = 12;	///< その他製図SEG
		internal const int SEGTYPE_RECT = 13;     // 矩形
		public const int SEGTYPE_SYM = 14;		///< シンボル（記号）
		public const int SEGTYPE_APL = 15;		///< アプリケーション線
		public const int SEGTYPE_SPL = 16;		///< スプライン
		public const int SEGTYPE_TEXT = 21;		///< 文字
		public const int SEGTYPE_LBL = 22;		///< ラベル
		public const int SEGTYPE_CENL = 23;		///< 中心線
		public const int SEGTYPE_ARL = 24;		///< 矢印線
		public const int SEGTYPE_DLIN = 25;		///< 直線寸法
		public const int SEGTYPE_DANG = 26;		///< 角度寸法
		public const int SEGTYPE_DARC = 27;		///< 円弧寸法
		public const int SEGTYPE_FMRK = 28;		///< 枠マーク
		public const int SEGTYPE_DCHA = 29;		///< 面取り寸法
		/// <summary>
		/// SEGTYPE_BALL (34) and SEGTYPE_SPHR (72) carry the same description but are distinct
		/// codes, so a comparison against one never matches the other.
		/// </summary>
		public const int SEGTYPE_BALL = 34;	///< 球
		public const int SEGTYPE_DELTA = 37;	///< 変化記号
		public const int SEGTYPE_OTHER_DIM = 42;	///< その他寸法SEG
		public const int SEGTYPE_WELD = 43;	///< 溶接記号
		public const int SEGTYPE_LEAD = 44;	///< 引出線
		public const int SEGTYPE_GTOL = 45;	///< 幾何公差		
		public const int SEGTYPE_SMRK = 46;			///< 表面性状記号	
		public const int SEGTYPE_PCON = 63;		///< 射影円錐
		public const int SEGTYPE_PRSM = 64;		///< 射影角柱
		public const int SEGTYPE_LPRJ = 65;		///< ライン投影
		public const int SEGTYPE_EPRJ = 66;		///< 射影要素
		public const int SEGTYPE_ROT = 67;		///< 回転体
		public const int SEGTYPE_CONE = 68;		///< 円錐
		public const int SEGTYPE_PCYL = 70;		///< 射影円柱
		public const int SEGTYPE_CYL = 71;		///< 円柱
		public const int SEGTYPE_SPHR = 72;		///< 球
		public const int SEGTYPE_CAP = 73;		///< キャップ
		public const int SEGTYPE_TORUS = 74;	///< 円周体
		public const int SEGTYPE_BOX = 75;		///< 直方体
		public const int SEGTYPE_PRJT = 76;		///< 射影図形
		public const int SEGTYPE_SOLID = 85;	///< ソリッド
		public const int SEGTYPE_FCSOLID = 87;	///< FCソリッド
		public const int SEGTYPE_ELP = 88;		///< 楕円
		public const int SEGTYPE_ELPA = 89;		///< 楕円弧
		public const int SEGTYPE_MARK = 90;		///< マーク
		public const int SEGTYPE_HATCH = 92;	///< ハッチ
		public const int SEGTYPE_HATCH_EX = 94;	///< ハッチ境界
		/// <summary>
		/// The PLANE_ values 1 to 4 reuse numbers already held by segment codes (PLANE_XY equals
		/// SEGTYPE_POINT), so they form a separate value space and cannot be told apart from
		/// SEGTYPE_ values by number alone.
		/// </summary>
		public const int PLANE_XY = 1;		///< XY平面
		public const int PLANE_YZ = 2;		///< YZ平面
		public const int PLANE_ZX = 3;		///< ZX平面
		public const int PLANE_ANY = 4;		///< 任意平面
		internal const int SEGTYPE_DXLN = 98;	///< 無限長線
		/// <summary>
		/// The on-product variants use the 211 to 220 range, kept apart from the plain drafting
		/// codes 21 to 46.
		/// </summary>
		public const int SEGTYPE_MKUP = 211;			///< 製品上の製図SEG
		public const int SEGTYPE_MKUP_DLIN = 217;			///< 製品上の直線寸法
		public const int SEGTYPE_MKUP_DARC = 218;			///< 製品上の円弧寸法
		public const int SEGTYPE_MKUP_DANG = 219;			///< 製品上の角度寸法
		public const int SEGTYPE_MKUP_LBL = 220;			///< 製品上のラベル
	  /// <summary>
	  /// SEGTYPE_3DPARAM takes 77, which no other code in this class uses.
	  /// </summary>
	  internal const int SEGTYPE_3DPARAM = 77;				///< 部品表
		/// <summary>
		/// These aliases equal existing codes (LIN is 2, SMARK is 46, LDIM is 25), so a C# switch
		/// cannot list an alias and its target as separate cases; the compiler rejects duplicate
		/// labels.
		/// </summary>
		internal const int SEGTYPE_LIN = SEGTYPE_LINE;
		internal const int SEGTYPE_SMARK = SEGTYPE_SMRK;
		internal const int SEGTYPE_LDIM = SEGTYPE_DLIN;	// 直線寸法
		// 以下は最初のコミットに値が無いため、他の SEGTYPE_ と重ならない値を選んだ
		internal const int SEGTYPE_POLY = 3;			// 折れ線
		/// <summary>
		/// 31 to 33 sit in the free range between SEGTYPE_DCHA (29) and SEGTYPE_BALL (34), just as
		/// SEGTYPE_POLY's 3 sits between SEGTYPE_LINE (2) and SEGTYPE_ARC (5).
		/// </summary>
		internal const int SEGTYPE_DDIM = 31;		// 直径寸法
		internal const int SEGTYPE_RDIM = 32;		// 半径寸法
		internal const int SEGTYPE_DIMM = 33;		// 最大値寸法

		/// <summary>曲線種別</summary>
		public const int SPLINE_KIND_NORMAL = 1;		///< 通常曲線
		/// <summary>
		/// The SPLINE_KIND_, BLEND_, BOOL_ and SHELL_ groups each number from 1, so a value only
		/// has meaning together with its group.
		/// </summary>
		public const int SPLINE_KIND_PERIODIC = 2;	///< 周期曲線
		public const int SPLINE_KIND_FIXED = 3;			///< 端点固定曲線

		/// <summary>ブレンド指定</summary>
		public const int BLEND_BALL = 1;		///< ボール
		public const int BLEND_CHAMFER = 2;		///< 面取り

		/// <summary>ソリッド演算指定</summary>
		public const int BOOL_UNITE = 1;					///< 和演算
		public const int BOOL_SUBTRACT = 2;			///< 差演算
		public const int BOOL_INTERSECT = 3;		///< 積演算

		/// <summary>SHELL指定</summary>
		public const int SHELL_INNER = 1;		///< 内部指定
		public const int SHELL_OUTER = 2;		///< 外部指定
		public const int SHELL_BOTH = 3;		///< 外部内部指定

		/// <summary>寸法値計算用プレーン指定</summary>
		public const int DIM_WORD = 4;				///< ワーク座標
		/// <summary>
		/// DIM_WORD is 4, while its three numbered variants take 1 to 3.
		/// </summary>
		public const int DIM_WORD1 = 1;			///< ワーク座標Z方向axis上は視線方向
		public const int DIM_WORD2 = 2;			///< ワーク座標Z方向axis上は寸法線寸法方向
		public const int DIM_WORD3 = 3;			///< ワーク座標XY

		/// <summary>図形作成時の文字位置</summary>
		public const int TEXT_BASE_LT = 1;			///< 左上
		/// <summary>
		/// The TEXT_BASE_ codes lay out a 3 by 3 grid read row by row from the top: value = row × 3
		/// + column + 1 with both counted from 0, so centre-centre is 1 × 3 + 1 + 1 = 5 and
		/// bottom-right is 2 × 3 + 2 + 1 = 9.
		/// </summary>
		public const int TEXT_BASE_CT = 2;			///< 中上
		public const int TEXT_BASE_RT = 3;			///< 右上
		public const int TEXT_BASE_LC = 4;			///< 左中
		public const int TEXT_BASE_CC = 5;			///< 中中
		public const int TEXT_BASE_RC = 6;			///< 右中
		public const int TEXT_BASE_LB = 7;			///< 左下
		public const int TEXT_BASE_CB = 8;			///< 中下
		public const int TEXT_BASE_RB = 9;			///< 右下

		/// <summary>寸法値移動配置タイプ指定</summary>
		public const int TEXT_ARRANGE_AUTO = 1;		///< 自動配置
		public const int TEXT_ARRANGE_CENT = 2;		///< 中央配置
		public const int TEXT_ARRANGE_LEFT = 3;		///< 右配置
		public const int TEXT_ARRANGE_RIGHT = 4;	///< 左配置
		public const int TEXT_ARRANGE_TOP = 5;		///< 上配置
		public const int TEXT_ARRANGE_BOTTOM = 6;	///< 下配置

		// 寸法値/注筆記移動指定
		public const int MOVE_ANY = 1;		///< 任意方向移動
		public const int MOVE_HOR = 2;		///< 水平方向移動
		public const int MOVE_VER = 3;		///< 垂直方向移動

		// 寸法値リーダー矢印位置指定
		public const int ARROW_LEFT = 1;	///< 左矢印
		/// <summary>
		/// In the ARROW_ and ADDLINE_ groups the BOTH value 3 equals LEFT plus RIGHT (1 + 2).
		/// </summary>
		public const int ARROW_RIGHT = 2;	///< 右矢印
		public const int ARROW_BOTH = 3;	///< 両矢印

		// 寸法値付加線位置指定
		public const int ADDLINE_LEFT = 1;	///< 左付加線
		public const int ADDLINE_RIGHT = 2;	///< 右付加線
		public const int ADDLINE_BOTH = 3;	///< 両付加線

		// オプションジオメトリトリム指定
		public const int TRIM_ALL = 0;		///< 投影先全部にトリム適用
		/// <summary>
		/// TRIM_ALL is 0, making this the only option group here that starts at 0; TRIM_1 and
		/// TRIM_2 pick the first and second projection target.
		/// </summary>
		public const int TRIM_1 = 1;			///< 投影先の１番目にトリム適用
		public const int TRIM_2 = 2;			///< 投影先の２番目にトリム適用
		public const int TRIM_NONE = 3;		///< 投影先にトリム適用しない
		public const int TRIM_THIN = 4;			///< 細い投影線を生成する

		//----
		internal SxEntSeg () : base () {
		}

		/// <summary>
		/// Hands seg to the SxEnt base copy constructor and adds nothing of its own, so everything
		/// a copy carries comes from the base.
		/// </summary>
		internal SxEntSeg (SxEntSeg seg) : base (seg) {
		}

		/// <summary>
		/// 図形クラスのコピー
		/// </summary>
		internal override SxEnt copyObject () {
			// Goes through the SxEntSeg copy constructor, so the object returned through the SxEnt
			// signature can still be cast back to SxEntSeg by callers.
			return new SxEntSeg (this);
		}

		/// <summary>
		/// 図形の物理線コピーを作成
		/// </summary>
		internal SxEntSeg getFCDispSeg () {
			// Unlike the create methods, this runs without the viewer check and without try/catch,
			// so an exception from exec or from the cast reaches the caller unlogged.
			SxCom	com = SxSys.getSxCom ();
			string[] buf = new string[2];

			// The entity is named by its id, formatted with the invariant culture; KIND 9 selects
			// the copy mode named in the trailing comment.
			buf[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 9 .ENTID {0} :", this.id);	// FCコピー
			buf[1] = ";@JVEND";
			// The second exec argument is false here, while every create method in this file
			// passes true.
			com.exec (buf, false);

			// The cast throws InvalidCastException if getEnt returns an entity that is not an
			// SxEntSeg; a null result passes the cast as null.
			return (SxEntSeg)com.getEnt ();
		}

		/// <summary>
		/// 座標位置を指定して点を生成
		/// </summary>
		public static SxEntSeg createPoint3D (SxPos pnt) {
			try {
				// Throws only when isViewer() returns exactly 1 and check_viewer is on, so
				// clearing check_viewer lets a viewer session call the creators; inside the try
				// the SxException is logged by the first catch before being rethrown.
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				SxCom	com = SxSys.getSxCom ();
				// Five slots are allocated but only three are filled; the unfilled entries stay
				// null when the array reaches exec.
				string[] buf = new string[5];

				buf[0] = ";POINT3;SPEC .NCNT 1 ";						// 3次元点描画
				// F8 writes each coordinate with eight decimals and InvariantCulture forces '.' as
				// the separator, so x = 1.5 always becomes 1.50000000 even under a locale that
				// writes commas.
				buf[1] = string.Format (CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt.x, pnt.y, pnt.z);
				buf[2] = ";@JVEND";
				com.exec (buf, true);

				// The new entity is fetched from the same shared com object that just ran the
				// command.
				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				// Both catch branches log and then rethrow the same exception object, so callers
				// still receive the original exception type; the SxException branch precedes the
				// general one because it is more specific.
				SxException.writeLog (err);
				throw err;
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 2点間（座標指定）を結ぶ直線を３次元生成
		/// </summary>
		public static SxEntSeg createLine3D (SxPos pnt1, SxPos pnt2) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				// Five slots again, of which four are filled: the command line, the start point,
				// the end point and the terminator.
				string[] buf = new string[5];
				SxCom	com = SxSys.getSxCom ();
				SxSys.clear_str (buf);

				// The two @POS lines that follow give the start and then the end point; the
				// infinite-line creator differs only in ending with ULIN instead of LLIN;@IOFF
				// TRN.
				buf[0] = ";WIRE;BSLN3;PTP3;LLIN;@IOFF TRN";			// 3次元直線作成
				buf[1] = string.Format (
					CultureInfo.InvariantCulture, "@POS @HIT x {0:F8} y {1:F8} z {2:F8},",
					pnt1.x, pnt1.y, pnt1.z);
				buf[2] = string.Format (
					CultureInfo.InvariantCulture, "@POS @HIT x {0:F8} y {1:F8} z {2:F8},",
					pnt2.x, pnt2.y, pnt2.z);
				buf[3] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		///  起点と方向ベクトル，長さを指定して直線を生成
		/// </summary>
		/// <param name="sp">直線の始点（座標）</param>
		/// <param name="vec">直線の方向（ベクトル）</param>
		/// <param name="leng">直線の長さ</param>
		public static SxEntSeg createLine3D (SxPos sp, SxVec vec, double leng) {
			// The same guard also runs in the two-point overload this delegates to; here it sits
			// outside any try, so a failure at this point is not logged.
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			SxPos pos = new SxPos();

			SxVec v2 = new SxVec(vec);
			// Normalizing makes leng the true distance from sp whatever vec's magnitude: sp (1, 0,
			// 0), vec (0, 3, 4), leng 10 gives unit (0, 0.6, 0.8) and end point (1, 6, 8).
			v2.normalize ();

			// A negative leng places the end point behind sp, against vec's direction.
			pos.x = sp.x + v2.x * leng;
			pos.y = sp.y + v2.y * leng;
			pos.z = sp.z + v2.z * leng;

			return createLine3D (sp, pos);
		}

		/// <summary>
		/// 2点間（座標指定）を結ぶ無限長線を３次元生成
		/// </summary>
		public static SxEntSeg createLine3DInfinite (SxPos pnt1, SxPos pnt2) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				string[] buf = new string[5];
				SxCom	com = SxSys.getSxCom ();
				SxSys.clear_str (buf);

				// ULIN makes the line unbounded, so the two points below only fix its position and
				// direction, not its extent.
				buf[0] = ";WIRE;BSLN3;PTP3;ULIN";			// 3次元直線作成
				buf[1] = string.Format(
				 	CultureInfo.InvariantCulture, "@POS @HIT x {0:F8} y {1:F8} z {2:F8},",
				 	pnt1.x, pnt1.y, pnt1.z);
				buf[2] = string.Format(
				 	CultureInfo.InvariantCulture, "@POS @HIT x {0:F8} y {1:F8} z {2:F8},",
				 	pnt2.x, pnt2.y, pnt2.z);
				buf[3] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		///  起点と方向ベクトルを指定して無限長線を生成
		/// </summary>
		/// <param name="sp">無限長線の始点（座標）</param>
		/// <param name="vec">無限長線の方向（ベクトル）</param>
		public static SxEntSeg createLine3DInfinite (SxPos sp, SxVec vec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			SxPos pos = new SxPos();

			SxVec v2 = new SxVec(vec);
			v2.normalize ();

			// A fixed distance of 10 is enough because the second point only sets direction: sp
			// (0, 0, 0) with vec (5, 0, 0) gives a second point of (10, 0, 0).
			pos.x = sp.x + v2.x * 10;
			pos.y = sp.y + v2.y * 10;
			pos.z = sp.z + v2.z * 10;

			return createLine3DInfinite (sp, pos);
		}

		/// <summary>
		/// 中心と直径を指定して円を３次元作成
		/// </summary>
		public static SxEntSeg createCircle3D (SxPos center, double diameter) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				// Twenty slots are allocated and five are filled.
				string[] buf = new string[20];
				SxCom	com = SxSys.getSxCom ();

				int num = 0;
				SxSys.clear_str (buf);
				// DIA chooses diameter input, so the value written after .RAD on the next line is
				// the diameter exactly as passed, not halved.
				buf[num++] = ";WIRE;CIR31;DIA";							// 直径入力
				buf[num++] = string.Format(CultureInfo.InvariantCulture, ".RAD {0:F8}", diameter);	// 直径
				// The format has no placeholder, so this yields just ":" and the argument 0 is
				// ignored; the same pattern recurs in the solid creators below.
				buf[num++] = string.Format(CultureInfo.InvariantCulture, ":", 0);
				buf[num++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					center.x, center.y, center.z);
				buf[num++] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 中心、直径、面垂直ベクトルを指定して円を作成
		/// </summary>
		/// <param name="center">中心座標点</param>
		/// <param name="diameter">直径</param>
		/// <param name="nvec">法線ベクトル</param>
		public static SxEntSeg createCircle3D (
			SxPos center, double diameter, SxVec nvec) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				SxCom	com = SxSys.getSxCom ();
				string[] buf = new string[3];
				// The normal is normalized before being written, so only its direction matters:
				// (0, 0, 5) is sent as (0, 0, 1).
				SxVec    vec = new SxVec(nvec);
				vec.normalize ();

				/***************************
				* JVCIR3コマンド説明
				* .KIND	0
				* .CX	中心座標X
				* .CY	中心座標Y
				* .CZ	中心座標Z
				* .DIA	円の直径
				* .VX	平面の法線方向ベクトルX
				* .VY	平面の法線方向ベクトルY
				* .VZ	平面の法線方向ベクトルZ
				***************************/
				buf[0] = string.Format(
					CultureInfo.InvariantCulture, ";JVCIR3 .KIND 0"
					+ " .CX {0:F8} .CY {1:F8} .CZ {2:F8} .DIA {3:F8}",
					center.x, center.y, center.z, diameter);
				// Vector components use F15, seven more decimals than the F8 coordinates, so the
				// unit normal keeps fifteen decimal places.
				buf[1] = string.Format(
							CultureInfo.InvariantCulture, ".VX {0:F15} .VY {1:F15} .VZ {2:F15} :",
					                       vec.x, vec.y, vec.z);
				buf[2] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException sx_err) {
				SxException.writeLog (sx_err);
				throw sx_err;
			} catch (NullReferenceException) {
				// A NullReferenceException raised while building the command, for example from
				// reading a field of a null center, is replaced by an E_INVALID_VALUE SxException,
				// and this branch does not log it.
				throw SxException.createException (SxException.E_INVALID_VALUE);
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 中心、直径、面の法線ベクトル、始点用の方向ベクトル、終点用の方向ベクトルを指定して円弧を３次元生成
		/// </summary>
		/// <param name="center">中心座標点</param>
		/// <param name="diameter">直径</param>
		/// <param name="nvec">法線ベクトル</param>
		/// <param name="svec">始点の方向ベクトル</param>
		/// <param name="evec">終点の方向ベクトル</param>
		public static SxEntSeg createArc3D (
				SxPos center, double diameter, SxVec nvec, SxVec svec, SxVec evec) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				SxCom	com	= SxSys.getSxCom ();
				string[] buf = new string[6];
				// Only the normal is normalized; svec and evec are written as given, so their
				// lengths reach the command unchanged.
				SxVec v3 = new SxVec (nvec);
				v3.normalize ();

				// KIND 1 selects the arc form of JVCIR3, whereas the full circle above uses KIND
				// 0; the arc adds the .SVX/.EVX direction fields.
				buf[0] = string.Format(
						CultureInfo.InvariantCulture, ";JVCIR3 .KIND 1 .CX {0:F8} .CY {1:F8} .CZ {2:F8} ",	
						center.x, center.y, center.z); // 中心座標
				buf[1] = string.Format(
						CultureInfo.InvariantCulture, ".DIA {0:F8}", diameter);  // 円の直径
				buf[2] = string.Format(
						CultureInfo.InvariantCulture, ".VX {0:F15} .VY {1:F15} .VZ {2:F15}",
						v3.x, v3.y, v3.z);    // 直線平面の法線方向ベクトル
				buf[3] = string.Format(
						CultureInfo.InvariantCulture, ".SVX {0:F15} .SVY {1:F15} .SVZ {2:F15}",
						svec.x, svec.y, svec.z);  // 始点方向のベクトル
				buf[4] = string.Format(
						CultureInfo.InvariantCulture, ".EVX {0:F15} .EVY {1:F15} .EVZ {2:F15} :",
						evec.x, evec.y, evec.z);  // 終点方向のベクトル
				// All six slots are used; the colon closing the parameters sits at the end of the
				// evec line rather than on its own line.
				buf[5] = ";@JVEND" ;
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException sx_err) {
				SxException.writeLog (sx_err);
				throw (sx_err);
			} catch (NullReferenceException) {
				// As in the circle creator, a null argument becomes E_INVALID_VALUE without being
				// logged.
				throw SxException.createException (SxException.E_INVALID_VALUE);
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 座標位置、直径、高さ、回転角度（弧度法）を指定して円柱を３次元作成
		/// </summary>
		public static SxEntSeg createCylinder3DRad (
				SxPos pnt, double diameter, double height, double angx, double angy, double angz) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				string[] buf = new string[20];
				SxCom	com = SxSys.getSxCom ();
				// The matrix is built from the three radian angles before the size checks run;
				// only its vec[0] and vec[2] are used below.
				SxMatrix3 mat = new SxMatrix3 (angx, angy, angz);

				int num = 0;

				// Half the diameter must be at least 0.001, so the diameter must be at least
				// 0.002: 0.0015 halves to 0.00075 and is rejected, while the 9999999 upper bound
				// applies to the full diameter.
				if ((diameter * 0.5 < 0.001) || diameter > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				// Both bounds are inclusive: a height of 0.001 passes and 0.0009 fails.
				if (height < 0.001 || height > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);

				buf[num++] = ";PLAY;CYL;ARG;ZVC;DIA";						// 円柱ＰＥＧ
				// After @CHGTP1 come six "=" lines: the x, y and z of mat.vec[0], then those of
				// mat.vec[2]; vec[1] is never sent. F14 keeps fourteen decimals.
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "@CHGTP1", 0);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].z);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].z);
				// In this command the orientation lines come before DIAMET, HEIGHT and the ':'
				// line, which then lead into the base position.
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".DIAMET {0:F8}", diameter);	// 直径
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", height);		// 高さ
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ":", 0);
				buf[num++] = string.Format (
						 CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
				buf[num++] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (NullReferenceException) {
				// A NullReferenceException, for example from a null pnt, is reported as
				// E_INVALID_VALUE without logging.
				throw SxException.createException (SxException.E_INVALID_VALUE);
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 座標位置、直径、高さ、回転角度（度数法を指定して円柱を作成
		/// </summary>
		public static SxEntSeg createCylinder3D (SxPos pnt,
			double diameter, double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// Each angle is converted on its own with SxMatrix3.degToRad; all validation and
			// command building is left to createCylinder3DRad.
			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			return createCylinder3DRad (pnt, diameter, height, angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、直径、高さ、回転ベクトルを指定して円柱を作成
		/// </summary>
		public static SxEntSeg createCylinder3D (SxPos pnt, double diameter,
										double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot;
			// The matrix comes from zvec and xvec; if isRotation reports false,
			// SxException.createException(4) is thrown before any command runs.
			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			if (! mat.isRotation ()) throw SxException.createException (4);
			// The three angles from getEulerAngle are passed in order as angx, angy and angz.
			rot = mat.getEulerAngle ();

			return createCylinder3DRad (pnt, diameter, height, rot[0], rot[1], rot[2]);
		}

		/// <summary>
		/// 座標位置、幅、奥行き、高さ、回転角度（弧度法）を指定して直方体を作成
		/// </summary>
		public static SxEntSeg createBlock3DRad (
			SxPos pnt, double width, double depth, double height,
			double angx, double angy, double angz) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				string[] buf = new string[20];
				SxCom	com = SxSys.getSxCom ();
				SxMatrix3 mat = new SxMatrix3( angx, angy, angz );

				int num = 0;
				// Each dimension must lie between 0.001 and 9999999 inclusive; unlike the cylinder
				// diameter, nothing is halved, so a width of exactly 0.001 is accepted.
				if (width < 0.001 || width > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				if (depth < 0.001 || depth > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				if (height < 0.001 || height > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);

				// Here the dimensions and the ':' line come before @CHGTP1 and its six orientation
				// lines, the reverse of the cylinder command; DEPTH is written before WIDTH.
				buf[num++] = ";PLAY;BOX;ARG;VER;ZVC;@IOFF CUR";			// 直方体ＰＥＧ
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".DEPTH {0:F8}", depth);	// 奥行き
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".WIDTH {0:F8}", width);	// 幅
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", height);	// 高さ
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ":", 0);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "@CHGTP1", 0);
				// The same six components as in the cylinder: mat.vec[0] and then mat.vec[2],
				// fourteen decimals each.
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].z);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].z);
				buf[num++] = string.Format (
						CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
				buf[num++] = ";@JVEND";
				com.exec (buf, true);
				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (NullReferenceException) {
				throw SxException.createException (SxException.E_INVALID_VALUE);
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 座標位置、幅、奥行き、高さ、回転角度（度数法）を指定して直方体を作成
		/// </summary>
		public static SxEntSeg createBlock3D (SxPos pnt, double width, double depth,
			double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// The degree angles are converted one by one; createBlock3DRad performs all range
			// checks.
			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			return createBlock3DRad (pnt, width, depth, height, angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、幅、奥行き、高さ、回転ベクトルを指定して直方体を作成
		/// </summary>
		public static SxEntSeg createBlock3D (SxPos pnt,
			double width, double depth, double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot = new double[3];

			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			// The array allocated above is replaced by getEulerAngle's result; no isRotation test
			// is made here before the angles go to createBlock3DRad.
			rot = mat.getEulerAngle ();

			return createBlock3DRad (pnt, width, depth, height, rot[0], rot[1], rot[2]);
		}

		/// <summary>
		/// 座標位置、下面直径／中心点寸法、上面直径／角度、
		/// 上面直径指定かの真偽値、高さ、回転角度（弧度法）を指定して円錐を作成
		/// </summary>
		public static SxEntSeg createCone3DRad (SxPos pnt,
			double bottom_diameter, double val, bool  is_diameter,
			double height, double angx, double angy, double angz) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				string[] buf = new string[20];
				SxCom	com = SxSys.getSxCom ();
				SxMatrix3 mat = new SxMatrix3(angx, angy, angz );

				int num = 0;

				double top_diameter = 0;
				// val is the top diameter when is_diameter is true; otherwise it is an angle in
				// degrees by which each side leans in from the axis.
				if (is_diameter) {
					top_diameter = val;
				} else {
					double angle = val / 180.0 * Math.PI; // 度数→ラジアン
					// Each side moves inward by tan(angle) × height, so the diameter shrinks by
					// twice that: bottom 20, val 45, height 5 gives 20 − 1 × 5 × 2 = 10; val 60
					// with height 10 gives about 20 − 34.64 = −14.64, which the top_diameter check
					// below rejects.
					top_diameter = bottom_diameter - Math.Tan (angle) * height * 2.0;
					// The angle check runs after the computation but before anything uses it:
					// |val| above 89.999 is rejected, so 89.999 itself passes and 89.9995 does
					// not; a negative val widens the top.
					if (Math.Abs (val) > 90 - 0.001) {
						throw SxException.createException (SxException.E_INVALID_VALUE);
					}
				}

				if (height < 0.001 || height > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				// A top diameter of 0 is allowed, giving a pointed cone, as long as the bottom
				// passes the check two lines below.
				if (top_diameter < 0 || top_diameter > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				if (bottom_diameter < 0 || bottom_diameter > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				// At least one end radius must reach 0.001: bottom 0 with top 0.001 has radii 0
				// and 0.0005 and is rejected.
				if (bottom_diameter * 0.5 < 0.001 && top_diameter * 0.5 < 0.001) throw SxException.createException (SxException.E_INVALID_VALUE);

				if (is_diameter) {
					// ANG is turned off and val is sent as the top diameter, which here equals
					// top_diameter.
					buf[num++] = ";PLAY;CON;ARG;ZVC;@IOFF ANG";				// 上面の直径を指定
					buf[num++] = string.Format (CultureInfo.InvariantCulture, ".BOTOMR {0:F8}", bottom_diameter);	// 下面の直径
					buf[num++] = string.Format (CultureInfo.InvariantCulture, ".TOPR   {0:F8}", val);					// 上面の直径
				} else {
					// ANG is turned on and val goes out in degrees with twelve decimals; the
					// computed top_diameter only serves the range checks above, and the radian
					// value only fed Math.Tan.
					buf[num++] = ";PLAY;CON;ARG;ZVC;@ION ANG";				// 角度を指定
					buf[num++] = string.Format (CultureInfo.InvariantCulture, ".BOTOMR {0:F8}", bottom_diameter);	// 下面の直径
					buf[num++] = string.Format (CultureInfo.InvariantCulture, ".ANGLE   {0:F12}", val);				// 角度
				}
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", height);	// 高さ
				buf[num++] = string.Format (CultureInfo.InvariantCulture, ":", 0);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "@CHGTP1", 0);
				// Orientation goes out as in the block: mat.vec[0] then mat.vec[2], after the ':'
				// and @CHGTP1 lines.
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].z);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].x);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].y);
				buf[num++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].z);
				buf[num++] = string.Format (
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
				buf[num++] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			} catch (SxException err) {
				SxException.writeLog (err);
				throw err;
			} catch (NullReferenceException) {
				// A null pnt or other NullReferenceException is turned into E_INVALID_VALUE
				// without logging.
				throw SxException.createException (SxException.E_INVALID_VALUE);
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 座標位置、下面直径／中心点寸法、上面直径／角度、
		/// 上面直径指定かの真偽値、高さ、回転角度（度数法）を指定して円錐を作成
		/// </summary>
		public static SxEntSeg createCone3D (SxPos pnt,
			double bottom_diameter, double val, bool  is_diameter, double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// Converts the three angles to radians and leaves every check to the radian overload.
			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			return createCone3DRad (pnt, bottom_diameter, val, is_diameter, height, angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、下面直径／中心点寸法、上面直径／角度、
		/// 上面直径指定かの真偽値、高さ、回転ベクトルを指定して円錐を作成
		/// </summary>
		public static SxEntSeg createCone3D (SxPos pnt,
			double bottom_diameter, double val, bool  is_diameter,
			double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot = new double[3];

			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			// A matrix that fails isRotation is rejected with SxException.createException(4)
			// before any angle is extracted.
			if (! mat.isRotation ()) throw SxException.createException (4);
			rot = mat.getEulerAngle ();

			return createCone3DRad (pnt, bottom_diameter, val, is_diameter,
									height, rot[0], rot[1], rot[2]);
		}

		/// <summary>
		/// 座標位置、下面直径、上面直径、高さ、回転角度（弧度法）を指定して円錐台を作成
		/// </summary>
		public static SxEntSeg createCone3DRad (SxPos pnt, double bottom_diameter,
			double top_diameter, double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// The frustum form is the diameter form with is_diameter fixed to true, so
			// top_diameter goes out unchanged as .TOPR.
			return createCone3DRad (pnt, bottom_diameter, top_diameter, true,
									height, angx, angy, angz);
		}

		/// <summary>
		/// 座標位置、下面直径、上面直径、高さ、回転角度（度数法）を指定して円錐台を作成
		/// </summary>
		public static SxEntSeg createCone3D (SxPos pnt, double bottom_diameter,
			double top_diameter, double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			// Converts the degrees and calls the eight-argument radian overload with is_diameter
			// set to true.
			return createCone3DRad(pnt, bottom_diameter, top_diameter, true, height,
								  angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、下面直径、上面直径、高さ、回転ベクトルを指定して円錐台を作成
		/// </summary>
		public static SxEntSeg createCone3D (SxPos pnt, double bottom_diameter,
			double top_diameter, double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot = new double[3];

			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			// Same isRotation test as the other vector overloads; the Euler angles then go to the
			// diameter form of createCone3DRad.
			if (! mat.isRotation ()) throw SxException.createException (4);
			rot = mat.getEulerAngle ();

			return createCone3DRad (pnt, bottom_diameter, top_diameter, true,
									height, rot[0], rot[1], rot[2]);
		}

		/// <summary>
		/// 座標位置、分割数、直径／１辺長寸法、直径指定かの真偽値、高さ、回転角度（弧度法）
		/// を指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3DRad (SxPos pnt, int num, double length,
				bool  is_diameter, double height, double angx, double angy, double angz) {
			try {
				if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
					throw SxException.createException (SxException.E_VP_FUNCUSE);
				}
				// Fifty slots are allocated, but only fourteen lines are ever written in either
				// branch.
				string[] buf = new string[50];
				SxCom	com = SxSys.getSxCom ();
				SxMatrix3 mat = new SxMatrix3(angx, angy, angz );

				int i = 0;

				// The face count must be from 3 to 32 inclusive.
				if (num < 3 || num > 32) throw SxException.createException (SxException.E_INVALID_VALUE);
				if (height < 0.001 || height > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);

				if (is_diameter) {
					if (length * 0.5 < 0.001 || length > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				} else {
					// A face-center distance is scaled by 1 / cos(π / num) and then checked with
					// the diameter rules: num 4 and length 10 give 10 / 0.7071 ≈ 14.142, and num 3
					// doubles the value; len_d is used only in this check.
					double len_d = length / Math.Cos (Math.PI / num);	// 面の底辺長さ→直径で通すので。
					if (len_d * 0.5 < 0.001 || len_d > 9999999.0) throw SxException.createException (SxException.E_INVALID_VALUE);
				}

				if (is_diameter) {
					buf[i++] = ";PLAY;HED;ARG;ZVC;DIA";						// 直径値入力
					// d2 pads the count to two digits, so 3 goes out as "03" and 32 as "32".
					buf[i++] = string.Format (CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);		// 分割数
					buf[i++] = string.Format (CultureInfo.InvariantCulture, ".DIAMET {0:F8}", length);	// 直径
				} else {
					buf[i++] = ";PLAY;HED;ARG;ZVC;FLN";						// 面中心点距離入力
					buf[i++] = string.Format (CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);		// 分割数
					// FACDST receives the length as passed, not the rescaled len_d.
					buf[i++] = string.Format (CultureInfo.InvariantCulture, ".FACDST {0:F8}", length);	// 面中心点距離
				}
				buf[i++] = string.Format (CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", height);	// 高さ
				buf[i++] = string.Format (CultureInfo.InvariantCulture, ":", 0);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "@CHGTP1", 0);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].x);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].y);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[0].z);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].x);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].y);
				buf[i++] = string.Format (CultureInfo.InvariantCulture, "={0:F14}", mat.vec[2].z);
				buf[i++] = string.Format (
							CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
				buf[i++] = ";@JVEND";
				com.exec (buf, true);

				return (SxEntSeg)com.getEnt ();

			}catch (SxException err) {
				// This method has no NullReferenceException branch, so a null pnt reaches the
				// general catch and is logged and rethrown as the original NullReferenceException.
				SxException.writeLog (err);
				throw err;
			} catch (Exception err) {
				SxException.writeLog (err);
				throw err;
			}
		}

		/// <summary>
		/// 座標位置、分割数、直径／１辺長寸法、直径指定かの真偽値、高さ、回転角度（度数法）を指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3D (SxPos pnt, int num, double length,
			  bool is_diameter, double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// The degree angles are converted individually; createPrism3DRad applies the
			// face-count and size checks.
			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			return createPrism3DRad (pnt, num, length, is_diameter, height, angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、分割数、直径／１辺長寸法、直径指定かの真偽値、高さ、回転ベクトルを指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3D (SxPos pnt, int num, double length,
			  bool  is_diameter, double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot = null;

			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			// A non-rotation matrix is rejected with SxException.createException(4) before
			// getEulerAngle is called.
			if (!mat.isRotation ()) throw SxException.createException (4);
			rot = mat.getEulerAngle ();

			return createPrism3DRad (pnt, num, length, is_diameter, height, rot[0], rot[1], rot[2]);
		}

		/// <summary>
		/// 座標位置、分割数、直径寸法、高さ、回転角度（弧度法）を指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3DRad (SxPos pnt, int num, double diameter,
								double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// This overload fixes is_diameter to true, so diameter goes through the DIA branch and
			// the diameter checks.
			return createPrism3DRad (pnt, num, diameter, true, height, angx, angy, angz);
		}

		/// <summary>
		/// 座標位置、分割数、直径寸法、高さ、回転角度（度数法）を指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3D (SxPos pnt, int num, double diameter,
									double height, double angx, double angy, double angz) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			// Converts to radians and calls the full radian overload with is_diameter set to true.
			double angx_r = SxMatrix3.degToRad(angx);
			double angy_r = SxMatrix3.degToRad(angy);
			double angz_r = SxMatrix3.degToRad(angz);
			return createPrism3DRad (pnt, num, diameter, true, height, angx_r, angy_r, angz_r);
		}

		/// <summary>
		/// 座標位置、分割数、直径寸法、高さ、回転ベクトルを指定して角柱／稜柱を作成
		/// </summary>
		public static SxEntSeg createPrism3D (SxPos pnt, int num, double diameter,
					double height, SxVec zvec, SxVec xvec) {
			if (SxSys.isViewer () == 1 && SxSys.check_viewer) {
				throw SxException.createException (SxException.E_VP_FUNCUSE);
			}

			double[] rot = null;

			// The zvec/xvec matrix is checked with isRotation, and its Euler angles feed the
			// diameter form of createPrism3DRad.
			SxMatrix3 mat = new SxMatrix3 (zvec, xvec);
			if (!mat.isRotation ()) throw SxException.createException (4);
			rot = mat.getEulerAngle ();

			return createPrism3DRad (pnt, num, diameter, true, height, rot[0], rot[1], rot[2]);
		} // end createPrism3D (
	} // end SxEntSeg

}
