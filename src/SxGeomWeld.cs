namespace sxnet
{
	/// <summary>
	/// SxGeomWeldクラスのインスタンスは、溶接記号を表すオブジェクト
	///	を生成するために使用されます。
	///	SxGeomWeldで生成されたインスタンスは、SxModelクラスのAddメソッドに
	///	よって、図面モデルに追加されます。
	/// </summary>
	/// <remarks>
	/// 溶接記号のデータ構造は次のとおりです。
	///	MarkText構造体を参照してください。
	/// 溶接記号のデータにおいて単位をもつ数値は文字列コードです。
	///	単位は文字列コードに記入してください。自動的な単位の付加は行いません。
	/// </remarks>
	public class SxGeomWeld : SxGeom
	{
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接) Tシンボル(SIMWELD_MARK3)、Sシンボル(SIMWELD_MARK7)の図面のみ有効
		/// </summary>
		public const int SIMWELD_MARK1 = 1;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接) 標準スタイル(SIMWELD_MARK2)、スタッド(SIMWELD_MARK4)、JIS(SIMWELD_MARK5)、CSA(SIMWELD_MARK6)、Dubayスタイル(SIMWELD_MARK8)の図面のみ有効
		/// </summary>
		public const int SIMWELD_MARK2 = 2;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK3 = 3;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK4 = 4;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK5 = 5;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK6 = 6;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK7 = 7;
		/// <summary>
		/// パネル結合時に内部に隠される部分を実線で表現しています(裏波溶接)
		/// </summary>
		public const int SIMWELD_MARK8 = 8;

		/// <summary>
		/// 引出線に対する記号の位置を基準線の上側
		/// </summary>
		public const int WELD_PLACE_UPPER = 1;
		/// <summary>
		/// 引出線に対する記号の位置を基準線の下側
		/// </summary>
		public const int WELD_PLACE_UNDER = 2;
		/// <summary>
		/// 引出線に対する記号の位置を基準線の両側
		/// </summary>
		public const int WELD_PLACE_BOTH_SIDES = 3;

		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK01 = 1;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK02 = 2;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK03 = 3;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK04 = 4;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK05 = 5;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK06 = 6;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK07 = 7;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK08 = 8;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK09 = 9;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK10 = 10;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK11 = 11;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK12 = 12;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK13 = 13;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK14 = 14;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK15 = 15;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK16 = 16;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK17 = 17;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK18 = 18;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK19 = 19;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK20 = 20;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK21 = 21;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK22 = 22;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK23 = 23;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK24 = 24;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK25 = 25;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK26 = 34;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK27 = 35;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK28 = 36;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK29 = 37;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK30 = 38;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK31 = 39;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK32 = 40;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK33 = 41;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK34 = 42;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK35 = 43;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK36 = 44;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK37 = 45;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK38 = 46;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK39 = 47;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK40 = 48;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK41 = 49;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK42 = 50;
		/// <summary>
		/// 溶接記号のチェック記号 WELD_MARK01 ~ WELD_MARK43
		/// </summary>
		public const int WELD_MARK43 = 51;

		/// <summary>
		/// 現場溶接全周溶接記号 
		/// </summary>
		public const int WELD_CIRCUM_MARK_NONE = 1;
		/// <summary>
		/// 現場溶接全周溶接記号 
		/// </summary>
		public const int WELD_CIRCUM_MARK_CIRF = 2;
		/// <summary>
		/// 現場溶接全周溶接記号 
		/// </summary>
		public const int WELD_CIRCUM_MARK_SITE = 3;
		/// <summary>
		/// 現場溶接全周溶接記号 
		/// </summary>
		public const int WELD_CIRCUM_MARK_CIRFSITE = 4;

		/// <summary>
		/// 余盛り形状 
		/// </summary>
		public const int WELD_FACE_FORM_NONE = 1;
		/// <summary>
		/// 余盛り形状 
		/// </summary>
		public const int WELD_FACE_FORM_FLAT = 2;
		/// <summary>
		/// 余盛り形状 
		/// </summary>
		public const int WELD_FACE_FORM_P = 3;
		/// <summary>
		/// 余盛り形状 
		/// </summary>
		public const int WELD_FACE_FORM_H = 4;
		/// <summary>
		/// 余盛り形状 
		/// </summary>
		public const int WELD_FACE_FORM_TOE = 5;

		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_NONE = "";
		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_C = "C";
		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_G = "G";
		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_M = "M";
		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_F = "F";
		/// <summary>
		/// 溶接記号の終了記号 
		/// </summary>
		public const string WELD_FINISH_WAY_P = "P";

		/// <summary>
		/// 裏面処理記号
		/// </summary>
		public const int WELD_BACK_SIDE_NONE = 1;
		/// <summary>
		/// 裏面処理記号
		/// </summary>
		public const int WELD_BACK_SIDE_MELT_THROUGH = 2;
		/// <summary>
		/// 裏面処理記号
		/// </summary>
		public const int WELD_BACK_SIDE_BACKING = 3;

		public SxCoordSys		cs;				// 座標系
		public MarkText			weld_mark;		// 記号本体のテキスト
		/// <summary>
		/// Gets or sets the data member, SxDraftAtrWeld.
		/// </summary>
		public SxDraftAtrWeld	atr_weld;		// 属性
		/// <summary>
		/// lead_line_num is kept separately from the array, and a new instance has count 0 with a
		/// null array. Code that reads lead_line must check for null before indexing.
		/// </summary>
		public int				lead_line_num;	// 引出し線の本数
		public SxGeomLeadLine[]	lead_line;		// 引出し線
		/// <summary>
		/// These reserved integer and double slots are kept at zero by the constructor, so a new
		/// instance exchanges predictable values.
		/// </summary>
		internal int lres11;
		internal int lres12;
		internal int lres13;
		internal int lres14;
		internal int lres15;
		internal int lres16;
		internal int lres17;
		internal int lres18;
		internal int lres19;
		internal double dres07;
		internal double dres08;
		internal double dres09;

		/// <summary>
		/// SxGeomWeldクラスの新規インスタンスを作成します。
		/// </summary>
		public SxGeomWeld() : base()
		{
			type = TYPE_WELD;

			cs = new SxCoordSys();
			weld_mark = new MarkText();
			atr_weld = new SxDraftAtrWeld();
			lead_line_num = 0;
			// With no leader lines, the array stays null instead of being an empty array.
			lead_line = null;

			lres11 = 0;
			lres12 = 0;
			lres13 = 0;
			lres14 = 0;
			lres15 = 0;
			lres16 = 0;
			lres17 = 0;
			lres18 = 0;
			lres19 = 0;
			dres07 = 0;
			dres08 = 0;
			dres09 = 0;
		}

		/// <summary>
		/// MarkText構造体は溶接記号本体のデータを保持します。
		/// </summary>
		public class MarkText
		{
			/// <summary>
			/// 引出線に対する記号の位置;
			///		WELD_PLACE_UPPER  = 記号は引出線の上側(デフォルトの位置)
			///     WELD_PLACE_UNDER  = 記号は引出線の下側
			///     WELD_PLACE_BOTH_SIDES = 記号は引出線に対して上下に配置(ただし基準線は1本)
			/// </summary>
			public int	weld_place;
			/// <summary>
			/// チェック記号
			///		WELD_MARK01 ... WELD_MARK43)
			/// </summary>
			public int	upper_mark_type;
			/// <summary>
			/// チェック記号
			///		WELD_MARK01 ... WELD_MARK43)
			/// </summary>
			public int	lower_mark_type;
			/// <summary>
			/// 現場溶接全周溶接記号(円形全周現場溶接記号 1:全周溶接記号なし 2:円形全周 3:現場 4:円形全周現場)
			/// </summary>
			public int	circum_mark;
			/// <summary>
			/// 余盛り形状
			///		WELD_FACE_FROM）
			/// </summary>
			public int	upper_face_form;
			/// <summary>
			/// 余盛り形状
			///		WELD_FACE_FROM）
			/// </summary>
			public int lower_face_form;
			/// <summary>
			/// 点付け溶接指定 (0:点付け無し, 1:記号表示優先, 2:キー入力優先)
			/// </summary>
			public int	weld_points;
			/// <summary>
			/// 上側点付け溶接指定 (0:点付け無し, 1:記号表示優先, 2:キー入力優先)
			/// </summary>
			public int	upper_weld_points;
			/// <summary>
			/// 下側点付け溶接指定 (0:点付け無し, 1:記号表示優先, 2:キー入力優先)
			/// </summary>
			public int	lower_weld_points;
			/// <summary>
			/// 溶接記号の終了記号
			///		WELD_FINISH_WAYを指定してください。
			///		WELD_FINISH_WAY_C, WELD_FINISH_WAY_G, WELD_FINISH_WAY_M,
			///		WELD_FINISH_WAY_F, WELD_FINISH_WAY_P)
			/// </summary>
			public string	upper_finish_way;
			/// <summary>
			/// 溶接記号の終了記号
			///		WELD_FINISH_WAYを指定してください。
			///		WELD_FINISH_WAY_C, WELD_FINISH_WAY_G, WELD_FINISH_WAY_M,
			///		WELD_FINISH_WAY_F, WELD_FINISH_WAY_P)
			/// </summary>
			public string	lower_finish_way;
			/// <summary>
			/// ルートの間隔
			/// </summary>
			public string	upper_roude_space;
			/// <summary>
			/// ルートの間隔
			/// </summary>
			public string	lower_roude_space;
			/// <summary>
			/// 角度
			/// </summary>
			public string	upper_groove_angle;
			/// <summary>
			/// 角度
			/// </summary>
			public string	lower_groove_angle;
			/// <summary>
			/// 深さ1
			/// </summary>
			public string	upper_groove_depth1;
			/// <summary>
			/// 深さ2
			/// </summary>
			public string	upper_groove_depth2;
			/// <summary>
			/// 深さ１
			/// </summary>
			public string	lower_groove_depth1;
			/// <summary>
			/// 深さ2
			/// </summary>
			public string	lower_groove_depth2;
			/// <summary>
			/// 上のサイズ1
			/// </summary>
			public string	upper_length_width_pitch1;
			/// <summary>
			/// 上のサイズ2
			/// </summary>
			public string	upper_length_width_pitch2;
			/// <summary>
			/// 下のサイズ1
			/// </summary>
			public string	lower_length_width_pitch1;
			/// <summary>
			/// 下のサイズ2
			/// </summary>
			public string	lower_length_width_pitch2;
			/// <summary>
			/// 注釈(４行分)
			/// </summary>
			public string[]	weld_note;
			/// <summary>
			/// 裏面処理記号。
			///		WELD_BACK_SIDE_NONE ...
			///		裏面処理記号なし WELD_BACK_SIDE_MELT_THROUGH ...
			///		裏面溶け込み記号 WELD_BACK_SIDE_BACKING ... 裏面当て金
			/// </summary>
			public int	back_side;
			/// <summary>
			/// Gets or sets the data member, is_panel_fit.
			/// </summary>
			public bool			is_panel_fit;	// パネル結合記号か (3.0.2以降)

			/// <summary>
			/// MarkText構造体の新規インスタンスを作成します。
			/// </summary>
			public MarkText()
			{
				// Every default below is the first constant of its own group: upper placement,
				// mark 01, no circumference mark, no face form, no finish, no back side treatment.
				weld_place = WELD_PLACE_UPPER;
				// The WELD_MARK values are not contiguous. WELD_MARK25 is 25, but WELD_MARK26 is
				// 34. Store the constant itself, never a number worked out from the mark's
				// position in the list.
				upper_mark_type = WELD_MARK01;
				lower_mark_type = WELD_MARK01;
				circum_mark = WELD_CIRCUM_MARK_NONE;
				upper_face_form = WELD_FACE_FORM_NONE;
				lower_face_form = WELD_FACE_FORM_NONE;
				// The three point settings share the scale 0 = none, 1 = symbol display first, 2 =
				// key input first.
				weld_points = 0;
				upper_weld_points = 0;
				lower_weld_points = 0;
				// The finish code is the empty string rather than null, so string comparisons
				// against the WELD_FINISH_WAY constants do not need a null check.
				upper_finish_way = WELD_FINISH_WAY_NONE;
				lower_finish_way = WELD_FINISH_WAY_NONE;
				// The dimension fields hold text with any unit already written in it; nothing
				// appends a unit automatically, so "" means the value is not shown.
				upper_roude_space = "";
				lower_roude_space = "";
				upper_groove_angle = "";
				lower_groove_angle = "";
				upper_groove_depth1 = "";
				upper_groove_depth2 = "";
				lower_groove_depth1 = "";
				lower_groove_depth2 = "";
				upper_length_width_pitch1 = "";
				upper_length_width_pitch2 = "";
				lower_length_width_pitch1 = "";
				lower_length_width_pitch2 = "";
				// Exactly four note lines are allocated, one string per line of the note.
				weld_note = new string[4];
				// clear_str is called to set the four freshly allocated note slots to a defined
				// value, since new string[4] leaves them null.
				SxSys.clear_str(weld_note);
				is_panel_fit = false;
				back_side = WELD_BACK_SIDE_NONE;
			}
		}
	}
}
