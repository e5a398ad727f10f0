/*
 * Wraps an assembly plane, identified by its plane number together with its owning wireframe
 * (model_id, wfno) and its virtual surface, and drives it by sending macro command lines to the
 * engine. Each operation fills a string array with command lines ending in ";@JVEND" and passes it
 * to the SxCom instance from SxSys.getSxCom. Queries then read the parsed reply back from that
 * same SxCom right after exec. Every public method of SxAsmPlane first raises exception 33 when
 * SxSys reports viewer mode with check_viewer set; most then log and rethrow failures and turn a
 * NullReferenceException into exception 3. Batch variants send one header line plus one line per
 * usable plane and map the reply back to input positions. SxInfAsmPlane is the info record those
 * queries return.
 */
using System;
using System.Globalization;

using SxX = sxnet.SxException;

namespace sxnet{

	/// <summary>
	/// <para>アセンブリ平面操作オブジェクト</para>
	/// <para>アセンブリでの面。ワイヤーフレーム図形とサーフェス図形を持つ。</para>
	/// <para>現在のウィンドウが最上位アセンブリのワイヤーフレームである必要がある。</para>
	/// </summary>
	public class SxAsmPlane{
	
		/// <summary>アセンブリ平面番号</summary>
		internal int plane_no;
		/// <summary>アセンブリ部品平面（ワイヤーフレーム図形）</summary>
		internal SxWF plane_wf;
		/// <summary>アセンブリ仮想平面（サーフェス図形）</summary>
		internal SxVS plane_vs;

		/// <summary>上面図</summary>
		public const int ASMPLANE_TOP = 1;
		/// <summary>正面図</summary>
		public const int ASMPLANE_FRONT = 2;
		/// <summary>右側面図</summary>
		public const int ASMPLANE_RIGHT = 3;

		/// <summary>表示状態 : 表示</summary>
		public const int STATUS_VISIBLE = 1;
		/// <summary>表示状態 : 非表示</summary>
		public const int STATUS_INVISIBLE = 2;
		/// <summary>表示状態 : 存在しない</summary>
		public const int STATUS_NOTEXIST = 3;

		//============================================================================
		//
		// 基本メソッド
		//

		/// <summary>
		/// <para>アセンブリ平面オブジェクトを生成する。</para>
		/// <para>空のオブジェクトを生成する</para>
		/// </summary>
		internal SxAsmPlane(){
			// A zero plane number and null shapes mark an unset plane. The batch methods skip any
			// entry with plane_no 0 or a null plane_wf, and delete puts a plane back into this
			// state.
			plane_no = 0;
			plane_wf = null;
			plane_vs = null;
		}

		/// <summary>
		/// <para>アセンブリ平面オブジェクトを複製する。</para>
		/// <para>複製するアセンブリ平面オブジェクトを持つオブジェクトを生成する</para>
		/// </summary>
		/// <param name="plane">複製するアセンブリ平面オブジェクト</param>
		internal SxAsmPlane(SxAsmPlane plane){
			// Only the references are copied, so the copy and the source share the same SxWF and
			// SxVS instances. A null argument leaves the fields at their defaults of 0 and null.
			if( plane != null ){
				plane_no = plane.plane_no;
				plane_wf = plane.plane_wf;
				plane_vs = plane.plane_vs;
			}
		}


		//============================================================================
		//
		// システム
		//

		/// <summary>
		/// <para>アセンブリ平面オブジェクトの一致を検査する。</para>
		/// <para>アセンブリ平面番号と親アセンブリのモデル番号・ウィンドウ番号の一致を検査する</para>
		/// <para>（但し SxVS のオーバーライドされた equals メソッドを使用し、比較する）。</para>
		/// </summary>
		/// <param name="plane">比較対象のオブジェクト</param>
		/// <returns> 一致 : true</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public bool isEqual( SxAsmPlane plane ){
			// This guard sits outside any try block, so exception 33 reaches the caller without
			// being logged.
			if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);
			
			// The null test comes first, and && short-circuits, so a null argument returns false
			// before plane.plane_wf is touched. The wireframe and surface are compared with their
			// own isEqual methods, not by reference.
			if( plane != null && plane_no == plane.plane_no &&
				plane_wf.isEqual(plane.plane_wf) && plane_vs.isEqual(plane.plane_vs) ) return true;

