/*
 * Builds length dimensions as a list of command lines in a String array, which it hands to the
 * SxCom from SxSys.getSxCom through exec; it then reads the created SxEntSeg, or an array of them,
 * back from the same SxCom. Each overload that takes separate tolerance and mark arguments copies
 * them into a new SxOptLengthDim and forwards to its option-taking counterpart, which does the
 * work. Every builder keeps the same order: viewer check, clamping of option indices, a header
 * line, option switches, optional mark text, a tolerance line, positions and entity picks, and a
 * closing ";@JVEND" line. Only after that does exec run and the result get read. Viewer mode
 * raises code 33, rejected input and null references raise code 3, and mark text of the wrong byte
 * length raises ERR_TEXT_LENG.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// 線分要素制御クラスです。<br/>
    /// <br/>
    /// <table border="3" bordercolor="#0000ff">
    ///  <tr>
    ///   <td><b>定数名</b></td>
    ///   <td><b>定数値</b></td>
    ///   <td><b>説明</b></td>
    ///  </tr>
    ///  <tr>
    ///   <td>SEGTYPE_DANG</td>
    ///   <td>26</td>
    ///   <td> 指定した寸法値が桁数オーバーしています。</td>
    ///  </tr>
    /// </table>
    /// </summary>
	public partial class SxEntSeg : SxEnt
	{
		//***********************************************
		//	引数	pnt1	SxPos() 寸法開始点
		//			pnt2	SxPos() 寸法終了点
		//			pnt3	SxPos() 寸法オフセット点
		//			opt		SxOptLengthDim() オプション
		//	戻り値	生成した線要素
		//	機能	直線方向寸法を作成
		//	他ｸﾗｽ参照	SxPos
		//***********************************************
		/// <summary>
		/// 2点間の直線方向寸法を作成します。<br/>
		/// @param pnt1 寸法開始点<br/>
		/// @param pnt2 寸法終了点(通常寸法の下側)<br/>
		/// @param pnt3 寸法オフセット点<br/>
		/// @param opt オプション<br/>
		/// @return 生成した寸法(線分)
		/// </summary>
		/// <param name="pnt1"></param>
		/// <param name="pnt2"></param>
		/// <param name="pnt3"></param>
		/// <param name="opt"></param>
		/// <returns></returns>
		public static SxEntSeg createLengthDimStd(SxPos pnt1, SxPos pnt2,
			SxPos pnt3, SxOptLengthDim opt)
		{
			// The try covers the whole build, so any failure goes through one of the three catches
			// below, including a null argument or a null option string. A NullReferenceException
			// becomes code 3 without a log entry, while SxException and other exceptions are
			// logged and rethrown.
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					// Both conditions must hold: isViewer must return exactly 1 and check_viewer
					// must be set. The check runs before getSxCom, so nothing is built or sent in
					// viewer mode.
					throw SxException
						.createException(33);
				}
				// At most ten lines are written here (header, two switches, mark text, tolerance,
				// three positions, "@GO" and the end line), so twenty slots are enough.
				String[] cre = new String[20];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				// Indexed by opt.mark. Indices 0, 4, 7 and 8 give the same token, and index 9 is
				// the only one that also sends mark text further down.
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				// Indexed by opt.direction. Index 0 is the one that also adds "@GO" between the
				// second point and the offset point.
				String[] str_dir = { "AUTD", "HOR", "VER" };

				SxSys.clear_str(cre);
				// An out-of-range value falls back to 0 instead of failing, so mark 12 or -1
				// selects the first entry. This guard has to stay before the header line, where an
				// unchecked index would throw IndexOutOfRangeException.
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				// Direction gets the same fallback: a negative value or 3 and above becomes 0,
				// which also switches on the "@GO" step below.
				if (opt.direction < 0 || opt.direction >= str_dir.Length)
				{
					opt.direction = 0;
				}
				// Header built from the two table entries; for example, direction 1 and mark 2
				// give ";GXDMY;DIMLIN;STA;OPT;HOR;SQMK". InvariantCulture is used here and for
				// every number below.
				cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;STA;OPT;{0};{1}",
					str_dir[opt.direction], str_mark[opt.mark]);
				// autoword and follow_terminalmark each write one explicit line, on or off, so
				// both settings are sent whether they are true or false.
				if (opt.autoword)
				{
					cre[cnt++] = ";@ION OPTS";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTS";
				}
				if (opt.follow_terminalmark)
				{
					cre[cnt++] = ";@ION OPTK";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTK";
				}
				// Symbol text is sent only for mark 9. Its byte length, as measured by
				// SxSys.byteLeng, must be between 1 and 10, otherwise error 26 is thrown. A null
				// opt_word here fails with a NullReferenceException and reaches the caller as code 3.
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					// Each "/" in the text is doubled because "/" delimits the field, so "A/B" is
					// sent as ".KIGO     /A//B/".
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				// The two-part form needs both tolerance strings to be non-empty. In each string
				// "±" becomes "*" and "/" is doubled, so "+0.1" and "-0.05" give ".TOL
				// /+0.1//-0.05 /". A null string throws here and is reported as code 3.
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				// F8 with InvariantCulture writes 12.5 as 12.50000000 with a period separator,
				// whatever the current culture is.
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt1.x,
					pnt1.y, pnt1.z);
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt2.x,
					pnt2.y, pnt2.z);
				// "@GO" is written only when direction is 0, which includes any value the clamp
				// above reset to 0.
				if (opt.direction == 0)
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@GO");
				}
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pnt3.x,
					pnt3.y, pnt3.z);
				cre[cnt++] = ";@JVEND";
				// exec receives the whole array, including the slots after the last line written.
				// The created entity is read from the same SxCom only after exec returns.
				com.exec(cre, true);
				// The cast throws InvalidCastException if getEnt returns an object of another
				// type; the last catch logs and rethrows it. A null result is returned as null.
				return (SxEntSeg)com.getEnt();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				// A null pnt1, pnt2, pnt3 or opt, or a null option string, ends up here as code 3.
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		//***********************************************
		//	引数	obj1	生成した寸法が接続する寸法点１
		//			obj2	生成した寸法が接続する寸法点２
		//			pnt1	SxPos() 始点
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			mark	int: 自動記号（指定不可）
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	直線方向寸法を作成
		//	他ｸﾗｽ参照	SxPos SxEntSeg SxEdge
		//***********************************************
		/// <summary>
		/// 直線方向寸法を作成します。<br/>
		/// @param obj1 寸法が接続する寸法点１<br/>
		/// @param obj2 寸法が接続する寸法点２<br/>
		/// @param pnt1 寸法ｵﾌｾｯﾄ点<br/>
		/// @param tol1 +公差<br/>
		/// @param tol2 -公差<br/>
		/// @param mark 自動記号<br/>
		/// @param mark_str 自動記号のテキスト<br/>
		/// @return 生成した寸法(線分)
		/// </summary>
		/// <param name="obj1"></param>
		/// <param name="obj2"></param>
		/// <param name="pnt1"></param>
		/// <param name="tol1"></param>
		/// <param name="tol2"></param>
		/// <param name="mark"></param>
		/// <param name="mark_str"></param>
		/// <returns></returns>
		public static SxEntSeg createLengthDimStd(Object obj1, Object obj2,
			SxPos pnt1, String tol1, String tol2, int mark, String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// Only the tolerances, mark and mark text are copied. Direction, autoword and
				// follow_terminalmark keep the values the SxOptLengthDim constructor gives them,
				// so this overload cannot set them.
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				opt.opt_word = mark_str;
				// Forwards to the option overload below, which repeats the viewer check and does
				// all validation and command building.
				return createLengthDimStd(obj1, obj2, pnt1, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				// An SxException from the forwarded call has already been logged by that call's
				// own catch, so it is written to the log a second time here.
				throw ex;
			}
			catch (NullReferenceException)
			{
				// The forwarded call converts its own null references into an SxException with
				// code 3, so only a null reference raised in this method itself lands here.
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	obj1	生成した寸法が接続する線要素１
		//			obj2	生成した寸法が接続する線要素２
		//			pnt1	SxPos() 始点
		//			opt		SxOptLengthDim() 引出線長さ、方向オプション
		//	戻り値	生成した線要素
		//	機能	直線方向寸法を作成
		//	他ｸﾗｽ参照	SxOptLengthDim	SxPos
		//***********************************************
		/// <summary>
		/// 直線方向寸法を作成します。<br/>
		/// @param obj1 寸法が接続する線要素１<br/>
		/// @param obj2 寸法が接続する線要素２<br/>
		/// @param pnt 寸法ｵﾌｾｯﾄ点<br/>
		/// @param opt 引出線長さ、方向オプション<br/>
		///  <br/>
		/// 例:<br/>
		//// sample1 線分２本の距離を寸法発生させます<br/>
		/// @import sxnet.*;<br/>
		/// SxEdge edge1;<br/>
		/// SxEdge edge2;<br/>
		/// SxPos pnt;<br/>
		/// SxEntSeg seg;<br/>
		/// SxOptLengthDim opt;<br/>
		/// SxCom com;<br/>
		///  <br/>
		/// //メモリ上に線分(edge1)を作ります。（座標は適宜）<br/>
		/// edge1 = new SxEdge(new SxPos(0, 100, 0), new SxPos(100, 0, 0));<br/>
		/// <br/>
		/// //メモリ上に線分(edge2)を作ります。（座標は適宜）<br/>
		/// edge2 = new SxEdge(new SxPos(50, 100, 0), new SxPos(150, 0, 0));<br/>
		/// <br/>
		/// //寸法オフセット点を決めます。（座標は適宜）<br/>
		/// pnt = new SxPos(120, 80, 0);<br/>
		///  <br/>
		/// //オプションを作ります（初期化されています）。<br/>
		/// opt = new SxOptLengthDim();<br/>
		///  <br/>
		/// //引出し線はライン外側から30入れます（初期化で入っています）。<br/>
		/// opt.upper_len = 30.0;<br/>
		/// opt.down_len = 30.0;<br/>
		///  <br/>
		/// //まだペアになっている線分はありませんがエラーチェックのためホストメソッドを実行します。<br/>
		/// com = SxSys.getSxCom();<br/>
		///  <br/>
		/// //線分ａと線分ｂの寸法を発生させます。<br/>
		/// seg = SxEntSeg.createLengthDimStd(edge1, edge2, pnt, opt);<br/>
		/// </summary>
		/// <param name="obj1"></param>
		/// <param name="obj2"></param>
		/// <param name="pnt"></param>
		/// <param name="opt"></param>
		/// <returns></returns>
		public static SxEntSeg createLengthDimStd(Object obj1, Object obj2,
			SxPos pnt, SxOptLengthDim opt)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// The longest sequence here is twelve lines: both objects are points, mark text is
				// sent and "@GO" is added.
				String[] cre = new String[20];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				String[] str_dir = { "AUTD", "HOR", "VER" };
				// Holds the midpoint of a picked edge or segment; it is overwritten before each
				// use.
				SxPos chk = new SxPos();
				// Counts how many of obj1 and obj2 are SxPos points; only a count of 2 changes the
				// output.
				int entcnt = 0;

				SxSys.clear_str(cre);
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				if (opt.direction < 0 || opt.direction >= str_dir.Length)
				{
					opt.direction = 0;
				}
				cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;STA;OPT;{0};{1}",
					str_dir[opt.direction], str_mark[opt.mark]);
				if (opt.autoword)
				{
					cre[cnt++] = ";@ION OPTS";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTS";
				}
				if (opt.follow_terminalmark)
				{
					cre[cnt++] = ";@ION OPTK";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTK";
				}
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				// A placeholder "@ENT" is written first. The SxPos branch replaces it with "@POS",
				// while the edge and segment branches keep it and follow it with a pick line.
				cre[cnt++] = "@ENT";
				// Dispatch compares ToString against full type names, so it matches only when it
				// yields exactly "sxnet.SxPos", "sxnet.SxEdge" or "sxnet.SxEntSeg". Any other name
				// ends as code 3, and so does a null obj1, through the NullReferenceException.
				String name = obj1.ToString();
				if (name == "sxnet.SxPos")
				{
					SxPos p1 = (SxPos)obj1;
					entcnt++;
					// Steps back one slot to overwrite the "@ENT" just written, and the next
					// increment restores cnt. A point therefore contributes "@POS" followed by a
					// separate "@HIT" coordinate line.
					cre[cnt = cnt - 1] = "@POS";
					cnt++;
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8},", p1.x, p1
							.y, p1.z);
				}
				else if (name == "sxnet.SxEdge")
				{
					try
					{
						// The pick line carries the midpoint when it can be computed. For example,
						// id 15, prmno 2, edgeno 3, csgsol 0 and midpoint (50, 50, 0) give
						// "@PICKID ID 15 PNO 2 ENO 3 MID 0 P 50.00000000 50.00000000 0.00000000
						// IDEND".
						chk = ((SxEdge)obj1).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj1).id, ((SxEdge)obj1).prmno,
								((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						// Any exception from getMiddlePoint or from reading its coordinates lands
						// here. The shorter line keeps all four edge identifiers and drops only
						// the P part.
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj1).id, ((SxEdge)obj1).prmno,
								((SxEdge)obj1).edgeno, ((SxEdge)obj1).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						// A segment is picked by id plus its midpoint, so id 7 with midpoint (10,
						// 0, 0) gives "@PICKID ID 7 P 10.00000000 0.00000000 0.00000000 IDEND".
						chk = ((SxEntSeg)obj1).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj1).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						// If the midpoint fails, the segment is picked by id alone, for example
						// "@PICKID ID 7 IDEND".
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj1).id);
					}
				}
				else
				{
					// A first object that is none of the three accepted types stops the build
					// before anything is sent.
					throw SxException
						.createException(3);
				}
				// The second object gets its own placeholder and the same three-way handling, so a
				// point again replaces it with "@POS".
				cre[cnt++] = "@ENT";
				// A null obj2 throws here and is reported as code 3.
				name = obj2.ToString();
				if (name == "sxnet.SxPos")
				{
					SxPos p2 = (SxPos)obj2;
					entcnt++;
					cre[cnt = cnt - 1] = "@POS";
					cnt++;
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8},", p2.x, p2
							.y, p2.z);
				}
				else if (name == "sxnet.SxEdge")
				{
					try
					{
						chk = ((SxEdge)obj2).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj2).id, ((SxEdge)obj2).prmno,
								((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj2).id, ((SxEdge)obj2).prmno,
								((SxEdge)obj2).edgeno, ((SxEdge)obj2).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						chk = ((SxEntSeg)obj2).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj2).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj2).id);
					}
				}
				else
				{
					throw SxException
						.createException(3);
				}
				// 両方が点を選択した場合は、指示線の作図方法が変わる
				if (entcnt == 2 && opt.direction == 0)
				{
					// entcnt is 2 only when both objects are points. A point paired with an edge,
					// with direction 0, goes straight to the offset position without "@GO", and so
					// does any pair with a non-zero direction.
					cre[cnt++] = "@GO";
				}
				// The offset position pnt is always the last position, just before the end line.
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x,
					pnt.y, pnt.z);
				cre[cnt++] = ";@JVEND";
				com.exec(cre, true);
				// Returns the single dimension created by exec, cast as in the two-point overload.
				return (SxEntSeg)com.getEnt();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	obj	接続要素
		//			pnt1	SxPos() 寸法線の開始点
		//			pnt2	SxPos() 寸法線の終了点
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			mark	int: 自動記号(指定不可)
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	中心ﾏｰｸ寸法を作成
		//***********************************************
		/** 中心ﾏｰｸ寸法を作成*/
		public static SxEntSeg createLengthDimCent(Object obj, SxPos pnt1,
			SxPos pnt2, String tol1, String tol2, int mark, String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// As in the other wrappers, autoword and follow_terminalmark keep their
				// constructor values.
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				opt.opt_word = mark_str;
				// Forwards to the option overload below, which repeats the viewer check.
				return createLengthDimCent(obj, pnt1, pnt2, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		//***********************************************
		//	引数	obj	接続要素
		//			pnt1	SxPos() 寸法線の開始点
		//			pnt2	SxPos() 寸法線の終了点
		//			opt		SxOptLengthDim() 自動記号寸法設定オプション
		//	戻り値	生成した線要素
		//	機能	中心ﾏｰｸ寸法を作成
		//***********************************************
		/** 中心ﾏｰｸ寸法を作成 */
		public static SxEntSeg createLengthDimCent(Object obj, SxPos pnt1,
			SxPos pnt2, SxOptLengthDim opt)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// The longest sequence here is nine lines, well within twenty slots.
				String[] cre = new String[20];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				SxPos chk = new SxPos();

				SxSys.clear_str(cre);
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				// There is no direction table here, so the header carries only the mark token;
				// mark 3 gives ";GXDMY;DIMLIN;CLN;OPT;RMK".
				cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;CLN;OPT;{0}",
					str_mark[opt.mark]);
				if (opt.autoword)
				{
					cre[cnt++] = ";@ION OPTS";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTS";
				}
				if (opt.follow_terminalmark)
				{
					cre[cnt++] = ";@ION OPTK";
				}
				else
				{
					cre[cnt++] = ";@IOFF OPTK";
				}
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				cre[cnt++] = "@ENT";
				String name = obj.ToString();
				// Only an edge or a segment is accepted as the connected element. An SxPos, which
				// the two-object overload does accept, goes to the else branch and raises code 3.
				if (name == "sxnet.SxEdge")
				{
					try
					{
						chk = ((SxEdge)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						chk = ((SxEntSeg)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj).id);
					}
				}
				else
				{
					throw SxException
						.createException(3);
				}
				// pnt1 and then pnt2 follow the pick directly, in the order the caller passes
				// them, with no "@GO" step.
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt1.x,
					pnt1.y, pnt1.z);
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt2.x,
					pnt2.y, pnt2.z);
				cre[cnt++] = ";@JVEND";
				com.exec(cre, true);
				// Returns the single dimension created by exec, cast to SxEntSeg.
				return (SxEntSeg)com.getEnt();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt	SxPos() 寸法線の位置
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			mark	int: 自動記号(指定不可)
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	寸法線を間隔を空けて作成
		//	他ｸﾗｽ参照	SxOptLengthDim	SxPos	SxCom	SxXyz
		//***********************************************
		/** 指定した基準点列に対して寸法作成 */
		public static SxEntSeg[] createLengthDimSeri(SxPos[] pntlist,
			Object obj, SxPos pnt, String tol1, String tol2, int mark,
			String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// Only the tolerances and mark are copied. steptype and autocorrect stay at their
				// constructor values.
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				opt.opt_word = mark_str;
				// Forwards to the option overload below; its SxException is logged there and again
				// here.
				return createLengthDimSeri(pntlist, obj, pnt, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt	SxPos() 寸法線の位置
		//			opt	SxOptLengthDim() 自動記号寸法設定オプション
		//	戻り値	生成した線要素
		//	機能	寸法線を間隔を空けて作成
		//	他ｸﾗｽ参照	SxOptLengthDim	SxPos	SxCom	SxXyz
		//***********************************************
		/** 指定した基準点列に対して寸法作成 */
		public static SxEntSeg[] createLengthDimSeri(SxPos[] pntlist,
			Object obj, SxPos pnt, SxOptLengthDim opt)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// Up to 40 reference points plus the fixed lines around them give at most 50
				// lines, so a hundred slots are enough.
				String[] cre = new String[100];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				String[] str_dir = { "AUTD", "HOR", "VER" };
				SxPos chk = new SxPos();
				// Counts the points taken from pntlist; the range check after the loop uses it.
				int ptcnt = 0;

				SxSys.clear_str(cre);
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				if (opt.direction < 0 || opt.direction >= str_dir.Length)
				{
					opt.direction = 0;
				}
				// Same clamping and lookup as the single dimensions, with "CHA;CRT" in the header
				// before the option tokens.
				cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;CHA;CRT;OPT;{0};{1}",
					str_dir[opt.direction], str_mark[opt.mark]);
				// steptype and autocorrect take the place of the autoword and follow_terminalmark
				// switches used by the single dimensions. Each writes one line whether it is true
				// or false.
				if (opt.steptype)
				{
					cre[cnt++] = ";DBL";
				}
				else
				{
					cre[cnt++] = ";SNG";
				}
				if (opt.autocorrect)
				{
					cre[cnt++] = ";@ION ACO";
				}
				else
				{
					cre[cnt++] = ";@IOFF ACO";
				}
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				// Points are read up to the first null entry, so {p0, p1, null, p3} sends p0 and
				// p1 only and ptcnt is 2. A null pntlist throws and becomes code 3.
				for (int i = 0; i < pntlist.Length; i++)
				{
					if (pntlist[i] == null)
					{
						break;
					}
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pntlist[i].x,
						pntlist[i].y, pntlist[i].z);
					ptcnt++;
				}
				// Fewer than 2 points or more than 40 raise code 3; an empty array or a leading
				// null gives fewer than 2. The point lines already written stay in the local array
				// and are dropped with it.
				if (ptcnt < 2 || ptcnt > 40)
				{
					throw SxException
						.createException(3);
				}
				// "@GO" always separates the reference points from the picked element here,
				// whatever the direction.
				cre[cnt++] = "@GO";
				cre[cnt++] = "@ENT";
				// Only an edge or a segment is accepted, matched by ToString as in the overloads
				// above.
				String name = obj.ToString();
				if (name == "sxnet.SxEdge")
				{
					try
					{
						chk = ((SxEdge)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						chk = ((SxEntSeg)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj).id);
					}
				}
				else
				{
					throw SxException
						.createException(3);
				}
				// The dimension line position pnt comes after the pick.
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x,
					pnt.y, pnt.z);
				cre[cnt++] = ";@JVEND";
				com.exec(cre, true);
				// The result is read as an array through getEntSegList, not as a single entity.
				return com.getEntSegList();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt1	SxPos() 寸法線の位置
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			mark	int: 自動記号(指定不可)
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	引出線がほぼ平行な寸法線を指定した基準点列に対して
		//			引出線がほぼ平行に作成
		//	他ｸﾗｽ参照	SxOptLengthDim	SxPos	SxCom	SxXyz
		//***********************************************
		/** 寸法線が斜め方向に指定した基準点列に対して寸法作成 */
		public static SxEntSeg[] createLengthDimParl(SxPos[] pntlist,
			Object obj, SxPos pnt1, String tol1, String tol2, int mark,
			String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// Copies the same fields as the other wrappers before forwarding.
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				opt.opt_word = mark_str;
				// Forwards to the option overload below, which repeats the viewer check.
				return createLengthDimParl(pntlist, obj, pnt1, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt	SxPos() 寸法線の位置
		//			opt	SxOptLengthDim() 自動記号寸法設定オプション
		//	戻り値	生成した線要素
		//	機能	引出線がほぼ平行な寸法線を指定した基準点列に対して
		//			引出線がほぼ平行に作成
		//	他ｸﾗｽ参照	SxOptLengthDim	SxPos	SxCom	SxXyz
		//***********************************************
		/** 寸法線が斜め方向に指定した基準点列に対して寸法作成 */
		public static SxEntSeg[] createLengthDimParl(SxPos[] pntlist,
			Object obj, SxPos pnt, SxOptLengthDim opt)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// At most 48 lines: header, mark text, tolerance, up to 40 points and five closing
				// lines.
				String[] cre = new String[100];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				String[] str_dir = { "AUTD", "HOR", "VER" };
				SxPos chk = new SxPos();
				int ptcnt = 0;

				SxSys.clear_str(cre);
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				if (opt.direction < 0 || opt.direction >= str_dir.Length)
				{
					opt.direction = 0;
				}
				// The header uses "PAR". This builder reads none of steptype, autocorrect,
				// autoword or follow_terminalmark, and writes no switch lines for them.
				cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DIMLIN;PAR;OPT;{0};{1}",
					str_dir[opt.direction], str_mark[opt.mark]);
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				// Points are read up to the first null, as in the series builder.
				for (int i = 0; i < pntlist.Length; i++)
				{
					if (pntlist[i] == null)
					{
						break;
					}
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pntlist[i].x,
						pntlist[i].y, pntlist[i].z);
					ptcnt++;
				}
				// Accepts the same range of 2 to 40 points; anything outside it is code 3.
				if (ptcnt < 2 || ptcnt > 40)
				{
					throw SxException
						.createException(3);
				}
				// "@GO" is written unconditionally between the points and the picked element.
				cre[cnt++] = "@GO";
				cre[cnt++] = "@ENT";
				String name = obj.ToString();
				if (name == "sxnet.SxEdge")
				{
					try
					{
						chk = ((SxEdge)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						chk = ((SxEntSeg)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj).id);
					}
				}
				else
				{
					throw SxException
						.createException(3);
				}
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x,
					pnt.y, pnt.z);
				cre[cnt++] = ";@JVEND";
				com.exec(cre, true);
				// Returns the created segments as an array from getEntSegList.
				return com.getEntSegList();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt1	SxPos() 寸法線の位置
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			mark	int: 自動記号(指定不可)
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	寸法値を引出線上方に表示し，寸法値が直交方向が寸法線に対して直交する寸法を作成
		//			寸法線が斜め方向に指定した基準点列に対して寸法作成
		//***********************************************
		/** 寸法値を引出線上方に表示し，寸法値が直交方向が寸法線に対して直交する寸法を作成 */
		public static SxEntSeg[] createLengthDimProg(SxPos[] pntlist,
			Object obj, SxPos pnt1, String tol1, String tol2, int mark,
			String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				// Sets orthographic, so every call through this overload takes the SRDV branch
				// below. disp_zero and autocorrect keep their constructor values there.
				opt.orthographic = true;
				opt.opt_word = mark_str;
				return createLengthDimProg(pntlist, obj, pnt1, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt	SxPos() 寸法線の位置
		//			opt	SxOptLengthDim() 自動記号寸法設定オプション
		//	戻り値	生成した線要素
		//	機能	寸法値を引出線上方に表示し，寸法値が直交方向が寸法線に対して直交する寸法を作成
		//			寸法線が斜め方向に指定した基準点列に対して寸法作成
		//***********************************************
		/** 寸法線が斜め方向に指定した基準点列に対して寸法作成 */
		public static SxEntSeg[] createLengthDimProg(SxPos[] pntlist,
			Object obj, SxPos pnt, SxOptLengthDim opt)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				String[] cre = new String[100];
				SxCom com = SxSys.getSxCom();
				int cnt = 0;
				String[] str_mark = { "NMK", "FAIMK", "SQMK", "RMK", "NMK",
					"TMK", "CMN", "NMK", "NMK", "NINK" };
				SxPos chk = new SxPos();
				int ptcnt = 0;

				SxSys.clear_str(cre);
				if (opt.mark < 0 || opt.mark >= str_mark.Length)
				{
					opt.mark = 0;
				}
				// orthographic chooses between two headers, and only the SRDV one is followed by
				// disp_zero and autocorrect lines. With mark 0, disp_zero false and autocorrect
				// true, the lines are ";DIMLIN;SUP;CRT;OPT;SRDV;NMK", ";NZE" and ";@ION ACO".
				if (opt.orthographic)
				{
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ";DIMLIN;SUP;CRT;OPT;SRDV;{0}", str_mark[opt.mark]);
					if (opt.disp_zero)
					{
						cre[cnt++] = ";DZE";
					}
					else
					{
						cre[cnt++] = ";NZE";
					}
					if (opt.autocorrect)
					{
						cre[cnt++] = ";@ION ACO";
					}
					else
					{
						cre[cnt++] = ";@IOFF ACO";
					}
				}
				else
				{
					// When orthographic is false, only this header is written, and disp_zero and
					// autocorrect are not read.
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ";DIMLIN;SUP;CRT;OPT;SSDV;{0}", str_mark[opt.mark]);
				}
				if (opt.mark == 9)
				{
					if (SxSys.byteLeng(opt.opt_word) < 1 ||
						SxSys.byteLeng(opt.opt_word) > 10) { throw SxException
						.createException(SxException.ERR_TEXT_LENG); }
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, ".KIGO     /{0}/", opt.opt_word.Replace("/", "//"));
				}
				if (opt.upper_tolword.Length != 0
					&& opt.down_tolword.Length != 0)
				{
					cre[cnt++] = string
						.Format(CultureInfo.InvariantCulture, ".TOL  /{0}//{1} /",
							opt.upper_tolword.Replace("/", "//").Replace("±",
								"*"), opt.down_tolword
								.Replace("/", "//").Replace("±", "*"));
				}
				else
				{
					cre[cnt++] = string.Format(CultureInfo.InvariantCulture, ".TOL  /{0}{1} /",
						opt.upper_tolword.Replace("/", "//").Replace("±", "*"),
						opt.down_tolword.Replace("/", "//").Replace("±", "*"));
				}
				// Points are read up to the first null entry, as in the other list builders.
				for (int i = 0; i < pntlist.Length; i++)
				{
					if (pntlist[i] == null)
					{
						break;
					}
					cre[cnt++] = string.Format(
						CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pntlist[i].x,
						pntlist[i].y, pntlist[i].z);
					ptcnt++;
				}
				// Fewer than 2 or more than 40 points raise code 3.
				if (ptcnt < 2 || ptcnt > 40)
				{
					throw SxException
						.createException(3);
				}
				// The points are followed by "@GO" and the element placeholder, in the same order
				// as the series and parallel builders.
				cre[cnt++] = "@GO";
				cre[cnt++] = "@ENT";
				String name = obj.ToString();
				if (name == "sxnet.SxEdge")
				{
					try
					{
						chk = ((SxEdge)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
								chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string
							.Format(
								CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno,
								((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
					}
				}
				else if (name == "sxnet.SxEntSeg")
				{
					try
					{
						chk = ((SxEntSeg)obj).getMiddlePoint();
						cre[cnt++] = string
							.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, chk.x, chk.y, chk.z);
					}
					catch (Exception)
					{
						cre[cnt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",
							((SxEntSeg)obj).id);
					}
				}
				else
				{
					throw SxException
						.createException(3);
				}
				cre[cnt++] = string.Format(
					CultureInfo.InvariantCulture, "@POS @HIT  X {0:F8} Y {1:F8} Z {2:F8},", pnt.x,
					pnt.y, pnt.z);
				cre[cnt++] = ";@JVEND";
				com.exec(cre, true);
				// Returns the created segments as an array from getEntSegList.
				return com.getEntSegList();
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
		//***********************************************
		//	引数	pntlist[]	SxPos() 基準点列
		//			obj	接続要素
		//			pnt1	SxPos() 寸法線の位置
		//			tol1	String: +公差
		//			tol2	String: -公差
		//			basenm	String 単位名称
		//			mark	int: 自動記号(指定不可)
		//			mark_str	String: 自動記号のテキスト
		//	戻り値	生成した線要素
		//	機能	引出線がほぼ平行な寸法線を指定した基準点列に対して
		//			引出線がほぼ平行に作成
		//***********************************************
		/** 寸法線が指定した基準点列に対して寸法作成を行い，最初の基準寸法は単位寸法，*/
		/** 基準寸法単位寸法作成 */
		public static SxEntSeg[] createLengthDimBase(SxPos[] pntlist,
			Object obj, SxPos pnt1, String tol1, String tol2, String basenm,
			int mark, String mark_str)
		{
			try
			{
				// 閲覧専用で動作した場合は例外を投げる
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
				{
					throw SxException
						.createException(33);
				}
				// Also copies basenm; the remaining options keep their constructor values.
				SxOptLengthDim opt = new SxOptLengthDim();
				opt.upper_tolword = tol1;
				opt.down_tolword = tol2;
				opt.mark = mark;
				opt.opt_word = mark_str;
				opt.basenm = basenm;
				// Forwards to the createLengthDimBase overload that takes an SxOptLengthDim.
				return createLengthDimBase(pntlist, obj, pnt1, opt);
			}
			catch (SxException ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch (NullReferenceException)
			{
				// Only a null reference raised in this method itself lands here and becomes code
				// 3.
				throw SxException
					.createException(3);
			}
			catch (Exception ex)
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
	}
}
