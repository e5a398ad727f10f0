/*
 * Drives an external CAD program by building short text command scripts, sending them over one
 * shared SxCom connection and reading the parsed replies back through SxCom getters. Most methods
 * fill a string array with command lines and end it with ";@JVEND". They then call exec and return
 * what a matching getter such as getInfSys, getEnt or getDoubleList holds, logging any exception
 * with SxException.writeLog before rethrowing it. init must run first to set the port, license
 * flag and message display on the connection. Interactive picks (getPos, getEnt, select and the
 * like) follow up with a ";GXDMY;@JVEND" dummy command. Static state persists between calls:
 * cached viewer and language values, the check_viewer and proc_sysecom switches that gate commands
 * in viewer mode, and the last hit position and pick lists.
 */
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;  //java.util.ArrayListの代わり


namespace sxnet {
/// <summary>
/// CADでSXNET.DLLを使用するための基本用具を集めたクラスです。
/// </summary>

public sealed class SxSys
{
// 線の種類
public const int STYLE_SOLID        = 1;
/// <summary>
/// Style codes 1 to 6 are switched on in setPenStyle and also serve as indexes into the keyword
/// table of setSearchLineStyle (1 SOL, 2 DAS, 3 OCH, 4 TCH, 5 DOT, 6 LDS), so renumbering them
/// changes both.
/// </summary>
public const int STYLE_DASH         = 2;
public const int STYLE_ONE_DOT_CHAIN = 3;
public const int STYLE_TWO_DOT_CHAIN = 4;
public const int STYLE_DOT          = 5;
public const int STYLE_LONG_DASH    = 6;
// isViewer() の値とコマンドの 1/0 フラグ
internal const int TRUE             = 1;
/// <summary>
/// TRUE and FALSE are the 1/0 values of command flags; isViewer() reports JVIEW (1) while running
/// as a viewer, and the viewer checks in this class compare its result with the literal 1, which
/// equals JVIEW.
/// </summary>
internal const int FALSE            = 0;
internal const int JVIEW            = 1;    // ビューアとして動作中
// 線の幅
public const int WIDTH_THIN        = 3;
/// <summary>
/// Widths run from bold 1 to thin 3; setPenWidth sends HEV for 1, HIR for 3 and MED for anything
/// else, and setSearchLineWidth indexes its keyword table by the same numbers.
/// </summary>
public const int WIDTH_MIDDLE      = 2;
public const int WIDTH_BOLD        = 1;
// 色
public const int COLOR_WHITE        = 1;
public const int COLOR_RED          = 2;
public const int COLOR_GREEN        = 3;
public const int COLOR_YELLOW       = 4;
public const int COLOR_BLUE         = 5;
public const int COLOR_MAGENTA      = 6;
public const int COLOR_CYAN         = 7;
public const int COLOR_GRAY         = 8;
public const int COLOR_ORANGE       = 9;
public const int COLOR_LIGHT_GREEN  = 10;
public const int COLOR_YELLOWISH_GREEN = 11;
public const int COLOR_SKY_BLUE     = 12;
public const int COLOR_PURPLE       = 13;
public const int COLOR_BLUE_GREEN   = 14;
public const int COLOR_FRESH        = 15;
public const int COLOR_PALE_ORANGE  = 15;
public const int COLOR_BLACK        = 16;
public const int COLOR_EXT1  = 17;
public const int COLOR_EXT2  = 18;
public const int COLOR_EXT3  = 19;
public const int COLOR_EXT4  = 20;
public const int COLOR_EXT5  = 21;
public const int COLOR_EXT6  = 22;
public const int COLOR_EXT7  = 23;
public const int COLOR_EXT8  = 24;
public const int COLOR_EXT9  = 25;
public const int COLOR_EXT10 = 26;
public const int COLOR_EXT11 = 27;
public const int COLOR_EXT12 = 28;
public const int COLOR_EXT13 = 29;
public const int COLOR_EXT14 = 30;
public const int COLOR_EXT15 = 31;
// 部品選択モード
public const int ENTMODE_SEG    = 0;
public const int ENTMODE_PART   = 1;
/// <summary>
/// getEnt and getEntList do not send ENTMODE_MULTI as is: they replace it with 2, 3 or 4 depending
/// on the MULTI_INIT_* argument, while SEG (0) and PART (1) go into the command unchanged.
/// </summary>
public const int ENTMODE_MULTI  = 2;
// multi_flgの初期状態
public const int MULTI_INIT_SEG   = 0;
/// <summary>
/// These values matter only when the mode is ENTMODE_MULTI: MULTI_INIT_SEG turns the command kind
/// into 3, MULTI_INIT_NONE into 4, and MULTI_INIT_PART or any other value leaves kind 2.
/// </summary>
public const int MULTI_INIT_PART  = 1;
public const int MULTI_INIT_NONE  = 2;
// 抽出指定の種類
public const int SEARCH_ENT_TYPE_ALL        = 0;
public const int SEARCH_ENT_TYPE_DRAW       = 1;
public const int SEARCH_ENT_TYPE_DRAFT      = 2;
public const int SEARCH_ENT_TYPE_SOLID      = 3;
// 陰線処理モード
public const int CG_MODE_NONE        = 0;
public const int CG_MODE_SHADE       = 1;
public const int CG_MODE_EDGE        = 2;
public const int CG_MODE_HIDDEN      = 3;

/// <summary>
/// ｺﾝｽﾄﾗｸﾀ（通常使用しません）
/// </summary>


internal SxSys()
{
}

/// <summary>
/// Returns the shared connection object, creating one if the field has become null; it is the same
/// instance that the methods using the sxcom field directly talk to.
/// </summary>
internal static SxCom getSxCom() {
	if(sxcom == null) {
		sxcom = new SxCom();
	}
	return sxcom;
}


/// <summary>
/// The single connection used by every command of this class; it is created when the class is
/// initialized, and init only configures it (license flag, message display and TCP target) rather
/// than replacing it.
/// </summary>
private static SxCom sxcom = new SxCom();
/// <summary>
/// Hit position from the most recent successful getEnt, getFace, getFaceList, getEdge or
/// getEdgeList; a later failed pick leaves the previous value, and it is null until a pick
/// succeeds.
/// </summary>
private static SxPos  save_pos = null;
/// <summary>
/// These three pick lists are filled only by getPos, from the same reply as the position, and are
/// handed out unchanged by getHitEntSegList, getHitEdgeList and getHitFaceList.
/// </summary>
private static SxEntSeg[] save_seg_list = null;
private static SxEdge[] save_edge_list = null;
private static SxFace[] save_face_list = null;
/// <summary>
/// Cached language id; -1 means not read yet, and getLanguage stores a value only after reading the
/// profile file, so a failed lookup is retried on the next call.
/// </summary>
private static int lang_id = -1;
/// <summary>
/// Cached result of the viewer query; -1 means unknown, and isViewer keeps asking the CAD until a
/// reply list arrives.
/// </summary>
private static int is_viewer = -1;
/// <summary>
/// When false, the error-33 viewer checks are skipped; getAngle, getLength, getDistance and
/// setMkupDraftAtr clear it while they run so the helpers they call are not refused, then set it
/// back to true in finally.
/// </summary>
internal static bool check_viewer = true;
/// <summary>
/// Set through setComMode; when true, both command overloads skip the viewer check, so scripts run
/// even in viewer mode.
/// </summary>
internal static bool proc_sysecom = false;

/// <summary>
/// setComMode changes proc_sysecom only when its key equals this text exactly (ordinal string
/// equality).
/// </summary>
private const string SYSE_KEYWORD = "SYSE_COM_PROC";


/// <summary>
/// Win32 profile reader used by getLanguage: it returns the integer under the given section and key
/// of an INI-style file, or def when the key or the file is absent.
/// </summary>
[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="GetPrivateProfileInt")]
	private static extern int GetPrivateProfileInt(string section,
	                                               string key,
	                                               int def,
	                                               string filePath);


/// <summary>
/// ポート№を指定し、CADにソケット通信で接続します。
/// </summary>
/// <param name="portno">ポート№</param>

public static void init(int portno) 
{
	// Connects with message output switched on; the sign of portno still selects the license flag,
	// as in the two-argument overload.
	init(portno, true);
}


/// <summary>
/// メッセージ出力の有無を指定した上で、ポート№を指定し、CADにソケット通信で接続します。
/// </summary>
/// <param name="portno">ポート№</param>
/// <param name="disp_msg">メッセージ出力有：true、メッセージ出力無：false</param>
public static void init(int portno, bool disp_msg) 
{
	try {
		if(sxcom == null) {
			sxcom = new SxCom();
		}
		int port_no;

		// The sign of portno carries the license flag. A positive number is the port with License
		// true; a negative one is negated, so init(-4000) uses port 4000 with License false. Zero
		// falls back to port 3999 with License true.
		if(portno > 0) {
			port_no = portno;
			sxcom.License = true;
		} else if(portno < 0) {
			port_no = -portno;
			sxcom.License = false;
		} else {
			port_no = 3999;
			sxcom.License = true;
		}
		sxcom.Disp_msg = disp_msg;
		// Always targets the local machine; only the port can be chosen.
		sxcom.setTCP("localhost", port_no);
	} catch(Exception e) {
		// Like most public methods here, the exception is logged first and then rethrown, so
		// callers still see the failure while the log keeps a record of it.
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// CADの動作状態を取得します。
/// </summary>
/// <returns>CADの動作状態：SxInfSysクラス</returns>

public static SxInfSys getInf()
{
	String[] comstr = new String[5];
	try {
		clear_str(comstr);
		// Query and terminator share one line; the answer is not returned by exec but read back
		// afterwards through getInfSys.
		comstr[0] = ";JVGSIF;@JVEND";
		sxcom.exec(comstr, false);
		return sxcom.getInfSys();
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 入力先レイヤーを指定します。以降で作成したエンティティーは、指定したレイヤーに入ります。
/// </summary>
/// <param name="layer">レイヤーの番号(1～256)</param>

public static void setLayer(int layer)
{
	string[] comstr = new string[5];
	try {
		clear_str(comstr);
		// The layer number is sent without a range check; setLayer(12) sends ";@INPCLS 12".
		comstr[0] = String.Format(CultureInfo.InvariantCulture, ";@INPCLS {0:d}", layer);
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 指定したレイヤーの名称を変更します（64バイト以内の名称に設定して下さい）。
/// </summary>
/// <param name="layer">レイヤーの番号</param>
/// <param name="name">変更する名称</param>

public static void setLayerName(int layer, String name)
{
	String[] comstr = new String[5];
	try {
		// isViewer() is queried first, so the first call contacts the CAD even when check_viewer
		// is false; error 33 is raised only when both conditions hold.
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		clear_str(comstr);
		String name2 = "";
		if(name != null) {
			if(byteLeng(name) > 64) {
				// The limit is 64 bytes in the default encoding.
				throw SxException.createException(SxException.ERR_TEXT_LENG);
			}
			name2 = name;
		}
		comstr[0] = ";@LYRNAM";
		comstr[1] = "..LYRCNT /1/";
		// The layer is padded to three digits and every '/' in the name is doubled because slashes
		// delimit the value: layer 7 named "A/B" becomes "..LYR001 /007 A//B/". A null name is
		// sent as an empty value.
		comstr[2] = String.Format(CultureInfo.InvariantCulture, "..LYR001 /{0:d3} {1}/", layer, name2.Replace("/", "//"));
		comstr[3] = ";@JVEND";
		sxcom.exec(comstr, true);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーを作成する時の色を指定します
/// </summary>
/// <param name="color">色</param>

public static void setPenColor(int color)
{
	string[] comstr = new String[5];
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		clear_str(comstr);
		// The color is formatted with at least two digits, so COLOR_RED (2) gives ";@CL02" and
		// COLOR_EXT15 (31) gives ";@CL31"; values are not range-checked.
		comstr[0] = String.Format(CultureInfo.InvariantCulture, ";@CL{0:d2}", color);
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーを作成する時の線の種類を指定します
/// </summary>
/// <param name="style">線の種類</param>

public static void setPenStyle(int style)
{
	String _styleStr = null;
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);     // VSWF中はエラー
		}
		// STYLE_SOLID has no case of its own: it and any unknown value fall to the default and
		// send ";@SOL".
		switch(style) {
		case STYLE_DOT:  _styleStr = ";@DOT"; break;
		case STYLE_DASH:  _styleStr = ";@DAS"; break;
		case STYLE_LONG_DASH:  _styleStr = ";@LDS"; break;
		case STYLE_ONE_DOT_CHAIN:  _styleStr = ";@OCH"; break;
		case STYLE_TWO_DOT_CHAIN:  _styleStr = ";@TCH"; break;
		default:  _styleStr = ";@SOL"; break;
		}
		string[] comstr = new String[5];
		clear_str(comstr);
		comstr[0] = _styleStr;
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーを作成する時の線の幅を指定します
/// </summary>
/// <param name="width">線の幅</param>

public static void setPenWidth(int width)
{
	String _wStr = null;
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);     // VSWF中はエラー
		}

		// Only bold (1) and thin (3) are named; WIDTH_MIDDLE and any other value send ";@MED".
		switch(width) {
		case WIDTH_BOLD:  _wStr = ";@HEV"; break;
		case WIDTH_THIN:  _wStr = ";@HIR"; break;
		default:  _wStr = ";@MED"; break;
		}

		string[] comstr = new String[5];
		clear_str(comstr);
		comstr[0] = _wStr;
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// アクティブビューの縮尺比を指定した値に変更します
/// </summary>
/// <param name="scale">縮尺比</param>

public static void setScale(double scale)
{
	String[] comstr = new string[2];
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);     // VSWF中はエラー
		}
		// The scale is written with the invariant culture and cut to eight characters. 0.123456789
		// is sent as "0.123456" and 12345678.9 as "12345678": longer values lose their tail rather
		// than fail.
		String buf = (String.Format(CultureInfo.InvariantCulture, "{0}", scale));  // C# 2.00対応
		if(buf.Length > 8) {
			buf = buf.Remove(8); //C#対応
		}
		comstr[0] = String.Format(CultureInfo.InvariantCulture, ";@VSCALE {0}", buf);
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
	} catch(SxException s) {
		SxException.writeLog(s);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 指定したいスクリーン内の座標とそれに対応する
/// ＣＡＤ上の座標とを組にした、ＳＸ位置情報を取得します。
/// </summary>
/// <returns>ＳＸ位置情報（１位置分）</returns>

public static SxPos getPos()
{
	SxPos _ret = null;
	String[] comstr = new string[5];
	try {
		clear_str(comstr);
		// ";JVPOS" waits for the user to pick a position; the same reply also carries the segment,
		// edge and face lists saved below for the getHit* accessors.
		comstr[0] = ";JVPOS";
		sxcom.exec(comstr);
		_ret = sxcom.getPos();
		save_seg_list = sxcom.getEntSegList();
		save_edge_list = sxcom.getEdgeList();
		save_face_list = sxcom.getFaceList();
	} catch(SxException s) {
		SxException.writeLog(s);
		// A failed pick is still followed by the dummy command before the exception is rethrown.
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		// After a normal return the dummy is sent only for a non-null result, so a null reply
		// without an exception returns null with no dummy.
		if(_ret != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(_ret);
}

/// <summary>
/// 指定したいスクリーン内の座標とそれに対応する
/// ＣＡＤ上の座標とを組にした、複数ＳＸ位置情報を配列で取得します。
/// </summary>
/// <returns>SxPos位置情報配列</returns>

public static SxPos[] getPosList()
{
	SxPos[] _ret = null;
	String[] comstr = new string[5];
	try {
		clear_str(comstr);
		// Same pick protocol as getPos, but for several positions via ";JVPOSS"; the saved hit
		// lists are not updated here.
		comstr[0] = ";JVPOSS";
		sxcom.exec(comstr);
		_ret = sxcom.getPosList();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(_ret != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}
	return(_ret);

}


/// <summary>
/// 部品を選択した時の情報を取得します。
/// </summary>
/// <returns>選択された部品情報：SxEntクラス</returns>

public static SxEnt getEnt()
{
	// Defaults to ENTMODE_MULTI with MULTI_INIT_PART, which becomes ".KIND 2" in the command.
	return(getEnt(SxSys.ENTMODE_MULTI));
}


/// <summary>
/// 選択部品のモードを指定して、部品を選択した時の情報を取得します。
/// </summary>
/// <returns>選択された部品情報：SxEntクラス</returns>
/// <param name="mode">部品の選択モード</param>

public static SxEnt getEnt(int mode)
{
	return(getEnt(mode, SxSys.MULTI_INIT_PART));
}


/// <summary>
/// 選択部品のモード、multi_flgの初期化を指定して、部品を選択した時の情報を取得します。
///  <para>multi_flgの初期化値は、SxSysクラスで以下のように定義しています。</para>
///  <para>・MULTI_INIT_SEG     初期値を1にする（指定選択）</para>
///  <para>・MULTI_INIT_PART    初期値を2にする（部品選択）</para>
///  <para>・MULTI_INIT_NONE    初期化を行なわない</para>
/// </summary>
/// <returns>選択された部品情報：SxEntクラス</returns>
/// <param name="mode">部品の選択モード</param>
/// <param name="multi_init">multi_flgの初期化</param>


public static SxEnt getEnt(int mode, int multi_init)
{
	String[] comstr = new string[5];
	SxEnt sxent = null;
	try {
		clear_str(comstr);
		// Non-multi modes are sent as given, so ENTMODE_PART gives ";JVENT .KIND 1 :". For
		// ENTMODE_MULTI the kind comes from multi_init: MULTI_INIT_SEG gives 3, MULTI_INIT_NONE
		// gives 4, and anything else, MULTI_INIT_PART included, gives 2.
		if(mode != ENTMODE_MULTI) {
			comstr[0] = String.Format(CultureInfo.InvariantCulture, ";JVENT .KIND {0} :", mode);
		} else {
			int _i = SxSys.ENTMODE_MULTI;
			switch(multi_init) {
				case MULTI_INIT_SEG: _i = 3; break;
				case MULTI_INIT_NONE: _i = 4; break;
				default: _i = SxSys.ENTMODE_MULTI; break;
			}
			comstr[0] = String.Format(CultureInfo.InvariantCulture, ";JVENT .KIND {0} :", _i);
		}

		sxcom.exec(comstr);

		sxent = sxcom.getEnt();
		// The hit position comes from the same reply and is saved for getHitPos; it is assigned
		// only after getEnt has returned, so a failure keeps the previous value.
		save_pos = sxcom.getPos();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxent != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(sxent);

}



/// <summary>
/// 部品を選択した時の情報を取得します。
/// </summary>
/// <returns>選択された部品情報を配列で取得:SxEntクラス配列</returns>

public static SxEnt[] getEntList()
{
	return(getEntList(SxSys.ENTMODE_MULTI));
}

/// <summary>
/// 選択部品のモードを指定して、部品を選択した時の情報を取得します。
/// </summary>
/// <returns>選択された部品情報を配列で取得:SxEntクラス配列</returns>
/// <param name="mode">部品の選択モード</param>

public static SxEnt[] getEntList(int mode)
{
	return(getEntList(mode, SxSys.MULTI_INIT_PART));
}


/// <summary>
/// 選択部品のモード、multi_flgの初期化を指定して、部品を選択した時の情報を取得します。
/// <para>multi_flgの初期化値は、SxSysクラスで以下のように定義しています。</para>
/// <para>・INIT_SEG     初期値を1にする（指定選択）</para>
/// <para>・INIT_PART    初期値を2にする（部品選択）</para>
/// <para>・INIT_NONE    初期化を行なわない</para>
/// </summary>
///
/// <returns>選択された部品情報を配列で取得:SxEntクラス配列</returns>
/// <param name="mode">部品の選択モード</param>
/// <param name="multi_init">multi_flgの初期化</param>


public static SxEnt[] getEntList(int mode, int multi_init)
{
	String[] comstr = new string[5];
	SxEnt[] sxents = null;
	try {
		clear_str(comstr);
		// Unlike getEnt, the kind goes on its own line after ";JVENTS", and no hit position is
		// saved.
		comstr[0] = ";JVENTS";

		if(mode != ENTMODE_MULTI) {
			comstr[1] = String.Format(CultureInfo.InvariantCulture, ".KIND {0} :", mode);
		} else {
			int _i = SxSys.ENTMODE_MULTI;
			switch(multi_init) {
				case MULTI_INIT_SEG: _i = 3; break;
				case MULTI_INIT_NONE: _i = 4; break;
				default: _i = SxSys.ENTMODE_MULTI; break;
			}
			comstr[1] = String.Format(CultureInfo.InvariantCulture, ".KIND {0} :", _i);
		}

		sxcom.exec(comstr);
		sxents = sxcom.getEntList();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxents != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(sxents);

}


/// <summary>
/// 面を選択した時の情報を取得します。
/// </summary>
/// <returns>面情報：SxFaceクラス</returns>

public static SxFace getFace()
{
	String[] comstr = new string[5];
	SxFace sxface = null;
	try {
		clear_str(comstr);
		// ";JVENTF" picks one face; the hit position for getHitPos is saved from the same reply.
		comstr[0] = ";JVENTF";
		sxcom.exec(comstr);
		sxface = sxcom.getFace();
		save_pos = sxcom.getPos();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxface != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(sxface);
}


/// <summary>
/// 面を選択した時の情報を取得します
/// </summary>
/// <returns>選択された面の情報を配列で取得:SxFaceクラス配列</returns>

public static SxFace[] getFaceList()
{
	String[] comstr = new string[5];
	SxFace[] sxfaces = null;
	try {
		clear_str(comstr);
		// Several faces; save_pos is refreshed, but the list behind getHitFaceList is not, since
		// only getPos sets it.
		comstr[0] = ";JVENFS";
		sxcom.exec(comstr);
		sxfaces = sxcom.getFaceList();
		save_pos = sxcom.getPos();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxfaces != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(sxfaces);
}


/// <summary>
/// 製品形状を構成するエッジを選択した時の情報を取得します
/// </summary>
/// <returns>選択されたエッジの情報：SxEdgeクラス</returns>

public static SxEdge getEdge()
{
	String[] comstr = new string[5];
	SxEdge sxedge = null;
	try {
		clear_str(comstr);
		// Edge pick with ";JVENTE", with the same dummy-command handling as getFace.
		comstr[0] = ";JVENTE";
		sxcom.exec(comstr);
		sxedge = sxcom.getEdge();
		save_pos = sxcom.getPos();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxedge != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}


	return(sxedge);
}


/// <summary>
/// 製品形状を構成するエッジを選択した時の情報を取得します
/// </summary>
/// <returns>選択されたエッジの情報を配列で取得:SxEdgeクラス配列</returns>

public static SxEdge[] getEdgeList()
{
	String[] comstr = new string[5];
	SxEdge[] sxedges = null;
	try {
		clear_str(comstr);
		// ";JVENES" picks several edges; like getFaceList, it refreshes save_pos only.
		comstr[0] = ";JVENES";
		sxcom.exec(comstr);
		sxedges = sxcom.getEdgeList();
		save_pos = sxcom.getPos();
	} catch(SxException s) {
		SxException.writeLog(s);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw s;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(sxedges != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}


	return(sxedges);
}

/// <summary>
/// getEnt(), getFace(), getEdge()等のヒットした際の座標を取得します。
/// </summary>
/// <returns>ヒットした際の座標(SxPos)を返します。</returns>
public static SxPos getHitPos()
{
	// No CAD call; the value is whatever the last successful pick stored, or null before any.
	return save_pos;
}

/// <summary>
/// getEnt(), getFace(), getEdge()等のヒットした際の座標を取得します。
/// </summary>
/// <returns>ヒットした際の座標(配下SxFace)を返します。</returns>
public static SxFace[] getHitFaceList()
{
	// No CAD call; returns the face list saved by the last successful getPos, or null before one.
	return save_face_list;
}

/// <summary>
/// getEnt(), getFace(), getEdge()等のヒットした際の座標を取得します。
/// </summary>
/// <returns>ヒットした際の座標(配下SxEdge)を返します。</returns>
public static SxEdge[] getHitEdgeList()
{
	// Set only by getPos, like the face list.
	return save_edge_list;
}

/// <summary>
/// getEnt(), getFace(), getEdge()等のヒットした際の座標を取得します。
/// </summary>
/// <returns>ヒットした際の座標(配下SxEntSeg)を返します。</returns>
public static SxEntSeg[] getHitEntSegList()
{
	// Set only by getPos, like the face and edge lists.
	return save_seg_list;
}


/// <summary>
/// オプションを引数としてSelectメソッドを呼び出します。
/// ユーザは各オプションを設定する必要が無くなります。
/// </summary>
///
/// <returns>Selectメソッドの戻り値</returns>
/// <param name="opt">設定オプションを格納したSXオプションクラス</param>

public static SxInfSelect select(SxOptSelect opt)
{
	String[] comstr = new string[5];
	SxInfSelect _ret = null;

	try {
		// The kind is a bit set. select_go adds 1; an entity pick adds 2, 4 or 8 for SEG, PART or
		// MULTI; edges add 16, faces 32 and positions 64. An entity pick in PART mode plus
		// positions gives 4 + 64 = 68.
		int _kind = 0;
		
		if(opt.select_go == true) {
			_kind += 1;
		}
		
		// The entity bit is added only when neither edges nor faces are requested, so select_ent
		// with select_edge gives just 16; an unknown ent_mode raises error 3 only in this case.
		if(opt.select_ent && !opt.select_edge && !opt.select_face) {
			switch(opt.ent_mode) {
				case SxSys.ENTMODE_SEG:
					_kind += 2; break;
				case SxSys.ENTMODE_PART:
					_kind += 4; break;
				case SxSys.ENTMODE_MULTI:
					_kind += 8; break;
				default:
					throw SxException.createException(3);
			}
		}

		if(opt.select_edge == true) {  //③
			_kind += 16;
		}

		if(opt.select_face == true) {  //④
			_kind += 32;
		}
		
		if(opt.select_pos == true) {  //⑤
			_kind += 64;				
		}

		// With no option set, the kind stays 0 and error 3 is raised before anything is sent; the
		// catch below still sends the dummy command.
		if(_kind == 0) {
			throw SxException.createException(3);	//⑥
		}

		String msg_txt = opt.text;
		// The message goes between slashes, so a null or empty text is replaced by one space.
		// Other text may take at most 72 bytes in the default encoding, and each '/' is doubled,
		// so "A/B" becomes "A//B".
		if(msg_txt == null || msg_txt == "") {       // nullと""のガード
			msg_txt = " ";
		} else {
			if(SxSys.byteLeng(opt.text) > 72) {
				throw SxException.createException(SxException.ERR_TEXT_LENG);
			}
			msg_txt = opt.text.Replace("/", "//"); //⑦
		}
		// Kind 68 with the text "Pick" gives ";JVSEL .KIND 68 .MSG /Pick/ :".
		comstr[0] = String.Format(CultureInfo.InvariantCulture, ";JVSEL .KIND {0} .MSG /{1}/ :", _kind, msg_txt);

		sxcom.exec(comstr);
		_ret = sxcom.getInfSelect();
	} catch(SxException se) {
		SxException.writeLog(se);
		clear_str(comstr);                                // ダミーコマンド送信
		comstr[0] = ";GXDMY;@JVEND";
		sxcom.exec(comstr);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		if(_ret != null) {
			clear_str(comstr);                                // ダミーコマンド送信
			comstr[0] = ";GXDMY;@JVEND";
			sxcom.exec(comstr);
		}
	}

	return(_ret);
}

//文字列配列のｎ番目からn_line分のデータを抜き出し
// スラッシュで囲まれたエリアの文字列を連結
// 末尾の空白除く

private static string getSubstr(string[] str_list, int index, int n_line) {
	// Joins the text between the first and last '/' of each of n_line lines starting at index,
	// then trims trailing spaces; lines with fewer than two slashes add nothing. ".DIR1 /ab /" and
	// ".DIR2 /c  /" give "ab c  ", trimmed to "ab c".
	string ret_buf = "";
	int i, n1, n2, leng;

	for(i=index; i<(index+n_line); i++) {
		n1 = str_list[i].IndexOf('/');
		n2 = str_list[i].LastIndexOf('/');
		if(n1 != -1 && n1 != n2) { // スラッシュで囲まれている？
			leng = n2 - n1 - 1;    // 文字列長さ
			if(leng > 0) {
				ret_buf += str_list[i].Substring(n1+1, leng);
			}
		}
	}

	// 末尾の空白を除く処理
	leng = ret_buf.Length;
	// Walks back from the last character counting trailing spaces only; tabs and other whitespace
	// stay.
	i = leng - 1;
	while(i >= 0) {
		if(ret_buf[i] != ' ') {
			break;
		}
		--leng;
		--i;
	}
	// An empty or all-space result becomes one space, so the "/.../" wrapper the caller adds never
	// holds an empty value.
	if(leng == 0) {
		ret_buf = " ";
	} else if(leng != ret_buf.Length) {
		ret_buf = ret_buf.Substring(0, leng);
	}

	return ret_buf;
}


//マクロの複数行の規定キーワードをOpAPI用の長いキーワードに変換
private static List<string> convMacroKeyword(List<string> str_list) {
	// Folds multi-line keyword groups into one line each: .DIR1 to .DIR4 become ".DIRx /joined/";
	// .COMMENT1/.COMMENT2, .NEWCMNT1/.NEWCMNT2 and ..FILEN1/..FILEN2 become ".COMMENTx",
	// ".NEWCMNTx" and "..FILENx". Keywords match regardless of case but need a trailing space.
	// Other lines pass through unchanged, and null lines are dropped.
	List<string> ret_list = new List<string>();
	String[] lines = str_list.ToArray();
	String work_str=null;
	int i, j, start_index, ret, index, length;

	length = lines.Length;
	for(index=0; index<length; index++) {
		ret = 0;
		j = 0;
		if(lines[index] == null) {
			continue;
		}
		// .DIR1,.DIR2,.DIR3,.DIR4
		if(lines[index].StartsWith(".DIR1 ", StringComparison.OrdinalIgnoreCase) == true) {
			// 最初の記述
			start_index = index;              // 開始位置
			for(i=start_index+1; i<length; i++) {
				// Null lines and lines starting with a space are skipped as continuation lines but
				// still fall inside the range that getSubstr joins. Indexing character 0 relies on
				// command() having removed empty strings.
				if(lines[i] == null || lines[i][0] == ' ') {
					continue;
				}
				// j says which part comes next: 0 expects .DIR2, 1 expects .DIR3 and 2 expects
				// .DIR4; any other keyword line resets j to 0 and ends the search with ret still
				// 0.
				switch(j) {
					case 0:
						if(lines[i].StartsWith(".DIR2 ", StringComparison.OrdinalIgnoreCase) == true) { j=1;
						} else { j=0; }
						break;
					case 1:
						if(lines[i].StartsWith(".DIR3 ", StringComparison.OrdinalIgnoreCase) == true) { j=2;
						} else { j=0; }
						break;
					case 2:
						if(lines[i].StartsWith(".DIR4 ", StringComparison.OrdinalIgnoreCase) == true) { ret=1;
						} else { j=0; }
						break;
				}
				if(j==0 || ret != 0) {
					break;
				}
			}
			// On a full group i is the .DIR4 line, so i - start_index + 1 lines are joined and
			// index jumps to i, which the loop's index++ then passes. [".DIR1 /a/", ".DIR2 /b/",
			// ".DIR3 /c/", ".DIR4 /d/"] becomes ".DIRx /abcd/".
			if(ret != 0) {
				// スタート位置，個数を渡して該当文字列を得る
				work_str = getSubstr(lines, index, i-start_index+1);
				ret_list.Add(".DIRx /"+work_str+"/");
				index += (i - start_index);
			}
		}
		// .COMMENT1/.COMMENT2
		else if(lines[index].StartsWith(".COMMENT1 ", StringComparison.OrdinalIgnoreCase) == true) {
			// 最初の記述
			start_index = index;              // 開始位置
			// The second line of a pair must be the next non-continuation line; anything else
			// breaks out with ret 0, and the first line is kept as it is.
			for(i=start_index+1; i<length; i++) {
				if(lines[i] == null || lines[i][0] == ' ') {
					continue;
				}
				if(lines[i].StartsWith(".COMMENT2 ", StringComparison.OrdinalIgnoreCase) == true) {
					ret = 1;
					break;
				}
				break;
			}
			if(ret != 0) {
				// スタート位置，個数を渡して該当文字列を得る
				work_str = getSubstr(lines, index, i-start_index+1);
				ret_list.Add(".COMMENTx /"+work_str+"/");
				index += (i - start_index);
			}
		}
		// .NEWCMNT1/.NEWCMNT2
		else if(lines[index].StartsWith(".NEWCMNT1 ", StringComparison.OrdinalIgnoreCase) == true) {
			// 最初の記述
			start_index = index;              // 開始位置
			for(i=start_index+1; i<length; i++) {
				if(lines[i] == null || lines[i][0] == ' ') {
					continue;
				}
				if(lines[i].StartsWith(".NEWCMNT2 ", StringComparison.OrdinalIgnoreCase) == true) {
					ret = 1;
					break;
				}
				break;
			}
			if(ret != 0) {
				// スタート位置，個数を渡して該当文字列を得る
				work_str = getSubstr(lines, index, i-start_index+1);
				ret_list.Add(".NEWCMNTx /"+work_str+"/");
				index += (i - start_index);
			}
		}
		//..FILEN1/..FILEN2
		else if(lines[index].StartsWith("..FILEN1 ", StringComparison.OrdinalIgnoreCase) == true) {
			// 最初の記述
			start_index = index;              // 開始位置
			for(i=start_index+1; i<length; i++) {
				if(lines[i] == null || lines[i][0] == ' ') {
					continue;
				}
				if(lines[i].StartsWith("..FILEN2 ", StringComparison.OrdinalIgnoreCase) == true) {
					ret = 1;
					break;
				}
				break;
			}
			if(ret != 0) {
				// スタート位置，個数を渡して該当文字列を得る
				work_str = getSubstr(lines, index, i-start_index+1);
				ret_list.Add("..FILENx /"+work_str+"/");
				index += (i - start_index);
			}
		}

		// ret is 0 both for ordinary lines and for an incomplete group; an incomplete group's
		// first line is copied, and its later lines are handled on their own in later iterations.
		if(ret == 0) {
			// 変換対象でない場合はそのまま追加
			ret_list.Add(lines[index]);
		}
	}
	return ret_list;
}


/// <summary>
/// 文字列としてコマンドを渡す場合は、このメソッドを使用します。
/// </summary>
/// <param name="comstr">コマンド文字列（複数行指定可）</param>
/// <param name="is_macro">マクロとして実行する場合はtrue（macroでなければfalse）</param>

public static void command(String[] comstr, bool is_macro) {
	// When setComMode has turned proc_sysecom on, short-circuit evaluation skips both the check
	// and the isViewer query.
	try {
		// 「SYSE_COM_PROC」によるSYSEから起動した場合はVSWF中でも実行可能
		if((proc_sysecom == false) && (isViewer() == 1) && (check_viewer == true)) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		List<string> comstrList = new List<string>();
		// Each entry may hold several lines separated by '\n' or '\0'. Null or empty entries and
		// empty pieces are dropped, so "A\n\nB" yields "A" and "B"; a '\r' before '\n' stays on
		// its line.
		foreach(String line in comstr) {
			if(line == null || line == "") {
				continue;
			}
			String[] array2 = line.Split('\n', '\0');
			foreach(String str1 in array2) {
				if(str1 == "") {
					continue;
				}
				comstrList.Add(str1);
			}
		}
		// Groups are merged after splitting, so a keyword group may span separate array entries.
		comstrList = convMacroKeyword(comstrList);
		comstrList.Add(";@JVEND");
		String[] ss = comstrList.ToArray();
	
        // Scripts longer than five lines, terminator included, are always sent as macros: four
        // user lines plus ";@JVEND" keep the caller's flag, while five user lines force true.
        if(ss.Length > 5)
        {
            is_macro = true;
        }
		// The flag is raised only around this exec and cleared in finally even when exec throws,
		// so later calls from other methods run with it false.
		sxcom.dont_add_gxdmy = true;
		sxcom.exec(ss, is_macro, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		sxcom.dont_add_gxdmy = false;
	}
}


/// <summary>
/// 文字列としてコマンドを渡す場合は、このメソッドを使用します。
/// </summary>
/// <param name="comstr">コマンド文字列（複数行指定可）</param>
/// <param name="is_macro">マクロとして実行する場合はtrue（macroでなければfalse）</param>

public static void command(String comstr, bool is_macro) {
	// 「SYSE_COM_PROC」によるSYSEから起動した場合はVSWF中でも実行可能
	if((proc_sysecom == false) && (isViewer() == 1) && (check_viewer == true)) {
		throw SxException.createException(33);       // VSWF中はエラー
	}
	// A null comstr becomes a one-element array whose null entry is skipped, so only ";@JVEND" is
	// sent.
	String[] comstrs = new String[] {comstr};
	command(comstrs, is_macro);
}


/// <summary>
/// 製品形状の部品数、シリアル№を取得します。
/// </summary>
/// <param name="allview">表示中・非表示の両方取得：true、表示中のみ取得：false</param>
/// <returns>製品の部品数情報：SxInfNumPartsクラス</returns>

public static SxInfNumParts[] getInfNumParts(bool allview)
{
	try {
		String[] comstr = new string[5];
		clear_str(comstr);
	        // ALLVW counts parts in all views and ACTVW only in the active one; exec gets true in
	        // its second argument, the slot where command() passes its macro flag.
	        if(allview) {
			comstr[0] = ";@BCOUNT ALLVW";
		} else {
			comstr[0] = ";@BCOUNT ACTVW";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, true);
		return(sxcom.getInfNumParts());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 製品を構成する部品数情報を取得します（非表示の部品も含める）。
/// </summary>
/// <returns>製品の部品数情報：SxInfNumPartsクラス</returns>

public static SxInfNumParts[] getInfNumParts()
{
	// The parameterless form counts hidden parts too (allview true).
	return getInfNumParts(true);
}


/// <summary>
/// 製品を構成するエンティティー数およびシリアル番号、
/// レイヤーごとの電算機器用簡略表示有無の情報を取得します。
/// </summary>
/// <param name="layer">レイヤーごとの情報の取得：true、レイヤーにまたがる情報の取得：false</param>
/// <param name="allview">表示中・非表示の両方取得：true、表示中のみ取得：false</param>
/// <remarks>
/// （取得可能な情報）
/// ①線データ数
/// 　#PNT点データ ＋ #LIN直線データ ＋ #CIR円 ＋ #ARC円弧 ＋ #ELL楕円 ＋ #AEL楕円弧データ ＋ #SPL一般曲線データ ＋
/// 　#CREF参照線データ ＋ #PREF外部実体コード線データ ＋ #ASS補助記号線データ ＋ #PLY複数線分データ
/// ②立体（3次元形状）データ数
/// 　#ROT回転体 ＋ #CONE錐体 ＋ #PCON放物錐体 ＋ #PRSM角柱 ＋ #PCYL放物柱体 ＋ #CYL円柱 ＋ #SPHR球体 ＋
/// 　#CAP半球体 ＋ #TORS トーラス ＋ #BOX箱 ＋ #PRJT押し出し体 ＋ #LPRJ線押し出し体 ＋ #EPRJ押し出し体登録 ＋
/// 　#SLD立体データ ＋ #FCS平面立体
/// ③製図データ数
/// 　#DLIN寸法線データ ＋ #DANG角度寸法データ ＋ #DARC円弧寸法データ ＋ #ARW面取り指示データ ＋
/// 　#DELS寸法線列データ ＋#DARL円弧長寸法データ ＋ #LBL指示線データ ＋ #BAL記号データ ＋ #SARW指示線なしデータ ＋
/// 　#NOTE文字列データ ＋ #SYM複雑データ ＋ #HTCH ハッチングデータ ＋ #EHAT 等間隔ハッチングデータ ＋ #FMRK基準データ ＋
/// 　#SMRK記号指示データ ＋ #GTOL 幾何公差 ＋ #WELD 溶接 ＋ ＃DLT 省略データ ＋ #MKUP手書き文字
/// ④自由曲線数
/// 　#DXLN 自由曲線
/// </remarks>
/// <returns>
/// layerにtrue、allviewにtrueが渡されたとき
///   →引き渡したエンティティー配列をレイヤー順に格納して戻します。
/// layerにtrue、allviewにfalseが渡されたとき
///   →表示されているレイヤーにあるエンティティー配列をレイヤー順に
///    格納して戻します。
/// layerにfalse、allviewにfalseが渡されたとき
///   →1つのエンティティー配列を格納して戻します。
/// layerにfalse、allviewにtrueが渡されたとき
///   →1つのエンティティー配列を格納して戻します。
/// </returns>

public static SxInfNumEnts[] getInfNumEnts(bool layer, bool allview)
{
	try {

		String[] comstr = new string[5];
		// The two flags pick one of four commands: both true give ";@LSGCNT ALLVW", layer alone
		// ";@LSGCNT ACTVW", allview alone ";@EALCNT" and neither ";@ENTCNT". The reply is read
		// through getInfNumEnts.
		if(layer == true && allview == true) {
			comstr[0] = ";@LSGCNT ALLVW";
		}
		if(layer == true && allview == false) {
			comstr[0] = ";@LSGCNT ACTVW";
		}
		if(layer == false && allview == false) {
			comstr[0] = ";@ENTCNT";
		}
		if(layer == false && allview == true) {
			comstr[0] = ";@EALCNT";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, true);
		return(sxcom.getInfNumEnts());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 製品のバルーン数を取得します。
/// </summary>
/// <param name="allview">表示中・非表示の両方取得：true、表示中のみ取得：false</param>
/// <returns>製品のバルーン数情報：SxInfNumBalloonsクラス</returns>

public static SxInfNumBalloons[] getInfNumBalloons(bool allview)
{
	try {
		String[] comstr = new string[5];
		clear_str(comstr);
	        // Same ALLVW/ACTVW choice as getInfNumParts, read back through getInfNumBalloons.
	        if(allview) {
			comstr[0] = ";@BALCNT ALLVW";
		} else {
			comstr[0] = ";@BALCNT ACTVW";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, true);
		return(sxcom.getInfNumBalloons());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 製品のバルーン数を取得します（非表示の部品も含める）。
/// </summary>
/// <returns>製品のバルーン数情報：SxInfNumBalloonsクラス</returns>

public static SxInfNumBalloons[] getInfNumBalloons()
{
	return getInfNumBalloons(true);
}


/// <summary>
/// 製品の材質情報を取得します。
/// </summary>
/// <returns>材質コード：SxInfMaterialクラス</returns>

public static SxInfMaterial[] getInfMaterials()
{
	try {
		// Material listing is refused in viewer mode unless check_viewer is off.
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		String[] comstr = new string[5];
		clear_str(comstr);
		comstr[0] = ";JVGMAT;@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfMaterialList());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 製品形状のレイヤー情報を取得します。
/// </summary>
/// <returns>レイヤー情報：SxInfLayerクラス</returns>

public static SxInfLayer[] getInfLayer()
{
	try {
		String[] comstr = new string[5];
		clear_str(comstr);
		// No viewer check here; the layer list comes back through getInfLayerList.
		comstr[0] = ";JVGLIF;@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfLayerList());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// レイヤーの表示の有無を指定したレイヤー内は表示する（mode=true）、
/// レイヤー内は非表示にする（mode=false）を設定します。
/// </summary>
/// <param name="layer">レイヤーの番号 1～256</param>
/// <param name="mode">表示: true 非表示: false</param>

public static void setDispLayer(int layer, bool mode)
{
	// Wraps the layer in a one-element array; an out-of-range layer is then skipped, so nothing is
	// sent.
	int[] ints = { layer };
	setDispLayer(ints, mode);
}


/// <summary>
/// レイヤーの表示の有無を指定したレイヤー内は表示する（mode=true）、
/// レイヤー内は非表示にする（mode=false）を設定します。
/// </summary>
/// <param name="layers">レイヤーの番号数が1～256の配列（nullが渡された場合：全レイヤー指定）</param>
/// <param name="mode">表示: true 非表示: false</param>

public static void setDispLayer(int[] layers, bool mode)
{
	try {
		String[] comstr = new string[3];
		String str1;
		int _l = 0;
		// Showing sends one "@ECHCLS ADD ..." line and leaves the second line empty. Hiding sends
		// "@ECHCLS DEL ..." and also "@ACTCLS DEL ..." with the same layers, so a hidden layer
		// leaves both lists.
		comstr[0] = "@ECHCLS";
		if(mode == false) {
			comstr[1] = "@ACTCLS";
		} else {
			comstr[1] = "";
		}
		comstr[2] = ";@JVEND";
		if(mode == true) {
			comstr[0] = comstr[0] + " ADD";
		} else {
			comstr[0] = comstr[0] + " DEL";
			comstr[1] = comstr[1] + " DEL";
		}
		// null means all layers; _l is set to 255 only so that the count check below passes.
		if(layers == null) {
			comstr[0] = comstr[0] + " ALL";
			if(mode == false) {
				comstr[1] = comstr[1] + " ALL";
			}
			_l = 255;
		} else {
			for(int _i=0; _i<layers.Length; _i++) {
				// Only numbers 1 to 255 are used, and others are skipped without error. {3, 300}
				// with mode false gives "@ECHCLS DEL 3 @GO" and "@ACTCLS DEL 3 @GO".
				if(layers[_i] > 0 && layers[_i] < 256) {
					_l++;
					str1 = String.Format(CultureInfo.InvariantCulture, " {0}", layers[_i]);
					comstr[0] = comstr[0] + str1;
					if(mode == false) {
						comstr[1] = comstr[1] + str1;
					}
				}
			}
		}
		// When no valid layer remains, nothing is sent.
		if(_l > 0) {
			comstr[0] = comstr[0] + " @GO";
			if(mode == false) {
				comstr[1] = comstr[1] + " @GO";
			}
			sxcom.exec(comstr, false);
		}
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// レイヤー抽出の際の有無を指定します。
/// </summary>
/// <param name="layer">レイヤーの番号 1～256</param>
/// <param name="mode">表示: true 非表示: false</param>

public static void setSearchLayer(int layer, bool mode)
{
	int[] ints = { layer };
	setSearchLayer(ints, mode);
}


/// <summary>
/// レイヤー抽出の際の有無を指定します。
/// </summary>
/// <param name="layers">レイヤーの番号数が1～256の配列（nullが渡された場合：全レイヤー指定）</param>
/// <param name="mode">表示: true 非表示: false</param>

public static void setSearchLayer(int[] layers, bool mode)
{
	try {
		String[] comstr = new string[3];
		String str1;
		int _l = 0;
		// Mirrors setDispLayer. Enabling search also adds the layers to the "@ECHCLS" list that
		// setDispLayer uses for display. Disabling sends only "@ACTCLS DEL" and leaves the first
		// line empty.
		if(mode == true) {
			comstr[0] = "@ECHCLS";
		} else {
			comstr[0] = "";
		}
		comstr[1] = "@ACTCLS";
		comstr[2] = ";@JVEND";
		if(mode == true) {
			comstr[0] = comstr[0] + " ADD";
			comstr[1] = comstr[1] + " ADD";
		} else {
			comstr[1] = comstr[1] + " DEL";
		}
		// null means all layers, with the same 255 placeholder count; the 1-to-255 filter and the
		// nothing-to-send case work as in setDispLayer.
		if(layers == null) {
			if(mode == true) {
				comstr[0] = comstr[0] + " ALL";
			}
			comstr[1] = comstr[1] + " ALL";
			_l = 255;
		} else {
			for(int _i=0; _i<layers.Length; _i++) {
				if(layers[_i] > 0 && layers[_i] < 256) {
					_l++;
					str1 = String.Format(CultureInfo.InvariantCulture, " {0}", layers[_i]);
					if(mode == true) {
						comstr[0] = comstr[0] + str1;
					}
					comstr[1] = comstr[1] + str1;
				}
			}
		}
		if(_l > 0) {
			if(mode == true) {
				comstr[0] = comstr[0] + " @GO";
			}
			comstr[1] = comstr[1] + " @GO";
			sxcom.exec(comstr, false);
		}
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// レイヤーの表示の有無を取得します。
/// </summary>
/// <returns>配列インデックス０には未定義、１に１とする順で256まで、表示の状態がブール値：配列</returns>

public static bool[] getDispLayer()
{
	try {
		String[] comstr = new string[2];
		// KIND 0 asks for display flags and KIND 1 for search flags; in the returned array index 0
		// is unused and layer n sits at index n.
		comstr[0] = ";JVGMSK .KIND 0 :";
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getBoolList());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// レイヤー抽出の際の有無を取得します。
/// </summary>
/// <returns>配列インデックス０には未定義、１に１とする順で256まで、表示の状態がブール値：配列</returns>

public static bool[] getSearchLayer()
{
	try {
		String[] comstr = new string[2];
		// Same query as getDispLayer, but KIND 1 for the search flags.
		comstr[0] = ";JVGMSK .KIND 1 :";
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getBoolList());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// グリッドを設定します
/// ※グリッドは記憶保持されません
/// </summary>
/// <param name="distance">間隔（0～999ミリメートル）</param>

public static void setGrid(double distance)
{
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		SxCom comObj = getSxCom();
		String[] comstr = new string[1];
		// The distance must be at least 0 and below 1000, otherwise error 3; 0 switches the grid
		// off with ";@GOFF" instead of setting a spacing.
		if(distance < 0 || distance >= 1000) {
			throw SxException.createException(3);
		}
		if(distance == 0) {
			comstr[0] = ";@GOFF;@JVEND";
		} else {
			// The spacing uses invariant formatting, so 12.5 gives ";@IW 12.5;@JON;@JVEND".
			comstr[0] = String.Format(CultureInfo.InvariantCulture, ";@IW {0};@JON;@JVEND", distance);
		}
		comObj.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// entity間の角度を計測します。
/// </summary>
/// <param name="obj1">１番目の引数エンティティー情報：SxEntSeg,SxEdge,SxFace</param>
/// <param name="obj2">２番目の引数エンティティー情報：SxEntSeg,SxEdge,SxFace</param>
/// <returns>2番目のエンティティー情報が見たときの、
/// 1番目のエンティティー情報の角度をdoubleで返します。</returns>

public static double getAngle(Object obj1, Object obj2)
{
	try {
		// Calls made during the measurement skip the viewer checks that read check_viewer; finally
		// turns them back on.
		check_viewer = false;
		String[] comstr = new string[10];
		SxEntSeg _seg = null;
		SxPos _pos1 = null;
		SxPos _pos2 = null;
		int _id1 = 0;
		int _id2 = 0;
		int _prmno1 = 1;
		int _prmno2 = 1;
		int _mid1 = 0;
		int _endNo1 = 0;
		int _faceNo1 = 0;
		int _mid2 = 0;
		int _endNo2 = 0;
		int _faceNo2 = 0;
		double _ret1 = 0;
		
		SxCom comObj = getSxCom();

		// Types are matched by ToString(), which must return the namespace-qualified type name
		// such as "sxnet.SxEdge", as Object.ToString does. A null argument fails here with
		// NullReferenceException, which is logged and rethrown.
		switch(obj1.ToString()) {
		case "sxnet.SxEntSeg":
			_seg = (SxEntSeg)obj1;
			// Only segment type 2, edge type 65 and face type 305 are accepted. Any other value
			// raises error 18.
			if(_seg.type != 2) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxEdge":
			SxEdge _edg = (SxEdge)obj1;
			if(_edg.edge_type != SxGeom.TYPE_LINE3D) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxFace":
			SxFace _face = (SxFace)obj1;
			if(_face.face_type != SxGeom.TYPE_PLANE) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		default:
			throw SxException.createException(3);
		}

		// The second pass gathers pick data; only the first object's segment, or the segment
		// owning its edge or face when there is one, is made active with setActiveVSWF.
		switch(obj1.ToString()) {
		case "sxnet.SxEntSeg":
			_seg.setActiveVSWF();
			_id1 = _seg.id;
			_prmno1 = _seg.prmno;
			_pos1 = _seg.getMiddlePoint();
			if(_pos1 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			SxGeom _geom = _seg.getGeom();
			if(_geom is SxGeomLine2D) {
				SxGeomLine2D _line2d = (SxGeomLine2D)_geom;
				// Lines are picked a little before their midpoint, which moves back along vec by
				// 9.9% of the length. A line of length 10 along (1, 0) with its midpoint at x = 5
				// is picked at x = 4.01. Lengths of 0, or of 1.0E+20 and above, use a fixed step
				// of vec/100.
				if(_line2d.leng > 0 && _line2d.leng < 1.0E+20) {
					_pos1.x -= _line2d.vec.x * _line2d.leng * 0.099;
					_pos1.y -= _line2d.vec.y * _line2d.leng * 0.099;
				} else {
					_pos1.x -= _line2d.vec.x / 100;
					_pos1.y -= _line2d.vec.y / 100;
				}
			}
			else if(_geom is SxGeomLine3D) {
				SxGeomLine3D _line3d = (SxGeomLine3D)_geom;
				if(_line3d.leng > 0 && _line3d.leng < 1.0E+20) {
					_pos1.x -= _line3d.vec.x * _line3d.leng * 0.099;
					_pos1.y -= _line3d.vec.y * _line3d.leng * 0.099;
					_pos1.z -= _line3d.vec.z * _line3d.leng * 0.099;
				} else {
					_pos1.x -= _line3d.vec.x / 100;
					_pos1.y -= _line3d.vec.y / 100;
					_pos1.z -= _line3d.vec.z / 100;
				}
			}
			break;
		case "sxnet.SxEdge":
			SxEdge _edge = (SxEdge)obj1;
			_seg = _edge.getEntSeg();
			if(_seg != null) {
				_seg.setActiveVSWF();
			}
			_id1 = _edge.id;
			_prmno1 = _edge.prmno;
			_mid1 = _edge.csgsol;
			_endNo1 = _edge.edgeno;
			_pos1 = _edge.getMiddlePoint();
			if(_pos1 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			SxGeom _geom2 = _edge.getGeom();
			if(_geom2 is SxGeomLine2D) {
				SxGeomLine2D _line2d = (SxGeomLine2D)_geom2;
				// For an edge with 2D line geometry the step is always vec/100, whatever the
				// length.
				_pos1.x -= _line2d.vec.x / 100;
				_pos1.y -= _line2d.vec.y / 100;
			}
			else if(_geom2 is SxGeomLine3D) {
				SxGeomLine3D _line3d = (SxGeomLine3D)_geom2;
				if(_line3d.leng > 0 && _line3d.leng < 1.0E+20) {
					_pos1.x -= _line3d.vec.x * _line3d.leng * 0.099;
					_pos1.y -= _line3d.vec.y * _line3d.leng * 0.099;
					_pos1.z -= _line3d.vec.z * _line3d.leng * 0.099;
				} else {
					_pos1.x -= _line3d.vec.x / 100;
					_pos1.y -= _line3d.vec.y / 100;
					_pos1.z -= _line3d.vec.z / 100;
				}
			}
			break;
		case "sxnet.SxFace":
			SxFace _face2 = (SxFace)obj1;
			_seg = _face2.getEntSeg();
			if(_seg != null) {
				_seg.setActiveVSWF();
			}
			_id1 = _face2.id;
			_prmno1 = _face2.prmno;
			_mid1 = _face2.csgsol;
			_faceNo1 = _face2.faceno;
			// Faces are picked at their center point without offset; the face number goes in FNO
			// and ENO stays 0.
			_pos1 = _face2.getCenterPoint();
			if(_pos1 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		}
		
		// obj2 gets the same type checks as obj1, but its segment is not activated.
		switch(obj2.ToString()) {
		case "sxnet.SxEntSeg":
			_seg = (SxEntSeg)obj2;
			if(_seg.type != 2) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxEdge":
			SxEdge _edg = (SxEdge)obj2;
			if(_edg.edge_type != SxGeom.TYPE_LINE3D) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxFace":
			SxFace _face = (SxFace)obj2;
			if(_face.face_type != SxGeom.TYPE_PLANE) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		default:
			throw SxException.createException(3);
		}


		switch(obj2.ToString()) {
		case "sxnet.SxEntSeg":
			_seg = (SxEntSeg)obj2;
			_id2 = _seg.id;
			_prmno2 = _seg.prmno;
			_pos2 = _seg.getMiddlePoint();
			if(_pos2 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			SxGeom _geom = _seg.getGeom();
			if(_geom is SxGeomLine2D) {
				SxGeomLine2D _line2d = (SxGeomLine2D)_geom;
				if(_line2d.leng > 0 && _line2d.leng < 1.0E+20) {
					_pos2.x -= _line2d.vec.x * _line2d.leng * 0.099;
					_pos2.y -= _line2d.vec.y * _line2d.leng * 0.099;
				} else {
					_pos2.x -= _line2d.vec.x / 100;
					_pos2.y -= _line2d.vec.y / 100;
				}
			}
			else if(_geom is SxGeomLine3D) {
				SxGeomLine3D _line3d = (SxGeomLine3D)_geom;
				if(_line3d.leng > 0 && _line3d.leng < 1.0E+20) {
					_pos2.x -= _line3d.vec.x * _line3d.leng * 0.099;
					_pos2.y -= _line3d.vec.y * _line3d.leng * 0.099;
					_pos2.z -= _line3d.vec.z * _line3d.leng * 0.099;
				} else {
					_pos2.x -= _line3d.vec.x / 100;
					_pos2.y -= _line3d.vec.y / 100;
					_pos2.z -= _line3d.vec.z / 100;
				}
			}
			break;
		case "sxnet.SxEdge":
			SxEdge _edge = (SxEdge)obj2;
			_id2 = _edge.id;
			_prmno2 = _edge.prmno;
			_mid2 = _edge.csgsol;
			_endNo2 = _edge.edgeno;
			_pos2 = _edge.getMiddlePoint();
			if(_pos2 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			SxGeom _geom2 = _edge.getGeom();
			if(_geom2 is SxGeomLine2D) {
				SxGeomLine2D _line2d = (SxGeomLine2D)_geom2;
				_pos2.x -= _line2d.vec.x / 100;
				_pos2.y -= _line2d.vec.y / 100;
			}
			else if(_geom2 is SxGeomLine3D) {
				SxGeomLine3D _line3d = (SxGeomLine3D)_geom2;
				if(_line3d.leng > 0 && _line3d.leng < 1.0E+20) {
					_pos2.x -= _line3d.vec.x * _line3d.leng * 0.099;
					_pos2.y -= _line3d.vec.y * _line3d.leng * 0.099;
					_pos2.z -= _line3d.vec.z * _line3d.leng * 0.099;
				} else {
					_pos2.x -= _line3d.vec.x / 100;
					_pos2.y -= _line3d.vec.y / 100;
					_pos2.z -= _line3d.vec.z / 100;
				}
			}
			break;
		case "sxnet.SxFace":
			SxFace _face2 = (SxFace)obj2;
			_id2 = _face2.id;
			_prmno2 = _face2.prmno;
			_mid2 = _face2.csgsol;
			_faceNo2 = _face2.faceno;
			_pos2 = _face2.getCenterPoint();
			if(_pos2 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		}
		// Two pick blocks follow ";@MESANG", each with ID, PNO, MID, ENO and FNO and a point with
		// ten decimals; fields that do not apply to an object stay 0.
		comstr[0] = ";@MESANG";
		comstr[1] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} FNO {4} ", 
								_id1, _prmno1, _mid1, _endNo1, _faceNo1);
		comstr[2] = String.Format(CultureInfo.InvariantCulture, " P {0:F10} {1:F10} {2:F10} IDEND", _pos1.x, _pos1.y, _pos1.z);
		comstr[3] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} FNO {4} ", 
								_id2, _prmno2, _mid2, _endNo2, _faceNo2);
		comstr[4] = String.Format(CultureInfo.InvariantCulture, " P {0:F10} {1:F10} {2:F10} IDEND", _pos2.x, _pos2.y, _pos2.z);
		comstr[5] = ";@JVEND";

		comObj.exec(comstr, true);		
		// Only the first returned number is used; a null list gives 0.
		double[] _ret = comObj.getDoubleList();
		if(_ret != null) {
			_ret1 = _ret[0];
		}

		return(_ret1);
		
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		check_viewer = true;
	}
}


/// <summary>
/// 複数ｴﾝﾃｨﾃｨ指定し、その長さを計測します。
/// </summary>

public static double getLength(Object[] obj_list)
{
	try {
		// Viewer checks are off for the measurement and restored in finally, as in getAngle.
		check_viewer = false;
		SxCom comObj = getSxCom();
		// Ten spare slots cover the fixed lines around the picks; slots left unused stay null.
		String[] comstr = new String[obj_list.Length + 10];
		int i = 0;
		int _cnt = 0;

		double ret = 0;

		SxObjArray _objArray = new SxObjArray();
		SxEdge _edge = null;
		SxEntSeg _seg = null;
		bool vswfFlag = false;

		
		comstr[i++] = ";@MESLEN";
		//ｴﾝﾃｨﾃｨ分ﾙｰﾌﾟ
        for(int _j=0; _j<obj_list.Length; _j++)
        {
	  		bool errflag = false;
	  		bool isEdge = false;

			// Segments are collected for one shared ID list, each edge gets its own pick line, and
			// any other object is ignored and not counted.
			switch(obj_list[_j].ToString()) {
			case "sxnet.SxEntSeg":
				_objArray.addElement(obj_list[_j]);
				break;
			case "sxnet.SxEdge":
				isEdge = true;
				_edge = (SxEdge)obj_list[_j];
				break;
			default:
				errflag = true;
				break;
			}

			if(errflag == false) {
				_cnt ++;
				if(isEdge == true) {
					// The first edge whose owning segment exists activates that segment; later
					// edges do not change it.
					if(vswfFlag == false) {
						_seg = _edge.getEntSeg();
						if(_seg != null) {
							_seg.setActiveVSWF();
							vswfFlag = true;
						}
					}
					comstr[i++] = String.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} MID {2} ENO {3} IDEND", 
												_edge.id, _edge.prmno, _edge.csgsol, _edge.edgeno);
				}
			}
		}
		
		// With nothing countable, nothing is sent and 0 is returned.
		if(_cnt != 0) {
			int segnumrets = _objArray.Length;
			if(segnumrets > 0) {
				_seg = (SxEntSeg)_objArray[0];
				comstr[i++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", _seg.id);
				if(vswfFlag == false) {
					_seg.setActiveVSWF();
				}
			}
			// The first segment's id goes on the ";@WINID ID" line and the rest follow, with a new
			// line at every fifth index. Ids 10, 11 and 12 give ";@WINID ID 10", "11 12 ", "
			// IDEND", "@GO", ";@JVEND".
			for(int _k=1; _k<segnumrets; _k++) {
				_seg = (SxEntSeg)_objArray[_k];
				if((_k % 5) == 0) {
					i++;
					comstr[i] = "";
				}
				comstr[i] += String.Format(CultureInfo.InvariantCulture, "{0} ", _seg.id);
			}
			if(segnumrets > 0) {
				i++;
				comstr[i++] = " IDEND";
			}
			comstr[i++] = "@GO";
			comstr[i++] = ";@JVEND";

			// Only the first number of the reply is returned; a null list leaves 0.
			comObj.exec(comstr, true);
			double[] rets = comObj.getDoubleList();
			if(rets != null) {
				ret = rets[0];
			}
		}
		return(ret);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		check_viewer = true;
	}
}


/// <summary>
/// オブジェクト（SxPos, sxnet.SxEntSeg, sxnet.SxEdge, sxnet.SxFace）間の最短距離を測定します。
/// </summary>
/// <param name="obj1">オブジェクト１：Object</param>
/// <param name="obj2">オブジェクト２：Object</param>
/// <returns>
/// SxInfDist: dist:距離 pos1,pos2:各座標 pos3,pos4待機位置（単位：mm）
/// </returns>

public static SxInfDist getDistance(Object obj1, Object obj2)
{
	SxInfDist _ret = null;
	SxPos pos1 = null, pos2 = null;

	try {
		// Viewer checks are off during the measurement and restored in finally.
		check_viewer = false;

		SxCom comObj = getSxCom();
		String[] comstr = new string[10];
		int index = 0;

		SxEdge edg_p1=null, edg_p2=null;
		SxFace face_p1=null, face_p2=null;
		SxEntSeg seg1=null, seg2=null;
		SxPos pos_s1=null, pos_s2=null;
		SxEntSeg tmpseg=null;

		double offset = 0.01;		// 始・終点だと原点からの距離が0㎜になるので、
		// 格納位置を0.01mmかぶらせてやればOK。
		int B_TYPE1 = 0;
		int B_TYPE2 = 0;
		// Each object adds one or two lines: a position adds ";@POS;@HIT X Y Z ,", and an edge,
		// face or segment adds a pick line plus a point line with eight decimals.
		comstr[index++] = ";@MESDIST";

		// The first switch checks the type and fetches a starting point; only SxPos, SxEdge,
		// SxFace and SxEntSeg are accepted, and anything else raises ERR_ENT.
		String type1 = obj1.ToString();
		switch(type1) {
		case "sxnet.SxPos":
			pos1 = (SxPos)obj1;
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", 
							pos1.x, pos1.y, pos1.z);
			break;
		case "sxnet.SxEdge":
			edg_p1 = (SxEdge)obj1;
			pos_s1 = edg_p1.getMiddlePoint();
			if(pos_s1 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxFace":
			face_p1 = (SxFace)obj1;
			pos_s1 = face_p1.getOnPoint();
			if(pos_s1 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxEntSeg":
			break;
		default:
			throw SxException.createException(SxException.ERR_ENT);
		}
		if(type1 == "sxnet.SxEdge") {
			tmpseg = edg_p1.getEntSeg();
			if(tmpseg != null) {
				tmpseg.setActiveVSWF();
			}
			// The midpoint is nudged by the offset in x and y and then moved back onto the edge
			// with getOnPoint, so the pick point lies near, not at, the middle.
			pos2=new SxPos(pos_s1.x+offset, pos_s1.y+offset, pos_s1.z);
			pos_s1 = edg_p1.getOnPoint(pos2, true);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} ", 
							edg_p1.id, edg_p1.prmno, edg_p1.csgsol, edg_p1.edgeno);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
							pos_s1.x, pos_s1.y, pos_s1.z);
		} else if(type1 == "sxnet.SxFace") {
			tmpseg = face_p1.getEntSeg();
			if(tmpseg != null) {
				tmpseg.setActiveVSWF();
			}
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} FNO {3} ", 
							face_p1.id, face_p1.prmno, face_p1.csgsol, face_p1.faceno);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
							pos_s1.x, pos_s1.y, pos_s1.z);
		} else if(type1 == "sxnet.SxEntSeg") {
			seg1 = (SxEntSeg)obj1;
			seg1.setActiveVSWF();
			//↓↓(2008.02.21)IT29855★円柱と円柱の最短距離算出★
			if(seg1.is3d == true) {
				//立体形状の場合
				SxInfEnt _sxInfEnt = seg1.getInf();
				B_TYPE1 = _sxInfEnt.body_type;
				// body_type is kept in B_TYPE1 for the result handling below. Bodies of type 1 or
				// 2, or segments of type 85 or 87, are measured through their first edge when
				// body_type is 3, otherwise through their first face.
				if((_sxInfEnt.body_type == 1) 
					|| (_sxInfEnt.body_type == 2)
					|| (seg1.type == 85)
					|| (seg1.type == 87)) {
					//円柱または半円球の場合はｴｯｼﾞを取得して取得処理を行います★
					if(_sxInfEnt.body_type == 3) {
						// Only the first edge is used; a null list raises ERR_ENT, and an empty
						// one throws IndexOutOfRangeException, which is logged and rethrown.
						SxEdge[] sxEdges= seg1.getEdgeList();
						if(sxEdges == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						edg_p1 = sxEdges[0];
						pos_s1 = edg_p1.getMiddlePoint();
						if(pos_s1 == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						pos2=new SxPos(pos_s1.x+offset, pos_s1.y+offset, pos_s1.z);
						pos_s1 = edg_p1.getOnPoint(pos2, true);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} ", 
									edg_p1.id, edg_p1.prmno, edg_p1.csgsol, edg_p1.edgeno);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
									pos_s1.x, pos_s1.y, pos_s1.z);
					} else {
						// The first face of the segment is picked at its on-point, with MID and
						// FNO taken from that face.
						SxFace[] sxFaces = seg1.getFaceList();
						if(sxFaces == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						face_p1 = sxFaces[0];
						pos_s1 = face_p1.getOnPoint();
						if(pos_s1 == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} FNO {3} ", 
										face_p1.id, face_p1.prmno, face_p1.csgsol, face_p1.faceno);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
										pos_s1.x, pos_s1.y, pos_s1.z);
					}
				} else {
					// Other 3D segments fall back to the nudged midpoint, and their pick line
					// carries only ID and PNO.
					pos_s1 = seg1.getMiddlePoint();
					if(pos_s1 == null) {
						throw SxException.createException(SxException.ERR_ENT);
					}
					pos2=new SxPos(pos_s1.x+offset, pos_s1.y+offset, pos_s1.z);
					pos_s1 = seg1.getOnPoint(pos2, true);
					comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} ", 
								seg1.id, seg1.prmno);
					comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
								pos_s1.x, pos_s1.y, pos_s1.z);
				}
			} else {
				// 2D segments get the same nudged-midpoint pick as ordinary 3D segments.
				pos_s1 = seg1.getMiddlePoint();
				if(pos_s1 == null) {
					throw SxException.createException(SxException.ERR_ENT);
				}
				pos2=new SxPos(pos_s1.x+offset, pos_s1.y+offset, pos_s1.z);
				pos_s1 = seg1.getOnPoint(pos2, true);
				comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} ", 
								seg1.id, seg1.prmno);
				comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
								pos_s1.x, pos_s1.y, pos_s1.z);
				//↑↑(2008.02.21)IT29855★円柱と円柱の最短距離算出★
			}
		}

		String type2 = obj2.ToString();
		switch(type2)
		{
		case "sxnet.SxPos":
			pos2 = (SxPos)obj2;
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", 
							pos2.x, pos2.y, pos2.z);
			break;
		case "sxnet.SxEdge":
			edg_p2 = (SxEdge)obj2;
			pos_s2 = edg_p2.getMiddlePoint();
			if(pos_s2 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxFace":
			face_p2 = (SxFace)obj2;
			pos_s2 = face_p2.getOnPoint();
			if(pos_s2 == null) {
				throw SxException.createException(SxException.ERR_ENT);
			}
			break;
		case "sxnet.SxEntSeg":
			break;
		default:
			throw SxException.createException(SxException.ERR_ENT);
		}

		// The second object is built the same way, except that no segment is activated for it.
		if(type2 == "sxnet.SxEdge") {//コマンドを作って送信
			pos2=new SxPos(pos_s2.x+offset, pos_s2.y+offset, pos_s2.z);
			pos_s2 = edg_p2.getOnPoint(pos2, true);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} ", 
							edg_p2.id, edg_p2.prmno, edg_p2.csgsol, edg_p2.edgeno);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
							pos_s2.x, pos_s2.y, pos_s2.z);

		} else if(type2 == "sxnet.SxFace") {
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} FNO {3} ", 
							face_p2.id, face_p2.prmno, face_p2.csgsol, face_p2.faceno);
			comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
							pos_s2.x, pos_s2.y, pos_s2.z);

		} else if(type2 == "sxnet.SxEntSeg") {
			seg2 = (SxEntSeg)obj2;
			//↓↓(2008.02.21)IT29855★円柱と円柱の最短距離算出★
			if(seg2.is3d == true) {
				//立体形状の場合
				SxInfEnt _sxInfEnt = seg2.getInf();
				B_TYPE2 = _sxInfEnt.body_type;
				if((_sxInfEnt.body_type == 1) 
					|| (_sxInfEnt.body_type == 2)
					|| (seg2.type == 85)
					|| (seg2.type == 87)) {
					//円柱または半円球の場合はｴｯｼﾞを取得して取得処理を行います★
					if(_sxInfEnt.body_type == 3) {
						SxEdge[] sxEdges= seg2.getEdgeList();
						if(sxEdges == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						edg_p2 = sxEdges[0];
						pos_s2 = edg_p2.getMiddlePoint();
						if(pos_s2 == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						pos2=new SxPos(pos_s2.x+offset, pos_s2.y+offset, pos_s2.z);
						pos_s2 = edg_p2.getOnPoint(pos2, true);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} ENO {3} ", 
									edg_p2.id, edg_p2.prmno, edg_p2.csgsol, edg_p2.edgeno);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
									pos_s2.x, pos_s2.y, pos_s2.z);
					} else {
						SxFace[] sxFaces = seg2.getFaceList();
						if(sxFaces == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						face_p2 = sxFaces[0];
						pos_s2 = face_p2.getOnPoint();
						if(pos_s2 == null) {
							throw SxException.createException(SxException.ERR_ENT);
						}
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} MID {2} FNO {3} ", 
										face_p2.id, face_p2.prmno, face_p2.csgsol, face_p2.faceno);
						comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
										pos_s2.x, pos_s2.y, pos_s2.z);
					}
				} else {
					pos_s2 = seg2.getMiddlePoint();
					if(pos_s2 == null) {
						throw SxException.createException(SxException.ERR_ENT);
					}
					pos2=new SxPos(pos_s2.x+offset, pos_s2.y+offset, pos_s2.z);
					pos_s2 = seg2.getOnPoint(pos2, true);
					comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} ", 
								seg2.id, seg2.prmno);
					comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
								pos_s2.x, pos_s2.y, pos_s2.z);
				}
			} else {
				pos_s2 = seg2.getMiddlePoint();
				if(pos_s2 == null) {
					throw SxException.createException(SxException.ERR_ENT);
				}
				pos2=new SxPos(pos_s2.x+offset, pos_s2.y+offset, pos_s2.z);
				pos_s2 = seg2.getOnPoint(pos2, true);
				comstr[index++] = String.Format(CultureInfo.InvariantCulture, ";@ENT;@PICKID ID {0} PNO {1} ", 
								seg2.id, seg2.prmno);
				comstr[index++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND", 
								pos_s2.x, pos_s2.y, pos_s2.z);
			}
			//↑↑(2008.02.21)IT29855★円柱と円柱の最短距離算出★
		}

		comstr[index++] = ";@JVEND";

		comObj.exec(comstr, true);
		// The reply to ";@MESDIST" is read through getInfDist.
		_ret = comObj.getInfDist();

		// 立体形状測定時で、かつ指定した円柱などｴｯｼﾞの場合、もし円弧などの回転体であれば
		// 許容範囲内で立体形状側を座標で置き換える
		if(_ret != null) {
			// When the first object is a segment of body type 1 or 2, the result switches to dist2
			// and takes pos3 as its first point; the second object uses pos4 the same way.
			if(seg1 != null) {
				if((B_TYPE1 == 1)
					|| (B_TYPE1 == 2)) {
					_ret.dist = _ret.dist2;
					_ret.pos1 = new SxPos(_ret.pos3);
				}
			}
			if(seg2 != null) {
				if((B_TYPE2 == 1)
					|| (B_TYPE2 == 2)) {
					_ret.dist = _ret.dist2;
					_ret.pos2 = new SxPos(_ret.pos4);
				}
			}
			// When both objects are segments, dist2, pos3 and pos4 are used whatever their body
			// types.
			if((seg1 != null) && (seg2 != null)) {
				_ret.dist = _ret.dist2;
				_ret.pos1 = new SxPos(_ret.pos3);
				_ret.pos2 = new SxPos(_ret.pos4);
			}
		}

	} catch(SxException se) {
		// An SxException with ircode[1] of 104 is neither logged nor rethrown but becomes a zero
		// distance; when obj1 was an SxPos, all four points are copies of it.
		if(se.ircode[1] == 104) {
			_ret = new SxInfDist();
			_ret.dist = 0;
			_ret.dist2 = 0;
			if(pos1 != null) {
				_ret.pos1 = new SxPos(pos1);
				_ret.pos2 = new SxPos(pos1);
				_ret.pos3 = new SxPos(pos1);
				_ret.pos4 = new SxPos(pos1);
			}
		} else {
			SxException.writeLog(se);
			throw se;
		}
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		check_viewer = true;
	}

	return(_ret);
}


/// <summary>
/// ＳＸＡＰＩドライバーの格納場所を含んだドライブ、ディレクトリ名を取得します。
/// </summary>
/// <returns>格納場所を含んだフルパス文字列</returns>

public static String getDir() 
{
	// Round trip through getInf; only the path field is kept.
	return (getInf().path);
}


/// <summary>
/// ドラフト付属業の詳細設定をします。
/// </summary>
/// <param name="atr">ドラフト付属業情報：SxDraftAtrクラス</param>
/// <remarks>
/// 全てのフィールドに値が格納されている必要があります。
/// とりあえずnew SxDraftAtrの初期値でも構いません。
/// </remarks>

public static void setDraftAtr(SxDraftAtr atr)
{
	try {
		// Attributes cannot be written in viewer mode unless check_viewer is off, as
		// setMkupDraftAtr arranges.
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		// The ";@ATRDIM" block has one "..KEY /value/" line per setting in a fixed order, ending
		// with ";@JVEND"; new keys must keep _i below the 120 slots, and unused slots stay null.
		String[] comstr = new String[120];
		int i2;				// TRANS修正　2004/02/12
		String str1;

		int _i = 0;
		comstr[_i++] = ";@ATRDIM";
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMCLR /{0}/", atr.general.color);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMWID /{0}/", atr.general.width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..VALCLR /{0}/", atr.word.dim_word.color);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..VALWID /{0}/", atr.word.dim_word.width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..RNDMOD /{0}/", atr.notation.rouway);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..RNDCOL /{0}/", atr.notation.round);
		// Booleans are sent as 1 or 0 here; BALAUT further down is the one flag that uses 1 and 2.
		if(atr.notation.suppress == true) {
			i2 = 1;
		} else {
			i2 = 0;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ZEROSP /{0}/", i2);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ADMMOD /{0}/", atr.notation.angtype);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..VLANG1 /{0}/", atr.notation.dispang);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..VLANG2 /{0}/", atr.notation.dispang_angdim);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..SLTANG /{0}/", atr.word.dim_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..MRKMOD /{0}/", atr.general.arrow_type);
		if(atr.general.disp_baseline == true) {
			i2 = 1;
		} else {
			i2 = 0;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..AUXDSP /{0}/", i2);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..KSAMOD /{0}/", atr.notation.dimtol_pos);
		if(atr.geotol.datum_fill == true) {
			i2 = 1;
		} else {
			i2 = 0;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DTMFIL /{0}/", i2);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMROF /{0}/", atr.notation.multiple_mode);
		// Real values use six decimals and the invariant culture, so a height of 2.5 is sent as
		// "2.500000"; integer settings use plain "{0}".
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..TXTHEI /{0:F6}/", atr.word.dim_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..TXTHWR /{0:F6}/", atr.word.dim_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..KOUSAR /{0:F6}/", atr.notation.dimtol2_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..AUXLEN /{0:F6}/", atr.general.aidline_extlen);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..AUXDST /{0:F6}/", atr.general.aidline_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..AUXANG /{0:F6}/", atr.general.aidline_tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..MRKWID /{0:F6}/", atr.general.arrow_width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..MRKANG /{0:F6}/", atr.general.arrow_ang);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..MRKSIZ /{0:F6}/", atr.general.dot_diam);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALSIZ /{0:F6}/", atr.balloon.diameter);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..LINSPC /{0:F6}/", atr.word.dim_word.row_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALSCL /{0:F6}/", atr.notation.dimval_scale);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CLMSPC /{0:F6}/", atr.dimform.step_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..TXTIVR /{0:F6}/", atr.word.dim_word.space_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..OTULEN /{0:F6}/", atr.dimform.underline1_len);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..OTBULN /{0:F6}/", atr.dimform.underline2_len);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMDST /{0:F6}/", atr.dimform.dimval_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..RDMDIA /{0:F6}/", atr.dimform.prog_diameter);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..RDMLEN /{0:F6}/", atr.dimform.prog_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..RDMOWD /{0:F6}/", atr.dimform.prog_bend_width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..LZADIT /{0:F6}/", atr.dimform.note_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..KOUSPC /{0:F6}/", atr.notation.dimtol2_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELRUT /{0:F6}/", atr.weld.route_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELKKD /{0:F6}/", atr.weld.ang_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELZNS /{0:F6}/", atr.weld.form_cir_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELGNB /{0:F6}/", atr.weld.form_site_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELKKG /{0:F6}/", atr.weld.form_base_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELKS1 /{0:F6}/", atr.weld.form_baseline_head_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELKS2 /{0:F6}/", atr.weld.form_baseline_tail_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELTAI /{0:F6}/", atr.weld.form_tail_ratio);
		// A font is sent by name only when its flag is on, otherwise as "OFF"; the name goes
		// between the slashes as given.
		if(atr.word.dim_word.font == false) {
			str1 = "OFF";
		} else {
			str1 = atr.word.dim_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMFNT /{0}/", str1);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHWID1 /{0}/", atr.word.dim_word1.width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSLT1 /{0}/", atr.word.dim_word1.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHCLR1 /{0}/", atr.word.dim_word1.color);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALSLT /{0}/", atr.balloon.dim_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELSLT /{0}/", atr.weld.dim_word.tilt);
		// Auto size on gives 1 and off gives 2, unlike the 1/0 booleans above.
		if(atr.balloon.auto_size == true) {
			i2 = 1;
		} else {
			i2 = 2;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALAUT /{0}/", i2);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHEI1 /{0:F6}/", atr.word.dim_word1.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHWR1 /{0:F6}/", atr.word.dim_word1.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALHEI /{0:F6}/", atr.balloon.dim_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALVRT /{0:F6}/", atr.balloon.dim_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSPC1 /{0:F6}/", atr.word.dim_word1.row_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHIVR1 /{0:F6}/", atr.word.dim_word1.space_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELHEI /{0:F6}/", atr.weld.dim_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELVRT /{0:F6}/", atr.weld.dim_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..LBLULN /{0:F6}/", atr.dimform.note_underline_len);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..GEOFRM /{0:F6}/", atr.geotol.frame_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DIMROW /{0:F6}/", atr.notation.multiple);

		// The same OFF-or-name rule covers the three text styles and the surface mark, balloon,
		// weld, geometric tolerance, arrow and cut-line fonts.
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.word.dim_word1.font == true) {
			str1 = atr.word.dim_word1.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHFNT1 /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.word.dim_word2.font == true) {
			str1 = atr.word.dim_word2.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHFNT2 /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.word.dim_word3.font == true) {
			str1 = atr.word.dim_word3.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHFNT3 /{0}/", str1);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHWID2 /{0}/", atr.word.dim_word2.width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSLT2 /{0}/", atr.word.dim_word2.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHCLR2 /{0}/", atr.word.dim_word2.color);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..GEOSLT /{0}/", atr.geotol.dim_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ARRSLT /{0}/", atr.appdim.arrow_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHEI2 /{0:F6}/", atr.word.dim_word2.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHWR2 /{0:F6}/", atr.word.dim_word2.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..GEOHEI /{0:F6}/", atr.geotol.dim_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..GEOVRT /{0:F6}/", atr.geotol.dim_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSPC2 /{0:F6}/", atr.word.dim_word2.row_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHIVR2 /{0:F6}/", atr.word.dim_word2.space_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ARRHEI /{0:F6}/", atr.appdim.arrow_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ARRVRT /{0:F6}/", atr.appdim.arrow_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..FMALEN /{0:F6}/", atr.appdim.finish_mark_len);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..KOUSR1 /{0:F6}/", atr.notation.dimtol1_ratio);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.smark.dim_word.font == true) {
			str1 = atr.smark.dim_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..SMKFNT /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.balloon.dim_word.font == true) {
			str1 = atr.balloon.dim_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..BALFNT /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.weld.dim_word.font == true) {
			str1 = atr.weld.dim_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..WELFNT /{0}/", str1);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHWID3 /{0}/", atr.word.dim_word3.width);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSLT3 /{0}/", atr.word.dim_word3.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHCLR3 /{0}/", atr.word.dim_word3.color);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..SMKSLT /{0}/", atr.smark.dim_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CUTSLT /{0}/", atr.appdim.cutline_word.tilt);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHEI3 /{0:F6}/", atr.word.dim_word3.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHHWR3 /{0:F6}/", atr.word.dim_word3.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..SMKHEI /{0:F6}/", atr.smark.dim_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..SMKVRT /{0:F6}/", atr.smark.dim_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHSPC3 /{0:F6}/", atr.word.dim_word3.row_space);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CHIVR3 /{0:F6}/", atr.word.dim_word3.space_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CUTHEI /{0:F6}/", atr.appdim.cutline_word.height);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CUTVRT /{0:F6}/", atr.appdim.cutline_word.width_ratio);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DLTLEN /{0:F6}/", atr.appdim.delta_len);
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..DTMSIZ /{0:F6}/", atr.geotol.datum_ratio);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.geotol.dim_word.font == true) {
			str1 = atr.geotol.dim_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..GEOFNT /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.appdim.arrow_word.font == true) {
			str1 = atr.appdim.arrow_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..ARRFNT /{0}/", str1);
		str1 = "OFF";				// TRANS修正　2004/02/12
		if(atr.appdim.cutline_word.font == true) {
			str1 = atr.appdim.cutline_word.font_name;
		}
		comstr[_i++] = String.Format(CultureInfo.InvariantCulture, "..CUTFNT /{0}/", str1);
		comstr[_i++] = ";@JVEND";
		sxcom.exec(comstr, true);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// マークアップ時のドラフト付属業の詳細設定をします
/// </summary>
/// <param name="height">文字高さ</param>
/// <param name="width_ratio">幅比</param>
/// <param name="space_ratio">間隔比</param>

public static void setMkupDraftAtr(double height, double width_ratio, double space_ratio)
{
	try {
		// Works only in viewer mode; outside it, error 34 is raised before anything is read.
		if(isViewer() != 1) {
			throw SxException.createException(34);		// VSWF中以外はエラー
		}		
		// getDraftAtr and setDraftAtr would refuse with error 33 in viewer mode, so the check is
		// off for this read-modify-write and back on in finally.
		check_viewer = false;
		// The three text values are changed on the full current attribute set, which is then
		// written back whole.
		SxDraftAtr _ds = getDraftAtr();
		_ds.word.dim_word.height = height;
		_ds.word.dim_word.width_ratio = width_ratio;
		_ds.word.dim_word.space_ratio = space_ratio;
		setDraftAtr(_ds);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(NullReferenceException) {
		// A missing part of the returned attributes shows up as NullReferenceException and is
		// reported as error 3 without logging.
		throw SxException.createException(3);
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	} finally {
		check_viewer = true;
	}
}


/// <summary>
/// ドラフト付属業の詳細設定を取得します。
/// </summary>
/// <returns>ドラフト付属業情報：SxDraftAtrクラス</returns>

public static SxDraftAtr getDraftAtr()
{
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		String[] comstr = new String[5];
		// Reads the attribute model with an empty name "/ /", KIND 3 and MODEL -1; the reply is
		// parsed by SxCom.getDraftAtr.
		comstr[0] = ";JVUMDL";
		comstr[1] = "/ /";
		comstr[2] = String.Format(CultureInfo.InvariantCulture, ".KIND 3 .MODEL {0} :", -1);
		comstr[3] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getDraftAtr());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとに抽出の際の有無の設定を取得します。
/// </summary>
/// <returns>種類ごとの抽出の際の有無：SxInfSearchEntTypeクラス</returns>

public static SxInfSearchEntType getSearchEntType()
{
	try {
		String[] comstr = new String[5];
		// Same query form as getDraftAtr, but with KIND 4, no MODEL value and no viewer check.
		comstr[0] = ";JVUMDL";
		comstr[1] = "/ /";
		comstr[2] = ".KIND 4 :";
		comstr[3] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfSearchEntType());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとに抽出の際の有無を設定します。
/// </summary>
/// <param name="inf">抽出の際の設定：SxInfSearchEntTypeクラス</param>

public static void setSearchEntType(SxInfSearchEntType inf)
{
	try {
		// Three separate exchanges, draw, then draft, then solid; a failure in one leaves the
		// earlier ones applied.
		setSearchEntType(inf.draw);
		setSearchEntType(inf.draft);
		setSearchEntType(inf.solid);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとに抽出の際の有無の線描の設定を設定します。
/// </summary>
/// <param name="inf">抽出の際の設定：SxInfSearchEntTypeDrawクラス</param>

public static void setSearchEntType(SxInfSearchEntTypeDraw inf)
{
	try {
		// Each flag picks where its keyword goes: index 0 is the DEL line and index 1 the ADD
		// line. With only point and line true, the lines become "@SCAN DEL #CIR #ARC ... @GO " and
		// "@SCAN ADD #PNT #LIN @GO ".
		String[] comstr = new string[] { "@SCAN DEL ", "@SCAN ADD ", "@JVEND"};
		int i=0;

		if(inf.point == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PNT ";

		i=0;
		if(inf.line == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#LIN ";

		i=0;
		if(inf.circle == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#CIR ";

		i=0;
		if(inf.arc == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#ARC ";

		i=0;
		if(inf.ellipse == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#ELL ";

		i=0;
		if(inf.elparc == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#AEL ";

		i=0;
		if(inf.spline == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SPL ";

		i=0;
		if(inf.refer_vs == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#CREF ";

		i=0;
		if(inf.refer_model == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PREF ";

		i=0;
		if(inf.mark == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#ASS ";

		i=0;
		if(inf.other_draw == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PLY ";

		// Both lines get "@GO " even when one of them holds no keywords.
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);			// TRANS修正　2004/02/12
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとに抽出の際の有無のドラフトの設定を設定を設定します。
/// </summary>
/// <param name="inf">抽出の際の設定：SxInfSearchEntTypeDraftクラス</param>

public static void setSearchEntType(SxInfSearchEntTypeDraft inf)
{
	try {
		// Same DEL/ADD split as the draw overload, over the draft keywords from #DLIN to #DOTH.
		String[] comstr = new string[] { "@SCAN DEL ", "@SCAN ADD ", "@JVEND"};
		int i=0;

		if(inf.length_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DLIN ";

		i=0;
		if(inf.angle_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DANG ";

		i=0;
		if(inf.radial_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DARC ";

		i=0;
		if(inf.chamfer_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#ARW ";

		i=0;
		if(inf.apl_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DELS ";

		i=0;
		if(inf.arclength_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DARL ";

		i=0;
		if(inf.note == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#LBL ";

		i=0;
		if(inf.balloon == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#BAL ";

		i=0;
		if(inf.arrow == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SARW ";

		i=0;
		if(inf.text == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#NOTE ";

		i=0;
		if(inf.symbol == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SYM ";

		i=0;
		if(inf.hatch == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#HTCH ";

		i=0;
		if(inf.hatch_ex == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#EHAT ";

		i=0;
		if(inf.fmark == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#FMRK ";

		i=0;
		if(inf.smark == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SMRK ";

		i=0;
		if(inf.geotol == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#GTOL ";

		i=0;
		if(inf.weld == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#WELD ";

		i=0;
		if(inf.delta == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DLT ";

		i=0;
		if(inf.markup == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#MKUP ";

		i=0;
		if(inf.other_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DOTH ";
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);			// TRANS修正　2004/02/12
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとに抽出の際の有無のソリッドの設定を設定を設定します。
/// </summary>
/// <param name="inf">抽出の際の設定：SxInfSearchEntTypeSolidクラス</param>

public static void setSearchEntType(SxInfSearchEntTypeSolid inf)
{
	try {
		// Same DEL/ADD split over the solid keywords; old_dim maps to #DXLN.
		String[] comstr = new string[] { "@SCAN DEL ", "@SCAN ADD ", "@JVEND"};
		int i=0;

		if(inf.rot == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#ROT ";

		i=0;
		if(inf.cone == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#CONE ";

		i=0;
		if(inf.pcon == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PCON ";

		i=0;
		if(inf.prsm == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PRSM ";

		i=0;
		if(inf.pcyl == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PCYL ";

		i=0;
		if(inf.cyl == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#CYL ";

		i=0;
		if(inf.sphere == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SPHR ";

		i=0;
		if(inf.cap == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#CAP ";

		i=0;
		if(inf.torus == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#TORS ";

		i=0;
		if(inf.box == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#BOX ";

		i=0;
		if(inf.prjt == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#PRJT ";

		i=0;
		if(inf.lprj == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#LPRJ ";

		i=0;
		if(inf.eprj == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#EPRJ ";

		i=0;
		if(inf.solid == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#SLD ";

		i=0;
		if(inf.fcsolid == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#FCS ";

		i=0;
		if(inf.old_dim == true) {
			i = 1;
		}
		comstr[i] = comstr[i] + "#DXLN ";
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);			// TRANS修正　2004/02/12
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの種類ごとの抽出可否を設定します。
/// </summary>
/// <param name="mode">抽出設定：SEARCH_ENT_TYPE_ALL,SEARCH_ENT_TYPE_DRAW,SEARCH_ENT_TYPE_DRAFT,SEARCH_ENT_TYPE_SOLID</param>
/// <param name="onoff">可：true 否：false</param>

public static void setSearchEntType(int mode, bool onoff)
{
	try {
		String[] comstr = new string[5];
		// Each matching group adds one full ADD or DEL line, with the same keyword lists as the
		// three typed overloads. SEARCH_ENT_TYPE_ALL sends all three, and a mode outside 0 to 3
		// sends only "@JVEND".
		int i = 0;
		// TRANS修正　2004/02/12
		if(mode == SEARCH_ENT_TYPE_ALL || mode == SEARCH_ENT_TYPE_DRAW) {
			if(onoff == true) {
				comstr[i++] = "@SCAN ADD #PNT #LIN #CIR #ARC #ELL #AEL #SPL #CREF #PREF #ASS #PLY  @GO ";
			} else {
				comstr[i++] = "@SCAN DEL #PNT #LIN #CIR #ARC #ELL #AEL #SPL #CREF #PREF #ASS #PLY  @GO ";
			}
		}
		if(mode == SEARCH_ENT_TYPE_ALL || mode == SEARCH_ENT_TYPE_DRAFT) {
			if(onoff == true) {
				comstr[i++] = "@SCAN ADD #DLIN #DANG #DARC #ARW #DELS #DARL #LBL #BAL #SARW #NOTE #SYM #HTCH #EHAT #FMRK #SMRK #GTOL #WELD #DLT #MKUP #DOTH  @GO ";
			} else {
				comstr[i++] = "@SCAN DEL #DLIN #DANG #DARC #ARW #DELS #DARL #LBL #BAL #SARW #NOTE #SYM #HTCH #EHAT #FMRK #SMRK #GTOL #WELD #DLT #MKUP #DOTH  @GO ";
			}
		}
		if(mode == SEARCH_ENT_TYPE_ALL || mode == SEARCH_ENT_TYPE_SOLID) {
			if(onoff == true) {
				comstr[i++] = "@SCAN ADD #ROT #CONE #PCON #PRSM #PCYL #CYL #SPHR #CAP #TORS #BOX #PRJT #LPRJ #EPRJ #SLD #FCS #DXLN  @GO ";
			} else {
				comstr[i++] = "@SCAN DEL #ROT #CONE #PCON #PRSM #PCYL #CYL #SPHR #CAP #TORS #BOX #PRJT #LPRJ #EPRJ #SLD #FCS #DXLN  @GO ";
			}
		}
		comstr[i++] = "@JVEND";

		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 色ごとに抽出の際の有無の設定を取得します。
/// </summary>
/// <returns>抽出の際の設定情報：SxInfSearchColor</returns>

public static SxInfSearchColor getSearchColor()
{
	try {
		String[] comstr = new String[5];
		// Color search flags are KIND 7 of the same attribute query.
		comstr[0] = ";JVUMDL / / .KIND 7 .MODEL -1 :";
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfSearchColor());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 色ごとに抽出の際の有無の設定をを設定します
/// </summary>
/// <param name="inf">抽出の際の設定情報：SxInfSearchColor</param>

public static void setSearchColor(SxInfSearchColor inf)
{
	try {

		int i;   // TRANS修正
		// Here index 0 is the ADD line and index 1 the DEL line, the opposite of the entity-type
		// setters.
		String[] comstr = new string[] { "@SCAN ADD ", "@SCAN DEL ", ";@JVEND"};

		// status[0] is ignored, and entry j becomes "C" plus two digits: status[3] true adds "C03
		// " to the ADD line, and status[12] false adds "C12 " to the DEL line.
		for(int j=1; j<inf.status.Length; j++) {
			if(inf.status[j] == true) {
				i=0;
			} else {
				i=1;
			}
			comstr[i] = comstr[i] + String.Format(CultureInfo.InvariantCulture, "C{0:D2} ", j);
		}
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// エンティティーの色の抽出の際の有無を設定をを設定します
/// </summary>
/// <param name="status">抽出の際の有無</param>

public static void setSearchColor(bool status)
{
	try {
		String[] comstr = new string[2];
		if(status == true) {
			// Turning every color on uses "SET ALLCOL", and turning them off uses "DEL ALLCOL".
			comstr[0] = "@SCAN SET ALLCOL @GO ";
		} else {
			comstr[0] = "@SCAN DEL ALLCOL @GO ";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 線の種類ごとに抽出の際の有無の設定を取得します。
/// </summary>
/// <returns>抽出の際の設定情報：SxInfSearchLineStyle</returns>

public static SxInfSearchLineStyle getSearchLineStyle()
{
	try {
		String[] comstr = new String[5];
		// KIND 5 returns the line style flags.
		comstr[0] = ";JVUMDL / / .KIND 5 .MODEL -1 :";
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfSearchLineStyle());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 線の種類ごとに抽出の際の有無の設定を設定します
/// </summary>
/// <param name="inf">抽出の際の設定情報：SxInfSearchLineStyle</param>

public static void setSearchLineStyle(SxInfSearchLineStyle inf)
{
	try {

		int i;   // TRANS修正
		String[] comstr = new string[] { "@SCAN ADD ", "@SCAN DEL ", ";@JVEND"};
		// Positions follow the STYLE_* numbers, so status[1] to status[6] match STYLE_SOLID to
		// STYLE_LONG_DASH; a status array longer than 7 runs past this table and throws
		// IndexOutOfRangeException, which is logged and rethrown.
		String[] keyWordStrs = new string[] {"", "SOL ", "DAS ", "OCH ", "TCH ", "DOT ", "LDS " };


		for(int j=1; j<inf.status.Length; j++) {
			if(inf.status[j] == true) {
				i=0;
			} else {
				i=1;
			}
			comstr[i] = comstr[i] + keyWordStrs[j];
		}
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e; 
	}
}


/// <summary>
/// 線の種類ごとに抽出の際の有無の設定を設定します
/// </summary>
/// <param name="status">抽出の際の有無</param>

public static void setSearchLineStyle(bool status)
{
	try {
		String[] comstr = new string[2];
		if(status == true) {
			// ALLSTY covers every line style at once; on uses SET and off uses DEL, as for colors.
			comstr[0] = "@SCAN SET ALLSTY @GO ";
		} else {
			comstr[0] = "@SCAN DEL ALLSTY @GO ";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 線の幅ごとに抽出の際の有無の設定を取得します。
/// </summary>
/// <returns>抽出の際の設定情報：SxInfSearchLineWidth</returns>

public static SxInfSearchLineWidth getSearchLineWidth()
{
	try {
		String[] comstr = new String[5];
		// KIND 6 returns the line width flags.
		comstr[0] = ";JVUMDL / / .KIND 6 .MODEL -1 :";
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
		return(sxcom.getInfSearchLineWidth());
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 線の幅ごとに抽出の際の有無の設定を設定を設定をします
/// </summary>
/// <param name="inf">抽出の際の設定情報：SxInfSearchLineWidth</param>

public static void setSearchLineWidth(SxInfSearchLineWidth inf)
{
	try {

		int i;   // TRANS修正
		String[] comstr = new string[] { "@SCAN ADD ", "@SCAN DEL ", ";@JVEND"};
		// Positions follow the WIDTH_* numbers (1 HEV for bold, 2 MED, 3 HIR for thin); status
		// entries past index 3 run off this table.
		String[] keyWordStrs = new string[] {"", "HEV ", "MED ", "HIR " };

		for(int j=1; j<inf.status.Length; j++) {
			if(inf.status[j] == true) {
				i=0;
			} else {
				i=1;
			}
			comstr[i] = comstr[i] + keyWordStrs[j];
		}
		comstr[0] = comstr[0] + "@GO ";
		comstr[1] = comstr[1] + "@GO ";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 線の幅ごとに抽出の際の有無の設定を設定を設定をします
/// </summary>
/// <param name="status">抽出の際の有無</param>

public static void setSearchLineWidth(bool status)
{
	try {
		String[] comstr = new string[2];
		if(status == true) {
			// Same SET/DEL pattern, with ALLWID for every width.
			comstr[0] = "@SCAN SET ALLWID @GO ";
		} else {
			comstr[0] = "@SCAN DEL ALLWID @GO ";
		}
		comstr[1] = ";@JVEND";
		sxcom.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}

/// <summary>
/// 読み込んだ製品形状の環境を指定する２次元や３次元の設定を行ないます。
/// </summary>
/// <param name="is3d">3次元：true  2次元：false</param>

public static void setDim(bool is3d)
{
	// When no model is active, nothing is sent; otherwise the change is handed to the active
	// model.
	SxInfSys _inf = getInf();
	if(_inf.active_model != null) {
		_inf.active_model.setDim(is3d);
	}
}


/// <summary>
/// 入力先VSを取得します
/// </summary>
/// <returns>SxVSオブジェクト</returns>

internal static SxVS getInputVS()
{
	SxVS _vs = null;

	SxInfSys _infsys = getInf();
	// When active_wf is set, the plane of the active window is used; otherwise the active VS from
	// the same system info is used.
	if(_infsys.active_wf != null) {
		_vs = _infsys.active_window.getInf().plane_vs;
	} else {
		_vs = _infsys.active_vs;
	}

	return(_vs);
}


/// <summary>
/// esckeyを発行して「キャンセル」を実行します
/// </summary>

public static void cancel()
{
	try {
		// Cancelling is left to SxCom; failures are logged and rethrown.
		sxcom.cancel();
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}

internal static void clear_str(String[] str)
{
	// Filling with "" keeps unused command slots as empty strings instead of null.
	for(int i=0; i<str.Length; i++) {
		str[i] = "";
	}
}


/// <summary>
/// CADのコマンド「編集」＞「もとに戻す」のUndo情報を消去します。
/// </summary>

public static void clearUndo()
{
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		SxCom comObj = getSxCom();
		String[] comstr = new string[2];
		// KIND 3 of ";JVUSYS" clears the undo information; setWindowStatus uses KIND 1 and
		// getCommand KIND 2.
		comstr[0] = ";JVUSYS .KIND 3 :";
		comstr[1] = ";@JVEND";
		comObj.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}



internal static int byteLeng(String str)
{
	// Counts bytes in the platform default encoding, so the 64- and 72-byte limits depend on it; a
	// full-width character counts 2 bytes in a double-byte code page. null counts as 0.
	if(str != null) {
		return Encoding.Default.GetByteCount(str);  // C#,Javaではデフォルトエンコードを使用
	} else {
		return 0;
	}
}


internal static string getlocalFont(String fontname) {
	try {
		String[] comstr = new String[3];
		SxCom comObj = getSxCom();
		String ret = null;

		// A name is accepted only when it is non-null, non-empty and at most 32 characters (UTF-16
		// units, not bytes); otherwise null is returned without contacting the CAD.
		if((fontname != null) && ((fontname != "")) && (fontname.Length <= 32)) {
			// The name is sent Base64-encoded, so slashes or other characters in it cannot break
			// the "/.../" delimiters.
			fontname = StringToBase64String(fontname);
			comstr[0] = ";JVFONT";
			comstr[1] = String.Format(CultureInfo.InvariantCulture, "/{0}/", fontname);
			comstr[2] = ";@JVEND";
			comObj.exec(comstr, false);
			ret = comObj.getString();
			// An empty reply means no local font and is returned as null.
			if(ret == "") {
				ret = null;
			}
		}

		return(ret);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}

/// <summary>
/// VSWFの陰線処理を操作します。
/// </summary>
/// <param name="shade">true:シェードまたは陰線表示　false:ワイヤーフレーム表示</param>
/// <param name="mode">true選択時の表示方法（CG_MODE_NONE,CG_MODE_SHADE,CG_MODE_EDGE,CG_MODE_HIDDEN）</param>
/// <exception cref="SxException">modeが規定値でないと発行されます</exception>

public static void setShade(bool shade, int mode)
{
	try {
		SxCom comObj = getSxCom();
		String[] comstr = new string[5];

		// With shade false, the mode is neither used nor checked. With shade true it picks the
		// prefix: CG_MODE_EDGE gives ";@WFONCG ON ;@CGET2 0 ;@GO ;@JVEND".
		if(shade == false) {
			comstr[0] = ";@WFET2 0";

		} else {
			switch(mode) {
			case CG_MODE_NONE:
				comstr[0] = ";@CGET2 0";
				break;
			case CG_MODE_SHADE:
				comstr[0] = ";@WFONCG OFF ;@CGET2 0";
				break;
			case CG_MODE_EDGE:
				comstr[0] = ";@WFONCG ON ;@CGET2 0";
				break;
			case CG_MODE_HIDDEN:
				comstr[0] = ";@WFONCG HDL ;@CGET2 0";
				break;
			default:
				throw SxException.createException(3);
			}
		}
		comstr[0] = comstr[0] + " ;@GO ;@JVEND";
		comObj.exec(comstr, false, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// VSWFでのシェード表示とワイヤーフレーム表示を切り換えます。
/// </summary>
/// <param name="shade">シェード表示:true  ワイヤーフレーム表示:false</param>

public static void setShade(bool shade)
{
	setShade(shade, CG_MODE_NONE);
}


/// <summary>
/// VSWFでの選択物の表示方法を指定します。
/// </summary>
/// <param name="mode">CG_MODE_SHADE,CG_MODE_EDGE,CG_MODE_HIDDENのいずれか</param>
/// <exception cref="SxException">モードの指定が規定値外の場合</exception>

public static void setShadeMode(int mode)
{
	try {
		SxCom comObj = getSxCom();
		String[] comstr = new string[5];
		// Only the ";@WFONCG" setting is sent, without ";@CGET2" or ";@GO", and CG_MODE_NONE is
		// rejected with error 3, unlike in setShade.
		switch(mode) {
		case CG_MODE_SHADE:
			comstr[0] = ";@WFONCG OFF";
			break;
		case CG_MODE_EDGE:
			comstr[0] = ";@WFONCG ON";
			break;
		case CG_MODE_HIDDEN:
			comstr[0] = ";@WFONCG HDL";
			break;
		default:
			throw SxException.createException(3);
		}
		comstr[0] = comstr[0] + " ;@JVEND";
		comObj.exec(comstr, false, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}

}


/// <summary>
/// ウインド表示を切り換えます。
/// </summary>
/// <param name="mode">1:２ウインド表示　2:基本図画面表示　0:３Ｄ画面表示</param>
/// <exception cref="SxException">モードの指定が規定値外の場合</exception>

public static void setWindowStatus(int mode)
{
	try {
		SxCom comObj = getSxCom();
		String[] comstr = new string[2];
		comstr[0] = ";JVUSYS .KIND 1 .MODE ";
		// The public mode numbers differ from the protocol ones: 1 sends 0, 2 sends 1 and 0 sends
		// 2; anything else raises error 3.
		switch(mode) {
		case 1:
			comstr[0] += "0 :";
			break;
		case 2:
			comstr[0] += "1 :";
			break;
		case 0:
			comstr[0] += "2 :";
			break;
		default:
			throw SxException.createException(3);
		}
		comstr[1] = ";@JVEND";
		comObj.exec(comstr, false, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// メッセージ域に指示されているプロンプト内容を取得します。
/// </summary>
/// <returns>取得したプロンプト</returns>

public static String getCommand()
{
	try {
		SxCom comObj = getSxCom();
		String[] comstr = new string[2];
		comstr[0] = ";JVUSYS .KIND 2 :";
		comstr[1] = ";@JVEND";
		comObj.exec(comstr, false, false);
		String ret = comObj.getString();
		// A null reply and the text "GXDMY", the name of the dummy command sent after picks, both
		// count as no prompt and return "".
		if((ret == null) || (ret == "GXDMY")) {
			ret = "";
		}
		return(ret);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 座標系の表示の有無を設定します。
/// </summary>
/// <param name="enable">表示する:true　表示しない:false</param>

public static void setCoordStatus(bool enable)
{
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		String[] comstr = new string[2];
		SxCom comObj = getSxCom();
		// AXSMON shows the coordinate system and AXSMOF hides it.
		if(enable == true) {
			comstr[0] = ";@AXSMON";
		} else {
			comstr[0] = ";@AXSMOF";
		}
		comstr[1] = ";@JVEND";
		comObj.exec(comstr, false);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// 座標系の位置を指定された部品に合わせます。
/// </summary>
/// <param name="part">部品情報</param>
/// <desc>null:本来の座標系の位置に戻ります（指定物に合うわけではありません）。</desc>

public static void setCoord(SxEntPart part)
{
	try {
		if(isViewer() == 1 && check_viewer) {
			throw SxException.createException(33);       // VSWF中はエラー
		}
		String[] comstr = new string[5];
		SxCom comObj = getSxCom();
		int j = 0;
		// With a part, the coordinate system is fitted to that part's Id through a pick line; null
		// sends "@AXSDEL" followed by ".MSG /OK/".
		if(part != null) {
			comstr[j] = "@AXSCRP";
			comstr[j+1] = String.Format(CultureInfo.InvariantCulture, "@ENT;@PICKID ID {0} IDEND", part.Id);
		} else {
			comstr[j] = "@AXSDEL";
			comstr[j+1] = ".MSG /OK/";
		}
		comstr[j+2] = "@JVEND";
		comObj.exec(comstr, true);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}

//
// (2)適用する言語
//

// 言語IDの取得
internal static int getLanguage() {
	// Once read, the value stays fixed for the life of the process.
	if(lang_id != -1) {     // すでに取得済みの場合はその値を返すだけ
		return lang_id;
	}

	try {
		int c;
		String emp_ptr,workfile;
		// The directory comes through SxGetEnv, so the alternates ICADVR5 and ICADPRO are tried
		// before ICADDIR; with none set, 0 is returned and nothing is cached.
		emp_ptr = SxGetEnv("ICADDIR");
		if(emp_ptr == null) {
			return 0;
		}
		// The language file is read as an INI file under LANG in that directory, section LANGUAGE,
		// key ILANGID, default 0.
		workfile = emp_ptr + @"\LANG\Language";
	//	GetPrivateProfileInt の代わりのDLLImportを用意する事にした
		c = GetPrivateProfileInt("LANGUAGE","ILANGID",0,workfile);
		// Negative ids are clamped to 0 before caching; any exception yields 0 without caching.
		if(c < 0) {
			c = 0;
		}
		lang_id = c;
		return(c);
	} catch {
		return 0;
	}
}


// 環境変数検索
// 定義済みの別名の環境変数を優先して検索する
internal static String SxGetEnv(String envname) {
	// For a name in the table's first column, the second and then the third column are tried, and
	// the first variable that is set wins; only then is the name itself read. "TRANSDIR" checks
	// TRANSVR5, TRANSPRO, then TRANSDIR. Unknown names are read directly.
	try {

		// add for OP-SXAPI-6.0
	 
		String[,] icaddir_tbl = new String[,] 
		{
			{ "ICADDIR", "ICADVR5", "ICADPRO" },             // ICADDIR  系列1
			{ "TRANSDIR", "TRANSVR5" , "TRANSPRO"},              // TRANSDIR 系列
			{ "ICTRANSDIR", "ICTRANSVR5" , null},            // ICTRANSDIR  
			{ "IGTRANSDIR", "IGTRANSVR5" , null},            // IGTRANSDIR
			{ "MITRANSDIR", "MITRANSVR5" , null},            // MITRANSDIR
			{ "OITRANSDIR", "OITRANSVR5" , null},            // OITRANSDIR
			{ "SITRANSDIR", "SITRANSVR5" , null},            // SITRANSDIR
			{ "METRANSDIR", "METRANSVR5" , null},            // METRANSDIR
			{ "IWTRANSDIR", "IWTRANSVR5" , null},            // IWTRANSDIR
			{ null, null, null}       // 終端
		};
		// add for OP-SXAPI-6.0
		String[] elems = new String[2];

		String ret = null;

		// null引数チェック
		if(envname == null) {
			// A null name returns null before the table is scanned.
			return(null);
		}
		// add for OP-SXAPI-6.0
		long i;
		bool flag = false;

		elems[0] = null;
		elems[1] = null;

		// The all-null last row stops the scan; names are compared case-sensitively.
		for(i=0;icaddir_tbl[i,0] != null;i++) {
			if(String.Compare(icaddir_tbl[i,0],envname) == 0) {
				if(icaddir_tbl[i,1] != null)
					elems[0] = icaddir_tbl[i,1];
				if(icaddir_tbl[i,2] != null)
					elems[1] = icaddir_tbl[i,2];
				flag = true;
				break;
			}
		}
		// add for OP-SXAPI-6.0 end

		if(!flag)
		{
			return ( System.Environment.GetEnvironmentVariable(envname));
		}

		// 関数で定義した、環境変数の検索
		for(i=0;i<2;i++) {
			// Empty third-column entries stay null and are skipped.
			if(elems[i] != null) {
				ret = System.Environment.GetEnvironmentVariable(elems[i]);
				// エレメントから検索
				if(ret != null) {
					return ret;
				}
			}
		}
		// 環境変数から検索
		return ( System.Environment.GetEnvironmentVariable(envname) );
		// end of OP-SXAPI-6.0
	} catch {
		// Any exception gives null, the same as an unset variable.
		return(null);
	}
}

internal static int isViewer() {
	// The first answer is cached. When the reply has no list, -1 is returned and the next call
	// asks again; callers testing against 1 treat -1 as not a viewer.
	if(is_viewer != -1) {    // すでに値を取得済みの場合はその値を返すだけ
		return is_viewer;
	}

	try {
		String[] comstr = new string[5];
		comstr[0] = ";JVISV;@JVEND";
		sxcom.exec(comstr, false);
		int[] rets = sxcom.getIntList();
		if(rets != null) {
			is_viewer = rets[0];
		}
		return(is_viewer);
	} catch(SxException se) {
		SxException.writeLog(se);
		throw se;
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// unicodeな文字列を長さを調整してBase64文字列に変換します。
/// </summary>
///
/// <param name="unicode_str">対象文字列</param>
/// <returns>BASE64化された文字</returns>

internal static String StringToBase64String(String unicode_str) {
	try {
		byte[] byteArr;
		// Encodes the UTF-16 little-endian bytes of the string, two per character.
		Encoding e = new System.Text.UnicodeEncoding(); 
		byteArr = e.GetBytes(unicode_str);		
		// The buffer holds exactly the padded Base64 length, ceil(bytes / 3) * 4: "AB" gives 4
		// bytes and 8 characters.
		char[] base64char = new char[(int)System.Math.Ceiling((byteArr.Length / 3d)) * 4];
		System.Convert.ToBase64CharArray(byteArr, 0, byteArr.Length, base64char, 0);
		String base64Str = new String(base64char);
		// '+' and '/' become '-' and '_' so the result can sit between slash delimiters;
		// Base64StringToString reverses this.
		return base64Str.Replace("+", "-").Replace("/", "_");
	} catch(NullReferenceException) {
		throw SxException.createException(3);
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}


/// <summary>
/// base64文字列をunicode化された文字列に変換して返します。
/// </summary>
///
/// <param name="base64_str">対象文字列</param>
/// <returns>変換したunicode文字列</returns>

internal static String Base64StringToString(String base64_str) {
	try {
		// Undoes the '-' and '_' substitution before decoding; a null input fails here with
		// NullReferenceException and is reported as error 3.
		base64_str = base64_str.Replace("-", "+").Replace("_", "/");
		char[] base64char = base64_str.ToCharArray();
		// The bytes are read back as UTF-16 little-endian, matching StringToBase64String.
		byte[] byteArr = System.Convert.FromBase64CharArray(base64char, 0, base64char.Length);
		return (new System.Text.UnicodeEncoding()).GetString(byteArr);
	} catch(NullReferenceException) {
		throw SxException.createException(3);
	} catch(Exception e) {
		SxException.writeLog(e);
		throw e;
	}
}

/// <summary>
/// キーワード「SYSE_COM_PROC」が指定された場合、
/// VSWF中でもcommand()を実行可能とするモードを設定します。
/// </summary>

public static void setComMode(String key, bool mode)
{
	// Any other key is ignored without error, leaving proc_sysecom unchanged.
	if(key == SYSE_KEYWORD) {
		proc_sysecom = mode;
	}
}
}
}
