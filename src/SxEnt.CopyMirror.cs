/*
 * Mirror-copies, scale-copies, and moves, rotates or mirrors drawing entities in place by
 * assembling a text command script line by line and handing it to the SxCom object returned by
 * SxSys.getSxCom. Every public method first refuses to run when SxSys.isViewer() returns 1 and
 * SxSys.check_viewer is set, and the shorter overloads repeat that check before delegating with
 * part set to false or with points derived from a vector. Each script keeps one order: a command
 * header, @ION/@IOFF option toggles, the target ids in @WINID or @GRPID blocks, @GO, the geometric
 * arguments, and a closing @JVEND. Single-entity methods may read a result back from SxCom's
 * result lists after exec, while the array forms return nothing; each exception caught is logged
 * through SxException.writeLog and rethrown.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace sxnet
{
  public abstract partial class SxEnt
  {
        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した３点を通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="plane_pnt1">３次元座標 (必須) 作図平面指定点１</param>
        /// <param name="plane_pnt2">３次元座標 (必須) 作図平面指定点２</param>
        /// <param name="plane_pnt3">３次元座標 (必須) 移動方向指定点</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <returns>複製図形</returns>
        public SxEnt copyMirror(SxPos plane_pnt1, SxPos plane_pnt2,SxPos plane_pnt3, bool attr,bool layer,bool group)
        {
                // Viewer guard: when isViewer() reports 1 and check_viewer is on, RZERR_CMDVIEWER
                // is thrown before any script is built or sent.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Delegates to the seven-argument instance overload with part set to false, so its
                // CLA toggle is sent as @IOFF.
                return copyMirror(plane_pnt1,plane_pnt2,plane_pnt3,attr,layer,group,false);
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した３点を通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="plane_pnt1">３次元座標 (必須) 作図平面指定点１</param>
        /// <param name="plane_pnt2">３次元座標 (必須) 作図平面指定点２</param>
        /// <param name="plane_pnt3">３次元座標 (必須) 移動方向指定点</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        public static void copyMirror(SxEnt[] entlist, SxPos plane_pnt1, SxPos plane_pnt2,
                                      SxPos plane_pnt3, bool attr,bool layer,bool group,bool part)
        {
                // Both catch blocks below only log and rethrow, so a caller sees the same
                // exception object after it has been written to the log.
                try
                {
                    // Repeated here because this static overload can be called directly as well as
                    // through the wrapper without part.
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Sized from the entity count plus 20: groups take one line each and other
                    // entities roughly one line per five ids, so the fixed header, @GO, point,
                    // select and end lines fit in the extra 20 slots.
                    string[] str = new String[entlist.Length + 20];
                    // One SxCom instance is fetched up front and the whole script is passed to it
                    // in a single exec call at the end.
                    SxCom com = SxSys.getSxCom();
                    // n is the write cursor: a finished line is stored with str[n++], while a line
                    // assembled over several statements is written at str[n] and n is advanced
                    // afterwards.
                    int n = 0;

                    // The array is reset through SxSys.clear_str before filling; any slot the code
                    // does not write afterwards keeps what clear_str left there.
                    SxSys.clear_str(str);
                    // Header line naming the mirror-copy command, with FEATURE and DEL switched
                    // off for this run.
                    str[n++] = ";COPY5;MIR;@IOFF FEATURE;@IOFF DEL";
                    // The options line is concatenated in the fixed order ATR, LAY, GRM, CLA,
                    // HSCH. With attr true and the other flags false it becomes ";@ION ATR;@IOFF
                    // LAY;@IOFF GRM;@IOFF CLA;@IOFF HSCH".
                    if(attr == true) str[n]   = ";@ION ATR";
                    else             str[n]   = ";@IOFF ATR";
                    if(layer == true) str[n] += ";@ION LAY";
                    else              str[n] += ";@IOFF LAY";
                    if(group == true) str[n] += ";@ION GRM";
                    else              str[n] += ";@IOFF GRM";
                    // The part flag controls CLA; the shorter overloads always pass false here.
                    if(part == true) str[n] += ";@ION CLA";
                    else             str[n] += ";@IOFF CLA";
                    // HSCH is switched off whatever flags the caller passes.
                    str[n] += ";@IOFF HSCH";
                    // Only now does the cursor move past the options line, because the line was
                    // built with += on str[n].
                    n++;

                    // The input is split because groups are addressed with @GRPID and all other
                    // entities with @WINID; the code treats a null list as "no entities of that
                    // kind".
                    SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                    SxEntGrp[] tmpGrpList = getGrpList(entlist);
                    if(tmpNotGrpList != null)
                    {
                        // Only the first non-group entity is tested with is3d; the rest of the
                        // list is passed on without that check.
                        if(!tmpNotGrpList[0].is3d)
                            throw SxException.createException(SxException.RZERR_CMDNOT3D);
                        // The first id sits on the @WINID line itself; the remaining ids follow on
                        // separate lines.
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                        // Groups the remaining ids five per line. With 12 ids, ids 1–4 go to the
                        // slot after @WINID, j=5 starts a new slot for ids 5–9, and j=10 starts
                        // another for ids 10–11.
                        for(int j=1;j<tmpNotGrpList.Length;j++)
                        {
                            // At every multiple of five the cursor advances and the new slot is
                            // reset to an empty string before ids are appended to it.
                            if(j%5==0)
                            {
                                n++;
                                str[n] = "";
                            }
                            // Each id is followed by a space so that ids appended to the same line
                            // stay separated.
                            str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                        }
                        // Steps past the last id line. With a single id the loop never runs, so
                        // the slot after @WINID is left as clear_str set it, and IDEND goes one
                        // slot further on.
                        n++;
                        // IDEND closes the @WINID id list; the leading space separates it from the
                        // last id.
                        str[n++] = " IDEND";
                    }
                    // Each group gets a complete, self-closed @GRPID … IDEND line of its own
                    // instead of sharing a batched list.
                    if(tmpGrpList != null)
                    {
                        // As with the non-group list, only the first group's is3d is tested.
                        if(!tmpGrpList[0].is3d)
                            throw SxException.createException(SxException.RZERR_CMDNOT3D);
                        for(int j=0;j<tmpGrpList.Length;j++)
                            str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                    }
                    // @GO ends the selection part; the lines after it supply the mirror-plane
                    // points.
                    str[n++] = "@GO";
                    // Points are written with eight decimals using the invariant culture, so the
                    // decimal separator is always a period. For example, x = 1.5 is written as "X
                    // 1.50000000". The three lines are sent in the order of the parameters.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                              plane_pnt1.x, plane_pnt1.y, plane_pnt1.z);

                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                              plane_pnt2.x, plane_pnt2.y, plane_pnt2.z);
                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                              plane_pnt3.x, plane_pnt3.y, plane_pnt3.z);
                    // The .SELECT-NUM /0/ line is sent only when group is true; otherwise nothing
                    // takes that position and the terminator follows directly.
                    if(group == true)
                        str[n++] = ".SELECT-NUM /0/";
                    // Terminator line that closes the script.
                    str[n++] = ";@JVEND";

                    // The list form passes false as the third argument to exec and reads no result
                    // lists afterwards, which is why it returns void.
                    com.exec(str,true,false);
                }
                catch(SxException ex)
                {
                    // SxException is caught first, but both catch blocks do the same thing: log,
                    // then rethrow.
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    // Any other exception, such as an index or null error while building the
                    // script, is logged the same way and rethrown.
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        ///<summary>ウインドウ情報取得</summary>
        ///<returns>ウインドウ情報</returns>
        internal SxWindow[] getWindow2()
        {
            // Queries the window information for this entity's id and sorts the windows that come
            // back into a fixed two-slot array.
            try
            {
                // Ten slots are allocated, but only the first two are filled.
                string[] str = new string[10];
                SxCom xcom = SxSys.getSxCom();
                int n = 0;
                SxSys.clear_str(str);
                // Query line asking for KIND 15 data of the entity whose id is this object's id.
                str[n++] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 15 .ENTID {0} :",id);
                str[n++] = ";@JVEND";
                // Uses the two-argument exec, after which the window and window-info lists are
                // read from the same SxCom object.
                xcom.exec(str,false);
                // Slot 0 receives a window whose info has vs set, and slot 1 receives one whose
                // info has wf set.
                SxWindow[] winlist = new SxWindow[2];
                // The two lists are read from SxCom right after exec.
                SxWindow[] tmp_winlist = xcom.getWindowList();
                // The info list is indexed with the same i as the window list, so its entries are
                // expected to line up with the windows one for one.
                SxInfWindow[] tmp_obj = xcom.getInfWindowList();
                if(tmp_winlist != null)
                {
                    // If several windows match the same slot, the later one overwrites the
                    // earlier. A window whose info has both vs and wf set goes only to slot 0,
                    // because vs is tested first.
                    for(int i=0;i<tmp_winlist.Length;i++)
                    {
                        if(tmp_obj[i].vs!=null)
                            winlist[0] = tmp_winlist[i];
                        else if(tmp_obj[i].wf!=null)
                            winlist[1] = tmp_winlist[i];
                    }
                }
                // A slot stays null if no window matched it; if tmp_winlist is null, both slots
                // are null.
                return winlist;
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した３点を通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="plane_pnt1">３次元座標 (必須) 作図平面指定点１</param>
        /// <param name="plane_pnt2">３次元座標 (必須) 作図平面指定点２</param>
        /// <param name="plane_pnt3">３次元座標 (必須) 移動方向指定点</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        public static void copyMirror(SxEnt[] entlist, SxPos plane_pnt1, SxPos plane_pnt2,
                                      SxPos plane_pnt3, bool attr,bool layer,bool group)
        {
                // Guard repeated before delegating, so the viewer error is raised from this
                // overload itself.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Forwards to the list form with part set to false.
                copyMirror(entlist, plane_pnt1, plane_pnt2,
                           plane_pnt3, attr,layer,group, false);
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した位置・べクトルを通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点(作図平面指定１点目) </param>
        /// <param name="vec">３次元ベクトル (必須) 法線ベクトル</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <returns>複製図形</returns>
        public SxEnt copyMirror(SxPos pnt, SxVec vec, bool attr,bool layer,bool group,bool part)
        {
            // Turns the point-and-normal description of the mirror plane into three points on that
            // plane and reuses the three-point instance overload.
            try
            {
                // Viewer guard, placed inside try so that its exception is also logged by the
                // catch blocks below.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // The normalization is done on a new SxVec built from vec, not on the parameter
                // itself.
                SxVec vec2 = new SxVec(vec);
                vec2.normalize();
                // If the normalized vector does not pass isNormal, RZERR_NOPAR is thrown and no
                // script is sent.
                if(!vec2.isNormal())
                    throw SxException.createException(SxException.RZERR_NOPAR);

                // vecX and vecY will be two directions lying in the mirror plane; posX and posY
                // are pnt shifted along each of them.
                SxVec vecX = new SxVec();
                SxVec vecY = new SxVec();

                SxPos posX = new SxPos();
                SxPos posY = new SxPos();

                // Chooses a direction perpendicular to the normal. If the normal has a noticeable
                // x or y part (above 1e-08), the first formula is used; a normal along z alone,
                // such as (0,0,1), takes the else branch.
                if(Math.Abs(vec2.x) > 1e-08 || Math.Abs(vec2.y) > 1e-08)
                {
                    // (-y, x, 0) has a zero dot product with (x, y, z): -y·x + x·y + 0·z = 0. For
                    // example, a normal (0,1,0) gives vecX = (-1,0,0).
                    vecX.x =  -vec2.y;
                    vecX.y =   vec2.x;
                    vecX.z =  0;
                }
                else
                {
                    // (-z, 0, x) is also perpendicular: -z·x + 0 + x·z = 0. A normal (0,0,1) gives
                    // vecX = (-1,0,0).
                    vecX.x = -vec2.z;
                    vecX.y =  0;
                    vecX.z =  vec2.x;
                }
                // Rescales vecX to unit length. For a normal (0.6,0,0.8), the first branch gives
                // (0,0.6,0), which becomes (0,1,0) here.
                vecX.normalize();
                // The second in-plane direction is the cross product of the normal and vecX, so
                // posY is not on the line through pnt and posX.
                vecY = SxVec.cross(vec2, vecX);

                // posX is one unit from pnt along vecX. With pnt (10,0,0) and normal (1,0,0): vecX
                // = (0,1,0), so posX = (10,1,0).
                posX.x = pnt.x+vecX.x;
                posX.y = pnt.y+vecX.y;
                posX.z = pnt.z+vecX.z;

                // posY is pnt shifted by vecY, in the same way as posX.
                posY.x = pnt.x+vecY.x;
                posY.y = pnt.y+vecY.y;
                posY.z = pnt.z+vecY.z;

                // pnt, posX and posY are passed in that order as the three plane points.
                return this.copyMirror(pnt,posX,posY,attr,layer,group,part);
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した位置・べクトルを通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点(作図平面指定１点目) </param>
        /// <param name="vec">３次元ベクトル (必須) 法線ベクトル</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <returns>複製図形</returns>
        public SxEnt copyMirror(SxPos pnt, SxVec vec, bool attr,bool layer,bool group)
        {
                // Guard repeated before delegating with part set to false.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Forwards to the point-and-vector overload above, which also checks the vector.
                return copyMirror(pnt, vec, attr,layer,group,false);
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した位置・べクトルを通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点(作図平面指定１点目) </param>
        /// <param name="vec">３次元ベクトル (必須) 法線ベクトル</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        public static void copyMirror(SxEnt[] entlist, SxPos pnt, SxVec vec, bool attr,bool layer,bool group,bool part)
        {
            // Same construction as the instance point-and-vector overload, applied to a whole
            // entity list.
            try
            {
                // The viewer check sits inside try here, so a refusal is logged before it
                // propagates.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                SxVec vec2 = new SxVec(vec);
                vec2.normalize();
                // A vector rejected by isNormal stops the call with RZERR_NOPAR before any entity
                // is touched.
                if(!vec2.isNormal())
                    throw SxException.createException(SxException.RZERR_NOPAR);

                SxVec vecX = new SxVec();
                SxVec vecY = new SxVec();

                SxPos posX = new SxPos();
                SxPos posY = new SxPos();

                // Same 1e-08 test as the instance form: any noticeable x or y component selects
                // (-y, x, 0).
                if(Math.Abs(vec2.x) > 1e-08 || Math.Abs(vec2.y) > 1e-08)
                {
                    vecX.x =  -vec2.y;
                    vecX.y =   vec2.x;
                    vecX.z =  0;
                }
                else
                {
                    // A normal lying along z alone is handled with (-z, 0, x), which avoids the
                    // zero vector the first formula would give.
                    vecX.x = -vec2.z;
                    vecX.y =  0;
                    vecX.z =  vec2.x;
                }
                // vecX is normalized before use, so posX ends up at unit distance from pnt.
                vecX.normalize();
                // The second direction comes from the cross product of the normal and vecX.
                vecY = SxVec.cross(vec2, vecX);

                // The point pnt + vecX is the second plane point.
                posX.x = pnt.x+vecX.x;
                posX.y = pnt.y+vecX.y;
                posX.z = pnt.z+vecX.z;

                // The point pnt + vecY is the third plane point.
                posY.x = pnt.x+vecY.x;
                posY.y = pnt.y+vecY.y;
                posY.z = pnt.z+vecY.z;

                // Hands the three derived points to the static three-point list overload, passing
                // part through.
                copyMirror(entlist, pnt, posX, posY, attr,layer,group,part);
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定した位置・べクトルを通る平面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点(作図平面指定１点目) </param>
        /// <param name="vec">３次元ベクトル (必須) 法線ベクトル</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        public static void copyMirror(SxEnt[] entlist, SxPos pnt, SxVec vec, bool attr,bool layer,bool group)
        {
                // Guard repeated before delegating.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Delegates with part set to false.
                copyMirror(entlist,pnt, vec, attr,layer,group, false);
        }



        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定したサーフェス面に対して対象に複製を作成します。<br/>
        /// このコマンドの中の一定方向ベクトルの指定は、<br/>
        /// 「ノッチ方向への３０度の傾きの方向ベクトルを指定」<br/>
        /// コマンドを使用し指定します。
        /// </summary>
        /// <param name="face">対称複製平面</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <returns>複製図形</returns>
        public SxEnt copyMirror(SxFace face, bool attr,bool layer,bool group,bool part)
        {
            // Mirrors this entity about a planar face, picked at its center point, and returns the
            // new entity read back from SxCom.
            try
            {
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Fifteen slots are allocated, but only indices 0–6 are written.
                string[] str = new String[15];
                SxCom com = SxSys.getSxCom();
                SxEnt rtnEnt = null;
                // This entity must pass is3d, otherwise RZERR_CMDNOT3D is thrown.
                if(!this.is3d)
                    throw SxException.createException(SxException.RZERR_CMDNOT3D);
                // Only faces whose face_type equals SxGeom.TYPE_PLANE are accepted; any other face
                // type throws RZERR_NOPAR.
                if(face.face_type != SxGeom.TYPE_PLANE)
                    throw SxException.createException(SxException.RZERR_NOPAR);
                // The center point of the face becomes the pick coordinate in the @PICKID line.
                SxPos pnt1 = face.getCenterPoint();

                SxSys.clear_str(str);
                str[0] = ";COPY5;MIR;@IOFF FEATURE;@IOFF DEL";
                // Fixed slot 1 holds the toggles ATR, LAY, GRM and CLA in parameter order,
                // followed by HSCH switched off.
                if(attr == true) str[1]  = ";@ION ATR";
                else             str[1]  = ";@IOFF ATR";
                if(layer == true) str[1] += ";@ION LAY";
                else              str[1] += ";@IOFF LAY";
                if(group == true) str[1] += ";@ION GRM";
                else              str[1] += ";@IOFF GRM";
                if(part == true) str[1] += ";@ION CLA";
                else             str[1] += ";@IOFF CLA";
                str[1] += ";@IOFF HSCH";

                // A group is addressed by @GRPID and every other entity by @WINID, each closed
                // with IDEND on the same line.
                if(this is SxEntGrp)
                    str[2] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    str[2] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                str[3] = "@GO";
                // The face is identified by its id, prmno, faceno and csgsol, followed by the
                // center point with eight decimals.
                str[4] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                        face.id, face.prmno,face.faceno,
                                        face.csgsol, pnt1.x,pnt1.y,pnt1.z);
                // When group is false, slot 5 is left as clear_str set it, and the terminator
                // stays at slot 6.
                if(group == true)
                    str[5] = ".SELECT-NUM /0/";
                str[6] = ";@JVEND";

                // Uses the two-argument exec; the new entity is then read from the result lists.
                com.exec(str,true);

                // The result list is chosen by the runtime subtype of this entity, so the returned
                // copy matches the kind of the source.
                SxEnt[] getEnt = null;
                if(this is SxEntSeg)
                {
                    // A segment with type 87 is read from getEntFCList; any other segment is read
                    // from getEntSegList.
                    if(type == 87)
                        getEnt = com.getEntFCList();
                    else
                        getEnt = com.getEntSegList();
                }
                else if(this is SxEntPart)
                    getEnt = com.getEntPartList();
                else if(this is SxEntRPart)
                    getEnt = com.getEntRPartList();
                else if(this is SxEntRefer)
                    getEnt = com.getEntReferList();
                else if(this is SxEntGrp)
                    getEnt = null;
                // Only the first entry of the chosen list is returned. Groups, and any subtype not
                // listed above, leave getEnt null.
                if(getEnt != null)
                    rtnEnt = getEnt[0];
                // The result can be null, for example when a group is mirrored or the chosen list
                // is null.
                return rtnEnt;
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定したサーフェス面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="face">対称複製平面</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// ※このコマンドの中の一定方向ベクトルの指定は、
        /// 「ノッチ方向への３０度の傾きの方向ベクトル」 を指定するコマンドを使用し指定します。
        /// <returns>複製図形</returns>
        public SxEnt copyMirror(SxFace face, bool attr,bool layer,bool group)
        {
                // Guard repeated before delegating.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Delegates with part set to false.
                return copyMirror(face, attr,layer,group,false);
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定したサーフェス面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="entlist">複製する図形の配列</param>
        /// <param name="face">対称複製平面</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        ///このコマンドの中の一定方向ベクトルの指定は、<br/>
        /// 「ノッチ方向への３０度の傾きの方向ベクトルを指定」コマンドを使用し指定します。
        public static void copyMirror(SxEnt[] entlist, SxFace face, bool attr,
                                      bool layer,bool group,bool part)
        {
            // List form of the face mirror: same plane check, with ids batched as in the
            // three-point list overload.
            try
            {
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Sized as entity count plus 20, enough for the batched id lines and the fixed
                // lines.
                string[] str = new String[entlist.Length + 20];
                SxCom com = SxSys.getSxCom();
                int n = 0;

                // The plane check happens before any line is written, so a non-planar face sends
                // nothing.
                if(face.face_type != SxGeom.TYPE_PLANE)
                    throw SxException.createException(SxException.RZERR_NOPAR);
                // The face center is computed once and written into the pick line after @GO.
                SxPos pnt1 = face.getCenterPoint();

                SxSys.clear_str(str);
                // As in the other mirror-copy scripts, this header switches FEATURE and DEL off.
                str[n++] = ";COPY5;MIR;@IOFF FEATURE;@IOFF DEL";
                // The options line is assembled at str[n] and the cursor advances only after HSCH
                // is appended.
                if(attr == true) str[n]   = ";@ION ATR";
                else             str[n]   = ";@IOFF ATR";
                if(layer == true) str[n] += ";@ION LAY";
                else              str[n] += ";@IOFF LAY";
                if(group == true) str[n] += ";@ION GRM";
                else              str[n] += ";@IOFF GRM";
                if(part == true) str[n] += ";@ION CLA";
                else             str[n] += ";@IOFF CLA";
                str[n] += ";@IOFF HSCH";
                n++;

                // Groups and non-groups are separated because the two id forms cannot share one
                // list.
                SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                SxEntGrp[] tmpGrpList = getGrpList(entlist);
                if(tmpNotGrpList != null)
                {
                    // Only the first non-group entity is tested with is3d.
                    if(!tmpNotGrpList[0].is3d)
                        throw SxException.createException(SxException.RZERR_CMDNOT3D);
                    // The first id opens the @WINID line; later ids follow five per line.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                    // With 7 ids, ids 1–4 share one line and ids 5–6 start the next.
                    for(int j=1;j<tmpNotGrpList.Length;j++)
                    {
                        if(j%5==0)
                        {
                            n++;
                            str[n] = "";
                        }
                        str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                    }
                    // Steps past the final id line before writing the closing IDEND.
                    n++;
                    str[n++] = " IDEND";
                }
                if(tmpGrpList != null)
                {
                    // Only the first group is tested with is3d; each group then gets its own
                    // @GRPID line.
                    if(!tmpGrpList[0].is3d)
                        throw SxException.createException(SxException.RZERR_CMDNOT3D);
                    for(int j=0;j<tmpGrpList.Length;j++)
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                }
                // The mirror face is given after @GO, in place of the three points used by the
                // three-point overloads.
                str[n++] = "@GO";
                // The pick line has the same format as in the instance overload: face identifiers,
                // then the center point with eight decimals.
                str[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                        face.id, face.prmno,face.faceno,
                                        face.csgsol, pnt1.x,pnt1.y,pnt1.z);
                // The selection line is written only when group is true.
                if(group == true)
                    str[n++] = ".SELECT-NUM /0/";
                str[n++] = ";@JVEND";

                // Runs the script with false as the third argument; no result is read back.
                com.exec(str,true,false);
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// 対称複製
        /// 指定したサーフェス面に対して対象に複製を作成します。
        /// </summary>
        /// <param name="face">対称複製平面</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// ※このコマンドの中の一定方向ベクトルの指定は、
        /// 「ノッチ方向への３０度の傾きの方向ベクトル」 を指定するコマンドを使用し指定します。
        public static void copyMirror(SxEnt[] entlist, SxFace face, bool attr,bool layer,bool group)
        {
            // Guard repeated before delegating.
            if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                throw SxException.createException(SxException.RZERR_CMDVIEWER);

            // Forwards to the list form above with part set to false.
            copyMirror(entlist, face, attr,layer,group,false);
        }

        /// <summary>
        ///     div:プロパティ
        ///     スケール複製
        /// 指定された拡大率にて、指定された図形の複製を作成します。<br/>
        /// パートの場合、原点が指定された拡大率にて拡大コピーが実行され<br/>
        /// コピーされた図形の線属性及びパラメータは指定された拡大率により拡大、パートの座標は元となる図形の<br/>
        /// 原点の座標情報を拡大したものに、原点(0,0)を加算した値を配置し、コピーを実行します。<br/>
        /// 原点(0,0)にパートの原点が配置される為、パートの場合、原点(0,0)中心に拡大コピーされます。
        /// </summary>
        /// <param name="pnt">拡大中心点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <param name="dim_val">寸法法値のコピー(true:する, false: しない)</param>
        /// <param name="text_size">文字サイズのコピー(true:する, false: しない)</param>
        /// <returns>拡大複製図形</returns>
        public SxEnt copyScale(SxPos pnt, double scale,bool attr,bool layer,bool group,
                                bool dim_val,bool text_size,bool part)
        {
            // Scales a copy of this entity about pnt by scale and returns the copy read back from
            // SxCom.
            try
            {
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Ten slots are allocated; indices 0–7 are written, with slot 6 written only for
                // groups.
                string[] str = new String[10];
                SxCom com = SxSys.getSxCom();
                SxEnt rtnEnt = null;

                SxSys.clear_str(str);
                // This entity must pass is3d, otherwise RZERR_CMDNOT3D is thrown.
                if(!this.is3d)
                    throw SxException.createException(SxException.RZERR_CMDNOT3D);
                // Header for the scale copy; FEATURE and DEL are switched off, as in the mirror
                // copies.
                str[0] = ";COPY5;SCL;@IOFF FEATURE;@IOFF DEL";
                // The toggle order is ATR, LAY, GRM, SCH, MCH, CLA, then HSCH off. For example,
                // all flags true except part gives ";@ION ATR;@ION LAY;@ION GRM;@ION SCH;@ION
                // MCH;@IOFF CLA;@IOFF HSCH".
                if(attr == true)        str[1]  = ";@ION ATR";
                else                    str[1]  = ";@IOFF ATR";
                if(layer == true)       str[1] += ";@ION LAY";
                else                    str[1] += ";@IOFF LAY";
                if(group == true)       str[1] += ";@ION GRM";
                else                    str[1] += ";@IOFF GRM";
                // dim_val maps to the SCH toggle.
                if(dim_val == true)     str[1] += ";@ION SCH";
                else                    str[1] += ";@IOFF SCH";
                // text_size maps to the MCH toggle.
                if(text_size == true)   str[1] += ";@ION MCH";
                else                    str[1] += ";@IOFF MCH";
                if(part == true) str[1] += ";@ION CLA";
                else             str[1] += ";@IOFF CLA";
                str[1] += ";@IOFF HSCH";

                // Groups are addressed by @GRPID and other entities by @WINID.
                if(this is SxEntGrp)
                    str[2] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    str[2] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                str[3] = "@GO";                                         // 実行
                // The scale center is written with eight decimals and closed with " ,".
                str[4] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                        pnt.x, pnt.y, pnt.z);
                // The scale factor is also written with eight decimals. For example, 2 becomes
                // ".SCL 2.00000000 :".
                str[5] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :",scale);
                // When group is false, slot 6 is left as clear_str set it.
                if(group == true)
                    str[6] = ".SELECT-NUM /0/";
                // This terminator is written without the leading semicolon used by the mirror
                // scripts.
                str[7] = "@JVEND";

                // Two-argument exec, followed by reading the result list.
                com.exec(str,true);

                // The same subtype dispatch as the face mirror chooses which result list to read.
                SxEnt[] getEnt = null;
                if(this is SxEntSeg)
                {
                    // A segment with type 87 reads the FC list instead of the segment list.
                    if(type == 87)
                        getEnt = com.getEntFCList();
                    else
                        getEnt = com.getEntSegList();
                }
                else if(this is SxEntPart)
                    getEnt = com.getEntPartList();
                else if(this is SxEntRPart)
                    getEnt = com.getEntRPartList();
                else if(this is SxEntRefer)
                    getEnt = com.getEntReferList();
                else if(this is SxEntGrp)
                    getEnt = null;
                // Only the first entry of the chosen list is returned.
                if(getEnt != null)
                    rtnEnt = getEnt[0];
                // Null for groups, for unlisted subtypes, or when the chosen list is null.
                return rtnEnt;
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        ///     スケール複製
        /// 指定された拡大率にて、指定された図形の複製を作成します。<br/>
        /// パートの場合、原点が指定された拡大率にて拡大コピーが実行され<br/>
        /// コピーされた図形の線属性及びパラメータは指定された拡大率により拡大、パートの座標は元となる図形の<br/>
        /// 原点の座標情報を拡大したものに、原点(0,0)を加算した値を配置し、コピーを実行します。<br/>
        /// 原点(0,0)にパートの原点が配置される為、パートの場合、原点(0,0)中心に拡大コピーされます。
        /// </summary>
        /// <param name="pnt">拡大中心点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <param name="dim_val">寸法法値のコピー(true:する, false: しない)</param>
        /// <param name="text_size">文字サイズのコピー(true:する, false: しない)</param>
        /// <returns>拡大複製図形</returns>
        public SxEnt copyScale(SxPos pnt, double scale,bool attr,bool layer,bool group,
                                        bool dim_val, bool text_size)
        {
            // Guard repeated before delegating.
            if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                throw SxException.createException(SxException.RZERR_CMDVIEWER);

            // Delegates with part set to false.
            return copyScale(pnt, scale,attr,layer,group,dim_val,text_size,false);
        }

        /// <summary>
        ///     div:プロパティ
        /// スケール複製
        /// 指定された拡大率にて、指定された図形の複製を作成します。<br/>
        /// パートの場合、原点が指定された拡大率にて拡大コピーが実行され<br/>
        /// コピーされた図形の線属性及びパラメータは指定された拡大率により拡大、パートの座標は元となる図形の<br/>
        /// 原点の座標情報を拡大したものに、原点(0,0)を加算した値を配置し、コピーを実行します。<br/>
        /// 原点(0,0)にパートの原点が配置される為、パートの場合、原点(0,0)中心に拡大コピーされます。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">拡大中心点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <param name="dim_val">寸法法値のコピー(true:する, false: しない)</param>
        /// <param name="text_size">文字サイズのコピー(true:する, false: しない)</param>
        public static void copyScale(SxEnt[] entlist, SxPos pnt, double scale,
                                        bool attr,bool layer,bool group,
                                        bool dim_val, bool text_size,bool part)
        {
            // List form of the scale copy, with ids batched as in the list mirror copies.
            try
            {

                // The viewer check runs inside try, so a refusal is logged.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Entity count plus 20 slots, covering the id lines and the fixed lines.
                string[] str = new String[entlist.Length + 20];
                SxCom com = SxSys.getSxCom();
                int n = 0;

                SxSys.clear_str(str);
                // Scale-copy header, written as a finished line with n++.
                str[n++] = ";COPY5;SCL;@IOFF FEATURE;@IOFF DEL";
                // The options line is assembled at str[n] in the same order as the instance form,
                // and the cursor advances afterwards.
                if(attr == true)        str[n]  = ";@ION ATR";
                else                    str[n]  = ";@IOFF ATR";
                if(layer == true)       str[n] += ";@ION LAY";
                else                    str[n] += ";@IOFF LAY";
                if(group == true)       str[n] += ";@ION GRM";
                else                    str[n] += ";@IOFF GRM";
                if(dim_val == true)     str[n] += ";@ION SCH";
                else                    str[n] += ";@IOFF SCH";
                if(text_size == true)   str[n] += ";@ION MCH";
                else                    str[n] += ";@IOFF MCH";
                if(part == true) str[n] += ";@ION CLA";
                else             str[n] += ";@IOFF CLA";
                str[n] += ";@IOFF HSCH";
                n++;

                // The entities are split into groups and non-groups before the id lines are
                // written.
                SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                SxEntGrp[] tmpGrpList = getGrpList(entlist);
                if(tmpNotGrpList != null)
                {
                    // Only the first non-group entity's is3d is tested.
                    if(!tmpNotGrpList[0].is3d)
                        throw SxException.createException(SxException.RZERR_CMDNOT3D);
                    // The first id opens the @WINID line.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                    // The remaining ids are written five to a line, each followed by a space.
                    for(int j=1;j<tmpNotGrpList.Length;j++)
                    {
                        if(j%5==0)
                        {
                            n++;
                            str[n] = "";
                        }
                        str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                    }
                    n++;
                    str[n++] = " IDEND";
                }
                // Each group gets its own line, after the first group passes the is3d test.
                if(tmpGrpList != null)
                {
                    if(!tmpGrpList[0].is3d)
                        throw SxException.createException(SxException.RZERR_CMDNOT3D);
                    for(int j=0;j<tmpGrpList.Length;j++)
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                }
                // After @GO come the center point and the scale factor.
                str[n++] = "@GO";                                         // 実行
                // The center is written with eight decimals and invariant formatting.
                str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                        pnt.x, pnt.y, pnt.z);
                // Scale factor line with eight decimals.
                str[n++] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :",scale);
                // The selection line is added only when group is true.
                if(group == true)
                    str[n++] = ".SELECT-NUM /0/";
                // Terminator, written without a leading semicolon as in the instance scale.
                str[n++] = "@JVEND";

                // Nothing is read back after this exec.
                com.exec(str,true,false);
            }
            catch(SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch(Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        ///     div:プロパティ
        /// スケール複製
        /// 指定された拡大率にて、指定された図形の複製を作成します。<br/>
        /// パートの場合、原点が指定された拡大率にて拡大コピーが実行され<br/>
        /// コピーされた図形の線属性及びパラメータは指定された拡大率により拡大、パートの座標は元となる図形の<br/>
        /// 原点の座標情報を拡大したものに、原点(0,0)を加算した値を配置し、コピーを実行します。<br/>
        /// 原点(0,0)にパートの原点が配置される為、パートの場合、原点(0,0)中心に拡大コピーされます。
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">拡大中心点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">スキーマ属性のコピー(true:する, false: しない)</param>
        /// <param name="layer">レイヤー属性のコピー(true:する, false: しない)</param>
        /// <param name="group">グループ属性のコピー(true:する, false: しない)</param>
        /// <param name="dim_val">寸法法値のコピー(true:する, false: しない)</param>
        /// <param name="text_size">文字サイズのコピー(true:する, false: しない)</param>
        public static void copyScale(SxEnt[] entlist, SxPos pnt, double scale,
                                        bool attr,bool layer,bool group,
                                        bool dim_val, bool text_size)
        {
            // Guard repeated before delegating.
            if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                throw SxException.createException(SxException.RZERR_CMDVIEWER);

            // Delegates with part set to false.
            copyScale(entlist, pnt, scale, attr, layer, group,
                      dim_val, text_size, false);
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の平行移動
        /// </summary>
        /// <param name="vec">３次元ベクトル (必須) 移動量</param>
        public void move2D(SxVec vec)
        {
                // Moves this entity in place within the XY plane; only the x and y of vec are
                // used.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Five slots, all filled below.
                    string[] str = new String[5];
                    SxCom com = SxSys.getSxCom();
                    // Receives the segment read back after the move, used only to refresh id.
                    SxEnt rtnEnt = null;

                    SxSys.clear_str(str);
                    // Header for the in-place move, with CON switched off; no copy options apply
                    // here.
                    str[0] = ";TRANS3;MOV;@IOFF CON";
                    // FEATURE and HSCH are switched off only when this entity passes is3d;
                    // otherwise the header stays as set above.
                    if(this.is3d)
                    {
                        str[0] += ";@IOFF FEATURE";
                        str[0] += ";@IOFF HSCH";
                    }
                    // Groups are addressed by @GRPID and other entities by @WINID.
                    if(this is SxEntGrp)
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                    else
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                    str[2] = "@GO";
                    // vec.z is ignored. For example, (5,-2,7) becomes ".DX 5.00000000 .DY
                    // -2.00000000 :".
                    str[3] = string.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} :"  ,
                                            vec.x, vec.y);
                    str[4] = ";@JVEND";

                    // Two-argument exec, after which the segment result list can be read.
                    com.exec(str,true);
                    // For segments other than RZKIND_FREECURVE, this object's id is replaced by
                    // the id of the first segment returned, so later calls on it address the moved
                    // segment. Other subtypes keep their id.
                    if(this is SxEntSeg && type != RZKIND_FREECURVE)
                    {
                        SxEntSeg[] getEnt = com.getEntSegList();
                        if(getEnt != null)
                            rtnEnt = getEnt[0];
                        if(rtnEnt != null)
                            id = rtnEnt.id;
                    }
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の平行移動
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="vec">３次元ベクトル (必須) 移動量</param>
        public static void move2D(SxEnt[] entlist, SxVec vec)
        {
                // Moves every listed entity by vec.x and vec.y in one script.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Entity count plus 10 slots, enough for the batched ids and the five fixed
                    // lines.
                    string[] str = new String[entlist.Length + 10];
                    SxCom com = SxSys.getSxCom();
                    int n = 0;

                    SxSys.clear_str(str);
                    // The header is built at str[n] and finished after the is3d test.
                    str[n] = ";TRANS3;MOV;@IOFF CON";
                    // entlist[0] alone decides whether the 3D toggles are added for the whole
                    // batch. An empty array throws IndexOutOfRangeException here, and a null array
                    // already fails on entlist.Length above.
                    if(entlist[0].is3d)
                    {
                        str[n] += ";@IOFF FEATURE";
                        str[n] += ";@IOFF HSCH";
                    }
                    n++;

                    // Groups and non-groups are split for the two id forms.
                    SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                    SxEntGrp[] tmpGrpList = getGrpList(entlist);
                    if(tmpNotGrpList != null)
                    {
                        // Unlike the list copies, the 2D list transforms do not test is3d before
                        // writing the ids.
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                        // Ids after the first are written five per line.
                        for(int j=1;j<tmpNotGrpList.Length;j++)
                        {
                            if(j%5==0)
                            {
                                n++;
                                str[n] = "";
                            }
                            str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                        }
                        n++;
                        str[n++] = " IDEND";
                    }
                    // Each group gets its own @GRPID line.
                    if(tmpGrpList != null)
                    {
                        for(int j=0;j<tmpGrpList.Length;j++)
                            str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                    }
                    str[n++] = "@GO";
                    // Only x and y are sent, each with eight decimals.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} :"  ,
                                            vec.x, vec.y);
                    str[n++] = ";@JVEND";

                    // The list form reads nothing back after exec.
                    com.exec(str,true,false);
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の回転
        /// </summary>
        /// <param name="pnt">３次元座標 (必須) 回転中心点</param>
        /// <param name="ang">実数 (必須) 作図平面回転角度</param>
        public void rotate2D(SxPos pnt, double ang)
        {
                // Rotates this entity in place about pnt by ang.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Ten slots are allocated; slots 0–5 are written.
                    string[] str = new String[10];
                    SxCom com = SxSys.getSxCom();
                    SxEnt rtnEnt = null ;

                    SxSys.clear_str(str);
                    // Header for the in-place rotation, with CON switched off.
                    str[0] = ";TRANS3;ROT;@IOFF CON";
                    // The 3D toggles are added only for entities that pass is3d.
                    if(this.is3d)
                    {
                        str[0] += ";@IOFF FEATURE";
                        str[0] += ";@IOFF HSCH";
                    }
                    // Groups use @GRPID and other entities use @WINID.
                    if(this is SxEntGrp)
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                    else
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                    str[2] = "@GO";                                         // 実行
                    // The rotation center is written with all three coordinates and eight
                    // decimals.
                    str[3] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                        pnt.x, pnt.y, pnt.z);
                    // The angle is written with twelve decimals. For example, 30 becomes ".ANG
                    // 30.000000000000 :". rotate2DRad passes the result of SxMatrix3.radToDeg
                    // here.
                    str[4] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F12} :"  , ang);
                    str[5] = ";@JVEND";

                    // Two-argument exec, so the segment result can be read back afterwards.
                    com.exec(str,true);

                    // For segments other than RZKIND_FREECURVE, id is refreshed from the first
                    // returned segment, as in move2D.
                    if(this is SxEntSeg && type != RZKIND_FREECURVE)
                    {
                        SxEntSeg[] getEnt = com.getEntSegList();
                        if(getEnt != null)
                            rtnEnt = getEnt[0];
                        if(rtnEnt != null)
                            id = rtnEnt.id;
                    }
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の回転
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">３次元座標 (必須) 回転中心点</param>
        /// <param name="angle">実数 (必須) 作図平面回転角度</param>
        public static void rotate2D(SxEnt[] entlist, SxPos pnt, double angle)
        {
                // List form of the in-place rotation.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Entity count plus 10 slots.
                    string[] str = new String[entlist.Length + 10];
                    SxCom com = SxSys.getSxCom();
                    int n = 0;

                    SxSys.clear_str(str);
                    // The header is assembled at str[n]; the cursor advances after the optional 3D
                    // toggles.
                    str[n] = ";TRANS3;ROT;@IOFF CON";
                    // The first entity's is3d decides the toggles for the whole list; an empty
                    // array throws here.
                    if(entlist[0].is3d)
                    {
                        str[n] += ";@IOFF FEATURE";
                        str[n] += ";@IOFF HSCH";
                    }
                    n++;

                    // The list is split into groups and non-groups for the id lines.
                    SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                    SxEntGrp[] tmpGrpList = getGrpList(entlist);
                    if(tmpNotGrpList != null)
                    {
                        // The first non-group id opens the @WINID line.
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                        // The remaining ids are written five per line, with a new slot reset at
                        // every multiple of five.
                        for(int j=1;j<tmpNotGrpList.Length;j++)
                        {
                            if(j%5==0)
                            {
                                n++;
                                str[n] = "";
                            }
                            str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                        }
                        n++;
                        str[n++] = " IDEND";
                    }
                    // Each group gets its own @GRPID line.
                    if(tmpGrpList != null)
                    {
                        for(int j=0;j<tmpGrpList.Length;j++)
                            str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                    }
                    str[n++] = "@GO";                                         // 実行
                    // Rotation center with eight decimals.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                            pnt.x, pnt.y, pnt.z);
                    // Angle with twelve decimals, in the same format as the single-entity
                    // rotation.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F12} :" ,angle);
                    str[n++] = ";@JVEND";

                    // No result is read back.
                    com.exec(str,true,false);
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の回転
        /// </summary>
        /// <param name="pnt">３次元座標 (必須) 回転中心点</param>
        /// <param name="ang">実数 (必須) 作図平面回転角度(ラジアン)</param>
        public void rotate2DRad(SxPos pnt, double ang)
        {
                // Guard repeated before converting the angle.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // Converts the radian angle with SxMatrix3.radToDeg, so rotate2D receives the
                // converted value.
                rotate2D(pnt,SxMatrix3.radToDeg(ang));
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形の回転
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">３次元座標 (必須) 回転中心点</param>
        /// <param name="ang">実数 (必須) 作図平面回転角度(ラジアン)</param>
        public static void rotate2DRad(SxEnt[] entlist, SxPos pnt, double ang)
        {
            // Guard repeated before converting.
            if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                throw SxException.createException(SxException.RZERR_CMDVIEWER);

            // Same conversion, applied to the list form.
            rotate2D(entlist,pnt,SxMatrix3.radToDeg(ang));
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形を指定された線分にて対称する
        /// </summary>
        /// <param name="pnt1">３次元座標 (必須) 作図平面指定点１</param>
        /// <param name="pnt2">３次元座標 (必須) 作図平面指定点２</param>
        public void mirror2D(SxPos pnt1, SxPos pnt2)
        {
                // Mirrors this entity in place across the line through pnt1 and pnt2.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Ten slots are allocated; slots 0–5 are written.
                    string[] str = new String[10];
                    SxCom com = SxSys.getSxCom();
                    SxEnt rtnEnt = null;

                    SxSys.clear_str(str);
                    // Unlike the move and rotate headers, this one does not switch CON off.
                    str[0] = ";TRANS3;MIR";
                    // FEATURE and HSCH are switched off only for 3D entities.
                    if(this.is3d)
                    {
                        str[0] += ";@IOFF FEATURE";
                        str[0] += ";@IOFF HSCH";
                    }
                    // Groups are addressed by @GRPID and other entities by @WINID.
                    if(this is SxEntGrp)
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                    else
                        str[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                    str[2] = "@GO";
                    // The two points define the mirror line; each is sent with all three
                    // coordinates.
                    str[3] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                        pnt1.x, pnt1.y, pnt1.z);
                    str[4] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                        pnt2.x, pnt2.y, pnt2.z);
                    // Terminator after the second point.
                    str[5] = ";@JVEND";

                    // Two-argument exec, so the segment result can be read.
                    com.exec(str,true);

                    // For segments other than RZKIND_FREECURVE, id is updated from the first
                    // returned segment.
                    if(this is SxEntSeg && type != RZKIND_FREECURVE)
                    {
                        SxEntSeg[] getEnt = com.getEntSegList();
                        if(getEnt != null)
                            rtnEnt = getEnt[0];
                        if(rtnEnt != null)
                            id = rtnEnt.id;
                    }
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形を指定された線分にて対称する
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt1">３次元座標 (必須) 作図平面指定点１</param>
        /// <param name="pnt2">３次元座標 (必須) 作図平面指定点２</param>
        public static void mirror2D(SxEnt[] entlist, SxPos pnt1, SxPos pnt2)
        {
                // List form of the in-place mirror across a line.
                try
                {
                    if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                        throw SxException.createException(SxException.RZERR_CMDVIEWER);

                    // Entity count plus 10 slots.
                    string[] str = new String[entlist.Length + 10];
                    SxCom com = SxSys.getSxCom();
                    int n = 0;

                    SxSys.clear_str(str);
                    // The header is started at str[n] and completed after the is3d test.
                    str[n] = ";TRANS3;MIR";
                    // Only entlist[0] decides the 3D toggles; an empty array throws
                    // IndexOutOfRangeException.
                    if(entlist[0].is3d)
                    {
                        str[n] += ";@IOFF FEATURE";
                        str[n] += ";@IOFF HSCH";
                    }
                    n++;

                    // The list is split so that group ids and window ids are written in their own
                    // forms.
                    SxEnt[] tmpNotGrpList = getNotGrpList(entlist);
                    SxEntGrp[] tmpGrpList = getGrpList(entlist);
                    if(tmpNotGrpList != null)
                    {
                        // The first id opens the @WINID line.
                        str[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",tmpNotGrpList[0].id);
                        // The remaining ids are written five per line.
                        for(int j=1;j<tmpNotGrpList.Length;j++)
                        {
                            if(j%5==0)
                            {
                                n++;
                                str[n] = "";
                            }
                            str[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",tmpNotGrpList[j].id);
                        }
                        n++;
                        str[n++] = " IDEND";
                    }
                    // One @GRPID line per group.
                    if(tmpGrpList != null)
                    {
                        for(int j=0;j<tmpGrpList.Length;j++)
                            str[n++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",tmpGrpList[j].id);
                    }

                    str[n++] = "@GO";
                    // The two mirror-line points follow @GO in parameter order.
                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                            pnt1.x, pnt1.y, pnt1.z);
                    str[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,"  ,
                                            pnt2.x, pnt2.y, pnt2.z);
                    // Terminator after the second point.
                    str[n++] = ";@JVEND";

                    // Nothing is read back for the list form.
                    com.exec(str,true,false);
                }
                catch(SxException ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
                catch(Exception ex)
                {
                    SxException.writeLog(ex);
                    throw ex;
                }
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形を指定された位置・ベクトルを通る直線にて対称複製する
        /// </summary>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点</param>
        /// <param name="vec">３次元ベクトル (必須) ベクトル</param>
        public void mirror2D(SxPos pnt, SxVec vec)
        {
                // Guard repeated before deriving the second point.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // The second point is pnt shifted by vec. For example, pnt (0,0,0) and vec (1,1,0)
                // give (1,1,0), so the mirror line runs along the diagonal.
                SxPos pnt2 = new SxPos(pnt.x + vec.x,pnt.y + vec.y,pnt.z + vec.z);
                // Delegates to the two-point instance form, which also refreshes id for segments.
                this.mirror2D(pnt, pnt2);
        }

        /// <summary>
        ///     div:プロパティ
        /// YX平面における、指定された図形を指定された位置・ベクトルを通る直線にて対称複製する
        /// </summary>
        /// <param name="entlist">エンティティ配列</param>
        /// <param name="pnt">３次元座標 (必須) 作図平面指定点</param>
        /// <param name="vec">３次元ベクトル (必須) 移動方向を示すベクトル</param>
        public static void mirror2D(SxEnt[] entlist, SxPos pnt, SxVec vec)
        {
                // Guard repeated before deriving the second point.
                if(SxSys.isViewer() == 1 && SxSys.check_viewer)
                    throw SxException.createException(SxException.RZERR_CMDVIEWER);

                // The second point is pnt + vec, computed the same way as in the instance form.
                SxPos pnt2 = new SxPos(pnt.x + vec.x,pnt.y + vec.y,pnt.z + vec.z);
                // Delegates to the two-point list form.
                mirror2D(entlist, pnt, pnt2);
        }
	}
}
