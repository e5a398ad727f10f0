/*
 * Builds the command sequences that create dimension entities on line segments: angle dimensions,
 * chamfer dimensions and two applied-dimension variants. Each builder fills a string array with
 * one command word or parameter per slot, formats numbers with the invariant culture and ends the
 * sequence with ";@JVEND". It then passes the array to the shared SxCom from SxSys.getSxCom and
 * casts sxCom.getEnt() to SxEntSeg as its result. Geometry-based builders write explicit point,
 * line and plane values, while pick-based builders name existing SxEdge or SxEntSeg objects by id
 * and midpoint. All public methods except createMkupAngleDim refuse with code 33 when
 * SxSys.isViewer() is 1 and SxSys.check_viewer is true.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// 図形エンティティ[線分]を示すクラスです．
    /// </summary>
		public partial class SxEntSeg : SxEnt
    {
        /// <summary>
        /// 　三次元角度寸法を作成します．［内部使用］
        /// </summary>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="plane">図面面の定義</param>
        internal static SxEntSeg createAngleDim(SxPos pos, SxGeomLine3D line1, SxGeomLine3D line2, SxGeomPlane plane, bool is3d)
        {
            // Writes the placement point, both lines and an optional drawing plane as numbered
            // parameters under ";JVCANS". The method has no viewer check of its own, so any gate
            // must be applied by the caller.
            try
            {
                // At most 40 of the 100 slots are written: header, DIM flag, three point values,
                // seven values per line, ten option values, nine plane values and the two closing
                // entries.
                string[] cmdBuf = new string[100];
                SxCom sxCom = SxSys.getSxCom();
                // This array is never filled, so .LINF0 to .LINF9 are always sent as 0.
                int[] option = new int[10];
                int index = 0;

                // The slots are passed to SxSys.clear_str before any entry is written.
                SxSys.clear_str(cmdBuf);
                cmdBuf[index++] = ";JVCANS";
                // .DIM is 1 on the 3D path and 0 on the 2D path, so a call through
                // createAngleDim2D produces ".DIM 0".
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".DIM {0:D}", (is3d ? 1 : 0));
                // Positions and lengths are written with eight decimals and direction components
                // with fifteen. For example, 1.5 becomes "1.50000000" and 0.6 becomes
                // "0.600000000000000". The invariant culture keeps "." as the decimal separator
                // whatever the machine locale.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1X {0:F8}", pos.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Y {0:F8}", pos.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Z {0:F8}", pos.z);

                // Each line contributes its start point, direction vector and length in a fixed
                // order, using keys LNIF10 to LNIF16 for the first line and LNIF20 to LNIF26 for
                // the second.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF10 {0:F8}", line1.sp.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF11 {0:F8}", line1.sp.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF12 {0:F8}", line1.sp.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF13 {0:F15}", line1.vec.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF14 {0:F15}", line1.vec.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF15 {0:F15}", line1.vec.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF16 {0:F8}", line1.leng);

                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF20 {0:F8}", line2.sp.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF21 {0:F8}", line2.sp.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF22 {0:F8}", line2.sp.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF23 {0:F15}", line2.vec.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF24 {0:F15}", line2.vec.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF25 {0:F15}", line2.vec.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNIF26 {0:F8}", line2.leng);

                // Ten option entries follow the lines in index order, each written as a plain
                // integer.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF0 {0:D}", option[0]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF1 {0:D}", option[1]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF2 {0:D}", option[2]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF3 {0:D}", option[3]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF4 {0:D}", option[4]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF5 {0:D}", option[5]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF6 {0:D}", option[6]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF7 {0:D}", option[7]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF8 {0:D}", option[8]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF9 {0:D}", option[9]);

                // The plane block is written only when a plane is given, and createAngleDim2D
                // passes null, so its commands carry no SINF keys. The plane is sent as the
                // origin, z axis and x axis of its coordinate system, in that order.
                if (plane != null)
                {
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF0 {0:F8}", plane.cs.org.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF1 {0:F8}", plane.cs.org.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF2 {0:F8}", plane.cs.org.z);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF3 {0:F15}", plane.cs.zvec.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF4 {0:F15}", plane.cs.zvec.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF5 {0:F15}", plane.cs.zvec.z);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF6 {0:F15}", plane.cs.xvec.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF7 {0:F15}", plane.cs.xvec.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF8 {0:F15}", plane.cs.xvec.z);
                }

                // The ":" entry and ";@JVEND" always close the sequence, after every parameter
                // including the optional plane block.
                cmdBuf[index++] = ":";
                cmdBuf[index++] = ";@JVEND";

                // The array is executed with the second argument true, and the created entity is
                // then read back from the same SxCom instance.
                sxCom.exec(cmdBuf, true);

                // If getEnt returns something other than an SxEntSeg, the cast throws
                // InvalidCastException, which the general handler below logs and rethrows.
                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException e)
            {
                // SxExceptions are logged once here and rethrown unchanged.
                SxException.writeLog(e);
                throw e;
            }
            catch (NullReferenceException)
            {
                // A null pos or line surfaces here as a NullReferenceException and is reported as
                // code 3, without a log entry.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                // Any other exception, such as a failed result cast, is logged and rethrown.
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 三次元角度寸法を作成します．［配線ビューア固有機能］
        /// </summary>
        public static SxEntSeg createAngleDim3D(SxPos pos, SxGeomLine3D line1, SxGeomLine3D line2, SxGeomPlane plane)
        {
            // The call is refused only when isViewer() returns 1 and check_viewer is true. Any
            // other combination goes on to the builder.
            if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
            {
                throw SxException.createException(33);
            }
            // The given plane is passed straight through and may be null, which leaves out the
            // SINF block while .DIM stays 1.
            return createAngleDim(pos, line1, line2, plane, true);
        }

        /// <summary>
        /// 二次元角度寸法を作成します．［配線ビューア固有機能］
        /// </summary>
        public static SxEntSeg createAngleDim2D(SxPos pos, SxGeomLine2D line1, SxGeomLine2D line2)
        {
            // This uses the same viewer gate as the 3D overload, checked before the 2D lines are
            // copied.
            if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
            {
                throw SxException.createException(33);
            }

            // The 2D lines are lifted into 3D lines lying in z = 0 with a zero z direction. For
            // example, start (3, 4) with direction (1, 0) becomes start (3, 4, 0) with direction
            // (1, 0, 0), and the length is copied unchanged.
            SxGeomLine3D pline1, pline2;

            pline1 = new SxGeomLine3D();
            pline2 = new SxGeomLine3D();

            pline1.sp.x = line1.sp.x;
            pline1.sp.y = line1.sp.y;
            pline1.sp.z = 0.0d;
            pline1.vec.x = line1.vec.x;
            pline1.vec.y = line1.vec.y;
            pline1.vec.z = 0.0d;
            pline1.leng = line1.leng;
            // Both copies are marked SEGTYPE_LPRJ. The internal builder does not write the type
            // into the command.
            pline1.type = SEGTYPE_LPRJ;

            pline2.sp.x = line2.sp.x;
            pline2.sp.y = line2.sp.y;
            pline2.sp.z = 0.0d;
            pline2.vec.x = line2.vec.x;
            pline2.vec.y = line2.vec.y;
            pline2.vec.z = 0.0d;
            pline2.leng = line2.leng;
            pline2.type = SEGTYPE_LPRJ;

            // With no plane and is3d false, the command carries ".DIM 0" and no SINF keys. This
            // wrapper has no handler, so a null line1 or line2 throws NullReferenceException
            // directly rather than code 3.
            return createAngleDim(pos, pline1, pline2, null, false);
        }

        /// <summary>
        /// 三次元角度寸法を作成します．［配線ビューア固有機能、内部使用］
        /// </summary>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="plan">図面面の定義</param>
        /// <param name="diminf">寸法付属情報</param>
        internal static SxEntSeg createAngleDim3D(SxPos pos, SxGeomLine3D line1, SxGeomLine3D line2, SxGeomPlane plan, SxDimValueAtr diminf)
        {
            // setDimValueInf is called before the command is built and sent. Unlike the public 3D
            // overload, this one performs no viewer check.
            try
            {
                // A NullReferenceException from setDimValueInf is logged and rethrown as is, while
                // one inside createAngleDim has already been turned into code 3 there.
                setDimValueInf(diminf);
                return createAngleDim(pos, line1, line2, plan, true);
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 角度寸法を作成します．
        /// </summary>
        /// <param name="obj1">第一線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="obj2">第二線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="pnt1">寸法値記入指示位置</param>
        /// <param name="tol1">寸法値の上側許容差の表記</param>
        /// <param name="tol2">寸法値の下側許容差の表記</param>
        public static SxEntSeg createAngleDim(object obj1, object obj2, SxPos pnt1, string tol1, string tol2)
        {
            // Puts the two tolerance strings into a new SxOptAngleDim and delegates. Direction and
            // angle type keep whatever values the SxOptAngleDim constructor gives them.
            try
            {
                // The gate is checked here and again in the delegate, so a refused call fails
                // before the option object is built.
                if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
                {
                    throw SxException.createException(33);
                }

                SxOptAngleDim opt = new SxOptAngleDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;

                // A null tol1 or tol2 is not caught here; it fails inside the delegate when the
                // tolerance text is formatted and comes back as code 3.
                return createAngleDim(obj1, obj2, pnt1, opt);
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 角度寸法を作成します．
        /// </summary>
        /// <param name="obj1">第一線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="obj2">第二線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="pnt">寸法値記入指示位置</param>
        /// <param name="opt">寸法記入オプション</param>
        public static SxEntSeg createAngleDim(object obj1, object obj2, SxPos pnt, SxOptAngleDim opt)
        {
            // Builds a ";DIMANG" command that picks two existing objects and places the value at
            // pnt, with direction, angle type and tolerances taken from opt.
            try
            {
                if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
                {
                    throw SxException.createException(33);
                }

                // Eight of the 20 slots are used: header, tolerance, two @ENT and @PICKID pairs,
                // the position and the end marker.
                string[] cmdBuf = new string[20];
                SxCom sxCom = SxSys.getSxCom();
                int index = 0;
                // These keyword tables are indexed by opt.direction and opt.angletype, so their
                // order fixes what each integer option means on the command line.
                string[] direction = { "STA", "HOR", "VER", "CLN" };
                string[] angletype = { "NOR", "OBT", "ACU" };
				
                SxPos func_pos = new SxPos();

                // The slots are passed to SxSys.clear_str before the header is written.
                SxSys.clear_str(cmdBuf);

                // Out-of-range values fall back to index 0 instead of failing, and the 0 is
                // written back into opt. For example, a direction of 7 or -1 becomes 0 and is sent
                // as "STA".
                if (opt.direction < 0 || opt.direction >= direction.Length)
                {
                    opt.direction = 0;
                }
                // The angle type is clamped the same way, so -1 or 3 becomes 0 and is sent as
                // "NOR".
                if (opt.angletype < 0 || opt.angletype >= angletype.Length)
                {
                    opt.angletype = 0;
                }
                
                // When the direction equals the CLN enum value, the angle-type word is left out.
                // Otherwise it follows OPT, so direction index 1 with angle type 2 gives
                // ";DIMANG;HOR;OPT;ACU", provided 1 is not the CLN value.
                if (opt.direction == (int)SxOptAngleDim.DIRECTION.CLN)
                {
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ";DIMANG;{0};OPT",
                        direction[opt.direction]);
                }
                else
                {
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ";DIMANG;{0};OPT;{1}",
                        direction[opt.direction], angletype[opt.angletype]);
                }

                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0)
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @".TOL  /{0}//{1} /",
                        opt.upper_tolword.Replace("/", "//").Replace('±', '*'),
                        opt.down_tolword.Replace("/", "//").Replace('±', '*'));
                else
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @".TOL  /{0}{1} /",
                        opt.upper_tolword.Replace("/", "//").Replace('±', '*'),
                        opt.down_tolword.Replace("/", "//").Replace('±', '*'));

                // Each picked object is introduced by its own "@ENT" entry, followed by exactly
                // one "@PICKID" entry.
                cmdBuf[index++] = "@ENT";

                // Dispatch is on the ToString text, which is the full type name for a class that
                // does not override ToString. A subclass without its own ToString or any other
                // type falls to the default and gets code 3, and a null obj1 does the same through
                // the NullReferenceException handler.
                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            // An edge is identified by id, prmno, edgeno and csgsol, with its
                            // midpoint added after P. If getMiddlePoint or the formatting throws,
                            // the same identity is sent without the P coordinates.
                            func_pos = ((SxEdge)obj1).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                                            ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol,
                                                                                            func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                                            ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;

                    // A segment needs only its id, plus its midpoint when one can be computed. If
                    // getMiddlePoint throws, just "@PICKID ID n IDEND" is sent.
                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj1).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                                                            ((SxEntSeg)obj1).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                                                            ((SxEntSeg)obj1).id);
                        }
                        break;

                    // Any other object type is rejected with code 3 before anything is executed.
                    default:
                        throw SxException.createException(3);
                }

                // The second object gets its own "@ENT" entry and the same dispatch rules as the
                // first.
                cmdBuf[index++] = "@ENT";

                switch (obj2.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            func_pos = ((SxEdge)obj2).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                                            ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol,
                                                                                            func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                                            ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj2).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                                                            ((SxEntSeg)obj2).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                                                            ((SxEntSeg)obj2).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                // The placement position uses eight decimals and ends with a trailing comma, and
                // the end marker follows it.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                cmdBuf[index++] = ";@JVEND";

                // The eight entries are executed together, and the created entity is read back and
                // cast as in the geometry builder.
                sxCom.exec(cmdBuf, true);
                
                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                // A null opt, obj or pnt reaches this handler and is reported as code 3 without
                // logging.
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 角度寸法を作成します．[MKUP製品向け]
        /// </summary>
        /// <param name="obj1">第一線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="obj2">第二線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="pnt">寸法値記入指示位置</param>
        /// <param name="is_ang_obtuse">角度形式 true：鈍角, false：鋭角</param>
        public static SxEntSeg createMkupAngleDim(object obj1, object obj2, SxPos pnt, bool is_ang_obtuse)
        {
            try
            {
                // This reverses the usual gate: the entry is allowed only when isViewer() returns
                // 1, and otherwise it throws ERR_ONLY_FOR_VIEWER.
                if (SxSys.isViewer() != 1)
                {
                    throw SxException.createException(SxException.ERR_ONLY_FOR_VIEWER);
                }

                // Clearing check_viewer lets the delegated createAngleDim pass its viewer gate
                // while this call runs.
                SxSys.check_viewer = false;
                SxOptAngleDim opt = new SxOptAngleDim();
                // is_ang_obtuse selects the angle type written after OPT. Tolerances and direction
                // keep the SxOptAngleDim constructor defaults.
                if (is_ang_obtuse)
                {
                    opt.angletype = (int)(SxOptAngleDim.ANGLETYPE.ACU);
                }
                else
                {
                    opt.angletype = SxOptAngleDim.ANG_ACUTE;
                }

                return createAngleDim(obj1, obj2, pnt, opt);
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
            finally
            {
                // The flag is set back to true on every exit, including when the delegate throws,
                // whatever value it had before the call.
                SxSys.check_viewer = true;
            }
        }

        /// <summary>
        /// 　三次元面取り寸法を作成します．［内部使用］
        /// </summary>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="plane">図面面の定義</param>
        internal static SxEntSeg createChamferDim(SxPos pos, SxGeomLine3D line, SxGeomPlane plane, bool is3d)
        {
            // Uses the same parameter layout as the internal angle builder, but under ";JVCSUR"
            // and with a single line sent as LNINF0 to LNINF6.
            try
            {
                // At most 33 of the 100 slots are written: header, DIM flag, three point values,
                // seven line values, ten options, nine plane values and two closing entries.
                string[] cmdBuf = new string[100];
                SxCom sxCom = SxSys.getSxCom();
                // As in the angle dimension, the option values are always 0.
                int[] option = new int[10];
                int index = 0;

                SxSys.clear_str(cmdBuf);
                cmdBuf[index++] = ";JVCSUR";
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".DIM {0:D}", (is3d ? 1 : 0));
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1X {0:F8}", pos.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Y {0:F8}", pos.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".PNT1Z {0:F8}", pos.z);

                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF0 {0:F8}", line.sp.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF1 {0:F8}", line.sp.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF2 {0:F8}", line.sp.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF3 {0:F15}", line.vec.x);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF4 {0:F15}", line.vec.y);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF5 {0:F15}", line.vec.z);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LNINF6 {0:F8}", line.leng);

                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF0 {0:D}", option[0]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF1 {0:D}", option[1]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF2 {0:D}", option[2]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF3 {0:D}", option[3]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF4 {0:D}", option[4]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF5 {0:D}", option[5]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF6 {0:D}", option[6]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF7 {0:D}", option[7]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF8 {0:D}", option[8]);
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".LINF9 {0:D}", option[9]);

                // The plane block depends on is3d, not on whether plane is null.
                // createChamferDim2D passes null with is3d false and skips it, while a 3D call
                // with a null plane reaches plane.cs and is reported as code 3.
                if (is3d)
                {
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF0 {0:F8}", plane.cs.org.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF1 {0:F8}", plane.cs.org.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF2 {0:F8}", plane.cs.org.z);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF3 {0:F15}", plane.cs.zvec.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF4 {0:F15}", plane.cs.zvec.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF5 {0:F15}", plane.cs.zvec.z);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF6 {0:F15}", plane.cs.xvec.x);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF7 {0:F15}", plane.cs.xvec.y);
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ".SINF8 {0:F15}", plane.cs.xvec.z);
                }

                // As in the angle builder, ":" and ";@JVEND" always come last.
                cmdBuf[index++] = ":";
                cmdBuf[index++] = ";@JVEND";

                sxCom.exec(cmdBuf, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 三次元面取り寸法を作成します．［配線ビューア固有機能］
        /// </summary>
        public static SxEntSeg createChamferDim3D(SxPos pos, SxGeomLine3D line, SxGeomPlane plane)
        {
            // Uses the same viewer gate as the angle wrappers.
            if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
            {
                throw SxException.createException(33);
            }
            // The plane must be non-null here, because is3d true makes the builder read its
            // coordinate system.
            return createChamferDim(pos, line, plane, true);
        }

        /// <summary>
        /// 二次元面取り寸法を作成します．［配線ビューア固有機能］
        /// </summary>
        public static SxEntSeg createChamferDim2D(SxPos pos, SxGeomLine2D line)
        {
            // Uses the same viewer gate, checked before the line is copied.
            if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
            {
                throw SxException.createException(33);
            }

            // The 2D line is lifted to z = 0 exactly as in createAngleDim2D, so start (2, 5) with
            // direction (0, 1) becomes (2, 5, 0) with (0, 1, 0).
            SxGeomLine3D pline = new SxGeomLine3D();
            pline.sp.x = line.sp.x;
            pline.sp.y = line.sp.y;
            pline.sp.z = 0.0d;
            pline.vec.x = line.vec.x;
            pline.vec.y = line.vec.y;
            pline.vec.z = 0.0d;
            pline.leng = line.leng;
            pline.type = SEGTYPE_LPRJ;

            // With null plane and is3d false, the command carries ".DIM 0" and no SINF keys.
            return createChamferDim(pos, pline, null, false);
        }

        /// <summary>
        /// 三次元面取り寸法を作成します．［配線ビューア固有機能、内部使用］
        /// </summary>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="plane">図面面の定義</param>
        /// <param name="diminf">寸法付属情報</param>
        internal static SxEntSeg createChamferDim3D(SxPos pos, SxGeomLine3D line, SxGeomPlane plane, SxDimValueAtr diminf)
        {
            try
            {
                // setDimValueInf runs before the public 3D overload, so it is called even when
                // that overload's viewer check then refuses with code 33.
                setDimValueInf(diminf);
                return createChamferDim3D(pos, line, plane);
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 面取り寸法を作成します．
        /// </summary>
        /// <param name="obj">線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="tol1">寸法値の上側許容差の表記</param>
        /// <param name="tol2">寸法値の下側許容差の表記</param>
        /// <param name="disp">面取り面の表示 true：表示, false：非表示</param>
        public static SxEntSeg createChamferDim(object obj, SxPos pos, string tol1, string tol2, string num, bool disp)
        {
            try
            {
                if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
                {
                    throw SxException.createException(33);
                }

                // Copies the arguments into a new SxOptChamferDim. location keeps its constructor
                // default, which selects the "@ION" or "@IOFF" form in the delegate.
                SxOptChamferDim opt = new SxOptChamferDim();
                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                opt.num = num;
                opt.disp = disp;

                // A null num or tolerance fails inside the delegate and returns here as code 3.
                return createChamferDim(obj, pos, opt);
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 面取り寸法を作成します．
        /// </summary>
        /// <param name="obj">線分を示す「AplWire.SxEdge」インスタンス、または「SxEntSeg」インスタンス</param>
        /// <param name="pos">寸法値記入指示位置</param>
        /// <param name="opt">寸法記入オプション</param>
        public static SxEntSeg createChamferDim(object obj, SxPos pos, SxOptChamferDim opt)
        {
            // Builds a ";DIMARW" command that picks one edge or segment and places the value at
            // pos, with display, location, tolerance and count text taken from opt.
            try
            {
                if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
                {
                    throw SxException.createException(33);
                }


                // Eight of the 20 slots are used: header, tolerance, count, the ":" separator, one
                // @ENT and @PICKID pair, the position and the end marker.
                string[] cmdBuf = new string[20];
                SxCom sxCom = SxSys.getSxCom();
                int index = 0;
                SxPos func_pos = new SxPos();

                // Slot 0 is built in two steps. The display keyword is assigned first, and the
                // location switch is appended with "+=", so disp true and location false give
                // ";DIMARW;VDSP;@IOFF OPTS". The index advances only on the second step.
                if (opt.disp == true)
                    cmdBuf[index] = ";DIMARW;VDSP";
                else
                    cmdBuf[index] = ";DIMARW;NVDSP";

                if (opt.location == true)
                    cmdBuf[index++] += ";@ION OPTS";
                else
                    cmdBuf[index++] += ";@IOFF OPTS";

                // Tolerance text follows the same rules as in the angle builder: slashes are
                // doubled, "±" becomes "*", and the "//" joiner is used only when both values are
                // non-empty.
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0)
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @".TOL  /{0}//{1} /",
                        opt.upper_tolword.Replace("/", "//").Replace('±', '*'),
                        opt.down_tolword.Replace("/", "//").Replace('±', '*'));
                else
                    cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @".TOL  /{0}{1} /",
                        opt.upper_tolword.Replace("/", "//").Replace('±', '*'),
                        opt.down_tolword.Replace("/", "//").Replace('±', '*'));

                // The limit is counted by SxSys.byteLeng, not by string length, so a short string
                // made of multi-byte characters can still exceed 8 and throw error 26. A null
                // num fails here as a NullReferenceException, which is reported as code 3.
                if (SxSys.byteLeng(opt.num) > 8)
                {
                    throw SxException.createException(SxException.ERR_TEXT_LENG);
                }

                // The count text goes inside slashes with any "/" doubled, so "2" becomes ".KOSU
                // /2 /".
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @".KOSU  /{0} /",
                    opt.num.Replace("/", "//"));

                // The ":" entry separates the option entries from the "@ENT" pick that follows.
                cmdBuf[index++] = ":";

                cmdBuf[index++] = "@ENT";

                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        // Only edges whose edge_type is SxGeom.TYPE_LINE3D are accepted, and
                        // others fail with code 0x12 before anything is executed. Segments are not
                        // type-checked here.
                        if (((SxEdge)obj).edge_type != SxGeom.TYPE_LINE3D)
                        {
                            throw SxException.createException(0x12);
                        }
                        try
                        {
                            // On an edge whose midpoint cannot be computed, the identity is sent
                            // without P coordinates, as in the angle builder.
                            func_pos = ((SxEdge)obj).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                                            ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
                                                                                            func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                                            ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                                                            ((SxEntSeg)obj).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                                                            ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }
                // The position uses eight decimals with a trailing comma, followed by the end
                // marker.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                cmdBuf[index++] = ";@JVEND";


                sxCom.exec(cmdBuf, true);


                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// Builds a ";DIMAPL;OSA;OPT" command for one picked edge or segment, carrying the
        /// dimension value, tolerances, dimension length and a mark keyword chosen by index. It is
        /// refused with code 33 under the usual viewer gate.
        /// </summary>
        public static SxEntSeg createAplDimSide(object obj, SxPos pnt, double dim_value, double dimlength, string tol1, string tol2, int mark, string mark_str)
        {
            try
            {
                if ((SxSys.isViewer() == 1 && SxSys.check_viewer) == true)
                {
                    throw SxException.createException(33);
                }

                string[] cmdBuf = new string[20];
                SxCom sxCom = SxSys.getSxCom();
                int index = 0;
                // The mark keywords are listed by index, and several indices map to the same
                // keyword. The index selects both this keyword and whether free text is sent.
                string[] marktype = { "NMK", "FAIMK", "SQMK", "RMK", "NMK", "TMK", "CMN", "NMK", "NMK", "NINK" };
                SxPos func_pos = new SxPos();

                // The slots are passed to SxSys.clear_str before the header is written.
                SxSys.clear_str(cmdBuf);

                // An index outside 0 to 9 falls back to 0 instead of failing.
                if (mark < 0 || mark >= marktype.Length)
                {
                    mark = 0;
                }

                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, ";DIMAPL;OSA;OPT;{0}", marktype[mark]);
                // The second slot is built by appending to cmdBuf[index] without advancing index
                // until the ".DLL" part. DTXT, the optional KIGO, TOL and DLL therefore share one
                // entry, for example ".DTXT 12.5 .TOL  /+0.1//-0.1 / .DLL 30". dim_value and
                // dimlength use the default invariant number format, not fixed decimals.
                cmdBuf[index] = string.Format(CultureInfo.InvariantCulture, ".DTXT {0}", dim_value);

                // Only mark index 9 carries free text. Its byte length must be between 1 and
                // 10 inclusive; otherwise this throws the text-length error before
                // anything is sent.
                if (mark == 9)
                {
                    if (SxSys.byteLeng(mark_str) < 1 || SxSys.byteLeng(mark_str) > 10)
                    {
                        throw SxException.createException(SxException.ERR_TEXT_LENG);
                    }
                    // The mark text is wrapped in slashes with any "/" doubled, so "A/B" gives "
                    // .KIGO     /A//B/".
                    cmdBuf[index] += string.Format(CultureInfo.InvariantCulture, @" .KIGO     /{0}/", mark_str.Replace("/", "//"));
                }

                // Each appended part starts with a space so the keys stay separated inside the
                // shared entry. Empty and non-empty tolerances follow the same joining rule as the
                // other builders.
                if (tol1.Length != 0 && tol2.Length != 0)
                    cmdBuf[index] += string.Format(CultureInfo.InvariantCulture, @" .TOL  /{0}//{1} /",
                        tol1.Replace("/", "//").Replace('±', '*'), tol2.Replace("/", "//").Replace('±', '*'));
                else
                    cmdBuf[index] += string.Format(CultureInfo.InvariantCulture, @" .TOL  /{0}{1} /",
                        tol1.Replace("/", "//").Replace('±', '*'), tol2.Replace("/", "//").Replace('±', '*'));

                // This is the step that finally advances index past the combined entry.
                cmdBuf[index++] += string.Format(CultureInfo.InvariantCulture, @" .DLL {0}", dimlength);

                // Six slots are used in total: header, the combined value entry, @ENT, @PICKID,
                // position and end marker.
                cmdBuf[index++] = "@ENT";

                // Dispatch works as in the other pick builders: the exact ToString text is
                // matched, and anything else gets code 3.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            func_pos = ((SxEdge)obj).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                                            ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
                                                                                            func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                                            ((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
                        }
                        break;

                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj).getMiddlePoint();
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                                                            ((SxEntSeg)obj).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                                                            ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                // The position uses eight decimals and a trailing comma.
                cmdBuf[index++] = string.Format(CultureInfo.InvariantCulture, @"@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                cmdBuf[index++] = ";@JVEND";

                sxCom.exec(cmdBuf, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException e2)
            {
                SxException.writeLog(e2);
                throw e2;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e3)
            {
                SxException.writeLog(e3);
                throw e3;
            }
        }

        /// <summary>
        /// 傾斜寸法(角度型)を作成します．[内部使用]
        /// </summary>
        internal static SxEntSeg createAplDimAng(object obj1, object obj2, SxPos pnt, string tol1, string tol2)
        {
            // Builds a ";DIMAPL;OSB;OPT" command for two picked objects with a tolerance entry.
            // Unlike the public builders, it performs no viewer check.
            try
            {
                // Seven of the 20 slots are used: header, tolerance, two @ENT and @PICKID pairs,
                // and the position plus the end marker.
                string[] cmdbuf = new string[20];
                SxCom sxcom = SxSys.getSxCom();
                int idx = 0;
                SxPos func_pos = new SxPos();
                // The slots are passed to SxSys.clear_str before the header is written.
                SxSys.clear_str(cmdbuf);

                cmdbuf[idx++] = ";DIMAPL;OSB;OPT";
                
                // Here the tolerance occupies its own slot yet still begins with a space. A null
                // tol1 or tol2 throws NullReferenceException and is reported as code 3.
                if (tol1.Length != 0 && tol2.Length != 0)
                    cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @" .TOL  /{0}//{1} /",
                        tol1.Replace("/", "//").Replace('±', '*'), tol2.Replace("/", "//").Replace('±', '*'));
                else
                    cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @" .TOL  /{0}{1} /",
                        tol1.Replace("/", "//").Replace('±', '*'), tol2.Replace("/", "//").Replace('±', '*'));

                cmdbuf[idx++] = "@ENT";
                // The first object is dispatched on its ToString text. Edges send their id, prmno,
                // edgeno, csgsol and midpoint, and segments send their id and midpoint.
                switch (obj1.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            // If the midpoint cannot be computed, the pick entry is still written
                            // without coordinates, so the pair count stays the same.
                            func_pos = ((SxEdge)obj1).getMiddlePoint();
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                        ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol,
                                                                        func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                        ((SxEdge)obj1).id, ((SxEdge)obj1).prmno, ((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj1).getMiddlePoint();
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                            ((SxEntSeg)obj1).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                            ((SxEntSeg)obj1).id);
                        }
                        break;
                    default:
                        throw SxException.createException(3);
                }
                cmdbuf[idx++] = "@ENT";
                // The second object follows the same rules. An unsupported type throws code 3
                // before anything is executed.
                switch (obj2.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            func_pos = ((SxEdge)obj2).getMiddlePoint();
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                                                        ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol,
                                                                        func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                                                        ((SxEdge)obj2).id, ((SxEdge)obj2).prmno, ((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            func_pos = ((SxEntSeg)obj2).getMiddlePoint();
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                            ((SxEntSeg)obj2).id, func_pos.x, func_pos.y, func_pos.z);
                        }
                        catch (Exception)
                        {
                            cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@PICKID ID {0:D} IDEND",
                                                            ((SxEntSeg)obj2).id);
                        }
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // The position uses eight decimals with a trailing comma, followed by the end
                // marker.
                cmdbuf[idx++] = string.Format(CultureInfo.InvariantCulture, @"@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                cmdbuf[idx++] = ";@JVEND";
                // The entries are executed together, and the result is read back and cast to
                // SxEntSeg.
                sxcom.exec(cmdbuf, true);

                return (SxEntSeg)sxcom.getEnt();

            }
            catch (SxException sxe)
            {
                SxException.writeLog(sxe);
                throw sxe;
            }
            catch (NullReferenceException)
            {
                // A null obj1, obj2 or pnt ends here as code 3, without a log entry.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }

        
        }

    }
}
