/*
 * Wraps a file on disk and drives the host application through command buffers. The constructors
 * reject files whose type field is 3 or 4. Each operation writes the file's name and directory
 * into an array of command lines, runs it with exec on the shared SxCom object, and then reads the
 * result back from that object or from the system info. open loads a type-2 file with an OPEN;LOD
 * sequence and sends types 0 and 1 to an import: the four extensions listed there go to _importPS
 * and all others to _import. Methods with a try block log any exception through
 * SxException.writeLog before rethrowing it.
 */
using System;
using System.Globalization;

namespace sxnet
{
	public class SxFileModel : SxFile
	{
		/// <summary>
		/// モデルのパスで初期化
		/// </summary>
		/// <param name="fullpath">ファイルのパス</param>
		public SxFileModel(string fullpath)
			: base(fullpath)
		{
			// The base constructor has already filled _inf from the path, and a type of 3 or 4 is
			// refused here, so no SxFileModel holds either type.
			if (_inf.type == 3 || _inf.type == 4) {
				// モデルならここに来ない
				throw SxException.createException(12);
			}
		}

		/// <summary>
		/// モデルのパスで初期化
		/// </summary>
		/// <param name="dir">ディレクトリ</param>
		/// <param name="fname">ファイル名</param>
		public SxFileModel(string dir, string fname)
			: base(dir, fname)
		{
			// This applies the same type filter as the path constructor, after the base has
			// resolved dir and fname.
			if (_inf.type == 3 || _inf.type == 4) {
				// モデルならここに来ない
				throw SxException.createException(12);
			}
		}

		/// <summary>
		/// ハッチパターンディレクトリを取得
		/// </summary>
		/// <returns>ハッチパターンディレクトリ</returns>
		public static string getDirHatch()
		{
			try {
				// The viewer check blocks only when isViewer returns 1 and check_viewer is also
				// set; with check_viewer false, a viewer gets past it.
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}
				string[] buff = new string[5];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(buff);
				buff[0] = ";JVGDIR .NAME HATCH :";
				buff[1] = ";@JVEND";
				// The directory is read from the same SxCom object with getString, so it is only
				// available after this exec has run.
				com.exec(buff, false);
				return com.getString();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// モデルを開く
		/// </summary>
		/// <param name="read_only">閲覧モードで開く場合はtrue</param>
		/// <param name="passwd">パスワード(null または "" で設定無し)</param>
		/// <returns>開いたモデルのインスタンス</returns>
		public SxModel open(bool read_only, string passwd)
		{
			try {
				// Only types 0, 1 and 2 pass: type 2 is loaded natively below, and 0 and 1 are
				// imported.
				if (_inf.type != 2
					&& _inf.type != 0
					&& _inf.type != 1) {
					// モデルのみ実行可能。図面とモデルは分けておく
					throw SxException.createException(12);
				}


				if (_inf.type != 2) {
					if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
						// ビューワは実行不可
						throw SxException.createException(3);
					}

					// The extension is upper-cased so that ".x_t" matches ".X_T"; a null extension
					// stays null and takes the else branch.
					string ext = this.getExtension();
					if (ext != null) ext = ext.ToUpper();
					if (ext == ".X_T"
						|| ext == ".XMT_TXT"
						|| ext == ".X_B"
						|| ext == ".XMT_BIN"
						) {

						// These four extensions go to _importPS with check mode 0, which writes no
						// DATACHK line.
						return _importPS();
					} else {
						// Any other extension is imported with IGSMOD 1, whereas openIges passes 2
						// or 3.
						return _import(1);
					}
				}

				string[] buff = new string[6];

				SxCom com = SxSys.getSxCom();

				// A type-2 file is refused when n_vs and n_wf are both zero or when either is
				// negative, so at least one must be positive and neither negative.
				if( (_inf.n_vs == 0 && _inf.n_wf == 0) || (_inf.n_vs < 0 || _inf.n_wf < 0)) {
					// 単体線図、単体面図は未サポート
					throw SxException.createException(12);
				}

				int i = 0;
				// These six lines exactly fill the six-slot buffer, so adding a line means
				// enlarging it.
				buff[i++] = ";GXDMY;OPEN;LOD";
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileNameNoExt());
				// A null or empty password becomes eight blanks; any other password is
				// right-padded to eight characters, so "abc" gives ".PASSWD /abc     /", and
				// longer ones are sent in full.
				if (passwd == null || passwd == "") {
					buff[i++] = ".PASSWD /        /";
				} else {
					buff[i++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD /{0}/", passwd.PadRight(8, ' '));
				}
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());

				int opmode;
				if (read_only) {
					opmode = 1;
				} else {
					opmode = 0;
				}
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".OPMODE /{0}/", opmode);
				buff[i++] = ";GXDMY;@JVEND";
				com.exec(buff, true, false);

