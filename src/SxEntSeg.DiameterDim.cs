/*
 * Builds diameter and radius dimension entities by writing a short command script into a string
 * array and running it through the shared SxCom object from SxSys, then returning what getEnt
 * reports, cast to SxEntSeg. Each options-based builder writes its lines in a fixed order. First
 * comes a header with mode and mark tokens, then switch lines, optional free text, tolerance and
 * count lines, a ":" and "@ENT" separator with a pick of the target shape (except the two-point
 * form), the hit positions and a closing ";@JVEND". Overloads taking separate arguments copy them
 * into a new SxOptDiameterDim and delegate. Every builder is gated by SxSys.check_viewer, which
 * createMkupDiameterDim clears around its call.
 */
using System;
using System.Globalization;

namespace sxnet
{
	public partial class SxEntSeg : SxEnt
	{
		/// <summary>
		/// 寸法値を外側に配置した直径寸法を作成します。
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>戻り値:作成した寸法要素 </description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。 </description></item>
		/// </list>
		/// </remarks>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:図形指定エラー（２次元図形の指定でない）</exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		public static SxEntSeg createDiameterDimOside(object obj, SxPos pos, SxOptDiameterDim opt)
		{
			try
			{
				// When isViewer() returns 1 and the shared check_viewer flag is set, code 33 is
				// thrown before anything is written. createMkupDiameterDim clears that flag so its
				// delegated call gets past this check.
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// Twenty slots are more than this method can fill: with every optional line
				// present it writes indexes 0 through 11, the last being the terminator.
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				// i is the next free slot. Each step writes arg[i] and then advances, so an
				// omitted optional line moves the later lines up with no gap.
				int i = 0;
				SxPos pT_plus = new SxPos();
				SxSys.clear_str(arg);
				// The mark token is appended to this same string below, so the header with its
				// mark always occupies slot 0 alone.
				arg[i] = ";DIMARC;DIA;OSID";
				// mark1 picks the mark token: 0, 6 and 9 map directly, 1 defers to mark2, and any
				// other value falls back to NMK. For example, mark1 1 with mark2 2 gives
				// ";DIMARC;DIA;OSID;QFAIMK", and mark1 1 with mark2 0 gives
				// ";DIMARC;DIA;OSID;FAIMK".
				switch (opt.mark1)
				{
					case 0: // '付加記号
						arg[i] += ";NMK";
						break;
					case 6: // '面幅記号
						arg[i] += ";MMK";
						break;
					case 9: // '任意文字
						arg[i] += ";NINK";
						break;
					case 1: // '板厚記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += ";SFAIMK";
								break;
							case 2:
								arg[i] += ";QFAIMK";
								break;
							default:
								arg[i] += ";FAIMK";
								break;
						}
						break;
					default:
						arg[i] += ";NMK";
						break;
				}
				i += 1;
				// Exactly one of the ON or OFF forms of the OPTS switch is written on every call,
				// chosen by val_pos.
				if (opt.val_pos)
				{
					arg[i] = ";@ION OPTS";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPTS";
					i += 1;
				}
				// The same setangle flag later decides whether the .ANG line is written, so the
				// OPKA switch and the presence of an angle value always agree.
				if (opt.setangle)
				{
					arg[i] = ";@ION OPKA";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPKA";
					i += 1;
				}
				// Free text is sent only for mark1 9; its byte length must be at least 1 and no
				// more than 10, so an empty or overlong word throws error 26 before anything runs.
				if (opt.mark1 == 9)
				{
					if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
					{
						throw SxException.createException(SxException.ERR_TEXT_LENG);
					}
					// "/" delimits the value, so each slash in the text is doubled; opt_word "A/B"
					// becomes ".KIGO     /A//B/".
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
					i += 1;
				}
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				// The count word is limited to 8 bytes as measured by byteLeng; longer input
				// throws error 26.
				if (SxSys.byteLeng(opt.str_num) > 8)
				{
					throw SxException.createException(SxException.ERR_TEXT_LENG);
				}
				else
				{
					// In this form the count value is always followed by a space inside the
					// delimiters, so "4X" gives ".KOSU /4X /" and an empty count gives ".KOSU /
					// /".
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0} /", opt.str_num.Replace("/", "//"));
					i += 1;
				}
				if (opt.setangle)
				{
					// Invariant culture keeps the decimal separator a period whatever the current
					// thread culture is.
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
					i += 1;
				}
				// The ":" and "@ENT" lines separate the option lines from the entity pick and the
				// position lines that follow.
				arg[i] = ":";
				i += 1;
				arg[i] = "@ENT";
				i += 1;
				// Dispatch is on the string from ToString. With object's default ToString that is
				// the full type name, so only these two exact type names match. Any other object
				// throws code 3, and a null obj raises NullReferenceException at this call.
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						// A failure to get the midpoint is swallowed, and the pick is then written
						// without the P coordinate, naming the edge only by its identifiers.
						try
						{
							pT_plus = ((SxEdge) obj).getMiddlePoint();
							// Coordinates use F8, eight decimals, so 12.5 prints as "12.50000000".
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol);
						}
						break;
					// An existing segment is picked by id alone, plus its midpoint when
					// getMiddlePoint succeeds.
					case "sxnet.SxEntSeg":
						try
						{
							pT_plus = ((SxEntSeg) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg) obj).id, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg) obj).id);
						}
						break;
					default:
						throw SxException.createException(3);

				}
				i += 1;
				// The value position is the single hit after the pick; the trailing comma is
				// written as part of every @POS line in this file.
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				i += 1;
				// The terminator is always the last written slot. exec runs the assembled script,
				// and the result of getEnt is cast to SxEntSeg; any other type raises
				// InvalidCastException, which the general catch logs and rethrows.
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}


		/// <summary>
		/// <para>
		/// 引出線付きの直径寸法を作成します。
		/// 個別の引数から寸法オプションを組み立てて作成します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="direct">falseの時,右側のリード線</param>
		/// <param name="tol1">公差単語1</param>
		/// <param name="tol2">公差単語2</param>
		/// <param name="kousu">個数単語</param>
		/// <param name="mark1">付加記号タイプ</param>
		/// <param name="mark2">付加記号データ</param>
		/// <param name="mark_str">任意追加文字</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createDiameterDimLead(object obj, SxPos pos, bool direct, string tol1, string tol2, string kousu, int mark1, int mark2, string mark_str)
		{
			try
			{
				// The viewer check runs here and again in the overload it calls, so a blocked call
				// fails before any options are built.
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// Only the fields below are set; setangle, val_pos and the rest keep whatever a
				// new SxOptDiameterDim holds. direct is stored as lead_left.
				SxOptDiameterDim opt = new SxOptDiameterDim();

				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark1 = mark1;
				opt.mark2 = mark2;
				opt.str_num = kousu;
				opt.lead_left = direct;
				opt.opt_word = mark_str;
				return createDiameterDimLead(obj, pos, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		/// <summary>
		/// 引出線付きの直径寸法を作成します。
		/// 引出線の向きはSxOptDiameterDim構造体で指定します。
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>戻り値:作成した寸法要素 </description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。 </description></item>
		/// </list>
		/// </remarks>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:図形指定エラー（２次元図形の指定でない）</exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		public static SxEntSeg createDiameterDimLead(object obj, SxPos pos, SxOptDiameterDim opt)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;
				// pt_ref starts as a copy of the value position and is shifted below to give the
				// direction of the lead.
				SxPos pt_ref = new SxPos(pos);
				SxPos pT_plus = new SxPos();
				SxSys.clear_str(arg);
				// This header is LIN. Unlike the outside form, no OPTS switch is written here,
				// only OPKA.
				arg[i] = ";DIMARC;DIA;LIN";
				switch (opt.mark1)
				{
					case 0: // '付加記号
						arg[i] += ";NMK";
						break;
					case 6: // '面幅記号
						arg[i] += ";MMK";
						break;
					case 9: // '任意文字
						arg[i] += ";NINK";
						break;
					case 1: // '板厚記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += ";SFAIMK";
								break;
							case 2:
								arg[i] += ";QFAIMK";
								break;
							default:
								arg[i] += ";FAIMK";
								break;
						}
						break;
					default:
						arg[i] += ";NMK";
						break;
				}
				i += 1;
				if (opt.setangle)
				{
					arg[i] = ";@ION OPKA";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPKA";
					i += 1;
				}
				if (opt.mark1 == 9)
				{
					if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
					{
						throw SxException.createException(SxException.ERR_TEXT_LENG);
					}
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
					i += 1;
				}

				// The second hit is one unit off the value position in x and z, with y unchanged.
				// With lead_left false, pos (10, 5, 20) gives (11, 5, 19); with lead_left true, it
				// gives (9, 5, 21).
				if (!opt.lead_left)
				{
					pt_ref.x = pos.x + 1;
					pt_ref.z = pos.z - 1;
				}
				else
				{
					pt_ref.x = pos.x - 1;
					pt_ref.z = pos.z + 1;
				}
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				// The byte-length check runs first, so a count over 8 bytes throws before the
				// empty case is considered.
				if (SxSys.byteLeng(opt.str_num) > 8)
				{
					throw SxException.createException(SxException.ERR_TEXT_LENG);
				}
				// An empty count is written as "/ /". A non-empty count has no trailing space
				// here, so "4X" gives ".KOSU /4X/".
				if (opt.str_num != "")
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
					i += 1;
				}
				else
				{
					arg[i] = ".KOSU / /";
					i += 1;
				}
				if (opt.setangle)
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".ANG /{0}/ ", opt.angle);
					i += 1;
				}
				arg[i] = ":";
				i += 1;
				arg[i] = "@ENT";
				i += 1;
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						try
						{
							pT_plus = ((SxEdge) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							pT_plus = ((SxEntSeg) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg) obj).id, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg) obj).id);
						}
						break;
					default:
						throw SxException.createException(3);

				}
				i += 1;
				// Two hits follow the pick: first the value position, then the offset point
				// derived from lead_left. With every optional line present this method fills slots
				// 0 through 11.
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pt_ref.x, pt_ref.y, pt_ref.z);
				i += 1;
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		/// <summary>
		/// <para>
		/// 寸法線なしの直径寸法を作成します。
		/// 引数で指定した要素に対し、指定位置に直径寸法値を配置します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:図形指定エラー（２次元図形の指定でない）</exception>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createDiameterDimNoDim(object obj, SxPos pos, SxOptDiameterDim opt)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;
				SxPos pt_ref = new SxPos(pos);
				SxPos pT_plus = new SxPos();
				SxSys.clear_str(arg);
				// This header is NODST. No OPTS, OPKA or angle lines are written for this form.
				arg[i] = ";DIMARC;DIA;NODST";
				switch (opt.mark1)
				{
					case 0:// '付加記号
						arg[i] += ";NMK";
						break;
					case 6:// '面幅記号
						arg[i] += ";MMK";
						break;
					// For free text the cursor is advanced inside the case. NINK stays in slot 0
					// with the header, the .KIGO line goes into slot 1, and the increment after
					// the switch then moves past it.
					case 9: // '任意文字
						arg[i] += ";NINK";
						i += 1;
						// The length check sits inside the switch, so an empty word or one over 10
						// bytes throws before the tolerance line is built and before exec is
						// reached.
						if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
						{
							throw SxException.createException(SxException.ERR_TEXT_LENG);
						}
						arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
						break;
					case 1: // '板厚記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += ";SFAIMK";
								break;
							case 2:
								arg[i] += ";QFAIMK";
								break;
							default:
								arg[i] += ";FAIMK";
								break;
						}
						break;
					default:
						arg[i] += ";NMK";
						break;
				}
				i += 1;
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				if (SxSys.byteLeng(opt.str_num) > 8)
				{
					throw SxException.createException(SxException.ERR_TEXT_LENG);
				}
				if (opt.str_num != "")
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
					i += 1;
				}
				else
				{
					arg[i] = ".KOSU / /";
					i += 1;
				}
				arg[i] = ":";
				i += 1;
				arg[i] = "@ENT";
				i += 1;
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						try
						{
							pT_plus = ((SxEdge) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							pT_plus = ((SxEntSeg) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg) obj).id, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg) obj).id);
						}
						break;
					default:
						throw SxException.createException(3);

				}
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				i += 1;
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		public static SxEntSeg createDiameterDimBet2pt(SxPos pnt1, SxPos pnt2, SxPos pnt3, string tol1, string tol2, int mark1, int mark2, string mark_str)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// No count word is taken. The fields not set here, including direction, val_pos
				// and follow_terminalmark, keep the values of a new SxOptDiameterDim.
				SxOptDiameterDim opt = new SxOptDiameterDim();

				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark1 = mark1;
				opt.mark2 = mark2;
				opt.opt_word = mark_str;
				return createDiameterDimBet2pt(pnt1, pnt2, pnt3, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		#region "createDiameterDimBet2pt"
		/// <summary>
		/// <para>
		/// 指定した２点間に直径寸法を作成します。
		/// 寸法の方向はSxOptDiameterDim.directionで指定します。
		/// </para>
		/// </summary>
		/// <param name="pnt1">第一計測点位置</param>
		/// <param name="pnt2">第二計測点位置</param>
		/// <param name="pnt3">寸法値位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createDiameterDimBet2pt(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxOptDiameterDim opt)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;
				// The direction indexes this table: 0 is AUTD, 1 is HOR, 2 is VER.
				string[] strdir = new string[]{"AUTD", "HOR", "VER"};
				SxSys.clear_str(arg);
				// A direction outside 0..2 is replaced by 0 before indexing, so direction 5 or -1
				// yields AUTD instead of an IndexOutOfRangeException.
				if ((opt.direction < 0) || (opt.direction >= strdir.Length))
				{
					opt.direction = 0;
				}
				// For example, direction 1 with mark1 6 gives ";DIMARC;DIA;DPP;OPT;HOR;MMK".
				arg[i] = string.Format(CultureInfo.InvariantCulture, ";DIMARC;DIA;DPP;OPT;{0}", strdir[opt.direction]);
				switch (opt.mark1)
				{
					case 0: // '付加記号
						arg[i] += ";NMK";
						break;
					case 6: // '面幅記号
						arg[i] += ";MMK";
						break;
					case 9: // '任意文字
						arg[i] += ";NINK";
						break;
					case 1: // '板厚記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += ";SFAIMK";
								break;
							case 2:
								arg[i] += ";QFAIMK";
								break;
							default:
								arg[i] += ";FAIMK";
								break;
						}
						break;
					default:
						arg[i] += ";NMK";
						break;
				}
				i += 1;
				if (opt.val_pos)
				{
					arg[i] = ";@ION OPTS";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPTS";
					i += 1;
				}
				// follow_terminalmark drives the OPTK switch, which is written in its ON or OFF
				// form every time.
				if (opt.follow_terminalmark)
				{
					arg[i] = ";@ION OPTK";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPTK";
					i += 1;
				}
				if (opt.mark1 == 9)
				{
					if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
					{
						throw SxException.createException(SxException.ERR_TEXT_LENG);
					}
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
					i += 1;
				}
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				// No shape is picked in this form. The two measured points are written as hits,
				// "@GO" follows them, and the value position pnt3 is the last hit.
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt1.x, pnt1.y, pnt1.z);
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt2.x, pnt2.y, pnt2.z);
				i += 1;
				// With no format items, Format returns "@GO" unchanged.
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@GO", new object[]{});
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt3.x, pnt3.y, pnt3.z);
				i += 1;
				// With every optional line present this method fills slots 0 through 9: header,
				// two switches, free text, tolerance, two hits, @GO, the value hit and the
				// terminator.
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}
		#endregion

		/// <summary>
		/// <para>
		/// 引数で指定した図形の中心を通る直径寸法を作成します。
		/// 個別の引数から寸法オプションを組み立てて作成します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pnt1">第一参照点位置</param>
		/// <param name="pnt2">第二参照点位置</param>
		/// <param name="tol1">公差単語1</param>
		/// <param name="tol2">公差単語2</param>
		/// <param name="mark1">付加記号タイプ</param>
		/// <param name="mark2">付加記号データ</param>
		/// <param name="mark_str">任意追加文字</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createDiameterDimCent(object obj, SxPos pnt1, SxPos pnt2, string tol1, string tol2, int mark1, int mark2, string mark_str)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// The field copy is the same as in the two-point wrapper, with no count word; the
				// remaining options keep their new-instance values.
				SxOptDiameterDim opt = new SxOptDiameterDim();

				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark1 = mark1;
				opt.mark2 = mark2;
				opt.opt_word = mark_str;
				return createDiameterDimCent(obj, pnt1, pnt2, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		#region "createDiameterDimCent"
		/// <summary>
		/// <para>
		/// 引数で指定した図形の中心を通る直径寸法を作成します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pnt1">第一参照点位置</param>
		/// <param name="pnt2">第二参照点位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:図形指定エラー（２次元図形の指定でない）</exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createDiameterDimCent(object obj, SxPos pnt1, SxPos pnt2, SxOptDiameterDim opt)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;
				SxPos pT_plus = new SxPos();
				SxSys.clear_str(arg);
				// This header is CLN;OPT. This form writes both the OPTS and OPTK switches but no
				// count or angle line.
				arg[i] = ";DIMARC;DIA;CLN;OPT";
				switch (opt.mark1)
				{
					case 0: // '付加記号
						arg[i] += ";NMK";
						break;
					case 6: // '面幅記号
						arg[i] += ";MMK";
						break;
					case 9: // '任意文字
						arg[i] += ";NINK";
						break;
					case 1: // '板厚記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += ";SFAIMK";
								break;
							case 2:
								arg[i] += ";QFAIMK";
								break;
							default:
								arg[i] += ";FAIMK";
								break;
						}
						break;
					default:
						arg[i] += ";NMK";
						break;
				}
				i += 1;
				if (opt.val_pos)
				{
					arg[i] = ";@ION OPTS";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPTS";
					i += 1;
				}
				if (opt.follow_terminalmark)
				{
					arg[i] = ";@ION OPTK";
					i += 1;
				}
				else
				{
					arg[i] = ";@IOFF OPTK";
					i += 1;
				}
				if (opt.mark1 == 9)
				{
					if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
					{
						throw SxException.createException(SxException.ERR_TEXT_LENG);
					}
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
					i += 1;
				}
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				arg[i] = ":";
				i += 1;
				arg[i] = "@ENT";
				i += 1;
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						try
						{
							pT_plus = ((SxEdge) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							pT_plus = ((SxEntSeg) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg) obj).id, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg) obj).id);
						}
						break;
					default:
						throw SxException.createException(3);

				}
				i += 1;
				// After the pick, the two reference points are written as two hits in argument
				// order.
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt1.x, pnt1.y, pnt1.z);
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt2.x, pnt2.y, pnt2.z);
				i += 1;
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}
		#endregion

		/// <summary>
		/// マークアップ用の直径寸法を作成します。ビューアとして動作している場合のみ実行できます。
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:マークアップ実行不可エラー</exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。 </description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createMkupDiameterDim(object obj, SxPos pos)
		{
			try
			{
				// This entry reverses the usual gate: it runs only when isViewer() is 1 and throws
				// ERR_ONLY_FOR_VIEWER otherwise.
				if (SxSys.isViewer() != 1)
				{
					throw SxException.createException(SxException.ERR_ONLY_FOR_VIEWER);
				}
				// Clearing the shared flag lets the viewer check in the delegated builder pass;
				// the finally block below sets the flag again.
				SxSys.check_viewer = false;
				SxOptDiameterDim opt = new SxOptDiameterDim();
				// Only mark1 1 and val_pos true are set; the other options keep their new-instance
				// values.
				opt.mark1 = 1;
				opt.val_pos = true;
				return createDiameterDimStd(obj, pos, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			finally
			{
				// This runs on every exit path, including the non-viewer throw above, and always
				// leaves check_viewer true.
				SxSys.check_viewer = true;
			}
		}

		/// <summary>
		/// <para>
		/// 引数で指定した要素に対し、半径寸法を作成します。
		/// 個別の引数から寸法オプションを組み立てて作成します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="tol1">公差単語1</param>
		/// <param name="tol2">公差単語2</param>
		/// <param name="kousu">個数単語</param>
		/// <param name="mark1">付加記号タイプ</param>
		/// <param name="mark2">付加記号データ</param>
		/// <param name="mark_str">任意追加文字</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createRadiusDimBolt(object obj, SxPos pos, string tol1, string tol2, string kousu, int mark1, int mark2, string mark_str)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// Like the other wrappers, this copies the arguments into a new options object,
				// including kousu into str_num. disp is not set here, so it keeps its new-instance
				// value.
				SxOptDiameterDim opt = new SxOptDiameterDim();

				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark1 = mark1;
				opt.mark2 = mark2;
				opt.str_num = kousu;
				opt.opt_word = mark_str;
				return createRadiusDimBolt(obj, pos, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}

		#region "createRadiusDimBolt"
		/// <summary>
		/// <para>
		/// 引数で指定した要素に対し、半径寸法を作成します。
		/// 寸法値の表示有無はSxOptDiameterDim.dispで指定します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="opt">寸法オプション</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:図形指定エラー（２次元図形の指定でない）</exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createRadiusDimBolt(object obj, SxPos pos, SxOptDiameterDim opt)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				string[] arg = new string[20];
				SxCom sxcom = SxSys.getSxCom();
				int i = 0;
				SxSys.clear_str(arg);
				// disp chooses VDSP or NVDSP. The header ends in ";", so the mark token below is
				// appended without a semicolon of its own.
				if (opt.disp)
				{
					arg[i] = ";DIMARC;RAD;LHT;VDSP;";
				}
				else
				{
					arg[i] = ";DIMARC;RAD;LHT;NVDSP;";
				}
				// pT_plus is assigned only in the pick branches that use it.
				SxPos pT_plus;
				// The mark codes differ from the diameter builders. Here 3 selects by mark2 among
				// SRMK (1), QRMK (2) and RMK (any other), while 1 has no case and falls to NMK.
				// For example, disp true with mark1 3 and mark2 1 gives
				// ";DIMARC;RAD;LHT;VDSP;SRMK". Each case advances i itself, so no increment
				// follows the switch.
				switch (opt.mark1)
				{
					case 0: // '付加記号
						arg[i] += "NMK";
						i += 1;
						break;
					case 6: // '面幅記号
						arg[i] += "MMK";
						i += 1;
						break;
					case 9: // '任意文字
						arg[i] += "NINK";
						i += 1;
						// Free text is checked and written inside the case, under the same 1 to 10
						// byte rule, which places .KIGO in slot 1.
						if ((SxSys.byteLeng(opt.opt_word) < 1) || (SxSys.byteLeng(opt.opt_word) > 10))
						{
							throw SxException.createException(SxException.ERR_TEXT_LENG);
						}
						arg[i] = string.Format(CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
						i += 1;
						break;
					case 3: // 標準記号
						switch (opt.mark2)
						{
							case 1:
								arg[i] += "SRMK";
								i += 1;
								break;
							case 2:
								arg[i] += "QRMK";
								i += 1;
								break;
							default:
								arg[i] += "RMK";
								i += 1;
								break;
						}
						break;
					default:
						arg[i] += "NMK";
						i += 1;
						break;
				}
				// The tolerance goes into whichever slot the mark case left next: slot 1 normally,
				// or slot 2 after free text.
				if ((opt.upper_tolword.Length > 0) && (opt.down_tolword.Length > 0))
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				else if ((opt.upper_tolword == "") && (opt.down_tolword == ""))
				{
					arg[i] = ".TOL  / /";
				}
				else
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1}/", opt.upper_tolword.Replace("/", "//").Replace("±", "*"), opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				i += 1;
				if (SxSys.byteLeng(opt.str_num) > 8)
				{
					throw SxException.createException(SxException.ERR_TEXT_LENG);
				}
				if (opt.str_num != "")
				{
					arg[i] = string.Format(CultureInfo.InvariantCulture, ".KOSU /{0}/", opt.str_num.Replace("/", "//"));
					i += 1;
				}
				else
				{
					arg[i] = ".KOSU / /";
					i += 1;
				}
				arg[i] = ":";
				i += 1;
				arg[i] = "@ENT";
				i += 1;
				switch (obj.ToString())
				{
					// The edge pick is split over two consecutive slots. The second slot starts
					// with a space and ends in IDEND, and the identifiers here use D format.
					case "sxnet.SxEdge":
						try
						{
							pT_plus = ((SxEdge) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} MID {1:D} P {2:F8} {3:F8} {4:F8}", ((SxEdge) obj).id, ((SxEdge) obj).csgsol, pT_plus.x, pT_plus.y, pT_plus.z);
							i += 1;
							arg[i] = string.Format(CultureInfo.InvariantCulture, " PNO {0:D} ENO {1:D} IDEND", ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND", ((SxEdge) obj).id, ((SxEdge) obj).prmno, ((SxEdge) obj).edgeno, ((SxEdge) obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							pT_plus = ((SxEntSeg) obj).getMiddlePoint();
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND", ((SxEntSeg) obj).id, pT_plus.x, pT_plus.y, pT_plus.z);
						}
						catch (Exception)
						{
							arg[i] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg) obj).id);
						}
						break;
					default:
						throw SxException.createException(3);

				}
				// With free text and the split edge pick both present, this method fills slots 0
				// through 9.
				i += 1;
				arg[i] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				i += 1;
				arg[i] = ";@JVEND";
				sxcom.exec(arg, true);
				return (SxEntSeg) sxcom.getEnt();
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}
		#endregion
		/// <summary>
		/// <para>
		/// 引数で指定した要素に対して、指定位置から引出線を引いた半径寸法を作成します。
		/// 個別の引数から寸法オプションを組み立てて作成します。
		/// </para>
		/// </summary>
		/// <param name="obj">対象とする2次元図形 </param>
		/// <param name="pos">寸法値位置</param>
		/// <param name="direct">falseの時,右側のリード線</param>
		/// <param name="tol1">公差単語1</param>
		/// <param name="tol2">公差単語2</param>
		/// <param name="kousu">個数単語</param>
		/// <param name="mark1">付加記号タイプ</param>
		/// <param name="mark2">付加記号データ</param>
		/// <param name="mark_str">任意追加文字</param>
		/// <returns>作成した寸法要素</returns>
		/// <exception cref="sxnet.SxException">エラー:機能制限中</exception>
		/// <exception cref="sxnet.SxException">エラー:NINKマーク指定エラー </exception>
		/// <exception cref="sxnet.SxException">エラー:寸法値付属文字エラー </exception>
		/// <exception cref="sxnet.SxException">内部異常</exception>
		/// <remarks>
		/// <list type="bullet">
		/// 	<item><description>作成した寸法は「確定」はされません。</description></item>
		/// 	<item><description>強制画面表示(Displayメソッド)は付いておりません。モードにもよりますが、寸法値は自動更新で表示されます。</description></item>
		/// </list>
		/// </remarks>
		public static SxEntSeg createRadiusDimLead(object obj, SxPos pos, bool direct, string tol1, string tol2, string kousu, int mark1, int mark2, string mark_str)
		{
			try
			{
				if ((SxSys.isViewer() == 1) && (SxSys.check_viewer)) throw SxException.createException(33);
				// Like createDiameterDimLead, this stores direct as lead_left and copies the other
				// arguments, then delegates to the options overload of createRadiusDimLead, which
				// builds the script.
				SxOptDiameterDim opt = new SxOptDiameterDim();

				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark1 = mark1;
				opt.mark2 = mark2;
				opt.str_num = kousu;
				opt.lead_left = direct;
				opt.opt_word = mark_str;
				return createRadiusDimLead(obj, pos, opt);
			}
			catch (SxException e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
			catch (NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e1)
			{
				SxException.writeLog(e1);
				throw e1;
			}
		}
	}
}
