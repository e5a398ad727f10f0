/*
 * Holds the option flags and state records of the sxnet layer, plus a 3×3 matrix type.
 * SxInfSearchEntType owns three flag groups (drawing, drafting and solid kinds). Its reset passes
 * one value to all three groups, and setStatus routes a numeric entity code to a single flag.
 * SxInfSearchLineStyle and SxInfSearchLineWidth keep their flags in fixed-length bool arrays. The
 * Inf record classes each have an internal default constructor and a public copy constructor.
 * SxInfSys, SxInfVS and SxInfWindow rebuild most nested objects through those objects' own copy
 * constructors, while SxInfSelect shares every reference it holds. SxMatrix3 stores three axis
 * vectors; its multi overloads, inverse, rotation test and Euler conversions all read and write
 * them as the matrix's columns.
 */
namespace sxnet
{
    using System;

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする図形種類を管理するクラス。
    /// onがtrueの図形を対象とする、onがfalseの図形を除外する、を指示する。
    /// </summary>
    public class SxInfSearchEntType
    {
        /// <summary>
        /// The constructor replaces all three groups with fresh objects. reset and setStatus then
        /// write through them with no null checks, so each group must stay non-null for those calls
        /// to work.
        /// </summary>
        public SxInfSearchEntTypeDraw draw = null;
        public SxInfSearchEntTypeDraft draft = null;
        public SxInfSearchEntTypeSolid solid = null;

        /// <summary>
        /// Each group's constructor clears its own flags, so a new instance includes no kind at all
        /// until reset(true) or setStatus turns flags on.
        /// </summary>
        public SxInfSearchEntType()
        {
            this.draw = new SxInfSearchEntTypeDraw();
            this.draft = new SxInfSearchEntTypeDraft();
            this.solid = new SxInfSearchEntTypeSolid();
        }
        /// <summary>
        /// Passes the same value to all three groups, so reset(true) includes every drawing,
        /// drafting and solid kind and reset(false) excludes them all. Calling reset(false) and
        /// then setStatus for chosen codes leaves only those kinds switched on.
        /// </summary>
        public void reset(bool onoff)
        {
            this.draw.reset(onoff);
            this.draft.reset(onoff);
            this.solid.reset(onoff);
        }
        #region " public method "

