/*
 * Edits existing drawing segments by building text command scripts as string arrays and passing
 * them to the SxCom object from SxSys.getSxCom() through exec(com, true). Each edit method first
 * validates its input and picks command lines by segment type or geometry class. After exec it
 * reads sxcom.getEntSegList() to refresh this object's id, prmno and type, and hides the segment
 * again if it was hidden before. getTolFramePos and getWeldLeadLinePos run a separate ;JVFNOP
 * query and return sxcom.getPos(); the multi-frame tolerance edit and the weld edit use that point
 * to pick one frame or lead line. Each method logs and rethrows SxException and other exceptions,
 * and turns NullReferenceException into error code 3.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// 登録セグメントクラス
	/// </summary>
	public partial class SxEntSeg : SxEnt
	{
		#region ファットクロス設定
		public static void setFCState(SxEntSeg[] seglist, bool state)
		{
			try {
				SxCom sxcom = SxSys.getSxCom();
				// Size: one command line, one @WINID line, one line per group of ids and one
				// closing line. For example, 7 segments give 7/5+4 = 5 slots: com[0] command,
				// com[1] "@WINID ID id0", com[2] "id1 id2 id3 id4 ", com[3] "id5 id6 ", com[4]
				// "IDEND @GO @JVEND".
				string[]	com = new string[seglist.Length/5 + 4];
				int			com_pt = 0;
				com[com_pt] = ";CHGATR;DSPATR";
				// The mode is appended to com[0], so the command and its mode stay on one line,
				// and com_pt then moves to 1.
				if (state)	com[com_pt++] += ";DETAIL";
				else		com[com_pt++] += ";SIMPLE";

				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", seglist[0].id);
				for (int i=1; i<seglist.Length; i++) {
					// A new line starts at i = 5, 10, 15 and so on. The first id line therefore
					// holds ids 1 to 4, and each later line holds five. The += on the fresh slot
					// works because concatenating a null string in C# yields the other operand.
					if (i%5 == 0) {
						com_pt++;
						com[com_pt] = "";
					}
					com[com_pt] += string.Format(CultureInfo.InvariantCulture, "{0} ", seglist[i].id);
				}
				// Steps past the last id line so the closing line does not overwrite it.
				com_pt++;
				com[com_pt++] = "IDEND @GO @JVEND";

				sxcom.exec(com, true);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException e) {
				SxException.writeLog(e);
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 文字修正
		/// <summary>
		// 文字に対しての文字修正を行う
		/// </summary>
		/// <param name="text">新しい文字列</param>
		public void editText(string[] text)
		{
			try {
				// In viewer mode with check_viewer set, editing is refused with code 33 before any
				// command is built.
				if (SxSys.isViewer()==1 && SxSys.check_viewer)	throw SxException.createException(33);
				SxCom sxcom = SxSys.getSxCom();
				// Sized for the fixed header and font lines, at most 13 in the label case, plus
				// one STRI line per non-empty entry and the closing line, which always fits within
				// text.Length + 20.
				string[]	com = new string[text.Length+20];
				int			com_pt = 0;
				// コマンド実行
				int ent_text_lin_num = 0;

				// The segment type chooses the command family. Types not listed end in code 18,
				// and no command is sent.
				switch (type) {
					// 範囲付文字
					case SEGTYPE_TEXT:
						// If the geometry is not an SxGeomText, geom is null and the first
						// geom.atr_word access throws NullReferenceException, which is reported as
						// code 3.
						SxGeomText geom = getGeom() as SxGeomText;

						com[com_pt++] = ";NOTE;EDT;ETEXT";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);

						// First pass: null and empty entries are skipped and not counted. Any
						// counted line over 80 characters aborts with ERR_TEXT_LENG, and an array
						// with no usable line aborts with code 3.
						for (int i=0; i<text.Length; i++) {
							if (text[i] == null || text[i] == "")	continue;
							if (text[i].Length > 80)		throw SxException.createException(SxException.ERR_TEXT_LENG);
							ent_text_lin_num++;
						}
						if (ent_text_lin_num < 1)	throw SxException.createException(3);

						com[com_pt++] = "..CODFLG /1/";
						// NUMLIN and FNTNUM both carry the count of non-empty lines, so both must
						// agree with the number of STRI lines sent below.
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0}LIN/", ent_text_lin_num);
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0}/", ent_text_lin_num);
						if (geom.atr_word.font) {
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0}/", 1);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/", geom.atr_word.font_name);
							// Only a tilt of exactly -15 is sent as italic, and only a width of
							// exactly 1 as bold. Any other value sends 0.
							if (geom.atr_word.tilt == -15)	com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 1);
							else							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 0);
							if (geom.atr_word.width == 1)	com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 1);
							else							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0}/", geom.atr_word.height);
						}
						else {
							// With the font flag off, fixed values are sent for type, name, tilt
							// and bold, but the stored height is still passed on.
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/", "OFF");
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0}/", geom.atr_word.height);
						}

						ent_text_lin_num = 0;
						for (int i=0; i<text.Length; i++) {
							if (text[i] == null || text[i] == "")	continue;
							ent_text_lin_num++;
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", ent_text_lin_num, SxSys.StringToBase64String(text[i]));
						}
						break;
						
					// ラベル
					case SEGTYPE_LBL:
						// A label builds the same line, font and STRI block as range text, but has
						// no 80-character limit. A non-SxGeomLabel geometry leads to
						// NullReferenceException and code 3.
						SxGeomLabel label = getGeom() as SxGeomLabel;

						com[com_pt++] = ";LABEL;LBL;ETXT";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);

						for (int i=0; i<text.Length; i++) {
							if (text[i] == null || text[i] == "")	continue;
							ent_text_lin_num++;
						}
						if (ent_text_lin_num < 1)	throw SxException.createException(3);

						com[com_pt++] = "..CODFLG /1/";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..NUMLIN /{0}LIN/", ent_text_lin_num);
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNUM /{0}/", ent_text_lin_num);
						if (label.atr_word.font) {
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0}/", 1);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/", label.atr_word.font_name);
							if (label.atr_word.tilt == -15)	com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 1);
							else							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 0);
							if (label.atr_word.width == 1)	com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 1);
							else							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0}/", label.atr_word.height);
						}
						else {
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTTYP /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTNAM /{0}/", "OFF");
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTITL /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTBLD /{0}/", 0);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..FNTHIT /{0}/", label.atr_word.height);
						}
						ent_text_lin_num = 0;
						for (int i=0; i<text.Length; i++) {
							if (text[i] == null || text[i] == "")	continue;
							ent_text_lin_num++;
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..STRI{0:D2} /{1}/", ent_text_lin_num, SxSys.StringToBase64String(text[i]));
						}
						
						// TATEFL and SITAFL carry the label's verline and underline flags as 1 or
						// 0 after the text lines.
						if (label.verline)	com[com_pt++] = "..TATEFL /1/";
						else				com[com_pt++] = "..TATEFL /0/";
						if (label.underline)	com[com_pt++] = "..SITAFL /1/";
						else					com[com_pt++] = "..SITAFL /0/";
						break;

					// 吹出し
					case SEGTYPE_BALL:
						// Each "/" is doubled because slashes delimit values in these command
						// lines. Only text[0] and text[1] are used; a missing or empty second
						// entry becomes a single space, and a null text[0] ends as code 3.
						string	utext  = text[0].Replace("/", "//");
						string	dtext = " ";
						if (text.Length > 1 && text[1] != null && text[1] != "")	dtext = text[1].Replace("/", "//");
						com[com_pt++] = ";BALOON;BAL;ETXT";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".UTXT /{0}/ .DTXT /{1}/ :", utext, dtext);
						break;

					// 端寸法，線>寸法
					case 15:
					case 24:
					case 25:
					case 26:
					case 27:
					case 29:
						// Dimension types take one line of at most 32 characters from text[0]. Any
						// later entries are ignored, and the font fields are sent as fixed zero or
						// empty values.
						if (text[0] == null || text[0] == "")	throw SxException.createException(3);
						if (text[0].Length > 32)	throw SxException.createException(SxException.ERR_TEXT_LENG);
						com[com_pt++] = ";CHGDM2;CDIM;CED";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
						com[com_pt++] = "..CODFLG /1/";
						com[com_pt++] = "..NUMLIN /1LIN/";
						com[com_pt++] = "..FNTNUM /0/";
						com[com_pt++] = "..FNTTYP /0/";
						com[com_pt++] = "..FNTNAM //";
						com[com_pt++] = "..FNTITL /0/";
						com[com_pt++] = "..FNTBLD /0/";
						com[com_pt++] = "..FNTHIT /0/";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..STRI01 /{0}/", SxSys.StringToBase64String(text[0]));
						break;

					// シンボル注釈
					case SEGTYPE_DELTA:
						if (text[0] == null || text[0] == "")	throw SxException.createException(3);
						// The symbol note is limited by SxSys.byteLeng to 3, not by character
						// count. Its text is sent with slashes doubled rather than Base64-encoded.
						if (SxSys.byteLeng(text[0]) > 3)		throw SxException.createException(SxException.ERR_TEXT_LENG);

						com[com_pt++] = ";SMBAPL;DLT;EDT";
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".DTXT /{0}/", text[0].Replace("/", "//"));
						com[com_pt++] = ":";
						break;

					// 幾何公差有効径注釈
					case SEGTYPE_GTOL:
						if (text[0] == null || text[0] == "")	throw SxException.createException(3);
						
						// The geometry class is checked by comparing getGeom().ToString() with
						// full type names. Only form-specification and datum tolerance geometry
						// may be edited here, with at most 2 bytes; any other geometry gives code
						// 18.
						string gtype = this.getGeom().ToString();
						if (gtype == "sxnet.SxGeomTolFormSpec" || gtype == "sxnet.SxGeomTolDatum") {
							if (SxSys.byteLeng(text[0]) > 2)		throw SxException.createException(SxException.ERR_TEXT_LENG);
							com[com_pt++] = ";GEOTOL;GEW;KIGO";
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
							com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".SGN /{0}/", text[0].Replace("/", "//"));
							com[com_pt++] = ":";
						}
						else {
							throw SxException.createException(18);
						}
						break;
					
					// 矢示線
					case SEGTYPE_SYM:
						if (text[0] == null || text[0] == "")	throw SxException.createException(3);
						if (SxSys.byteLeng(text[0]) > 8)		throw SxException.createException(SxException.ERR_TEXT_LENG);
						// Reuses gtype from the tolerance case. The arrow view text goes to YASI
						// and the cut line text to SETU, both limited to 8 bytes. Any other
						// geometry gives code 18.
						gtype = getGeom().ToString();
						switch (gtype) {
							// 矢示線
							case "sxnet.SxGeomArrowView":
								com[com_pt++] = ";SMBAPL;LAR;EDY;ETXT";
								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".YASI /{0}/", text[0].Replace("/", "//"));
								com[com_pt++] = ":";
								break;
							// 切断線
							case "sxnet.SxGeomCutLine":
								com[com_pt++] = ";SMBAPL;LCT;EDS;ETXT";
								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", id);
								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".SETU /{0}/", text[0].Replace("/", "//"));
								com[com_pt++] = ":";
								break;
							default:
								throw SxException.createException(18);
						}
						break;

					default:	throw SxException.createException(18);
				}

				com[com_pt++] = ";@JVEND";
				// Visibility is read before exec so that a segment hidden before the edit is
				// hidden again afterwards by setVisible(false).
				bool visible_info = this.getInf().visi;
				sxcom.exec(com, true);

				// The first returned segment's id, prmno and type are copied so this object refers
				// to the segment the command left behind. When the list is null the fields keep
				// their old values.
				SxEntSeg[] ret = sxcom.getEntSegList();
				if (ret != null){ 
					this.id		= ret[0].id;
					this.prmno	= ret[0].prmno;
					this.type	= ret[0].type;
				}
				if (!visible_info)	this.setVisible(false);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// Wraps a single string in a one-element array and delegates to the array overload. A null
		/// string becomes an array with no usable line, so range text and labels reject it with
		/// code 3.
		/// </summary>
		public void editText(string text)
		{
			try {
				if (SxSys.isViewer()==1 && SxSys.check_viewer)	throw SxException.createException(33);
				string[] v_text = new string[1];
				v_text[0] = text;
				this.editText(v_text);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 寸法文字修正
		/// <summary>
		/// 寸法文字の修正
		/// </summary>
		/// <param name="dimtext">寸法のテキスト属性</param>
        public void editDimText(SxDimValueAtr dimtext, SxOptDimEdit opt)
		{
			try {
				if (SxSys.isViewer()==1 && SxSys.check_viewer)	throw SxException.createException(33);
				SxCom sxcom = SxSys.getSxCom();

				string[]			com = new string[100];
				int					com_pt = 0;
				int					v_mark = 0;
				int					v_sin = 0;
				SxOptDimEdit		v_opt = opt;

				// 種類の取得
				switch (this.Type) {
					case 15:	case 24:
					case 25:	case 26:
					case 27:	case 29:	break;
					default:	throw SxException.createException(18);
				}

				// Without an option object, one is built from the geometry's diminfo. Type 27 uses
				// length-dimension data when the geometry type is 537 and diameter data otherwise.
				// A geometry of the wrong class makes the cast null, and the diminfo access then
				// ends as code 3.
				if (v_opt == null) {
					SxGeom	v_geom = this.getGeom();

					switch (this.Type) {
						case 15:
							v_opt = new SxOptDimEdit((v_geom as SxGeomAplDim).diminfo);
							break;
						case 26:
							v_opt = new SxOptDimEdit((v_geom as SxGeomAngDim).diminfo);
							break;
						case 27:
							if (v_geom.type == 537)
								v_opt = new SxOptDimEdit((v_geom as SxGeomLengthDim).diminfo);
							else
								v_opt = new SxOptDimEdit((v_geom as SxGeomDiaDim).diminfo);
							break;
						case 29:
							v_opt = new SxOptDimEdit((v_geom as SxGeomChamDim).diminfo);
							break;
						case 24:
							v_opt = new SxOptDimEdit((v_geom as SxGeomArcLengDim).diminfo);
							break;
						case 25:
							v_opt = new SxOptDimEdit((v_geom as SxGeomLengthDim).diminfo);
							break;
					};
				}

				com[com_pt++] = ";CHGDM2;CDIM;OCED";
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTYP /{0}/", 1);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMKIN /{0}/", 1);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTX1 /{0}/", dimtext.frontword.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTX2 /{0}/", dimtext.backword.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTX3 /{0}/", dimtext.downword.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMNUM /{0}/", dimtext.str_num);
				
				// Packs the three mark fields as hundreds (mark1), tens (mark2) and ones (mark3).
				// For example, mark1 true, mark2 2 and mark3 3 give 123.
				if (dimtext.mark1)
					v_mark = 100 + dimtext.mark2*10 + dimtext.mark3;
				else
					v_mark = dimtext.mark2*10 + dimtext.mark3;

				// A ones digit of 9 sets DIMKFG to 1 and leaves DIMSIN at 0; all other codes set
				// DIMKFG to 0.
				if (v_mark%10 == 9) {
					com[com_pt++] = "..DIMKFG /1/";
				}
				else {
					com[com_pt++] = "..DIMKFG /0/";

					// The codes 7 and 8 map directly to 42 and 43. They are reached only when
					// mark1 is false and mark2 is 0, so 107 and 108 fall through to the range test
					// and fail.
					if (v_mark == 7) {
						v_sin = 42;
					}
					else if (v_mark == 8) {
						v_sin = 43;
					}	
					else if ((v_mark >= 0 && v_mark <= 6) || (v_mark >= 10 && v_mark <= 16) ||
					  (v_mark >= 20 && v_mark <= 26) || (v_mark >= 100 && v_mark <= 106) ||
					  (v_mark >= 110 && v_mark <= 116) || (v_mark >= 120 && v_mark <= 126)) {
						// Valid codes have hundreds 0 or 1, tens 0 to 2 and ones 0 to 6, and give
						// v_sin = 21*hundreds + 7*tens + ones. For example, 123 gives 21, then 14
						// for tens 2 (23/20 == 1), then 3, so 38. Code 15 gives 7 + 5 = 12. Codes
						// such as 30 or 117 give code 3.
						if (v_mark>=100)	v_sin = 21;
						v_mark = v_mark%100;
							
						if (v_mark/10 == 1)	v_sin += 7;
						if (v_mark/20 == 1)	v_sin += 14;
						v_mark = v_mark%10;
						v_sin += v_mark;
					}
					else {
						throw SxException.createException(3);
					}
				}
				
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMSIN /{0}/", v_sin);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMNIN /{0}/", dimtext.opt_word);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMREF /{0}/", dimtext.val_refer ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTFG /{0}/", dimtext.dimval_type ? 1 : 2);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMNOT /{0}/", dimtext.valword.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMDIS /{0}/", dimtext.dist1);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMDI2 /{0}/", dimtext.dist2);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMHEM /{0}/", dimtext.hmword.Replace("/", "//"));

				// 公差記入
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMRE2 /{0}/", dimtext.tol_refer ? 1 : 0);
				// The upper tolerance is trimmed first. Empty sends "..DIMTOL //". An upper value
				// with a non-empty trimmed lower sends "/upper//lower/", and an upper value alone
				// sends "/upper/". In all of them "±" is replaced by "*".
				dimtext.upper_tolword = dimtext.upper_tolword.Trim();
				if (dimtext.upper_tolword != "" && dimtext.upper_tolword != null) {
					dimtext.down_tolword = dimtext.down_tolword.Trim();
					if (dimtext.down_tolword != "" && dimtext.down_tolword != null) {
						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMTOL /{0}//{1}/", dimtext.upper_tolword.Replace("±", "*"), dimtext.down_tolword.Replace("±", "*"));
					}
					else {
						com[com_pt++] += string.Format(CultureInfo.InvariantCulture, "..DIMTOL /{0}/", dimtext.upper_tolword.Replace("±", "*"));
					}
				}
				else {
					com[com_pt++] = "..DIMTOL //";
				}

				// 寸法エディットオプション
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMROL /{0}/", v_opt.round);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMWAY /{0}/", 3);					// 整形指定
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMMHB /{0}/", v_opt.multiple);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMMMD /{0}/", v_opt.multiple_mode);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMZER /{0}/", v_opt.suppress ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMSCL /{0}/", v_opt.dimval_scale);
				// Only angle dimensions (type 26) send angtype + 4 as DIMDEG; every other type
				// sends 4.
				if (this.type == 26)	com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMDEG /{0}/", v_opt.angtype+4);
				else					com[com_pt++] = "..DIMDEG /4/";
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMDOT /{0}/", v_opt.dot ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMRCT /{0}/", dimtext.frame ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMUNL /{0}/", dimtext.underline ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..DIMMFL /{0}/", dimtext.correctline ? 1 : 0);
				com[com_pt++] = ";@JVEND";

				// Same refresh-and-rehide sequence as editText: capture visibility, exec, copy the
				// first returned segment's id, prmno and type, then hide again if needed.
				bool	visible_info = this.getInf().visi;
				sxcom.exec(com, true);

				SxEntSeg[] ret = sxcom.getEntSegList();
				if (ret != null) {
					this.id		= ret[0].id;
					this.prmno	= ret[0].prmno;
					this.type	= ret[0].type;
				}
				if (!visible_info)	this.setVisible(false);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 幾何公差修正
		/// <summary>
		/// 幾何公差枠点位置の取得
		/// </summary>
		/// <param name="frame_no">幾何公差枠段</param>
		/// <returns>計算された位置を SxPos 形式で返します</returns>
		internal SxPos getTolFramePos(int frame_no)
		{
			try {
				SxCom sxcom = SxSys.getSxCom();

				string[]	com = new string[100];
				int			com_pt = 0;
				SxPos		pos  = new SxPos();
				
				if (this.type != SEGTYPE_GTOL)			throw SxException.createException(18);
				if (frame_no < 1 || frame_no > 12)
														throw SxException.createException(3);

				// KIND 1 selects tolerance frames; FRMNO is the 1-based row number.
				com[com_pt++] = ";JVFNOP";
				com[com_pt++] = ".KIND 1";
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".FRMNO {0}", frame_no);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} VWCHG 0 IDEND", this.id);
				com[com_pt++] = ";@JVEND";
				sxcom.exec(com, true);
				return sxcom.getPos();
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		// 幾何公差に対しての文字修正を行う
		/// </summary>
		/// <param name="tol">幾何公差枠情報</param>
		public void editDimText(SxGeomTol.TolFrame tol)
		{
			try {
				if (SxSys.isViewer()==1 && SxSys.check_viewer)	throw SxException.createException(33);
				SxCom sxcom = SxSys.getSxCom();
				// コマンド実行
				string[]	com = new string[100];
				int			com_pt = 0;
				SxPos		pos;

				if (this.type != SEGTYPE_GTOL)				throw SxException.createException(18);
				if (tol.no < 1 || tol.no > 12)				throw SxException.createException(3);

				SxGeom		geom = this.getGeom();
				if (geom.type != 557)	throw SxException.createException(18);
				// A circle mark needs exactly one lead line with at least three points; zero
				// lines, more than one line or fewer points give code 3.
				if (tol.circle_mark) {
					if ((geom as SxGeomTol).lead_line_num == 0)		throw SxException.createException(3);
					if ((geom as SxGeomTol).lead_line_num > 1)		throw SxException.createException(3);
					if ((geom as SxGeomTol).lead_line[0].pnt_num < 3)	throw SxException.createException(3);
				
				}

				// 文字列を規定のバイト数以内に収める
				tol.str_tolvalue	= trimStrByte(tol.str_tolvalue, 20);
				tol.str_range		= trimStrByte(tol.str_range   , 8);
				tol.str_part_tol	= trimStrByte(tol.str_part_tol, 8);
				tol.str_datum1		= trimStrByte(tol.str_datum1  , 8);
				tol.str_datum2		= trimStrByte(tol.str_datum2  , 8);
				tol.str_datum3		= trimStrByte(tol.str_datum3  , 8);

				com[com_pt++] = ";CHGDM2;CDIM;OCED";
				// 単数
				if ((geom as SxGeomTol).frame_num == 1) {
					com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} IDEND", this.id);
				}
				// 複数
				else {
					pos = getTolFramePos(tol.no);
					com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} P {1:F8} {2:F8} {3:F8} IDEND",
						this.id, pos.x, pos.y, pos.z);
				}
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMAK /{0}/", tol.tol_mark);
				// GEOTAB is 1 for a one-step frame and 2 otherwise.
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOTAB /{0}/", tol.is_one_step ? 1 : 2);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMRK /{0}/", tol.tol_area_mark);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR1 /{0}/", tol.datum1_mark);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR2 /{0}/", tol.datum2_mark);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR3 /{0}/", tol.datum3_mark);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR4 /{0}/", tol.tol_value_mark1);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR5 /{0}/", tol.tol_value_mark2);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR6 /{0}/", tol.tol_value_mark3);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOMR7 /{0}/", tol.tol_value_mark4);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOKST /{0}/", tol.str_tolvalue.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOHIF /{0}/", tol.str_range.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOBKS /{0}/", tol.str_part_tol.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEODT1 /{0}/", tol.str_datum1.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEODT2 /{0}/", tol.str_datum2.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEODT3 /{0}/", tol.str_datum3.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOKTK /{0}/", tol.str_tol_note.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOAAS /{0}/", tol.circle_mark ? 1 : 0);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..GEOUTX /{0}/", tol.str_tol_utext.Replace("/", "//"));
				com[com_pt++] = ";@JVEND";
				bool	visible_info = this.getInf().visi;
				sxcom.exec(com, true);

				SxEntSeg[] ret = sxcom.getEntSegList();
				if (ret != null){ 
					this.id		= ret[0].id;
					this.prmno	= ret[0].prmno;
					this.type	= ret[0].type;
				}
				if (!visible_info)	this.setVisible(false);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 溶接記号修正
		/// <summary>
		/// 溶接記号指示線の場所の取得
		/// </summary>
		/// <param name="lead_line_no">指示線の番号</param>
		/// <returns>計算された位置を SxPos 形式で返します</returns>
		internal SxPos getWeldLeadLinePos(int lead_line_no)
		{
			try {
				SxCom sxcom = SxSys.getSxCom();

				string[]	com = new string[100];
				int			com_pt = 0;
				SxPos		pos  = new SxPos();
				
				if (this.type != SEGTYPE_WELD)		throw SxException.createException(18);
				// KIND 2 asks for the point of a weld lead line. lead_line_no must be at least 1
				// and at most 11.
				if (lead_line_no < 1 || lead_line_no > 11)
													throw SxException.createException(3);

				com[com_pt++] = ";JVFNOP";
				com[com_pt++] = ".KIND 2";
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, ".FRMNO {0}", lead_line_no);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} VWCHG 0 IDEND", this.id);
				com[com_pt++] = ";@JVEND";
				sxcom.exec(com, true);
				return sxcom.getPos();
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		// 溶接記号に対しての文字修正を行う
		/// </summary>
		/// <param name="weld">修正情報</param>
		/// <param name="leadline_opt">指示線修正オプション</param>
		public void editDimText(SxGeomWeld.MarkText weld, SxOptWeldEdit leadline_opt)
		{
			try {
				if (SxSys.isViewer()==1 && SxSys.check_viewer)	throw SxException.createException(33);
				SxCom sxcom = SxSys.getSxCom();
				// コマンド実行
				string[]	com = new string[33];
				int			com_pt = 0;
				SxPos		pos = new SxPos();

				SxOptWeldEdit		opt = leadline_opt;
				// Without options, the geometry must be of type 555 (else code 18). A default
				// option object is made, and it takes the arrow type of the first lead line when
				// lead lines exist.
				if (opt == null) {
					SxGeom geom = this.getGeom();
					if (geom.type != 555)	throw SxException.createException(18);
					SxGeomWeld	weld_geo = (SxGeomWeld)geom;
					opt = new SxOptWeldEdit();
					if (weld_geo.lead_line != null)	opt.arrow_type = weld_geo.lead_line[0].arrow_type;
				}


				com[com_pt++] = ";CHGDM2;CDIM;OCED";

				pos = getWeldLeadLinePos(opt.lead_line_no);
				// The pick is split over two entries: the id, then the lead line point in fixed
				// 8-decimal invariant format, ending with IDEND.
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} ", this.id);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "P {0:F8} {1:F8} {2:F8} IDEND", pos.x, pos.y, pos.z);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELPLA /{0}/", weld.weld_place);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNO1 /{0}/", weld.upper_mark_type);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNO2 /{0}/", weld.lower_mark_type);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELWEL /{0}/", weld.circum_mark);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELSUR /{0}/", weld.upper_face_form);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELSU2 /{0}/", weld.lower_face_form);
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNJI /{0}/", weld.is_panel_fit ? 2 : 1);

				// WELNPT takes the upper point count: weld_points when weld_place is 1, always
				// empty when it is 2, and upper_weld_points otherwise. A count of 0 is sent as an
				// empty value.
				if (weld.weld_place == 1) {
					if (weld.weld_points == 0)	com[com_pt++] = "..WELNPT //";
					else						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNPT /{0}/", weld.weld_points);
				}
				else if (weld.weld_place == 2) {
					com[com_pt++] = "..WELNPT //";
				}
				else {
					if (weld.upper_weld_points == 0)	com[com_pt++] = "..WELNPT //";
					else								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNPT /{0}/", weld.upper_weld_points);
				}

				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELSMK /{0}/", weld.upper_finish_way.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELSM2 /{0}/", weld.lower_finish_way.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELRUT /{0}/", weld.upper_roude_space.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELRU2 /{0}/", weld.lower_roude_space.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELANG /{0}/", weld.upper_groove_angle.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELAN2 /{0}/", weld.lower_groove_angle.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELDEP /{0}/", weld.upper_groove_depth1.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELDE2 /{0}/", weld.lower_groove_depth1.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELLBP /{0}/", weld.upper_length_width_pitch1.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELLB2 /{0}/", weld.lower_length_width_pitch1.Replace("/", "//"));

				// weld_note must hold at least four strings, since entries 0 to 3 are read without
				// a length check.
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELAB1 /{0}/", weld.weld_note[0].Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELAB2 /{0}/", weld.weld_note[1].Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELAB3 /{0}/", weld.weld_note[2].Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELAB4 /{0}/", weld.weld_note[3].Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELDE3 /{0}/", weld.upper_groove_depth2.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELDE4 /{0}/", weld.lower_groove_depth2.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELLB3 /{0}/", weld.upper_length_width_pitch2.Replace("/", "//"));
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELLB4 /{0}/", weld.lower_length_width_pitch2.Replace("/", "//"));

				// WELNP2 mirrors WELNPT for the lower side: always empty when weld_place is 1,
				// weld_points when it is 2, and lower_weld_points otherwise.
				if (weld.weld_place == 1) {
					com[com_pt++] = "..WELNP2 //";
				}
				else if (weld.weld_place == 2) {
					if (weld.weld_points == 0)	com[com_pt++] = "..WELNP2 //";
					else						com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNP2 /{0}/", weld.weld_points);
				}
				else {
					if (weld.lower_weld_points == 0)	com[com_pt++] = "..WELNP2 //";
					else								com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELNP2 /{0}/", weld.lower_weld_points);
				}

				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..WELBAK /{0}/", weld.back_side);
				// An arrow type of 0 is sent as 5; any other value is passed through unchanged.
				com[com_pt++] = string.Format(CultureInfo.InvariantCulture, "..TAMAJI /{0}/", (opt.arrow_type==0) ? 5 : opt.arrow_type);
				com[com_pt++] = ";@JVEND";
				
				// Same refresh-and-rehide sequence as the other edits, so this object follows the
				// segment returned by exec and keeps its hidden state.
				bool	visible_info = this.getInf().visi;
				sxcom.exec(com, true);

				SxEntSeg[] ret = sxcom.getEntSegList();
				if (ret != null){ 
					this.id		= ret[0].id;
					this.prmno	= ret[0].prmno;
					this.type	= ret[0].type;
				}
				if (!visible_info)	this.setVisible(false);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (System.NullReferenceException) {
				throw SxException.createException(3);
			}
			catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion
	}
}
