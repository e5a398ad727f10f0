/*
 * Builds command scripts that create surface marks and text notes, sends them through the SxCom
 * object returned by SxSys.getSxCom, and returns the entity read back from it. Every method first
 * refuses to run when SxSys reports viewer mode and check_viewer is set. The script-building
 * methods then validate their options, fill a fixed-size string array in a set order (title cards,
 * option cards, position cards, then ";@JVEND"), call com.exec and cast com.getEnt() to SxEntSeg.
 * The createText overloads that take separate arguments only pack them into an SxOptCreateText and
 * forward to the one-point or two-point createText that takes that option object. Every method
 * logs and rethrows errors, and turns a NullReferenceException into SxException code 3.
 */
using System;
using System.Globalization;

namespace sxnet {

	public partial class SxEntSeg:SxEnt {
		
		/// <summary>
		/// サーフマークを作成する(SxPos)
		/// </summary>
		/// <param name="obj">SxPos</param>
		/// <param name="pnt1">図形オブジェクトを求める位置</param>
		/// <param name="pnt2">引き出し線の始点/寸法位置</param>
		/// <param name="opt">最低必須オプションクラス</param>
		/// <returns>正常終了時のサーフマーク</returns>
		public static SxEntSeg createSurfmark(Object obj,SxPos pnt1,SxPos pnt2,SxOptSurfmark opt) {

			// The whole build sits in this try so that a null input becomes SxException code 3
			// instead of a raw NullReferenceException. This covers a null obj or opt, and a null
			// pnt1 or pnt2 reached by a branch that reads it.
			try {

				// Viewer mode blocks creation only while SxSys.check_viewer is also set; code 33
				// is thrown before anything is sent.
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
			
				// Twenty slots cover the longest script this method can emit: five title cards,
				// four position cards, two type cards, five string cards and the end card make
				// seventeen.
				string[] cmds = new string[20];
				SxCom com = SxSys.getSxCom();
				SxPos pnt;
				SxPos pp = new SxPos();
				int i = 0;
			
				// An SxEdge or SxEntSeg target needs both points, since they supply the pick point
				// and the lead-line point; an SxPos target skips this check.
				if(obj.ToString() != "sxnet.SxPos") {
					if(pnt1 == null || pnt2 == null) {
						throw SxException.createException(3);
					}
				}

				//jktypeのチェック
				if(opt.jktype < 0 || opt.jktype > 2) {
					// jktype is accepted from 0 to 2 and later sent as 1 to 3; shtype is accepted
					// from 0 to 8 and sent unchanged.
					throw SxException.createException(3);
				}
				//shtypeのチェック
				if(opt.shtype < 0 || opt.shtype > 8) {
					throw SxException.createException(3);
				}
				//角度のチェック
				if(opt.angle < 0) {
					// Only a negative angle is rejected. The angle is written only for an edge or
					// segment with a standard lead line and setangle on.
					throw SxException.createException(3);
				}
				//引き出し線方向の決定
				if(pnt2 != null) {
					// pp is the tail point of the lead line: pnt2 moved one unit in x and one unit
					// the opposite way in z, with y kept. For pnt2 = (10, 0, 5) it becomes (11, 0,
					// 4) by default and (9, 0, 6) when lead_left is set. If pnt2 is null, pp stays
					// a fresh SxPos.
					if(!opt.lead_left) {
						pp.x = pnt2.x + 1;
						pp.y = pnt2.y;
						pp.z = pnt2.z - 1;
					} else {
						pp.x = pnt2.x - 1;
						pp.y = pnt2.y;
						pp.z = pnt2.z + 1;
					}
				}
		
		
				// The target kind is chosen by comparing obj.ToString() with full type names. Any
				// object whose string matches none of the three ends in code 3 below.
				string objstr = obj.ToString();
			
				//タイトルカード
				if(objstr == "sxnet.SxPos") {   //SxPosの場合
					// A bare point always gets the title without a lead line, whatever the lead
					// options say.
					cmds[i++] =";SMARK;ONLIN";
				} else if((objstr == "sxnet.SxEdge") || (objstr == "sxnet.SxEntSeg")) {   //Edge，Entの場合
					if(opt.lead_line) {
						// With a lead line the title is followed either by ;STA, its sub-line
						// choice and the angle switch, or by ;KEIMEN alone.
						cmds[i++] = ";SMARK;OALIN";
						if(opt.lead_standard) {
							cmds[i++] = ";STA";
							if(opt.additionalline) {
								cmds[i++] = ";SUBLN";
							} else {
								cmds[i++] = ";NONSUB";
							}
							if(opt.setangle) {
								cmds[i++] = ";@ION OPTS";
								// The angle is written between slashes with eight decimals in
								// invariant culture; 45 gives ".ANG /45.00000000/".
								cmds[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG /{0:F8}/",opt.angle);
							} else {
								cmds[i++] = ";@IOFF OPTS";
							}
						} else {
							cmds[i++] = ";KEIMEN";
						}
					} else {
						cmds[i++] = ";SMARK;ONLIN";
					}
				} else {
					// Any other target type is rejected here, before any position card is built.
					throw SxException.createException(3); 
				}
		
				//位置カード
				if(objstr == "sxnet.SxPos") {    //SxPosの場合
					// Only the point's own coordinates are sent; pnt1 and pnt2 are not used for an
					// SxPos target.
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",((SxPos)obj).x,((SxPos)obj).y,((SxPos)obj).z);
				} else if(objstr == "sxnet.SxEdge") {    //Edgeの場合
					
					//エッジが掃引建ての場合
					if(((SxEdge)obj).edge_type == SxGeom.TYPE_LINE3D || ((SxEdge)obj).edge_type == SxGeom.TYPE_CIRCLE3D 
						|| ((SxEdge)obj).edge_type == SxGeom.TYPE_ARC3D) {
						// Only line, circle and arc edges can take the mark, and other edge types
						// throw code 18. The edge is picked by id, prmno, edgeno and csgsol
						// together with a point on it.
						try {
							// getOnPoint projects pnt1 onto the edge. If it throws, the catch
							// sends pnt1 unchanged, so a failed projection does not abort the
							// call.
							pnt = ((SxEdge)obj).getOnPoint(pnt1,true);
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol,
								pnt.x,pnt.y,pnt.z);
						} catch(Exception) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol,
								pnt1.x,pnt1.y,pnt1.z);
						}
						// The extra pnt1 card is added only for a standard lead line with the
						// additional line, the same case that chose ;SUBLN in the title.
						if(opt.lead_line && opt.lead_standard && opt.additionalline) {
							cmds[i++]=string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt1.x,pnt1.y,pnt1.z);
						}
						// pnt2 is always sent, and pp follows only when a lead line was asked for,
						// so one to three point cards follow the pick.
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt2.x,pnt2.y,pnt2.z);
						if(opt.lead_line==true) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pp.x,pp.y,pp.z);
						}
					} else {
						throw SxException.createException(18);
					}
				} else if(objstr == "sxnet.SxEntSeg") {    //SxEntの場合
		
					// Segment types 2, 5 and 6 and SEGTYPE_ELP, SEGTYPE_ELPA and SEGTYPE_SPL are
					// picked by id and the projection of pnt1, falling back to pnt1 itself as for
					// edges.
					if(((SxEntSeg)obj).type == 2 || ((SxEntSeg)obj).type == 6 || ((SxEntSeg)obj).type == 5
						|| ((SxEntSeg)obj).type == SEGTYPE_ELP || ((SxEntSeg)obj).type == SEGTYPE_ELPA || ((SxEntSeg)obj).type == SEGTYPE_SPL) {
						try {
							pnt = ((SxEntSeg)obj).getOnPoint(pnt1,true);
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",((SxEntSeg)obj).id,pnt.x,pnt.y,pnt.z);
						} catch(Exception) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",((SxEntSeg)obj).id,pnt1.x,pnt1.y,pnt1.z);
						}
					} else if(((SxEntSeg)obj).type == SEGTYPE_DARC || ((SxEntSeg)obj).type == SEGTYPE_DCHA) {
						// SEGTYPE_DARC and SEGTYPE_DCHA segments are accepted only with a lead
						// line that is not standard; any other combination throws code 18.
						if(opt.lead_line == true && opt.lead_standard == false) {
							try {
								// Here the point is projected from pnt2, not pnt1. If that fails,
								// the point comes from the geometry's pnt1: SxGeomLengthDim when
								// the geometry type is 537, otherwise SxGeomDiaDim, and
								// SxGeomChamDim for SEGTYPE_DCHA.
								pnt = ((SxEntSeg)obj).getOnPoint(pnt2,true);
							} catch(Exception) {
								if(((SxEntSeg)obj).type == SEGTYPE_DARC) {
									if(((SxEntSeg)obj).getGeom().type == 537) {
										pnt = ((SxGeomLengthDim)((SxEntSeg)obj).getGeom()).pnt1;
									} else {
										pnt = ((SxGeomDiaDim)((SxEntSeg)obj).getGeom()).pnt1;
									}
								} else {
									pnt = ((SxGeomChamDim)((SxEntSeg)obj).getGeom()).pnt1;
								}
							}
							// This pick needs the segment's window for its pdno, and a missing
							// window fails with code 18. The coordinates here use six decimals,
							// not eight.
							SxWindow win = ((SxEntSeg)obj).getWindow();
							if(win == null) {
								throw SxException.createException(18);
							}
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT S {0} X {1:F6} Y {2:F6} Z {3:F6} ,",
								win.pdno,pnt.x,pnt.y,pnt.z);
						} else {
							throw SxException.createException(18);
						}
					} else {
						throw SxException.createException(18);
					}
			
					//直線カード
					if(opt.lead_line && opt.lead_standard && opt.additionalline) {
						// These are the same lead-line point cards as for edges: pnt1 if the
						// additional line applies, then pnt2, then pp.
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt1.x,pnt1.y,pnt1.z);
					}
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt2.x,pnt2.y,pnt2.z);
					if(opt.lead_line == true) {
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pp.x,pp.y,pp.z);
					}
				}
			
				//サーフォプションカード
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..JKTYPE /{0:D}/",opt.jktype + 1);
				// jktype is shifted by one on output, so 0 becomes "..JKTYPE /1/" and 2 becomes
				// /3/; shtype goes out unchanged.
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..SHTYPE /{0:D}/",opt.shtype);
				// Exactly five string cards, STRI01 to STRI05, are always sent, so opt.cinf needs
				// at least five entries. A null or empty entry becomes an empty "//" field. Each
				// slash in a value is doubled, so "A/B" is sent as "/A//B/".
				for(int k = 0;k < 5;k++) {
					if(opt.cinf[k] == null || opt.cinf[k] == "") {
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI0{0} //",k+1);
					} else {
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..STRI0{0} /{1}/",k+1,opt.cinf[k].Replace("/","//"));
					}
				}
		
				//アスキーカードの終了
				cmds[i++] = ";@JVEND";
			
				//返却メッセージの交換
				com.exec(cmds,true);
				// After exec sends the script, the created entity is read back from the same SxCom
				// with getEnt and cast to SxEntSeg.
				return (SxEntSeg)com.getEnt();
			} catch(SxException e) {
				// SxExceptions from validation or from the channel are logged before they are
				// rethrown to the caller.
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				// A null reference anywhere in the build becomes code 3 with no log entry.
				throw SxException.createException(3);
			} catch(Exception e) {
				// Any other failure, such as an index past the end of opt.cinf, is logged and
				// rethrown.
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// サーフマークを作成する(SxPos,ハッシュを利用）
		/// </summary>
		/// <param name="obj">SxPos</param>
		/// <param name="pnt1">図形オブジェクトを求める位置</param>
		/// <param name="pnt2">引き出し線の始点/寸法位置</param>
		/// <param name="opt">最低必須オプションクラス</param>
		/// <returns>正常終了時のサーフマーク</returns>
		public static SxEntSeg createSurfmark(Object obj,SxPos pnt1,SxPos pnt2,SxOptSurfmark2 opt) {

			// Follows the same flow as the SxOptSurfmark overload. The mark style goes in named
			// option cards after a ;NSMARK;DETA title, placed before the position cards, instead
			// of in title keywords.
			try {

				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				// Thirty slots: the longest script here has twenty-three cards.
				string[] cmds = new string[30];
				SxCom com = SxSys.getSxCom();
				SxPos pnt;
				SxPos pp = new SxPos();
				int i = 0;
				// Maps opt.arrow_type to the ARWTYP value: 0 stays 0, 1 becomes 3, 2 becomes 1 and
				// 3 becomes 2.
				int[] arrow_type_a = new int[]{0,3,1,2};
			
				if(obj.ToString() != "sxnet.SxPos") {
					if(pnt1 == null || pnt2 == null) {
						throw SxException.createException(3);
					}
				}

				//ハッシュを利用したサーフマークのチェック
				if(opt.jktype < 0 || opt.jktype > 2) {
					throw SxException.createException(3);
				}
				if(opt.shtype < 0 || opt.shtype > 8) {
					throw SxException.createException(3);
				}
				// arrow_type indexes arrow_type_a, so this 0 to 3 check keeps the lookup inside
				// the table.
				if(opt.arrow_type < 0 || opt.arrow_type > 3) {
					throw SxException.createException(3);
				}
				if(opt.angle < 0) {
					throw SxException.createException(3);
				}
			
				//引き出し線方向を決定する

				if(pnt2 != null) {
					// Same tail-point rule as the other overload: pnt2 moved +1 in x and -1 in z,
					// or the reverse when lead_left is set.
					if(!opt.lead_left) {
						pp.x = pnt2.x + 1;
						pp.y = pnt2.y;
						pp.z = pnt2.z - 1;
					} else {
						pp.x = pnt2.x - 1;
						pp.y = pnt2.y;
						pp.z = pnt2.z + 1;
					}
				}
		
				cmds[i++] = ";NSMARK;DETA"; 
				// jktype goes out as REMTYP with the same +1 shift, shtype as STREAK unchanged,
				// and circle_mark as 1 or 0.
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..REMTYP /{0:D}/",opt.jktype + 1);
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..STREAK /{0:D}/",opt.shtype);
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..CIRCUM /{0:D}/",(opt.circle_mark ? 1 : 0));
				cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..ARWTYP /{0:D}/",arrow_type_a[opt.arrow_type]);
			
			
				// As in the other overload, the target kind comes from comparing this string with
				// full type names.
				string objstr = obj.ToString();
			
				//位置カードとオプションカードを作成する
				if(objstr == "sxnet.SxPos") {    //SxPosの場合
					cmds[i++] = "..LEDLIN /1/";
					cmds[i++] = "..AIDLIN /0/";
				} else if((objstr == "sxnet.SxEdge") || (objstr == "sxnet.SxEntSeg")) {    //EdgeまたはEntの場合
					// A point target, or no lead line, gives LEDLIN 1 with AIDLIN 0. A standard
					// lead line gives LEDLIN 2 with AIDLIN set from additionalline. A non-standard
					// lead line gives LEDLIN 0 with AIDLIN 0.
					if(opt.lead_line) {
						if(opt.lead_standard) {
							cmds[i++] = "..LEDLIN /2/";
							if(opt.additionalline) {
								cmds[i++] = "..AIDLIN /1/";
							} else {
								cmds[i++] = "..AIDLIN /0/";
							}
						} else {
							cmds[i++] = "..LEDLIN /0/";
							cmds[i++] = "..AIDLIN /0/";
						}
					} else {
						cmds[i++] = "..LEDLIN /1/";
						cmds[i++] = "..AIDLIN /0/";
					}
				} else {
					throw SxException.createException(3);
				}
			
				//オプションカードを作成する
				if(opt.cinf[1] == null || opt.cinf[1] == "") {
					// The free-text cards read cinf out of order: cinf[1] feeds CUTING, cinf[0]
					// PROWAY, and cinf[2] to cinf[4] PARAM1 to PARAM3. Each is empty when null or
					// empty, with slashes doubled.
					cmds[i++] = "..CUTING //";
				} else {
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..CUTING /{0}/",opt.cinf[1].Replace("/","//"));
				}
				if(opt.cinf[0] == null || opt.cinf[0] == "") {
					cmds[i++] = "..PROWAY //";
				} else {
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..PROWAY /{0}/",opt.cinf[0].Replace("/","//"));
				}
				//サーフォプションカード
				if(opt.cinf[2] == null || opt.cinf[2] == "") {
					cmds[i++] = "..PARAM1 //";
				} else {
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM1 /{0}/",opt.cinf[2].Replace("/","//"));
				}
				//サーフォプションカード
				if(opt.cinf[3] == null || opt.cinf[3] == "") {
					cmds[i++] = "..PARAM2 //";
				} else {
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM2 /{0}/",opt.cinf[3].Replace("/","//"));
				}
				//サーフォプションカード
				if(opt.cinf[4] == null || opt.cinf[4] == "") {
					cmds[i++] = "..PARAM3 //";
				} else {
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "..PARAM3 /{0}/",opt.cinf[4].Replace("/","//"));
				}
				// The four VALUE cards are always sent empty.
				cmds[i++] = "..VALUE1 //";
				cmds[i++] = "..VALUE2 //";
				cmds[i++] = "..VALUE3 //";
				cmds[i++] = "..VALUE4 //";
				//角度設定を作成する
				if(opt.setangle) {
					// Unlike the other overload, this angle card has no slashes around the value,
					// and it is sent for every target type when setangle is true.
					cmds[i++] = ";@ION OPTS";
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",opt.angle);
				} else {
					cmds[i++] = ";@IOFF OPTS";
				}
			
				//位置カードを作成する
				if(objstr == "sxnet.SxPos") {    //SxPosの場合
					// From here on the position cards match the other overload card for card,
					// including the fallbacks when projection fails.
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",((SxPos)obj).x,((SxPos)obj).y,((SxPos)obj).z);
				} else if(objstr == "sxnet.SxEdge") {    //Edgeの場合
					//エッジが掃引建ての場合
					if(((SxEdge)obj).edge_type == SxGeom.TYPE_LINE3D || ((SxEdge)obj).edge_type == SxGeom.TYPE_CIRCLE3D 
						|| ((SxEdge)obj).edge_type == SxGeom.TYPE_ARC3D) {
						try {
							pnt = ((SxEdge)obj).getOnPoint(pnt1,true);
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol,
								pnt.x,pnt.y,pnt.z);
						} catch(Exception) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id,((SxEdge)obj).prmno,((SxEdge)obj).edgeno,((SxEdge)obj).csgsol,
								pnt1.x,pnt1.y,pnt1.z);
						}
						if(opt.lead_line && opt.lead_standard && opt.additionalline) {
							cmds[i++]=string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt1.x,pnt1.y,pnt1.z);
						}
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt2.x,pnt2.y,pnt2.z);
						if(opt.lead_line==true) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pp.x,pp.y,pp.z);
						}
					} else {
						throw SxException.createException(18);
					}
				} else if(objstr == "sxnet.SxEntSeg") {    //EntSegの場合
					if(((SxEntSeg)obj).type == 2 || ((SxEntSeg)obj).type == 6 || ((SxEntSeg)obj).type == 5
						|| ((SxEntSeg)obj).type == SEGTYPE_ELP || ((SxEntSeg)obj).type == SEGTYPE_ELPA || ((SxEntSeg)obj).type == SEGTYPE_SPL) {
						try {
							pnt = ((SxEntSeg)obj).getOnPoint(pnt1,true);
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id,pnt.x,pnt.y,pnt.z);
						} catch(Exception) {
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id,pnt1.x,pnt1.y,pnt1.z);
						}
					} else if(((SxEntSeg)obj).type == SEGTYPE_DARC || ((SxEntSeg)obj).type == SEGTYPE_DCHA) {
						if(opt.lead_line == true && opt.lead_standard == false) {
							try {
								// For SEGTYPE_DARC and SEGTYPE_DCHA the point is projected from
								// pnt2, with the geometry's pnt1 as the fallback.
								pnt = ((SxEntSeg)obj).getOnPoint(pnt2,true);
							} catch(Exception) {
								if(((SxEntSeg)obj).type == SEGTYPE_DARC) {									
									if(((SxEntSeg)obj).getGeom().type == 537) {
										pnt = ((SxGeomLengthDim)((SxEntSeg)obj).getGeom()).pnt1;
									} else {
										pnt = ((SxGeomDiaDim)((SxEntSeg)obj).getGeom()).pnt1;
									}
								} else {
									pnt = ((SxGeomChamDim)((SxEntSeg)obj).getGeom()).pnt1;
								}
							}
							// A missing window stops the call with code 18, since its pdno is part
							// of the pick card.
							SxWindow win = ((SxEntSeg)obj).getWindow();
							if(win == null) {
								throw SxException.createException(18);
							}
							cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@ENT S {0} X {1:F6} Y {2:F6} Z {3:F6} ,",
								win.pdno,pnt.x,pnt.y,pnt.z);
						} else {
							throw SxException.createException(18);
						}
					} else {
						throw SxException.createException(18);
					}
			
					//直線カードを作成する
					if(opt.lead_line && opt.lead_standard && opt.additionalline) {
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt1.x,pnt1.y,pnt1.z);
					}
					cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt2.x,pnt2.y,pnt2.z);
					if(opt.lead_line == true) {
						cmds[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pp.x,pp.y,pp.z);
					}
				}
			
				//アスキーカードの終了
				cmds[i++] = ";@JVEND";
			
				//返却メッセージの交換
				com.exec(cmds,true);
				// The entity is read back from the SxCom that ran the script.
				return (SxEntSeg)com.getEnt();
			} catch(SxException e) {
				// Validation and channel errors are logged and rethrown.
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				// A null obj, opt, point or cinf entry array ends here as code 3, with no log
				// entry.
				throw SxException.createException(3);
			} catch(Exception e) {
				// Other failures are logged and rethrown.
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// 文字枠を作成する(SxPos)
		/// </summary>
		/// <param name="pnt">文字枠の左下点(SxPos)</param>
		/// <param name="text">文字枠に表示する文字列の配列</param>
		/// <param name="direc">文字方向</param>
		/// <param name="ttype">文字の基準点</param>
		/// <param name="position">文字枠の書きだし位置</param>
		/// <param name="angle">表示角度</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt,string[] text,bool direc,int ttype,int position,double angle) {
			// Fills an SxOptCreateText with the stroke font and forwards to the one-point
			// createText. position goes to opt.position, which that method accepts from 1 to 9.
			SxEntSeg geom;

			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxOptCreateText opt = new SxOptCreateText();
				int i;

				// Copies at most the first twenty strings and drops later ones. A null text array
				// becomes code 3 through the NullReferenceException catch.
				for(i = 0;i < (text.Length < 20 ? text.Length : 20);i++) {
					opt.text[i] = text[i];
				}
				opt.direc = direc;
				opt.ttype = ttype;
				opt.position = position;
				opt.angle = angle;
				// This name equals one of the stroke-font names the target method tests, so no
				// local font lookup happens and direc is honored.
				opt.font_name = "ストローク";

				// Validation of ttype, position and the strings happens in the forwarded call.
				geom = createText(pnt,opt);
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
			return geom;
		}

		/// <summary>
		/// 文字枠を作成する(SxPos,2PointMode)
		/// </summary>
		/// <param name="pnt1">文字枠の左下点(SxPos)</param>
		/// <param name="pnt2">文字枠の対角点(SxPos)</param>
		/// <param name="text">文字枠に表示する文字列の配列</param>
		/// <param name="direc">文字方向</param>
		/// <param name="ttype">文字の基準点</param>
		/// <param name="position">文字枠の書き出し位置</param>
		/// <param name="margin">マージン</param>
		/// <param name="angle">表示角度</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt1,SxPos pnt2,string[] text,bool direc,int ttype,int position,double[] margin,double angle) {
			
			// Two-point wrapper: position becomes the horizontal placement, accepted from 1 to 4
			// by the target, and the vertical placement is fixed at 1.
			SxEntSeg geom;

			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxOptCreateText opt = new SxOptCreateText();
				int i;

				for(i = 0;i < (text.Length < 20 ? text.Length : 20);i++) {
					opt.text[i] = text[i];
				}
				// Each given margin is copied by index. The target reads indexes 0 to 3 as OVR,
				// UND, LFT and RGT and rejects any negative entry.
				for(i = 0;i < margin.Length;i++) {
					opt.margin[i] = margin[i];
				}
				opt.direc = direc;
				opt.ttype = ttype;
				opt.h_position = position;
				opt.v_position = 1;
				opt.angle = angle;
				opt.font_name = "ストローク";

				geom = createText(pnt1,pnt2,opt);
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
			return geom;
		}

		/// <summary>
		/// 文字枠を作成する(SxPos,フォント)
		/// </summary>
		/// <param name="pnt">文字枠の左下点(SxPos)</param>
		/// <param name="text">文字枠に表示する文字列の配列</param>
		/// <param name="direc">文字方向</param>
		/// <param name="ttype">文字の基準点</param>
		/// <param name="position">文字枠の書き出し位置</param>
		/// <param name="angle">表示角度</param>
		/// <param name="font_name">フォント（指定しない場合は、ストロークフォント）</param>
		/// <param name="bold">文字の強調</param>
		/// <param name="italic">文字の傾斜</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt,string[] text,bool direc,int ttype,int position,double angle,string font_name,bool bold,bool italic) {
			// Same as the first wrapper, but with a caller-chosen font and bold and italic flags.
			// A name other than the stroke names is resolved later by SxSys.getlocalFont.
			SxEntSeg geom;

			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxOptCreateText opt = new SxOptCreateText();
				int i;

				for(i = 0;i < (text.Length < 20 ? text.Length : 20);i++) {
					opt.text[i] = text[i];
				}
				opt.direc = direc;
				opt.ttype = ttype;
				opt.position = position;
				opt.angle = angle;
				// A null font_name fails the stroke comparison in the target and goes to
				// getlocalFont, whose result decides whether code 3 is thrown.
				opt.font_name = font_name;
				opt.bold = bold;
				opt.italic = italic;

				geom = createText(pnt,opt);
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
			return geom;
		}
		
		
		/// <summary>
		/// 文字枠を作成する(SxPos,2PointMode,フォント)
		/// </summary>
		/// <param name="pnt1">文字枠の左下点(SxPos)</param>
		/// <param name="pnt2">文字枠の対角点(SxPos)</param>
		/// <param name="text">文字枠に表示する文字列の配列</param>
		/// <param name="direc">文字方向</param>
		/// <param name="ttype">文字の基準点</param>
		/// <param name="position">文字枠の書き出し位置</param>
		/// <param name="margin">マージン</param>
		/// <param name="angle">表示角度</param>
		/// <param name="font_name">フォント（指定しない場合は、ストロークフォント）</param>
		/// <param name="bold">文字の強調</param>
		/// <param name="italic">文字の傾斜</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt1,SxPos pnt2,string[] text,bool direc,int ttype,int position,double[] margin,double angle,string font_name,bool bold,bool italic) {
			
			// Two-point wrapper with font options; as in the plain two-point wrapper, v_position
			// is fixed at 1.
			SxEntSeg geom;

			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				SxOptCreateText opt = new SxOptCreateText();
				int i;

				for(i = 0;i < (text.Length < 20 ? text.Length : 20);i++) {
					opt.text[i] = text[i];
				}
				for(i = 0;i < margin.Length;i++) {
					opt.margin[i] = margin[i];
				}
				opt.direc = direc;
				opt.ttype = ttype;
				opt.h_position = position;
				opt.v_position = 1;
				opt.angle = angle;
				opt.font_name = font_name;
				opt.bold = bold;
				opt.italic = italic;

				// Font resolution, margin checks and string checks all happen in the forwarded
				// call.
				geom = createText(pnt1,pnt2,opt);
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
			return geom;
		}



		/// <summary>
		/// 注記を作成する(2Point)
		/// </summary>
		/// <param name="pnt1">注記枠の追加点</param>
		/// <param name="pnt2">注記枠の追加点</param>
		/// <param name="opt">文字枠作成時のオプションクラス</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt1,SxPos pnt2,SxOptCreateText opt) {
			// Builds a ;NOTE;RCHR note placed by two corner points, with margins, placement
			// keywords and a table type, then one Base64 card per text line.
			SxCom com;
			string[] cmds;
			int i = 0;
			int j = 0;
			int k = 0;
			// Lookup tables turn option numbers into keywords: chrd by direc, head1 by h_position,
			// head2 by v_position and type by ttype. The range checks below keep index 0 and the
			// empty head2 slots from being reached.
			string[] chrd = new string[]{"HOR","VER"};
			string[] head1 = new string[]{"","AUTO","CENT","LEFT","RIGHT"};
			string[] head2 = new string[]{"","AUT2","MID","","","TOP","BTM"};
			string[] type = new string[]{"","TBL1","TBL2","TBL3","TBLD"};
		
			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				cmds = new string[100];
				com = SxSys.getSxCom();
				
				// ttype 1 to 4 selects TBL1, TBL2, TBL3 or TBLD.
				if(opt.ttype < 1 || opt.ttype > 4) {
					throw SxException.createException(3);	
				}
				
				//注記枠位置の整合性をチェックする
				if(opt.h_position != 1 && opt.h_position != 2 && opt.h_position != 3 && opt.h_position != 4) {
					// h_position 1 to 4 maps to AUTO, CENT, LEFT or RIGHT.
					throw SxException.createException(3);
				}
				// The vertical placement accepts only 1, 2, 5 and 6, which map to AUT2, MID, TOP
				// and BTM.
				if(opt.v_position != 1 && opt.v_position != 2 && opt.v_position != 5 && opt.v_position != 6) {
					throw SxException.createException(3);
				}
				//フォントのチェック
				if(opt.font_name != "ストローク" && opt.font_name != "Stroke") {
					// Any font other than the two stroke names is replaced in opt by the name
					// getlocalFont returns, so the caller's option object is changed. A null
					// result gives code 3.
					opt.font_name = SxSys.getlocalFont(opt.font_name);
					if(opt.font_name == null) {
						throw SxException.createException(3);	
					}
				}
							
				//マージンの整合性をチェックする
				for(i = 0;i < opt.margin.Length;i++) {
					// Any negative margin rejects the call with code 3.
					if(opt.margin[i] < 0) {
						throw SxException.createException(3);
					}
				}
				//文字列と文字列の個数の整合性をチェックする
				for(i = 0;i < opt.text.Length;i++) {
					// Lines are counted from the start up to the first null or empty entry, at
					// most twenty; later entries are neither checked nor sent. For {"A", "B",
					// null, "C"}, k is 2. A counted line longer than 80 characters throws code 26.
					if(opt.text[i] == null || opt.text[i] == "") {
						break;
					} else if(opt.text[i].Length > 80) {
						throw SxException.createException(26);
					} else {
						k++;
					}
					if(k == 20) {
						break;
					}
				}
				if(k == 0) {	//文字列が無ければエラー
					throw SxException.createException(3);				
				}
				
				//アスキーカードを作成する
				//２点指定の注記タイトルカードの作成
				cmds[j++] = ";NOTE;RCHR";
				// Stroke text runs horizontally or vertically from direc, with true giving HOR;
				// any other font is always written horizontally.
				if(opt.font_name == "ストローク" || opt.font_name == "Stroke") {
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, ";{0}",chrd[(opt.direc ? 0 : 1)]);
				} else {
					cmds[j++] = ";HOR";
				}
				// For h_position 3, v_position 5 and ttype 1 this card is ";LEFT;TOP;TBL1".
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ";{0};{1};{2}",head1[opt.h_position],head2[opt.v_position],type[opt.ttype]);
				// Margins are read from indexes 0 to 3, so opt.margin needs at least four entries.
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".OVR {0:F8}",opt.margin[0]);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".UND {0:F8}",opt.margin[1]);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".LFT {0:F8}",opt.margin[2]);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".RGT {0:F8}",opt.margin[3]);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",opt.angle);

				//位置カードの作成
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt1.x,pnt1.y,pnt1.z);
				// Both corner points go out as position cards in the order given.
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt2.x,pnt2.y,pnt2.z);
				
				//文字情報カードの作成
				cmds[j++] = "..CODFLG /1/";
				// The line count is sent twice, as NUMLIN with a LIN suffix and as FNTNUM; three
				// lines give "..NUMLIN /3LIN/" and "..FNTNUM /3/".
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",k);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",k);
				//フォントカードの作成
				if(opt.font_name == "ストローク" || opt.font_name == "Stroke") {
					// The stroke font sends type 0, name OFF, and italic and bold off, so opt.bold
					// and opt.italic matter only for other fonts.
					cmds[j++] = "..FNTTYP /0/";
					cmds[j++] = "..FNTNAM /OFF/";
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);
				} else {
					cmds[j++] = "..FNTTYP /1/";
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/",opt.font_name);
					if(opt.italic) {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",1);
					} else {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);
					}
					if(opt.bold) {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",1);
					} else {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);
					}
				}
				
				// FNTHIT is always 4, whatever the options.
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);
				
				for(i=0;i<k;i++) {
					// Each counted line is converted by SxSys.StringToBase64String and numbered
					// with two digits, STRI01 up to STRI20, which keeps the script well inside the
					// 100-slot array.
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/",i+1,SxSys.StringToBase64String(opt.text[i]));
				}
				
				//アスキーカードの終了
				cmds[j++] = ";@JVEND";
	
				//返却メッセージの交換
				com.exec(cmds,true);
				// The created note is read back from the same SxCom after exec.
				return (SxEntSeg)com.getEnt();
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		} 


		/// <summary>
		/// 注記を作成する
		/// </summary>
		/// <param name="pnt">注記枠の追加点</param>
		/// <param name="opt">文字枠作成時のオプションクラス</param>
		/// <returns>正常終了時の生成エンティティ</returns>
		public static SxEntSeg createText(SxPos pnt,SxOptCreateText opt) {
			// Builds a ;NOTE;PCHR note anchored at one point, with a nine-way placement keyword
			// and no margins. Otherwise the checks and cards match the two-point method.
			SxCom com;
			string[] cmds;
			int i = 0;
			int j = 0;
			int k = 0;
			string[] chrd = new string[]{"HOR","VER"};
			// head1 maps position 1 to 9 onto LT, CT, RT, LC, CC, RC, LB, CB and RB.
			string[] head1 = new string[]{"","LT","CT","RT","LC","CC","RC","LB","CB","RB"};
			string[] type = new string[]{"","TBL1","TBL2","TBL3","TBLD"};
		
			try {
				if((SxSys.isViewer() == 1) && SxSys.check_viewer) {
					throw SxException.createException(33);
				}
				cmds = new string[100];
				com = SxSys.getSxCom();
			
				if(opt.ttype < 1 || opt.ttype > 4) {
					throw SxException.createException(3);	
				}
			
				//注記枠位置の整合性をチェックする
				if(opt.position < 1 || opt.position > 9) {
					// A position outside 1 to 9 would index past head1, so it is rejected here
					// with code 3.
					throw SxException.createException(3);	
				}
			
				//フォントのチェック
				if(opt.font_name != "ストローク" && opt.font_name != "Stroke") {
					// As in the two-point method, a non-stroke font name in opt is overwritten
					// with the local font name, and null means code 3.
					opt.font_name = SxSys.getlocalFont(opt.font_name);
					if(opt.font_name == null) {
						throw SxException.createException(3);	
					}
				}
			
				//文字列と文字列の個数の整合性をチェックする
				for(i = 0;i < opt.text.Length;i++) {
					// Same counting rule: consecutive non-empty lines from the start, at most
					// twenty, each no longer than 80 characters.
					if(opt.text[i] == null || opt.text[i] == "") {
						break;
					} else if(opt.text[i].Length > 80) {
						throw SxException.createException(26);
					} else {
						k++;
					}
					if(k == 20) {
						break;
					}
				}
				if(k == 0) {	//文字列が無ければエラー
					throw SxException.createException(3);				
				}
				
				//アスキーカードを作成する
				//注記タイトルカードの作成
				cmds[j++] = ";NOTE;PCHR";
				if(opt.font_name == "ストローク" || opt.font_name == "Stroke") {
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, ";{0}",chrd[(opt.direc ? 0 : 1)]);
				} else {
					cmds[j++] = ";HOR";
				}
				// Only placement and table type follow the title; position 5 with ttype 4 gives
				// ";CC;TBLD".
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ";{0};{1}",head1[opt.position],type[opt.ttype]);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",opt.angle);
			
				//位置カードの作成
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",pnt.x,pnt.y,pnt.z);
				
				//文字情報カードの作成
				cmds[j++] = "..CODFLG /1/";
				// NUMLIN and FNTNUM both carry the counted line count k.
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0:D}LIN/",k);
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0:D}/",k);
				//フォントカードの作成
				if(opt.font_name == "ストローク" || opt.font_name == "Stroke") {
					cmds[j++] = "..FNTTYP /0/";
					cmds[j++] = "..FNTNAM /OFF/";
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);
				} else {
					cmds[j++] = "..FNTTYP /1/";
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/",opt.font_name);
					if(opt.italic) {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",1);
					} else {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0:D}/",0);
					}
					if(opt.bold) {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",1);
					} else {
						cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0:D}/",0);
					}
				}
			
				cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0:D}/",4);
				
				for(i=0;i<k;i++) {
					// Only the k counted lines are sent, each Base64-converted under STRI01
					// onward.
					cmds[j++] = string.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/",i+1,SxSys.StringToBase64String(opt.text[i]));
				}
			
				//アスキーカードの終了
				cmds[j++] = ";@JVEND";
	
				//返却メッセージの交換
				com.exec(cmds,true);
				// The entity that SxCom reports after running the script is returned as an
				// SxEntSeg.
				return (SxEntSeg)com.getEnt();
			} catch(SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (NullReferenceException) {
				throw SxException.createException(3);
			} catch(Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
	}
}
