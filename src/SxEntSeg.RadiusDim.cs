/*! \file SxEntSeg.cs
    \brief SxEntSegクラスを定義


 説明
 This code is written for JustEasy3D macro.
 Easy3D+とは構造の異なる.
 Easy3D+のCOM操作を完全に隠蔽.
 Easy3D+のOBJECT型との直接変換
 Easy3D+の入力操作はないので,Easy3D+のユーザーインターフェイスプログラム
 のルーチンは使えない.

  \attention Easy3DJ Framework SxNET API version 1.1.0 (debugging version )
  \date 2007/11/26
*/

using System;
using System.Globalization;

namespace sxnet
{
    public partial class SxEntSeg: SxEnt
    {

        /*! \brief  半径寸法引出し線を引き出す寸法
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param opt 引き出線の設定を変えたりするsetup項目($\ref OptArcDimRadius$参照)
          \return 作った寸法$\ref EntityTypes$参照

          */
        public static SxEntSeg createRadiusDimLead(Object obj, SxPos pos, SxOptDiameterDim opt)
        {

            // Builds the command lines for a radius dimension with a leader in a fixed order, then
            // sends them and returns the resulting entity. The order is: the header with the
            // terminal mark, the OPKA switch, an optional .KIGO, then .TOL and .KOSU, an optional
            // .ANG, then ":" and "@ENT", then the entity pick line, two @POS points and ";@JVEND".
            // The array is filled with one shared index i, so adding a line means placing it at
            // the right point in this sequence.
            try
            {

                // Drawing is refused with error 33 when running as a viewer, unless
                // SxSys.check_viewer has been switched off. createMkupRadiusDim switches it off
                // for this purpose.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // At most 12 of the 20 slots are used on this path: the header with the mark,
                // OPKA, KIGO, TOL, KOSU, ANG, ":", "@ENT", the pick line, two POS lines and JVEND.
                String[] str = new String[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // d01 starts as a copy of pos and becomes the second hit point. Only x and z are
                // moved below, so y always equals pos.y.
                SxPos d01 = new SxPos(pos);
                // Receives the middle point of the picked edge or segment. That point is appended
                // to the pick line when it can be obtained.
                SxPos pos_mid = new SxPos();

                // exec is later given the whole 20-element array. Slots past the last written
                // entry therefore hold whatever clear_str leaves in them.
                SxSys.clear_str(str);

                // The header is written to str[0] without advancing i. The mark switch below
                // appends to that same element and only then advances. For example, disp true with
                // MMarkType1 gives ";DIMARC;RAD;LIN;VDSP;MMK" in one entry.
                if (opt.disp)
                {
                    str[i] = ";DIMARC;RAD;LIN;VDSP";
                }
                else
                {
                    str[i] = ";DIMARC;RAD;LIN;NVDSP";
                }

                // Every branch of this switch, including the nested one, performs exactly one
                // str[i++] append. This keeps i at 1 afterwards whatever mark is chosen. A new
                // case must keep that pattern, or the next line will overwrite the header.
                switch (opt.mark1)
                {
                    case SxEnumTerminalMark.NonMark:
                        str[i++] += ";NMK";
                        break;
                    case SxEnumTerminalMark.MMarkType1:
                        str[i++] += ";MMK";
                        break;
                    case SxEnumTerminalMark.Nin_Kuti:
                        str[i++] += ";NINK";
                        break;
                    case SxEnumTerminalMark.OpenMark:
                        // mark2 is consulted only when mark1 is OpenMark. It then picks SRMK for
                        // Senka_1, QRMK for Senka_2 and RMK for anything else. For all other mark1
                        // values, mark2 is ignored.
                        switch (opt.mark2)
                        {
                            case SxEnumTerminalMark.Senka_1:
                                str[i++] += ";SRMK";
                                break;
                            case SxEnumTerminalMark.Senka_2:
                                str[i++] += ";QRMK";
                                break;
                            default:
                                str[i++] += ";RMK";
                                break;
                        }
                        break;
                    // An unrecognised mark1 value produces the same ";NMK" as NonMark rather than
                    // an error.
                    default:
                        str[i++] += ";NMK";
                        break;
                }

                // The second hit point is pos shifted by one unit diagonally in x and z. With pos
                // (10, 5, 20) and lead_left false, d01 becomes (11, 5, 19). With lead_left true,
                // it becomes (9, 5, 21).
                if (!opt.lead_left)
                {
                    /* 引き出し線を左に表示 */
                    d01.x = pos.x + 1.0;
                    d01.z = pos.z - 1.0;
                }
                else
                {
                    /* 引き出し線を右に表示 */
                    d01.x = pos.x - 1.0;
                    d01.z = pos.z + 1.0;
                }

                /* 矢印のセットにより有効/無効か判定 */
                if (opt.setangle)
                {
                    // opt.setangle drives two lines: this OPKA switch and the .ANG line further
                    // down. Both are emitted or suppressed together.
                    str[i++] = ";@ION OPKA";
                }
                else
                {
                    str[i++] = ";@IOFF OPKA";
                }


                /* 記号寸法の場合記号値の取得 */
                if (opt.mark1 == SxEnumTerminalMark.Nin_Kuti)
                {
                    // A symbol text is required whenever the mark is Nin_Kuti. Its length, as
                    // measured by SxSys.byteLeng, must be at least 1 and no more than
                    // 10, otherwise error 26 is raised before anything is sent. A
                    // null opt_word ends as error 3 through the NullReferenceException handler.
                    if (SxSys.byteLeng(opt.opt_word) < 1 || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        throw SxException.createException(26);
                    }
                    // Each "/" in the symbol text is doubled inside the slash-delimited field. For
                    // example, "A/B" becomes ".KIGO     /A//B/".
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }

                // Reading .Length throws NullReferenceException for a null tolerance. That ends as
                // error 3. When both tolerances are filled, each has "/" doubled and "±" turned
                // into "*". For example, "+0.1" and "-0.2" give ".TOL  /+0.1//-0.2/".
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0)
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/",
                    opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                    opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else if (opt.upper_tolword == "" && opt.down_tolword == "")
                {
                    // With no tolerance at all, a field holding a single space is still sent. This
                    // means a .TOL line is always present.
                    str[i++] = ".TOL  / /";
                }
                else
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/",
                        opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                // The count text is limited to 8 by SxSys.byteLeng and fails with error 26 above
                // that. The check runs before the empty test, so it applies to every value.
                if (SxSys.byteLeng(opt.str_num) > 8)
                {
                    throw SxException.createException(26);
                }
                // A count such as "4X" gives ".KOSU /4X/". An empty count falls to the else branch
                // and sends a single-space field instead of omitting the line.
                if (opt.str_num != "")
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                }
                else
                {
                    str[i++] = ".KOSU / /";
                }


                if (opt.setangle)
                {
                    // The angle is formatted with the invariant culture, so a value of 30.5 is
                    // always written as "30.5" regardless of the machine locale. The line keeps a
                    // trailing space after the closing slash.
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
                }


                // All option lines must already be in place before this marker. What follows
                // identifies the dimensioned entity and then the hit points.
                str[i++] = ":";
                str[i++] = "@ENT";

                // Dispatch uses the text from obj.ToString(). That is the namespace-qualified type
                // name unless a class overrides it. A null obj throws NullReferenceException and
                // ends as error 3. Any other type, including a subclass whose name differs,
                // reaches the default case.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            // If the middle point cannot be computed, the catch below still sends
                            // the edge identifiers, just without the "P x y z" part. A failure
                            // here therefore does not abort the dimension.
                            pos_mid = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol,
                                    pos_mid.x,
                                    pos_mid.y,
                                    pos_mid.z);
                        }
                        catch (Exception)
                        {
                            // This is the fallback pick line. It carries the same four identifiers
                            // as the full form but no coordinates.
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol);
                        }

                        // Both pick-line forms advance i exactly once. This keeps the POS lines in
                        // the slots that follow.
                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            pos_mid = ((SxEntSeg)obj).getMiddlePoint();
                            // A segment is picked by its id alone. When its middle point is
                            // available, that point is added with eight decimals.
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                    ((SxEntSeg)obj).id,
                                    pos_mid.x,
                                    pos_mid.y,
                                    pos_mid.z);
                        }
                        catch (Exception)
                        {
                            // This fallback is used when getMiddlePoint on the segment throws.
                            // Only the id is sent.
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
                                    ((SxEntSeg)obj).id);
                        }
                        break;

                    // Reached for anything that is not exactly SxEdge or SxEntSeg by name. The
                    // SxException it raises is logged and rethrown by the first catch below.
                    default:
                        throw SxException.createException(3);
                }

                // Two hit points follow. The first is the requested placement pos, and the second
                // is the shifted d01. F8 writes eight decimals, so 10 becomes "10.00000000".
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", d01.x, d01.y, d01.z);
                
                // Closes the command sequence. It must be the last entry written.
                str[i++] = ";@JVEND";

                // The whole array is handed over together with the true flag. The created entity
                // is then read back from the same SxCom instance.
                com.exec(str, true);

                // The entity returned by getEnt is cast to SxEntSeg. If the cast fails, the
                // InvalidCastException is logged and rethrown by the general catch.
                return (SxEntSeg)com.getEnt();

            }
            catch (SxException se)
            {
                /* ログを残す */
                SxException.writeLog(se);
                // This catches errors 26, 33 and 3 raised inside the try, as well as SxExceptions
                // from SxCom. Each is logged before being rethrown.
                throw se;
            }
            catch (System.NullReferenceException)
            {
                // Any null dereference in the try, such as a null opt, pos or tolerance string, is
                // turned into error 3. That new exception is not logged here.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                /* ログを残す */
                SxException.writeLog(e);
                // Any other failure is logged and rethrown unchanged. This includes errors from
                // exec or getEnt.
                throw e;
            }

        }

        /*! \brief  少ない情報による、半径寸法作成
          引出線、引出線の折れ点の座標を指定しないタイプの半径寸法を作る
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param tol1 上側許容差
          \param tol2 下側許容差
          \param mark1 端末記号メニュー
          \param mark2 テーパー矢印メニュー
          \param kousu 個数（空文字の場合個数をつけない）
          \param mark_str 記号寸法の場合記号値
          \return 作った寸法
         */
        public static SxEntSeg createRadiusDimNoDim(Object obj, SxPos pos,
            String tol1, String tol2, String kousu,
            int mark1, int mark2, String mark_str)
        {
            // This convenience overload copies its arguments into a new SxOptDiameterDim and
            // delegates to the option-based createRadiusDimNoDim. Fields it does not set, such as
            // disp, keep whatever the SxOptDiameterDim constructor gives them.
            try
            {
                // This same viewer test runs again inside the delegated call.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                SxOptDiameterDim opt = new SxOptDiameterDim();

                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                // mark1 and mark2 are plain ints here. They are matched in the delegate against
                // the SxEnumTerminalMark cases, with unknown values falling back to NMK.
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.str_num = kousu;
                opt.opt_word = mark_str;

                // A null tol1 or tol2 is passed through unchanged. It then fails in the delegate
                // when .Length is read, and is reported there as error 3.
                return createRadiusDimNoDim(obj, pos, opt);

            }
            catch (SxException se)
            {
                /* ログを残す */
                SxException.writeLog(se);
                // An SxException from the delegate has already been logged inside it. Catching it
                // here writes it to the log a second time.
                throw se;
            }
            catch (System.NullReferenceException)
            {
                // This is reached only for null dereferences in this wrapper itself. The delegate
                // converts its own into error 3, which arrives through the SxException catch
                // above.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                /* ログを残す */
                SxException.writeLog(e);
                // Other exceptions are logged and rethrown.
                throw e;
            }
        }

        /*! \brief  半径寸法引出し線を引き出さない寸法
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param opt 引き出線の設定を変えたりするsetup項目($\ref OptArcDimRadius$参照)
          \return 作った寸法$\ref EntityTypes$参照
        */
        public static SxEntSeg createRadiusDimNoDim(Object obj, SxPos pos, SxOptDiameterDim opt)
        {

            // This is the same pipeline as createRadiusDimLead, but with the NODST header. There
            // is no OPKA switch and no .ANG line, and only the single pos hit point is sent. The
            // symbol text is validated and emitted inside the mark switch itself.
            try
            {

                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // At most 9 slots are used here: the header with the mark, KIGO, TOL, KOSU, ":",
                // "@ENT", the pick line, one POS and JVEND.
                String[] str = new String[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // In this method d01 is only the middle point for the pick line. No leader point
                // is derived from pos.
                SxPos d01 = new SxPos();

                SxSys.clear_str(str);

                // As in the other builders, str[0] receives the header and the mark switch appends
                // to it before i advances.
                if (opt.disp)
                {
                    str[i] = ";DIMARC;RAD;NODST;VDSP";
                }
                else
                {
                    str[i] = ";DIMARC;RAD;NODST;NVDSP";
                }

                switch (opt.mark1)
                {
                    case SxEnumTerminalMark.NonMark:
                        str[i++] += ";NMK";
                        break;
                    case SxEnumTerminalMark.MMarkType1:
                        str[i++] += ";MMK";
                        break;
                    case SxEnumTerminalMark.Nin_Kuti:
                        // After the append, i is 1, so the .KIGO line lands in str[1] and i
                        // becomes 2. The validation must stay before the write so that an invalid
                        // text never reaches the array.
                        str[i++] += ";NINK";

                        /* 記号寸法の場合記号値の取得 */
                        if (SxSys.byteLeng(opt.opt_word) < 1 || SxSys.byteLeng(opt.opt_word) > 10)
                        {
                            throw SxException.createException(26);
                        }
                        str[i++] = String.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/",
                                opt.opt_word.Replace("/", "//"));

                        break;
                    case SxEnumTerminalMark.OpenMark:
                        // Only OpenMark consults mark2. It picks SRMK, QRMK or RMK as in the other
                        // builders.
                        switch (opt.mark2)
                        {
                            case SxEnumTerminalMark.Senka_1:
                                str[i++] += ";SRMK";
                                break;
                            case SxEnumTerminalMark.Senka_2:
                                str[i++] += ";QRMK";
                                break;
                            default:
                                str[i++] += ";RMK";
                                break;
                        }
                        break;
                    // Unknown mark values are sent as NMK.
                    default:
                        str[i++] += ";NMK";
                        break;
                }

                // Tolerance handling is identical to the other builders. Both filled gives two
                // fields, both empty gives a space, and exactly one filled gives only that one.
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0)
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/",
                    opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                    opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else if (opt.upper_tolword == "" && opt.down_tolword == "")
                {
                    str[i++] = ".TOL  / /";
                }
                else
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/",
                        opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                // The count is capped at 8 by byteLeng, failing with error 26. An empty count
                // still sends ".KOSU / /".
                if (SxSys.byteLeng(opt.str_num) > 8)
                {
                    throw SxException.createException(26);
                }
                if (opt.str_num != "")
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                }
                else
                {
                    str[i++] = ".KOSU / /";
                }


                // The option lines must come before this marker. The entity pick and the single
                // hit point follow it.
                str[i++] = ":";
                str[i++] = "@ENT";

                // Dispatch is by type-name text. A null obj becomes error 3 through the
                // NullReferenceException catch.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            // When getMiddlePoint throws, the catch sends the edge identifiers
                            // without coordinates.
                            d01 = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol);
                            // Breaking inside the catch has the same effect as the break after the
                            // try. Either way, exactly one pick line is written.
                            break;
                        }


                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            // The segment's middle point is appended when available. Otherwise
                            // only the id is sent.
                            d01 = ((SxEntSeg)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                    ((SxEntSeg)obj).id,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
                                    ((SxEntSeg)obj).id);
                        }
                        break;

                    // Unsupported object types raise error 3.
                    default:
                        throw SxException.createException(3);
                }

                // Only one hit point is sent, the placement pos, followed by the closing
                // ";@JVEND".
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                
                str[i++] = ";@JVEND";

                // All 20 slots are passed to exec. The new entity is then read back with getEnt
                // and cast to SxEntSeg.
                com.exec(str, true);

                return (SxEntSeg)com.getEnt();

            }
            catch (SxException se)
            {
                /* ログを残す */
                SxException.writeLog(se);
                // Logged and rethrown, so callers see the SxException itself.
                throw se;
            }
            catch (System.NullReferenceException)
            {
                // Null dereferences become error 3.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                /* ログを残す */
                SxException.writeLog(e);
                // Other failures are logged and rethrown unchanged.
                throw e;
            }

        }

        /*! \brief  半径寸法引出し線を引き出さない寸法
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param direct 矢印の向き
          \param tol1 上側許容差
          \param tol2 下側許容差
          \param kousu 個数（空文字の場合個数をつけない）
          \param mark1 端末記号メニュー
          \param mark2 テーパー矢印メニュー
          \param mark_str 記号寸法の場合記号値

          \return 作った寸法$\ref EntityTypes$参照
        */
        public static SxEntSeg createRadiusDimMini1(Object obj, SxPos pos, bool direct,
            String tol1, String tol2, String kousu,
            int mark1, int mark2, String mark_str)
        {

            // This convenience overload fills a new SxOptDiameterDim and delegates to the
            // option-based createRadiusDimMini1. Unlike the NoDim and Mini2 wrappers, it also sets
            // lead_left from direct.
            try
            {
                // Viewer check. The delegate performs it again.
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
                // direct controls where the second hit point goes. true moves it to x-1, z+1 from
                // pos, and false to x+1, z-1.
                opt.lead_left = direct;
                opt.opt_word = mark_str;

                // Errors raised in the delegate are logged there and, if they are SxExceptions,
                // logged again by the catch below.
                return createRadiusDimMini1(obj, pos, opt);

            }
            catch (SxException se)
            {
                /* ログを残す */
                SxException.writeLog(se);
                // SxExceptions are logged and rethrown.
                throw se;
            }
            catch (System.NullReferenceException)
            {
                // Null dereferences in this wrapper become error 3.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }
        /*! \brief  半径寸法引出し線を引き出さない寸法
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param opt 引き出線の設定を変えたりするsetup項目($\ref OptArcDimRadius$参照)

          \return 作った寸法$\ref EntityTypes$参照
        */
        public static SxEntSeg createRadiusDimMini1(Object obj, SxPos pos, SxOptDiameterDim opt)
        {

            // This matches createRadiusDimLead line for line except for the SMF header. It has the
            // same OPKA and .ANG handling from setangle, the same two hit points (pos and the
            // shifted d01), and the same validation limits.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }

                // Up to 12 of the 20 slots are filled, as in createRadiusDimLead.
                String[] str = new String[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // Second hit point, copied from pos. Its x and z are shifted below and y is left
                // unchanged.
                SxPos d01 = new SxPos(pos);
                SxPos pos_mid = new SxPos();

                // exec receives the full array, including slots left untouched after clear_str.
                SxSys.clear_str(str);

                if (opt.disp)
                {
                    // The header shares str[0] with the mark appended next. Only the mark append
                    // advances i.
                    str[i] = ";DIMARC;RAD;SMF;VDSP";
                }
                else
                {
                    str[i] = ";DIMARC;RAD;SMF;NVDSP";
                }

                switch (opt.mark1)
                {
                    case SxEnumTerminalMark.NonMark:
                        str[i++] += ";NMK";
                        break;
                    case SxEnumTerminalMark.MMarkType1:
                        str[i++] += ";MMK";
                        break;
                    case SxEnumTerminalMark.Nin_Kuti:
                        str[i++] += ";NINK";
                        break;
                    // mark2 matters only for OpenMark.
                    case SxEnumTerminalMark.OpenMark:
                        switch (opt.mark2)
                        {
                            case SxEnumTerminalMark.Senka_1:
                                str[i++] += ";SRMK";
                                break;
                            case SxEnumTerminalMark.Senka_2:
                                str[i++] += ";QRMK";
                                break;
                            default:
                                str[i++] += ";RMK";
                                break;
                        }
                        break;
                    // Unknown mark values become NMK.
                    default:
                        str[i++] += ";NMK";
                        break;
                }

                // With pos (0, 0, 0) and lead_left false, d01 is (1, 0, -1). With lead_left true,
                // it is (-1, 0, 1).
                if (!opt.lead_left)
                {
                    /* 引き出し線を左に表示 */
                    d01.x = pos.x + 1.0;
                    d01.z = pos.z - 1.0;
                }
                else
                {
                    /* 引き出し線を右に表示 */
                    d01.x = pos.x - 1.0;
                    d01.z = pos.z + 1.0;
                }

                /* 矢印のセットにより有効/無効か判定 */
                if (opt.setangle)
                {
                    // setangle also decides whether the .ANG line is written below.
                    str[i++] = ";@ION OPKA";
                }
                else
                {
                    str[i++] = ";@IOFF OPKA";
                }


                /* 記号寸法の場合記号値の取得 */
                if (opt.mark1 == SxEnumTerminalMark.Nin_Kuti)
                {
                    // The symbol text is required for Nin_Kuti. Its byteLeng must be 1 to 10,
                    // otherwise error 26.
                    if (SxSys.byteLeng(opt.opt_word) < 1 || SxSys.byteLeng(opt.opt_word) > 10)
                    {
                        throw SxException.createException(26);
                    }
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }

                // Tolerances behave as in the other builders. "/" is doubled, "±" becomes "*", and
                // empty pairs send a single space.
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0)
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/",
                    opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                    opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }
                else if (opt.upper_tolword == "" && opt.down_tolword == "")
                {
                    str[i++] = ".TOL  / /";
                }
                else
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/",
                        opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                // Counts longer than 8 by byteLeng are rejected with error 26.
                if (SxSys.byteLeng(opt.str_num) > 8)
                {
                    throw SxException.createException(26);
                }
                if (opt.str_num != "")
                {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                }
                else
                {
                    str[i++] = ".KOSU / /";
                }


                if (opt.setangle)
                {
                    // The angle is formatted with the invariant culture and keeps a trailing
                    // space.
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
                }


                str[i++] = ":";
                str[i++] = "@ENT";

                // Type-name dispatch. A null obj becomes error 3, and other types raise error 3 in
                // the default case.
                switch (obj.ToString())
                {
                    case "sxnet.SxEdge":
                        try
                        {
                            // On failure, the catch sends the edge identifiers without
                            // coordinates.
                            pos_mid = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol,
                                    pos_mid.x,
                                    pos_mid.y,
                                    pos_mid.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol);
                        }

                        break;
                    case "sxnet.SxEntSeg":
                        try
                        {
                            // The segment middle point is optional. The catch falls back to the id
                            // alone.
                            pos_mid = ((SxEntSeg)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                    ((SxEntSeg)obj).id,
                                    pos_mid.x,
                                    pos_mid.y,
                                    pos_mid.z);
                        }
                        catch (Exception)
                        {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
                                    ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        // Unsupported object type.
                        throw SxException.createException(3);
                }

                // Placement point first, then the shifted leader point. Both are written with
                // eight decimals.
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", d01.x, d01.y, d01.z);

                str[i++] = ";@JVEND";

                // The array is sent and the created entity is read back and cast.
                com.exec(str, true);

                return (SxEntSeg)com.getEnt();

            }
            catch (SxException se)
            {
                /* ログを残す */
                SxException.writeLog(se);
                // Logged and rethrown.
                throw se;
            }
            catch (System.NullReferenceException)
            {
                // Null dereferences become error 3.
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }

        /*! \brief  半径寸法（少ない情報による、半径寸法作成　矢印の方向変更）
          引出線、引出線の折れ点の座標を指定しないタイプの半径寸法を作る。
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param tol1 上側許容差
          \param tol2 下側許容差
          \param kousu 個数（空文字の場合個数をつけない）
          \param mark1 端末記号メニュー
          \param mark2 テーパー矢印メニュー
          \param mark_str 記号寸法の場合記号値
          \attention この関数は $createRadiusDimMini1$ に置き換わりました。
         */
        [Obsolete("この関数は $createRadiusDimMini1$ に置き換わりました", false)]

        public static SxEntSeg createRadiusDimMini2(Object obj, SxPos pos, 
            String tol1, String tol2 ,String kousu,
            int mark1, int mark2,String mark_str)
        {
            // This overload only copies its arguments into a new SxOptDiameterDim and delegates to
            // the option-based createRadiusDimMini2. lead_left is not set because that builder
            // sends no leader point. The Obsolete attribute with false makes calls a compiler
            // warning, not an error.
            try {
                // The viewer check is repeated inside the delegate.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }
                
                SxOptDiameterDim opt = new SxOptDiameterDim();

                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                // Plain int mark values are matched against the SxEnumTerminalMark cases in the
                // delegate.
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.str_num = kousu;
                opt.opt_word = mark_str;

                // Errors from the delegate are already logged there before this wrapper logs them
                // again.
                return createRadiusDimMini2(obj, pos, opt);

            } catch (SxException se) {
                /* ログを残す */
                SxException.writeLog(se);
                // SxExceptions are logged and rethrown.
                throw se;
            } catch (System.NullReferenceException) {
                // Null dereferences here become error 3.
                throw SxException.createException(3);
            } catch (Exception e) {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }


        /*! \brief  半径寸法（少ない情報による、半径寸法作成　矢印の方向変更）
          引出線、引出線の折れ点の座標を指定しないタイプの半径寸法を作る。
          \param obj SxEdge,SxEntSeg,
          \param pos 寸法引出し線を引き出す寸法の配置位置を指定($\ref Position$参照)
          \param opt 引き出線の設定を変えたりするsetup項目($\ref OptArcDimRadius$参照)
         */
        [Obsolete("この関数は $createRadiusDimMini1$ に置き換わりました", false)]
        public static SxEntSeg createRadiusDimMini2(Object obj,  SxPos pos,
           SxOptDiameterDim opt)
        {
            // This is the createRadiusDimMini1 pipeline with the SMS header and without the second
            // hit point. It keeps the OPKA switch and .ANG line from setangle, plus the KIGO, TOL
            // and KOSU lines, and sends only pos.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }
                // At most 11 slots are used: the header with the mark, OPKA, KIGO, TOL, KOSU, ANG,
                // ":", "@ENT", the pick line, one POS and JVEND.
                String[] str = new String[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // d01 here is only the middle point for the pick line.
                SxPos d01 = new SxPos();


                SxSys.clear_str(str);

                // str[0] holds the header, with the mark appended to it before i advances.
                if (opt.disp) {
                    str[i] = ";DIMARC;RAD;SMS;VDSP";
                } else {
                    str[i] = ";DIMARC;RAD;SMS;NVDSP";
                }

                switch (opt.mark1) {
                    case SxEnumTerminalMark.NonMark:
                        str[i++] += ";NMK";
                        break;
                    case SxEnumTerminalMark.MMarkType1:
                        str[i++] += ";MMK";
                        break;
                    case SxEnumTerminalMark.Nin_Kuti:
                        str[i++] += ";NINK";
                        break;
                    case SxEnumTerminalMark.OpenMark:
                        // mark2 only refines OpenMark into SRMK, QRMK or RMK.
                        switch (opt.mark2) {
                            case SxEnumTerminalMark.Senka_1:
                                str[i++] += ";SRMK";
                                break;
                            case SxEnumTerminalMark.Senka_2:
                                str[i++] += ";QRMK";
                                break;
                            default:
                                str[i++] += ";RMK";
                                break;
                        }
                        break;
                    // Unknown marks become NMK.
                    default:
                        str[i++] += ";NMK";
                        break;
                }

                /* 矢印のセットによる有効無効の判定 */
                if (opt.setangle) {
                    // setangle toggles this switch and the .ANG line together.
                    str[i++] = ";@ION OPKA";
                } else {
                    str[i++] = ";@IOFF OPKA";
                }

                /* 記号寸法の場合記号値の取得 */
                if (opt.mark1 == SxEnumTerminalMark.Nin_Kuti) {
                    // Symbol text for Nin_Kuti must measure 1 to 10 by byteLeng. Otherwise error
                    // 26.
                    if (SxSys.byteLeng(opt.opt_word) < 1 || SxSys.byteLeng(opt.opt_word) > 10) {
                        throw SxException.createException(26);
                    }

                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
                }


                // Same three tolerance cases as the other builders. The split format string in the
                // last branch yields the same text as theirs.
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0) {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/",
                    opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                    opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                } else if (opt.upper_tolword == "" && opt.down_tolword == "") {
                    str[i++] = ".TOL  / /";

                } else {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL"
                        + "  /{0}{1}/",
                        opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }

                // The count is limited to 8 by byteLeng.
                if (SxSys.byteLeng(opt.str_num) > 8) {
                    throw SxException.createException(26);
                }


                // An empty count still sends a single-space field.
                if (opt.str_num != "") {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
                } else {
                    str[i++] = ".KOSU / /";
                }


                if (opt.setangle) {
                    // Invariant-culture angle, with a trailing space.
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
                }

                str[i++] = ":";
                str[i++] = "@ENT";

                // Type-name dispatch. A null obj or an unsupported type ends as error 3.
                switch (obj.ToString()) {
                    case "sxnet.SxEdge":
                        try {
                            // On failure, the catch sends the edge identifiers without
                            // coordinates.
                            d01 = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception) {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try {
                            // The segment middle point is optional. The fallback is the id alone.
                            d01 = ((SxEntSeg)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                    ((SxEntSeg)obj).id,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception) {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
                                    ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3) ;
                }

                // Only the placement point is sent before ";@JVEND".
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);

                str[i++] = ";@JVEND";

                // The array is sent and the resulting entity is read back and cast.
                com.exec(str, true);

                return (SxEntSeg)com.getEnt();

            } catch (SxException se) {
                /* ログを残す */
                SxException.writeLog(se);
                // Logged and rethrown.
                throw se;
            } catch (System.NullReferenceException) {
                // Null dereferences become error 3.
                throw SxException.createException(3);
            } catch (Exception e) {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }


        /*! \brief  中心を通る半径寸法
          引出線、引出線の折れ点の座標を指定、寸法の向きは円弧の中心から円弧を通る向きで寸法の向きはユーザーで調整する
          \param obj SxEdge,SxEntSeg,
          \param pnt1 寸法引出し線の原点の位置$\ref Position$
          \param pnt2 寸法引出し線を引き出す位置を指定($\ref Position$参照)
          \param tol1 上側許容差
          \param tol2 下側許容差
          \param mark1 端末記号メニュー
          \param mark2 テーパー矢印メニュー
          \param mark_str 記号寸法の場合記号値
          */
        public static SxEntSeg createRadiusDimCent(Object obj,  SxPos pnt1, SxPos pnt2, 
            String tol1, String tol2,
            int mark1, int mark2,String mark_str)
        {
            // This convenience overload fills a new SxOptDiameterDim and delegates to the
            // option-based createRadiusDimCent. There is no count parameter, so str_num is not
            // set, and the delegate writes no .KOSU line anyway.
            try {
                // The viewer check runs here and again in the delegate.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }

                SxOptDiameterDim opt = new SxOptDiameterDim();

                opt.upper_tolword = tol1;
                opt.down_tolword = tol2;
                // Plain ints, matched later against the SxEnumTerminalMark cases.
                opt.mark1 = mark1;
                opt.mark2 = mark2;
                opt.opt_word = mark_str;

                // pnt1 and pnt2 are passed unchanged and become the two hit points, in that order.
                return createRadiusDimCent(obj, pnt1, pnt2, opt);

            } catch (SxException se) {
                /* ログを残す */
                SxException.writeLog(se);
                // SxExceptions are logged here as well as inside the delegate.
                throw se;
            } catch (System.NullReferenceException) {
                // Null dereferences in this wrapper become error 3.
                throw SxException.createException(3);
            } catch (Exception e) {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }


        /*! \brief  中心を通る半径寸法
          引出線、引出線の折れ点の座標を指定、寸法の向きは円弧の中心から円弧を通る向きで寸法の向きはユーザーで調整する
          \param obj SxEdge,SxEntSeg,
          \param pnt1 寸法引出し線の原点の位置$\ref Position$
          \param pnt2 寸法引出し線を引き出す位置を指定($\ref Position$参照)
          \param opt 引き出線の設定を変えたりするsetup項目($\ref OptArcDimRadius$参照)
          */
        public static SxEntSeg createRadiusDimCent(Object obj,  SxPos pnt1, SxPos pnt2, 
            SxOptDiameterDim opt)
        {
            // This builder uses the CLN header and differs from the others in its optional lines.
            // It sends OPTS and OPTK switches from val_pos and follow_terminalmark instead of
            // OPKA, and has no .KOSU or .ANG line. It sends both caller points, pnt1 then pnt2, as
            // hit points instead of deriving one.
            try {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
                    throw SxException.createException(33);
                }
                // At most 11 slots are used: the header with the mark, OPTS, OPTK, KIGO, TOL, ":",
                // "@ENT", the pick line, two POS lines and JVEND.
                String[] str = new String[20];
                SxCom com = SxSys.getSxCom();
                int i = 0;
                // d01 only receives the middle point for the pick line.
                SxPos d01 = new SxPos();

                SxSys.clear_str(str);

                // The header is written to str[0]. The mark switch appends to it and then advances
                // i.
                if (opt.disp) {
                    str[i] = ";DIMARC;RAD;CLN;VDSP";
                } else {
                    str[i] = ";DIMARC;RAD;CLN;NVDSP";
                }

                switch (opt.mark1) {
                    case SxEnumTerminalMark.NonMark:
                        str[i++] += ";NMK";
                        break;
                    case SxEnumTerminalMark.MMarkType1:
                        str[i++] += ";MMK";
                        break;
                    case SxEnumTerminalMark.Nin_Kuti:
                        str[i++] += ";NINK";
                        break;
                    case SxEnumTerminalMark.OpenMark:
                        // mark2 matters only for OpenMark.
                        switch (opt.mark2) {
                            case SxEnumTerminalMark.Senka_1:
                                str[i++] += ";SRMK";
                                break;
                            case SxEnumTerminalMark.Senka_2:
                                str[i++] += ";QRMK";
                                break;
                            default:
                                str[i++] += ";RMK";
                                break;
                        }
                        break;
                    // Unknown marks become NMK.
                    default:
                        str[i++] += ";NMK";
                        break;
                }

                /* 始点位置のセットによる有効無効の判定 */
                if (opt.val_pos) {
                    // One of the two forms is always sent, so the OPTS switch is explicit in every
                    // call.
                    str[i++] = ";@ION OPTS";
                } else {
                    str[i++] = ";@IOFF OPTS";
                }

                /* 終点位置のセットによる有効無効の判定 */
                if (opt.follow_terminalmark) {
                    // Likewise, either ION or IOFF is always sent for OPTK.
                    str[i++] = ";@ION OPTK";
                } else {
                    str[i++] = ";@IOFF OPTK";
                }

                /* 記号寸法の場合記号値の取得 */
                if (opt.mark1 == SxEnumTerminalMark.Nin_Kuti) {
                    // The Nin_Kuti symbol text must measure 1 to 10 by byteLeng. Otherwise error
                    // 26.
                    if (SxSys.byteLeng(opt.opt_word) < 1 || SxSys.byteLeng(opt.opt_word) > 10) {
                        throw SxException.createException(26);
                    }
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/",
                            opt.opt_word.Replace("/", "//"));
                }

                // Tolerance cases match the other builders. A null tolerance fails on .Length and
                // ends as error 3.
                if (opt.upper_tolword.Length != 0 && opt.down_tolword.Length != 0) {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/",
                    opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                    opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                } else if (opt.upper_tolword == "" && opt.down_tolword == "") {
                    str[i++] = ".TOL  / /";
                } else {
                    str[i++] = String.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/",
                        opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
                        opt.down_tolword.Replace("/", "//").Replace("±", "*"));
                }


                // With no count or angle lines, the marker follows directly after .TOL.
                str[i++] = ":";
                str[i++] = "@ENT";

                // Type-name dispatch. A null obj or an unsupported type ends as error 3.
                switch (obj.ToString()) {
                    case "sxnet.SxEdge":
                        try {
                            // On failure, the catch sends the edge identifiers without
                            // coordinates.
                            d01 = ((SxEdge)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception) {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
                                    ((SxEdge)obj).id,
                                    ((SxEdge)obj).prmno,
                                    ((SxEdge)obj).edgeno,
                                    ((SxEdge)obj).csgsol);
                        }
                        break;
                    case "sxnet.SxEntSeg":
                        try {
                            // The segment middle point is optional. The fallback is the id alone.
                            d01 = ((SxEntSeg)obj).getMiddlePoint();
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                    ((SxEntSeg)obj).id,
                                    d01.x,
                                    d01.y,
                                    d01.z);
                        }
                        catch (Exception) {
                            str[i++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
                                    ((SxEntSeg)obj).id);
                        }
                        break;

                    default:
                        throw SxException.createException(3);
                }

                // pnt1 is sent first and pnt2 second. Swapping the arguments swaps the two hit
                // points.
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt1.x, pnt1.y, pnt1.z);
                str[i++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt2.x, pnt2.y, pnt2.z);
                str[i++] = ";@JVEND";

                // The array is sent and the resulting entity is read back and cast.
                com.exec(str, true);

                return (SxEntSeg)com.getEnt();

            } catch (SxException se) {
                /* ログを残す */
                SxException.writeLog(se);
                // Logged and rethrown.
                throw se;
            } catch (System.NullReferenceException) {
                // Null dereferences become error 3.
                throw SxException.createException(3);
            } catch (Exception e) {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            }

        }

        /*! \brief  簡易制作画面の寸法の生成
          \param obj SxEdge,SxEntSeg
          \param pos  指示点座標

         */
        public static SxEntSeg createMkupRadiusDim(Object obj,  SxPos pos)
        {
            // This path works only in viewer mode and is the counterpart of the check in every
            // other builder here. It temporarily disables that check so that createRadiusDimStd
            // can run, with an OpenMark terminal and val_pos switched on.
            try {
                // Outside viewer mode this method is refused with error 34. This is the reverse of
                // the error 33 raised by the other builders inside viewer mode.
                if (SxSys.isViewer() != 1) {
                    throw SxException.createException(34);
                }

                // SxSys.check_viewer is shared static state. While it is false, the viewer test in
                // the called builder does not raise error 33.
                SxSys.check_viewer = false;


                SxOptDiameterDim opt = new SxOptDiameterDim();
                // Only mark1 and val_pos are set here. All other options keep the SxOptDiameterDim
                // constructor values.
                opt.mark1 = SxEnumTerminalMark.OpenMark;
                opt.val_pos = true;

                // pos is passed on as the single point.
                return createRadiusDimStd(obj, pos, opt);

            } catch (SxException se) {
                /* ログを残す */
                SxException.writeLog(se);
                // Logged and rethrown. The finally block still runs.
                throw se;
            } catch (System.NullReferenceException) {
                // Null dereferences become error 3.
                throw SxException.createException(3);
            } catch (Exception e) {
                /* ログを残す */
                SxException.writeLog(e);
                // Others are logged and rethrown.
                throw e;
            } finally {
                // This runs on success and on every exception. The check is set back to true
                // regardless of the value it had before this call.
                SxSys.check_viewer = true;
            }
        }




    }
}