				// After exec, the opened model is looked up by directory and extension-less name,
				// and a null result is treated as a failed open with code 29.
				SxModel new_model = SxModel.getModel(this.getDir(), this.getFileNameNoExt());
				if (new_model == null) {
					throw SxException.createException(29);
				}

				return new_model;
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// モデルを開く
		/// </summary>
		/// <param name="read_only">閲覧モードで開く場合はtrue</param>
		/// <returns>開いたモデルのインスタンス</returns>
		public SxModel open(bool read_only)
		{
			// Passes a null password, which open treats the same as an empty one.
			return open(read_only, null);
		}

		/// <summary>
		/// IGESファイルを開く
		/// </summary>
		/// <param name="is_3d">3次元のIGESファイルを開く場合はtrue</param>
		/// <returns>開いたモデルのインスタンス</returns>
		public SxModel openIges(bool is_3d)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}
				// is_3d selects IGSMOD 3 and false selects 2; both use the same _import command
				// that open uses for other file types.
				int igsmod;
				if (is_3d) {
					igsmod = 3;
				} else {
					igsmod = 2;
				}
				return _import(igsmod);
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// This method has no viewer check and no logging of its own; it relies on open and
		/// openIges for both.
		/// </summary>
		private SxModel _import(int igsmod)
		{
			string[] buff = new string[10];
			SxSys.clear_str(buff);

			int i = 0;

			SxCom com = SxSys.getSxCom();

			buff[i++] = ";GXDMY;CNVDRW;IMPORT";
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileNameNoExt());
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());
			// FILTYP is the upper-cased extension without its dot, so ".igs" gives "IGS"; an
			// extension of a single character is sent as it stands.
			string igs_type = this.getExtension().ToUpper();
			if (igs_type.Length > 1) igs_type = igs_type.Substring(1);
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILTYP /{0}/", igs_type);
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".IGSMOD /{0}/", igsmod);
			buff[i++] = ";GXDMY;@JVEND";
			com.exec(buff, true, false);

			// The command itself returns no model; the result is whatever active_model the system
			// info reports after exec.
			return SxSys.getInf().active_model;
		}

		/// <summary>
		/// PS形式データのインポート
		/// </summary>
		/// <param name="checkdata">true:形状チェック, false:形状チェックせず</param>
		/// <returns>インポートしたモデル</returns>
		public SxModel openPS(bool checkdata)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}

				string ext = this.getExtension();
				if (ext != null) ext = ext.ToUpper();
				if (ext == ".X_T"
					|| ext == ".XMT_TXT"
					|| ext == ".X_B"
					|| ext == ".XMT_BIN"
					) {
					// checkdata true maps to mode 1 (DATACHK ON) and false to mode 2 (DATACHK
					// OFF); mode 0 is used only by the parameterless overload called from open.
					int check_data=2;
					if (checkdata) {
						check_data = 1;
					}
					return _importPS(check_data);
				}
				else {
					// Any other extension, including null, is refused with code 12.
					throw SxException.createException(12);
				}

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

		/// <summary>
		/// PS形式データのインポート
		/// </summary>
		/// <returns>インポートしたモデル</returns>
		private SxModel _importPS()
		{
			return _importPS(0);
		}

		/// <summary>
		/// PS形式データのインポート
		/// </summary>
		/// <param name="check_data">0：モデルファイルのみ、　1：形状チェックあり、　2：形状チェックなし</param>
		/// <returns>インポートしたモデル</returns>
		private SxModel _importPS(int check_data)
		{
			string[] buff = new string[10];
			SxCom com = SxSys.getSxCom();

			int i = 0;

			// Newdrawが残っていたら消す
			SxInfSys inf_sys = SxSys.getInf();
			// At most one unmodified, path-less default drawing is deleted, because the loop
			// breaks at the first match. The name compared depends on getLanguage: the localized
			// name when it returns 1, and NewDraw_1 otherwise.
			if (inf_sys.models != null && inf_sys.models.Length != 0) {
				for (int j = 0; j < inf_sys.models.Length; j++) {
					SxInfModel inf = inf_sys.models[j].getInf();
					if (SxSys.getLanguage() == 1) {
						if (inf.name == "新規図面1" && (inf.path == null || inf.path == "") && inf.is_modify == false) {
							inf_sys.models[j].delete();
							break;
						}
					}
					else {
						if (inf.name == "NewDraw_1" && (inf.path == null || inf.path == ""))
							if( inf.is_modify == false ) {
								inf_sys.models[j].delete();
								break;
							}
					}
				}
			}
			// 新規図面
			SxModel model = SxModel.createNew(null);
			// A new model is created and named after the file, and the active window is switched
			// with setDim(true), all before the import command is executed.
			model.setName(this.getFileNameNoExt());
			SxWindow.getActive().setDim(true);


			buff[i++] = ";GXDMY;PSTRAN;IMP";
			// With check_data 0 no DATACHK line is written. The buffer then holds at most ten
			// lines: the header, the optional DATACHK line and eight fixed lines.
			if (check_data == 1) {
				buff[i++] = ".DATACHK /ON /";
			} else if (check_data == 2) {
				buff[i++] = ".DATACHK /OFF/";
			}
			buff[i++] = ".FILENUM /  1/";					// 読込み選択数
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FNAME /{0}/", this.getFileName());			// 読込み先頭ファイル名(拡張子付き)
			buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());					// 読込みカレントディレクトリ名
			buff[i++] = ":";
			buff[i++] = ";ELM";
			buff[i++] = "@GO";
			buff[i++] = ";@JVEND";
			com.exec(buff, true, false);

			// The model is marked unmodified after the import, so the imported content is not
			// reported as a modification.
			model.setModify(false);

			return model;
		}


		/// <summary>
		/// 印刷する
		/// </summary>
		/// <param name="plot">プロットデバイスのインスタンス</param>
		/// <param name="passwd">パスワード(null または "" で設定無し)</param>
		public void print(SxInfPlot plot, string passwd)
		{
			try {
				// A null plot is refused with code 22 before the type check, so print(string) also
				// fails here whenever getInfDefPlot returns null.
				if (plot == null) {
					throw SxException.createException(22);
				}

				if (_inf.type != 2) {
					//図面のみ実行可能
					throw SxException.createException(12);
				}
				string[] buff=new string[30];
				SxCom com = SxSys.getSxCom();


				int i = 0;

				// 印刷パラメタ設定モードの設定
				buff[i++] = ";GXDMY;PLOT3;OUT;PSAV";
				// パラメタ設定分岐
				buff[i++] = ".KANRI /0/";
				// モデル絶対ファイルの指定
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());
				// プロットデバイス指定
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".PLOTNO /{0}/", plot.no);
				// 回転角度指定
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  /  {0}/", 0);
				// 選択数設定
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".SELCNT /  {0}/", 1);
				// 処理結果出力ファイル名-拡張子
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0} 1111111111111111/", this.getFileNameNoExt().Replace("/", "//"));
				// パスワードタイプの設定
				if (passwd == null || passwd == "") {
					// Unlike open, this password line carries a type digit: 0 followed by blanks
					// when no password is given, or 2 followed by the padded password, as in
					// ".PASSWD / 2 abc     /".
					buff[i++] = ".PASSWD / 0         /";
				} else {
					buff[i++] = string.Format(CultureInfo.InvariantCulture, ".PASSWD / 2 {0}/", passwd.PadRight(8, ' '));
				}
				// 隠線処理の有無
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".OPT1 /{0}/", 0);
				// 隠線処理中のエラー制限解除
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".OPT2 /{0}/", 0);
				// 出力数
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".OUTCNT /  {0}/", 1);
				// 装飾印刷（ハードフレーム・上部注釈・タイトル）
				buff[i++] = ".HFFLG /0/"; // プロットパラメタ1
				// 未使用
				buff[i++] = ".HFTCNT /1/"; // プロットパラメタ1
				// 未使用
				buff[i++] = ".POSIT /1/";		// プロットパラメタ1
				// 未使用
				buff[i++] = ".HFTXT0 / /";		// プロットパラメタ1
				// 未使用
				buff[i++] = ".HFTXT1 / /";		// プロットパラメタ1
				// 未使用
				buff[i++] = ".HFPNTX /5.000000/";	// プロットパラメタ1
				// 未使用
				buff[i++] = ".HFPNTY /5.000000/"; // プロットパラメタ1
				// 未使用
				buff[i++] = ".FONTNM / /";		// プロットパラメタ1
				// 未使用
				buff[i++] = ".SIZE /5.000000/";	// プロットパラメタ1
				// 一括処理開始
				buff[i++] = ":";
				buff[i++] = ";GXDMY;@JVEND";
				com.exec(buff, true, false);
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

		/// <summary>
		/// 印刷する(デフォルトのプロットデバイスで印刷)
		/// </summary>
		/// <param name="passwd">パスワード(null または "" で設定無し)</param>
		public void print(string passwd)
		{
			SxInfPlot device = SxInfPlot.getInfDefPlot();
			this.print(device, passwd);
		}

		/// <summary>
		/// ファイル情報詳細を取得
		/// </summary>
		/// <returns>ファイル情報詳細</returns>
		public SxInfFileModel getInfDetail()
		{
			try {
				// Builds the detailed info from the result of the base getInf; any failure is
				// logged and rethrown.
				return new SxInfFileModel(this.getInf());
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// プロットデバイスの取得
		/// </summary>
		/// <returns>プロットデバイスの配列</returns>
		internal SxInfPrint[] getInfPrintList()
		{
			try {
				SxInfFile file_inf = this.getInf();
				string ext = ".ICD";
				SxInfPrint[] plot_list = null;
				// The list is queried only for type-2 files whose extension equals .ICD ignoring
				// case; any other file returns null without running a command.
				if (file_inf.type == 2
					&& string.Equals(ext, this.getExtension(), StringComparison.CurrentCultureIgnoreCase)
					) {
					string[] buff = new string[15];
					string[] fname = new string[8];
					int j;
					// The name is split into eight chunks of at most 32 characters each, so a
					// 70-character name gives chunks of 32, 32 and 6, followed by five empty
					// strings.
					int remained = this.fname.Length;

					SxCom com = SxSys.getSxCom();

					// ファイル名を文字列に分解する必要があるので、少々手間がｗ
					for (j = 0; j < 8; j++) {
						if (remained > 32) {
							fname[j] = this.fname.Substring(j * 32, 32);
							remained -= 32;
						} else if (remained > 0) {
							fname[j] = this.fname.Substring(j * 32, remained);
							remained = 0;
						} else {
							fname[j] = "";
						}
					}
					// Names longer than 256 characters, which eight chunks cannot hold, are
					// refused after splitting but before any command is sent.
					if (this.fname.Length > 256) {
						// ファイル名が長すぎる
						throw SxException.createException(26);
					}

					int i = 0;
					buff[i++] = ";JVFIL2";
					buff[i++] = ".KIND 2 :";
					for (j = 0; j < 8; j++) { // ファイル名分繰り返す（最大 8*32 文字）
						// Each chunk is written as its own slash-delimited field, with its slashes
						// doubled and a space before the closing slash. The two header lines,
						// eight chunks and end line fill eleven of the fifteen slots.
						buff[i++] = string.Format(CultureInfo.InvariantCulture, "/{0} /", fname[j].Replace("/", "//"));
					}
					buff[i++] = ";@JVEND";

					com.exec(buff, true, false);

					// The parsed print devices are read back from SxCom after exec.
					plot_list = com.getInfPrintList();
				}
				return plot_list;

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

	}
}
