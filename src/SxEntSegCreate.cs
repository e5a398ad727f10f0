/*
 * Builds length, radius and diameter dimension entities by writing a short command script into a
 * string array, running it through the SxCom object from SxSys.getSxCom, and reading back the
 * created segments. Public entry points first refuse to run when SxSys.isViewer() is 1 while
 * SxSys.check_viewer is set; createMkupLengthDim clears that flag for the span of its own call.
 * Overloads taking plain strings and ints pack them into an option object and forward to the
 * overload that assembles the script. Every builder ends its script with ;@JVEND before exec, and
 * bad input or mode surfaces as SxException codes 3, 26, 33 or 34.
 */
using System;
using sxnet;
using System.Windows.Forms;
using System.Globalization;

namespace sxnet
{
    public partial class SxEntSeg : SxEnt
    {
        //****************************************************************
        //寸法線
        //****************************************************************
        /// <summary>
        /// 寸法の生成を行う関数。≪寸法マシン≫<BR></BR>
        /// </summary>
        /// <param name="pntlist">計測点リスト（2～40点）</param>
        /// <param name="obj">エッジまたは図形</param>
        /// <param name="pnt">寸法の配置点</param>
        /// <param name="opt">寸法設定の属性</param>
        /// <returns></returns>
        public static SxEntSeg[] createLengthDimBase(SxPos[] pntlist, object obj, SxPos pnt, SxOptLengthDim opt)
        {
            // The catch blocks below give this builder the same error handling as its siblings:
            // SxException is logged and rethrown, a NullReferenceException (for example a null
            // pntlist, obj, opt or tolerance string) is replaced by error 3 without logging, and
            // anything else is logged and rethrown.
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    // Error 33 is raised in viewer mode while check_viewer is still true;
                    // createMkupLengthDim clears that flag so that guards of this form let its
                    // nested call through.
                    throw SxException.createException(33);
                }

                // Each script line goes into buf[index++]. The largest script that passes the 2 to
                // 40 point check is 49 lines: header, .KIGO, .TOL, .BMN, 40 points, @GO, @ENT, the
                // pick line, the placement line and ;@JVEND.
                string[] buf = new string[100];
                SxCom com = SxSys.getSxCom();
                int index = 0;
                // Maps opt.mark 0 to 9 onto the header keyword. Indices 0, 4, 7 and 8 all give
                // NMK, and 9 gives NINK, the user-defined mark that also needs a .KIGO line; for
                // example mark 3 puts RMK in the header.
                string[] opt_id = { "NMK", "FAIMK", "SQMK", "RMK", "NMK", "TMK", "CMN", "NMK", "NMK", "NINK" };
                //エッジの中間点に合わせる
                SxPos pos = new SxPos();
                // Counts only the points actually written, so the 2 to 40 rule is checked against
                // the non-null entries read, not against pntlist.Length.
                int pos_count = 0;
                SxSys.clear_str(buf);
                // A mark outside 0 to 9 is replaced by 0 (NMK) instead of being rejected; the
                // value is written back into opt before it is used as an index.
                if (0 > opt.mark || opt.mark >= opt_id.Length)
                {
                    opt.mark = 0;
                }

                // Header line of the script; for example mark 1 gives
                // ";GXDMY;DIMLIN;BAS;OPT;FAIMK;".
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;BAS;OPT;{0};", opt_id[opt.mark]);

                //ﾕｰｻﾞｰ定義時
                if (opt.mark == 9)
                {
                    // The user mark text must measure 1 to 10 by SxSys.byteLeng, otherwise error
                    // 26, so an empty text with mark 9 fails here.
                    if (1 > SxSys.byteLeng(opt.opt_word) || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        //文字がオーバー
                        throw SxException.createException(26);
                    }
                    // Slashes delimit values in the script, so each "/" in the text is doubled:
                    // "A/B" is sent as ".KIGO     /A//B/".
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }

