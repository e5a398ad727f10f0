/*
 * Builds drawing entities (pyramids, tori, spheres, caps, points, line segments, unbounded lines,
 * circles, arcs and ellipses) by writing each shape as an array of text command lines and passing
 * it to the SxCom object returned by SxSys.getSxCom(). For each shape, one worker checks the
 * numbers, formats them with the invariant culture, runs sxCom.exec(lines, true) and returns
 * sxCom.getEnt() cast to SxEntSeg. Degree overloads convert angles with SxMatrix3.degToRad and
 * call the radian worker. Vector overloads turn a z and an x direction into Euler angles through
 * SxMatrix3.getEulerAngle and call the same worker. The pyramid, torus and cap workers send the
 * first and third vectors of an SxMatrix3 built from those angles. The 2D workers that send
 * commands need SxSys.getInputVS() to be non-null and fix Z at 0.0.
 */
using System;
using System.Globalization;

namespace sxnet {
    public partial class SxEntSeg : SxEnt {

        /// <summary>
        /// 角錐を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="num">多角形の角数を指定します (3 ～ 32)</param>
        /// <param name="bottom_length">長さ/直径　直径は is_diameter=true / is_angle = falseの時のみ指定できます。</param>
        /// <param name="top_length">長さ/直径　直径は is_diameter=trueの時のみ指定できます。</param>
        /// <param name="is_diameter">長さ指定方法<br/>
        /// true..直径(内径)指定<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="is_angle">角度指定方法<br/>
        /// true..角度指定(この時、top_lentghは、９０度より小さい角度を指定してください)<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="height">
        /// 高さ (0.001 ～ 9999999.0)
        /// </param>
        /// <param name="angx">図形の回転角度</param>
        /// <param name="angy">図形の回転角度</param>
        /// <param name="angz">図形の回転角度</param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxException がスローされます。
        /// <br/>・多角形の角数 num, 長さ height が指定範囲内にない。
        /// </exception>
        /// <remarks>
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX,ANGY,ANGZ) 度
        /// 角錐の Z 軸を設定したい場合は、createPyramid3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createPyramid3DRad(SxPos pnt, int num, double bottom_length, double top_length,
                                 bool is_diameter, bool is_angle, double height, double angx, double angy, double angz) {
            // Every failure in this worker goes through the two catch blocks below. An SxException
            // is logged and rethrown as is, and any other exception is logged and rethrown too.
            // There is no separate NullReferenceException branch here, so a null pnt reaches the
            // general branch rather than being turned into a parameter error.
            try {
                // In viewer mode with the check switched on, this worker raises code 33, passed as
                // a plain number. The overloads that call it make the same test first and raise
                // SX_VIEWERERR_MSG instead.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                // The array has 20 slots. The pyramid command fills 15 of them (four header lines,
                // height, the ":" line, @CHGTP1, six matrix values, the position and the end
                // marker), and the slots after i stay null.
                string[] csdt = new string[20];
                SxCom sxCom = SxSys.getSxCom();

                // The angles are taken as radians here. Only vec[0] and vec[2] of this matrix are
                // written out further down, after @CHGTP1.
                SxMatrix3 matBase = new SxMatrix3(angx, angy, angz);

                // i is the next free slot in csdt. btmr and top are the bottom and top sizes
                // converted to a diameter-like measure, and they are used only by the range
                // checks. The command lines carry the caller's bottom_length and top_length
                // unchanged.
                int i = 0;
                double rad_ang = 0;
                double top = 0;
                double btmr = 0;

                /* 入力パラメータのチェック */
                if (is_angle == true) {
                    // top_length holds degrees in angle mode. It is converted before its own range
                    // check, which is harmless because the check below reads top_length, not
                    // rad_ang.
                    rad_ang = top_length / 180.0 * Math.PI;  // ラジアンに変更 
                    // Angles up to 89.999 degrees pass, in either sign. Near 90 degrees Math.Tan
                    // grows without bound, so the derived top size would be meaningless. A
                    // negative angle makes the top wider than the bottom.
                    if (Math.Abs(top_length) > 89.999) {
                        throw SxException.createException(SxException.SX_PARERR_MSG);
                    }

                    if (is_diameter == true) {
                        btmr = bottom_length;
                        // The top diameter comes from narrowing the bottom by tan(angle) times
                        // height on each side, hence the factor 2. For example, bottom 100, angle
                        // 10 degrees and height 50 give tan ≈ 0.17633, so top ≈ 100 − 0.17633 × 50
                        // × 2 ≈ 82.37.
                        top = bottom_length - Math.Tan(rad_ang) * height * 2.0;
                    }
                    else {
                        // bottom_length is treated as a width across flats and divided by
                        // cos(π/num) to get the across-corner size. For num = 4 and bottom_length
                        // 10, cos(π/4) ≈ 0.7071, so btmr ≈ 14.142. The top is then narrowed by the
                        // angle in the same way as in the diameter branch.
                        btmr = bottom_length / Math.Cos(Math.PI / num);
                        top = btmr - Math.Tan(rad_ang) * height * 2.0;
                    }
                }
                else {
                    if (is_diameter == true) {
                        btmr = bottom_length;
                        // In diameter mode with explicit lengths, both sizes are taken as given.
                        top = top_length;
                    }
                    else {
                        // Both faces get the same across-flats to across-corner factor. For num =
                        // 6, cos(π/6) ≈ 0.8660, so a width of 10 becomes about 11.547.
                        btmr = bottom_length / Math.Cos(Math.PI / num);
                        top = top_length / Math.Cos(Math.PI / num);
                    }
                }

                // num is checked only after the divisions above. A num of 0 makes π/num infinite
                // and btmr NaN, but it is still rejected here because 0 < 3.
                if (num < 3 || num > 32) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // height must lie in [0.001, 9999999.0]. Zero or negative heights stop here.
                if (height < 0.001 || height > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // A steep angle over a tall height can push the derived top below zero. For
                // example, bottom 100, 45 degrees and height 100 give top = 100 − 1 × 100 × 2 =
                // −100, which is rejected here.
                if (top < 0.0 || top > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                if (btmr < 0.0 || btmr > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // One face may shrink to a point, but not both. The call is refused when both
                // half-sizes are under 0.001, for example bottom 0.001 with top 0.0.
                if (btmr * 0.5 < 0.001 && top * 0.5 < 0.001) {  // GX_DIAPARERR
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // The header line picks DIA or FLN for the size mode and @ION ANG or @IOFF ANG for
                // the angle mode, giving four variants. The field names that follow change to
                // match: .BOTOMR/.BTMFAC for the bottom and .ANGLE/.TOPR/.TOPFAC for the top.
                if (is_diameter == true) {
                    if (is_angle == true) {
                        csdt[i++] = ";PLAY;CYLNDR;ARG;ZVC;DIA;@ION ANG";
                        // {0:d2} pads the corner count to two digits, so 3 is sent as "03" and 32
                        // as "32".
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);
                        // The raw bottom_length goes out here, not btmr. The converted value
                        // served only the validation above.
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".BOTOMR {0:F8}", bottom_length);
                        // In angle mode the angle is sent in degrees with 12 decimals, while
                        // lengths use 8.
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  {0:F12}", top_length);
                    }
                    else {
                        csdt[i++] = ";PLAY;CYLNDR;ARG;ZVC;DIA;@IOFF ANG";
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".BOTOMR {0:F8}", bottom_length);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".TOPR   {0:F8}", top_length);
                    }
                }
                else {
                    if (is_angle == true) {
                        csdt[i++] = ";PLAY;CYLNDR;ARG;ZVC;FLN;@ION ANG";
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".BTMFAC {0:F8}", bottom_length);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  {0:F12}", top_length);
                    }
                    else {
                        csdt[i++] = ";PLAY;CYLNDR;ARG;ZVC;FLN;@IOFF ANG";
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".NUMBER {0:d2}", num);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".BTMFAC {0:F8}", bottom_length);
                        csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".TOPFAC {0:F8}", top_length);
                    }
                }

                // Height comes after the mode-specific fields in all four variants. The lone ":"
                // that follows closes the parameter block before the orientation data.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", height);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ":");
                // @CHGTP1 is followed by exactly six "=" values: the three components of vec[0],
                // then the three of vec[2]. vec[1] is never sent.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@CHGTP1");
                // Matrix components are written with 14 decimals and an "=" prefix, in x, y, z
                // order.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].z);
                // The second triple is taken from vec[2]. Swapping it with vec[0] would change the
                // orientation of the result.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].z);
                // The base point is sent with all three coordinates, unlike the 2D builders
                // further down, which force Z to 0.0.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                // ";@JVEND" is the last line in every command array this file builds.
                csdt[i++] = ";@JVEND";

                // exec runs the lines with true as its second argument. The new entity is read
                // back right after through getEnt, so the two calls must stay in this order.
                sxCom.exec(csdt, true);

                // The cast throws InvalidCastException if getEnt returns some other kind of
                // entity. That exception is then logged and rethrown by the general catch below.
                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                // The exception is written to the log first and then rethrown unchanged to the
                // caller.
                SxException.writeLog(sx);
                throw sx;
            }
            catch (Exception ex) {
                // Any non-SxException, including the InvalidCastException above, is logged and
                // rethrown as is.
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 角錐を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="num">多角形の角数を指定します (3 ～ 32)</param>
        /// <param name="bottom_length">長さ/直径　直径は is_diameter=true / is_angle = falseの時のみ指定できます。</param>
        /// <param name="top_length">長さ/直径　直径は is_diameter=trueの時のみ指定できます。</param>
        /// <param name="is_diameter">長さ指定方法<br/>
        /// true..直径(内径)指定<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="is_angle">角度指定方法<br/>
        /// true..角度指定(この時、top_lentghは、９０度より小さい角度を指定してください)<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="height">
        /// 高さ (0.001 ～ 9999999.0)
        /// </param>
        /// <param name="angx">図形の回転角度[度]</param>
        /// <param name="angy">図形の回転角度[度]</param>
        /// <param name="angz">図形の回転角度[度]</param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxException がスローされます。
        /// <br/>・多角形の角数 num, 長さ height が指定範囲内にない。
        /// </exception>
        /// <remarks>
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX,ANGY,ANGZ) 度
        /// 角錐の Z 軸を設定したい場合は、createPyramid3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createPyramid3D(SxPos pnt, int num, double bottom_length, double top_length, bool is_diameter, bool is_angle,
            double height, double angx, double angy, double angz) {

            // This degree-based entry point runs the viewer test itself, so in viewer mode it
            // fails with SX_VIEWERERR_MSG before any conversion.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // All three Euler angles are converted from degrees to radians. For example, angx = 90
            // becomes about 1.5708. top_length is passed on untouched, so in angle mode it stays
            // in degrees for the worker.
            double x = SxMatrix3.degToRad(angx);
            double y = SxMatrix3.degToRad(angy);
            double z = SxMatrix3.degToRad(angz);

            return createPyramid3DRad(pnt, num, bottom_length, top_length, is_diameter, is_angle, height, x, y, z);
        }


        /// <summary>
        /// 角錐を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="num">多角形の角数を指定します (3 ～ 32)</param>
        /// <param name="bottom_length">長さ/直径　直径は is_diameter=true / is_angle = falseの時のみ指定できます。</param>
        /// <param name="top_length">長さ/直径　直径は is_diameter=trueの時のみ指定できます。</param>
        /// <param name="is_diameter">長さ指定方法<br/>
        /// true..直径(内径)指定<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="is_angle">角度指定方法<br/>
        /// true..角度指定(この時、top_lentghは、９０度より小さい角度を指定してください)<br/>
        /// false..長さ指定
        /// </param>
        /// <param name="height">
        /// 高さ (0.001 ～ 9999999.0)
        /// </param>
        /// <param name="zvec">図形のz軸方向を表すの単位ベクトルを指定します</param>
        /// <param name="xvec">図形のｘ軸方向を表すの単位ベクトルを指定します。
        /// z方向と、このｘ方向は直行していないといけません。
        /// </param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxException がスローされます。
        /// <br/>・多角形の角数 num, 長さ height が指定範囲内にない。
        /// <br/>・与えられた 回転を表すベクトルが不正。
        /// </exception>
        public static SxEntSeg createPyramid3D(SxPos pnt, int num, double bottom_length, double top_length, bool is_diameter, bool is_angle,
            double height, SxVec zvec, SxVec xvec) {

            // The vector-based overload runs the same viewer test before building its matrix.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double[] ar = new double[3];
            // The matrix is built from the caller's z direction and x direction.
            SxMatrix3 mat = new SxMatrix3(zvec, xvec);
            // When the matrix built from zvec and xvec is not a rotation, the call stops with
            // SX_INVMATERR_MSG before any Euler angles are computed.
            if (mat.isRotation() == false) {
                throw SxException.createException(SxException.SX_INVMATERR_MSG);
            }
            // getEulerAngle returns three values that are passed as angx, angy and angz to the
            // radian worker, which rebuilds a matrix from them.
            ar = mat.getEulerAngle();
            return createPyramid3DRad(pnt, num, bottom_length, top_length, is_diameter, is_angle, height, ar[0], ar[1], ar[2]);
        }

        /// <summary>
        /// SxEntSeg.createPyramid3DRad相当
        /// </summary>
        /// <remarks>
        /// 直径指定、長さ指定で生成されます。
        /// </remarks>
        public static SxEntSeg createPyramid3DRad(SxPos pnt, int num, double bottom_diameter, double top_diameter, double height,
           double angx, double angy, double angz) {

            // This shortcut makes its own viewer test and then fixes the mode flags.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // is_diameter = true and is_angle = false, so both sizes are sent as given through the
            // .BOTOMR/.TOPR fields.
            return createPyramid3DRad(pnt, num, bottom_diameter, top_diameter, true, false, height, angx, angy, angz);
        }

        /// <summary>
        /// SxEntSeg.createPyramid3D相当
        /// </summary>
        /// <remarks>
        /// 直径指定、長さ指定で生成されます。
        /// </remarks>
        public static SxEntSeg createPyramid3D(SxPos pnt, int num, double bottom_diameter, double top_diameter, double height,
            double angx, double angy, double angz) {

            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // Converts the degree angles and calls the full radian worker with diameter mode on
            // and angle mode off.
            double x = SxMatrix3.degToRad(angx);
            double y = SxMatrix3.degToRad(angy);
            double z = SxMatrix3.degToRad(angz);

            return createPyramid3DRad(pnt, num, bottom_diameter, top_diameter, true, false, height, x, y, z);
        }

        /// <summary>
        /// SxEntSeg.createPyramid3D相当
        /// </summary>
        /// <remarks>
        /// 直径指定、長さ指定で生成されます。
        /// </remarks>
        public static SxEntSeg createPyramid3D(SxPos pnt, int num, double bottom_diameter, double top_diameter, double height,
            SxVec zvec, SxVec xvec) {

            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // This goes through the vector overload of the full signature, so the isRotation test
            // there also applies to this shortcut.
            return createPyramid3D(pnt, num, bottom_diameter, top_diameter, true, false, height, zvec, xvec);
        }

        /// <summary>
        /// 円筒を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="min_diameter">円筒の内径です (0.001 ～ 9999999.0)</param>
        /// <param name="max_radius">
        /// 円筒の外半径です。min_diameterの値以上を指定してください。
        /// </param>
        /// <param name="angle">円筒の角度です (-360 ～ 360 degree)</param>
        /// <param name="angx">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angy">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angz">
        /// 図形の回転角度[度]
        /// </param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxExceptionがスローされます。
        /// <br/>・与えられた径、角度が指定範囲内にない。
        /// <br/>・径の組合せが間違っている。
        /// </exception>
        /// <remarks>
        /// angle は 上方から見たトーラスの扇回転角度を指定してください。
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX, ANGY, ANGZ) 度
        /// トーラスの Z 軸を設定したい場合は、createTorus3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createTorus3DRad(SxPos pnt, double min_diameter, double max_radius, double angle, double angx, double angy, double angz) {
            // Same error handling as the pyramid worker, plus a NullReferenceException branch that
            // turns a null argument into SX_PARERR_MSG without logging.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                string[] csdt = new string[20];
                SxCom sxCom = SxSys.getSxCom();
                // angle arrives in radians and is converted to degrees both for the range test and
                // for the .ANGLE field.
                double tmp_ang = SxMatrix3.radToDeg(angle);

                // The three angles are Euler angles in radians; only vec[0] and vec[2] of the
                // matrix are sent.
                SxMatrix3 matBase = new SxMatrix3(angx, angy, angz);

                int i = 0;

                /* 入力パラメータチェック */
                if (min_diameter * 0.5 < 0.001 || max_radius < 0.001
                    || min_diameter * 0.5 > max_radius - 0.001) {
                    // The tube is rejected when its inner radius, min_diameter / 2, is under 0.001
                    // or comes within 0.001 of max_radius. For example, min_diameter 100 with
                    // max_radius 50 fails because 50 > 49.999, while max_radius 60 passes.
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // The sweep is checked in degrees, against 0.001 and 360.
                if (Math.Abs(tmp_ang) < 0.001 || Math.Abs(tmp_ang) > 360.0) {
                    // The sweep may be negative: π/2 radians gives 90 and passes, −π/2 gives −90
                    // and also passes, and 2.5π gives 450 and is rejected.
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // The torus header uses TRS with @IOFF CUR. The fields that follow are .DIAMET,
                // .RADIAN and .ANGLE, in that order.
                csdt[i++] = ";PLAY;TRS;ARG;ZVC;@IOFF CUR";
                // .DIAMET carries min_diameter and .RADIAN carries max_radius, each unchanged and
                // with 8 decimals.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".DIAMET {0:F8}", min_diameter);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".RADIAN {0:F8}", max_radius);
                // The sweep is sent in degrees, the value already range-checked above.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  {0:F12}", tmp_ang);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ":");
                // As in the pyramid, the orientation block follows the ":" line, with six values
                // taken from vec[0] and vec[2].
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@CHGTP1");
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].z);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].z);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                csdt[i++] = ";@JVEND";

                sxCom.exec(csdt, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                // A null reference anywhere in the try block, such as a null pnt, ends up here and
                // is reported as a parameter error, with no log entry.
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 円筒を生成します。
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="min_diameter">円筒の内径です (0.001 ～ 9999999.0)</param>
        /// <param name="max_radius">円筒の外半径です</param>
        /// <param name="angle">円筒の角度です (-360 ～ 360 degree)</param>
        /// <param name="angx">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angy">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angz">
        /// 図形の回転角度[度]
        /// </param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxExceptionがスローされます。
        /// <br/>・与えられた径、角度が指定範囲内にない。
        /// <br/>・径の組合せが間違っている。
        /// </exception>
        /// <remarks>
        /// angle は、上方から見たトーラスの扇回転角度を指定してください。
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX, ANGY, ANGZ) 度
        /// トーラスの Z 軸を設定したい場合は、createTorus3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createTorus3D(SxPos center, double min_diameter, double max_radius, double angle, double angx, double angy, double angz) {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double x, y, z;
            // The sweep angle is converted to radians here, and the worker converts it back to
            // degrees. For example, 90 becomes about 1.5708 and then 90 again, up to rounding.
            double tmp_ang = SxMatrix3.degToRad(angle);

            x = SxMatrix3.degToRad(angx);
            y = SxMatrix3.degToRad(angy);
            z = SxMatrix3.degToRad(angz);

            return createTorus3DRad(center, min_diameter, max_radius, tmp_ang, x, y, z);
        }

        /// <summary>
        /// 円筒を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="min_diameter">円筒の内径です (0.001 ～ 9999999.0)</param>
        /// <param name="max_radius">円筒の外半径です</param>
        /// <param name="angle">円筒の角度です</param>
        /// <param name="zvec">図形のz軸方向を表すの単位ベクトルを指定します</param>
        /// <param name="xvec">図形のｘ軸方向を表すの単位ベクトルを指定します。
        /// z方向と、この x方向は直行していないといけません。
        /// </param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxExceptionがスローされます。
        /// <br/>・与えられた径、角度が指定範囲内にない。
        /// <br/>・径の組合せが間違っている。
        /// </exception>
        /// <remarks>
        /// angle は、上方から見たトーラスの扇回転角度を指定してください。
        /// </remarks>
        public static SxEntSeg createTorus3D(SxPos pnt, double min_diameter, double max_radius, double angle,
            SxVec zvec, SxVec xvec) {

            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double[] ar = new double[3];
            // The sweep is converted to radians as in the degree overload, because the worker
            // expects radians.
            double tmp_ang = SxMatrix3.degToRad(angle);
            // Unlike the pyramid vector overload, no isRotation test is made on this matrix before
            // its Euler angles are read.
            SxMatrix3 mat = new SxMatrix3(zvec, xvec);

            // The Euler angles from the z and x directions become angx, angy and angz for the
            // radian worker.
            ar = mat.getEulerAngle();
            return createTorus3DRad(pnt, min_diameter, max_radius, tmp_ang, ar[0], ar[1], ar[2]);
        }

        /// <summary>
        /// 球面を生成します。
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="diameter">球の直径 (0.001 ～ 9999999.0)[mm]</param>
        /// <exception cref="SxException">
        /// 以下の条件のとき、SxExceptionがスローされます。
        /// <br/>・与えられた径が指定範囲内にない。
        /// </exception>
        public static SxEntSeg createSphere3D(SxPos pnt, double diameter) {
            // Same catch structure as the torus worker: SxException logged and rethrown, null
            // references turned into SX_PARERR_MSG, everything else logged and rethrown.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                string[] csdt = new string[20];
                SxCom sxCom = SxSys.getSxCom();

                int i = 0;

                // The radius must be at least 0.001, so the smallest diameter accepted is 0.002.
                // The upper bound of 9999999.0 applies to the diameter itself.
                if (diameter * 0.5 < 0.001 || diameter > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // The sphere command carries no orientation block, so only the diameter and the
                // centre point are sent.
                csdt[i++] = ";PLAY;SPH;ARG;DIA;ZVC;@IOFF CUR";
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".DIAMET {0:F8}", diameter);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ":");
                // The full 3D position of pnt is sent after the ":" line.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                csdt[i++] = ";@JVEND";

                sxCom.exec(csdt, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// カップを生成します
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="axis1">大径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="axis2">小径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="position">カーブ内側面/小径側 (初期値 135.0)</param>
        /// <param name="angx">
        /// 図形の回転ベクトルです(オイラー角)
        /// </param>
        /// <param name="angy">
        /// 図形の回転ベクトルです(オイラー角)
        /// </param>
        /// <param name="angz">
        /// 図形の回転ベクトルです(オイラー角)
        /// </param>
        /// <remarks>
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX,ANGY,ANGZ) 度
        /// カップの Z 軸を設定したい場合は、createCap3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createCap3DRad(SxPos pnt, double axis1, double axis2, double position,
             double angx, double angy, double angz) {
            // Same catch structure as the torus worker.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                string[] csdt = new string[20];

                SxCom sxCom = SxSys.getSxCom();

                // The rotation matrix is built from radian Euler angles; vec[0] and vec[2] go into
                // the command.
                SxMatrix3 matBase = new SxMatrix3(angx, angy, angz);

                int i = 0;

                // Both axis lengths must lie in [0.001, 9999999.0].
                if (axis1 < 0.001 || axis1 > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                if (axis2 < 0.001 || axis2 > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // position may be negative but must stay within half of axis1. With axis1 = 300,
                // values from −150 to 150 pass, so the documented default of 135 is accepted and
                // 151 is rejected.
                if (Math.Abs(position) > axis1 * 0.5) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // Unlike the pyramid and torus, the cap writes its @CHGTP1 orientation block
                // directly after the header and before the size fields.
                csdt[i++] = ";PLAY;CAP;ARG;ZVC;CPNT;@IOFF CUR";
                /* 回転 */
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@CHGTP1");
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].z);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].z);
                // axis1 goes out as .HEIGHT and axis2 as .WIDTH0. The cut is given by position as
                // .CUTPNT, matching the CPNT keyword in the header.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", axis1);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".WIDTH0 {0:F8}", axis2);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".CUTPNT {0:F8}", position);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ":");
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                csdt[i++] = ";@JVEND";

                sxCom.exec(csdt, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// カップを生成します
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="axis1">大径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="axis2">小径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="position">カーブ内側面/小径側長さ (初期値 135.0)</param>
        /// <param name="angx">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angy">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angz">
        /// 図形の回転角度[度]
        /// </param>
        /// <remarks>
        /// (第１オイラー角, 第２オイラー角, 第３オイラー角) = (ANGX, ANGY, ANGZ) 度
        /// カップの Z 軸を設定したい場合は、createCap3D(SxPos,...,SxVec,SxVec) を利用してください。
        /// </remarks>
        public static SxEntSeg createCap3D(SxPos pnt, double axis1, double axis2, double position,
          double angx, double angy, double angz) {
            // The degree overload makes its own viewer test, then converts the three angles to
            // radians for the worker.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double x = SxMatrix3.degToRad(angx);
            double y = SxMatrix3.degToRad(angy);
            double z = SxMatrix3.degToRad(angz);

            return createCap3DRad(pnt, axis1, axis2, position, x, y, z);
        }

        /// <summary>
        /// カップを生成します 
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="axis1">大径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="axis2">小径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="position">カーブ内側面/小径側長さ (初期値 135.0)</param>
        /// <param name="zvec">図形のz軸方向を表すの単位ベクトルを指定します</param>
        /// <param name="xvec">図形のｘ軸方向を表すの単位ベクトルを指定します。
        /// z方向と、このｘ方向は直行していないといけません。
        /// </param>
        public static SxEntSeg createCap3D(SxPos pnt, double axis1, double axis2, double position,
          SxVec zvec, SxVec xvec) {

            // The vector overload runs the viewer test before building the matrix.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double[] ar = new double[3];

            SxMatrix3 mat = new SxMatrix3(zvec, xvec);
            // The Euler angles of the matrix built from zvec and xvec are passed straight to the
            // radian worker, with no isRotation test here.
            ar = mat.getEulerAngle();
            return createCap3DRad(pnt, axis1, axis2, position, ar[0], ar[1], ar[2]);
        }

        /// <summary>
        /// カップを生成します
        /// </summary>
        public static SxEntSeg createCap3DRad(SxPos pnt, double axis1, double axis2, double diameter, bool reverse,
         double angx, double angy, double angz) {
            // Same catch structure as the other cap worker.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                string[] csdt = new string[20];

                SxCom sxCom = SxSys.getSxCom();

                SxMatrix3 matBase = new SxMatrix3(angx, angy, angz);

                int i = 0;

                if (axis1 < 0.001 || axis1 > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                if (axis2 < 0.001 || axis2 > 9999999.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }
                // diameter must lie between 0 and axis2, both ends included. With axis2 = 300, 0
                // and 300 pass and 300.5 fails.
                if (diameter < 0.0 || diameter > axis2) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // reverse switches the header from @IOFF CUR to @ION CUR and appends @GO. The rest
                // of the command is the same in both cases.
                if (reverse == true) {
                    csdt[i++] = string.Format(CultureInfo.InvariantCulture, ";PLAY;CAP;ARG;ZVC;CDIA;@ION CUR;@GO");
                }
                else {
                    csdt[i++] = string.Format(CultureInfo.InvariantCulture, ";PLAY;CAP;ARG;ZVC;CDIA;@IOFF CUR");
                }

                /* 回転 */
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@CHGTP1");
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[0].z);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].x);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].y);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "={0:F14}", matBase.vec[2].z);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".HEIGHT {0:F8}", axis1);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".WIDTH0 {0:F8}", axis2);
                // The cut is sent as .CUTDIA, matching the CDIA keyword in the header, in place of
                // the .CUTPNT of the position-based cap.
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ".CUTDIA {0:F8}", diameter);
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, ":");
                csdt[i++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt.x, pnt.y, pnt.z);
                csdt[i++] = ";@JVEND";

                sxCom.exec(csdt, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// カップを生成します 
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="axis1">大径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="axis2">小径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="diameter">カット径[mm]</param>
        /// <param name="reverse">true 上に口を向けます。</param>
        /// <param name="angx">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angy">
        /// 図形の回転角度[度]
        /// </param>
        /// <param name="angz">
        /// 図形の回転角度[度]
        /// </param>
        public static SxEntSeg createCap3D(SxPos pnt, double axis1, double axis2, double diameter, bool reverse,
        double angx, double angy, double angz) {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }

            double x = SxMatrix3.degToRad(angx);
            double y = SxMatrix3.degToRad(angy);
            double z = SxMatrix3.degToRad(angz);

            // reverse is passed through unchanged; only the angles are converted to radians.
            return createCap3DRad(pnt, axis1, axis2, diameter, reverse, x, y, z);
        }
        /// <summary>
        /// カップを生成します 
        /// </summary>
        /// <param name="pnt">生成する図形の基準点の座標を指定します</param>
        /// <param name="axis1">大径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="axis2">小径軸[mm](外径) (初期値 300.0)</param>
        /// <param name="diameter">カット径[mm]</param>
        /// <param name="reverse">指定しない場合は、X軸方向に対して下に口が来ます。
        /// true 上に口を向けます。
        /// </param>
        /// <param name="zvec">図形のz軸方向を表すの単位ベクトルを指定します</param>
        /// <param name="xvec">図形のｘ軸方向を表すの単位ベクトルを指定します。
        /// z方向と、このｘ方向は直行していないといけません。
        /// </param>
        public static SxEntSeg createCap3D(SxPos pnt, double axis1, double axis2, double diameter, bool reverse,
          SxVec zvec, SxVec xvec) {

            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            double[] ar = new double[3];

            SxMatrix3 mat = new SxMatrix3(zvec, xvec);
            ar = mat.getEulerAngle();

            // The Euler angles from zvec and xvec feed the radian worker together with reverse.
            return createCap3DRad(pnt, axis1, axis2, diameter, reverse, ar[0], ar[1], ar[2]);
        }


        /// <summary>
        /// 点を作成します。
        /// </summary>
        /// <param name="pnt">生成する 点を指定します</param>
        public static SxEntSeg createPoint2D(SxPos pnt) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                SxCom sxCom = SxSys.getSxCom();

                // The array has five slots but only three are filled.
                string[] pno = new string[5];

                /* APLLIN用 */
                if (SxSys.getInputVS() == null) {
                    // Reached when SxSys.getInputVS() returns null: the call fails with
                    // ERR_ACTPD_2D before any command is sent.
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // .NCNT 1 asks for a single point.
                pno[0] = ";POINT;SPEC .NCNT 1 ";
                // Only pnt.x and pnt.y are used, and Z is written as 0.0, so any z value in pnt is
                // ignored.
                pno[1] = String.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z 0.0 ,", pnt.x, pnt.y);
                pno[2] = ";@JVEND";

                sxCom.exec(pno, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// UCSにおいて、与えられた始点、終点を元にした 線分を作成します。
        /// </summary>
        /// <param name="pnt1">線分始点 を指定します</param>
        /// <param name="pnt2">線分終点を指定します</param>
        public static SxEntSeg createLine2D(SxPos pnt1, SxPos pnt2) {
            // Same catch structure as the 2D point builder, including the null-to-parameter-error
            // branch.
            try {
                SxCom sxCom = SxSys.getSxCom();

                string[] BSLINE = new string[4];

                /* APLLIN用 */
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // The segment header uses LLIN with TRN and CAJ switched off, and the two picks
                // that follow are the start and end points.
                BSLINE[0] = ";BSLINE;PTP;LLIN;@IOFF TRN;@IOFF CAJ";
                // Both end points are sent with Z 0.0, whatever their z fields hold.
                BSLINE[1] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", pnt1.x, pnt1.y);
                BSLINE[2] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", pnt2.x, pnt2.y);
                BSLINE[3] = ";@JVEND";

                sxCom.exec(BSLINE, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// UCSにおいて、与えられた始点と方向ベクトルを元にした 線分を作成します。
        /// </summary>
        /// <param name="pnt1">線分始点を指定します</param>
        /// <param name="vec">方向ベクトルを指定します</param>
        /// <param name="leng">ベクトルの長さを指定します</param>
        public static SxEntSeg createLine2D(SxPos pnt1, SxVec vec, double leng) {
            try {
                // Negative lengths are refused. A length of 0 is allowed and yields pnt2 equal to
                // pnt1 in x and y.
                if (leng < 0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                SxPos pnt2 = new SxPos();
                // The direction is normalized before scaling, so only its direction counts. For
                // example, vec (3, 4) becomes (0.6, 0.8), and leng 10 places pnt2 at pnt1 + (6,
                // 8).
                SxVec ex = new SxVec(vec);

                ex.normalize();
                pnt2.x = pnt1.x + ex.x * leng;
                pnt2.y = pnt1.y + ex.y * leng;
                // The end point's z is left at whatever a new SxPos holds, but createLine2D sends
                // Z 0.0 anyway. An SxException from that call is logged there and again by this
                // method's catch.
                return createLine2D(pnt1, pnt2);
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// UCSにおいて、与えられた始点と角度を元にした 線分を作成します。
        /// </summary>
        /// <param name="angle">ラジアンです。</param>
        public static SxEntSeg createLine2DRad(SxPos pnt1, double angle, double leng) {
            // Same structure as the vector overload, with the direction taken from an angle in
            // radians.
            try {
                if (leng < 0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                SxPos pnt2 = new SxPos();
                SxVec vec = new SxVec();

                // cos and sin give a unit direction. For example, angle π/2 with leng 5 puts pnt2
                // at (pnt1.x, pnt1.y + 5), up to rounding.
                vec.x = Math.Cos(angle);
                vec.y = Math.Sin(angle);
                pnt2.x = pnt1.x + vec.x * leng;
                pnt2.y = pnt1.y + vec.y * leng;

                return createLine2D(pnt1, pnt2);
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// UCSにおいて、与えられた始点と角度を元にした 線分を作成します。
        /// </summary>
        /// <param name="angle">角度[度]です。</param>
        public static SxEntSeg createLine2D(SxPos pnt1, double angle, double leng) {
            // The local named deg holds the angle converted to radians, which is what
            // createLine2DRad expects.
            double deg = SxMatrix3.degToRad(angle);
            return createLine2DRad(pnt1, deg, leng);
        }

        /// <summary>
        /// 無限に伸びる直線を作成します
        /// </summary>
        /// <param name="pnt1">直線が通過する点, pnt2 への直線を描きます。</param>
        /// <param name="pnt2">直線が通過する点を指定します</param>
        public static SxEntSeg createLine2DInfinite(SxPos pnt1, SxPos pnt2) {
            // There is no NullReferenceException branch here, so a null point is logged and
            // rethrown as is by the general catch.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                SxCom sxCom = SxSys.getSxCom();

                string[] BSLINE = new string[4];

                /* APLLIN用 */
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // ULIN with CAJ off makes an unbounded line through the two picks. Unlike the
                // segment header, there is no @IOFF TRN.
                BSLINE[0] = ";BSLINE;PTP;ULIN;@IOFF CAJ";
                BSLINE[1] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", pnt1.x, pnt1.y);
                BSLINE[2] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", pnt2.x, pnt2.y);
                BSLINE[3] = ";@JVEND";

                sxCom.exec(BSLINE, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 無限に伸びる直線を作成します 
        /// </summary>
        /// <param name="pnt1">直線が通過する点を指定します</param>
        /// <param name="vec">方向ベクトルを指定します</param>
        public static SxEntSeg createLine2DInfinite(SxPos pnt1, SxVec vec) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                SxPos pnt2 = new SxPos();
                SxVec ex = new SxVec(vec);
                ex.normalize();

                // pnt1 から方向ベクトル ex を伸ばしたところに点を打つ
                pnt2.x = pnt1.x + ex.x * 10;
                // The factor 10 only places a second pick on the line: for direction (1, 0) from
                // (2, 3) the pick is (12, 3). The line's extent does not depend on it, as long as
                // the two picks differ.
                pnt2.y = pnt1.y + ex.y * 10;

                return createLine2DInfinite(pnt1, pnt2);
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 無限に伸びる直線を作成します　SxEntSeg.createLine2DRad相当。
        /// </summary>
        public static SxEntSeg createLine2DInfiniteRad(SxPos pnt1, double angle) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                SxPos pnt2 = new SxPos();
                SxVec vec = new SxVec();

                // The unit direction comes from cos and sin of the radian angle, as in
                // createLine2DRad.
                vec.x = Math.Cos(angle);
                vec.y = Math.Sin(angle);

                // pnt1 から方向ベクトル vec を伸ばしたところに 点を打つ
                pnt2.x = pnt1.x + vec.x * 10;
                // As in the vector overload, a point 10 units along the direction serves as the
                // second pick.
                pnt2.y = pnt1.y + vec.y * 10;

                return createLine2DInfinite(pnt1, pnt2);
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 無限に伸びる直線を作成します　SxEntSeg.createLine2D相当。
        /// </summary>
        public static SxEntSeg createLine2DInfinite(SxPos pnt1, double angle) {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // deg holds radians after conversion and is passed to the radian overload.
            double deg = SxMatrix3.degToRad(angle);
            return createLine2DInfiniteRad(pnt1, deg);
        }


        /// <summary>
        /// 円を生成します。円の中心(並行移動量)に関する2D図形を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="diameter">大きさです</param>
        public static SxEntSeg createCircle2D(SxPos center, double diameter) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                // Three lines make up the command: header with size, centre pick, end marker.
                string[] cir = new string[3];

                SxCom sxCom = SxSys.getSxCom();

                /* for APLLIN */
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // clear_str is applied to the array before the three slots are assigned. In the
                // header that follows, diameter is written with the default "{0}" format instead
                // of the fixed 8 decimals used elsewhere, and it is placed after the .RAD field
                // name.
                SxSys.clear_str(cir);

                /* 円を作成します */
                cir[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;CIR1;CRT;DIA .RAD {0} :", diameter);

                /* 入力パラメータ */
                cir[1] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",
                    center.x, center.y);

                // The centre is sent with Z 0.0, and no rotation or angle data is needed for a
                // full circle.
                cir[2] = ";@JVEND";

                // The circle is read back through getEnt right after exec, as in the other
                // builders.
                sxCom.exec(cir, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 円弧を生成します。
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="diameter">大きさです</param>
        /// <param name="start_angle">図形の回転ベクトルです[ラジアン]</param>
        /// <param name="end_angle">図形の回転ベクトルです[ラジアン]</param>
        public static SxEntSeg createArc2DRad(SxPos center, double diameter, double start_angle, double end_angle) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                // This radian overload converts both angles to degrees and delegates to the degree
                // overload, the reverse of how the other radian/degree pairs in this file are
                // linked.
                double tmp_cir_sang = SxMatrix3.radToDeg(start_angle);
                double tmp_cir_eang = SxMatrix3.radToDeg(end_angle);
                return createArc2D(center, diameter, tmp_cir_sang, tmp_cir_eang);
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 円弧を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="diameter">大きさです</param>
        /// <param name="start_angle">図形の回転ベクトルです[度]</param>
        /// <param name="end_angle">図形の回転ベクトルです[度]</param>
        public static SxEntSeg createArc2D(SxPos center, double diameter, double start_angle, double end_angle) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                SxCom sxCom = SxSys.getSxCom();

                string[] str = new string[5];

                /* APLLIN用 */
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // end_angle is the sweep in degrees. It must be nonzero and at most 360 in size,
                // so −360 and 360 pass while 0 and 361 fail. start_angle has no range limit here.
                if (Math.Abs(end_angle) > 360.0 || end_angle == 0.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // C# % keeps the sign of the left operand: 450 gives 90 and −450 gives −90. Only
                // whole turns are removed, so start angles stay within (−360, 360).
                double sdeg = start_angle % 360.0;

                // The arc is drawn by diameter, with the inner diameter fixed at 0.0000.
                str[0] = string.Format(CultureInfo.InvariantCulture, ";APLLIN;ARC;CRT;DIA .DIA {0:F8} .IDIA 0.0000 :", diameter);
                str[1] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0 ,", center.x, center.y);
                // The reduced start angle is sent twice: alone on its own line, then together with
                // the sweep on the next line.
                str[2] = string.Format(CultureInfo.InvariantCulture, ".SANG {0:F12} :", sdeg);
                str[3] = string.Format(CultureInfo.InvariantCulture, ".SANG {0:F12} .EANG {1:F12} :", sdeg, end_angle);
                str[4] = ";@JVEND";

                sxCom.exec(str, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 円弧を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="s_pos">円弧の始点を指定します</param>
        /// <param name="angle">図形の回転ベクトルです[ラジアン]</param>
        public static SxEntSeg createArc2DRad(SxPos center, SxPos s_pos, double angle) {
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(SxException.SX_VIEWERERR_MSG);
                }
                string[] cs = new string[5];

                SxCom sxCom = SxSys.getSxCom();

                // This check runs in radians: |angle| up to 2π passes, and 0 fails. It runs before
                // the getInputVS test, so a bad angle is reported first.
                if (Math.Abs(angle) > 2.0 * Math.PI || angle == 0.0) {
                    throw SxException.createException(SxException.SX_PARERR_MSG);
                }

                // The sweep is converted to degrees for the .EANG field.
                double tmp_cir_eang = SxMatrix3.radToDeg(angle);

                /* for APLLIN */
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // CEN selects an arc defined by a centre pick followed by a start-point pick,
                // which are the next two lines.
                cs[0] = ";GXDMY;APLLIN;ARC;CRT;CEN";
                cs[1] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", center.x, center.y);

                cs[2] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,", s_pos.x, s_pos.y);

                // The start direction is the arctangent of the slope from centre to start point.
                // Atan only returns −90 to 90 degrees, so points left of the centre need the
                // correction below. When s_pos.x equals center.x, the quotient is ±infinity and
                // Atan gives ±π/2.
                double tan = System.Math.Atan((s_pos.y - center.y) / (s_pos.x - center.x));

                // When the start point lies more than 1e-8 to the left of the centre, half a turn
                // is added. For example, centre (0,0) and start (−1, 1) give Atan(−1) = −45°, plus
                // 180 = 135°, which is correct for that point.
                if (center.x - s_pos.x > 0.00000001) {
                    tan = tan + Math.PI;  // 象限補正
                }

                // The corrected angle is turned into degrees, so values fall roughly between −90
                // and 270.
                double tmp_cir_sang = tan * 180 / Math.PI;

                // The computed start angle and the requested sweep, both in degrees, go out
                // together with 12 decimals.
                cs[3] = string.Format(CultureInfo.InvariantCulture, ".SANG {0:F12} .EANG {1:F12} :", tmp_cir_sang, tmp_cir_eang);

                cs[4] = ";@JVEND";

                sxCom.exec(cs, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 円弧を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="s_pos">円弧の始点を指定します</param>
        /// <param name="angle">図形の回転ベクトルです[度]</param>
        public static SxEntSeg createArc2D(SxPos center, SxPos s_pos, double angle) {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                throw SxException.createException(SxException.SX_VIEWERERR_MSG);
            }
            // The degree sweep is converted to radians because the worker checks and converts it
            // from radians.
            double tmp_cir_eang = SxMatrix3.degToRad(angle);
            return createArc2DRad(center, s_pos, tmp_cir_eang);
        }


        /// <summary>
        /// 楕円を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="d1">大きさです(長径)</param>
        /// <param name="d2">大きさです(短径)</param>
        /// <param name="angle">図形の回転ベクトルです[ラジアン]</param>
        public static SxEntSeg createEllipse2DRad(SxPos center, double d1, double d2, double angle) {
            // Same catch structure as the other 2D builders with a null-to-parameter-error branch.
            try {
                SxCom sxCom = SxSys.getSxCom();

                string[] csdt = new string[4];

                // angle arrives in radians and is sent in degrees.
                double tmp_angle = SxMatrix3.radToDeg(angle);

                // Reached before the command is built; without an input view the call fails with
                // ERR_ACTPD_2D.
                if (SxSys.getInputVS() == null) {
                    throw SxException.createException(SxException.ERR_ACTPD_2D);
                }

                // d1 and d2 go into .LEN1 and .LEN2 as given, with the default "{0}" format rather
                // than fixed decimals.
                csdt[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;APLLIN;ELP;DIA .LEN1 {0} .LEN2 {1} :", d1, d2);
                csdt[1] = string.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z 0.0,", center.x, center.y);
                // The rotation is written in degrees with 8 decimals after the centre pick.
                csdt[2] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8} :", tmp_angle);
                csdt[3] = string.Format(CultureInfo.InvariantCulture, ";@JVEND");

                sxCom.exec(csdt, true);

                return (SxEntSeg)sxCom.getEnt();
            }
            catch (SxException sx) {
                SxException.writeLog(sx);
                throw sx;
            }
            catch (NullReferenceException) {
                throw SxException.createException(SxException.SX_PARERR_MSG);
            }
            catch (Exception ex) {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 楕円を生成します
        /// </summary>
        /// <param name="center">生成する図形の基準点の座標を指定します</param>
        /// <param name="d1">大きさです(長径)</param>
        /// <param name="d2">大きさです(短径)</param>
        /// <param name="angle">図形の回転ベクトルです[度]</param>
        public static SxEntSeg createEllipse2D(SxPos center, double d1, double d2, double angle) {
            // The degree angle is converted to radians, and the worker converts it back to
            // degrees; for example, 30 goes to about 0.5236 and back to 30.
            double tmp_angle = SxMatrix3.degToRad(angle);
            return createEllipse2DRad(center, d1, d2, tmp_angle);
        }
    }
}
