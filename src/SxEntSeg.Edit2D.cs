/*
 * Builds 2D edit operations (splines, center lines, trims, offsets and rounds) as arrays of
 * command strings, runs them through the shared SxCom object from SxSys and reads the resulting
 * segments back from it. Each operation follows the same order: refuse in viewer mode when
 * checking is enabled, require an input view, fill the command array, end it with ";@JVEND", call
 * exec, and only then read the entity list. The static overloads take lists of segments. Each
 * instance overload wraps this in a one-element array, calls the static form and, when a result
 * comes back, copies id, prmno and type from the result's last element into this. Null references
 * met anywhere inside a method are rethrown as the SxException created with code 3; other
 * exceptions are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace sxnet {
	/// <summary>
	/// 線分オブジェクトのクラスです。
	/// </summary>
	public partial class SxEntSeg : SxEnt{
///////////////////////////////////////////////////////// create
		/// <summary>
		/// スプラインを作成する。パターン3
		/// </summary>
		/// <param name="poslist">制御点</param>
		/// <param name="kind">作成の種類</param>
		/// <param name="set_angle_s">始点での方向を指定するか</param>
		/// <param name="set_angle_e">終点での方向を指定するか</param>
		/// <param name="angle_s">始点での方向(角度)</param>
		/// <param name="angle_e">終点での方向(角度)</param>
		/// <returns>スプライン</returns>
		/// <remarks>
		/// kind
		/// 0～2:2D拘束スプライン作成
		/// </remarks>
		public static SxEntSeg[] createSpline2DRad(SxPos[] poslist, int kind, bool set_angle_s, 
		                                        bool set_angle_e, double angle_s, double angle_e) {
			// Builds a spline command from the given control points, runs it and returns the
			// segments the command object reports; the angle arguments are in radians and are sent
			// to the command in degrees.
			try {
				// Viewer mode only blocks the call while SxSys.check_viewer is set; with checking
				// off, the command is built and run even in viewer mode.
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxCom com = SxSys.getSxCom();
				// Ten spare slots cover every non-point line: header, two angle switches, "@GO",
				// two angles, a second "@GO" and ";@JVEND" make 8. For example, 3 points with kind
				// 3 and both angles set fill 11 of 13 slots.
				string[] cmd = new string[poslist.Length+10];
				int num = 0;
				SxEntSeg[] enttemp;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}

				// The count includes null entries, which are dropped later, so 3 to 799 array
				// elements pass even if fewer real points remain.
				if (poslist.Length >= 800 || poslist.Length < 3) {
					throw SxException.createException(3);
				}
				cmd[0]=";SPLINE;CRT";
				// Kind 2 appends ";CYC" and kind 3 appends ";FIX"; every other value, including 0,
				// 1 and negatives, falls to ";RLX".
				switch (kind) {
					case 2:
						cmd[0]+= ";CYC";
						break;
					case 3:
						cmd[0]+= ";FIX";
						break;
					default:
						cmd[0]+= ";RLX";
						break;
				}
				num++;

				// The start and end angle switches are emitted only for kind 3; for other kinds
				// set_angle_s, set_angle_e and both angles are ignored.
				if (kind == 3) {
					if (set_angle_s) {
						cmd[num++] = ";@ION SANG";
					} else {
						cmd[num++] = ";@IOFF SANG";
					}
					if (set_angle_e) {
						cmd[num++] = ";@ION EANG";
					} else {
						cmd[num++] = ";@IOFF EANG";
					}
				}
				// Null points are skipped without error, and every point is sent with Z fixed at
				// 0.0 and X, Y at 8 decimals.
				for (int i=0;i<poslist.Length;i++) {
					if (poslist[i] != null) {
						cmd[num++] = String.Format(CultureInfo.InvariantCulture, ";@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
						                           , poslist[i].x, poslist[i].y);
					}
				}
				cmd[num++] = "@GO";
				// Angles are converted back from radians and written with 12 decimals, so a value
				// of pi/2 goes out as 90.000000000000.
				if (kind == 3) {
					if (set_angle_s ) {
						angle_s = SxMatrix3.radToDeg(angle_s);
						cmd[num++] = String.Format(CultureInfo.InvariantCulture, ".ANGS {0:F12} :",angle_s);
					}
					if (set_angle_e ) {
						angle_e = SxMatrix3.radToDeg(angle_e);
						cmd[num++] = String.Format(CultureInfo.InvariantCulture, ".ANGE {0:F12} :",angle_e);
					}
					// The second "@GO" is added only when at least one angle line was written,
					// which keeps the angle entries inside their own step.
					if ((set_angle_s | set_angle_e )) {
						cmd[num++] = "@GO";
					}
				}
				cmd[num++] = ";@JVEND";
				// An exception whose ircode[1] is 104 is swallowed, so the method still goes on to
				// read whatever segments the command object holds; any other code is logged and
				// rethrown.
				try {
					com.exec(cmd, true);
				} catch (SxException exsub) {
					if (exsub.ircode[1] != 104) {
						SxException.writeLog(exsub);
						throw exsub;
					}
				}
				// A null list from the command object is turned into the exception created with
				// code 3 rather than returned.
				enttemp = com.getEntSegList();
				if (enttemp == null) {
					throw SxException.createException(3);
				}
				
				return enttemp;
			} catch (SxException eosub) {
				SxException.writeLog(eosub);
				throw eosub;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception eesub) {
				SxException.writeLog(eesub);
				throw eesub;
			}
		}
		/// <summary>
		/// スプラインを作成する。パターン1
		/// </summary>
		/// <param name="poslist">制御点</param>
		/// <param name="kind">作成の種類</param>
		/// <param name="set_angle_s">始点での方向を指定するか</param>
		/// <param name="set_angle_e">終点での方向を指定するか</param>
		/// <returns>スプライン</returns>
		/// <remarks>
		/// kind
		/// 0～2:2D拘束スプライン作成
		/// </remarks>
		public static SxEntSeg[] createSpline2D(SxPos[] poslist, int kind, bool set_angle_s, 
		                                        bool set_angle_e, double angle_s, double angle_e) {
			// Takes the angles in degrees, converts them to radians and defers everything else to
			// createSpline2DRad, which converts them back; the conversion runs even when neither
			// angle flag is set.
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				throw SxException.createException(33);
			}
			double a_s = SxMatrix3.degToRad(angle_s);
			double a_e = SxMatrix3.degToRad(angle_e);
			return createSpline2DRad(poslist, kind, set_angle_s, 
			                                        set_angle_e, a_s, a_e);
		}
		/// <summary>
		/// 中心線を作成する。パターン1
		/// </summary>
		/// <param name="entlist">対象</param>
		/// <param name="offset">オフセット</param>
		/// <returns>円の中心点または直線</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] createCenterLine2D(SxEntSeg[] entlist, double offset) {
			// Sends a center-line command over the given segments with the offset as width and
			// returns every entity the command object reports, cast to SxEntSeg.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				// Twenty spare slots hold the three header lines, the ID lines, " IDEND", "@GO"
				// and ";@JVEND".
				string[] cmd = new string[entlist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}

				// The array is cleared before any slot is written; the ID loop appends to slots
				// with += rather than assigning them.
				SxSys.clear_str(cmd);

				cmd[num++] = ";APLLIN;CLN;OFS1;LEN";
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, ".WDH {0:F8}",offset);
				// The first entity goes on the "@WINID" line, so an empty entlist throws an index
				// exception here, which is logged and rethrown.
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",entlist[0].id);
				// Remaining IDs are appended space-separated, starting a new slot at every fifth
				// index. With 7 entities, entlist[0] is on the WINID line, IDs 1 to 4 share slot
				// 3, and IDs 5 and 6 share slot 4.
				for (int i=1;i<entlist.Length;i++) {
					if (i % 5 == 0) {
						++num;
						cmd[num] = "";
					}
					cmd[num] += String.Format(CultureInfo.InvariantCulture, "{0} ",entlist[i].id);
				}
				// This step moves past the last slot that received IDs, so " IDEND" is written on
				// a line of its own after them.
				++num;
				cmd[num++] = " IDEND";
				cmd[num++] = "@GO";
				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//取り込む
				SxEnt[] x  = com.getEntList();
				retlist = new SxEntSeg[x.Length];
				for (int i=0;i<x.Length;i++) {
					retlist[i] = (SxEntSeg)x[i];
				}
				return retlist;
			} catch (SxException eo) {
				SxException.writeLog(eo);
				throw eo;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 中心線を作成・dll内部で使用している
		/// </summary>
		/// <param name="obj_list">対象・SxEdge・SxEntSeg・SxEnt</param>
		/// <param name="offset">オフセット</param>
		/// <param name="angle">直線上のずれ角度</param>
		/// <param name="is_width">幅かpitchか</param>
		/// <returns>直線</returns>
		/// <remarks>
		/// 
		/// </remarks>
		public static SxEntSeg[] createCentLine(object[] obj_list, double offset, double angle, bool is_width) {
			// Builds a center line from circles or arcs supplied as SxEdge or SxEntSeg objects and
			// returns the segments reported after exec; unlike the other builders here, it does
			// not check the input view.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Ten spare slots cover the four header lines and ";@JVEND" around one pick line
				// per accepted object.
				string[] cmd = new string[obj_list.Length+10];
				SxCom com = SxSys.getSxCom();
				SxPos pos = new SxPos();
				int num = 0;
				int cnt = 0;

				cmd[num++] = ";WIRE;CELN;OFS1";
				// is_width selects ";LEN"; otherwise ";PER" is sent and the offset is taken as a
				// pitch.
				if (is_width) {
					cmd[num++] = ";LEN";
				} else {
					cmd[num++] = ";PER";
				}

				cmd[num++] = String.Format(CultureInfo.InvariantCulture, ".WDH {0:F8}",offset);
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, ".ROT {0:F8}", angle);
				for (int i=0;i<obj_list.Length;i++) {
					if (obj_list[i] != null) {
						// The type test compares ToString() with these full type names; objects
						// whose ToString gives anything else are skipped silently.
						switch (obj_list[i].ToString()) {
							case "sxnet.SxEdge":
								// Only edges whose edge_type is a 3D circle or 3D arc are picked,
								// with their primitive, edge and csgsol numbers.
								if (((SxEdge)obj_list[i]).edge_type == SxGeom.TYPE_CIRCLE3D || ((SxEdge)obj_list[i]).edge_type == SxGeom.TYPE_ARC3D) {
									cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} VISI 6 IDEND",
									                           ((SxEdge)obj_list[i]).id, ((SxEdge)obj_list[i]).prmno,
									                           ((SxEdge)obj_list[i]).edgeno, ((SxEdge)obj_list[i]).csgsol);
									cnt++;
								}
								break;
							case "sxnet.SxEntSeg":
								// An SxEntSeg is picked only when it is 3D and its type is 6 or 5;
								// 2D segments and other types are skipped.
								if (((SxEntSeg)obj_list[i]).is3d) {
									if (((SxEntSeg)obj_list[i]).type == 6 || ((SxEntSeg)obj_list[i]).type == 5) {
										cmd[num++] = String.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} VISI 6 IDEND", 
									                              ((SxEntSeg)obj_list[i]).id);
									    cnt++;
									}
								}
								break;
						}
					}
				}
				// If no object was accepted, the code 3 exception is thrown before anything is
				// sent to the command object.
				if (cnt <1 ) {
					throw SxException.createException(3);
				}
				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				// The list is returned as reported, so the result may be null.
				return com.getEntSegList();
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
///////////////////////////////////////////////////////// trim
		/// <summary>
		/// 線分をトリムする・パターン１
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tseg">トリムする線分</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxEntSeg tseg, SxPos rpnt) {
			// Trims the listed segments against tseg, using rpnt as the pick point on every
			// segment, then returns the new segments together with what SxEnt.isValid returns for
			// the input list.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				// One slot per input segment plus twenty covers the header, "@GO", "@ENT", the
				// tseg pick and ";@JVEND".
				string[] cmd = new string[seglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}
				cmd[num++] = ";GXDMY;RETUCH;ENDS;LUMP";
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						// Only types 2, 6, 5, ELP, ELPA and SPL are picked; null entries and
						// segments of other types are left out of the command.
						switch (seglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								// Every segment is picked at the same rpnt, not at a point of its
								// own.
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
								                           seglist[i].id, rpnt.x, rpnt.y);
							break;
						}
					}
				}
				cmd[num++] = "@GO";
				// "@ENT" follows the first "@GO", and tseg is then picked at rpnt as well.
				cmd[num++] = "@ENT";
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
				                           tseg.id, rpnt.x, rpnt.y);

				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				// When neither source yields anything, null is returned instead of an empty array.
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン１
		/// </summary>
		/// <param name="tseg">トリムする線分</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <remarks>
		/// </remarks>
		public void trim2D(SxEntSeg tseg, SxPos rpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// This overload returns nothing. It copies id, prmno and type from the last
				// element of the result, which is the last isValid entry when any exist and
				// otherwise the last new segment.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tseg, rpnt);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン２
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tpnt">トリムする座標</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxPos tpnt, SxPos rpnt) {
			// Trims the listed segments at tpnt, picking each accepted segment at rpnt; the result
			// is assembled the same way as in the tseg overload.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				string[] cmd = new string[seglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}
				cmd[num++] = ";GXDMY;RETUCH;ENDS;LUMP";
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						// This overload picks only types 2, 5, ELPA and SPL; types 6 and ELP are
						// skipped here.
						switch (seglist[i].type) {
								case 2:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
								                           seglist[i].id, rpnt.x, rpnt.y);
							break;
						}
					}
				}
				cmd[num++] = "@GO";
				// The trim location is sent as a position after "@GO" with Z fixed at 0.0, in
				// place of a picked segment.
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
				                           , tpnt.x, tpnt.y);
				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン２
		/// </summary>
		/// <param name="tpnt">トリムする座標</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <remarks>
		/// </remarks>
		public void trim2D(SxPos tpnt, SxPos rpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Like the tseg overload, this returns nothing and takes id, prmno and type from
				// the last result element.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tpnt, rpnt);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン３
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tseg1">トリムする線分</param>
		/// <param name="tseg2">トリムする線分</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxEntSeg tseg1, SxEntSeg tseg2, SxPos rpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				string[] cmd = new string[seglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}
				// This overload uses ";CUT" and picks two bounding segments, tseg1 and tseg2, each
				// after its own "@ENT" and both at rpnt.
				cmd[num++] = ";GXDMY;RETUCH;CUT;LUMP";
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						switch (seglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
								                           seglist[i].id, rpnt.x, rpnt.y);
							break;
						}
					}
				}
				cmd[num++] = "@GO";
				cmd[num++] = "@ENT";
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
				                           tseg1.id, rpnt.x, rpnt.y);
				cmd[num++] = "@ENT";
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
				                           tseg2.id, rpnt.x, rpnt.y);

				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン３
		/// </summary>
		/// <param name="tseg1">トリムする線分</param>
		/// <param name="tseg2">トリムする線分</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public SxEntSeg[] trim2D(SxEntSeg tseg1, SxEntSeg tseg2, SxPos rpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// This overload also returns the full list from the static call after updating
				// this from its last element.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tseg1, tseg2, rpnt);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン４
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tpnt1">トリムする座標</param>
		/// <param name="tpnt2">トリムする座標</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxPos tpnt1, SxPos tpnt2, SxPos rpnt) {
			// This overload uses ";CUT" with two positions, tpnt1 and tpnt2, as bounds; every
			// accepted segment is still picked at rpnt.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				string[] cmd = new string[seglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}
				cmd[num++] = ";GXDMY;RETUCH;CUT;LUMP";
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						switch (seglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} 0.0 IDEND",
								                           seglist[i].id, rpnt.x, rpnt.y);
							break;
						}
					}
				}
				// The two bounds are sent in argument order as separate position lines after
				// "@GO", with Z 0.0.
				cmd[num++] = "@GO";
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
				                           , tpnt1.x, tpnt1.y);
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
				                           , tpnt2.x, tpnt2.y);

				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン４
		/// </summary>
		/// <param name="tpnt1">トリムする座標</param>
		/// <param name="tpnt2">トリムする座標</param>
		/// <param name="rpnt">トリム側で★印を付ける座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public SxEntSeg[] trim2D(SxPos tpnt1, SxPos tpnt2, SxPos rpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Updates this from the last element of the static result and returns that same
				// list.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tpnt1, tpnt2, rpnt);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン５
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tseglist">トリムする線分</param>
		/// <returns>トリムした線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxEntSeg[] tseglist) {
			// Trims the segments in seglist where the segments in tseglist cross them, using
			// ";BREKE;MLT" with ID-only picks and no point.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				// The array is sized for both lists, one slot per entry, plus twenty for the
				// header, the two "@GO" lines and ";@JVEND".
				string[] cmd = new string[seglist.Length+tseglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}

				cmd[num++] = ";GXDMY;RETUCH;BREKE;MLT";
				//トリム対象
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						switch (seglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
								                           seglist[i].id);
							break;
						}
					}
				}
				cmd[num++] = "@GO";
				// はさみこむ側
				for (int i=0;i<tseglist.Length;i++) {
					if (tseglist[i] != null) {
						switch (tseglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
								                           tseglist[i].id);
							break;
						}
					}
				}
				cmd[num++] = "@GO";
				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン５
		/// </summary>
		/// <param name="tseglist">トリムする線分</param>
		/// <returns>トリムした線分</returns>
		/// <remarks>
		/// </remarks>
		public SxEntSeg[] trim2D(SxEntSeg[] tseglist) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// this becomes the only segment to be trimmed, and tseglist supplies the cutting
				// segments.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tseglist);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン６
		/// </summary>
		/// <param name="seglist">トリムする線分</param>
		/// <param name="tpnt">トリムする座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] trim2D(SxEntSeg[] seglist, SxPos tpnt) {
			// Breaks each accepted segment at the single point tpnt using ";BREKE;SGL" with
			// continuation switched off, and returns the new segments followed by the isValid
			// results.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				// Each segment may take two slots, its pick and the tpnt position. For example, 3
				// segments need at most 1 + 6 + 1 = 8 of the 11 slots.
				string[] cmd = new string[(seglist.Length*2)+5];
				SxCom com = SxSys.getSxCom();
				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}

				int num = 0;

				cmd[num++] = ";GXDMY;RETUCH;BREKE;SGL;@IOFF CONTINUE";

				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						switch (seglist[i].type) {
								case 2:
								case 6:
								case SEGTYPE_ELP:
								case 5:
								case SEGTYPE_ELPA:
								case (SxEntSeg.SEGTYPE_SPL):
								// Every accepted segment is followed at once by the same tpnt
								// position, so the point is repeated once per segment.
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
								                           seglist[i].id);
								cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
								                           , tpnt.x, tpnt.y);
							break;
						}
					}
				}

				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				//トリムした後取り込む
				SxEntSeg[] templist = com.getEntSegList();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (templist != null) {
					for (int i=0;i<templist.Length;i++) {
						newlist.Add(templist[i]);
					}
				}
				//無効な物を取り込む
				SxEnt[] nall = SxEnt.isValid(seglist);
				if (nall != null) {
					for (int i=0;i<nall.Length;i++) {
						newlist.Add((SxEntSeg)nall[i]);
					}
				}
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をトリムする・パターン６
		/// </summary>
		/// <param name="tpnt">トリムする座標</param>
		/// <returns>トリムした結果の線分</returns>
		/// <remarks>
		/// </remarks>
		public SxEntSeg[] trim2D(SxPos tpnt) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Updates this from the last element of the result, then returns the full list.
				SxEntSeg[] retlist = trim2D(new SxEntSeg[]{this}, tpnt);
				if (retlist != null) {
					id = retlist[retlist.Length-1].id;
					prmno = retlist[retlist.Length-1].prmno;
					type = retlist[retlist.Length-1].type;
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 線分をオフセットする
		/// </summary>
		/// <param name="seglist">コピー対象</param>
		/// <param name="seg">コピー対象</param>
		/// <param name="pnt">どちらにオフセットするか</param>
		/// <param name="oneside">一方線か両方線か</param>
		/// <param name="attr">属性</param>
		/// <param name="layer">接続相手</param>
		/// <returns>オフセットした結果の物</returns>
		/// <remarks>
		/// </remarks>
		public static SxEntSeg[] offset2D(SxEntSeg[] seglist, SxEntSeg seg, SxPos pnt, bool oneside,
		                                  bool attr, bool layer) {
			// Offsets the segments in seglist, using seg as the reference pick and pnt as the
			// side, and returns the segments the command object reports.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// The array is cleared first, and slot 0 is then built by appending all option
				// switches to a single line.
				string[] cmd = new string[seglist.Length+20];
				SxCom com = SxSys.getSxCom();
				int num = 0;

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}
				SxSys.clear_str(cmd);

				// oneside selects the ";OSID" form; otherwise the ";BOT;WID1" form is used. Both
				// use ";ABSVL".
				if (oneside) {
					cmd[num] = ";GXDMY;OFFSET;LUMP;OSID;ABSVL";
				} else {
					cmd[num] = ";GXDMY;OFFSET;LUMP;BOT;WID1;ABSVL";
				}
				// attr and layer each switch one option on or off, and DEL is always switched off.
				if (attr) {
					cmd[num] += ";@ION ATR";
				} else {
					cmd[num] += ";@IOFF ATR";
				}
				if (layer) {
					cmd[num] += ";@ION LAY";
				} else {
					cmd[num] += ";@IOFF LAY";
				}
				cmd[num] += ";@IOFF DEL";
				num++;
				// Every non-null segment is picked regardless of type, unlike the trim operations,
				// which filter by type.
				for (int i=0;i<seglist.Length;i++) {
					if (seglist[i] != null) {
						cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
						                           seglist[i].id);
					}
				}
				cmd[num++] = "@GO";
				// The reference segment is picked by ID after "@GO", and the side point follows it
				// with Z 0.0.
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
				                           seg.id);
				cmd[num++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,"
				                           , pnt.x, pnt.y);
				cmd[num++] = ";@JVEND";
				com.exec(cmd, true);
				return com.getEntSegList();
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
		/// <summary>
		/// 線分をオフセットする
		/// </summary>
		/// <param name="pnt">どちらにオフセットするか</param>
		/// <param name="oneside">一方線か両方線か</param>
		/// <param name="attr">属性</param>
		/// <param name="layer">接続相手</param>
		/// <returns>オフセットした結果の物</returns>
		/// <remarks>
		/// </remarks>
		public SxEntSeg[] offset2D(SxPos pnt, bool oneside, bool attr, bool layer) {
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// The same object is passed both as the only segment to offset and as the
				// reference segment; this itself is not updated.
				SxEntSeg[] segs = new SxEntSeg[]{this};
				return offset2D(segs, segs[0], pnt, oneside, attr, layer);
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
////////////////////////////////////////////////////
		/// <summary>
		/// R要素を作る
		/// </summary>
		/// <param name="seg1">どの線に作るか</param>
		/// <param name="pos1">どの方向に作るか</param>
		/// <param name="seg2">どの線に作るか</param>
		/// <param name="pos2">どの方向に作るか</param>
		/// <param name="radius">半径</param>
		/// <param name="trim_mode">トリム</param>
		/// <param name="draftline">ドラフト線か</param>
		/// <returns>R要素</returns>
		/// <remarks>
		/// trim_mode
		/// 0:トリム対象を一点残し
		/// 1:二点残し
		/// 2:両側削除
		/// 3:トリムなし
		/// 4:補助線モード
		/// </remarks>
		public static SxEntSeg[] createRound2D(SxEntSeg seg1, SxPos pos1, SxEntSeg seg2, 
		                                       SxPos pos2, double radius, 
		                                       int trim_mode, bool draftline) {
			// Builds one round command between seg1 and seg2 and returns the new segments,
			// followed by seg1 and seg2 when they are still present afterwards.
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxEntSeg[] retlist = null;
				// The command always has exactly four lines: options with radius, two picks and
				// ";@JVEND".
				string[] cmd = new string[4];
				SxCom com = SxSys.getSxCom();

				if (SxSys.getInputVS() == null) {
					throw SxException.createException(10);
				}

				// Trim modes 0 to 2 map to TRIM1, TRIM2 and TRIM3, and draftline chooses NONDEL
				// over DEL. Modes 3 and 4 ignore draftline, and any other value throws the code 3
				// exception before exec.
				switch (trim_mode) {
					case 0:
						if (!draftline) {
							// The radius is written with the general format under the invariant
							// culture, not with the fixed 8 decimals used for coordinates.
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM1;DEL .RAD {0} :",radius);
						} else {
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM1;NONDEL .RAD {0} :",radius);
						}
						break;
					case 1:
						if (!draftline) {
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM2;DEL .RAD {0} :",radius);
						} else {
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM2;NONDEL .RAD {0} :",radius);
						}
						break;
					case 2:
						if (!draftline) {
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM3;DEL .RAD {0} :",radius);
						} else {
							cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;TRIM3;NONDEL .RAD {0} :",radius);
						}
						break;
					case 3:
						cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;NONTRM .RAD {0} :",radius);
						break;
					case 4:
						cmd[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;ROUND;DOUBLE;AUX .RAD {0} :",radius);
						break;
					default:
						throw SxException.createException(3);
				}
				// Unlike the other operations in this class, the picks carry the z value of pos1
				// and pos2 rather than 0.0.
				cmd[1] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
				                       seg1.id, pos1.x, pos1.y, pos1.z);
				cmd[2] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
				                       seg2.id, pos2.x, pos2.y, pos2.z);
				cmd[3] = ";@JVEND";
				com.exec(cmd, true);
				//作られたものを取り込む
				SxEntSeg[] enttemp = com.getEntSegList();
				//状態を元に戻す
				SxInfEnt inf1 = seg1.getInf();
				SxInfEnt inf2 = seg2.getInf();
				System.Collections.Generic.List<SxEntSeg> newlist = new System.Collections.Generic.List<SxEntSeg>();
				if (enttemp != null) {
					for (int i=0;i<enttemp.Length;i++) {
						// Null entries in the reported list are dropped instead of being copied
						// into the result.
						if (enttemp[i] != null) {
							newlist.Add(enttemp[i]);
						}
					}
				}
				// An input segment whose kind is not 100 has its type refreshed from the state
				// just read and is appended after the new segments; with kind 100, it is left out
				// of the result.
				if (inf1.kind != 100) {
					seg1.type = inf1.type;
					newlist.Add(seg1);
				}
				if (inf2.kind != 100) {
					seg2.type = inf2.type;
					newlist.Add(seg2);
				}
				// When nothing is collected, the method returns null rather than an empty array.
				if (newlist.Count > 0) {
					retlist = newlist.ToArray();
				}
				return retlist;
			} catch (SxException ex) {
				SxException.writeLog(ex);
				throw ex;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch (Exception ee) {
				SxException.writeLog(ee);
				throw ee;
			}
		}
	}
}