        /// <summary>
        /// enttypの図形を対象とするかしないかを設定する
        /// </summary>
        /// <param name="enttyp">図形タイプ</param>
        /// <param name="onoff">true:対象 false;除外</param>
        public void setStatus(int enttyp, bool onoff)
        {
            // The codes are not grouped by number; drawing, drafting and solid codes are
            // interleaved. For example, setStatus(2, true) sets draw.line, setStatus(15, true)
            // sets draft.apl_dim, and setStatus(72, false) clears solid.sphere. Calling twice with
            // the same code simply overwrites the flag, so the last call wins.
            switch (enttyp)
            {
                case 1:
                    this.draw.point = onoff;
                    break;
                case 2:
                    this.draw.line = onoff;
                    break;
                case 6:
                    this.draw.circle = onoff;
                    break;
                case 5:
                    this.draw.arc = onoff;
                    break;
                case 88:
                    this.draw.ellipse = onoff;
                    break;
                case 89:
                    this.draw.elparc = onoff;
                    break;
                case 16:
                    this.draw.spline = onoff;
                    break;
                // This is the only code that writes two flags. Setting it always gives refer_vs
                // and refer_model the same value; setting them separately means assigning the
                // fields of draw directly.
                case 203:
                    this.draw.refer_vs = onoff;
                    this.draw.refer_model = onoff;
                    break;
                case 90:
                    this.draw.mark = onoff;
                    break;
                case 12:
                    this.draw.other_draw = onoff;
                    break;
                case 25:
                    this.draft.length_dim = onoff;
                    break;
                case 26:
                    this.draft.angle_dim = onoff;
                    break;
                case 27:
                    this.draft.radial_dim = onoff;
                    break;
                case 29:
                    this.draft.chamfer_dim = onoff;
                    break;
                case 15:
                    this.draft.apl_dim = onoff;
                    break;
                case 24:
                    this.draft.arclength_dim = onoff;
                    break;
                case 22:
                    this.draft.note = onoff;
                    break;
                case 34:
                    this.draft.balloon = onoff;
                    break;
                case 44:
                    this.draft.arrow = onoff;
                    break;
                case 21:
                    this.draft.text = onoff;
                    break;
                case 14:
                    this.draft.symbol = onoff;
                    break;
                case 92:
                    this.draft.hatch = onoff;
                    break;
                case 94:
                    this.draft.hatch_ex = onoff;
                    break;
                case 28:
                    this.draft.fmark = onoff;
                    break;
                case 46:
                    this.draft.smark = onoff;
                    break;
                case 45:
                    this.draft.geotol = onoff;
                    break;
                case 43:
                    this.draft.weld = onoff;
                    break;
                case 37:
                    this.draft.delta = onoff;
                    break;
                case 211:
                    this.draft.markup = onoff;
                    break;
                case 42:
                    this.draft.other_dim = onoff;
                    break;
                case 67:
                    this.solid.rot = onoff;
                    break;
                case 68:
                    this.solid.cone = onoff;
                    break;
                case 63:
                    this.solid.pcon = onoff;
                    break;
                case 64:
                    this.solid.prsm = onoff;
                    break;
                case 70:
                    this.solid.pcyl = onoff;
                    break;
                    
                case 71:
                    this.solid.cyl = onoff;
                    break;
                case 72:
                    this.solid.sphere = onoff;
                    break;
                case 73:
                    this.solid.cap = onoff;
                    break;
                case 74:
                    this.solid.torus = onoff;
                    break;
                case 75:
                    this.solid.box = onoff;
                    break;
                case 76:
                    this.solid.prjt = onoff;
                    break;
                case 65:
                    this.solid.lprj = onoff;
                    break;
                case 66:
                    this.solid.eprj = onoff;
                    break;
                case 85:
                    this.solid.solid = onoff;
                    break;
                case 87:
                    this.solid.fcsolid = onoff;
                    break;
                case 98:
                    this.solid.old_dim = onoff;
                    break;
                // Any code with no case, such as 3 or a negative number, lands here and changes
                // nothing. The method has no return value or exception to report that the code was
                // unknown.
                default:
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする図形ドラフト種類を管理するクラスです。
    /// </summary>
    public class SxInfSearchEntTypeDraft
    {
        /// <summary>
        /// There are twenty drafting flags, and each is written by exactly one setStatus code. They
        /// are plain public fields, so callers may also set them directly without going through a
        /// code.
        /// </summary>
        public bool length_dim;     //!< 線分寸法
        public bool angle_dim;      //!< 角度寸法
        public bool radial_dim;     //!< 半径寸法
        public bool chamfer_dim;    //!< 面取り寸法
        public bool apl_dim;        //!< 2点指示寸法
        public bool arclength_dim;  //!<円弧長寸法
        public bool note;           //!< 注記文字
        public bool balloon;        //!< 符番
        public bool arrow;          //!< 引出線
        public bool text;           //!< 文字列
        public bool symbol;         //!< 記号
        public bool hatch;          //!< ハッチング
        public bool hatch_ex;       //!< ハッチング
        public bool fmark;          //!< データムフレーム
        public bool smark;          //!< データムフレームの付記記号
        public bool geotol;         //!< 幾何公差記入枠
        public bool weld;           //!< 溶接記号
        public bool delta;          //!< デルタ寸法
        public bool markup;         //!< マークアップ図形
        public bool other_dim;      //!< その他の寸法

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        public SxInfSearchEntTypeDraft()
        {
            // These assignments repeat the default value of a bool field. A flag added to this
            // class must also be added to reset, and given a case in setStatus if a code should
            // reach it.
            this.length_dim = false;        //!< 線分寸法
            this.angle_dim = false;         //!< 角度寸法
            this.radial_dim = false;        //!< 半径寸法
            this.chamfer_dim = false;       //!< 面取り寸法
            this.apl_dim = false;           //!< 2点指示寸法
            this.arclength_dim = false;     //!< 円弧長寸法
            this.note = false;              //!< 注記文字
            this.balloon = false;           //!< 符番
            this.arrow = false;             //!< 引出線
            this.text = false;              //!< 文字列
            this.symbol = false;            //!< 記号
            this.hatch = false;             //!< ハッチング
            this.hatch_ex = false;          //!< ハッチング
            this.fmark = false;             //!< データムフレーム
            this.smark = false;             //!< データムフレームの付記記号
            this.geotol = false;            //!< 幾何公差記入枠
            this.delta = false;             //!< デルタ寸法
            this.weld = false;              //!< 溶接記号
            this.markup = false;            //!< マークアップ図形
            this.other_dim = false;         //!< その他の寸法
        }
        #endregion

        #region " public method "
        /// <summary>
        /// 全ての図形の対象化、非対象化を指示する
        /// </summary>
        /// <param name="onoff">true：対象 false:除外</param>
        public void reset(bool onoff)
        {
            // reset assigns every one of the twenty flags. A field left out of this list would
            // keep its old value after reset(true) or reset(false).
            this.length_dim = onoff;        //!< 線分寸法
            this.angle_dim = onoff;         //!< 角度寸法
            this.radial_dim = onoff;        //!< 半径寸法
            this.chamfer_dim = onoff;       //!< 面取り寸法
            this.apl_dim = onoff;           //!< 2点指示寸法
            this.arclength_dim = onoff;     //!< 円弧長寸法
            this.note = onoff;              //!< 注記文字
            this.balloon = onoff;           //!< 符番
            this.arrow = onoff;             //!< 引出線
            this.text = onoff;              //!< 文字列
            this.symbol = onoff;            //!< 記号
            this.hatch = onoff;             //!< ハッチング
            this.hatch_ex = onoff;          //!< ハッチング
            this.fmark = onoff;             //!< データムフレーム
            this.smark = onoff;             //!< データムフレームの付記記号
            this.geotol = onoff;            //!< 幾何公差記入枠
            this.delta = onoff;             //!< デルタ寸法
            this.weld = onoff;              //!< 溶接記号
            this.markup = onoff;            //!< マークアップ図形
            this.other_dim = onoff;         //!< その他の寸法
        }
        #endregion
    }

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする図形線画種類を管理するクラスです。
    /// </summary>
    public class SxInfSearchEntTypeDraw
    {
        /// <summary>
        /// There are eleven drawing flags. All of them except refer_vs and refer_model have a
        /// setStatus code of their own; those two share one code.
        /// </summary>
        public bool point;        //!< 点
        public bool line;         //!< 線分
        public bool circle;       //!< 円
        public bool arc;          //!< 円弧
        public bool ellipse;      //!< 楕円
        public bool elparc;       //!< 楕円弧
        public bool spline;       //!< スプライン曲線
        public bool refer_vs;     //!< VSからの参照図形
        public bool refer_model;  //!< モデルからの参照図形
        public bool mark;         //!< マーク図形
        public bool other_draw;   //!< その他の線画図形

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        public SxInfSearchEntTypeDraw()
        {
            // Every flag starts excluded, matching the other two groups, so a new
            // SxInfSearchEntType begins with nothing included.
            this.point = false;
            this.line = false;
            this.circle = false;
            this.arc = false;
            this.ellipse = false;
            this.elparc = false;
            this.spline = false;
            this.refer_vs = false;
            this.refer_model = false;
            this.mark = false;
            this.other_draw = false;
        }
        #endregion

        #region " public method "
        /// <summary>
        /// 全ての図形の対象化、非対象化を指示する
        /// </summary>
        /// <param name="onoff">true：対象 false:除外</param>
        public void reset(bool onoff)
        {
            // reset covers all eleven flags, including both reference flags, so the pair ends up
            // equal after any reset.
            this.point = onoff;
            this.line = onoff;
            this.circle = onoff;
            this.arc = onoff;
            this.ellipse = onoff;
            this.elparc = onoff;
            this.spline = onoff;
            this.refer_vs = onoff;
            this.refer_model = onoff;
            this.mark = onoff;
            this.other_draw = onoff;
        }
        #endregion
    }

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする図形立体種類を管理するクラスです。
    /// </summary>
    public class SxInfSearchEntTypeSolid
    {
        /// <summary>
        /// There are sixteen solid flags, and each is written by exactly one setStatus code.
        /// </summary>
        public bool rot;         //!< 回転体
        public bool cone;        //!< 円錐
        public bool pcon;        //!< 射影円錐
        public bool prsm;        //!< 角錐
        public bool pcyl;        //!< 射影円錐
        public bool cyl;         //!< 円柱
        public bool sphere;      //!< 球
        public bool cap;         //!< 球
        public bool torus;       //!< 回転トーラス
        public bool box;         //!< 直方体
        public bool prjt;        //!< 射影立体
        public bool lprj;        //!< 平行射影立体
        public bool eprj;        //!< 円形射影立体
        public bool solid;       //!< B-rep立体
        public bool fcsolid;     //!< フィーチャ立体
        public bool old_dim;     //!< 立体に関連した旧形式寸法

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        public SxInfSearchEntTypeSolid()
        {
            // Unlike the other two groups, these assignments omit this.; the fields are still the
            // instance's own, and the effect is the same.
            rot = false;
            cone = false;
            pcon = false;
            prsm = false;
            pcyl = false;
            cyl = false;
            sphere = false;
            cap = false;
            torus = false;
            box = false;
            prjt = false;
            lprj = false;
            eprj = false;
            solid = false;
            fcsolid = false;
            old_dim = false;
        }
        #endregion

        #region " public method "
        /// <summary>
        /// 全ての図形の対象化、非対象化を指示する
        /// </summary>
        /// <param name="onoff">true：対象 false:除外</param>
        public void reset(bool onoff)
        {
            // reset assigns all sixteen solid flags. A new solid kind must be listed here for
            // reset to reach it.
            this.rot = onoff;
            this.cone = onoff;
            this.pcon = onoff;
            this.prsm = onoff;
            this.pcyl = onoff;
            this.cyl = onoff;
            this.sphere = onoff;
            this.cap = onoff;
            this.torus = onoff;
            this.box = onoff;
            this.prjt = onoff;
            this.lprj = onoff;
            this.eprj = onoff;
            this.solid = onoff;
            this.fcsolid = onoff;
            this.old_dim = onoff;
        }
        #endregion
    }

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする図形タイプを管理するクラス。
    /// onがtrueの図形を対象とする、onがfalseの図形を除外する、を指示する。
    /// </summary>
    public class SxInfSearchLineStyle
    {
        /// <summary>
        /// The array holds seven flags, indexed 0 to 6, and all start false. Callers index it
        /// directly, so an index of 7 or more throws IndexOutOfRangeException.
        /// </summary>
        public bool[] status = null;

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        public SxInfSearchLineStyle()
        {
            // The length is fixed here, and both the constructor loop and reset go by
            // status.Length rather than by 7.
            this.status = new bool[7];

            // A new bool array is already all false; the loop states the starting state explicitly
            // and matches reset.
            for (int i = 0; i < this.status.Length; i++)
            {
                this.status[i] = false;
            }           
        }
        #endregion

        #region " public method "
        /// <summary>
        /// 全ての図形の対象化、非対象化を指示する
        /// </summary>
        /// <param name="onoff">true：対象 false:除外</param>
        public void reset(bool onoff)
        {
            // Bounded by status.Length, so reset still covers every element if status is replaced
            // with an array of another size. If status is set to null, it throws
            // NullReferenceException.
            for (int i = 0; i < this.status.Length; i++)
            {
                this.status[i] = onoff;
            }
        }
        #endregion
    }

    /// <summary>
    /// 図形検索点と図形の距離を求める際に対象とする線幅を管理するクラス。
    /// onがtrueの線幅を対象とする、onがfalseの線幅を除外する、を指示する。
    /// </summary>
    public class SxInfSearchLineWidth
    {
        /// <summary>
        /// The array holds four flags, indexed 0 to 3, all excluded at first. It is public and
        /// directly indexed, in the same way as the line-style flags.
        /// </summary>
        public bool[] status = null;

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        public SxInfSearchLineWidth()
        {
            // The length of four is fixed only here; the other loops follow status.Length.
            this.status = new bool[4];

            for (int i = 0; i < this.status.Length; i++)
            {
                this.status[i] = false;
            }
        }
        #endregion

        #region " public method "
        /// <summary>
        /// 全ての図形の対象化、非対象化を指示する
        /// </summary>
        /// <param name="onoff">true：対象 false:除外</param>
        public void reset(bool onoff)
        {
            // reset(true) includes all four widths; reset(false) excludes all four.
            for (int i = 0; i < this.status.Length; i++)
            {
                this.status[i] = onoff;
            }
        }
        #endregion
    }

    /// <summary>
    /// udfSxInfSelect に対応するクラスです。
    /// </summary>
    public class SxInfSelect
    {
        #region " 列挙定数 "
        #region "" ステータス ""
        /// <summary>
        /// These are the values for status. The internal constructor starts a record at STATUS_GO,
        /// which is 0.
        /// </summary>
        public const int STATUS_GO   = 0;   // 未設定
        public const int STATUS_ENT  = 1;   // 図形選択
        public const int STATUS_EDGE = 2;   // 立体エッジ選択
        public const int STATUS_FACE = 3;   // 立体フェース選択
        public const int STATUS_POS  = 4;   // 図形選択
        #endregion

        #region "" 選択位置ステータス ""
        /// <summary>
        /// These are the values for pos_status. The bracket note on each field below names the
        /// pos_status value it is tied to.
        /// </summary>
        public const int POS_STATUS_ANY  = 0;  // 未選択
        public const int POS_STATUS_ENT  = 1;  // 図形選択
        public const int POS_STATUS_EDGE = 2;  // 立体エッジ選択
        public const int POS_STATUS_FACE = 3;  // 立体フェース選択
        public const int POS_STATUS_INT  = 4;  // 図形選択位置と図形の交線
        #endregion
        #endregion

        #region " public field "
        /// <summary>
        /// status and pos_status are plain ints; nothing in this class checks that they hold one of
        /// the constants above.
        /// </summary>
        public int status;                      //!< ステータス
        public int pos_status;                  //!< 選択位置ステータス
        /// <summary>
        /// All reference fields start null and are set from outside, since they are public.
        /// </summary>
        public SxEnt ent;                       //!< 図形                          [pos_status=POS_STATUS_ENT]
        public SxEdge edge;                     //!< 立体エッジ                    [pos_status=POS_STATUS_ENT]
        public SxFace face;                     //!< 立体フェース                  [pos_status=POS_STATUS_FACE]
        public SxPos pos;                       //!< 選択点                        [pos_status=POS_STATUS_ANY]
        public SxPos hit_pos;                   //!< 選択図形と視線の交点          [pos_status=POS_STATUS_ENT,POS_STATUS_FACE]
        public SxEntSeg hit_seg1;               //!< 選択図形と視線の交線１        [pos_status=POS_STATUS_ENT]
        public SxEntSeg hit_seg2;               //!< 選択図形と視線の交線２        [pos_status=POS_STATUS_ENT]
        public SxEdge hit_edge1;                //!< カーソルから選択面に垂直に    [pos_status=POS_STATUS_FACE]
                                                //!< 表示されたエッジ
        public SxEdge hit_edge2;                //!< 表示側のフェースカーソル線    [pos_status=POS_STATUS_FACE]
                                                //!< 交線の対向面のエッジ

        public SxFace hit_face1;                //!< カーソルから選択エッジに垂直に[pos_status=POS_STATUS_EDGE]
                                                //!< 表示されたフェースカーソル線
                                                //!< 交線の対向面
        #endregion

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        internal SxInfSelect()
        {
            // The constructor is internal, so code outside this assembly can only get a new record
            // from the copy constructor. That constructor needs an existing record to copy.
            this.status      = SxInfSelect.STATUS_GO;
            this.pos_status  = SxInfSelect.POS_STATUS_ANY;
            this.ent         = null;
            this.edge        = null;
            this.face        = null;
            this.pos         = null;
            this.hit_pos     = null;
            this.hit_seg1    = null;
            this.hit_seg2    = null;
            this.hit_edge1   = null;
            this.hit_edge2   = null;
            this.hit_face1    = null;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="inf"></param>
        public SxInfSelect (SxInfSelect inf) 
        {
            // The copy is shallow. Each reference field of the new record points to the same
            // SxEnt, SxEdge, SxFace, SxPos and SxEntSeg objects as inf, so a change made to one of
            // those objects shows through both records. Only the two int fields are independent. A
            // null inf throws NullReferenceException here.
            this.status  = inf.status;
            this.pos_status = inf.pos_status;

            this.ent      = inf.ent;
            this.edge     = inf.edge;
            this.face     = inf.face;
            this.pos      = inf.pos;
            this.hit_pos  = inf.hit_pos;
            this.hit_seg1 = inf.hit_seg1;
            this.hit_seg2 = inf.hit_seg2;
            this.hit_edge1 = inf.hit_edge1;
            this.hit_edge2 = inf.hit_edge2;
            this.hit_face1 = inf.hit_face1;
        }
        #endregion
    }

    #region " 構造体 SxInfSys に対応するクラス "
    /// <summary>
    /// システム情報を管理するクラスです。
    /// </summary>
    public class SxInfSys
    {
        #region " public field "
        /// <summary>
        /// These are public fields apart from navi, cross, dim and mod_flg, which are internal. The
        /// copy constructor copies every field, including the internal ones.
        /// </summary>
        public int version;                 //!< バージョン
        public int level;                   //!< レベル

        public String path;                 //!< インストール先ディレクトリー

        public int pen_color;               //!< ペンカラー
        public int pen_style;               //!< ペンスタイル
        public int pen_width;               //!< ペン幅

        public double scale;                //!< 表示拡大率
        public double grid;                 //!< 図面計画格子最小間隔

        public int active_layer;            //!< アクティブ図層

        public SxModel active_model;        //!< アクティブモデル
        public SxVS active_vs;              //!< アクティブ線画面
        public SxWF active_wf;              //!< アクティブ作業画面
        public SxAsmPlane active_asmplane;  //!< アクティブ組立面図
        public SxEntPart active_part;       //!< アクティブ部品
        public SxWindow active_window;      //!< アクティブウィンドウ

        public SxModel[] models;            //!< ウィンドウに表示されているモデル
        public SxWindow[] windows;          //!< ウィンドウ

        internal bool navi;                 //!< ナビ表示
        internal bool cross;                //!< クロスカーソル表示
        public bool sys3d;                  //!< 3次元入力状態
        internal bool dim;                  //!< マウスキー座標軸単位に寸法値表示
        public bool fix_plane_input;        //!< 平面入力制約状態
        public SxCoordSys cs;               //!< 平面入力制約系

        public bool is_viewer;              //!< ビューアモード
        internal int mod_flg;               //!< データベース更新フラグ
        #endregion

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        internal SxInfSys()
        {
            // scale is 1.0 and active_layer is 1; every other field starts at zero, false, null or
            // the empty string. path starts as the empty string rather than null, so reading its
            // Length is safe on a new record.
            this.version = 0;
            this.level = 0;
            this.path = "";
            this.pen_color = 0;
            this.pen_style = 0;
            this.pen_width = 0;
            this.scale = 1.0;
            this.grid = 0.0;
            this.active_layer = 1;
            this.active_model = null;
            this.active_vs = null;
            this.active_wf = null;
            this.active_asmplane = null;
            this.active_part = null;
            this.active_window = null;
            this.models = null;
            this.windows = null;
            this.navi = false;
            this.cross = false;
            this.dim = false;
            this.fix_plane_input = false;
            this.is_viewer = false;
            this.mod_flg = 0;
            this.sys3d = false;
            this.cs = null;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="inf"></param>
        public SxInfSys(SxInfSys inf)
        {
            // Number fields and path are assigned directly. A string is immutable, so sharing path
            // between the two records has no visible effect.
            this.version = inf.version;
            this.level = inf.level;
            this.path = inf.path;
            this.pen_color = inf.pen_color;
            this.pen_style = inf.pen_style;
            this.pen_width = inf.pen_width;
            this.scale = inf.scale;
            this.grid = inf.grid;
            this.active_layer = inf.active_layer;

            // Each active object is rebuilt through its own type's copy constructor instead of
            // being shared, unlike in SxInfSelect. A null in inf stays null in the copy.
            if (inf.active_model != null)
                this.active_model = new SxModel(inf.active_model);
            else
                this.active_model = null;

            if (inf.active_vs != null)
                this.active_vs = new SxVS(inf.active_vs);
            else
                this.active_vs = null;

            if (inf.active_wf != null)
                this.active_wf = new SxWF(inf.active_wf);
            else
                this.active_wf = null;

            if (inf.active_asmplane != null)
                this.active_asmplane = new SxAsmPlane(inf.active_asmplane);
            else
                this.active_asmplane = null;

            if (inf.active_part != null)
                this.active_part = new SxEntPart(inf.active_part);
            else
                this.active_part = null;

            if (inf.active_window != null)
                this.active_window = new SxWindow(inf.active_window);
            else
                this.active_window = null;

            // A new array of the same length is made, and each entry is rebuilt. A null entry
            // stays null at the same index, so positions line up: models [m0, null, m2] copy to
            // [copy of m0, null, copy of m2].
            if (inf.models != null)
            {
                this.models = new SxModel[inf.models.Length];
                for (int i=0; i<inf.models.Length; i++)
                {
                    if (inf.models[i] != null)
                        this.models[i] = new SxModel(inf.models[i]);
                    else
                        this.models[i] = null;
                }
            }
            else
                models = null;

            // windows is copied the same way as models, element by element with nulls kept in
            // place. If inf.windows is null, the copy's windows is null.
            if (inf.windows != null)
            {
                this.windows = new SxWindow[inf.windows.Length];
                for (int i=0; i<inf.windows.Length; i++)
                {
                    if (inf.windows[i] != null)
                        this.windows[i] = new SxWindow (inf.windows[i]);
                    else
                        this.windows[i] = null;
                }
            }
            else
                this.windows = null;

            // These flags and mod_flg are value copies, so changing one on either record does not
            // affect the other.
            this.navi = inf.navi;
            this.cross = inf.cross;
            this.dim = inf.dim;
            this.fix_plane_input = inf.fix_plane_input;

            this.is_viewer = inf.is_viewer;
            this.mod_flg = inf.mod_flg;
            this.sys3d = inf.sys3d;

            // cs is rebuilt through SxCoordSys's copy constructor when present, so the two records
            // do not share a coordinate system object.
            if (inf.cs != null)
                this.cs = new SxCoordSys (inf.cs);
            else
                this.cs = null;
        }
        #endregion
    }
    #endregion

    #region " 構造体 SxInfVS に対応するクラス "
    /// <summary>
    /// 線画面情報を管理するクラスです。
    /// </summary>
    public class SxInfVS
    {
        #region " public field "
        /// <summary>
        /// exist_local and local are internal, while cs is public. In the copy constructor, cs is
        /// derived from local rather than copied from the source's cs.
        /// </summary>
        public String name;         //!< ビュー名称
        public double scale;        //!< 縮尺
        public SxPos org;           //!< ビュー原点
        public double angle;        //!< コメントの回転角
        internal bool exist_local;
        internal SxCoordSys local;  //!< 作図面座標系
        public SxCoordSys cs;       //!< 作図面座標系　※旧仕様
        public int view_type;       //!< ビュー種別
        public String comment;      //!< コメント
        public int type;            //!< 図面種別
        #endregion

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        internal SxInfVS()
        {
            // scale starts at 0.0 here, whereas SxInfSys starts its scale at 1.0. name and comment
            // start empty rather than null.
            this.name = "";
            this.scale = 0.0;
            this.comment = "";
            this.type = 0;
            this.org = null;
            this.angle = 0.0;
            this.exist_local = false;
            this.local = null;
            this.cs = null;
            this.view_type = 0;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="inf"></param>
        public SxInfVS(SxInfVS inf)
        {
            // The strings and the int type are assigned directly. type also decides below whether
            // cs is filled.
            this.name = inf.name;
            this.scale = inf.scale;
            this.comment = inf.comment;
            this.type = inf.type;

            // org is rebuilt through SxPos's copy constructor, so moving the copied origin leaves
            // the source untouched.
            if (inf.org != null)
                this.org = new SxPos(inf.org);
            else
                this.org = null;

            this.angle = inf.angle;
            this.exist_local = inf.exist_local;

            // local is copied whenever it is present, whatever the value of exist_local.
            if (inf.local != null)
                this.local = new SxCoordSys(inf.local);
            else
                this.local = null;

            // cs is never copied from inf.cs. It is built as a second, separate copy of inf.local
            // only when type is 3, exist_local is true and local is non-null. For example, a
            // source with type 3, exist_local true and a local system yields a copy where local
            // and cs are distinct copies of that system. With type 0, the copy's cs is null even
            // if inf.cs was set.
            if (inf.type == 3 && 
                inf.exist_local && 
                inf.local != null)
                this.cs = new SxCoordSys(inf.local);
            else
                this.cs = null;
            this.view_type = inf.view_type;
        }
        #endregion
    }
    #endregion

    #region " 構造体 SxInfWF に対応するクラス "
    /// <summary>
    /// 作業画面情報を管理するクラスです。
    /// </summary>
    public class SxInfWF
    {
        #region " public field "
        /// <summary>
        /// All four fields are strings or an int, so the copy constructor needs no nested copying.
        /// </summary>
        public String name;             //!< 作業画面名
        public int type;                //!< バージョン
        public String top_name;         //!< トップビューしたモデル名
        public String top_comment;      //!< トップビューしたコメント
        #endregion

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        internal SxInfWF()
        {
            // The strings start empty rather than null, so string members can be called on a fresh
            // record.
            this.name = "";
            this.type = 0;
            this.top_name = "";
            this.top_comment = "";
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="inf"></param>
        public SxInfWF(SxInfWF inf)
        {
            this.name = inf.name;
            this.type = inf.type;
            this.top_name = inf.top_name;
            this.top_comment = inf.top_comment;
        }
        #endregion
    }
    #endregion

    #region " 構造体 SxInfWindow に対応するクラス "
    /// <summary>
    /// ビュー情報を管理するクラスです。
    /// </summary>
    public class SxInfWindow
    {
        #region " public field "
        /// <summary>
        /// model, vs, wf and the four corner positions are rebuilt by the copy constructor.
        /// plane_vs is internal and, unlike vs, is shared.
        /// </summary>
        public bool is_base;                   //!< ナビ表示
        public SxModel model;                  //!< 表示中の図面構成
        public SxVS vs;                        //!< 表示中の線画面
        public SxWF wf;                        //!< 表示中の作業画面
        public int status;                     //!< 初期化/MDI
        public SxPosWindow pmin;               //!< 座標
        public SxPosWindow pmax;               //!< 座標
        public SxPosMDI mdi_pmin;              //!< 座標
        public SxPosMDI mdi_pmax;              //!< 座標
        internal SxVS plane_vs;
        #endregion

        #region " constructor "
        /// <summary>
        /// 初期化
        /// </summary>
        internal SxInfWindow()
        {
            // This is the only default constructor in this file that assigns without this.; the
            // meaning is the same.
            this.is_base = false;
            this.model = null;
            this.vs = null;
            this.wf = null;
            this.status = 0;
            this.pmin = null;
            this.pmax = null;
            this.mdi_pmin = null;
            this.mdi_pmax = null;
            plane_vs = null;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="inf"></param>
        public SxInfWindow(SxInfWindow inf)
        {
            // Each nested object present is rebuilt through its own copy constructor, and a null
            // stays null. This is the same rule as in SxInfSys.
            this.is_base = inf.is_base;

            if (inf.model != null)
                this.model = new SxModel(inf.model);
            else
                this.model = null;

            if (inf.vs != null)
                this.vs = new SxVS(inf.vs);
            else
                this.vs = null;

            if (inf.wf != null)
                this.wf = new SxWF(inf.wf);
            else
                this.wf = null;

            this.status = inf.status;

            // pmin and pmax are SxPosWindow values, while mdi_pmin and mdi_pmax are SxPosMDI
            // values. Each is copied separately, so the copy never mixes the two kinds.
            if (inf.pmin != null)
                this.pmin = new SxPosWindow(inf.pmin);
            else
                this.pmin = null;

            if (inf.pmax != null)
                this.pmax = new SxPosWindow(inf.pmax);
            else
                this.pmax = null;

            if (inf.mdi_pmin != null)
                this.mdi_pmin = new SxPosMDI(inf.mdi_pmin);
            else
                this.mdi_pmin = null;

            if (inf.mdi_pmax != null)
                this.mdi_pmax = new SxPosMDI(inf.mdi_pmax);
            else
                this.mdi_pmax = null;

            // Copying plane_vs makes both records refer to the same SxVS object. A change made
            // through one record's plane_vs is therefore seen through the other.
            this.plane_vs = inf.plane_vs;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 行列クラスです。
    /// </summary>
    public class SxMatrix3
    {
        /// <summary>
        /// vec holds three axis vectors. multi(SxVec) returns x·vec[0] + y·vec[1] + z·vec[2], so
        /// vec[i] is where unit axis i is sent; in column-vector terms, vec[i] is column i of the
        /// matrix.
        /// </summary>
        public SxVec[] vec;         //!< ベクトル

        /// <summary>
        /// This tolerance is used only by isRotation for perpendicularity. getEulerAngle declares
        /// its own eps of 1e-11, which hides this one inside that method.
        /// </summary>
        private const double eps = 1.0e-5;

        // 単位行列
        public SxMatrix3()
        {
            // Three zero vectors are created, and then one component of each is set to 1, giving
            // the identity. Under this matrix every multi overload returns its input unchanged.
            this.vec = new SxVec[3];
            int i;
            for (i=0;i<3;i++)
                this.vec[i] = new SxVec(0.0,0.0,0.0);
            this.vec[0].x = 1.0;
            this.vec[1].y = 1.0;
            this.vec[2].z = 1.0;
        }
        // sxの基準に基づいた３軸＞行列
        public SxMatrix3(SxVec xvec,SxVec yvec,SxVec zvec)
        {
            // Each axis is copied and then normalized. The axes are not made perpendicular or
            // checked, so skewed input gives a matrix that isRotation rejects.
            this.vec = new SxVec[3];
            this.vec[0] = new SxVec(xvec);
            this.vec[1] = new SxVec(yvec);
            this.vec[2] = new SxVec(zvec);
            this.vec[0].normalize();
            this.vec[1].normalize();
            this.vec[2].normalize();
        }
        // sxの基準に基づいた2軸＞行列
        public SxMatrix3(SxVec zvec,SxVec xvec)
        {
            // Example: zvec = (0,0,2) and xvec = (3,0,0) normalize to (0,0,1) and (1,0,0), and y =
            // z × x = (0,1,0). y has unit length only when xvec is perpendicular to zvec, because
            // xvec is never adjusted toward z. When they are perpendicular, x × y equals z, so the
            // frame is right-handed.
            this.vec = new SxVec[3];
            SxVec wxvec = new SxVec(xvec.x,xvec.y,xvec.z);
            SxVec wzvec = new SxVec(zvec.x,zvec.y,zvec.z);
            wzvec.normalize();
            wxvec.normalize();
            SxVec wyvec = SxVec.cross(wzvec, wxvec);
            this.vec[0] = wxvec;
            this.vec[1] = wyvec;
            this.vec[2] = wzvec;
        }
        // オイラ角から行列
        public SxMatrix3(double angx, double angy, double angz)
        {
            // The angles are in radians, as Math.Sin and Math.Cos take them; degree values should
            // first pass through degToRad.
            double srx = System.Math.Sin(angx);
            double sry = System.Math.Sin(angy);
            double srz = System.Math.Sin(angz);
            double crx = System.Math.Cos(angx);
            double cry = System.Math.Cos(angy);
            double crz = System.Math.Cos(angz);
            this.vec = new SxVec[3];
            this.vec[0] = new SxVec();
            this.vec[1] = new SxVec();
            this.vec[2] = new SxVec();
            // The entries form Rx(angx)·Ry(angy)·Rz(angz), with vec[j] as column j, so through
            // multi a vector is turned about z first, then y, then x. Example: angx = angy = 0 and
            // angz = π/2 give vec[0] = (0,1,0), vec[1] = (-1,0,0) and vec[2] = (0,0,1), sending
            // (1,0,0) to (0,1,0).
            this.vec[0].x = cry * crz;
            this.vec[1].x = -cry * srz;
            this.vec[2].x = sry;
            this.vec[0].y = srx * sry * crz + crx * srz;
            this.vec[1].y = -srx * sry * srz + crx * crz;
            this.vec[2].y = -srx * cry;
            this.vec[0].z = -crx * sry * crz + srx * srz;
            this.vec[1].z = crx * sry * srz + srx * crz;
            this.vec[2].z = crx * cry;
        }
        // コピーコンストラクタ
        public SxMatrix3(SxMatrix3 rm)
        {
            // Each axis vector is copied through its SxVec copy constructor, so later normalize
            // calls or component writes on the copy leave rm alone.
            this.vec = new SxVec[3];
            this.vec[0] = new SxVec(rm.vec[0]);
            this.vec[1] = new SxVec(rm.vec[1]);
            this.vec[2] = new SxVec(rm.vec[2]);
        }
        /// <summary>
        /// Row i of the result is rm2 applied to rm1.vec[i], so result.multi(v) equals
        /// rm2.multi(rm1.multi(v)): rm1 acts first, then rm2. Example: two quarter turns about z
        /// give vec[0] = rm2.multi((0,1,0)) = (-1,0,0), which is a half turn.
        /// </summary>
        public static SxMatrix3 multi(SxMatrix3 rm1, SxMatrix3 rm2)
        {
            // mres starts as the identity only to have its three vectors allocated; every
            // component is then overwritten in the loop.
            SxMatrix3 mres = new SxMatrix3();
            for (int i=0;i<3;i++)
            {
                mres.vec[i].x = rm1.vec[i].x * rm2.vec[0].x + rm1.vec[i].y * rm2.vec[1].x + rm1.vec[i].z * rm2.vec[2].x;
                mres.vec[i].y = rm1.vec[i].x * rm2.vec[0].y + rm1.vec[i].y * rm2.vec[1].y + rm1.vec[i].z * rm2.vec[2].y;
                mres.vec[i].z = rm1.vec[i].x * rm2.vec[0].z + rm1.vec[i].y * rm2.vec[1].z + rm1.vec[i].z * rm2.vec[2].z;
            }
                return mres;
        }

        /// <summary>
        /// ラジアン単位の角度を度単位の角度へ変換する
        /// </summary>
        /// <param name="rad_ang">ラジアン</param>
        /// <returns></returns>
        public static double radToDeg (double rad_ang)
        {
            // Example: Math.PI radians gives 180.0, and 1.0 radian gives about 57.2958 degrees.
            return rad_ang / Math.PI * 180.0;
        }

        /// <summary>
        /// 度単位の角度をラジアン単位の角度へ変換する
        /// </summary>
        /// <param name="deg_ang">度</param>
        /// <returns></returns>
        public static double degToRad (double deg_ang)
        {
            // Example: 90.0 degrees gives π/2. Round-tripping through radToDeg may differ from the
            // start in the last bits of the double.
            return deg_ang / 180.0 * Math.PI;
        }
        // このインスタンスと直交行列の積
        public SxMatrix3 multi(SxMatrix3 rm)
        {
            // Here this is applied first and rm second, so a.multi(b) matches the static multi(a,
            // b).
            return multi(this, rm);
        }
        // ベクトルと行列の積
        public SxVec multi(SxVec vec)
        {
            // A new SxVec is returned and the argument is only read, so the same vector may be
            // passed in while its result is stored elsewhere.
            double x0,y0,z0;
            x0 = vec.x;
            y0 = vec.y;
            z0 = vec.z;
            double x1,y1,z1;
            x1 = x0 * this.vec[0].x + y0 * this.vec[1].x + z0 * this.vec[2].x;
            y1 = x0 * this.vec[0].y + y0 * this.vec[1].y + z0 * this.vec[2].y;
            z1 = x0 * this.vec[0].z + y0 * this.vec[1].z + z0 * this.vec[2].z;
            return new SxVec(x1, y1, z1);
        }

        // 点と行列の積
        public SxPos multi(SxPos pos)
        {
            // This uses the same arithmetic as the vector overload and adds no translation, so a
            // point turns about the origin only. Under a quarter turn about z, the point (1,0,0)
            // becomes (0,1,0).
            double x0, y0, z0;
            x0 = pos.x;
            y0 = pos.y;
            z0 = pos.z;
            double x1, y1, z1;
            x1 = x0 * this.vec[0].x + y0 * this.vec[1].x + z0 * this.vec[2].x;
            y1 = x0 * this.vec[0].y + y0 * this.vec[1].y + z0 * this.vec[2].y;
            z1 = x0 * this.vec[0].z + y0 * this.vec[1].z + z0 * this.vec[2].z;
            return new SxPos(x1, y1, z1);
        }

        // 逆行列
        public SxMatrix3 getInverse()
        {
            // Each entry is a signed 2×2 minor; rm.vec[0] holds the x components of vec[1]×vec[2],
            // vec[2]×vec[0] and vec[0]×vec[1]. For a right-handed orthonormal matrix these cross
            // products are vec[0], vec[1] and vec[2], so the result is the transpose, which is the
            // inverse. No division by the determinant is done, so for other matrices the result is
            // the inverse scaled by the determinant. Example: a quarter turn about z gives
            // rm.vec[0] = (0,-1,0), which is a turn the other way.
            SxMatrix3 rm = new SxMatrix3();
            double a11,a12,a13,a21,a22,a23,a31,a32,a33;
            a11 = this.vec[1].y*this.vec[2].z - this.vec[1].z*this.vec[2].y;
            a12 = -(this.vec[0].y*this.vec[2].z - this.vec[0].z*this.vec[2].y);
            a13 = this.vec[0].y*this.vec[1].z - this.vec[0].z*this.vec[1].y;
            a21 = -(this.vec[1].x*this.vec[2].z - this.vec[1].z*this.vec[2].x);
            a22 = this.vec[0].x*this.vec[2].z - this.vec[0].z*this.vec[2].x;
            a23 = -(this.vec[0].x*this.vec[1].z - this.vec[0].z*this.vec[1].x);
            a31 = this.vec[1].x*this.vec[2].y - this.vec[1].y*this.vec[2].x;
            a32 = -(this.vec[0].x*this.vec[2].y - this.vec[0].y*this.vec[2].x);
            a33 = this.vec[0].x*this.vec[1].y - this.vec[0].y*this.vec[1].x;
            rm.vec[0].x = a11;
            rm.vec[0].y = a12;
            rm.vec[0].z = a13;
            rm.vec[1].x = a21;
            rm.vec[1].y = a22;
            rm.vec[1].z = a23;
            rm.vec[2].x = a31;
            rm.vec[2].y = a32;
            rm.vec[2].z = a33;
            return rm;
        }
        //　回転行列かどうか
        public bool isRotation()
        {
            // isNormal must hold for each stored vector and for the three vectors built from the
            // x, y and z components across them. After that, the pairwise dot products and the
            // handedness are tested.
            SxVec testvec = new SxVec();
            if (!this.vec[0].isNormal() || !this.vec[1].isNormal() || !this.vec[2].isNormal())
                return false;
            testvec.x = this.vec[0].x;
            testvec.y = this.vec[1].x;
            testvec.z = this.vec[2].x;
            if (!testvec.isNormal())
                return false;
            testvec.x = this.vec[0].y;
            testvec.y = this.vec[1].y;
            testvec.z = this.vec[2].y;
            if (!testvec.isNormal())
                return false;
            testvec.x = this.vec[0].z;
            testvec.y = this.vec[1].z;
            testvec.z = this.vec[2].z;
            if (!testvec.isNormal())
                return false;
            // Any pair of axes whose dot product exceeds 1e-5 in size fails, so near-perpendicular
            // axes from float arithmetic still pass.
            if (Math.Abs(SxVec.dot(this.vec[0],this.vec[1]))>eps)
                return false;
            if (Math.Abs(SxVec.dot(this.vec[1],this.vec[2]))>eps)
                return false;
            if (Math.Abs(SxVec.dot(this.vec[2],this.vec[0]))>eps)
                return false;
            // z × x must point along y, which rejects mirrored frames. For the identity, (0,0,1) ×
            // (1,0,0) = (0,1,0) and its dot with y is 1, so it passes; with vec[1] = (0,-1,0) the
            // dot is -1 and the method returns false.
            testvec = SxVec.cross(this.vec[2],this.vec[0]);
            if (SxVec.dot(this.vec[1],testvec)<0.0)
                return false;
            return true;
        }
        /// <summary>
        /// Returns [x, y, z] angles in radians that rebuild this matrix through the Euler
        /// constructor. It reads only vec[0].x, vec[0].y, vec[1].x, vec[1].y and the three
        /// components of vec[2].
        /// </summary>
        public double[] getEulerAngle()
        {
            try
            {
                double pi = Math.PI;
                double[] angle = new double[3];
                double eps = 1.0e-11;
                angle[0] = 0.0;
                angle[1] = 0.0;
                angle[2] = 0.0;
                // vec[2].x equals sin(angy). Within 1e-11 of ±1, cos(angy) is about zero and the x
                // and z turns can no longer be told apart, so x is fixed at 0, y at ±π/2, and the
                // whole combined turn goes into angle[2].
                if (Math.Abs(Math.Abs(this.vec[2].x) - 1.0) <= eps)
                {
                    angle[0] = 0.0;
                    angle[2] = Math.Atan2(this.vec[0].y, this.vec[1].y);
                    if (this.vec[2].x >= 0.0)
                        angle[1] = 0.5 * pi;
                    else
                        angle[1] = -0.5 * pi;
                }
                else
                {
                    // vec[2].y is -sin x·cos y and vec[2].z is cos x·cos y, so this Atan2 recovers
                    // angx while cos y is positive.
                    angle[0] = Math.Atan2(-this.vec[2].y, this.vec[2].z);
                    // When angle[0] is ±π/2, its cosine is near zero and m would divide by almost
                    // nothing. In those cases -vec[2].y (for +π/2) or vec[2].y (for -π/2) equals
                    // cos(angy), and that is used instead.
                    if (Math.Abs(angle[0] - 0.5 * pi) < eps)
                        angle[1] = Math.Atan2(this.vec[2].x,-this.vec[2].y);
                    else if (Math.Abs(angle[0] + 0.5 * pi) < eps)
                        angle[1] = Math.Atan2(this.vec[2].x, this.vec[2].y);
                    else
                    {
                        // Dividing cos x·cos y by cos x leaves cos y, which is paired with sin y
                        // from vec[2].x to find angle[1].
                        double m = this.vec[2].z / Math.Cos(angle[0]);
                        angle[1] = Math.Atan2(this.vec[2].x, m);
                    }
                    // -vec[1].x and vec[0].x are cos y·sin z and cos y·cos z. Example: a quarter
                    // turn about z gives Atan2(1, 0) = π/2, with angle[0] = angle[1] = 0.
                    angle[2] = Math.Atan2(-this.vec[1].x, this.vec[0].x);
                    // 特異点は異なる一通り
                    if (Math.Cos(angle[1]) < 0.0)
                    {
                        // When the y angle found has a negative cosine, every angle is recomputed
                        // from negated terms, which gives the other of the two angle triples that
                        // build the same matrix.
                        angle[0] = Math.Atan2(this.vec[2].y, -this.vec[2].z);
                        if (Math.Abs(angle[0] - 0.5 * pi) < eps)
                            angle[1] = Math.Atan2(this.vec[2].x, -this.vec[2].y);
                        else if (Math.Abs(angle[0] + 0.5 * pi) < eps)
                            angle[1] = Math.Atan2(this.vec[2].x, this.vec[2].y);
                        else
                        {
                            double m = this.vec[2].z / Math.Cos(angle[0]);
                            angle[1] = Math.Atan2(this.vec[2].x, m);
                        }
                        angle[2] = Math.Atan2(this.vec[1].x, -this.vec[0].x);
                    }
                }
                return angle;
            }
            catch (Exception ie)
            {
                // Any exception is written to the log through SxException.writeLog and then thrown
                // again to the caller.
                SxException.writeLog(ie);
                throw ie;
            }
        }
    }
}
