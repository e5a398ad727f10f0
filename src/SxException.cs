	/*
	 * Defines the library's application exception, which carries a three-integer code beside its
	 * message, and the fixed table of 37 error definitions it is built from. The static
	 * constructor first truncates the log file, then fills err_def with one code and one message
	 * per error number. Each message is Japanese when SxSys.getLanguage() returns 1 and English
	 * otherwise. createException turns an error number into an exception from that table, appends
	 * its message to the log, and returns it for the caller to throw. The alias constants, the two
	 * enums and the SxEx and SxError classes all resolve to the same table numbers, except the
	 * 900xx values, which are only compared with ircode[1].
	 */
	using System;
	using System.IO;
	using System.Text;

	namespace sxnet
	{
		//**************************************************************************
		/// <summary>
		///	SxException クラスは、すべてのiCAD SX .NET で使用できるようになってい
		///	ます。
		///
		///	Microsoft の仕様書に従って、アプリケーションに固有のすべての例外に対し
		///	て使用する、新しい例外 SxException クラスを作成しました。 
		/// </summary>
		//**************************************************************************
		public class SxException : ApplicationException
		{
			// Public メンバ変数、メソッド
			//-------------------------------------------

			/// <summary>
			/// ircodeプロパティは、例外コードを取得します。
			/// 例外コードは、整数型の３行の配列で構成されています。
			/// </summary>
			public int[] ircode;


			// Private メンバ変数
			//-------------------------------------------

			//---------------------------------
			// エラー番号定義
			//---------------------------------
			internal const int ERR_UNKNOWN				= 0 ;
			/// <summary>
			/// Each ERR_ value, from ERR_UNKNOWN = 0 above through ERR_NOT_ANIME_PLAYING = 36, is
			/// an index into err_def and must stay below MAX_ERR_NUM. For example,
			/// createException(ERR_PARAM) reads entry 3 and yields code {8, 50003, 0} with the
			/// parameter-content message.
			/// </summary>
			internal const int ERR_SYSTEM				= 1 ;
			internal const int ERR_PARAM_NUM			= 2 ;
			internal const int ERR_PARAM				= 3 ;
			internal const int ERR_NOT_ORTHOGONAL		= 4 ;
			internal const int ERR_NOT_PARALELL			= 5 ;
			internal const int ERR_NOT_ROTATION_MATRIX	= 6 ;
			internal const int ERR_PATH_IS_EMPTY		= 7 ;
			internal const int ERR_FILENAME_IS_EMPTY	= 8 ;
			internal const int ERR_ACTPD_3D				= 9 ;
			internal const int ERR_ACTPD_2D				= 10 ;
			internal const int ERR_NOT_PART				= 11 ;
			internal const int ERR_NOT_MODEL			= 12 ;
			internal const int ERR_NOT_SYMBOL			= 13 ;
			internal const int ERR_NOT_CONNECTED		= 14 ;
			internal const int ERR_3DGLOBAL				= 15 ;
			internal const int ERR_NOT_VIEW				= 16 ;
			internal const int ERR_NOT_LOCAL_VIEW		= 17 ;
			internal const int ERR_ENT					= 18 ;
			internal const int ERR_NOT_EXIST_WINDOW		= 19 ;
			internal const int ERR_SAME_MODEL_IS_EXIST	= 20 ;
			internal const int ERR_NO_PRINTINF			= 21 ;
			internal const int ERR_NO_PLOTINF			= 22 ;
			internal const int ERR_READONLY				= 23 ;
			internal const int ERR_OBJECT				= 24 ;
			internal const int ERR_NOT_3DGLOBAL			= 25 ;
			internal const int ERR_TEXT_LENG			= 26 ;
			internal const int ERR_GLOBAL_VIEW			= 27 ;
			internal const int ERR_VIEW					= 28 ;
			internal const int ERR_LOAD					= 29 ;
			internal const int ERR_NOT_3DPART_FILE		= 30 ;
			internal const int ERR_NOT_2DPART_FILE		= 31 ;
			internal const int ERR_NOT_PLANE			= 32 ;
			internal const int ERR_NOT_FOR_VIEWER		= 33 ;
			internal const int ERR_ONLY_FOR_VIEWER		= 34 ;
			internal const int ERR_ANIME_PLAYING		= 35 ;
			internal const int ERR_NOT_ANIME_PLAYING	= 36 ;

			// 各ファイルで使われている別名（値は上の表の番号）
			internal const int EXNO_CANNOT_OPE_VIEWER	= ERR_NOT_FOR_VIEWER ;
			/// <summary>
			/// Several aliases share one table number and so produce identical exceptions.
			/// E_INVALID_VALUE, SX_PARERR_MSG, RZERR_NOPAR, SO_SYS_PRM and
			/// NOT_FIND_PATTERN_NAME_ERROR all give entry 3, so a catcher cannot tell from ircode
			/// which alias was raised.
			/// </summary>
			internal const int EXNO_ILLEGAL_PARAM		= ERR_PARAM ;
			internal const int EXNO_NOT_DIM				= ERR_ENT ;
			internal const int E_INVALID_VALUE			= ERR_PARAM ;
			internal const int E_VP_FUNCUSE				= ERR_NOT_FOR_VIEWER ;
			internal const int SX_INVMATERR_MSG			= ERR_NOT_ROTATION_MATRIX ;
			internal const int SX_PARERR_MSG			= ERR_PARAM ;
			internal const int SX_VIEWERERR_MSG			= ERR_NOT_FOR_VIEWER ;
			internal const int RZERR_CMDNOT3D			= ERR_ACTPD_3D ;
			internal const int RZERR_CMDVIEWER			= ERR_NOT_FOR_VIEWER ;
			internal const int RZERR_NOPAR				= ERR_PARAM ;
			internal const int RS_NO_SET_WF				= ERR_ACTPD_3D ;
			internal const int SE_NOT_ACT_WIN			= ERR_NOT_EXIST_WINDOW ;
			internal const int SE_NOT_CMD_VIEWER		= ERR_NOT_FOR_VIEWER ;
			internal const int SO_CHK_DIR_VEC			= ERR_NOT_ORTHOGONAL ;
			internal const int SO_SYS_PRM				= ERR_PARAM ;
			internal const int FUNC_PARAMETER_ERROR		= ERR_PARAM_NUM ;
			internal const int MATRIX3_NOT_ORTHO_ERROR	= ERR_NOT_ROTATION_MATRIX ;
			internal const int NON_NORMAL_ORTHO_ERROR	= ERR_NOT_ORTHOGONAL ;
			internal const int NOT_2D_LOADER_PART_FILE_ERROR	= ERR_NOT_2DPART_FILE ;
			internal const int NOT_3D_LOADER_PART_FILE_ERROR	= ERR_NOT_3DPART_FILE ;
			internal const int NOT_FIND_PATTERN_NAME_ERROR	= ERR_PARAM ;
			internal const int NOT_MACHINEPART_FILE_ERROR	= ERR_NOT_PART ;
			internal const int NO_3D_DOC_MODE_ERROR		= ERR_ACTPD_3D ;
			internal const int UNSUPPORTED_FUNC_ERROR	= ERR_NOT_FOR_VIEWER ;
			// CADが返すエラー(sx_err)の第2コード。ircode[1]と比較するだけで表の番号ではない。
			// 最初のコミットにCADの値が無いため、表のどのircode[1]とも重ならない値を選んだ。
			internal const int SE_ASM_SFC				= 90005 ;

			/// <summary>
			/// Members carry table numbers, but createException takes an int, so a member must be
			/// cast explicitly to int before it is passed in. For example, (int)cre.RANGE is 3, the
			/// parameter-content entry.
			/// </summary>
			internal enum cre {
				ERROR						= ERR_SYSTEM,
				GWF_CAN_NOT_PERFORM_THIS	= ERR_3DGLOBAL,
				NOT_SUPPORT					= ERR_NOT_FOR_VIEWER,
				NO_WINDOW					= ERR_NOT_EXIST_WINDOW,
				PARALLEL					= ERR_NOT_ORTHOGONAL,
				RANGE						= ERR_PARAM,
				STRING_SIZE					= ERR_TEXT_LENG,
				WWF_CAN_NOT_PERFORM_THIS	= ERR_NOT_3DGLOBAL,
			}

			/// <summary>
			/// The first six members are table numbers, like cre's. The last three lie far above
			/// MAX_ERR_NUM, so passing one to createException would clamp to entry 0 with code {8,
			/// 50000, 0}.
			/// </summary>
			internal enum type {
				E_API_INVALInp				= ERR_TEXT_LENG,
				E_WIN_INVALTARGETT			= ERR_ENT,
				E_WIN_NULLDATA02			= ERR_PARAM_NUM,
				E_WIN_NULLDATA03			= ERR_PARAM,
				E_WIN_NULLWINDID			= ERR_OBJECT,
				E_WIN_VIEWERMODE01			= ERR_NOT_FOR_VIEWER,
				// 以下はCADが返すエラー(sx_err)の第2コード（ircode[1]と比較）。
				// 最初のコミットにCADの値が無いため、表のどのircode[1]とも重ならない値を選んだ。
				E_WIN_RUBERROR				= 90001,	// ラバーバンド指示の取り消し
				E_WIN_GROUPSURFACE			= 90002,	// グループ化された面
				E_API_NULLANS				= 90003,	// 返却値なし
			}
			/// <summary>
			/// This sets both the length of err_def and the exclusive upper bound checked in
			/// createException. Raising it without filling the new slot gives an exception with
			/// code {0, 0, 0} and a null message, because that is what the ErrDef constructor
			/// leaves.
			/// </summary>
			private const  int MAX_ERR_NUM				= 37 ;

			/// <summary>
			/// For entries 0 to 34 the second code is BASENO plus the index, so ERR_NOT_PART (11)
			/// carries 50011. Entries 35 and 36 use 60000 and 60001 instead. The 900xx constants
			/// stay outside both of these ranges.
			/// </summary>
			private const int BASENO					= 50000 ;
					
			//-------------------------------------------
			// エラーコード、メッセージ定義用クラス
			//-------------------------------------------
			private class ErrDef
			{

				/// <summary>
				/// This is the three-element code later copied into each exception. Across the
				/// whole table, element 0 is 8, element 2 is 0, and only element 1 tells the errors
				/// apart.
				/// </summary>
				internal int[] ircode ;
				internal string msg ;

				public ErrDef()
				{
					// Allocating the array here lets the static constructor assign elements
					// directly. msg stays null until the constructor fills it.
					ircode = new int[3] ;
					msg = null ;
				}
			}

			/// <summary>
			/// Shared static table, built once during type initialization and only read afterwards,
			/// by createException. Entries are reused across calls, which is why the public
			/// constructor copies the code array rather than keeping it.
			/// </summary>
			private static ErrDef[] err_def ;
		
			//----------------------------------------------------------------------
			///<summary>
			/// エラーコード、エラーメッセージ定義
			///</summary>
			//----------------------------------------------------------------------
			static SxException()
			{
				int i ;

				// initLog runs before the table is built, so the log file is emptied once, when
				// the type is first used, and is not emptied again for the rest of the run.
				initLog() ;

				// Every slot gets an ErrDef before any is filled, so every index below MAX_ERR_NUM
				// reads a non-null entry.
				err_def = new ErrDef[MAX_ERR_NUM] ;
				for( i=0; i<MAX_ERR_NUM; i++ ) {
					err_def[i] = new ErrDef() ;
				}

				// 0:IDS_SX_UNDEFINED_ERROR
				err_def[0].ircode[0]= 8 ;
				// This is the same three-part pattern each entry below repeats: 8, then BASENO
				// plus the index, then 0.
				err_def[0].ircode[1]= BASENO + 0 ;
				err_def[0].ircode[2]= 0 ;
				// The language is read once per entry, and only while the type initializes. 1
				// selects Japanese and any other value selects English. Because the chosen text is
				// stored, a later language change does not alter the messages.
				if ( 1 == SxSys.getLanguage() ) {
					err_def[0].msg = "未定義のエラー。" ;
				}
				else {
					err_def[0].msg = "Undefined error." ;
				}
	
				// 1:IDS_SX_SYSTEM_ERROR
				err_def[1].ircode[0]= 8 ;
				err_def[1].ircode[1]= BASENO + 1 ;
				err_def[1].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[1].msg = "システムエラーが発生しました。" ;
				}
				else {
					err_def[1].msg = "System Error occurred. " ;
				}
				
				// 2:IDS_SX_PARAMETERS
				err_def[2].ircode[0]= 8 ;
				err_def[2].ircode[1]= BASENO + 2 ;
				err_def[2].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[2].msg = "パラメタ数に誤りがあります。" ;
				}
				else {
					err_def[2].msg = "Parameter number incorrect. " ;
				}

				// 3:IDS_SX_PARAMETERS_ERROR
				err_def[3].ircode[0]= 8 ;
				err_def[3].ircode[1]= BASENO + 3 ;
				err_def[3].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[3].msg = "パラメタの内容に誤りがあります。" ;
				}
				else {
					err_def[3].msg = "Parameter content incorrect. " ;
				}

				// 4:IDS_SX_NOT_ORTHOGONAL
				err_def[4].ircode[0]= 8 ;
				err_def[4].ircode[1]= BASENO + 4 ;
				err_def[4].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[4].msg = "ベクトルが直交していません。" ;
				}
				else {
					err_def[4].msg = "The vectors do not cross. " ;
				}

				// 5:IDS_SX_NOT_PARALELL
				err_def[5].ircode[0]= 8 ;
				err_def[5].ircode[1]= BASENO + 5 ;
				err_def[5].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[5].msg = "ベクトルが平行ではありません。" ;
				}
				else {
					err_def[5].msg = "The vectors are not parallel. " ;
				}

				// 6:IDS_SX_NOT_ROTATION_MATRIX
				err_def[6].ircode[0]= 8 ;
				err_def[6].ircode[1]= BASENO + 6 ;
				err_def[6].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[6].msg = "行列は回転行列ではありません。" ;
				}
				else {
					err_def[6].msg = "Matrix is not rotatable. " ;
				}
				
				// 7:IDS_SX_PATH_IS_EMPTY
				err_def[7].ircode[0]= 8 ;
				err_def[7].ircode[1]= BASENO + 7 ;
				err_def[7].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[7].msg = "フォルダパスを指定して下さい。" ;
				}
				else {
					err_def[7].msg = "Please specify a folder path. " ;
				}

				// 8:IDS_SX_FILENAME_IS_EMPTY
				err_def[8].ircode[0]= 8 ;
				err_def[8].ircode[1]= BASENO + 8 ;
				err_def[8].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[8].msg = "ファイル名を指定して下さい。" ;
				}
				else {
					err_def[8].msg = "Please specify a file name. " ;
				}

				// 9:IDS_SX_ACTPD_3D
				err_def[9].ircode[0]= 8 ;
				err_def[9].ircode[1]= BASENO + 9 ;
				err_def[9].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[9].msg = "アクティブウィンドウが3次元ではありません。" ;
				}
				else {
					err_def[9].msg = "The active window is not 3D. " ;
				}

				// 10:IDS_SX_ACTPD_2D
				err_def[ERR_ACTPD_2D].ircode[0]= 8 ;
				// From here the entries are indexed by named constants instead of literals. The
				// constant's value must equal the number in the heading comment and in BASENO + n,
				// or two entries would overwrite each other.
				err_def[ERR_ACTPD_2D].ircode[1]= BASENO + 10 ;
				err_def[ERR_ACTPD_2D].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_ACTPD_2D].msg = "アクティブウィンドウが2次元ではありません。" ;
				}
				else {
					err_def[ERR_ACTPD_2D].msg = "The active window is not 2D. " ;
				}


				// 11:IDS_SX_NOT_PART
				err_def[ERR_NOT_PART].ircode[0]= 8 ;
				err_def[ERR_NOT_PART].ircode[1]= BASENO + 11 ;
				err_def[ERR_NOT_PART].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_PART].msg = "指定したファイルは部品ファイルではありません。" ;
				}
				else {
					err_def[ERR_NOT_PART].msg = "The specified file is not a parts file. " ;
				}
				
				// 12:IDS_SX_NOT_MODEL
				err_def[ERR_NOT_MODEL].ircode[0]= 8 ;
				err_def[ERR_NOT_MODEL].ircode[1]= BASENO + 12 ;
				err_def[ERR_NOT_MODEL].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_MODEL].msg = "指定したファイルは図面ファイルではありません。" ;
				}
				else {
					err_def[ERR_NOT_MODEL].msg = "The specified file is not a drawing file. " ;
				}

				// 13:IDS_SX_NOT_SYMBOL
				err_def[ERR_NOT_SYMBOL].ircode[0]= 8 ;
				err_def[ERR_NOT_SYMBOL].ircode[1]= BASENO + 13 ;
				err_def[ERR_NOT_SYMBOL].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_SYMBOL].msg = "指定したファイルは記号ファイルではありません。" ;
				}
				else {
					err_def[ERR_NOT_SYMBOL].msg = "The specified file is not a mark file. " ;
				}
				
				// 14:IDS_SX_NOT_CONNECTED
				err_def[ERR_NOT_CONNECTED].ircode[0]= 8 ;
				err_def[ERR_NOT_CONNECTED].ircode[1]= BASENO + 14 ;
				err_def[ERR_NOT_CONNECTED].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_CONNECTED].msg = "CADとの接続が切断されました。" ;
				}
				else {
					err_def[ERR_NOT_CONNECTED].msg = "Connection to CAD was cut. " ;
				}

				// 15:IDS_SX_3DGLOBAL
				err_def[ERR_3DGLOBAL].ircode[0]= 8 ;
				err_def[ERR_3DGLOBAL].ircode[1]= BASENO + 15 ;
				err_def[ERR_3DGLOBAL].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_3DGLOBAL].msg = "3DGLOBAL WFは処理できません。" ;
				}
				else {
					err_def[ERR_3DGLOBAL].msg = "Cannot process 3DGLOBAL WF. " ;
				}

				// 16:IDS_SX_NOT_VIEW
				err_def[ERR_NOT_VIEW].ircode[0]= 8 ;
				err_def[ERR_NOT_VIEW].ircode[1]= BASENO + 16 ;
				err_def[ERR_NOT_VIEW].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_VIEW].msg = "ビュー又はローカルビューではありません。" ;
				}
				else {
					err_def[ERR_NOT_VIEW].msg = "Is not view or local view. " ;
				}

				// 17:IDS_SX_NOT_LOCAL_VIEW
				err_def[ERR_NOT_LOCAL_VIEW].ircode[0]= 8 ;
				err_def[ERR_NOT_LOCAL_VIEW].ircode[1]= BASENO + 17 ;
				err_def[ERR_NOT_LOCAL_VIEW].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_LOCAL_VIEW].msg = "ローカルビューではありません。" ;
				}
				else {
					err_def[ERR_NOT_LOCAL_VIEW].msg = "View is not local view. " ;
				}


				// 18:IDS_SX_ENT
				err_def[ERR_ENT].ircode[0]= 8 ;
				err_def[ERR_ENT].ircode[1]= BASENO + 18 ;
				err_def[ERR_ENT].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_ENT].msg = "処理対象外の要素が指定されました。" ;
				}
				else {
					err_def[ERR_ENT].msg = "Non-processable entity specified. " ;
				}

				// 19:IDS_SX_NOT_EXIST_WINDOW
				err_def[ERR_NOT_EXIST_WINDOW].ircode[0]= 8 ;
				err_def[ERR_NOT_EXIST_WINDOW].ircode[1]= BASENO + 19 ;
				err_def[ERR_NOT_EXIST_WINDOW].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_EXIST_WINDOW].msg = "ウィンドウが存在しません。" ;
				}
				else {
					err_def[ERR_NOT_EXIST_WINDOW].msg = "Window does not exist. " ;
				}
				
				// 20:IDS_SX_SAME_MODEL_IS_EXIST
				err_def[ERR_SAME_MODEL_IS_EXIST].ircode[0]= 8 ;
				err_def[ERR_SAME_MODEL_IS_EXIST].ircode[1]= BASENO + 20 ;
				err_def[ERR_SAME_MODEL_IS_EXIST].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_SAME_MODEL_IS_EXIST].msg = "他の開いているファイルと同じ名前の為、保存できません。" ;
				}
				else {
					err_def[ERR_SAME_MODEL_IS_EXIST].msg = "Cannot save due to same name as other opening file's. " ;
				}

				// 21:IDS_SX_NO_PRINTINF
				err_def[ERR_NO_PRINTINF].ircode[0]= 8 ;
				err_def[ERR_NO_PRINTINF].ircode[1]= BASENO + 21 ;
				err_def[ERR_NO_PRINTINF].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NO_PRINTINF].msg = "図面に出図枠範囲情報が定義されていません。" ;
				}
				else {
					err_def[ERR_NO_PRINTINF].msg = "FrameOutputRange Info not set for drawing."	;

				}
				
				// 22:IDS_SX_NO_PLOTINF
				err_def[ERR_NO_PLOTINF].ircode[0]= 8 ;
				err_def[ERR_NO_PLOTINF].ircode[1]= BASENO + 22 ;
				err_def[ERR_NO_PLOTINF].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NO_PLOTINF].msg = "プロッタが登録されていません。" ;
				}
				else {
					err_def[ERR_NO_PLOTINF].msg = "No plotter is registered. "	 ;

				}

				// 23:IDS_SX_READONLY
				err_def[ERR_READONLY].ircode[0]= 8 ;
				err_def[ERR_READONLY].ircode[1]= BASENO + 23 ;
				err_def[ERR_READONLY].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_READONLY].msg = "読み取り専用の為、処理できません。" ;
				}
				else {
					err_def[ERR_READONLY].msg = "Cannot process as read-only. " ;

				}

				// 24:IDS_SX_OBJECT
				err_def[ERR_OBJECT].ircode[0]= 8 ;
				err_def[ERR_OBJECT].ircode[1]= BASENO + 24 ;
				err_def[ERR_OBJECT].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_OBJECT].msg = "オブジェクトはCAD上で削除されています。" ;
				}
				else {
					err_def[ERR_OBJECT].msg = "The object has been deleted on the CAD." ;

				}

				// 25:IDS_SX_NOT_3DGLOBAL
				err_def[ERR_NOT_3DGLOBAL].ircode[0]= 8 ;
				err_def[ERR_NOT_3DGLOBAL].ircode[1]= BASENO + 25 ;
				err_def[ERR_NOT_3DGLOBAL].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_3DGLOBAL].msg = "3DGLOBAL WFではありません。" ;
				}
				else {
					err_def[ERR_NOT_3DGLOBAL].msg = "This is not a 3D GLOBAL WF." ;

				}

				// 26:IDS_SX_TEXT_LENG
				err_def[ERR_TEXT_LENG].ircode[0]= 8 ;
				err_def[ERR_TEXT_LENG].ircode[1]= BASENO + 26 ;
				err_def[ERR_TEXT_LENG].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_TEXT_LENG].msg = "文字型パラメタの文字数が規定範囲外です。" ;
				}
				else {
					err_def[ERR_TEXT_LENG].msg = "Character count exceeds parameter range." ;

				}

				// 27:IDS_SX_GLOBAL_VIEW
				err_def[ERR_GLOBAL_VIEW].ircode[0]= 8 ;
				err_def[ERR_GLOBAL_VIEW].ircode[1]= BASENO + 27 ;
				err_def[ERR_GLOBAL_VIEW].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_GLOBAL_VIEW].msg = "グローバルビューは処理できません。" ;
				}
				else {
					err_def[ERR_GLOBAL_VIEW].msg = "Cannot process the global view. " ;

				}

				// 28:IDS_SX_VIEW
				err_def[ERR_VIEW].ircode[0]= 8 ;
				err_def[ERR_VIEW].ircode[1]= BASENO + 28 ;
				err_def[ERR_VIEW].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_VIEW].msg = "基本ビューは処理できません。" ;
				}
				else {
					err_def[ERR_VIEW].msg = "Cannot process StandardView." ;

				}

				// 29:IDS_SX_LOAD
				err_def[ERR_LOAD].ircode[0]= 8 ;
				err_def[ERR_LOAD].ircode[1]= BASENO + 29 ;
				err_def[ERR_LOAD].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_LOAD].msg = "ファイルのロードを中断しました。" ;
				}
				else {
					err_def[ERR_LOAD].msg = "Loading of file aborted. " ;

				}

				// 30:IDS_SX_NOT_3DPART_FILE
				err_def[ERR_NOT_3DPART_FILE].ircode[0]= 8 ;
				err_def[ERR_NOT_3DPART_FILE].ircode[1]= BASENO + 30 ;
				err_def[ERR_NOT_3DPART_FILE].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_3DPART_FILE].msg = "3次元部品ファイルではありません。" ;
				}
				else {
					err_def[ERR_NOT_3DPART_FILE].msg = "This is not a 3D part file. " ;

				}

				// 31:IDS_SX_NOT_2DPART_FILE
				err_def[ERR_NOT_2DPART_FILE].ircode[0]= 8 ;
				err_def[ERR_NOT_2DPART_FILE].ircode[1]= BASENO + 31 ;
				err_def[ERR_NOT_2DPART_FILE].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_2DPART_FILE].msg = "2次元部品ファイルではありません。" ;
				}
				else {
					err_def[ERR_NOT_2DPART_FILE].msg = "This is not a 2D part file. " ;

				}

				// 32:IDS_SX_NOT_PLANE
				err_def[ERR_NOT_PLANE].ircode[0]= 8 ;
				err_def[ERR_NOT_PLANE].ircode[1]= BASENO + 32 ;
				err_def[ERR_NOT_PLANE].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_PLANE].msg = "平面ではありません。" ;
				}
				else {
					err_def[ERR_NOT_PLANE].msg = "This is not a plan. " ;

				}


				// 33:IDS_SX_NOT_FOR_VIEWER
				err_def[ERR_NOT_FOR_VIEWER].ircode[0]= 8 ;
				err_def[ERR_NOT_FOR_VIEWER].ircode[1]= BASENO + 33 ;
				err_def[ERR_NOT_FOR_VIEWER].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_FOR_VIEWER].msg = "このメソッドはiCAD SX ビューア／iCAD SX 組立支援では使用できません。" ;
				}
				else {
					err_def[ERR_NOT_FOR_VIEWER].msg = "This method is not available for iCAD SX VIEW/iCAD SX ASSY. " ;

				}

				// 34:IDS_SX_ONLY_FOR_VIEWER
				err_def[ERR_ONLY_FOR_VIEWER].ircode[0]= 8 ;
				err_def[ERR_ONLY_FOR_VIEWER].ircode[1]= BASENO + 34 ;
				err_def[ERR_ONLY_FOR_VIEWER].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_ONLY_FOR_VIEWER].msg = "このメソッドはiCAD SX ビューア／iCAD SX 組立支援のみ使用できます。" ;
				}
				else {
					err_def[ERR_ONLY_FOR_VIEWER].msg = "This method is only available for iCAD SX VIEW/iCAD SX ASSY. " ;

				}

				// 35:IDS_SX_ANIME_PLAYING
				err_def[ERR_ANIME_PLAYING].ircode[0]= 8 ;
				// The two animation entries break the BASENO + index pattern. Their second codes
				// are 60000 and 60001, not 50035 and 50036.
				err_def[ERR_ANIME_PLAYING].ircode[1]= 60000 ;
				err_def[ERR_ANIME_PLAYING].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_ANIME_PLAYING].msg = "アニメーション再生中です。" ;
				}
				else {
					err_def[ERR_ANIME_PLAYING].msg = "Animation is playing. " ;

				}

				// 36:IDS_SX_NOT_ANIME_PLAYING
				err_def[ERR_NOT_ANIME_PLAYING].ircode[0]= 8 ;
				err_def[ERR_NOT_ANIME_PLAYING].ircode[1]= 60001 ;
				err_def[ERR_NOT_ANIME_PLAYING].ircode[2]= 0 ;
				if ( 1 == SxSys.getLanguage() ) {
					err_def[ERR_NOT_ANIME_PLAYING].msg = "アニメーション再生中ではありません。" ;
				}
				else {
					err_def[ERR_NOT_ANIME_PLAYING].msg = "Animation is not playing. " ;

				}
			}
		
			/// <summary>
			/// エラーコードとエラーメッセージが押されて、例外のインスタンスを初期化します。
			/// </summary>
			/// <param name="ircode">エラーコード</param>
			/// <param name="errmsg">該当するメッセージが表示されて、コード番号ではありません。</param>
			public SxException(Int32[] ircode, string errmsg) : base(errmsg)
			{
				// The code is copied element by element into a new array, so later changes to the
				// caller's array, or to the shared err_def entry, do not reach this exception. The
				// argument needs at least three elements, and any extra elements are ignored.
				// errmsg becomes Message through the base constructor. Building the exception this
				// way does not write to the log; only createException logs.
				this.ircode = new int[3] ;
				this.ircode[0] = ircode[0] ;
				this.ircode[1] = ircode[1] ;
				this.ircode[2] = ircode[2] ;
			}

			//----------------------------------------------------------------------
			/// <summary>
			///	エラー番号から該当する例外クラスのインスタンスを作成
			/// </summary>
			/// <param name="errno">エラー番号</param>
			/// <returns>SxException クラスのインスタンス</returns>
			//----------------------------------------------------------------------
			internal static SxException createException(int errno)
			{
				// Any number that is negative or not below MAX_ERR_NUM falls back to entry 0. For
				// example, createException(90001) gives "Undefined error." with {8, 50000, 0},
				// while createException(9) gives {8, 50009, 0}.
				int e = ERR_UNKNOWN ;
				if( errno>=ERR_UNKNOWN && errno<MAX_ERR_NUM ) {
					e = errno ;
				}
	
				SxException ex = new SxException(err_def[e].ircode, 
							err_def[e].msg) ;
				
				// Logging happens when the exception is created, not when it is thrown. At this
				// point StackTrace is still null, so the third logged line is empty.
				writeLog(ex) ;

				return ex ;
			}

			//----------------------------------------------------------------------
			/// <summary>
			///	ログ書き込み
			/// </summary>
			/// <param name="e">例外クラスの親クラスのインスタンス</param>
			//----------------------------------------------------------------------
			internal static void writeLog(System.Exception e)
			{
				FileStream fs = null ;
				StreamWriter sw = null ;
				// The log path is the value of the temp environment variable followed by
				// \sxnet.log. FileMode.Append creates the file if it is missing and otherwise
				// writes at its end.
				try {
					fs = new FileStream(
						System.Environment.GetEnvironmentVariable( "temp" ) + "\\sxnet.log", FileMode.Append ) ;
					// The text is written in Encoding.Default, so the Japanese messages end up in
					// the platform's default encoding.
					sw = new StreamWriter( fs, System.Text.Encoding.Default );

					// Each logged exception adds three lines: the local time, the message and the
					// stack trace.
					sw.WriteLine( System.DateTime.Now.ToString() ) ;
					sw.WriteLine( e.Message ) ;
					sw.WriteLine( e.StackTrace ) ;
					// Closing the writer flushes it and closes the underlying FileStream as well.
					// Setting both references to null then keeps the finally block from closing
					// them a second time.
					sw.Close() ;
					sw = null ;
					fs = null ;
				}
				catch {
				}
				finally {
					// This block cleans up on the failure paths. If the writer exists, closing it
					// also closes fs. If only fs was opened, for example because the StreamWriter
					// constructor failed, fs is closed directly. Errors from opening or writing
					// are swallowed by the empty catch, so createException still returns its
					// exception.
					if( sw != null ) {
						sw.Close() ;
						sw = null ;
						fs = null ;
					}
					if( fs != null ) {
						fs.Close() ;
						fs = null ;
					}
				}
			}

			//----------------------------------------------------------------------
			/// <summary>
			///	ログ初期化
			/// </summary>
			//----------------------------------------------------------------------
			internal static void initLog()
			{
				// FileMode.Create truncates an existing log or creates an empty one, and the
				// stream is closed at once. Any failure, such as an unwritable folder, is ignored,
				// and later appends simply try again.
				try {
					new FileStream(
						System.Environment.GetEnvironmentVariable( "temp" ) + "\\sxnet.log", FileMode.Create ).Close() ;
				}
				catch {
				}
			}
		}

		/// <summary>
		/// SxEntPart で使う例外番号（SxException の表の番号）
		/// </summary>
		internal class SxEx
		{
			/// <summary>
			/// Each constant resolves to a table number, so these names produce the same code and
			/// message as the original constant. For example, PASSING_ERR gives entry 3 with {8,
			/// 50003, 0}.
			/// </summary>
			internal const int CANT_USE_IN_SXVIEW	= SxException.ERR_NOT_FOR_VIEWER ;
			internal const int EXCESSIVE_STRING		= SxException.ERR_TEXT_LENG ;
			internal const int GETINF_PART			= SxException.ERR_ENT ;
			internal const int NOT_ROTATION_MAT		= SxException.ERR_NOT_ROTATION_MATRIX ;
			internal const int PASSING_ERR			= SxException.ERR_PARAM ;
			// CADが返すエラー(sx_err)の第2コード（部品アクティブ）。ircode[1]と比較するだけで表の番号ではない。
			// 最初のコミットにCADの値が無いため、表のどのircode[1]とも重ならない値を選んだ。
			internal const int PART_ACTIVE			= 90004 ;
		}

		/// <summary>
		/// SxVS で使う例外番号（SxException の表の番号）
		/// </summary>
		internal class SxError
		{
			/// <summary>
			/// These names also resolve to table numbers, so the resulting message is that entry's
			/// text and not one implied by the name. For example, NON_EXIST_VS gives entry 10, code
			/// {8, 50010, 0}, with the active-window-not-2D message.
			/// </summary>
			internal const int INVALID_NAME			= SxException.ERR_TEXT_LENG ;
			internal const int INVALID_PARM			= SxException.ERR_PARAM ;
			internal const int NON_EXIST_VS			= SxException.ERR_ACTPD_2D ;
			internal const int NON_EXIST_WINDOW		= SxException.ERR_NOT_EXIST_WINDOW ;
			internal const int NON_LOCAL_VIEW		= SxException.ERR_NOT_LOCAL_VIEW ;
			internal const int NON_PERPEN_VECTOR	= SxException.ERR_NOT_ORTHOGONAL ;
			internal const int UN_AUTHORIZED		= SxException.ERR_NOT_FOR_VIEWER ;
			internal const int UN_AUTHORIZED_FUNC	= SxException.ERR_NOT_VIEW ;
			internal const int UN_AUTHORIZED_GV		= SxException.ERR_GLOBAL_VIEW ;
			internal const int UN_AUTHORIZED_LV		= SxException.ERR_VIEW ;
			internal const int UN_AUTHORIZED_LVFUNC	= SxException.ERR_NOT_LOCAL_VIEW ;
		}
	}