			return false;
		}

		/// <summary>
		/// <para>アセンブリ平面オブジェクトの有効性を検査する。</para>
		/// <para>親アセンブリ平面・アセンブリ仮想平面オブジェクトを検査する。</para>
		/// <para>アセンブリ図が更新され、管理クラスリストが古くなった場合は無効とする。</para>
		/// <para>即ち、通常は用いる必要はない。</para>
		/// </summary>
		/// <returns> 有効 : true</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public bool isValid(){
			// Every exception inside the try is caught and turned into false, including exception
			// 33 from the viewer guard. Callers such as setActive and delete therefore see an
			// invalid plane rather than the guard exception.
			bool ret = false;
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// A plane counts as valid only when the engine still returns info for this plane
				// number and wireframe, and that info's surface matches the stored plane_vs. A
				// plane number that now belongs to a different surface therefore fails this test.
				SxInfAsmPlane vp_inf = getInf();
				if( vp_inf != null && plane_vs.isEqual(vp_inf.vs) ){
					ret = true;
				}
				
			}catch(System.Exception){
				ret = false;
			}
			return ret;
		}


		//============================================================================
		//
		// 情報
		//

		/// <summary>
		/// アセンブリ平面情報オブジェクトを取得する。
		/// </summary>
		/// <returns>アセンブリ平面情報・該当アセンブリ平面が存在しない場合 : null</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxInfAsmPlane getInf(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// One ";JVGAPI" query line addresses the plane by model, wireframe number and
				// plane number. The result is read from the same SxCom instance straight after
				// exec, so no other command may be sent in between.
				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();

				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";JVGAPI .MODEL {0} .WFNO {1} .PLNO {2}",
										plane_wf.model_id,plane_wf.wfno,plane_no);
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);

				return com.getInfAsmPlane();

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				// This path is taken, for example, after delete has cleared plane_wf: reading
				// plane_wf.model_id throws, and the caller receives exception 3.
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>アセンブリ平面情報のリストを取得する。</para>
		/// <para>無効なアセンブリ平面はリストに null として格納される。</para>
		/// </summary>
		/// <param name="plane_list">アセンブリ平面オブジェクトを持つリスト</param>
		/// <returns>アセンブリ平面情報リスト</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxInfAsmPlane[] getInfList( SxAsmPlane[] plane_list ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// A null list gives back null, not an empty array.
				if( plane_list == null ) return null;

				// The result has one slot per input entry. Entries that are skipped or not matched
				// stay null.
				SxInfAsmPlane[] ret = new SxInfAsmPlane[plane_list.Length];
				// The array allows room for the header, one line per plane and the terminator.
				// Slots past the last filled index remain null.
				String[] strmac = new String[plane_list.Length+5];
				SxCom com = SxSys.getSxCom();

				int index = 0;

				// ";JVGAP2" opens a single batched query. Each following line ends with ":" and
				// carries one plane.
				strmac[index++] = ";JVGAP2";
				for( int c = 0; c < plane_list.Length; c++ ){
					// This filter must stay identical to the one in the reply loop below; the two
					// loops are kept in step only by applying the same condition.
					if( plane_list[c] != null && plane_list[c].plane_wf != null && 
						plane_list[c].plane_no != 0 ){
						strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".MODEL {0} .WFNO {1} .PLNO {2} :",
											plane_list[c].plane_wf.model_id,plane_list[c].plane_wf.wfno,
											plane_list[c].plane_no);
					}
				}

				// index is still 1 when no entry passed the filter. In that case nothing is sent
				// and every result stays null.
				if( index > 1 ){

					// Example: for three planes whose middle entry is null, the array sent is
					// header, line for entry 0, line for entry 2, "@GO;@JVEND". Reply item 0 then
					// goes to ret[0] and reply item 1 to ret[2].
					strmac[index++] = "@GO;@JVEND";

					com.exec(strmac, true);

					SxInfAsmPlane[] ret2 = com.getInfAsmPlaneList();

					// index now walks the reply, which is shorter than plane_list when entries
					// were skipped; as in getWindow the reply keeps one entry per plane sent, so
					// index advances for every plane sent, matched or not.
					index = 0;
					if( ret2 != null ){
						for( int c = 0; c < ret.Length; c++ ){
							if( plane_list[c] != null && plane_list[c].plane_wf != null && 
								plane_list[c].plane_no != 0 ){
								// A reply entry is accepted only when both its surface and its
								// wireframe match the plane that was asked for. Otherwise that
								// position is set to null.
								if( ret2[index].vs.isEqual(plane_list[c].plane_vs) &&				// VSが一致
									ret2[index].wf.isEqual(plane_list[c].plane_wf) ){				// 親WFが一致
									ret[c] = ret2[index];
								}else{
									ret[c] = null;
								}
								index++;
								// Once the reply runs out, the loop stops, and any later planes
								// keep null.
								if( index >= ret2.Length ) break;
							}
						}
					}
				}


				return ret;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// アセンブリ平面操作
		//

		/// <summary>
		/// <para>サーフェス図形の Z=0 平面上にアセンブリ平面を作成する。</para>
		/// <para>この操作は現在のウィンドウを変更する。</para>
		/// <para>アセンブリ操作のため、RUNNING-PART では実行不可。</para>
		/// <para>また、現在のウィンドウが最上位アセンブリでない場合は行えない。</para>
		/// </summary>
		/// <returns>生成されたアセンブリ平面</returns>
		/// <param name="vs">サーフェス図形オブジェクト</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効なサーフェス図形オブジェクト</exception>
		/// <exception cref="SxException">アセンブリ不正な操作</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxAsmPlane create( SxVS vs ){

			// The guard is checked before the try, so this exception is not logged.
			if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

			// Tracks whether this method had to open a window for vs, so that it can close that
			// window again after the command.
			bool actvs = false;																// ウィンドウのアクティブ化フラグ
			
			try{
				String[] strmac = new String[5];
				SxCom com = SxSys.getSxCom();
				SxInfSys sys_inf = SxSys.getInf();

				// A plane can only be made while a wireframe is active. The call fails with
				// exception 9 when none is.
				if( sys_inf.active_wf == null ) throw SxX.createException(9);				// 無効なワイヤー図形オブジェクト

				// vs must pass its own validity check, must not have type 0 or 1, must have a
				// nonzero refid, and must belong to the same model as the active wireframe. Any
				// failure raises exception 3.
				if( !vs.isValid() ) throw SxX.createException(3);							// 無効なオブジェクト
				if( vs.Type == 1 || vs.Type == 0 ||											// 無効な図形タイプ
					vs.refid == 0 ) throw SxX.createException(3);
				if( sys_inf.active_wf.model_id != vs.model_id ) throw SxX.createException(3);

				SxWindow wnd = vs.getWindow();
				// When vs has no window, vs.setActive opens one and returns it. That window is
				// deleted after the command.
				if( wnd == null ){															// ウィンドウ非表示の場合は一時的にアクティブ化
					wnd = vs.setActive();
					actvs = true;
				}

				// vs.setActive may have changed the current window, so the window that was active
				// at the start is made current again before the command is sent.
				sys_inf.active_window.setActive();
				// The command picks the surface by its vsno and refid. "..MSGBOX /YES/" answers
				// the confirmation dialog that the command raises.
				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";PLNVWP @PLNVWP @AUTOVW ={0}"+
									" ;@ENT @PICKID ID {1} IDEND", 
										vs.vsno, vs.refid);
				strmac[1] = "..MSGBOX /YES/";
				strmac[2] = "@GO";
				strmac[3] = ";@JVEND";

				com.exec(strmac, true);

				// The temporary window is removed only on the normal path, after exec has
				// returned.
				if( actvs ) wnd.delete(false);												// 作成したウィンドウを削除

				// The new plane is not returned by exec. It is read from fresh system info as
				// active_asmplane, so the result is whichever plane the engine made active.
				SxInfSys sys_inf2 = SxSys.getInf();
				if( sys_inf2 != null ) return sys_inf2.active_asmplane;

				return null;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>デフォルトアセンブリウィンドウにアセンブリ平面を作成する。</para>
		/// <para>この操作は現在のウィンドウを変更する。</para>
		/// <para>アセンブリ操作のため、RUNNING-PART では実行不可。</para>
		/// <para>また、現在のウィンドウが最上位アセンブリでない場合は行えない。</para>
		/// </summary>
		/// <returns>生成されたアセンブリ平面</returns>
		/// <param name="org">平面原点</param>
		/// <param name="xvec">X軸ベクトル</param>
		/// <param name="zvec">Z軸ベクトル</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">読み込みモデル一致しないオブジェクト</exception>
		/// <exception cref="SxException">垂直でないベクトル</exception>
		/// <exception cref="SxException">アセンブリ不正な操作</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxAsmPlane create( SxPos org, SxVec zvec, SxVec xvec ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// Only six of the ten slots are used; the rest stay null.
				String[] strmac = new String[10];
				SxCom com = SxSys.getSxCom();

				if( SxSys.getInf().active_wf == null ) throw SxX.createException(9);		// 無効なワイヤー図形オブジェクト

				if( org == null || zvec == null || xvec == null ) throw SxX.createException(3);					// 無効な引数
				// Zero-length vectors are rejected before normalize is called, so the
				// perpendicular test never sees a vector that could not be normalized.
				if( Math.Abs(xvec.getLeng()) < 1e-8 || Math.Abs(zvec.getLeng()) < 1e-8 ) throw SxX.createException(3);
				SxVec _x = new SxVec(xvec);
				SxVec _z = new SxVec(zvec);
				_x.normalize();
				_z.normalize();
				// Both vectors are unit length at this point, so the dot product is the cosine of
				// the angle between them. Anything above 1e-8 counts as not perpendicular and
				// raises exception 4.
				if( Math.Abs(SxVec.dot(_x,_z)) > 1e-8 ) throw SxX.createException(4);			// 垂直でないベクトル

				// The plane is given as two picked point pairs, origin to origin+10·z and origin
				// to origin+10·x. Example: org (0,0,0), zvec (0,0,5) and xvec (2,0,0) give the
				// points (0,0,0), (0,0,10), (0,0,0) and (10,0,0).
				SxPos pos1 = new SxPos(org);
				SxPos pos2 = new SxPos(org.x+10.0d*_z.x, org.y+10.0d*_z.y, org.z+10.0d*_z.z);
				SxPos pos3 = new SxPos(org);
				SxPos pos4 = new SxPos(org.x+10.0d*_x.x, org.y+10.0d*_x.y, org.z+10.0d*_x.z);

				strmac[0] = ";PLNNOR";
				// InvariantCulture with F8 keeps "." as the decimal separator and eight decimals,
				// whatever the machine's locale.
				strmac[1] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
									pos1.x, pos1.y, pos1.z);
				strmac[2] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
									pos2.x, pos2.y, pos2.z);
				strmac[3] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
									pos3.x, pos3.y, pos3.z);
				strmac[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
									pos4.x, pos4.y, pos4.z);
				strmac[5] = ";@JVEND";

				com.exec(strmac, true);

				SxInfSys info = SxSys.getInf();
				if( info != null ){
					if( info.active_asmplane != null ){
						// The picked points only fix the plane. setCoord then sets the assembly
						// coordinate system exactly, using the normalized vectors. The signature
						// takes zvec before xvec, and the arguments are passed in that same order.
						info.active_asmplane.setCoord(org, _z, _x);
					}
					return info.active_asmplane;
				}

				return null;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面をオフセットする。
		/// </summary>
		/// <param name="pos">オフセット位置（ウィンドウＺ軸に沿ったアセンブリ平面の移動量）</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void offset( SxPos pos ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[5];
				SxCom com = SxSys.getSxCom();

				// getWindow returns null when the engine reports no window (pdno 0). That case
				// raises exception 3 before any command is built.
				SxWindow wnd = getWindow();
				if( wnd == null ) throw SxX.createException(3);

				// The first line selects the plane in window pdno. The second hits the target
				// position in that same window. A null pos throws while building the second line
				// and becomes exception 3.
				strmac[0] = String.Format(CultureInfo.InvariantCulture, "@PLNOFS ={0} ={1}", wnd.pdno, plane_no);
				strmac[1] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",	// オフセット位置
									wnd.pdno, pos.x, pos.y, pos.z);
				strmac[2] = ";@JVEND";

				com.exec(strmac, false);
						
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>アセンブリ平面をオフセットする。</para>
		/// <para>オフセット値が正の場合はウィンドウＺ軸正方向に沿って、負の場合は負方向に移動する。</para>
		/// </summary>
		/// <param name="offset">オフセット値</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void offset( double offset ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[5];
				SxCom com = SxSys.getSxCom();

				SxWindow wnd = getWindow();
				if( wnd == null ) throw SxX.createException(3);

				// The signed distance is written on the same line as the selection. Example:
				// offset -2.5 on plane 4 in window 7 gives "@PLNOFS =7 =4 =-2.50000000".
				strmac[0] = String.Format(CultureInfo.InvariantCulture, "@PLNOFS ={0} ={1} ={2:F8}", wnd.pdno, plane_no, offset);
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);
						
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// ウィンドウ制御
		//

		/// <summary>
		/// <para>アセンブリ平面をアクティブ化する。</para>
		/// <para>アセンブリ平面に属するのに非表示であるモデルも表示する。</para>
		/// </summary>
		/// <param name="window">
		/// <para>親アセンブリ平面を持つウィンドウオブジェクト（現在のウィンドウの場合 : null）</para>
		/// <para>（同一部品のワイヤーフレーム図形を複数ウィンドウで保有する場合、区別するために必要）</para>
		/// </param>
		/// <exception cref="SxException">親ウィンドウに関係がない</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">ワイヤー図形オブジェクトが取得できない</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void setActive( SxWindow window ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();
				
				// With an explicit window, that window's wireframe must be the plane's own
				// wireframe; the window is then made current. Without one, the active wireframe is
				// checked instead, and the active window is used.
				if( window != null ){
					SxInfWindow wnd_inf = window.getInf();
					if( wnd_inf.wf == null ) throw SxX.createException(9);					// ワイヤー図形が取得できない

					// isValid swallows all errors, so any failure there shows up here as exception
					// 3.
					if( !isValid() ) throw SxX.createException(3);
					if( wnd_inf.wf.isEqual(plane_wf) == false ) throw SxX.createException(3); // 指定ウィンドウに関係なし

					window.setActive();
				}else{
					SxInfSys sys_inf = SxSys.getInf();
					if( sys_inf.active_wf == null ) throw SxX.createException(9);			// ワイヤー図形が取得できない

					if( !isValid() ) throw SxX.createException(3);
					if( sys_inf.active_wf.isEqual(plane_wf) == false ) throw SxX.createException(3); // 指定ウィンドウに関係なし

					window = sys_inf.active_window;
				}

				// The plane is made visible in the window first, so that the ";PLNAVW" command
				// acts on a plane that is shown.
				window.setVisibleAsmPlane(this,true);
				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";PLNAVW {0} {1}", window.pdno,plane_no);
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アクティブアセンブリ平面を返す。
		/// </summary>
		/// <returns>アクティブアセンブリ平面</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxAsmPlane getActive(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// This method has no NullReferenceException catch. It returns null only when
				// getInf itself returns null.
				SxInfSys info = SxSys.getInf();
				if( info != null ) return info.active_asmplane;

				return null;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// 削除
		//

		/// <summary>
		/// delete メソッドのエイリアス
		/// </summary>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void close(){
			// The guard is repeated inside delete, so the check runs twice on this path.
			if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);
			
			delete();
		}

		/// <summary>
		/// アセンブリ平面を削除する。
		/// </summary>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効なオブジェクト</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void delete(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[3];
				SxCom com = SxSys.getSxCom();
				String name = null;

				// The plane must still be valid before deletion; a stale or already deleted plane
				// raises exception 3.
				if( !isValid() ) throw SxX.createException(3);
				
				SxWindow wnd = plane_wf.getWindow();

				// The engine deletes the plane by the name of its surface, inside the window found
				// from the wireframe. ".MSG /YES/" answers the confirmation.
				name = plane_vs.getInf().name;

				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";PLNDEL ={0} /{1}/", wnd.pdno, name);
				strmac[1] = ".MSG /YES/";
				strmac[2] = ";@JVEND";

				com.exec(strmac, true);

				// After a successful delete the object is cleared to the unset state. Later
				// getInf, getWindow and similar calls then fail with exception 3, and the batch
				// methods skip it.
				plane_no = 0;
				plane_vs = null;
				plane_wf = null;
				
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// 状態取得
		//

		/// <summary>
		/// <para>アセンブリ平面リストを取得する。</para>
		/// <para>アセンブリ平面の取得には、アセンブリウィンドウが必要になるため、</para>
		/// <para>現在のウィンドウが最上位アセンブリのワイヤーフレームでない場合、</para>
		/// <para>自動的に最上位アセンブリのワイヤーフレームに変更する。</para>
		/// </summary>
		/// <param name="all"> 全てのアセンブリ平面を取得するか ( false:新規アセンブリ平面のみ取得する)</param>
		/// <returns> 該当するアセンブリ平面（存在しない場合は長さ０の配列）</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxAsmPlane[] getAsmPlaneList( bool all ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();
				// The query uses the pdno of the window that is active right now. AMODE 1 is sent
				// when all is true and AMODE 2 when it is false.
				SxWindow tops = SxSys.getInf().active_window;

				if( all ){
					strmac[0] = String.Format(CultureInfo.InvariantCulture, ";JVGVAL .PDNO {0} .AMODE 1 :",tops.pdno);
				}else{
					strmac[0] = String.Format(CultureInfo.InvariantCulture, ";JVGVAL .PDNO {0} .AMODE 2 :",tops.pdno);
				}
				strmac[1] = ";@JVEND";

				com.exec(strmac,false);

				// The list is parsed from the reply to the exec call just before it.
				return com.getAsmPlaneList();
			
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// 最上位アセンブリ図を更新する。
		/// </summary>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static void update(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();
				
				// Sends one refresh command for the top-level assembly. Plane objects held from
				// before may need isValid afterwards.
				strmac[0] = ";@VWFRNW";
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>アセンブリ平面の固定と固定解除を行う。</para>
		/// <para>通常のアセンブリ図面では、アセンブリ平面は、現在のアクティブウィンドウから</para>
		/// <para>見たベクトルが選択され、原点は入力済みの最大サイズのサーフェスの中心付近に配置される。</para>
		/// <para>アセンブリ平面をデフォルトで置いて欲しくない場合は fixInput メソッドを true にすればよい。</para>
		/// </summary>
		/// <param name="mode">指示（ true : 固定, false : 解除)</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static void fixInput( bool mode ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();
				SxInfSys inf = SxSys.getInf();
				
				// The same ";@VWFFIX" command is sent for both directions, and only when
				// fix_plane_input differs from mode. A call that matches the current state sends
				// nothing.
				if( ( !inf.fix_plane_input && mode ) ||						// 固定の指示
					( inf.fix_plane_input && !mode ) ){						// 固定解除の指示
					strmac[0] = ";@VWFFIX";
					strmac[1] = ";@JVEND";

					com.exec(strmac, false);
				}

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>アセンブリ平面の状態を取得する。</para>
		/// <para>現在のウィンドウに関する情報のみを返す。</para>
		/// <para>ウィンドウに関することとモデルに関することは区別する。</para>
		/// <para>即ち、ウィンドウの親ドキュメント番号が異なる場合は、「存在しない」とする。</para>
		/// </summary>
		/// <param name="window">親アセンブリ平面を持つウィンドウオブジェクト（現在のウィンドウの場合 : null）</param>
		/// <returns> 表示状態</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public int getStatus( SxWindow window ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// The passed window is copied rather than used directly. A null window means the
				// active window.
				SxWindow wnd = new SxWindow();
				if( window == null ) wnd = SxSys.getInf().active_window;
				else wnd = new SxWindow(window);
				
				if( !isValid() ) throw SxX.createException(3);
				// 指定ウィンドウの親モデルが非ワイヤーフレーム図形の場合
				SxInfWindow wnd_inf = wnd.getInf();
				// A window whose parent model is not a wireframe raises exception 9.
				if( wnd_inf.wf == null ) throw SxX.createException(9);				// ワイヤー図形が取得できない
				// ウィンドウの関係するモデルが異なる場合（アクティブアセンブリ平面は一致しうる）
				if( plane_wf.isEqual(wnd_inf.wf) == false ) return SxAsmPlane.STATUS_NOTEXIST;
				
				// The plane is visible only when it appears in the window's own plane list; the
				// match uses isEqual (number, wireframe and surface). Otherwise it is
				// STATUS_INVISIBLE.
				SxAsmPlane[] ret = wnd.getAsmPlaneList(false);
				for( int c = 0; c < ret.Length; c++ ){
					if( isEqual(ret[c]) ) return SxAsmPlane.STATUS_VISIBLE;
				}

				// 関係はあるが可視状態ではない
				return SxAsmPlane.STATUS_INVISIBLE;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アクティブアセンブリ平面のステータスリストを取得する。
		/// </summary>
		/// <param name="plane_list">アセンブリ平面の配列</param>
		/// <param name="window">ステータスを取得するウィンドウ（null : アクティブウィンドウ）</param>
		/// <returns>ステータスリスト</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static int[] getStatus( SxAsmPlane[] plane_list, SxWindow window ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// Each slot starts at 0, which is none of the STATUS constants (1 to 3), and is
				// used as "not yet decided".
				int[] ret = new int[plane_list.Length];

				SxWindow wnd = new SxWindow();
				if( window == null ) wnd = SxSys.getInf().active_window;
				else wnd = new SxWindow(window);

				SxInfWindow wnd_inf = wnd.getInf();
				if( wnd_inf.wf == null ) throw SxX.createException(9);				// ワイヤー図形が取得できない

				// getInfList gives null for entries that were skipped or do not match. Those
				// entries, and planes whose wireframe is not the window's, are marked
				// STATUS_NOTEXIST.
				SxInfAsmPlane[] pln_inf = getInfList(plane_list);
				for( int c = 0; c < pln_inf.Length; c++ ){
					if( pln_inf[c] == null ){
						ret[c] = SxAsmPlane.STATUS_NOTEXIST;
					}else if(wnd_inf.wf.isEqual(pln_inf[c].wf) == false){
						ret[c] = SxAsmPlane.STATUS_NOTEXIST;
					}
				}

				// A match in the window's plane list sets STATUS_VISIBLE, and this overrides any
				// earlier mark for that entry.
				SxAsmPlane[] actpln = wnd.getAsmPlaneList(false);
				for( int c = 0; c < actpln.Length; c++ ){
					for( int d = 0; d < plane_list.Length; d++ ){
						if( plane_list[d] != null && actpln[c].isEqual(plane_list[d]) ){
							ret[d] = SxAsmPlane.STATUS_VISIBLE;
						}
					}
				}
			
				// Example: for planes A (listed in the window), B (another wireframe) and C (same
				// wireframe, not listed), the result is [1, 3, 2].
				for( int c = 0; c < ret.Length; c++ ){
					if( ret[c] == 0 ){
						ret[c] = SxAsmPlane.STATUS_INVISIBLE;
					}
				}

				return ret;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// 状態制御
		//

		/// <summary>
		/// アセンブリ平面の状態を未設定状態にする。
		/// </summary>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void reset(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();

				// Fails with exception 3 when the engine reports no window for this plane.
				SxWindow wnd = getWindow();
				if( wnd == null ) throw SxX.createException(3);

				// Sends ";@PLNUND" with the window's pdno and the plane number.
				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";@PLNUND {0} {1}", wnd.pdno, plane_no);
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// 複数のアセンブリ平面の状態を未設定状態にする。
		/// </summary>
		/// <param name="plane_list">アセンブリ平面リスト</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static void reset( SxAsmPlane[] plane_list ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				if( plane_list == null ) return;

				// No header line is used here. Each plane gets a self-contained ";@PLNUND"
				// command, plus one terminator.
				String[] strmac = new String[plane_list.Length+5];
				SxCom com = SxSys.getSxCom();
				int index;

				index = 0;
				// Window lookup is done in one batch. Planes that are null or have no window are
				// left out without raising an error.
				SxWindow[] wnd_list = getWindow(plane_list);
				for( int c = 0; c < plane_list.Length; c++ ){
					if( plane_list[c] != null && wnd_list[c] != null ){
						strmac[index++] = String.Format(CultureInfo.InvariantCulture, ";@PLNUND {0} {1}", 
														wnd_list[c].pdno, plane_list[c].plane_no);
					}
				}
				// When no plane qualified, nothing is sent.
				if( index > 0 ){
					strmac[index++] = ";@JVEND";
					com.exec(strmac, true);
				}

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面を初期状態にする。
		/// </summary>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効なオブジェクト</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void setInitialState(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();
				
				// Fails with exception 3 when the engine reports no window for this plane.
				SxWindow wnd = getWindow();
				if( wnd == null ) throw SxX.createException(3);

				// Sends ";@PLNUSV" with the window's pdno and the plane number, as reset does with
				// ";@PLNUND".
				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";@PLNUSV {0} {1}", wnd.pdno, plane_no);
				strmac[1] = ";@JVEND";

				com.exec(strmac, false);
		
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// 複数アセンブリ平面を初期状態にする。
		/// </summary>
		/// <param name="plane_list">アセンブリ平面リスト</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">無効なオブジェクト</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static void setInitialState( SxAsmPlane[] plane_list ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				if( plane_list == null ) return;

				// Built like the batch reset: one ";@PLNUSV" command per plane that has a window,
				// then a single terminator.
				String[] strmac = new String[plane_list.Length+5];
				SxCom com = SxSys.getSxCom();
				int index;

				index = 0;
				SxWindow[] wnd_list = getWindow(plane_list);
				for( int c = 0; c < plane_list.Length; c++ ){
					if( plane_list[c] != null && wnd_list[c] != null ){
						strmac[index++] = String.Format(CultureInfo.InvariantCulture, ";@PLNUSV {0} {1}", 
														wnd_list[c].pdno, plane_list[c].plane_no);
					}
				}
				// An empty or fully skipped list sends nothing.
				if( index > 0 ){
					strmac[index++] = ";@JVEND";
					com.exec(strmac, true);
				}

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		//============================================================================
		//
		// アクセサ
		//

		/// <summary>
		/// アセンブリ平面の仮想平面図形を返す。
		/// </summary>
		/// <returns>仮想平面図形</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxVS getVS(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// Returns the stored reference itself, which is null after delete.
				return plane_vs;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面のワイヤーフレーム図形を返す。
		/// </summary>
		/// <returns>アセンブリワイヤーフレーム図形</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxWF getWF(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// Returns the stored reference itself, which is null after delete.
				return plane_wf;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面の親モデルオブジェクトを返す。
		/// </summary>
		/// <returns>親モデルオブジェクト</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxModel getModel(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// A cleared plane returns null here instead of raising exception 3.
				if( plane_wf == null ) return null;

				return plane_wf.getModel();

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面の親ウィンドウオブジェクトを返す。
		/// </summary>
		/// <returns>親ウィンドウオブジェクト</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxWindow getWindow(){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				SxWindow ret = null;

				String[] strmac = new String[2];
				SxCom com = SxSys.getSxCom();

				// ";JVAPD" asks the engine for the window that holds this plane. A cleared
				// plane_wf throws here and becomes exception 3.
				strmac[0] = String.Format(CultureInfo.InvariantCulture, ";JVAPD .MODEL {0} .WFNO {1} .PLNO {2}", 
											plane_wf.model_id, plane_wf.wfno, plane_no);
				strmac[1] = ";@JVEND";
					
				com.exec(strmac, false);

				ret = com.getWindow();
				// The engine reports "no window" as pdno 0, and that case is turned into null for
				// callers such as offset and reset.
				if( ret.pdno == 0 ) 
					ret = null;

				return ret;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面の親ウィンドウオブジェクトを返す。
		/// </summary>
		/// <param name="plane_list">アセンブリ平面リスト</param>
		/// <returns>
		/// <para>親ウィンドウオブジェクトリスト（該当ウィンドウなしの場合 : null）</para>
		/// <para>plane_list が null の場合は null を返す。</para>
		/// </returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static SxWindow[] getWindow( SxAsmPlane[] plane_list ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// A null list returns null.
				if( plane_list == null ) return null;

				SxWindow[] ret = new SxWindow[plane_list.Length];
				String[] strmac = new String[plane_list.Length+5];
				SxCom com = SxSys.getSxCom();

				int index = 0;

				// The batch query has the same layout and filter as getInfList, so a reply item
				// belongs to the n-th plane that passed the filter.
				strmac[index++] = ";JVAPD2";
				for( int c = 0; c < plane_list.Length; c++ ){
					if( plane_list[c] != null && plane_list[c].plane_wf != null && 
						plane_list[c].plane_no != 0 ){
						strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".MODEL {0} .WFNO {1} .PLNO {2} :",
											plane_list[c].plane_wf.model_id,plane_list[c].plane_wf.wfno,
											plane_list[c].plane_no);
					}
				}

				// When no entry qualified, nothing is sent and every window stays null.
				if( index > 1 ){

					strmac[index++] = "@GO;@JVEND";

					com.exec(strmac, true);

					SxWindow[] ret2 = com.getWindowList();

					index = 0;
					if( ret2 != null ){
						for( int c = 0; c < ret.Length; c++ ){
							if( plane_list[c] != null && plane_list[c].plane_wf != null && 
								plane_list[c].plane_no != 0 ){
								// A reply with pdno 0 leaves that slot null, so callers can skip
								// planes without a window.
								if( ret2[index].pdno != 0 ){
									ret[c] = ret2[index];
								}
								index++;
								if( index >= ret2.Length ) break;
							}
						}
					}
				}
				return ret;

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// アセンブリ平面の相対線分図形セグメントのリストを返す。
		/// </summary>
		/// <param name="offset"> 配列先頭からのオフセット</param>
		/// <param name="num">	図形リスト長（ サーフェスの全セグメント数を超える場合は全セグメントのリストを返す。</param>
		/// <param name="visi">表示/非表示線分</param>	
		/// <param name="part">構成要素</param>
		/// <param name="layer">含有レイヤー</param>
		/// <param name="type">線分タイプ</param>
		/// <returns>該当する線分図形のリスト（サーフェス図形が無効な場合は null）</returns>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public SxEntSeg[] getSegList( int offset, int num, 					// 配列先頭からのオフセット, サイズ
								bool visi, bool part,						// 表示/非表示線分, 構成要素
								bool layer, bool type ){					// 含有レイヤー, 線分タイプ
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				// All arguments are passed unchanged to the surface's own getSegList. A null
				// plane_vs gives exception 3.
				return plane_vs.getSegList(offset,num,visi,part,layer,type);
				
			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>アセンブリ平面のアセンブリ座標系を設定する。</para>
		/// <para>原点と、基準Ｚ軸ベクトル + アセンブリＸ軸ベクトルを指定できる。</para>
		/// </summary>
		/// <param name="org">原点ＸＹＺ（ 1 mm単位で入力する。無効にする場合は null ）</param>
		/// <param name="zvec">Ｚ軸ベクトルＩＪＫ（ 1.0 で正規化。無効にする場合は null ）</param>
		/// <param name="xvec">アセンブリＸ軸ベクトルＩＪＫ（ 1.0 で正規化。無効にする場合は null ）</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">二次元図形操作未対応</exception>
		/// <exception cref="SxException">無効な引数</exception>
		/// <exception cref="SxException">直交していないベクトル</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public void setCoord( SxPos org, SxVec zvec, SxVec xvec ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				String[] strmac = new String[15];
				SxCom com = SxSys.getSxCom();
				int c = 0;
				int mode = 0;
				SxVec x_vec = new SxVec();
				SxVec z_vec = new SxVec();
				SxPos pos = new SxPos();

				// A surface of type 1 is rejected with exception 18 before anything is sent.
				if( plane_vs.type == 1 ) throw SxX.createException(18);

				// ベクトル
				if( plane_vs.type != 2 && xvec != null && zvec != null ){
					// mode says which parts the engine should apply: 2 for vectors, plus 1 for the
					// origin. So 1 means origin only, 2 means vectors only, and 3 means both. For
					// type 2 the vectors are ignored even when given.
					mode = 2;
					x_vec = new SxVec(xvec);
					z_vec = new SxVec(zvec);
					x_vec.normalize();
					z_vec.normalize();
					// Example: xvec (1,1,0) with zvec (0,0,2) passes, because the dot product is
					// 0. xvec (1,1,0) with zvec (1,0,0) gives about 0.707 and raises exception 4.
					if( Math.Abs(SxVec.dot(x_vec, z_vec)) > 0.00000001 ) throw SxX.createException(4);
				}
				// 原点
				if( org != null ){
					mode++;
					pos = new SxPos(org);
				}
				// 全てが無効
				if( mode == 0 ) throw SxX.createException(3); 

				// Parts that mode excludes are still sent, using the default-constructed SxVec and
				// SxPos values. Vectors use sixteen decimals and the origin uses eight.
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ";JVSMT .MID {0} .VWNO {1} .PLNO {2} .KIND 1 .MODE {3}", 
					plane_wf.model_id,plane_wf.wfno,plane_no,mode);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}",z_vec.x);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}",z_vec.y);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}",z_vec.z);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}",x_vec.x);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}",x_vec.y);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}",x_vec.z);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}",pos.x);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}",pos.y);
				strmac[c++] = String.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}",pos.z);
				// ":" closes the record. Twelve of the fifteen slots are used.
				strmac[c++] = ":";
				strmac[c++] = ";@JVEND";

				com.exec(strmac, true);

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}

		/// <summary>
		/// <para>複数のアセンブリ平面のアセンブリ座標系を設定する。</para>
		/// <para>原点､アセンブリＸ軸ベクトル､Ｚ軸ベクトルの組み合わせ</para>
		/// <para>から設定方法を選択する。基本はsetCoord(SxPos org, SxVec zvec, SxVec xvec)と同様と考えて良い。</para>
		/// <para>nullを指定すると、一部のパラメータの設定のみ行うこともできる。</para>
		/// <para>但し、アセンブリ生成平面は除く（エラー検出、設定無効）。</para>
		/// </summary>
		/// <param name="parmlist">setCoordパラメータリスト</param>
		/// <exception cref="SxException">RUNNING-PART編集防止コマンド</exception>
		/// <exception cref="SxException">オブジェクト不一致</exception>
		/// <exception cref="SxException">不正なベクトル</exception>
		/// <exception cref="SxException">二次元図形操作未対応</exception>
		/// <exception cref="SxException">ViewerAPI衝突防止チェック</exception>
		public static void setCoord( SxParmAsmCoord[] parmlist ){
			try{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer ) throw SxX.createException(33);

				if( parmlist == null ) return;

				SxParmAsmCoord parm;
				// Each entry needs up to eleven lines, so twelve per entry plus header and
				// terminator always fits.
				String[] strmac = new String[parmlist.Length * 12 + 2];
				SxCom com = SxSys.getSxCom();
				bool err = false;

				int c = 0;
				int mode = 0;
				int index = 0;
				SxVec x_vec = new SxVec();
				SxVec z_vec = new SxVec();
				SxPos pos = new SxPos();

				strmac[index++] = ";JVSMTS";
				for( c = 0; c < parmlist.Length; c++ ){
					// mode is reset for each entry. The engine is told by mode which of the fields
					// in the record apply.
					mode = 0;
					parm = parmlist[c];

					// アセンブリ生成平面の場合は、エラー検出、設定無効とする
					if( parm != null && parm.plane != null && parm.plane.plane_wf != null &&
						parm.plane.plane_vs != null && parm.plane.plane_no != 0 &&
						parm.plane.plane_vs.type != 1 ){

						// ベクトル
						if( parm.plane.plane_vs.type != 2 && parm.xvec != null && parm.zvec != null ){
							mode = 2;
							x_vec = new SxVec(parm.xvec);
							z_vec = new SxVec(parm.zvec);
							x_vec.normalize();
							z_vec.normalize();
							// A non-perpendicular pair marks the call as failed but only skips
							// that entry; the remaining entries are still processed and sent.
							if( Math.Abs(SxVec.dot(x_vec, z_vec)) > 0.00000001 ){
								err = true;
								continue;	// バイパス
							}
						}
						// 原点
						if( parm.org != null ){
							mode++;
							pos = new SxPos(parm.org);
						}

						// 無効の場合はバイパスする
						if( mode != 0 ){

							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".MID {0} .VWNO {1} .PLNO {2} .KIND 1 .MODE {3}", 
							parm.plane.plane_wf.model_id,parm.plane.plane_wf.wfno,parm.plane.plane_no,mode);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}",z_vec.x);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}",z_vec.y);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}",z_vec.z);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}",x_vec.x);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}",x_vec.y);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}",x_vec.z);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}",pos.x);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}",pos.y);
							strmac[index++] = String.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}",pos.z);
							strmac[index++] = ":";
						}
					}
				}

				// index 1 means only the header was written, and in that case nothing is sent.
				if( index > 1 ){
					strmac[index++] = ";@JVEND";
					com.exec(strmac, true);
				}

				// This is raised after the valid entries have been sent. So on exception 4 the
				// other planes have already been changed.
				if( err ) throw SxX.createException(4);	// 不正なベクトルを検出した場合は、エラーを返す

			}catch(SxException err){
				SxException.writeLog(err);
				throw err;
			}catch(NullReferenceException){
				throw SxX.createException(3);
			}catch(Exception err){
				SxException.writeLog(err);
				throw err;
			}
		}
	}

	/// <summary>アセンブリ平面情報クラス</summary>
	public class SxInfAsmPlane{

		/// <summary>親ワイヤーフレーム図形オブジェクト</summary>
		public SxWF wf;
		/// <summary>親仮想平面図形オブジェクト</summary>
		public SxVS vs;
		/// <summary>アセンブリ座標系情報オブジェクト</summary>
		public SxCoordSys cs;
		
		/// <summary>空のオブジェクトを生成する。</summary>
		internal SxInfAsmPlane(){
			// Empty record that is filled elsewhere when a reply is parsed.
			this.wf = null;
			this.vs = null;
			this.cs = null;
		}

		/// <summary>
		/// オブジェクトを複製する。
		/// </summary>
		/// <param name="inf">複製するアセンブリ平面情報オブジェクト</param>
		public SxInfAsmPlane( SxInfAsmPlane inf ){
			// Unlike SxAsmPlane's copy constructor, this builds new objects through each type's
			// copy constructor instead of sharing references.
			this.wf = new SxWF(inf.wf);
			this.vs = new SxVS(inf.vs);
			this.cs = new SxCoordSys(inf.cs);
		}

	}

}
