/*
 * Runs geometry editing and solid creation as scripted command runs. Each method checks its
 * arguments, builds a string array of command tokens in a fixed order, passes it to the shared
 * SxCom object from SxSys.getSxCom() through exec, and reads the created entities back through
 * getEntSegList or getEntList. Every public entry first refuses to run when SxSys.isViewer()
 * returns 1 while SxSys.check_viewer is set. Entity ids are written into selection lines that
 * start a new array slot every fifth id, so each command array is sized from the input length plus
 * a fixed margin. The shorter createSwept and createSpun overloads only supply defaults and
 * delegate to the full versions, and the instance free() delegates to the static free. Failures
 * are logged through SxException.writeLog and rethrown, and several methods turn a
 * NullReferenceException into an SxException with code 3.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// 形状情報Classクラス
	/// セグメント情報Classクラスを継承する
	/// </summary>
	public partial class SxEntSeg:SxEnt {

		//--------------------------
		// メソッド
		//--------------------------

		/// <summary>
		/// 直線セグメントからC面作成
		///
		/// <br></br>作成された形状数量は引数のセグメント数量以上になる
		/// <br></br>当メソッドを実行する前に CaptureViewをtrueに設定する必要がある。
		/// </summary>
		/// <param name="seg1">指定図形</param>
		/// <param name="pos1">指定図形の指示位置</param>
		/// <param name="seg2">指定図形</param>
		/// <param name="pos2">指定図形の指示位置</param>
		/// <param name="length">面取り寸法</param>
		/// <param name="angle">開き角度</param>
		/// <param name="trim_mode">トリムモード</param>
		///   	@see SxSys#Trim1
		///   	@see SxSys#Trim2
		///   	@see SxSys#Trim3
		///   	@see SxSys#NonTrim
		///   	@see SxSys#Aux
		/// <param name="draftline">元図形を残すかどうか</param>
		///
		/// <returns>作成されたセグメント情報クラスの配列</returns>
		public static SxEntSeg[] createChamfer2D(SxEntSeg seg1, SxPos pos1, SxEntSeg seg2, SxPos pos2,
			double length, double angle, int trim_mode, bool draftline) {
				// All work runs inside this try. SxException and other exceptions are logged
				// before being rethrown. A NullReferenceException, such as one from a null seg1,
				// pos1, seg2 or pos2, is reported as code 3 without logging.
				try {

					// SxViewerでは実行不可
					if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
						throw SxException.createException(33);
					}

					// Holds the raw SxCom result. It is also what gets returned when no created
					// segment and neither input survives, so the caller may receive null or the
					// array exactly as SxCom produced it.
					SxEntSeg[] seg_list = null;

					//文字配列
					string[] com_str = new string[4];
					SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得

					// An input view state must exist before any command is built; without it the
					// call stops with code 10 and nothing is sent to SxCom.
					SxVS vs = SxSys.getInputVS();
					if (vs == null) {
						throw SxException.createException(10);
					}

					// 直線チェック
					if (seg1.Type != 2 ||
						seg2.Type != 2)
						throw SxException.createException(3);

					// angleチェック
					if (angle < 0 || angle >= 180)
						throw SxException.createException(3);

					// Only two segments of type 2 with an angle from 0 up to but not including 180
					// reach here. trim_mode 0, 1 and 2 give TRIM1, TRIM2 and TRIM3, with DEL when
					// draftline is false and NONDEL when it is true. Mode 3 gives NONTRM and mode
					// 4 gives AUX, and neither reads draftline; any other value throws code 3. For
					// example, trim_mode 1, draftline false, length 2 and angle 45 produce
					// ";CHAMFR;TRIM2;DEL .LEN 2 .ANG 45".
					switch(trim_mode) {
						case 0:	// Trim1
							if (! draftline) {
								// InvariantCulture keeps the decimal separator a period whatever
								// the thread culture, so a length of 1.5 is always written as 1.5
								// and never as 1,5.
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM1;DEL .LEN {0} .ANG {1}", length, angle);
							} else {
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM1;NONDEL .LEN {0} .ANG {1}", length, angle);
							}
							break;
						case 1:	// Trim2
							if (! draftline) {
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM2;DEL .LEN {0} .ANG {1}", length, angle);
							} else {
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM2;NONDEL .LEN {0} .ANG {1}", length, angle);
							}
							break;
						case 2:	// Trim3
							if (! draftline) {
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM3;DEL .LEN {0} .ANG {1}", length, angle);
							} else {
								com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;TRIM3;NONDEL .LEN {0} .ANG {1}", length, angle);
							}
							break;
						case 3:	// NonTrim
							com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;NONTRM .LEN {0} .ANG {1}", length, angle);
							break;
						case 4: // 選択面のみ
							com_str[0] = string.Format(CultureInfo.InvariantCulture, ";CHAMFR;AUX .LEN {0} .ANG {1}", length, angle);
							break;
						default:
							throw SxException.createException(3);
					}


					// Each pick line carries the segment id and its indicated point with eight
					// decimals. For example, id 12 at (1, 2, 0) gives "@PICKID ID 12 P 1.00000000
					// 2.00000000 0.00000000 IDEND". The four slots of com_str are all filled by
					// the time exec runs.
					com_str[1] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", seg1.id, pos1.x, pos1.y, pos1.z);
					com_str[2] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", seg2.id, pos2.x, pos2.y, pos2.z);
					com_str[3] = ";@JVEND";
					// 処理実行
					sxcom.exec(com_str ,true);	// 常にCaptureViewをtrueにする

					// The created segments are read right after exec, and the info of both inputs
					// is fetched afterwards, so kind and type reflect their state after the
					// chamfer.
					seg_list = sxcom.getEntSegList();
					SxInfEnt os1 = seg1.getInf();
					SxInfEnt os2 = seg2.getInf();

					System.Collections.Generic.List<SxEntSeg> rtnlist = new System.Collections.Generic.List<SxEntSeg>();

					// Null entries in the SxCom result are dropped, so the list holds only real
					// segments.
					if (seg_list != null) {
						for (int cnt=0;cnt<seg_list.Length;cnt++) {
							if (seg_list[cnt] != null) {
								rtnlist.Add(seg_list[cnt]);
							}
						}
					}
					// kind 100 marks an input that the command deleted. A surviving input has its
					// type refreshed from the fetched info and is appended after the created
					// segments, giving the order: new segments, then seg1, then seg2.
					if (os1.kind != 100) {	// 削除されていない場合
						seg1.type = os1.type;
						rtnlist.Add(seg1);
					}
					if (os2.kind != 100) {	// 削除されていない場合
						seg2.type = os2.type;
						rtnlist.Add(seg2);
					}
					// 作成セグメントが存在する場合は作成セグメントをreturn
					// 存在しない場合はnullをreturn
					if (rtnlist.Count > 0) {
						// When nothing was collected, seg_list stays as SxCom returned it, which
						// can be null or an array holding only nulls.
						seg_list = rtnlist.ToArray() ;
					}
					return seg_list;
				}
				catch(SxException se) {
					SxException.writeLog(se);
					throw se;
				}
				catch(NullReferenceException) {
					// A null argument or member surfaces as a NullReferenceException and becomes
					// code 3, the same code thrown by the type, angle and trim_mode checks.
					throw SxException.createException(3);
				}
				catch(Exception e) {
					SxException.writeLog(e);
					throw(e);
				}
		}

		/// <summary>
		/// オーバーラップした線分を削除し、必要に応じて自動連結を行う。
		/// 指定した図形のうち2Dの直線・円弧だけが対象となる。
		/// 対象が無い場合や連結できない場合は指定した図形をそのまま返す。
		/// 
		/// <br></br>当メソッドを実行する前に CaptureViewをtrueに設定する必要がある。
		/// </summary>
		/// <param name="seglist">指定した線分</param>
		/// <param name="join">自動連結の有無</param>
		/// <returns>作成された図形の特定情報</returns>
		public static SxEntSeg[] removeOverlap(SxEntSeg[] seglist, bool join) {
			// Narrows seglist to 2D segments of type 2, 5 or 6 and selects them in one ERLN
			// command. It returns the new segments followed by the inputs that are still valid.
			// When nothing qualifies, or SxCom reports code 296, a copy of the input comes back
			// instead.
			try {

				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				SxEntSeg[] seg_list = null;

				//文字配列
				string[] com_str = new string[seglist.Length+10];
				SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得

				// Index of the next free command slot; every write through com_ptr++ advances it.
				int com_ptr = 0;		// コマンド文字配列ポインタ

				// Counts the segments that pass the filter. It decides where ids are grouped and
				// triggers the early return when it stays at zero.
				int error_cnt = 0;		// 選択形状数をカウント

				SxVS vs = SxSys.getInputVS();
				if (vs == null) {
					throw SxException.createException(10);
				}

				// join only toggles the @ION or @IOFF flag inside the first command line; the
				// selection that follows is the same either way.
				if (join)
					com_str[com_ptr++] = ";APLEDT;ERLN;@ION;SLC";
				else
					com_str[com_ptr++] = ";APLEDT;ERLN;@IOFF;SLC";

				//対象外の図形を編集対象から除外
				for(int cnt = 0; cnt < seglist.Length; cnt++) {
					// Null entries, 3D segments and any type other than 2, 5 or 6 are skipped
					// silently rather than rejected.
					if (seglist[cnt] == null)
						continue;

					if (seglist[cnt].Is3d)
						continue;

					if (seglist[cnt].type != 2 &&
						seglist[cnt].type != 5 &&
						seglist[cnt].type != 6)
						continue;

					error_cnt++;	// 図形数量を更新

					// 編集対象に図形を追加
					if (error_cnt == 1) {
						// The first qualifying id opens the @WINID line in its own slot, and
						// com_ptr then points at a fresh slot where later ids are appended.
						// Appending to a slot that is still null works because C# string
						// concatenation treats null as empty.
						com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", seglist[cnt].id);
					} else {
						// Every fifth qualifying segment starts a new slot. With seven qualifying
						// segments the slots hold "@WINID ID a", then the second to fourth ids,
						// then the fifth to seventh.
						if (error_cnt % 5 == 0) {
							com_ptr++;
							com_str[com_ptr] = "";
						}
						com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[cnt].id);
					}
				}
				
				// 有効な図形が無ければ関数を抜ける
				if (error_cnt == 0) {
					// With nothing to edit, a new array holding the same elements, nulls included,
					// is returned, so the caller never gets back its own array instance.
					seg_list = new SxEntSeg[seglist.Length];
					seglist.CopyTo(seg_list, 0);
					return seg_list;
				}

				// Steps past the slot holding the last ids, so " IDEND" is written into a slot of
				// its own.
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";		// 強制終了

				com_str[com_ptr++] = "@GO";		// 強制終了

				com_str[com_ptr++] = ";@JVEND";
				// 処理実行
				try {
					// exec runs with CaptureView forced on, and its failure is handled here before
					// the outer catch sees it.
					sxcom.exec(com_str ,true);	// 常にCaptureViewをtrueにする
				}
				catch(SxException err_ex) {
					// Only code 296 in the second ircode entry is absorbed, returning a copy of
					// the input just as when nothing qualified. Any other SxException goes to the
					// outer catch to be logged and rethrown.
					if (err_ex.ircode[1] == 296) {
						seg_list = new SxEntSeg[seglist.Length];
						seglist.CopyTo(seg_list, 0);
						return seg_list;
					} else
						throw err_ex;
				}
				seg_list = sxcom.getEntSegList();

				System.Collections.Generic.List<SxEntSeg> rtnlist = new System.Collections.Generic.List<SxEntSeg>();
				// Unlike createChamfer2D, null entries from SxCom are kept in the list.
				if (seg_list != null) {
					for (int cnt=0;cnt<seg_list.Length;cnt++) {
						rtnlist.Add(seg_list[cnt]);
					}
				}

				// SxEnt.isValid is asked again after the command, so inputs that still exist
				// follow the newly created segments; each one is cast back to SxEntSeg.
				SxEnt[] slist = SxEnt.isValid(seglist);
				if (slist != null) {
					for (int cnt=0;cnt<slist.Length;cnt++) {
						rtnlist.Add((SxEntSeg)slist[cnt]);
					}
				}

				// 作成セグメントが存在する場合は作成セグメントをreturn
				// 存在しない場合はnullをreturn
				if (rtnlist.Count > 0) {
					seg_list = rtnlist.ToArray() ;
				}
				return seg_list;
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException) {
				throw SxException.createException(3);
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 2D図形要素を解除し、セグメント形式の図形を作成
		///
		/// ・作図・シンボル・穴・文字列・ラベル・矢印・寸法・記号類・バルーン
		///   楕円・楕円弧・マーク類 --> 要素を解除
		/// ・ハッチング（HAT）--> 複線ハッチング解除
		/// </summary>
		/// <param name="seglist">対象図形配列</param>
		/// <returns>作成されたセグメント形式の形状配列</returns>
		public static SxEntSeg[] free(SxEntSeg[] seglist) {
			// Splits the valid 2D inputs into two groups: ordinary element types, freed through
			// ";APLEDT;EBK", and hatch types, released through ";HATCH;HLIN". Both blocks are
			// built into one run, and the created segments are returned followed by the inputs
			// that are still valid.
			try {

				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				SxEntSeg[] seg_list = null;

				//文字配列
				string[] com_str = new string[seglist.Length + 10];
				SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得

				int com_ptr = 0;		// コマンド文字配列ポインタ

				SxVS vs = SxSys.getInputVS();
				if (vs == null) {
					throw SxException.createException(10);
				}

				// 有効な図形が無ければ関数を抜ける
				SxEnt[] slist = SxEnt.isValid(seglist);
				// A null result from isValid means no input is usable, and code 18 is thrown
				// before any command is built.
				if (slist == null) {
					throw SxException.createException(18);
				}

				// These two arrays are filled only from the lists below, once their counts are
				// known.
				SxEntSeg[] free_list = null;	// フリー編集対象図形配列
				SxEntSeg[] hatch_list = null;	// ハッチング編集対象図形配列

				System.Collections.Generic.List<SxEntSeg> slist_f = new System.Collections.Generic.List<SxEntSeg>();
				System.Collections.Generic.List<SxEntSeg> slist_h = new System.Collections.Generic.List<SxEntSeg>();
				// Each valid entry is checked against the listed SEGTYPE_ constants. Null entries,
				// 3D entries and any other type are left out without error.
				for(int cnt = 0; cnt < slist.Length; cnt++) {
					if (slist[cnt] == null)
						continue;

					if (slist[cnt].Is3d)
						continue;

					if (slist[cnt].Type != SEGTYPE_OTHER_DRAW &&	// 作図
						slist[cnt].Type != SEGTYPE_SYM &&			// シンボル
						slist[cnt].Type != SEGTYPE_APL &&			// 穴
						slist[cnt].Type != SEGTYPE_TEXT &&		// 文字列
						slist[cnt].Type != SEGTYPE_LBL &&			// ラベル
						slist[cnt].Type != SEGTYPE_ARL &&			// 矢印
						slist[cnt].Type != SEGTYPE_DLIN &&        // 寸法(線)
						slist[cnt].Type != SEGTYPE_DANG &&        // 寸法(角度)
						slist[cnt].Type != SEGTYPE_DARC &&        // 寸法(円弧)
						slist[cnt].Type != SEGTYPE_FMRK &&        // フライングマーク
						slist[cnt].Type != SEGTYPE_DCHA &&        // 寸法(指引線)
						slist[cnt].Type != SEGTYPE_BALL &&        // バルーン
						slist[cnt].Type != SEGTYPE_DELTA &&       // 変更マーク
						slist[cnt].Type != SEGTYPE_OTHER_DIM &&   // その他寸法
						slist[cnt].Type != SEGTYPE_WELD &&        // 溶接記号
						slist[cnt].Type != SEGTYPE_LEAD &&        // 引出線
						slist[cnt].Type != SEGTYPE_GTOL &&        // 幾何公差記号
						slist[cnt].Type != SEGTYPE_SMRK &&        // 表面性状記号
						slist[cnt].Type != SEGTYPE_ELP &&			// 楕円
						slist[cnt].Type != SEGTYPE_ELPA &&		// 楕円弧
						slist[cnt].Type != SEGTYPE_MARK &&		// マーク類
						slist[cnt].Type != SEGTYPE_HATCH &&       // ハッチング類(複線)
						slist[cnt].Type != SEGTYPE_HATCH_EX) {    // ハッチング類(拡張複線)
						continue;
					}

					// SEGTYPE_HATCH and SEGTYPE_HATCH_EX go to the hatch list and every other
					// accepted type goes to the free list, so each accepted entity lands in
					// exactly one of them.
					if (slist[cnt].Type == SEGTYPE_HATCH ||
						slist[cnt].Type == SEGTYPE_HATCH_EX) {
						slist_h.Add((SxEntSeg)slist[cnt]);
					} else {
						slist_f.Add((SxEntSeg)slist[cnt]);
					}
				}
				// 有効な図形が無ければ関数を抜ける
				if (slist_f.Count + slist_h.Count == 0) {
					// Valid inputs that include no 2D entity of an accepted type also end with
					// code 18, the same result as having no valid input.
					throw SxException.createException(18);
				}

				// フリー作図に指定可能な図形がある場合は
				// コマンド文字列を作成する
				if (slist_f.Count > 0) {
					free_list = slist_f.ToArray() ;
					com_str[com_ptr++] = ";APLEDT;EBK";

					// Unlike removeOverlap, the first id shares its slot with the @WINID keyword
					// and com_ptr is not advanced, so that slot takes five ids. With seven free
					// targets the slots hold ";@WINID VISI 6 ID a b c d e", then " f g", then "
					// IDEND".
					com_str[com_ptr] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0:D}", free_list[0].id);
					for (int cnt=1;cnt<free_list.Length;cnt++) {
						if (cnt % 5 == 0) {
							com_ptr++;
							com_str[com_ptr] = "";
						}
						com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, " {0}", free_list[cnt].id);
					}
					com_ptr++;
					com_str[com_ptr++] = " IDEND";

					// @GO ends the free block before the hatch block, if there is one, is
					// appended.
					com_str[com_ptr++] = "@GO";		// 強制終了

				}
				
				// ハッチング作図に指定可能な図形がある場合は
				// コマンド文字列を作成する
				if (slist_h.Count > 0) {
					hatch_list = slist_h.ToArray() ;
					// Hatch targets are not grouped: each gets its own @PICKID line after the
					// single ";HATCH;HLIN" and ";@ENT" lines.
					com_str[com_ptr++] = ";HATCH;HLIN";
					com_str[com_ptr++] = ";@ENT";

					for (int cnt=0;cnt<hatch_list.Length;cnt++) {
						com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} VISI 6 IDEND", hatch_list[cnt].id);
					}
				}

				// One ";@JVEND" ends the run, whether it holds the free block, the hatch block or
				// both.
				com_str[com_ptr++] = ";@JVEND";
				// 処理実行
				sxcom.exec(com_str ,true);	// 常にCaptureViewをtrueにする

				seg_list = sxcom.getEntSegList();

				System.Collections.Generic.List<SxEntSeg> rtnlist = new System.Collections.Generic.List<SxEntSeg>();
				if (seg_list != null) {
					for (int cnt=0;cnt<seg_list.Length;cnt++) {
						rtnlist.Add(seg_list[cnt]);
					}
				}
				// slist is reused to hold the inputs that survived the command, and they are
				// appended after the created segments.
				slist = SxEnt.isValid(seglist);
				if (slist != null) {
					for (int cnt=0;cnt<slist.Length;cnt++) {
						rtnlist.Add((SxEntSeg)slist[cnt]);
					}
				}

				// 作成セグメントが存在する場合は作成セグメントをreturn
				// 存在しない場合はnullをreturn
				if (rtnlist.Count > 0) {
					seg_list = rtnlist.ToArray() ;
				}
				return seg_list;
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException) {
				throw SxException.createException(3);
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}
	
		/// <summary>
		/// 自分自身の2D図形要素を解除し、セグメント形式の図形を作成
		///
		/// <br></br>
		/// ・作図・シンボル・穴・文字列・ラベル・矢印・寸法・記号類・バルーン
		///   楕円・楕円弧・マーク類 --> 要素を解除
		/// ・ハッチング（HAT）--> 複線ハッチング解除
		/// </summary>
		/// <returns>作成されたセグメント形式の形状配列</returns>
		public SxEntSeg[] free() {
			// Wraps this entity in a one-element array and defers to the static free. The same
			// filtering applies, so an entity of a type that is not accepted ends in code 18.
			try {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] rtnlist = free(new SxEntSeg[] {this});
				return rtnlist;
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException) {
				throw SxException.createException(3);
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 2D輪郭点列から、底面の法線方向に指定高さだけ掃引した立体を作成する。
		///
		/// <br></br>点列を2つ指定した場合は2つの輪郭で挟まれる領域を掃引する。
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="height">高さ</param>
		/// <param name="pnt1_array">輪郭点列１の座標</param>
		/// <param name="pnt2_array">輪郭点列２の座標(null可)</param>
		/// <param name="n_pnt">使用する点の数量</param>
		/// <returns>作成された立体</returns>
		public static SxEntSeg createSwept(SxPos org, SxVec zvec, SxVec xvec, double height,
			SxCoord[] pnt1_array, SxCoord[] pnt2_array, int n_pnt) {
				// Builds a single JVSWP command from raw contour coordinates. The catches here
				// only log and rethrow, so a null argument leaves as the NullReferenceException
				// itself rather than as code 3.
				try {

					// SxViewerでは実行不可
					if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
						throw SxException.createException(33);
					}

					// 20 + ( 座標数量 + 1 ) * 4
					string[] com_str = new string[( pnt1_array.Length + 1 ) * 4 + 20];
					SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得
					// Slot use is one header line, two lines per point per contour, then fourteen
					// fixed lines. With two contours of three points that is 1 + 12 + 14 = 27 of
					// the (3 + 1) * 4 + 20 = 36 slots allocated.
					int com_ptr =0;

					// The normalized vectors built from zvec and xvec, not the arguments
					// themselves, are used for the checks and written into the command.
					SxVec ezvec = new SxVec(zvec);
					ezvec.normalize();

					SxVec exvec = new SxVec(xvec);
					exvec.normalize();

					// At least two points are needed, and n_pnt may not exceed pnt1_array.Length,
					// which the size of com_str depends on.
					if ( n_pnt < 2 || n_pnt > pnt1_array.Length) {
						throw SxException.createException(3);
					}

					// A second contour needs at least n_pnt points. Points beyond n_pnt are
					// ignored in both contours.
					if (pnt2_array != null) {
						if ( n_pnt > pnt2_array.Length) {
							throw SxException.createException(3);
						}
					}

					// zvecとxvecの直交チェック
					if ( Math.Abs(SxVec.dot(ezvec,exvec) ) > 1e-11 ) {
						// Axes whose dot product exceeds 1e-11 in magnitude give code 4. For
						// example, (0,0,1) and (1,0,0.001) normalize to a dot product near 0.001
						// and are rejected.
						throw SxException.createException(4);
					}

					// After normalizing, each length must be within 1e-8 of 1; vectors that did
					// not come out at unit length also give code 4.
					if ( Math.Abs(ezvec.getLeng() - 1) > 1e-8 || Math.Abs(exvec.getLeng() - 1) > 1e-8) {
						throw SxException.createException(4);
					}
					// The first point of contour one may not carry the arc flag. The second
					// contour gets no such check.
					if (pnt1_array[0].is_arc) {
						throw SxException.createException(3);
					}

					int arc = 0;

					com_str[com_ptr++] = ";JVSWP";

					// Each point becomes two lines: first X and Y of coord with eight decimals,
					// then its angle passed through SxMatrix3.degToRad with fourteen decimals and
					// an .ARC flag of 1 or 0 from is_arc. A point at (10, 0) gives ".PX
					// 10.00000000 .PY 0.00000000".
					for (int cnt=0;cnt < n_pnt;cnt++) {
						arc =0;
						if (pnt1_array[cnt].is_arc) {
							arc = 1;
						}
						com_str[com_ptr++] =
							string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8}",pnt1_array[cnt].coord.x,pnt1_array[cnt].coord.y);
						com_str[com_ptr++] =
							string.Format(CultureInfo.InvariantCulture, ".ANG {0:F14} .ARC {1} :",SxMatrix3.degToRad(pnt1_array[cnt].angle),arc);
					}
					if (pnt2_array != null) {
						for (int cnt=0;cnt < n_pnt;cnt++) {
							arc =0;
							if (pnt2_array[cnt].is_arc) {
								arc = 1;
							}
							com_str[com_ptr++] =
								string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8}",pnt2_array[cnt].coord.x,pnt2_array[cnt].coord.y);
							com_str[com_ptr++] =
								string.Format(CultureInfo.InvariantCulture, ".ANG {0:F14} .ARC {1} :",SxMatrix3.degToRad(pnt2_array[cnt].angle),arc);
						}
					}
					com_str[com_ptr++] = ";@GO";		// 強制終了

					// .KIND 0 marks a run with two contours and .KIND 1 a run with one. It is
					// followed by the origin, the unit Z and X axes with fifteen decimals, and the
					// height as .DVAL1.
					if (pnt2_array != null) {
						com_str[com_ptr++] = ".KIND 0";
					} else {
						com_str[com_ptr++] = ".KIND 1";
					}

					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}",org.x);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}",org.y);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}",org.z);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F15}",ezvec.x);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F15}",ezvec.y);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F15}",ezvec.z);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F15}",exvec.x);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F15}",exvec.y);
					com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F15}",exvec.z);

					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, ".DVAL1 {0:F8}",height);
					com_str[com_ptr++] = ":";

					com_str[com_ptr++] = ";GXDMY;@JVEND";
					// 処理実行
					sxcom.exec(com_str ,true, false);	// 常にCaptureViewをfalseにする
					// 作成された図形を取得
					SxEnt[] ents = sxcom.getEntList();

					// Only the first entity of the result is returned, and a null list is reported
					// as code 1. A first element that is not an SxEntSeg would fail the cast.
					if (ents == null)
						throw SxException.createException(1);
					else
						return (SxEntSeg) ents[0];		// 取得された要素を返す
				}
				catch(SxException se) {
					SxException.writeLog(se);
					throw se;
				}
				catch(Exception e) {
					SxException.writeLog(e);
					throw(e);
				}
		}

		/// <summary>
		/// 2つの輪郭点列で挟まれる領域を高さ方向に掃引した立体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="height">高さ</param>
		/// <param name="pnt1_array">輪郭点列１の座標</param>
		/// <param name="pnt2_array">輪郭点列２の座標</param>
		/// <returns>作成された立体</returns>
		public static SxEntSeg createSwept(SxPos org, SxVec zvec, SxVec xvec, double height,
			SxCoord[] pnt1_array, SxCoord[] pnt2_array) {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Uses every point of pnt1_array, so pnt2_array must have at least as many points.
				SxEntSeg rtnSeg = createSwept(org, zvec, xvec, height,
					pnt1_array, pnt2_array, pnt1_array.Length);
				return rtnSeg;
		}

		/// <summary>
		/// 多角形作成 輪郭点列を高さ方向に掃引した立体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="height">高さ</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <param name="n_pnt">使用する点の数量</param>
		/// <returns>作成された立体</returns>
		public static SxEntSeg createSwept(SxPos org, SxVec zvec, SxVec xvec, double height,
			SxCoord[] pnt_array, int n_pnt) {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Passes null as the second contour, so the full version writes .KIND 1 and checks
				// only pnt_array.
				SxEntSeg rtnSeg = createSwept(org, zvec, xvec, height,
					pnt_array, null, n_pnt);
				return rtnSeg;
		}

		/// <summary>
		/// 多角形作成 輪郭点列を高さ方向に掃引した立体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="height">高さ</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <returns>作成された立体</returns>
		public static SxEntSeg createSwept(SxPos org, SxVec zvec, SxVec xvec, double height,
			SxCoord[] pnt_array) {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Uses the whole array and passes through the n_pnt overload on its way to the
				// full version.
				SxEntSeg rtnSeg = createSwept(org, zvec, xvec, height,
					pnt_array, pnt_array.Length);
				return rtnSeg;
		}

		/// <summary>
		/// 輪郭点列を360度回転させた回転体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <param name="n_pnt">使用する点の数量</param>
		/// <returns>作成された回転体</returns>
		public static SxEntSeg createSpun(SxPos org, SxVec zvec, SxVec xvec,
			SxCoord[] pnt_array, int n_pnt) {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Fixes the spin angle at 360 degrees.
				SxEntSeg rtnSeg = createSpun(org, zvec, xvec, 360.0,
					pnt_array, n_pnt);
				return rtnSeg;
		}

		/// <summary>
		/// 輪郭点列を360度回転させた回転体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <returns>作成された回転体</returns>
		public static SxEntSeg createSpun(SxPos org, SxVec zvec, SxVec xvec,
			SxCoord[] pnt_array) {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg rtnSeg = createSpun(org, zvec, xvec,
					pnt_array, pnt_array.Length);
				return rtnSeg;
		}

		/// <summary>
		/// 輪郭点列を指定角度だけ回転させた回転体を作成
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="angle">回転角度(度)</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <returns>作成された回転体</returns>
		public static SxEntSeg createSpun(SxPos org, SxVec zvec, SxVec xvec, double angle,
			SxCoord[] pnt_array) {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Uses every point of pnt_array with the given angle.
				SxEntSeg rtnSeg = createSpun(org, zvec, xvec, angle,
					pnt_array, pnt_array.Length);
				return rtnSeg;
		}

		/// <summary>
		/// 輪郭点列を指定角度だけ回転させた回転体を作成
		/// zvecとxvecが直交しない場合はエラー。
		/// </summary>
		/// <param name="org">原点位置</param>
		/// <param name="zvec">底面の法線ベクトル</param>
		/// <param name="xvec">底面のX軸方向ベクトル(zvecと直交)</param>
		/// <param name="angle">回転角度(度)</param>
		/// <param name="pnt_array">輪郭点列の座標</param>
		/// <param name="n_pnt">使用する点の数量</param>
		/// <returns>作成された回転体</returns>
		public static SxEntSeg createSpun(SxPos org, SxVec zvec, SxVec xvec, double angle,
			SxCoord[] pnt_array, int n_pnt) {
			// Uses the same layout as the single-contour createSwept, but writes .KIND 2 and two
			// angle values in place of a height.
			try {

				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				string[] com_str = new string[( pnt_array.Length + 1 ) * 4 + 20];
				SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得
				int com_ptr =0;

				// The spin always starts at 0 degrees and angle only sets the end, so a negative
				// angle is written as a negative end value.
				double sAngle = 0;
				double eAngle = angle;

				SxVec ezvec = new SxVec(zvec);
				ezvec.normalize();

				SxVec exvec = new SxVec(xvec);
				exvec.normalize();

				// Angles whose magnitude is under 0.00001 degrees give code 3, so 0 and 0.000001
				// fail while 0.0001 passes.
				if (Math.Abs(eAngle) < 0.00001) {
					throw SxException.createException(3);
				}

				// The same point count rule as createSwept: at least two and at most
				// pnt_array.Length.
				if (n_pnt < 2 || n_pnt > pnt_array.Length) {
					throw SxException.createException(3);
				}

				// zvecとxvecの直交チェック
				if ( Math.Abs(SxVec.dot(ezvec,exvec) ) > 1e-11 ) {
					throw SxException.createException(4);
				}

				if ( Math.Abs(ezvec.getLeng() - 1) > 1e-8 || Math.Abs(exvec.getLeng() - 1) > 1e-8) {
					throw SxException.createException(4);
				}
				int arc =0;

				// Unlike createSwept, no check before this loop forbids the arc flag on the first
				// point.
				com_str[com_ptr++] = ";JVSWP";

				for (int cnt=0;cnt < n_pnt;cnt++) {
					arc =0;
					if (pnt_array[cnt].is_arc) {
						arc = 1;
					}
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8}",pnt_array[cnt].coord.x,pnt_array[cnt].coord.y);
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, ".ANG {0:F14} .ARC {1} :",SxMatrix3.degToRad(pnt_array[cnt].angle),arc);
				}
				com_str[com_ptr++] = ";@GO";		// 強制終了

				com_str[com_ptr++] = ".KIND 2";

				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}",org.x);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}",org.y);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}",org.z);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F15}",ezvec.x);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F15}",ezvec.y);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F15}",ezvec.z);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F15}",exvec.x);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F15}",exvec.y);
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F15}",exvec.z);

				// Both angles go through degToRad with fourteen decimals. With the 360 default
				// from the shorter overloads, .DVAL1 is written from 0 and .DVAL2 from 360.
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ".DVAL1 {0:F14}",SxMatrix3.degToRad(sAngle));
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ".DVAL2 {0:F14}",SxMatrix3.degToRad(eAngle));
				com_str[com_ptr++] = ":";

				com_str[com_ptr++] = ";GXDMY;@JVEND";
				// 処理実行
				sxcom.exec(com_str ,true, false);	// 常にCaptureViewをfalseにする
				// 作成された図形を取得
				SxEnt[] ents = sxcom.getEntList();

				if (ents == null)
					throw SxException.createException(1);
				else
					return (SxEntSeg) ents[0];		// 取得された要素を返す
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 指定図形を投影方向に指定高さだけ掃引した立体を作成
		///
		/// <br></br>対象図形は投影図管理図上の図形であること。
		/// </summary>
		/// <param name="seglist">掃引する図形</param>
		/// <param name="height">掃引する高さ</param>
		/// <param name="org">基準位置(null可)</param>
		/// <param name="rpart">分解の有無</param>
		/// <returns>作成された図形の配列</returns>
		public static SxEntSeg[] createSwept(SxEntSeg[] seglist,
			double height,
			SxPos org,
			bool rpart) {
			// Sweeps existing entities along the projection direction of their projection-managed
			// view. The entities are selected by id, then the height and an optional base position
			// follow. Code 8164 from SxCom is tolerated before the created segments are read.
			try {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// 文字列配列
				string[] com_str = new string[seglist.Length + 20];

				// sxcomからのデータの取得
				SxCom sxcom = SxSys.getSxCom();

				int com_ptr =0;

				// com_str is passed through SxSys.clear_str before any slot is filled.
				SxSys.clear_str(com_str);

				// 対象図形窓情報を取得
				SxWindow[] w_list = seglist[0].getWindow2();

				// 投影図管理図チェック
				if (w_list[1] == null) {
					// getWindow2 is read only for the first entity, and its second element must
					// exist, otherwise code 19. The other entities' windows are not checked; only
					// this window's pdno is written.
					throw SxException.createException(19);
				}

				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";SWEEP;PROJECT;@IOFF REP");

				// rpart switches only the @ION or @IOFF flag before JCON.
				if (rpart == false) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@IOFF;JCON");
				} else {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@ION;JCON");
				}

				// Here the @WINID slot holds only the first id and com_ptr moves on. With seven
				// entities, the next slot holds the ids at indices 1 to 4 and the one after it
				// those at 5 and 6.
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0:D}", seglist[0].id);
				for (int cnt=1;cnt<seglist.Length;cnt++) {
					if (cnt % 5 == 0) {
						com_ptr++;
						com_str[com_ptr] = "";
					}
					com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[cnt].id);
				}
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";
				// The height is written with eight decimals, giving ".HEIGHT 25.00000000 :" for a
				// height of 25.
				com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, ".HEIGHT {0:F8} :", height);

				// With org, the base position is picked in the view numbered w_list[1].pdno;
				// without it, @GO takes the place of that pick.
				if (org != null) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
							w_list[1].pdno, org.x, org.y, org.z);
				}
				else {
					com_str[com_ptr++] = "@GO";
				}

				com_str[com_ptr++] = "..ALERTF /2/";

				com_str[com_ptr++] = ";@JVEND";


				// 処理実行
				try {
					// An SxException whose second ircode is 8164 is swallowed and the created
					// segments are still read. Any other code is rethrown to the outer catch and
					// logged.
					sxcom.exec(com_str ,true);	 // 常にCaptureViewをtrueにする
				} catch(SxException se2){
					if ( se2.ircode[1] != 8164 ) {
						throw se2;
					}
				}

				// The result comes straight from SxCom, without removing nulls or appending the
				// inputs.
				return sxcom.getEntSegList();
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 指定図形を始点から終点の方向へ掃引した立体を作成
		///
		/// <br></br>対象図形は投影図管理図上の図形であること。
		/// </summary>
		/// <param name="seglist">掃引する図形</param>
		/// <param name="spnt">開始座標点</param>
		/// <param name="epnt">終了座標点</param>
		/// <param name="rpart">分解の有無</param>
		/// <returns>作成された図形の配列</returns>
		public static SxEntSeg[] createSwept(SxEntSeg[] seglist, SxPos spnt, SxPos epnt, bool rpart) {
			// Uses the same selection and command framing as the height version, but the sweep is
			// given by two picked positions, spnt then epnt, both in the view numbered
			// w_list[1].pdno.
			try {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				// 文字列配列
				string[] com_str = new string[seglist.Length + 20];

				// sxcomからのデータの取得
				SxCom sxcom = SxSys.getSxCom();

				int com_ptr =0;

				SxSys.clear_str(com_str);

				// 対象図形窓情報を取得
				SxWindow[] w_list = seglist[0].getWindow2();

				// 投影図管理図チェック
				if (w_list[1] == null) {
					throw SxException.createException(19);
				}
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";SWEEP;PROJECT;@IOFF REP");

				if (rpart == false) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@IOFF;JCON");
				} else {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@ION;JCON");
				}

				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0:D}", seglist[0].id);
				for (int cnt=1;cnt<seglist.Length;cnt++) {
					if (cnt % 5 == 0) {
						com_ptr++;
						com_str[com_ptr] = "";
					}
					com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[cnt].id);
				}
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";

				// The start pick must come before the end pick, since the two lines are written in
				// argument order with nothing else between them.
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
						w_list[1].pdno, spnt.x, spnt.y, spnt.z);
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
						w_list[1].pdno, epnt.x, epnt.y, epnt.z);

				com_str[com_ptr++] = "..ALERTF /2/";

				com_str[com_ptr++] = ";@JVEND";

				try {
					// 処理実行
					sxcom.exec(com_str ,true);	 // 常にCaptureViewをtrueにする
				} catch(SxException se2){
					if ( se2.ircode[1] != 8164 ) {
						throw se2;
					}
				}

				return sxcom.getEntSegList();
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 指定図形を2点で指定した軸まわりに回転掃引した立体を作成
		///
		/// <br></br>対象図形は投影図管理図上の図形であること。
		/// </summary>
		/// <param name="seglist">掃引する図形</param>
		/// <param name="org">基準位置(null可)</param>
		/// <param name="pnt1">回転軸の指示点１</param>
		/// <param name="pnt2">回転軸の指示点２</param>
		/// <param name="rpart">分解の有無</param>
		/// <returns>作成された図形の配列</returns>
		public static SxEntSeg[] createSpun(SxEntSeg[] seglist, SxPos org, SxPos pnt1, SxPos pnt2, bool rpart) {
			// Spins the selected entities with SWING around the axis through pnt1 and pnt2. These
			// are written as @POS picks without a view number, unlike the optional org pick, which
			// carries w_list[1].pdno.
			try {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				// 文字列配列
				string[] com_str = new string[seglist.Length + 20];

				// sxcomからのデータの取得
				SxCom sxcom = SxSys.getSxCom();

				int com_ptr =0;

				SxSys.clear_str(com_str);

				// 対象図形窓情報を取得
				SxWindow[] w_list = seglist[0].getWindow2();

				// 投影図管理図チェック
				if (w_list[1] == null) {
					throw SxException.createException(19);
				}
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";SWEEP;SWING;@IOFF REP");

				if (rpart == false) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@IOFF;JCON");
				} else {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@ION;JCON");
				}

				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0:D}", seglist[0].id);
				for (int cnt=1;cnt<seglist.Length;cnt++) {
					if (cnt % 5 == 0) {
						com_ptr++;
						com_str[com_ptr] = "";
					}
					com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[cnt].id);
				}
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";

				// The two axis picks come before the org pick or the @GO that replaces it.
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",
						pnt1.x, pnt1.y, pnt1.z);
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",
						pnt2.x, pnt2.y, pnt2.z);
				if (org != null) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
							w_list[1].pdno, org.x, org.y, org.z);
				} else {
					com_str[com_ptr++] = "@GO";
				}

				com_str[com_ptr++] = "..ALERTF /2/";

				com_str[com_ptr++] = ";@JVEND";

				try {
					// 処理実行
					sxcom.exec(com_str ,true);	// 常にCaptureViewをtrueにする
				} catch(SxException se2){
					if ( se2.ircode[1] != 8164 ) {
						throw se2;
					}
				}

				return sxcom.getEntSegList();
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 指定図形を、軸として指定した図形のまわりに回転掃引した立体を作成
		///
		/// <br></br>対象図形は投影図管理図上の図形であること。
		/// </summary>
		/// <param name="seglist">掃引する図形</param>
		/// <param name="org">基準位置(null可)</param>
		/// <param name="seg1">回転軸とする図形</param>
		/// <param name="rpart">分解の有無</param>
		/// <returns>作成された図形の配列</returns>
		public static SxEntSeg[] createSpun(SxEntSeg[] seglist, SxPos org, SxEntSeg seg1, bool rpart) {
			// Works like the two-point spin, but the axis is given by picking seg1 after @ENT.
			// seg1 is not checked for type or window here.
			try {
				// SxViewerでは実行不可
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				// 文字列配列
				string[] com_str = new string[seglist.Length + 20];

				// sxcomからのデータの取得
				SxCom sxcom = SxSys.getSxCom();

				int com_ptr =0;

				SxSys.clear_str(com_str);

				// 対象図形窓情報を取得
				SxWindow[] w_list = seglist[0].getWindow2();

				// 投影図管理図チェック
				if (w_list[1] == null) {
					throw SxException.createException(19);
				}
				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";SWEEP;SWING;@IOFF REP");

				if (rpart == false) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@IOFF;JCON");
				} else {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@ION;JCON");
				}

				com_str[com_ptr++] =
					string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0:D}", seglist[0].id);
				for (int cnt=1;cnt<seglist.Length;cnt++) {
					if (cnt % 5 == 0) {
						com_ptr++;
						com_str[com_ptr] = "";
					}
					com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[cnt].id);
				}
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";

				// @ENT switches from the window selection of the swept entities to the single pick
				// of the axis entity.
				com_str[com_ptr++] = "@ENT";
				com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", seg1.id);
				if (org != null) {
					com_str[com_ptr++] =
						string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
							w_list[1].pdno, org.x, org.y, org.z);
				} else {
					com_str[com_ptr++] = "@GO";
				}

				com_str[com_ptr++] = "..ALERTF /2/";

				com_str[com_ptr++] = ";@JVEND";

				try {
					// 処理実行
					sxcom.exec(com_str ,true);	 // 常にCaptureViewをtrueにする
				} catch(SxException se2){
					if ( se2.ircode[1] != 8164 ) {
						throw se2;
					}
				}

				return sxcom.getEntSegList();
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
		}

		/// <summary>
		/// 指定した経路図形に沿って断面図形を掃引した立体を作成
		///
		/// <br></br>断面図形と経路図形は同じ投影図管理図上の図形であること。
		/// <br></br>経路図形には直線または円弧を指定する。
		/// </summary>
		/// <param name="seglist">断面図形(1～128個)</param>
		/// <param name="path_seglist">経路図形</param>
		/// <param name="connect">掃引体パス継ぎ合わせの有無</param>
		/// <param name="rpart">分解の有無</param>
		/// <returns>作成された図形の配列</returns>
		public static SxEntSeg[] createPathSpec3D(SxEntSeg[] seglist, SxEntSeg[] path_seglist, bool connect, bool rpart) {
			// select_flag and wcom are declared outside the try, so the finally block can delete a
			// temporary window even when building or running the command fails.
			bool select_flag = false;
			SxWindow wcom = null;
			// Declared outside the try so it can be returned after the finally block has run.
			SxEntSeg[] seg_list = null;

			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}

				string[] com_str = new string[seglist.Length+path_seglist.Length+20];
				SxCom sxcom = SxSys.getSxCom();				   // sxcomからのデータの取得

				int com_ptr = 0;

				SxWindow[] w_list = seglist[0].getWindow2();
				SxWindow[] w_list2 = path_seglist[0].getWindow2();
				// The sections' projection-managed window must exist and match that of the first
				// path entity, otherwise code 19. Only the first entity of each array is checked.
				if( w_list[1] == null ) {
					throw SxException.createException(19);
				}
				if( ! w_list[1].isEqual( w_list2[1] ) ){
					throw SxException.createException(19);
				}

				// One to 128 section entities are accepted; 129 gives code 3.
				if ( seglist.Length < 1 || seglist.Length > 128) {
					throw SxException.createException(3);
				}

				// 対象図形窓が存在しない場合は一時的に作成する
				if ( w_list[0] == null ) {
					// When the sections have no target window, one is created from the projection
					// window with setDim(false) and flagged for deletion in finally. An existing
					// one is made active and left in place.
					wcom = w_list[1].create();
					wcom.setDim(false);
					select_flag = true;
				} else {
					w_list[0].setActive();
				}

				// SINGL is followed by separate CONN and JCON flags from connect and rpart, each
				// @ION when true and @IOFF when false.
				com_str[com_ptr++] = ";SWEEP;SWROUT;SINGL";

				if (! connect) {
					com_str[com_ptr++] = ";@IOFF CONN";
				} else {
					com_str[com_ptr++] = ";@ION CONN";
				}

				if (! rpart) {
					com_str[com_ptr++] = ";@IOFF JCON";
				} else {
					com_str[com_ptr++] = ";@ION JCON";
				}

				// Section ids are grouped as in free: five in the @WINID slot, then five per
				// further slot.
				com_str[com_ptr] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0:D}", seglist[0].id);
				for (int cnt=1;cnt<seglist.Length;cnt++) {
					if (cnt % 5 == 0) {
						com_ptr++;
						com_str[com_ptr] = "";
					}
					com_str[com_ptr] += string.Format(CultureInfo.InvariantCulture, " {0}", seglist[cnt].id);
				}
				com_ptr++;
				com_str[com_ptr++] = " IDEND";

				com_str[com_ptr++] = "@GO";		// 強制終了

				com_str[com_ptr++] = ";@ENT";

				// Path entities are picked one per line after ";@ENT". Nulls are skipped, and any
				// non-null type other than 2 or 5 aborts with code 3 before anything is executed.
				for (int cnt=0;cnt<path_seglist.Length;cnt++) {
					if (path_seglist[cnt] != null) {
						if (path_seglist[cnt].type == 2 ||		// 直線
							path_seglist[cnt].type == 5) {		// 円弧
							com_str[com_ptr++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} VISI 6 IDEND", path_seglist[cnt].id);
						} else {
							throw SxException.createException(3);
						}
					}
				}

				com_str[com_ptr++] = "@GO";		// 強制終了

				com_str[com_ptr++] = ";@JVEND";

				try {
					// 処理実行
					sxcom.exec(com_str ,true);	// 常にCaptureViewをtrueにする
				} catch(SxException se2){
					// As in the other sweeps, code 8164 is tolerated and the result is still read.
					if ( se2.ircode[1] != 8164 ) {
						throw se2;
					}
				}

				seg_list = sxcom.getEntSegList();
			}
			catch(SxException se) {
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException) {
				// Among the sweep and spin methods, only this one maps a NullReferenceException,
				// such as one from a null entry in seglist, to code 3.
				throw SxException.createException(3);
			}
			catch(Exception e) {
				SxException.writeLog(e);
				throw(e);
			}
			finally {
				// The temporary window is deleted with delete(false) after success and failure
				// alike; a window that existed before the call is never deleted here.
				if ( select_flag ) {
					if ( wcom != null ) {
						wcom.delete(false);
					}
				}
			}
			// Returns the SxCom result as is, which may contain nulls or be null.
			return seg_list;
		}
	
	}
}
