/*
 * Builds command scripts for geometric tolerances, tolerance and datum marks, and 2D hatching, and
 * queries or sets line attributes, material and faces of an entity. Each method fills a string
 * array with a header line, option lines starting with ".", position lines ("@POS @HIT ...") or
 * pick lines ("@ENT"/"@PICKID ... IDEND"), and a closing ";@JVEND". It hands the array to
 * SxCom.exec, then reads the result from the same SxCom through getEnt, getIntList,
 * getInfMaterial, getEntFCList or getFaceList. Every create or set method first throws code 33
 * when SxSys.isViewer() returns 1 and SxSys.check_viewer is set. Most methods log an SxException
 * or other exception and rethrow it, and turn a NullReferenceException into a code-3 SxException.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// サーフェスモデルの個々の曲面もしくは平面、または3次元モデルのリブを表すクラスです。
	/// </summary>
	public partial class SxEntSeg : SxEnt
	{

		/// <summary>
		/// 幾何公差を作成します。
		/// 事前にデータムハンドルを作成しておく必要があります。
		/// </summary>
		/// <param name="pos">記した位置</param>
		/// <param name="frame">幾何公差枠の設定値</param>
		/// <returns>作成された幾何公差</returns>
		public static SxEntSeg createTol(SxPos pos, SxGeomTol.TolFrame frame)
		{
			// A code-3 or code-33 exception raised inside this try is caught by the SxException
			// handler below, which logs it and rethrows it.
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// Only the first 22 entries are filled: the header, one position, 19 option lines
				// and the closing line. The remaining slots are left as clear_str leaves them.
				string[] buf = new string[100];
				SxCom com = SxSys.getSxCom();

				int n;

				n = 0;

				// 引数の検査
				bool f = false;
				// Every check only sets f. One code-3 exception is raised at the end, so the
				// caller cannot tell which field failed. tol_mark runs up to the last tolerance
				// mark.
				if (frame.tol_mark < 1 || frame.tol_mark > SxGeomTol.TOL_MARK_TOTRUN) f = true;
				// Accepted ranges are 1..5 for the area mark, 0..5 for each datum mark and 0..6
				// for each tolerance value mark. circle_mark must be false, or the frame is
				// rejected.
				if (frame.tol_area_mark < 1 || frame.tol_area_mark > 5) f = true;
				if (frame.datum1_mark < 0 || frame.datum1_mark > 5) f = true;
				if (frame.datum2_mark < 0 || frame.datum2_mark > 5) f = true;
				if (frame.datum3_mark < 0 || frame.datum3_mark > 5) f = true;
				if (frame.tol_value_mark1 < 0 || frame.tol_value_mark1 > 6) f = true;
				if (frame.tol_value_mark2 < 0 || frame.tol_value_mark2 > 6) f = true;
				if (frame.tol_value_mark3 < 0 || frame.tol_value_mark3 > 6) f = true;
				if (frame.tol_value_mark4 < 0 || frame.tol_value_mark4 > 6) f = true;
				if (frame.circle_mark) f = true;

				// In a one-step frame, the non-zero tolerance value marks must all differ, while 0
				// may repeat. For example, marks 2,0,0,2 fail because mark1 equals mark4 and is
				// non-zero. Marks 0,0,3,0 pass.
				if (frame.is_one_step)
				{
					if (frame.tol_value_mark1 == frame.tol_value_mark2 && frame.tol_value_mark1 != 0) f = true;
					if (frame.tol_value_mark1 == frame.tol_value_mark3 && frame.tol_value_mark1 != 0) f = true;
					if (frame.tol_value_mark1 == frame.tol_value_mark4 && frame.tol_value_mark1 != 0) f = true;
					if (frame.tol_value_mark2 == frame.tol_value_mark3 && frame.tol_value_mark2 != 0) f = true;
					if (frame.tol_value_mark2 == frame.tol_value_mark4 && frame.tol_value_mark2 != 0) f = true;
					if (frame.tol_value_mark3 == frame.tol_value_mark4 && frame.tol_value_mark3 != 0) f = true;
				}

				// Validation happens before any string is trimmed or formatted, so a rejected
				// frame sends nothing to exec.
				if (f) throw SxException.createException(3);

				// The trimming below writes the shortened strings back into frame before they are
				// formatted.
				SxSys.clear_str(buf);

				// 必要ならば文字列をトリミングする。
				frame.str_tolvalue = trimStrByte(frame.str_tolvalue, 20);
				// The tolerance value is capped at 20 bytes and the range, part tolerance and
				// datum strings at 8 bytes. str_tol_note and str_tol_utext are sent without
				// trimming, and a null in either of them ends in a code-3 exception.
				frame.str_range = trimStrByte(frame.str_range, 8);
				frame.str_part_tol = trimStrByte(frame.str_part_tol, 8);
				frame.str_datum1 = trimStrByte(frame.str_datum1, 8);
				frame.str_datum2 = trimStrByte(frame.str_datum2, 8);
				frame.str_datum3 = trimStrByte(frame.str_datum3, 8);

				// The command name goes on the first line. Every following option line starts with
				// "..", and ";@JVEND" closes the script.
				buf[n++] = ";GEOTOL;OGEO;STA";
 
				// Coordinates use 8 decimals and the invariant culture, so the decimal separator
				// is always '.', whatever the current locale.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMAK /{0}/", frame.tol_mark);
				// GEOTAB receives 1 for a one-step frame and 2 otherwise.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOTAB /{0}/", frame.is_one_step ? 1 : 2);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMRK /{0}/", frame.tol_area_mark);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR1 /{0}/", frame.datum1_mark);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR2 /{0}/", frame.datum2_mark);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR3 /{0}/", frame.datum3_mark);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR4 /{0}/", frame.tol_value_mark1);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR5 /{0}/", frame.tol_value_mark2);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR6 /{0}/", frame.tol_value_mark3);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR7 /{0}/", frame.tol_value_mark4);
				// Every string value sits between slashes, and each '/' inside it is doubled. So
				// "A/B" is written as "/A//B/".
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOKST /{0}/", frame.str_tolvalue.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOHIF /{0}/", frame.str_range.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOBKS /{0}/", frame.str_part_tol.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEODT1 /{0}/", frame.str_datum1.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEODT2 /{0}/", frame.str_datum2.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEODT3 /{0}/", frame.str_datum3.Replace("/", "//"));
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOKTK /{0}/", frame.str_tol_note.Replace("/", "//"));
				// GEOAAS is always sent as 0.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOAAS /{0}/", 0);		// 欧文注記
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "..GEOUTX /{0}/", frame.str_tol_utext.Replace("/", "//"));		// フリー注記
 
				buf[n++] = ";@JVEND";

				// The created entity is read back from the same SxCom right after exec.
				com.exec(buf, true);

				// A result that is not an SxEntSeg raises InvalidCastException, which the general
				// handler logs and rethrows.
				return (SxEntSeg)com.getEnt();


			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
			{
				// A null pos, frame string or other missing reference ends here as a code-3
				// exception, and this path writes no log.
				throw SxException.createException(3);
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
     
		}


		// 文字列を指定したバイト数でトリミング
		private static string trimStrByte(string str, int str_width)
		{
			try
			{
				// Adds up the Encoding.Default byte count one character at a time and returns the
				// longest prefix that fits in str_width bytes. For example, width 8 and
				// "ABCDEFGHIJ" reach 9 bytes at i=8, so "ABCDEFGH" is returned. A string that fits
				// is returned unchanged.
				int n = 0;
				for (int i = 0;i < str.Length;i++)
				{
					// Byte counts follow Encoding.Default, so the same text can be cut at a
					// different point on a platform with another default encoding.
					n += System.Text.Encoding.Default.GetByteCount(str[i].ToString());
					if (n > str_width)
						return str.Substring(0, i);
				}
				return str;
			}
			catch(NullReferenceException)
			{
				// A null str becomes a code-3 SxException, which the calling createTol logs and
				// rethrows.
				throw SxException.createException(3);
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}


		/// <summary>
		/// 表記記号を自由作成します。
		/// 注。図面リストで編集を行ってエンター終了して下さい。
		/// </summary>
		/// <param name="obj">表記記号の原点とする図形</param>
		/// <param name="pos">記入を指示する位置</param>
		/// <param name="mark_str">表記記号の文字列</param>
		/// <returns>作成された表記記号</returns>
		public static SxEntSeg createTolFrom(object obj, SxPos[] pos, string mark_str)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// Besides one line per position, at most six fixed lines are needed: header, .SGN,
				// @ENT, the pick, @GO and ;@JVEND.
				string[] buf = new string[pos.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				SxPos p = new SxPos();

				n = 0;
				n2 = 0;

				// mark_str must be non-empty and at most 2 bytes long as counted by
				// SxSys.byteLeng. Both failures raise code 3 here, while the overload without obj
				// raises code 26 for length.
				if (mark_str == null || mark_str == "")
					throw SxException.createException(3);
				if (SxSys.byteLeng(mark_str) > 2)
					throw SxException.createException(3);

				// The array length, null entries included, may not exceed 32.
				if (pos.Length > 32) throw SxException.createException(3);

				SxSys.clear_str(buf);

				buf[n++] = ";GEOTOL;FRM;STA";
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".SGN  /{0}/", mark_str.Replace("/", "//"));	// 記号文字列）

				buf[n++] = "@ENT";

				
				// Dispatch compares obj.ToString() with full type names, which is what
				// object.ToString returns when it is not overridden. An instance of any other
				// type, a subclass included, reaches default and throws code 3. A null obj raises
				// NullReferenceException, which becomes code 3.
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						// The pick line is written with the middle point when getMiddlePoint
						// succeeds. If that call throws, or returns null so that p.x throws, the
						// catch writes the same pick without the "P x y z" part.
						try
						{
							p = ((SxEdge)obj).getMiddlePoint();
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
										p.x, p.y, p.z);
						}
						catch (System.Exception)
						{
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							p = ((SxEntSeg)obj).getMiddlePoint();
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, p.x, p.y, p.z);
						}
						catch (System.Exception)
						{
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
						}

						// Dimension segments (SEGTYPE_DANG, SEGTYPE_DLIN, SEGTYPE_DARC) replace
						// the header already stored in buf[0] with the DIME variant. The rest of
						// the script stays the same.
						if (((SxEntSeg)obj).type == SEGTYPE_DANG || ((SxEntSeg)obj).type == SEGTYPE_DLIN || ((SxEntSeg)obj).type == SEGTYPE_DARC)
							buf[0] = ";GEOTOL;FRM;DIME";
						break;

					default:
						throw SxException.createException(3);
				}

				// The first null entry ends the list, and later entries are ignored. For example,
				// {a, null, b} sends only a.
				for (int i = 0; i < pos.Length; i++)
				{
					if (pos[i] == null)
						break;

					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos[i].x, pos[i].y, pos[i].z);
					n2++;
				}

				// At least one non-null position is required before the first null entry.
				if (n2 < 1)
					throw SxException.createException(3);


				// "@GO" closes the pick-and-position input before the script end line.
				buf[n++] = "@GO";

				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();


			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 寸法記号を自由作成します。
		/// 注。図面リストで編集を行ってエンター終了して下さい。
		/// </summary>
		/// <param name="pos">記入を指示する位置</param>
		/// <param name="mark_str">表記記号の文字列</param>
		/// <returns>作成された表記記号</returns>
		public static SxEntSeg createTolFrom(SxPos[] pos, string mark_str)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// The fixed part is four lines: header, .SGN, @GO and ;@JVEND. The remaining slots
				// take one position each.
				string[] buf = new string[pos.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;

				n = 0;
				n2 = 0;

				if (mark_str == null || mark_str == "")
					throw SxException.createException(3);
				// An over-long mark_str raises code 26 here, while an empty or null mark_str
				// raises code 3.
				if (SxSys.byteLeng(mark_str) > 2)
					throw SxException.createException(26);

				if (pos.Length > 32) throw SxException.createException(3);

				SxSys.clear_str(buf);

				buf[n++] = ";GEOTOL;FRM;STA";
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".SGN  /{0}/", mark_str.Replace("/", "//"));	// 記号文字列）

				// No entity pick is sent, so the mark is placed only from the positions.
				for (int i = 0; i < pos.Length; i++)
				{
					if (pos[i] == null)
						break;

					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos[i].x, pos[i].y, pos[i].z);
					n2++;
				}

				// At least two non-null positions are needed before the first null. For example,
				// {a, null, b} counts 1 and throws code 3.
				if (n2 < 2)
					throw SxException.createException(3);


				buf[n++] = "@GO";
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();


			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// データムを自由作成します。
		/// </summary>
		/// <param name="obj">データムの原点とする図形</param>
		/// <param name="pos">記入を指示する位置</param>
		/// <param name="mark_str">データムの符号（通常は<c>A</c>等のアルファベット1文字）</param>
		/// <returns>作成されたデータム</returns>
		public static SxEntSeg createTolDatum(object obj, SxPos[] pos, string mark_str)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				string[] buf = new string[pos.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				SxPos p = new SxPos();

				n = 0;
				n2 = 0;

				if (mark_str == null || mark_str == "")
					throw SxException.createException(3);
				if (SxSys.byteLeng(mark_str) > 2)
					throw SxException.createException(26);

				if (pos.Length > 32) throw SxException.createException(3);

				SxSys.clear_str(buf);

				buf[n++] = ";GEOTOL;DAT;STA";
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".SGN  /{0}/", mark_str.Replace("/", "//"));	// 記号文字列）
				// The ":" line after .SGN appears only in the datum script and not in the
				// tolerance mark scripts.
				buf[n++] = ":";

				buf[n++] = "@ENT";

				
				// Dispatch follows the same type-name match as createTolFrom, so any other type,
				// or null, ends in code 3.
				switch (obj.ToString())
				{
					case "sxnet.SxEdge":
						try
						{
							p = ((SxEdge)obj).getMiddlePoint();
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol,
										p.x, p.y, p.z);
						}
						catch (System.Exception)
						{
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND",
								((SxEdge)obj).id, ((SxEdge)obj).prmno, ((SxEdge)obj).edgeno, ((SxEdge)obj).csgsol);
						}
						break;
					case "sxnet.SxEntSeg":
						try
						{
							p = ((SxEntSeg)obj).getMiddlePoint();
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
								((SxEntSeg)obj).id, p.x, p.y, p.z);
						}
						catch (System.Exception)
						{
							buf[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND", ((SxEntSeg)obj).id);
						}

						// Dimension segments switch buf[0] to the DAT;DIME header.
						if (((SxEntSeg)obj).type == SEGTYPE_DANG || ((SxEntSeg)obj).type == SEGTYPE_DLIN || ((SxEntSeg)obj).type == SEGTYPE_DARC)
							buf[0] = ";GEOTOL;DAT;DIME";
						break;

					default:
						throw SxException.createException(3);
				}

				for (int i = 0; i < pos.Length; i++)
				{
					if (pos[i] == null)
						break;

					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos[i].x, pos[i].y, pos[i].z);
					n2++;
				}

				// One non-null position before the first null is enough for a datum.
				if (n2 < 1)
					throw SxException.createException(3);


				buf[n++] = "@GO";

				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();


			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定されたポイントとハッチングファイルから断面ハッチングを
		/// 作成して取得します。
		/// </summary>
		/// <param name="pos">作成したいハッチングの境界点</param>
		/// <param name = "pattern">ハッチングパターン[1〜8]</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="space">パターン間隔</param>
		/// <param name="pitch">パターンピッチ</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxPos pos, int pattern, double slant, double space, double pitch)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				string[] buf = new string[100];
				SxCom com = SxSys.getSxCom();

				int n;

				n = 0;

				// pattern indexes this table directly, so pattern 3 selects "PT3". Entry 0 is
				// never used, because pattern must be 1..8.
				string[] pattern_key = new string[] { "", "PT1", "PT2", "PT3", "PT4",
												"PT5", "PT6", "PT7", "PT8" };

				if (pattern <= 0 || pattern > 8)
					throw SxException.createException(3);

				SxSys.clear_str(buf);


				// SNG takes a single position inside the area to hatch. Only four of the 100 slots
				// are filled.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ";HATCH;CRT;SNG;{0};@ION SCL", pattern_key[pattern]);
				// Angle, width and pitch are formatted with no fixed precision, unlike the F8
				// coordinates.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .WDH  {1}  .PCH {2}", slant, space, pitch);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定された線分で囲まれた範囲にハッチングを作成して取得します。
		/// </summary>
		/// <param name="seglist">作成したいハッチングの境界線分</param>
		/// <param name = "pattern">ハッチングパターン[1〜8]</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="space">パターン間隔</param>
		/// <param name="pitch">パターンピッチ</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxEntSeg[] seglist, int pattern, double slant, double space, double pitch)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// Besides one pick line per segment, five fixed lines are used: header, options,
				// @GO and ;@JVEND.
				string[] buf = new string[seglist.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				
				n = 0;
				SxPos p = null;
				n2 = 0;

				string[] pattern_key = new string[] { "", "PT1", "PT2", "PT3", "PT4",
												"PT5", "PT6", "PT7", "PT8" };

				if (pattern <= 0 || pattern > 8)
					throw SxException.createException(3);

				SxSys.clear_str(buf);


				// LUM takes the boundary as picked segments rather than positions.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ";HATCH;CRT;LUM;{0};@ION SCL", pattern_key[pattern]);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .WDH  {1}  .PCH {2}", slant, space, pitch);

				for (int i = 0; i < seglist.Length; i++)
				{
					// The first null segment ends the list, and later entries are ignored.
					if (seglist[i] == null)
						break;

					// Unlike the tolerance methods, this call has no local catch, so an exception
					// from getMiddlePoint goes to the outer handlers. A null result only drops the
					// coordinates from the pick.
					p = seglist[i].getMiddlePoint();
					if (p != null)
					{
						buf[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
							seglist[i].id, p.x, p.y, p.z);
						n2++;
					}
					else
					{
						buf[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} IDEND", seglist[i].id);
						n2++;
					}
				}

				// At least one non-null segment must come before the first null.
				if (n2 < 1)
					throw SxException.createException(3);


				buf[n++] = "@GO";

				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定されたポイントで囲まれた範囲に、ハッチングを作成して取得します。
		/// </summary>
		/// <param name="pntlist">作成したいハッチングの境界ポイント列</param>
		/// <param name = "pattern">ハッチングパターン[1〜8]</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="space">パターン間隔</param>
		/// <param name="pitch">パターンピッチ</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxPos[] pntlist, int pattern, double slant, double space, double pitch)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				string[] buf = new string[pntlist.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				
				n = 0;
				n2 = 0;

				string[] pattern_key = new string[] { "", "PT1", "PT2", "PT3", "PT4",
												"PT5", "PT6", "PT7", "PT8" };

				if (pattern <= 0 || pattern > 8)
					throw SxException.createException(3);

				// The array length, null entries included, may not exceed 99.
				if (pntlist.Length > 99) throw SxException.createException(3);

				SxSys.clear_str(buf);


				// MIX takes the boundary as a chain of positions, with @IOFF LEN placed before the
				// pattern key.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ";HATCH;CRT;MIX;@IOFF LEN;{0};@ION SCL", pattern_key[pattern]);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .WDH  {1}  .PCH {2}", slant, space, pitch);

				for (int i = 0; i < pntlist.Length; i++)
				{
					if (pntlist[i] == null)
						break;

					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pntlist[i].x, pntlist[i].y, pntlist[i].z);
					n2++;
				}

				// At least three non-null points must come before the first null. For example, {a,
				// b, null, c} counts 2 and throws code 3.
				if (n2 < 3)
					throw SxException.createException(3);

				buf[n++] = "@GO";

				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定されたポイントとハッチングファイルから断面ハッチングを
		/// 作成して取得します。
		/// </summary>
		/// <param name="pos">作成したいハッチングの境界点</param>
		/// <param name = "hatchfile">使用したいハッチングファイル</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="scale">縮尺</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxPos pos, SxFileModel hatchfile, double slant, double scale)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// Eight of the 20 slots are used.
				string[] buf = new string[20];
				SxCom com = SxSys.getSxCom();

				int n;
				
				n = 0;

				SxSys.clear_str(buf);

				// Unlike the numbered patterns, the header ends in PT9, and the script closes with
				// ";PT1" before ";@JVEND". File-based hatching keeps both lines, and there is no
				// pattern number to validate.
				buf[n++] = ";HATCH;CRT;SNG;@ION SCL;PT9";
				// The hatch file is passed as a name without extension and a separate directory,
				// and the password field is always eight spaces. A null hatchfile becomes code 3.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", hatchfile.getFileNameNoExt());
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", hatchfile.getDir());
				// The file variants send only angle and scale (.SCL), with no .WDH or .PCH values.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .SCL  {1}", slant, scale);
				buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pos.x, pos.y, pos.z);

				buf[n++] = ";PT1";										// ユーザーハッチング作成終了
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定された線分で囲まれた範囲に対し、ハッチングファイルからハッチング
		/// を作成して取得します。
		/// </summary>
		/// <param name="seglist">作成したいハッチングの境界線分</param>
		/// <param name = "hatchfile">使用したいハッチングファイル</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="scale">縮尺</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxEntSeg[] seglist, SxFileModel hatchfile, double slant, double scale)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				// The fixed part here is eight lines: header, FILEx, PASSWD, DIRx, options, @GO,
				// ;PT1 and ;@JVEND.
				string[] buf = new string[seglist.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				
				n = 0;
				SxPos p = null;
				n2 = 0;

				SxSys.clear_str(buf);

				buf[n++] = ";HATCH;CRT;LUM;@ION SCL;PT9";			// ユーザーハッチング作成開始
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", hatchfile.getFileNameNoExt());
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", hatchfile.getDir());
				// The segment variant writes ".SCL" with one space, where the single-position
				// variant writes two.
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .SCL {1}", slant, scale);

				for (int i = 0; i < seglist.Length; i++)
				{
					if (seglist[i] == null)
						break;

					// A null middle point drops the coordinates from the pick. An exception from
					// getMiddlePoint goes to the outer handlers.
					p = seglist[i].getMiddlePoint();
					if (p != null)
					{
						buf[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
							seglist[i].id, p.x, p.y, p.z);
						n2++;
					}
					else
					{
						buf[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} IDEND", seglist[i].id);
						n2++;
					}
				}

				// At least one non-null segment must come before the first null.
				if (n2 < 1)
					throw SxException.createException(3);

				buf[n++] = "@GO";
				buf[n++] = ";PT1";										// ユーザーハッチング作成終了
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// 指定されたポイントで囲まれた範囲に対し、ハッチングファイルからハッチング
		/// を作成して取得します。
		/// </summary>
		/// <param name="pntlist">作成したいハッチングの境界ポイント列</param>
		/// <param name = "hatchfile">使用したいハッチングファイル</param>
		/// <param name="slant">傾き角度</param>
		/// <param name="scale">縮尺</param>
		/// <returns>取得したSxEntSeg</returns>
		public static SxEntSeg createHatch2D(SxPos[] pntlist, SxFileModel hatchfile, double slant, double scale)
		{
			try
			{

				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				string[] buf = new string[pntlist.Length + 20];
				SxCom com = SxSys.getSxCom();

				int n, n2;
				
				n = 0;
				n2 = 0;

				// At most 99 entries are allowed, null ones included.
				if (pntlist.Length > 99) throw SxException.createException(3);

				SxSys.clear_str(buf);

				// This header starts with ;GXDMY and places @IOFF LEN after @ION SCL. The order
				// differs from the numbered-pattern point variant.
				buf[n++] = ";GXDMY;HATCH;CRT;MIX;@ION SCL;@IOFF LEN;PT9"; // ユーザーハッチング作成開始
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", hatchfile.getFileNameNoExt());
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /        /");
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", hatchfile.getDir());
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG  {0} .SCL {1}", slant, scale);

				for (int i = 0; i < pntlist.Length; i++)
				{
					if (pntlist[i] == null)
						break;

					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", pntlist[i].x, pntlist[i].y, pntlist[i].z);
					n2++;
				}
				// At least three non-null points are needed before the first null.
				if (n2 < 3)
					throw SxException.createException(3);

				buf[n++] = "@GO";

				buf[n++] = ";PT1";									// ユーザーハッチング作成終了
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				return (SxEntSeg)com.getEnt();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
			{
				throw SxException.createException(3);
			}
			catch (Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		// オブジェクトの属性を取得する
		internal int[] getLineAttribute(int prmno)
		{
			try
			{
				SxCom com = SxSys.getSxCom();

				string[] buf = new string[2];

				// KIND 1 asks for line attributes of one entity and primitive. This exec passes
				// false, where the create methods pass true, and the integers are read through
				// getIntList.
				buf[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 1 .ENTID {0} .PRMNO {1} :", this.id, prmno);
				buf[1] = ";@JVEND";

				com.exec(buf, false);

				return com.getIntList();
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// オブジェクトの属性を取得します。
		/// 注。線分要素の個々に異なる属性は、プロパティと分けられているため取得されません。
		/// </summary>
		/// <returns>[0]=色, [1]=線幅, [2]=線型</returns>
		public int[] getLineAttribute()
		{
			// The public form always asks for primitive 0.
			return getLineAttribute(0);
		}


		// オブジェクトの属性リストを取得する
		private static int[,] getLineAttributeList(SxEntSeg[] seglist)
		{
			try
			{
				if (seglist == null)
					throw SxException.createException(3);

				SxCom com = SxSys.getSxCom();

				// One line is needed for each segment, plus room for the header and the closing
				// line.
				string[] buf = new string[seglist.Length + 10];

				int[,] ap = null;
				int[] ret = null;

				int n = 0;

				// All segments are queried in one script: a single JVUEN2 header, one option line
				// for each non-null segment, and a combined "@GO;@JVEND" line.
				buf[n++] = ";GXDMY;JVUEN2";

				for (int i = 0; i < seglist.Length; i++)
				{
					if (seglist[i] != null)
						buf[n++] = string.Format(CultureInfo.InvariantCulture, ".KIND 1 .ENTID {0} .PRMNO {1} :", seglist[i].id, 0);
				}

				buf[n++] = "@GO;@JVEND";
				com.exec(buf, true);

				// ret is read as a flat list of three integers for each non-null segment, in input
				// order.
				ret = com.getIntList();

				n = 0;

				// Rows keep the input positions. A null segment gets 0,0,0 and uses none of ret.
				// For example, {a, null, b} maps ret[0..2] to row 0, zeros to row 1 and ret[3..5]
				// to row 2.
				ap = new int[seglist.Length, 3];
				
				for (int i = 0; i < seglist.Length; i++)
				{
					if (seglist[i] == null)
					{
						ap[i, 0] = 0;
						ap[i, 1] = 0;
						ap[i, 2] = 0;
					}
					else
					{
						ap[i, 0] = ret[n];
						ap[i, 1] = ret[n + 1];
						ap[i, 2] = ret[n + 2];
						n += 3;
					}
				}

				return ap;
			}
			catch (SxException se)
			{
				SxException.writeLog(se);
				throw se;
			}
			catch(NullReferenceException)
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
		/// オブジェクトの材質情報を取得します。
		/// </summary>
		/// <returns>取得した材質情報</returns>
		public SxInfMaterial getInfMaterial()
		{
			try
			{

				SxCom com = SxSys.getSxCom();

				string[] buf = new string[2];

				// KIND 0 asks for material data of the whole entity, so no PRMNO is sent.
				buf[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 0 .ENTID {0} :", this.id);
				buf[1] = ";@JVEND";

				com.exec(buf, false);

				return com.getInfMaterial();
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
		/// オブジェクトの材質情報を設定する。
		/// </summary>
		/// <param name="mat">適用する材質情報（ボリューム作成のみ属性情報を持つ）</param>
		public void setInfMaterial(SxInfMaterial mat)
		{
			try
			{
				if (SxSys.isViewer() == 1 && SxSys.check_viewer)
					throw SxException.createException(33);

				string[] buf = new string[20];
				int n = 0;

				SxCom com = SxSys.getSxCom();

				// A null mat selects the DEL1 script, which sends only the entity pick and no
				// material fields. A non-null mat selects SET1 and sends every field below.
				if (mat == null)
				{
					buf[n++] = ";VOL3D;SET0;DEL1";
					// The entity is chosen by @WINID with this.id.
					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} VISI 6 IDEND", this.id);
					buf[n++] = "@GO";
				}
				else
				{
					buf[n++] = ";VOL3D;SET0;SET1";
					buf[n++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} VISI 6 IDEND", this.id);
					buf[n++] = "@GO";
					// .SHORI is always sent as " 0".
					buf[n++] = ".SHORI / 0/";
					// A name whose byte length is at most 64 goes whole into ZAI1 and
					// ZAI2 is sent as a single space. A longer name is split by
					// SxEntPart.divideString and the first two parts fill ZAI1 and ZAI2.
					if (SxSys.byteLeng(mat.name) <= 64)
					{
						buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", mat.name.Replace("/", "//"));
						buf[n++] = ".ZAI2 / /";
					}
					else
					{
						// mats needs at least two entries, because ZAI2 takes mats[1].
						string[] mats = SxEntPart.divideString(mat.name);
						buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", mats[0].Replace("/", "//"));
						buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ZAI2 /{0}/", mats[1].Replace("/", "//"));
					}

					// Specific gravity is written with 4 decimals. The DIF and SPE values take the
					// first four array elements as 3-digit zero-padded integers, so {255,128,0,10}
					// becomes /255,128,000,010/.
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".KIG /{0}/", mat.matid.Replace("/", "//"));
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".HIJYU /{0:F4}/", mat.spe_grav);
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".DIF /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.dif[0], mat.dif[1], mat.dif[2], mat.dif[3]);
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".SPE /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.spe[0], mat.spe[1], mat.spe[2], mat.spe[3]);
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".SHI /{0:D3}/", mat.shi);
					buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ALP /{0:D3}/", mat.alpha);
				}

				// Both branches share this closing line.
				buf[n++] = ";GXDMY;@JVEND";

				com.exec(buf, true);

				// When getEntFCList returns a list, this object takes id, prmno, is3d and type
				// from its first entry. The same instance then refers to the entity the command
				// returns.
				SxEntSeg[] el = com.getEntFCList();

				if (el != null)
				{
					this.id = el[0].id;
					this.prmno = el[0].prmno;
					this.is3d = el[0].is3d;
					this.type = el[0].type;
				}
			}
			catch(SxException se)
			{
				if (se.ircode[1] != 296)
				{
					SxException.writeLog(se);
					throw se;
				}
			}
			catch(NullReferenceException)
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
		/// オブジェクトを構成しているフェースを取得します。
        ///	境界線の情報は取得されません。
		/// </summary>
		/// <returns>取得したフェースIDのList</returns>
		public SxFace[] getFaceList()
		{
			try
			{

				SxCom com = SxSys.getSxCom();

				string[] buf = new string[20];
				int n;

				n = 0;

				SxSys.clear_str(buf);

				// The query is four lines: JVFACS, the ENTID option, the ":" line and the closing
				// line.
				buf[n++] = ";JVFACS";
				buf[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0:D}", id);
				buf[n++] = ":";
				buf[n++] = ";@JVEND";

				com.exec(buf, true);

				// Faces are read from the same SxCom right after exec.
				return com.getFaceList();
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