                // With both tolerances present they are sent as two values split by "//"; for
                // example "+0.1" and "-0.2" give ".TOL  /+0.1//-0.2 /". Each ± becomes * and each
                // / is doubled. A null tolerance string throws NullReferenceException here,
                // reported as error 3.
                if (0 != opt.upper_tolword.Length && 0 != opt.down_tolword.Length)
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                //バイト数の妥当性検証
                if (3 < SxSys.byteLeng(opt.basenm))
                {
                    throw SxException.createException(26);
                }
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".BMN  /{0} /", opt.basenm.Replace("/", "//"));

                // Points are read until the first null entry, and entries after a null are
                // ignored. Each one becomes an "@POS @HIT X .. Y .. Z ..," line with eight
                // decimals under the invariant culture, so x = 10 is sent as "10.00000000" with a
                // dot separator.
                for (int i = 0; i < pntlist.Length; ++i)
                {
                    if (null == pntlist[i])
                    {
                        break;
                    }
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pntlist[i].x, pntlist[i].y, pntlist[i].z);
                    ++pos_count;
                }
                // Fewer than 2 or more than 40 written points raise error 3; a list whose first
                // entry is null therefore fails here.
                if (2 > pos_count || pos_count > 40)
                {
                    //点リストのエラー
                    throw SxException.createException(3);
                }
                //GO,ENT
                buf[index++] = "@GO";
                // @GO closes the point input and @ENT opens the pick of the edge or figure, so the
                // pick line has to follow these two.
                buf[index++] = "@ENT";

                //エッジなら中間点、それ以外なら前回指定点
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        // The edge pick carries id, prmno, edgeno and csgsol plus the edge
                        // midpoint; if getMiddlePoint throws, the catch writes the same pick
                        // without the P coordinates instead of failing the whole dimension.
                        try
                        {
                            pos = ((SxEdge)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol,
                                pos.x, pos.y, pos.z);
                        }
                        //28.0.0.0修正
                        catch (Exception ex)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            // A figure is picked by its id and midpoint, falling back to the id
                            // alone when the midpoint cannot be obtained.
                            pos = ((SxEntSeg)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                ((SxEntSeg)obj).id,
                                pos.x, pos.y, pos.z);
                        }
                        //28.0.0.0修正
                        catch (Exception ex)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
                        }
                        break;
                    default:
                        //Type不正
                        throw SxException.createException(3);
                }

                //置き場所
                buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                pnt.x, pnt.y, pnt.z);
                buf[index++] = ";@JVEND";
                //コマンドラインの生成
                com.exec(buf, true);

                return com.getEntSegList();

            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                // Null inputs such as pntlist, obj, pnt, opt or an option string surface as error
                // 3 and are not logged.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 寸法の生成を行う関数。《金型マシン》<BR></BR>
        /// </summary>
        /// <param name="pntlist">計測点リスト（2～40点）</param>
        /// <param name="obj">エッジまたは図形</param>
        /// <param name="pnt1">寸法の配置点</param>
        /// <param name="tol1">寸法公差の上側</param>
        /// <param name="tol2">寸法公差の下側</param>
        /// <param name="mark">寸法マーク</param>
        /// <param name="mark_str">寸法マーク文字列（ユーザー定義のときのみ設定）</param>
        /// <returns></returns>
        public static SxEntSeg[] createLengthDimDie(SxPos[] pntlist, object obj, SxPos pnt1, string tol1, string tol2, int mark, string mark_str)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // Only the tolerance and mark fields are set here; every other option field keeps
                // the value new SxOptLengthDim() gives it, and the script itself is built by the
                // option overload.
                SxOptLengthDim opt = new SxOptLengthDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                opt.mark = mark;
                opt.opt_word = mark_str;
                return createLengthDimDie(pntlist, obj, pnt1, opt);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
        public static SxEntSeg[] createLengthDimDie(SxPos[] pntlist, object obj, SxPos pnt, SxOptLengthDim opt)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // The largest script that passes the point check is 50 lines here: header, ;DZE or
                // ;NZE, the ACO switch, .KIGO, .TOL, 40 points, @GO, @ENT, the pick line, the
                // placement line and ;@JVEND.
                string[] buf = new string[100];
                SxCom com = SxSys.getSxCom();
                int index = 0;
                string[] opt_id = { "NMK", "FAIMK", "SQMK", "RMK", "NMK", "TMK", "CMN", "NMK", "NMK", "NINK" };
                SxPos pos = new SxPos();
                int pos_count = 0;
                SxSys.clear_str(buf);
                if (0 > opt.mark || opt.mark >= opt_id.Length)
                {
                    opt.mark = 0;
                }

                // For example mark 6 gives ";DIMLIN;SRA;CRT;OPT;CMN".
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ";DIMLIN;SRA;CRT;OPT;{0}", opt_id[opt.mark]);

                // One of ;DZE or ;NZE is written on every call, chosen by disp_zero.
                if (opt.disp_zero)
                {
                    buf[index++] = ";DZE";
                }
                else
                {
                    buf[index++] = ";NZE";
                }

                // The off form ;@IOFF ACO is written explicitly when autocorrect is false, rather
                // than the switch being left out.
                if (opt.autocorrect)
                {
                    buf[index++] = ";@ION ACO";
                }
                else
                {
                    buf[index++] = ";@IOFF ACO";
                }

                //ﾕｰｻﾞｰ定義時
                if (opt.mark == 9)
                {
                    if (1 > SxSys.byteLeng(opt.opt_word) || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        //文字がオーバー
                        throw SxException.createException(26);
                    }
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }

                if (0 != opt.upper_tolword.Length && 0 != opt.down_tolword.Length)
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                // Unlike the Base script, no base name is checked or sent before the points.
                for (int i = 0; i < pntlist.Length; ++i)
                {
                    if (null == pntlist[i])
                    {
                        break;
                    }
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",
                        pntlist[i].x, pntlist[i].y, pntlist[i].z);
                    ++pos_count;
                }
                if (2 > pos_count || pos_count > 40)
                {
                    //点リストのエラー
                    throw SxException.createException(3);
                }
                //GO,ENT
                buf[index++] = "@GO";
                buf[index++] = "@ENT";

                //エッジなら中間点、それ以外なら前回指定点
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            pos = ((SxEdge)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol,
                                pos.x, pos.y, pos.z);
                        }
                        //28.0.0.0修正
                        catch (Exception ex)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos = ((SxEntSeg)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                ((SxEntSeg)obj).id,
                                pos.x, pos.y, pos.z);
                        }
                        //28.0.0.0修正
                        catch (Exception ex)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
                        }
                        break;
                    default:
                        //Type不正
                        throw SxException.createException(3);
                }

                //置き場所
                buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},",
                pnt.x, pnt.y, pnt.z);
                buf[index++] = ";@JVEND";
                //コマンドラインの生成
                com.exec(buf, true);

                return com.getEntSegList();

            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 寸法の生成を行う関数。<BR></BR>
        /// マークアップビューワで使用する寸法機能<BR></BR>
        /// </summary>
        /// <param name="obj1">始点</param>
        /// <param name="obj2">終点</param>
        /// <param name="pnt">配置点</param>
        /// <returns>寸法線</returns>
        public static SxEntSeg createMkupLengthDim(object obj1, object obj2, SxPos pnt)
        {
            // Unlike the other entry points this one requires viewer mode: isViewer() other than 1
            // raises error 34.
            try
            {
                //マークアップビューワで実行しているか
                if (SxSys.isViewer() != 1)
                {
                    //ビューワ指定でない
                    throw SxException.createException(34);
                }
                // Clearing check_viewer lets guards of the form isViewer() == 1 && check_viewer
                // pass while createLengthDimStd runs with a default SxOptLengthDim; the finally
                // block sets the flag back afterwards on success and on every error path.
                SxSys.check_viewer = false;
                //ビューワの場合、ここに入る
                SxOptLengthDim opt = new SxOptLengthDim();
                //30.1.0.0修正（コマンドは共通のを使用する）
                return createLengthDimStd(obj1, obj2, pnt, opt);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
            //30.0.0.0修正（ビューワチェック）
            finally
            {
                // The flag is set to true unconditionally, not restored to the value it had before
                // the call.
                SxSys.check_viewer = true;
            }
        }

        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》のArc半径・直径寸法<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <param name="plane">計測平面情報</param>
        /// <param name="is3d">3次元寸法か</param>
        /// <param name="type">半径寸法ならtrue、直径寸法ならfalse</param>
        /// <returns></returns>
        internal static SxEntSeg createRadiusDimStd(SxPos pos, double[] arcinf, SxGeomPlane plane, bool is3d, bool type)
        {
            try
            {
                // Builds a ;JVCADS parameter script of at most 33 lines: header, .DIM, .DIMTY,
                // three position lines, six arc lines, ten LINF lines, nine SINF lines when a
                // plane is given, then ":" and ;@JVEND.
                string[] buf = new string[100];
                SxCom com = SxSys.getSxCom();
                // linf is never filled in, so .LINF0 to .LINF9 are always sent as 0.
                int[] linf = new int[10];
                int index = 0;

                // For 3D the plane's x, y and z axes must form a rotation matrix by
                // SxMatrix3.isRotation, otherwise error 3; a null plane with is3d true throws
                // NullReferenceException here, also reported as error 3. For 2D the plane is not
                // checked.
                if (is3d && !(new SxMatrix3(plane.cs.xvec, plane.cs.yvec, plane.cs.zvec)).isRotation())
                {
                    //回転行列ではない
                    throw SxException.createException(3);
                }

                SxSys.clear_str(buf);

                buf[index++] = ";JVCADS";
                // .DIM is 1 for 3D and 0 for 2D; .DIMTY is 1 for a radius and 0 for a diameter, so
                // createRadiusDimStd2D sends .DIM 0 and .DIMTY 1.
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".DIM {0:D}", (is3d) ? (1) : (0));
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".DIMTY {0:D}", (type) ? (1) : (0));
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1X {0:F8}", pos.x);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Y {0:F8}", pos.y);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Z {0:F8}", pos.z);
                // arcinf needs at least six entries: indices 0 to 3 are sent with eight decimals,
                // 4 and 5 with fourteen. A shorter array throws IndexOutOfRangeException, which is
                // logged and rethrown unchanged.
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF0 {0:F8}", arcinf[0]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF1 {0:F8}", arcinf[1]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF2 {0:F8}", arcinf[2]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF3 {0:F8}", arcinf[3]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF4 {0:F14}", arcinf[4]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ARCIF5 {0:F14}", arcinf[5]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF0 {0:D}", linf[0]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF1 {0:D}", linf[1]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF2 {0:D}", linf[2]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF3 {0:D}", linf[3]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF4 {0:D}", linf[4]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF5 {0:D}", linf[5]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF6 {0:D}", linf[6]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF7 {0:D}", linf[7]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF8 {0:D}", linf[8]);
                buf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF9 {0:D}", linf[9]);

                // Sends the plane origin, then its z axis, then its x axis, with axis components
                // at fifteen decimals; the y axis is not sent. With a null plane the whole block
                // is skipped.
                if (plane != null)
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF0 {0:F8}", plane.cs.org.x);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF1 {0:F8}", plane.cs.org.y);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF2 {0:F8}", plane.cs.org.z);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF3 {0:F15}", plane.cs.zvec.x);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF4 {0:F15}", plane.cs.zvec.y);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF5 {0:F15}", plane.cs.zvec.z);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF6 {0:F15}", plane.cs.xvec.x);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF7 {0:F15}", plane.cs.xvec.y);
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF8 {0:F15}", plane.cs.xvec.z);
                }

                // ":" ends the parameter block before the terminator.
                buf[index++] = ":";
                buf[index++] = ";@JVEND";

                com.exec(buf, true);

                // A single entity is read back and cast; a result that is not an SxEntSeg throws
                // InvalidCastException, which is logged and rethrown.
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》の3次元Arc半径寸法<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <param name="plane">計測平面情報</param>
        /// <returns></returns>
        public static SxEntSeg createRadiusDimStd3D(SxPos pos, double[] arcinf, SxGeomPlane plane)
        {
            //30.0.0.0修正（ビューワチェック）
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                // The viewer check is made in this public wrapper because the internal builder has
                // none; there is no try block here, so errors come straight from the builder.
                throw SxException.createException(33);
            }

            // These fixed flags select a 3D radius dimension, so plane must be non-null and a
            // rotation frame.
            bool is3d = true;
            bool type = true;
            return createRadiusDimStd(pos, arcinf, plane, is3d, type);
        }

        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》の2次元Arc半径寸法<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <returns></returns>
        public static SxEntSeg createRadiusDimStd2D(SxPos pos, double[] arcinf)
        {
            //30.0.0.0修正（ビューワチェック）
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            // A 2D radius dimension passes no plane, so the SINF lines are left out of the script.
            bool is3d = false;
            bool type = true;
            return createRadiusDimStd(pos, arcinf, null, is3d, type);
        }

        public static SxEntSeg createRadiusDimStd(object obj, SxPos pos, string tol1, string tol2,
            string kousu, int mark1, int mark2, string mark_str)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // kousu goes into str_num; the switches disp, center_pass, val_pos and setangle
                // keep the values new SxOptDiameterDim() gives them.
                SxOptDiameterDim opt = new SxOptDiameterDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.str_num = kousu;
                opt.opt_word = mark_str;
                return createRadiusDimStd(obj, pos, opt);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        public static SxEntSeg createRadiusDimStd(object obj, SxPos pos, SxOptDiameterDim opt)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }
                //---------------------寸法マシン共通
                string[] buf = new string[20];
                SxCom com = SxSys.getSxCom();
                int index = 0;
                SxPos posm = new SxPos();
                SxSys.clear_str(buf);

                // The header goes into buf[index] without advancing; every branch of the following
                // switch appends the mark with += and advances, so header and mark share one line,
                // e.g. disp true, mark1 3, mark2 1 gives ";DIMARC;RAD;STA;VDSP;SRMK".
                if (opt.disp)
                {
                    buf[index] = ";DIMARC;RAD;STA;VDSP";
                }
                else
                {
                    buf[index] = ";DIMARC;RAD;STA;NVDSP";
                }
                // Only mark1 values 0, 3, 6 and 9 are told apart and any other value gives NMK
                // like 0. mark2 is read only when mark1 is 3: 1 gives SRMK, 2 gives QRMK and
                // anything else RMK.
                switch (opt.mark1)
                {

                    case 0:
                        buf[index++] += ";NMK";
                        break;
                    case 6:
                        buf[index++] += ";MMK";
                        break;
                    case 9:
                        buf[index++] += ";NINK";
                        break;
                    case 3:
                        //ここでネストしてやる
                        switch (opt.mark2)
                        {

                            case 1:
                                buf[index++] += ";SRMK";
                                break;
                            case 2:
                                buf[index++] += ";QRMK";
                                break;
                            default:
                                buf[index++] += ";RMK";
                                break;
                        }
                        break;
                    default:
                        buf[index++] += ";NMK";
                        break;
                }

                // The THR switch set from center_pass appears only in the radius script, not in
                // the diameter one.
                if (opt.center_pass)
                {
                    buf[index++] = ";@ION THR";
                }
                else
                {
                    buf[index++] = ";@IOFF THR";
                }

                //Ver30.1.0.0 修正(円弧に垂直の場合、指定した角度で値を表示する)
                //Ver31.0.0.0 修正（値の指定マーク）
                if (opt.val_pos)
                {
                    buf[index++] = ";@ION OPTS";
                }
                else
                {
                    buf[index++] = ";@IOFF OPTS";
                }
                if (opt.setangle)
                {
                    buf[index++] = ";@ION OPKA";
                }
                else
                {
                    buf[index++] = ";@IOFF OPKA";
                }


                //ﾕｰｻﾞｰ定義時
                if (opt.mark1 == 9)
                {
                    // Same 1 to 10 rule for the user mark as the length dimensions, here keyed on
                    // mark1 being 9.
                    if (1 > SxSys.byteLeng(opt.opt_word) || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        //文字がオーバー
                        throw SxException.createException(26);
                    }
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }


                // Radius and diameter tolerances have no space before the closing slash, e.g.
                // ".TOL  /+0.1//-0.2/"; with both empty a single blank is sent as ".TOL  / /", and
                // with only one present it is written alone.
                if (0 != opt.upper_tolword.Length && 0 != opt.down_tolword.Length)
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else
                {
                    if (opt.upper_tolword == "" && opt.down_tolword == "")
                    {
                        buf[index++] = ".TOL  / /";
                    }
                    else
                    {
                        buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                    }
                }

                // The count text is limited to 8 by SxSys.byteLeng, otherwise error 26; an empty
                // one is sent as a single blank, ".KOSU / /".
                if (8 < SxSys.byteLeng(opt.str_num))
                {
                    //文字がオーバー
                    throw SxException.createException(26);
                }
                if (opt.str_num != "")
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                }
                else
                {
                    buf[index++] = ".KOSU / /";
                }
                if (opt.setangle)
                {
                    // The angle is formatted with the invariant culture's default double format.
                    // This line is only present when setangle is set.
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
                }
                // ":" ends the parameter lines; @ENT then opens the pick, with no @GO since no
                // measured points precede it.
                buf[index++] = ":";
                //置き場所
                buf[index++] = "@ENT";
                // Same ToString dispatch and midpoint fallback as the length dimensions, with
                // error 3 for any other object.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            posm = ((SxEdge)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol,
                                posm.x, posm.y, posm.z);
                        }
                        //28.0.0.0修正
                        catch (Exception e)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            posm = ((SxEntSeg)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                ((SxEntSeg)obj).id,
                                posm.x, posm.y, posm.z);
                        }
                        //28.0.0.0修正
                        catch (Exception e)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
                        }
                        break;
                    default:
                        //Type不正
                        throw SxException.createException(3);
                }
                // The value position pos is written after the pick as the placement hit.
                buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                pos.x, pos.y, pos.z);
                buf[index++] = ";@JVEND";
                //コマンドラインの生成
                com.exec(buf, true);
                // A single entity is read back with getEnt and cast to SxEntSeg, where the length
                // dimensions return an array.
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }


        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》のArc半径寸法<BR></BR>
        /// 寸法値属性を設定してから生成する。<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <param name="plane">計測平面情報</param>
        /// <param name="diminf">寸法値属性</param>
        /// <returns></returns>
        internal static SxEntSeg createRadiusDimStd(SxPos pos, double[] arcinf, SxGeomPlane plane, SxDimValueAtr diminf)
        {
            try
            {
                bool is3d = true;
                bool type = true;
                // setDimValueInf runs before the script, so the value attributes in diminf are in
                // place when the 3D radius dimension is created; with is3d fixed to true, plane
                // must be non-null and a rotation frame.
                setDimValueInf(diminf);
                return createRadiusDimStd(pos, arcinf, plane, is3d, type);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }


        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》の3次元Arc直径寸法<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <param name="plane">計測平面情報</param>
        /// <returns></returns>
        public static SxEntSeg createDiameterDimStd3D(SxPos pos, double[] arcinf, SxGeomPlane plane)
        {
            //30.0.0.0修正（ビューワチェック）
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            bool is3d = true;
            bool type = false;
            return createRadiusDimStd(pos, arcinf, plane, is3d, type);
        }


        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》の2次元Arc直径寸法<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <returns></returns>
        public static SxEntSeg createDiameterDimStd2D(SxPos pos, double[] arcinf)
        {
            //30.0.0.0修正（ビューワチェック）
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            bool is3d = false;
            bool type = false;
            return createRadiusDimStd(pos, arcinf, null, is3d, type);
        }


        /// <summary>
        /// 寸法の生成を行う関数。《寸法マシン(ベース)》のArc直径寸法<BR></BR>
        /// 寸法値属性を設定してから生成する。<BR></BR>
        /// </summary>
        /// <param name="pos">値記入の位置</param>
        /// <param name="arcinf">Arcの詳細情報(円弧)</param>
        /// <param name="plane">計測平面情報</param>
        /// <param name="diminf">寸法値属性</param>
        /// <returns></returns>
        internal static SxEntSeg createDiameterDimStd(SxPos pos, double[] arcinf, SxGeomPlane plane, SxDimValueAtr diminf)
        {
            try
            {
                //単品円弧直径測定用
                bool is3d = true;
                bool type = false;
                // Same order as the radius variant: value attributes are set first, then a 3D
                // diameter script (.DIMTY 0) is run.
                setDimValueInf(diminf);
                return createRadiusDimStd(pos, arcinf, plane, is3d, type);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }


        public static SxEntSeg createDiameterDimStd(object obj, SxPos pos, string tol1, string tol2,
            string kousu, int mark1, int mark2, string mark_str)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // kousu goes into str_num; follow_terminalmark, val_pos and setangle keep the
                // values new SxOptDiameterDim() gives them.
                SxOptDiameterDim opt = new SxOptDiameterDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.str_num = kousu;
                opt.opt_word = mark_str;
                return createDiameterDimStd(obj, pos, opt);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Builds a diameter dimension on an edge or a figure. Compared with the radius script
        /// there is no VDSP/NVDSP choice and no THR switch, an OPTK terminal-mark switch is added,
        /// and a figure must pass a type check before its pick is written.
        /// </summary>
        public static SxEntSeg createDiameterDimStd(object obj, SxPos pos, SxOptDiameterDim opt)
        {
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                string[] buf = new string[20];
                SxCom com = SxSys.getSxCom();
                int index = 0;
                SxPos posm = new SxPos();
                SxSys.clear_str(buf);
                // Here the mark cases append with += without advancing, and the single ++index
                // after the switch moves past the combined line; e.g. mark1 1 with mark2 2 gives
                // ";DIMARC;DIA;BOT;QFAIMK".
                buf[index] = ";DIMARC;DIA;BOT";
                // mark1 values 0, 1, 6 and 9 are told apart and others give NMK; mark2 matters
                // only when mark1 is 1, where 1 gives SFAIMK, 2 gives QFAIMK and any other value
                // FAIMK.
                switch (opt.mark1)
                {

                    case 0:
                        buf[index] += ";NMK";
                        break;
                    case 6:
                        buf[index] += ";MMK";
                        break;
                    case 9:
                        buf[index] += ";NINK";
                        break;
                    case 1:
                        //ここでネストしてやる
                        switch (opt.mark2)
                        {

                            case 1:
                                buf[index] += ";SFAIMK";
                                break;
                            case 2:
                                buf[index] += ";QFAIMK";
                                break;
                            default:
                                buf[index] += ";FAIMK";
                                break;
                        }
                        break;
                    default:
                        buf[index] += ";NMK";
                        break;
                }
                ++index;

                //Ver30.1.0.0 修正(円弧に垂直の場合、指定した角度で値を表示する)
                //Ver31.0.0.0 修正（値の指定マーク）
                if (opt.val_pos)
                {

                    buf[index++] = ";@ION OPTS";
                }
                else
                {
                    buf[index++] = ";@IOFF OPTS";
                }
                if (opt.setangle)
                {
                    buf[index++] = ";@ION OPKA";
                }
                else
                {
                    buf[index++] = ";@IOFF OPKA";
                }

                // The OPTK switch from follow_terminalmark is carried only by the diameter script.
                if (opt.follow_terminalmark)
                {
                    //終端記号追従
                    buf[index++] = ";@ION OPTK";
                }
                else
                {
                    buf[index++] = ";@IOFF OPTK";
                }

                //ﾕｰｻﾞｰ定義時
                if (opt.mark1 == 9)
                {
                    if (1 > SxSys.byteLeng(opt.opt_word) || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        //文字がオーバー
                        throw SxException.createException(26);
                    }
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }

                if (0 != opt.upper_tolword.Length && 0 != opt.down_tolword.Length)
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else
                {
                    if (opt.upper_tolword == "" && opt.down_tolword == "")
                    {
                        buf[index++] = ".TOL  / /";
                    }
                    else
                    {
                        buf[index++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                    }
                }

                //バイト数の妥当性検証
                if (8 < SxSys.byteLeng(opt.str_num))
                {
                    //文字がオーバー
                    throw SxException.createException(26);
                }


                if (opt.str_num == "")
                {
                    buf[index++] = ".KOSU / /";
                }
                else
                {
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                }

                if (opt.setangle)
                {
                    // The angle uses the invariant culture's default double format, so 45.5 is
                    // sent as ".ANG /45.5/ ".
                    buf[index++] = string.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
                }

                buf[index++] = ":";

                //置き場所
                buf[index++] = "@ENT";

                // The first switch validates and handles edges: an edge's pick line is written
                // here, while a figure is only checked to have type 5 or 6, otherwise error 3.
                // Because this check runs first, a rejected figure throws before its
                // getMiddlePoint is called.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            posm = ((SxEdge)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol,
                                posm.x, posm.y, posm.z);
                        }
                        //28.0.0.0修正
                        catch (Exception e)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                ((SxEdge)obj).id,
                                ((SxEdge)obj).prmno,
                                ((SxEdge)obj).edgeno,
                                ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        if (((SxEntSeg)obj).type != 5 && ((SxEntSeg)obj).type != 6)
                        {
                            //図形の直径寸法では線分・エリプス以外を指定して生成できない
                            throw SxException.createException(3);
                        }
                        break;
                    default:
                        //Type不正
                        throw SxException.createException(3);
                }

                // The second switch writes the figure's pick line with its midpoint, or its id
                // alone if the midpoint cannot be obtained; edges were already written by the
                // first switch.
                switch (obj.ToString())
                {
                    //エッジの場合は、ここでは何もしない
                    case "sxnet.SxEdge":
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            posm = ((SxEntSeg)obj).getMiddlePoint();
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                ((SxEntSeg)obj).id,
                                posm.x, posm.y, posm.z);
                        }
                        //28.0.0.0修正
                        catch (Exception e)
                        {
                            buf[index++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
                        }
                        break;
                    default:
                        //Type不正
                        throw SxException.createException(3);
                }
                // The placement point follows the pick line, as in the radius script.
                buf[index++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                pos.x, pos.y, pos.z);
                buf[index++] = ";@JVEND";
                //コマンドラインの生成
                com.exec(buf, true);
                return (SxEntSeg)com.getEnt();
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (NullReferenceException e)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }


        /// <summary>
        /// 寸法の生成(外側)を行う関数。≪寸法マシン≫<BR></BR>
        /// </summary>
        /// <param name="obj">エッジまたは図形</param>
        /// <param name="pos">寸法の配置点</param>
        /// <param name="tol1">寸法公差の上側</param>
        /// <param name="tol2">寸法公差の下側</param>
        /// <param name="kousu">個数の文字列</param>
        /// <param name="mark1">寸法マーク</param>
        /// <param name="mark2">寸法マークの種類</param>
        /// <param name="mark_str">寸法マーク文字列（ユーザー定義のときのみ設定）</param>
        /// <returns></returns>
        public static SxEntSeg createDiameterDimOside(object obj, SxPos pos, string tol1, string tol2,
            string kousu, int mark1, int mark2, string mark_str)
        {
            // Packs the arguments into an SxOptDiameterDim, with kousu as str_num, and forwards to
            // the option overload of createDiameterDimOside. This wrapper has no
            // NullReferenceException handler, so such an exception reaching it is logged and
            // rethrown unchanged rather than turned into error 3.
            try
            {
                //30.0.0.0修正（ビューワチェック）
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                SxOptDiameterDim opt = new SxOptDiameterDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.str_num = kousu;
                opt.opt_word = mark_str;
                return createDiameterDimOside(obj, pos, opt);
            }
            catch (SxException se)
            {
                SxException.writeLog(se);
                throw se;
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
    }
}
