/*
 * Adds to the SxEnt partial class operations that each build a command script as an array of
 * strings and run it through the SxCom object from SxSys.getSxCom(). The operations are mirrored
 * and scaled copies, layer changes, hidden-line and transparency settings, draft-line setting,
 * highlighting, validity checks and bounding-box queries. Most operations that change the model
 * first refuse to run when SxSys reports viewer mode with check_viewer set. They then assemble a
 * header, an id block and closing "@GO"/"@JVEND" lines. Lists are split with getNotGrpList and
 * getGrpList: ordinary entities share one @WINID block, packed five ids per string, and each group
 * gets its own @GRPID line. Results are read back from SxCom's typed lists after exec, and most
 * methods log a failure with SxException.writeLog before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace sxnet {
    public abstract partial class SxEnt {

        #region コピー
        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="pnt1">ミラーコピーの基準点１</param>
        /// <param name="pnt2">ミラーコピーの基準点２</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="part">パーツ内容複写 TRUE:複写する  FALSE:複写しない</param>
        /// <returns>複写されたエンティティ</returns>
        public SxEnt copy2DMirror(SxPos pnt1, SxPos pnt2, bool attr, bool layer, bool group, bool part) {
            // Copies one entity using ten fixed slots, runs the command, and then reads the new
            // copy back from the SxCom list that matches this entity's subclass. The flags only
            // switch individual ;@ION/;@IOFF options and never change which slots are used.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    // Error code 33 is raised before any command is built, so a viewer session
                    // with check_viewer on never reaches SxCom.
                    throw SxException.createException(33);
                }

                string[] args = new string[10];
                SxCom sc = SxSys.getSxCom();
                // ent stays null unless a result list is chosen and filled below, which makes null
                // the result for groups.
                SxEnt ent = null;

                // args goes through SxSys.clear_str before any slot is filled. Slots this method
                // never writes, such as args[6] when group is false and args[8] and args[9], keep
                // whatever state that call gives them.
                SxSys.clear_str(args);
                args[0] = ";COPY3;MIR;@IOFF DEL";

                // The feature, hatch and part-content switches are appended only for 3D entities,
                // so for a 2D entity the part flag has no effect on the command.
                if (is3d) {
                    args[0] += ";@IOFF FEATURE";
                    if (part == true) args[0] += ";@ION CLA";
                    else args[0] += ";@IOFF CLA";
                    args[0] += ";@IOFF HSCH";
                }

                // args[1] always carries all three switches in the fixed order ATR, LAY, GRM, each
                // as ;@ION when its flag is true and ;@IOFF otherwise. For example attr=true,
                // layer=false, group=true gives ";@ION ATR;@IOFF LAY;@ION GRM".
                if (attr == true) args[1] = ";@ION ATR";
                else args[1] = ";@IOFF ATR";
                if (layer == true) args[1] += ";@ION LAY";
                else args[1] += ";@IOFF LAY";
                if (group == true) args[1] += ";@ION GRM";
                else args[1] += ";@IOFF GRM";

                // A group is addressed with @GRPID and any other entity with @WINID, and each form
                // is closed by IDEND on the same line.
                if (this is SxEntGrp) args[2] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
                else args[2] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);

                args[3] = ("@GO");
                // InvariantCulture with F8 fixes a period as the decimal separator and eight
                // decimals whatever the machine locale. A point (1.5, -2, 0) becomes "X 1.50000000
                // Y -2.00000000 Z 0.00000000".
                args[4] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt1.x, pnt1.y, pnt1.z); // [SX-V400対応]
                args[5] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt2.x, pnt2.y, pnt2.z); // [SX-V400対応]

                // [SX-V150対応]複写したエンティティを選択するように変更
                if (group == true) args[6] = (".SELECT-NUM /0/");
                // The selection line goes into args[6] only when group is true, while this closing
                // line always sits in args[7].
                args[7] = (";@JVEND"); // 管理者モードに戻す


                // exec runs the script with its second argument true. The lookup below reads the
                // SxCom result lists, so it depends on this call having filled them.
                sc.exec(args, true);
                SxEnt[] entlist = null;

                // The result list is chosen by this entity's own subclass. A segment of type 87
                // reads getEntFCList, other segments read getEntSegList, and parts, referenced
                // parts and reference entities read their own lists. A group, or any other
                // subclass, leaves entlist null, so the method returns null.
                if (this is SxEntSeg) {
                    if (type == 87) entlist = sc.getEntFCList();
                    else entlist = sc.getEntSegList();
                } else if (this is SxEntPart) {
                    entlist = sc.getEntPartList();
                } else if (this is SxEntRPart) {
                    entlist = sc.getEntRPartList();
                } else if (this is SxEntRefer) {
                    entlist = sc.getEntReferList();
                } else if (this is SxEntGrp) {
                    entlist = null;
                }

                if (entlist != null) {
                    // Only the first entry of the chosen list is returned, even if the command
                    // produced more than one entity.
                    ent = entlist[0];
                }

                return ent;
            } catch (SxException ex) {
                // The exception is logged here and then rethrown, so callers still see the
                // failure.
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }

        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="pnt1">ミラーコピーの基準点１</param>
        /// <param name="pnt2">ミラーコピーの基準点２</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <returns>複写されたエンティティ</returns>
        public SxEnt copy2DMirror(SxPos pnt1, SxPos pnt2, bool attr, bool layer, bool group) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // The five-argument form forwards with part=false, and the viewer check runs again
            // inside the called overload.
            return copy2DMirror(pnt1, pnt2, attr, layer, group, false);
        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="pnt">ミラーコピーの基準点</param>
        /// <param name="vec">ミラーコピーの方向</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="part">パーツ内容複写 TRUE:複写する  FALSE:複写しない</param>
        /// <returns>複写されたエンティティ</returns>
        public SxEnt copy2DMirror(SxPos pnt, SxVec vec, bool attr, bool layer, bool group, bool part) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // The second mirror point is pnt moved by vec, component by component. For example pnt
            // (10,0,0) with vec (0,5,0) gives pnt2 (10,5,0), and the two points are then sent as
            // the pair of @POS picks.
            SxPos pnt2 = new SxPos(pnt.x + vec.x, pnt.y + vec.y, pnt.z + vec.z);

            return copy2DMirror(pnt, pnt2, attr, layer, group, part);
        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="pnt">ミラーコピーの基準点</param>
        /// <param name="vec">ミラーコピーの方向</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <returns>複写されたエンティティ</returns>
        public SxEnt copy2DMirror(SxPos pnt, SxVec vec, bool attr, bool layer, bool group) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // Forwards with part=false, so the vector is still turned into a second point by the
            // overload above.
            return copy2DMirror(pnt, vec, attr, layer, group, false);
        }




        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="entlist">複写エンティティ</param>
        /// <param name="pnt1">ミラーコピーの基準点１</param>
        /// <param name="pnt2">ミラーコピーの基準点２</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="part">パーツ内容複写 TRUE:複写する  FALSE:複写しない</param>
        public static void copy2DMirror(SxEnt[] entlist, SxPos pnt1, SxPos pnt2, bool attr, bool layer, bool group, bool part) {
            // The static batch form covers every entity in entlist with one command and returns
            // nothing, unlike the instance overload, which reads the copy back.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                // The array length is the entity count plus 20. Slots 0 and 1 take the header, and
                // the id lines start at slot 2.
                string[] args = new string[entlist.Length + 20];
                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                SxSys.clear_str(args);
                args[0] = ";COPY3;MIR;@IOFF DEL";

                // Whether the 3D switches are added is decided by entlist[0] alone, so the first
                // entry stands for the whole list. An empty array throws here, and the exception
                // is logged and rethrown.
                if (entlist[0].is3d) {
                    args[0] += ";@IOFF FEATURE";
                    if (part == true) args[0] += ";@ION CLA";
                    else args[0] += ";@IOFF CLA";
                    args[0] += ";@IOFF HSCH";
                }

                if (attr == true) args[1] = ";@ION ATR";
                else args[1] = ";@IOFF ATR";
                if (layer == true) args[1] += ";@ION LAY";
                else args[1] += ";@IOFF LAY";
                if (group == true) args[1] += ";@ION GRM";
                else args[1] += ";@IOFF GRM";

                // cnt is the next slot to write. From here every line is appended at cnt, so the
                // layout follows the number of entities and groups.
                cnt = 2;

                SxEnt[] elist1;
                SxEntGrp[] elist2;
                // Non-group entities and groups are separated because they are addressed
                // differently: the former share one @WINID block, while each group needs its own
                // @GRPID line.
                elist1 = getNotGrpList(entlist);
                elist2 = getGrpList(entlist);

                if (elist1 != null) {
                    // The first id goes on the ;@WINID line itself. The remaining ids are packed
                    // into the following slots, and a new slot starts whenever the index is a
                    // multiple of 5. With seven entities a0..a6 the slots read ";@WINID ID a0",
                    // "a1 a2 a3 a4 ", "a5 a6 " and then " IDEND".
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", elist1[0].id);
                    for (int i = 1; i < elist1.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", elist1[i].id);
                    }
                    // This step moves past the slot the loop was filling, so IDEND lands on a
                    // fresh slot. With a single entity the loop is skipped, and the untouched slot
                    // after the @WINID line is stepped over.
                    cnt++;
                    args[cnt++] = " IDEND";
                }

                if (elist2 != null) {
                    for (int i = 0; i < elist2.Length; i++) {
                        // Each group becomes a complete ";@GRPID ID n IDEND" line, one slot per
                        // group, after the non-group block.
                        args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", elist2[i].id);
                    }
                }

                args[cnt++] = ("@GO");
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt1.x, pnt1.y, pnt1.z); // [SX-V400対応]
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt2.x, pnt2.y, pnt2.z); // [SX-V400対応]

                // [SX-V150対応]複写したエンティティを選択するように変更
                if (group == true) args[cnt++] = (".SELECT-NUM /0/");
                args[cnt++] = (";@JVEND"); // 管理者モードに戻す


                // The batch form calls the three-argument exec with false as its last argument,
                // while the instance form passes only two arguments.
                sc.exec(args, true, false);

            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="entlist">複写エンティティ</param>
        /// <param name="pnt1">ミラーコピーの基準点１</param>
        /// <param name="pnt2">ミラーコピーの基準点２</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        public static void copy2DMirror(SxEnt[] entlist, SxPos pnt1, SxPos pnt2, bool attr, bool layer, bool group) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // Forwards with part=false after its own viewer check.
            copy2DMirror(entlist, pnt1, pnt2, attr, layer, group, false);
        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="entlist">複写エンティティ</param>
        /// <param name="pnt">ミラーコピーの基準点</param>
        /// <param name="vec">ミラーコピーの方向</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="part">パーツ内容複写 TRUE:複写する  FALSE:複写しない</param>
        public static void copy2DMirror(SxEnt[] entlist, SxPos pnt, SxVec vec, bool attr, bool layer, bool group, bool part) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // As in the instance overload, the second pick is pnt plus vec, e.g. (0,0,0) and
            // (1,1,0) give (1,1,0).
            SxPos pnt2 = new SxPos(pnt.x + vec.x, pnt.y + vec.y, pnt.z + vec.z);

            copy2DMirror(entlist, pnt, pnt2, attr, layer, group, part);
        }

        /// <summary>
        /// エンティティの２次元ミラー複写
        /// </summary>
        /// <param name="entlist">複写エンティティ</param>
        /// <param name="pnt">ミラーコピーの基準点</param>
        /// <param name="vec">ミラーコピーの方向</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        public static void copy2DMirror(SxEnt[] entlist, SxPos pnt, SxVec vec, bool attr, bool layer, bool group) {
            // 読み取り専用チェック
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(33);
            }

            // Forwards with part=false, passing through the vector-to-point overload above.
            copy2DMirror(entlist, pnt, vec, attr, layer, group, false);
        }


        /// <summary>
        /// エンティティの２次元スケーリング複写
        /// </summary>
        /// <param name="pnt">スケーリングコピーの基準点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="dim_val">外形寸法複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="text_size">文字高さ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <returns>複写されたエンティティ</returns>
        public SxEnt copy2DScale(SxPos pnt, double scale, bool attr, bool layer, bool group, bool dim_val, bool text_size) {
            // Makes a scaled copy of one entity about pnt. It uses the same ten fixed slots as the
            // mirror copy, with two extra switches, SCH and MCH, and a .SCL line in place of the
            // second point.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                string[] args = new string[10];
                SxCom sc = SxSys.getSxCom();
                SxEnt ent = null;

                SxSys.clear_str(args);

                // A 3D entity is rejected with error code 18 before anything is sent, so the
                // scaled copy runs only for 2D entities.
                if (is3d) throw SxException.createException(18);


                args[0] = (";COPY3;SLC;@IOFF DEL"); // ピッキングした個々のエンティティにスケーリング複写（レアケースなので修正見送り）

                if (is3d) {
                    args[0] += ";@IOFF FEATURE";
                    args[0] += ";@IOFF HSCH;@ION CLA";
                }

                if (attr == true) args[1] = ";@ION ATR";
                else args[1] = ";@IOFF ATR";
                if (layer == true) args[1] += ";@ION LAY";
                else args[1] += ";@IOFF LAY";
                if (group == true) args[1] += ";@ION GRM";
                else args[1] += ";@IOFF GRM";
                // dim_val toggles SCH and text_size toggles MCH, appended after ATR, LAY and GRM,
                // so args[1] always holds five switches.
                if (dim_val == true) args[1] += ";@ION SCH";
                else args[1] += ";@IOFF SCH";
                if (text_size == true) args[1] += ";@ION MCH";
                else args[1] += ";@IOFF MCH";

                if (this is SxEntGrp) args[2] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
                else args[2] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);

                args[3] = ("@GO");
                args[4] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt.x, pnt.y, pnt.z); // [SX-V400対応]
                // The factor is written with eight decimals in invariant form, so scale 2 becomes
                // ".SCL 2.00000000 :".
                args[5] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);

                // [SX-V150対応]複写したエンティティを選択するように変更
                if (group == true) args[6] = (".SELECT-NUM /0/");
                args[7] = ("@JVEND"); // 管理者モードに戻す


                // exec must run before the lookup below, which reads the lists it leaves in SxCom.
                sc.exec(args, true);

                SxEnt[] entlist = null;

                // The copy is looked up exactly as in copy2DMirror: type 87 segments come from the
                // FC list, other segments, parts, referenced parts and reference entities from
                // their own lists, and groups give null.
                if (this is SxEntSeg) {
                    if (type == 87) entlist = sc.getEntFCList();
                    else entlist = sc.getEntSegList();
                } else if (this is SxEntPart) {
                    entlist = sc.getEntPartList();
                } else if (this is SxEntRPart) {
                    entlist = sc.getEntRPartList();
                } else if (this is SxEntRefer) {
                    entlist = sc.getEntReferList();
                } else if (this is SxEntGrp) {
                    entlist = null;
                }

                if (entlist != null) {
                    // Only the first entry is taken as the copy.
                    ent = entlist[0];
                }

                return ent;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }

        }

        /// <summary>
        /// エンティティの２次元スケーリング複写
        /// </summary>
        /// <param name="entlist">複写エンティティ</param>
        /// <param name="pnt">スケーリングコピーの基準点</param>
        /// <param name="scale">拡大率</param>
        /// <param name="attr">属性複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="layer">レイヤー複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="group">グループ複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="dim_val">外形寸法複写 TRUE:複写する  FALSE:複写しない</param>
        /// <param name="text_size">文字高さ複写 TRUE:複写する  FALSE:複写しない</param>
        public static void copy2DScale(SxEnt[] entlist, SxPos pnt, double scale, bool attr, bool layer, bool group, bool dim_val, bool text_size) {
            // Makes scaled copies of many entities in one command. As in the static mirror form,
            // the ids start at slot 2 and each group gets its own line.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                string[] args = new string[entlist.Length + 20];
                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                SxSys.clear_str(args);

                // Only entlist[0] decides the 3D rejection, and later entries are not checked. An
                // empty array fails at this index.
                if (entlist[0].is3d) throw SxException.createException(18);


                args[0] = (";COPY3;SLC;@IOFF DEL"); // ピッキングした個々のエンティティにスケーリング複写（レアケースなので修正見送り）

                if (entlist[0].is3d) {
                    args[0] += ";@IOFF FEATURE";
                    args[0] += ";@IOFF HSCH;@ION CLA";
                }

                if (attr == true) args[1] = ";@ION ATR";
                else args[1] = ";@IOFF ATR";
                if (layer == true) args[1] += ";@ION LAY";
                else args[1] += ";@IOFF LAY";
                if (group == true) args[1] += ";@ION GRM";
                else args[1] += ";@IOFF GRM";
                if (dim_val == true) args[1] += ";@ION SCH";
                else args[1] += ";@IOFF SCH";
                if (text_size == true) args[1] += ";@ION MCH";
                else args[1] += ";@IOFF MCH";

                cnt = 2;

                SxEnt[] elist1;
                SxEntGrp[] elist2;
                elist1 = getNotGrpList(entlist);
                elist2 = getGrpList(entlist);

                // The id packing matches the mirror batch: the first id goes on the @WINID line,
                // then five ids per following slot, then IDEND on a fresh slot.
                if (elist1 != null) {
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", elist1[0].id);
                    for (int i = 1; i < elist1.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", elist1[i].id);
                    }
                    cnt++;
                    args[cnt++] = " IDEND";
                }

                if (elist2 != null) {
                    for (int i = 0; i < elist2.Length; i++) {
                        args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", elist2[i].id);
                    }
                }

                args[cnt++] = ("@GO");
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pnt.x, pnt.y, pnt.z); // [SX-V400対応]
                // The scale line follows the single @POS pick of the base point, just as in the
                // instance form.
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);

                // [SX-V150対応]複写したエンティティを選択するように変更
                if (group == true) args[cnt++] = (".SELECT-NUM /0/");
                args[cnt++] = ("@JVEND"); // 管理者モードに戻す


                // One exec call sends the whole batch, and no copies are read back.
                sc.exec(args, true, false);
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        #endregion

        #region エンティティリスト取得
        /// <summary>
        /// エンティティ配列からセグメント配列を抜き出す
        /// </summary>
        /// <returns>セグメント配列</returns>
        public static SxEntSeg[] getEntSegList(SxEnt[] elist) {
            // A null input gives null. Otherwise non-null SxEntSeg entries are collected in their
            // original order, and the result is null, not an empty array, when none match. For
            // example {segA, partB, null, segC} yields {segA, segC}.
            if (elist == null) return null;

            SxEntSeg[] entlist = null;

            // sxnetで使われるArrayListはObject型を代入するので、ジェネリクスを使ったobject型リストを使用
            SxObjArray obj_list = new SxObjArray();

            for (int i = 0; i < elist.Length; i++) {
                if (elist[i] != null && elist[i] is SxEntSeg) {
                    obj_list.addElement(elist[i]);
                }
            }
            // The typed array is allocated only after collecting, so it has exactly one slot per
            // match.
            if (obj_list.Length > 0) {
                entlist = new SxEntSeg[obj_list.Length];
                for (int i = 0; i < obj_list.Length; i++) {
                    entlist[i] = obj_list[i] as SxEntSeg;
                }
            }
            return entlist;
        }

        /// <summary>
        /// エンティティ配列からグループ配列を抜き出す
        /// </summary>
        /// <returns>グループ配列</returns>
        public static SxEntGrp[] getEntGrpList(SxEnt[] elist) {
            // Filters for SxEntGrp the same way: a null input or no matching entry gives null,
            // order is kept, and null entries are skipped.
            if (elist == null) return null;

            SxEntGrp[] entlist = null;

            // sxnetで使われるArrayListはObject型を代入するので、ジェネリクスを使ったobject型リストを使用
            SxObjArray obj_list = new SxObjArray();

            for (int i = 0; i < elist.Length; i++) {
                if (elist[i] != null && elist[i] is SxEntGrp) {
                    obj_list.addElement(elist[i]);
                }
            }
            if (obj_list.Length > 0) {
                entlist = new SxEntGrp[obj_list.Length];
                for (int i = 0; i < obj_list.Length; i++) {
                    entlist[i] = obj_list[i] as SxEntGrp;
                }
            }
            return entlist;
        }

        /// <summary>
        /// エンティティ配列からパーツ配列を抜き出す
        /// </summary>
        /// <returns>パーツ配列</returns>
        public static SxEntPart[] getEntPartList(SxEnt[] elist) {
            // Filters for SxEntPart with the same rules: null in or no match gives null, and order
            // is kept.
            if (elist == null) return null;
            SxEntPart[] entlist = null;

            // sxnetで使われるArrayListはObject型を代入するので、ジェネリクスを使ったobject型リストを使用
            SxObjArray obj_list = new SxObjArray();

            for (int i = 0; i < elist.Length; i++) {
                if (elist[i] != null && elist[i] is SxEntPart) {
                    obj_list.addElement(elist[i]);
                }
            }
            if (obj_list.Length > 0) {
                entlist = new SxEntPart[obj_list.Length];
                for (int i = 0; i < obj_list.Length; i++) {
                    entlist[i] = obj_list[i] as SxEntPart;
                }
            }
            return entlist;
        }

        /// <summary>
        /// エンティティ配列から参照パーツ配列を抜き出す
        /// </summary>
        /// <returns>参照パーツ配列</returns>
        public static SxEntRPart[] getEntRPartList(SxEnt[] elist) {
            // Filters for SxEntRPart with the same rules: null in or no match gives null, and
            // order is kept.
            if (elist == null) return null;
            SxEntRPart[] entlist = null;

            // sxnetで使われるArrayListはObject型を代入するので、ジェネリクスを使ったobject型リストを使用
            SxObjArray obj_list = new SxObjArray();

            for (int i = 0; i < elist.Length; i++) {
                if (elist[i] != null && elist[i] is SxEntRPart) {
                    obj_list.addElement(elist[i]);
                }
            }
            if (obj_list.Length > 0) {
                entlist = new SxEntRPart[obj_list.Length];
                for (int i = 0; i < obj_list.Length; i++) {
                    entlist[i] = obj_list[i] as SxEntRPart;
                }
            }
            return entlist;
        }

        /// <summary>
        /// エンティティ配列から参照面配列を抜き出す
        /// </summary>
        /// <returns>参照面配列</returns>
        public static SxEntRefer[] getEntReferList(SxEnt[] elist) {
            // Filters for SxEntRefer with the same rules: null in or no match gives null, and
            // order is kept.
            if (elist == null) return null;
            SxEntRefer[] entlist = null;

            // sxnetで使われるArrayListはObject型を代入するので、ジェネリクスを使ったobject型リストを使用
            SxObjArray obj_list = new SxObjArray();

            for (int i = 0; i < elist.Length; i++) {
                if (elist[i] != null && elist[i] is SxEntRefer) {
                    obj_list.addElement(elist[i]);
                }
            }
            if (obj_list.Length > 0) {
                entlist = new SxEntRefer[obj_list.Length];
                for (int i = 0; i < obj_list.Length; i++) {
                    entlist[i] = obj_list[i] as SxEntRefer;
                }
            }
            return entlist;
        }
        #endregion

        #region Layer&Group
        /// <summary>
        /// 対象エンティティのレイヤーを変更する
        /// </summary>
        /// <param name="layer">変更するレイヤー番号</param>
        public void setLayer(int layer) {
            // Changes the layer with a five-slot command: the header, the .NLAY line, one id line
            // chosen by whether this is a group, then @GO and ;@JVEND.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                string[] args = new string[5];
                SxCom sc = SxSys.getSxCom();

                SxSys.clear_str(args);

                args[0] = (";CHGATR;CLAY;ELM");
                // The layer number is written in invariant form, so layer 12 gives ".NLAY 12". No
                // range check is made here.
                args[1] = string.Format(CultureInfo.InvariantCulture, ".NLAY {0}", layer);

                if (this is SxEntGrp) args[2] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", id);
                else args[2] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", id);

                args[3] = ("@GO");
                args[4] = (";@JVEND");

                // An SxException whose ircode[1] is 296 is caught below and neither logged nor
                // rethrown, so setLayer then returns normally.
                sc.exec(args, true);
            } catch (SxException ex) {
                // SX-V140のバグ処理追加
                if (ex.ircode[1] != 296) {
                    // This branch is reached only when ircode[1] is not 296, and such an exception
                    // is logged and rethrown.
                    SxException.writeLog(ex);
                    throw ex;
                }
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }

        }

        /// <summary>
        /// 対象エンティティのレイヤーを変更する
        /// </summary>
        /// <param name="entlist">変更エンティティのリスト</param>
        /// <param name="layer">変更するレイヤー番号</param>
        public static void setLayer(SxEnt[] entlist, int layer) {
            // The batch form puts the header and .NLAY in slots 0 and 1, then the shared @WINID
            // block and one @GRPID line per group, all in a single command.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                // The length is the entity count plus 10, since only four fixed lines surround the
                // ids.
                string[] args = new string[entlist.Length + 10];
                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                SxSys.clear_str(args);

                args[cnt++] = (";CHGATR;CLAY;ELM");
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, ".NLAY {0}", layer);


                SxEnt[] elist1;
                SxEntGrp[] elist2;
                elist1 = getNotGrpList(entlist);
                elist2 = getGrpList(entlist);

                // The same five-ids-per-slot packing as the copy batches is used here.
                if (elist1 != null) {
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", elist1[0].id);
                    for (int i = 1; i < elist1.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", elist1[i].id);
                    }
                    cnt++;
                    args[cnt++] = " IDEND";
                }

                if (elist2 != null) {
                    for (int i = 0; i < elist2.Length; i++) {
                        args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", elist2[i].id);
                    }
                }

                args[cnt++] = ("@GO");
                args[cnt++] = (";@JVEND");

                // exec gets true as its second argument, as in the instance form.
                sc.exec(args, true);
            } catch (SxException ex) {
                // SX-V140のバグ処理追加
                if (ex.ircode[1] != 296) {
                    // The same ircode[1] == 296 rule applies: that code is swallowed silently, and
                    // any other code is logged and rethrown.
                    SxException.writeLog(ex);
                    throw ex;
                }
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }

        }

        /// <summary>
        /// 対象がメンバのグループリストを取得する
        /// </summary>
        /// <returns>グループ配列</returns>
        public SxEntGrp[] getGrpList() {
            // Asks for the groups this entity belongs to with a JVUENT request carrying .KIND 11
            // and this id. The answer is whatever SxCom's group list holds afterwards. No viewer
            // check is made before this query.
            try {
                string[] args = new string[10];
                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                SxSys.clear_str(args);
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 11 .ENTID {0} :", id);
                args[cnt++] = (";@JVEND");

                // exec is called with false as its second argument, unlike the commands that
                // change the model.
                sc.exec(args, false);

                return sc.getEntGrpList();
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        #endregion

        #region 情報取得
        /// <summary>
        /// 対象エンティティの所属パーツを返す
        /// </summary>
        /// <returns>パーツ</returns>
        public SxEntPart getPart() {
            try {
                // The owning part comes from the info object returned by getInf. When getInf gives
                // null, null is returned instead of an exception.
                SxInfEnt inf = getInf();
                if (inf != null) return inf.part;

                return null;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの所属参照パーツを返す
        /// </summary>
        /// <returns>参照パーツ</returns>
        public SxEntRPart getRPart() {
            // Uses a JVUENT request with .KIND 12 instead of getInf, then returns the first
            // referenced part in SxCom's list, or null when that list is null.
            try {
                string[] args = new string[10];
                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                SxSys.clear_str(args);
                args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 12 .ENTID {0} :", id);
                args[cnt++] = (";@JVEND");

                sc.exec(args, false);

                SxEntRPart[] eitlist = sc.getEntRPartList();
                if (eitlist != null) return eitlist[0];

                return null;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの所属VSを返す
        /// </summary>
        /// <returns>VS</returns>
        public SxVS getVS() {
            try {
                // Reads vs from the same getInf result, and returns null when there is no info.
                SxInfEnt inf = getInf();
                if (inf != null) return inf.vs;

                return null;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの所属Wfを返す
        /// </summary>
        /// <returns>Wf</returns>
        public SxWF getWF() {
            try {
                // Reads wf from the getInf result, and returns null when there is no info.
                SxInfEnt inf = getInf();
                if (inf != null) return inf.wf;

                return null;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの所属Modelを返す
        /// </summary>
        /// <returns>Model</returns>
        public SxModel getModel() {
            try {
                // Reads model from the getInf result, and returns null when there is no info.
                SxInfEnt inf = getInf();
                if (inf != null) return inf.model;

                return null;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }


        #endregion

        #region ◆陰線消去

        /// <summary>
        /// 対象エンティティの陰線消去設定をする
        /// </summary>
        /// <param name="entlist">設定エンティティのリスト</param>
        /// <param name="shade">アクティビティ TRUE:有効  FALSE:無効</param>
        /// <param name="mode">動作モード 0:消去あり 1:消去なしはワイヤフレーム表示 2:消去なしはシェーディング表示</param>
        public static void setShade(SxEnt[] entlist, bool shade, int mode) {
            // Only non-group entities are handled: getNotGrpList drops groups, and when none
            // remain nothing is sent and no error is raised. No viewer check is made.
            try {
                SxCom sc = SxSys.getSxCom();

                SxEnt[] nentlist = getNotGrpList(entlist);
                if (nentlist != null) {
                    // clear_str is not called here, so unwritten slots stay null. In C# the first
                    // += on a null slot acts like appending to an empty string.
                    string[] args = new string[nentlist.Length + 10];
                    int cnt = 0;
                    // When shade is false the mode is ignored and only ;@WFET2 0 is sent. When it
                    // is true, mode 0 to 3 picks one of four ;@CGET2 0 variants, and any other
                    // value throws error code 3, which is logged and rethrown.
                    if (!shade)
                        args[cnt++] = ";@WFET2 0"; //陰線除去「しない」
                    else {
                        switch (mode) {
                            case (0): //「o」純粋な陰線処理
                                args[cnt++] = ";@CGET2 0";
                                break;
                            case (1):  //「o」陰線処理しない（ワイヤ表示でCAD信頼付き）
                                args[cnt++] = ";@WFONCG OFF ;@CGET2 0";
                                break;
                            case (2): //陰線処理しない（シェーディング表示でCAD信頼付き）
                                args[cnt++] = ";@WFONCG ON ;@CGET2 0";
                                break;
                            case (3): //陰線処理しない（陰線部非表示）
                                args[cnt++] = ";@WFONCG HDL ;@CGET2 0";
                                break;
                            default: throw SxException.createException(3);
                        }
                    }
                    // The ids follow the five-per-slot scheme. With twelve entities the slots
                    // after the @WINID line hold ids 1 to 4, 5 to 9 and 10 to 11.
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", nentlist[0].id);
                    for (int i = 1; i < nentlist.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", nentlist[i].id);
                    }
                    cnt++;
                    args[cnt++] = " IDEND";
                    args[cnt++] = (";@GO;@JVEND");

                    // exec is called with false for both flags.
                    sc.exec(args, false, false);
                }
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの陰線消去設定をする
        /// </summary>
        /// <param name="entlist">設定エンティティのリスト</param>
        /// <param name="shade">アクティビティ TRUE:有効  FALSE:無効</param>
        public static void setShade(SxEnt[] entlist, bool shade) {
            // Forwards with mode 0.
            setShade(entlist, shade, 0);
        }

        /// <summary>
        /// 対象エンティティの陰線消去設定をする
        /// </summary>
        /// <param name="shade">アクティビティ TRUE:有効  FALSE:無効</param>
        /// <param name="mode">動作モード 0:消去あり 1:消去なしはワイヤフレーム表示 2:消去なしはシェーディング表示</param>
        public void setShade(bool shade, int mode) {
            try {
                // Only segments and parts are forwarded. Any other subclass, groups included,
                // returns without sending anything.
                if (this is SxEntSeg || this is SxEntPart) {
                    SxEnt[] cel = new SxEnt[1] { this };
                    setShade(cel, shade, mode);
                }
                return;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 対象エンティティの陰線消去設定をする
        /// </summary>
        /// <param name="shade">アクティビティ TRUE:有効  FALSE:無効</param>
        public void setShade(bool shade) {
            // Forwards with mode 0.
            setShade(shade, 0);
        }


        /// <summary>
        /// 陰線消去を設定する。グループとはまとめて行えない
        /// </summary>
        /// <param name="entlist">対象エンティティ ※複数指定可能</param>
        /// <param name="shade">0:陰線消去あり,1:消去なしはワイヤフレーム表示,2:消去なしはシェーディング表示,3:ワイヤフレーム表示トランスペアランシ</param>
        /// <param name="mode">動作モード 0:消去あり 1:消去なしはワイヤフレーム表示 2:消去なしはシェーディング表示</param>
        /// <returns>0:陰線消去の設定のみ(Grop以外)(ただし複数要素選択)、1:陰線消去&トランスペアランシー設定(Grop)</returns>
        public static int setShade(SxEnt[] entlist, int shade, int mode) {
            // Unlike the bool form, this overload returns a code. Groups are counted but never
            // sent, and the result tells the caller whether any groups were present.
            try {
                int rt = 0;
                // リストを作る
                List<SxEnt> tent = new List<SxEnt>();
                List<SxEntGrp> ogps = new List<SxEntGrp>();

                // グループとグループ以外を仕分け
                for (int i = 0; i < entlist.Length; i++) {

                    // Null entries are skipped, and every other entry goes to tent (non-groups) or
                    // ogps (groups), keeping input order.
                    if (entlist[i] != null) {
                        if (!(entlist[i] is SxEntGrp))
                            tent.Add(entlist[i]);
                        else
                            ogps.Add((SxEntGrp)entlist[i]);
                    }
                }

                // 仕分け結果によってRet値を確定
                if (tent.Count > 0 && ogps.Count > 0) rt = 1; // GroupとElementを含むならRet=1
                else if (tent.Count > 0 && ogps.Count == 0) rt = 0; // ElementのみならRet=0
                else if (tent.Count == 0 && ogps.Count > 0) // GroupだけならRet=1で処理終了
                {
                    // With groups only, 1 is returned before any command is built. A mix of groups
                    // and other entities also yields 1 but carries on below with the non-group
                    // entities alone, and non-groups only yield 0.
                    rt = 1; return rt;
                }
                else // Ret=0で処理終了(ElementもGroup無い時。無い事ないだろうけど)
                {
                    // An empty or all-null list returns 0 without sending anything.
                    rt = 0; return rt;
                }

                //結果格納先
                List<string> args = new List<string>();

                // In this overload the shade values mean: 0 = removal by mode, 1 = wire, no
                // removal, 3 = transparency.
                if (shade == 1) // [#25885] 陰線処理強制しないはワイヤフレーム
                    args.Add(";@WFET2 0");//陰線除去「しない」
                else {
                    // shade 0 uses mode exactly as the bool overload does, with 0 to 3 selecting
                    // the @CGET2 variant. shade 3 sends ;@TRENT and ignores mode, and shade 2 or
                    // any other value throws error code 3.
                    if (shade == 0) {//「0」純粋な陰線処理
                        switch (mode) {
                            case (0)://２．０Ｄの陰線処理
                                args.Add(";@CGET2 0");
                                break;
                            case (1)://陰線処理しない（２．０Ｄ表示でワイヤ）
                                args.Add(";@WFONCG OFF ;@CGET2 0");
                                break;
                            case (2)://陰線処理しない（２．０Ｄ表示でシェード）
                                args.Add(";@WFONCG ON ;@CGET2 0");
                                break;
                            case (3)://陰線処理しない（陰線部非表示）
                                args.Add(";@WFONCG HDL ;@CGET2 0");
                                break;
                            default: throw SxException.createException(3);
                        }
                    }

                    else if (shade == 3) {//透過
                        args.Add(";@TRENT");
                    }
                    else
                        throw SxException.createException(3);
                }

                // tent has at least one entry here, since the empty case returned above.
                args.Add(string.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", tent[0].id));
                // An empty string is added at once, and ids are appended to the last element, with
                // a new element added at every fifth index. For seven entities the lines after the
                // @WINID line are "e1 e2 e3 e4 " and "e5 e6 ", and for one entity the empty string
                // stays.
                args.Add("");
                for (int i = 1; i < tent.Count; i++) {
                    if (i % 5 == 0) {
                        args.Add("");
                    }
                    args[args.Count - 1] += string.Format(CultureInfo.InvariantCulture, "{0} ", tent[i].id);
                }
                args.Add(" IDEND");
                args.Add(";@GO;@JVEND");
                // exec gets an array whose length matches the lines actually built, with no unused
                // slots.
                string[] args2 = args.ToArray();

                SxSys.getSxCom().exec(args2, false, false);
                // rt was fixed before the command was built: 1 if groups were also passed, 0
                // otherwise.
                return rt; // 終了
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 陰線消去を設定する。グループとはまとめて行えない
        /// </summary>
        /// <param name="entlist">対象エンティティ ※複数指定可能</param>
        /// <param name="shade">0:陰線消去あり,1:消去なしはワイヤフレーム表示,2:消去なしはシェーディング表示,3:ワイヤフレーム表示トランスペアランシ</param>
        /// <returns>0:陰線消去の設定のみ(Grop以外)(ただし複数要素選択)、1:陰線消去&トランスペアランシー設定(Grop)</returns>
        public static int setShade(SxEnt[] entlist, int shade) {
            // Forwards with mode 0.
            return setShade(entlist, shade, 0);
        }

        /// <summary>
        /// 陰線消去を設定する。
        /// GROUP、FEATURE( Plate,PostFeature)はエラーになります。
        /// </summary>
        /// <param name="shade">0:陰線消去あり,1:消去なしはワイヤフレーム表示,2:消去なしはシェーディング表示,3:▲</param>
        /// <param name="mode">動作モード 0:消去あり 1:消去なしはワイヤフレーム表示 2:消去なしはシェーディング表示</param>
        public int setShade(int shade, int mode) {
            try {
                // Only segments and parts are forwarded, and the value from the static overload is
                // returned. Any other subclass returns 1 without sending anything.
                if (this is SxEntSeg || this is SxEntPart) {
                    SxEnt[] cel = new SxEnt[1] { this };
                    return setShade(cel, shade, mode);
                }
                else return 1;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 陰線消去を設定する。
        /// GROUP、FEATURE( Plate,PostFeature)はエラーになります。
        /// </summary>
        /// <param name="shade">0:陰線消去あり,1:消去なしはワイヤフレーム表示,2:消去なしはシェーディング表示,3:▲</param>
        public int setShade(int shade) {
            // Forwards with mode 0.
            return this.setShade(shade, 0);
        }


        #endregion

        #region ID、その他
        /// <summary>
        /// IDを取得する。
        /// </summary>
        internal int Id {
            // Id and ID both read the id field. Id returns it as int and is used for the .ID lines
            // in getExtentList, while ID returns it as long.
            get {
                return this.id;
            }
        }

        /// <summary>
        /// IDを取得する。
        /// </summary>
        public long ID {
            get {
                return this.id;
            }
        }

        /// <summary>
        /// 有効なエンティティを取得する
        /// </summary>
        public static SxEnt[] isValid(SxEnt[] ent_list) {
            // Validity comes from the info list returned by getInfList, read position by position
            // against ent_list. An entity is kept when its info entry is non-null and its kind is
            // not 100. Kept entities stay in order, and null is returned instead of an empty array
            // when none are kept or when getInfList returns null.
            try {

                //単体IDのものを探索
                SxInfEnt[] inf_list = getInfList(ent_list);

                //リストを作る
                List<SxEnt> list = new List<SxEnt>();

                if (inf_list == null) return null;

                for (int i = 0; i < inf_list.Length; i++) {
                    if (inf_list[i] != null && inf_list[i].kind != 100) {
                        // This relies on inf_list and ent_list lining up index by index.
                        list.Add(ent_list[i]);
                    }
                }

                if (list.Count > 0) {
                    return list.ToArray();
                }

                return null;

            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        #endregion

        #region ◆線輪郭設定

        /// <summary>
        /// 線輪郭設定/解除
        /// </summary>
        /// <param name="entlist">線輪郭設定対象エンティティのリスト</param>
        /// <param name="mode">線輪郭設定 TRUE:設定  FALSE:解除</param>
        public static void setDraftLine(SxEnt[] entlist, bool mode) {

            // Sets or clears draft-line outlines in one command. Groups are removed with
            // getNotGrpList and never addressed.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                SxCom sc = SxSys.getSxCom();
                int cnt = 0;

                if (entlist == null) {
                    // A null list raises error code 3. It is thrown inside the try, so it is
                    // logged and rethrown like any other.
                    throw SxException.createException(3);
                }

                string[] args = new string[entlist.Length + 20];
                // The getInputVS result is only checked for null. A null result raises error code
                // 10, and no command is sent.
                var tgs = SxSys.getInputVS();


                if (tgs == null) {
                    throw SxException.createException(10);
                }

                SxSys.clear_str(args);

                // 設定する場合
                if (mode == true) {
                    // mode true selects DFSET and false selects DFFRE, and the rest of the command
                    // is the same for both.
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DRAFT;DFSET");
                }
                // 解除する場合
                else {
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DRAFT;DFFRE");
                }

                SxEnt[] elist1;
                elist1 = getNotGrpList(entlist);

                // When every entry is a group, elist1 is null and the command goes out with no id
                // block between the header and @GO.
                if (elist1 != null) {
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", elist1[0].id);
                    for (int i = 1; i < elist1.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", elist1[i].id);
                    }
                    cnt++;
                    args[cnt++] = " IDEND";
                }

                args[cnt++] = ("@GO");
                args[cnt++] = (";@JVEND");

                // exec gets true as its second argument, as the other commands that change the
                // model do.
                sc.exec(args, true);

            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 線輪郭設定/解除
        /// </summary>
        /// <param name="mode">線輪郭設定 TRUE:設定  FALSE:解除</param>
        public void setDraftLine(bool mode) {
            // Wraps this entity in a one-element array and uses the static form. The viewer check
            // therefore runs twice, and a lone group sends the command without ids.
            try {
                // 読み取り専用チェック
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                SxEnt[] cel = new SxEnt[1] { this };
                setDraftLine(cel, mode);
                return;

            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        #endregion

        #region ◆リストハイライト

        public static void echo(SxEnt[] entlist) {
            try {
                int cnt = 0;

                if (entlist == null) {
                    // A null list returns quietly without sending anything.
                    return;
                }

                // clear_str is not called, so unused slots stay null. The first += on a fresh slot
                // starts from null, which C# treats as an empty string.
                string[] args = new string[entlist.Length + 5];
                SxCom sc = SxSys.getSxCom();


                args[cnt++] = (";JVUEN3 .KIND 1 :");

                SxEnt[] elist1;
                SxEntGrp[] elist2;
                elist1 = getNotGrpList(entlist);
                elist2 = getGrpList(entlist);

                if (elist1 != null) {
                    args[cnt++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", elist1[0].id);
                    for (int i = 1; i < elist1.Length; i++) {
                        if (i % 5 == 0) {
                            cnt++;
                            args[cnt] = "";
                        }
                        args[cnt] += string.Format(CultureInfo.InvariantCulture, "{0} ", elist1[i].id);
                    }
                    cnt++;
                    args[cnt++] = " IDEND";
                }

                if (elist2 != null) {
                    for (int i = 0; i < elist2.Length; i++) {
                        args[cnt++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", elist2[i].id);
                    }
                }

                // @GO and ;@JVEND share one closing slot here.
                args[cnt++] = ("@GO;@JVEND");

                // DontAddGxdmy is set on the shared SxCom object just before exec and is not reset
                // in this method.
                sc.DontAddGxdmy = true;
                sc.exec(args, false, false);
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        public void echo() {
            // Wraps this entity in a one-element array. There is no try block here, so logging
            // happens in the static form.
            echo(new SxEnt[] { this });
        }
        #endregion

        #region ◆指定されたエンティティの三次元の外形寸法を取得

        /// <summary>
        /// Requests bounding boxes with a JVBOX2 command holding one .ID line per non-null entity
        /// and reads them from getBoxList. It then either merges them into one box or maps them
        /// back to the input positions. A null list gives null.
        /// </summary>
        public static SxBox[] getExtentList(SxEnt[] entlist, bool merge) {
            try {

                if (entlist == null) {
                    return null;
                }

                SxCom sc = SxSys.getSxCom();
                string[] args = new string[entlist.Length + 10];
                int cnt = 0;

                args[cnt++] = ";JVBOX2";
                for (int i = 0; i < entlist.Length; i++) {
                    if (entlist[i] != null) {
                        // Null entries get no .ID line, so fewer boxes than entlist.Length can
                        // come back.
                        args[cnt++] = string.Format(CultureInfo.InvariantCulture, ".ID {0} :", entlist[i].Id);
                    }
                }
                args[cnt++] = ";@GO;@JVEND";

                // exec is called with the script alone, and the boxes are read from SxCom right
                // after.
                sc.exec(args);
                SxBox[] b = sc.getBoxList();
                SxBox[] rb;

                // mergeがtrueなら最大値と最少値をまとめた１つのボックスを返す
                // mergeがfalseならそれぞれのエンティティに対応したボックスのリストを返す
                if (merge == true) {
                    // The merged result is always a one-element array, and its element stays null
                    // when SxCom returns no boxes.
                    rb = new SxBox[1];
                    rb[0] = null;
                    if (b != null) {
                        for (int i = 1; i < b.Length; i++) {
                            // The minimum and maximum are accumulated into b[0] itself, so the box
                            // objects from getBoxList are changed. Boxes (0,0,0)-(1,1,1) and
                            // (-2,0,3)-(1,4,5) merge to (-2,0,0)-(1,4,5).
                            b[0].min.x = System.Math.Min(b[0].min.x, b[i].min.x);
                            b[0].min.y = System.Math.Min(b[0].min.y, b[i].min.y);
                            b[0].min.z = System.Math.Min(b[0].min.z, b[i].min.z);
                            b[0].max.x = System.Math.Max(b[0].max.x, b[i].max.x);
                            b[0].max.y = System.Math.Max(b[0].max.y, b[i].max.y);
                            b[0].max.z = System.Math.Max(b[0].max.z, b[i].max.z);
                        }
                        // A new SxBox is built from the accumulated corners as the result.
                        rb[0] = new SxBox(b[0].min, b[0].max);
                    }
                } else {
                    // The unmerged result has one slot per input entity. cnt steps through b only
                    // when b[cnt].isOwner confirms the box belongs to entlist[i], and otherwise
                    // that slot gets null.
                    rb = new SxBox[entlist.Length];
                    cnt = 0;
                    for (int i = 0; i < entlist.Length && b != null; i++) {
                        if (b[cnt].isOwner(entlist[i])) {
                            rb[i] = b[cnt++];
                            // Once every box has been placed the loop stops, and the remaining
                            // slots keep their default null. If b holds boxes owned by A and C for
                            // inputs {A, B, C}, the result is {boxA, null, boxC}.
                            if (cnt < b.Length) continue;
                            else break;
                        } else
                            rb[i] = null;

                    }
                }

                return rb;
            } catch (SxException ex) {
                SxException.writeLog(ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        #endregion

    }
}
