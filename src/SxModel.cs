/*
 * Wraps one open model, identified by model_id, and drives it by filling an array of command
 * strings, handing it to the shared SxCom object from SxSys.getSxCom(), then reading the result
 * back through one of that object's getters, so exec must always come before the getter. Static
 * members find models through SxSys.getInf(): the active one, the open list, or a match by path
 * and name. Instance members fetch wireframes, views, windows and print frames, save, export,
 * print, rename and create views. Many of them first call setActive so that the commands reach
 * this model's window, then setDim to choose the 3D (true) or 2D (false) side. The save and export
 * paths remember the active window and reactivate it afterwards. Most public members pass any
 * exception to SxException.writeLog and rethrow it.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// モデルクラス。
	/// </summary>
	/// <remarks>
	/// このクラスの使用法については、 <see cref="SxWindow"/> クラスも合わせて参照してください。
	/// <para>
	/// <b>例9 リダイレクトモード実行</b><br/>
	/// 図面を新規モデルへコピーする。<br/>
	/// <pre>
	/// SxModel model1 = SxModel.getActive();
	/// if(model1 == null){
	///   ...エラー処理...
	/// }
	/// SxModel model2 = SxModel.createNew(null);
	/// if(model2 == null){
	///  ...エラー処理...
	/// }
	///
	/// SxVS[] vslist = model1.getVSList();
	/// 
	/// for(int i = 0; i &lt; vslist.Length; i++){
	///    model1.setActive();
	///    SxInfVS inf = vslist[i].getInf();
	///    vslist[i].copy(model2);
	/// }
	/// 
	/// model2.setActive();
	/// </pre>
	/// </para>
	/// </remarks>
	public class SxModel
	{
		/// <summary>
		/// Identifier written into every command as the .MODEL or .NAME value, so each command is
		/// tied to this model. isEqual compares models by this value alone.
		/// </summary>
		internal int model_id;

		/// <summary>
		/// An object made here holds -1 until model_id is set internally. isEqual matches it only
		/// against another object that also holds -1.
		/// </summary>
		internal SxModel()
		{
			model_id = -1;
		}

		/// <summary>
		/// Copies only the identifier, so the new object and the argument address the same model.
		/// The argument is dereferenced and must not be null.
		/// </summary>
		internal SxModel(SxModel model)
		{
			model_id = model.model_id;
		}

		/// 指定されたモデルと同じモデルかを調べます。
		/// 
		/// <param name="model">[I/ ]モデルオブジェクト。<b>null</b>のときはfalseが戻る。</param>
		/// <returns>同じモデルの場合はtrue、違うときはfalse。</returns>
		/// 
		public bool isEqual(SxModel model)
		{
			// Two distinct SxModel objects with the same model_id count as equal. A null argument
			// short-circuits to false before model_id is read.
			if (model != null && model_id == model.model_id) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// テンプレートファイルが格納されているディレクトリのパスを得る。
		/// </summary>
		/// <returns>テンプレートファイルが格納されているディレクトリのパス。</returns>
		public static string getDirTemplate()
		{
			try {
				// When SxSys.isViewer() returns 1 and SxSys.check_viewer is set, the call is
				// refused with exception 33 before any command is built. Many mutating members
				// below repeat the same guard.
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				// Five slots are allocated and cleared by SxSys.clear_str, but only the first two
				// are filled. The remaining slots keep whatever clear_str left in them.
				string[] cmdbuf = new string[5];
				SxCom com = SxSys.getSxCom();

				SxSys.clear_str(cmdbuf);
				cmdbuf[0] = ";JVGDIR .NAME TEMPLATE :";
				cmdbuf[1] = ";@JVEND";

				// The second argument is true here, as in the other commands that open a file or
				// show messages. Query commands further down pass false.
				com.exec(cmdbuf, true);

				// The answer is read from com only after exec has run; calling getString first
				// would return whatever the previous command left behind.
				return com.getString();

			} catch (SxException e) {
				// Every failure is logged before being rethrown, so callers see the same exception
				// object that the command layer raised.
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 新規モデル作成。
		/// </summary>
		/// <param name="template">初期化時に登録するテンプレートファイルのパス(拡張子:igsm).<br />
		/// 初期化しない時は<b>null</b>を指定。</param>
		/// <returns>新規に作成したモデルのオブジェクト。</returns>
		public static SxModel createNew(string template)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				SxModel md = null;
				// Six slots cover both layouts. Without a template: [0] ";NEW;CLR", [1] ".MSG
				// /NO/", [2] ";@JVEND". With one, [1] through [5] are overwritten and the
				// terminator moves to [5].
				string[] cmdbuf = new string[6];
                SxSys.clear_str(cmdbuf);
                SxCom com = SxSys.getSxCom();
                int no = 0;
				
                // no is used only while building the three base entries. The template branch
                // writes fixed indexes and overwrites the ";@JVEND" at [2].
                cmdbuf[no++] = ";NEW;CLR";

				// メッセージ表示しない
				cmdbuf[no++] = ".MSG /NO/";

				cmdbuf[no++] = ";@JVEND";

				// An empty string is treated like null: no template is applied and message display
				// stays off.
				if (template != null && template != "") {
					// メッセージ表示
					cmdbuf[1] = ".MSG /YES/";

					// The template path is split into a bare name and a directory. For
					// "C:\tpl\base.igsm", fname is "base" and path is "C:\tpl", so the extension
					// never reaches the command.
					string fname = System.IO.Path.GetFileNameWithoutExtension(template);
					string path = System.IO.Path.GetDirectoryName(template);
					// Values sit between '/' delimiters, so any '/' inside a value is doubled
					// before it is inserted. Every later command that wraps user text in slashes
					// does the same.
					cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", fname.Replace("/", "//"));
					cmdbuf[3] = ".PASSWD /        /";
					cmdbuf[4] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", path.Replace("/", "//"));
	
					cmdbuf[5] = ";@JVEND";
				}

				com.exec(cmdbuf, true);

				// The new model is not returned by exec. It is read back as the active model from
				// system info, and null is returned when getInf gives no info.
				SxInfSys inf = SxSys.getInf();
				
				if (inf != null) {
					md = inf.active_model;
				}

				return md;
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// オープン済みのモデルのパスとモデル名を指定して、 <see cref="SxModel"/> オブジェクトを取得する。
		/// </summary>
		/// <param name="path">ファイルのパス。<b>null</b>の場合は""として扱われる。</param>
		/// <param name="name">モデル名</param>
		/// <returns>SxModel。対象となるモデルがない場合は、null。</returns>
		public static SxModel getModel(string path, string name)
		{
			try {
				// A null path becomes "" so that a model whose stored path is empty can still be
				// matched by name.
				string modelpath = null;
				SxModel ret = null;

				if (path == null) {
					modelpath = "";
				}
				else {
					modelpath = path;
				}

				SxInfSys inf_sys = SxSys.getInf();

				// With no open models the search is skipped and null is returned.
				if (inf_sys.models == null) {
					return null;
				}

				SxInfModel inf_md = null;

				// Linear search with case-insensitive comparison of both path and name. The first
				// match wins, and each step calls getInf on that model, which sends one command
				// per model examined.
				for (int i = 0; i < inf_sys.models.Length; i++) {
					inf_md = inf_sys.models[i].getInf();
					if (string.Compare(modelpath, inf_md.path, true) == 0 &&
						string.Compare(name, inf_md.name, true) == 0) {
						ret = inf_sys.models[i];
						break;

					}
				}

				return ret;

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// アクティブなモデルの <see cref="SxModel"/> オブジェクトを得る。
		/// </summary>
		/// <returns>SxModel。アクティブなウインドウがない場合は、null。</returns>
		public static SxModel getActive()
		{
			try {
				// The active model is taken from system info, not from a command of its own. Null
				// system info yields null.
				SxInfSys inf = SxSys.getInf();

				if (inf != null) {
					return inf.active_model;
				}

				return null;

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// オープン中のモデルの一覧を得る。
		/// </summary>
		/// <returns><see cref="SxModel"/> 配列。</returns>
		public static SxModel[] getModelList()
		{
			try {
				// Returns the models array held by system info as is; it is null when no models
				// are recorded there.
				return SxSys.getInf().models;
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// ワイヤーフレームを取得。
		/// </summary>
		/// <param name="name">ワイヤーフレームの名前。<br />
		/// 8文字を越えるとエラー。</param>
		/// <returns>取得したワイヤーフレームのオブジェクト。<br />
		/// 指定されたワイヤーフレームが無い場合は <b>null</b>。</returns>
		public SxWF getWF(string name)
		{
			try {
				string[] cmdbuf = new string[2];
				SxCom com = SxSys.getSxCom();

				// Names longer than 8 by SxSys.byteLeng are rejected with exception 26 before
				// anything is sent.
				if (SxSys.byteLeng(name) > 8) {
					throw SxException.createException(26);
				}

				// Requests a view with .SXDIM 3 by name. getVS sends the same command with .SXDIM
				// 2, and getGlobalWF sends it with a blank name.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGNVW .SXDIM 3 .MODEL {0} .NAME {1} :",
									  model_id, name.Replace("/", "//"));
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				// Returns null when the named wireframe does not exist, according to the member
				// documentation above.
				return com.getWF();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// ワイヤーフレームの一覧を取得。
		/// </summary>
		/// <returns>ワイヤーフレームオブジェクトの配列。<br />
		/// 個数が0の場合は <b>null</b>。</returns>
		public SxWF[] getWFList()
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[2];

				// Lists views with .VWMODE 3. getVSList sends the same command with .VWMODE 2 to
				// obtain face views instead.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGVWL .MODEL {0} .VWMODE 3 :", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getWFList();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルの全体ワイヤーフレームを取得。
		/// </summary>
		/// <returns>モデル全体のワイヤーフレームオブジェクト。<br />
		/// モデルが存在しない場合は <b>null</b>。</returns>
		public SxWF getGlobalWF()
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[2];

				// The name field is eight spaces rather than a name, which is how the whole-model
				// wireframe is requested. The width matches the 8-unit name limit in getWF.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGNVW .SXDIM 3 .MODEL {0} .NAME /        / :", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getWF();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 面表現を取得。
		/// </summary>
		/// <param name="name">面表現の名前。<br />
		/// ８文字を越えるとエラー。</param>
		/// <returns>取得した面表現のオブジェクト。<br />
		/// 指定された面表現が無い場合は <b>null</b>。</returns>
		public SxVS getVS(string name)
		{
			try {
				string[] cmdbuf = new string[2];
				SxCom com = SxSys.getSxCom();

				// Same 8-unit limit and exception 26 as getWF.
				if (SxSys.byteLeng(name) > 8) {
					throw SxException.createException(26);
				}

				// The .SXDIM 2 value is the only difference from the wireframe lookup. com.getVS
				// then reads the reply as a face view.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGNVW .SXDIM 2 .MODEL {0} .NAME {1} :",
									  model_id, name.Replace("/", "//"));
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getVS();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 面表現の一覧を取得。
		/// </summary>
		/// <returns>面表現オブジェクトの配列。<br />
		/// 個数が0の場合は <b>null</b>。</returns>
		public SxVS[] getVSList()
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[2];

				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGVWL .MODEL {0} .VWMODE 2 :", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getVSList();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルの全体面表現を取得。
		/// </summary>
		/// <returns>モデル全体の面表現オブジェクト。<br />
		/// モデルが存在しない場合は <b>null</b>。</returns>
		public SxVS getGlobalVS()
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[2];

				// Blank eight-space name, as in getGlobalWF, but with .SXDIM 2 so that the
				// whole-model face view is returned.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGNVW .SXDIM 2 .MODEL {0} .NAME /        /:", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getVS();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルに関する情報を取得。
		/// </summary>
		/// <returns><see cref="SxInfModel"/> オブジェクトの参照。</returns>
		public SxInfModel getInf()
		{
			try {
				// Five cleared slots, of which the command and its terminator use two.
				string[] cmdbuf = new string[5];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(cmdbuf);

				// Model information is requested by model_id. save, export and getModel all depend
				// on the path, name and is_read_only values read back here.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGMIF .NAME {0} :", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getInfModel();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルを保存。
		///
		/// <para>
		/// 変更されていなくても保存する。
		/// </para>
		/// </summary>
		/// <exception cref="SxException">モデルのデータがReadOnlyモードになっている場合。</exception>
		public void save()
		{
			try {
				SxWindow cur_win=null;

                // 対象のモデルを強制的にアクティブにする
                cur_win = SxWindow.getActive();
                // setActive throws exception 24 if this model has no window, so a model without a
                // window cannot be saved.
                setActive();

				string[] cmdbuf = new string[5];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(cmdbuf);

				// Information is read after activation. A read-only model is refused with
				// exception 23 before any save command is issued.
				SxInfModel inf = getInf();
				if (inf.is_read_only) {
					// モデルが ReadOnly状態の場合は、エラー
					throw (SxException.createException(23));
				}

				// A model with no stored path is saved with exec(..., false) and no .MSG /YES/. A
				// model with a path gets message display turned on and exec(..., true).
				if (inf.path == null || inf.path == "") {
					// When system info's mod_flg is 2, the SAVEMD;UPD sequence is used; any other
					// value selects SAVEO. The same split appears in both branches.
					if (SxSys.getInf().mod_flg == 2) {
						cmdbuf[0] = ";GXDMY;SAVEMD;UPD";
					}
					else {
						cmdbuf[0] = ";GXDMY;SAVEO";
					}
					cmdbuf[1] = ";@JVEND";

					com.exec(cmdbuf, false);

				}
				else {
					if (SxSys.getInf().mod_flg == 2) {
						cmdbuf[0] = ";GXDMY;SAVEMD;UPD .MSG /YES/";
					}
					else {
						cmdbuf[0] = ";GXDMY;SAVEO .MSG /YES/";
					}
					cmdbuf[1] = ";@JVEND";

					com.exec(cmdbuf, true);
				}

                // The previous window is reactivated only when the save succeeds. An exception
                // thrown above leaves this model's window active, because this restore step is not
                // in a finally block.
                if (cur_win != null)
                {
                    cur_win.setActive();
                }
            }
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルを別ファイル名で保存。
		///
		/// <para>
		/// 変更されていなくても保存する。
		/// </para>
		/// </summary>
		/// <param name="path">ファイルのパス。<br />
		/// <b>null</b>または""で、カレントパスへ保存。<br />
		/// 新規モデルで空文字を指定するとエラー。</param>
		/// <param name="fname">ファイル名。<br />
		/// <b>null</b>または""で、カレントファイル名へ保存。<br />
		/// 新規モデルで空文字を指定するとエラー。</param>
		/// <param name="comment">コメント。<br />
		/// 80文字以下。<br />
		/// <b>null</b>または""で、カレントで書かれたコメントを保存。</param>
		/// <param name="version">バージョン。<br />
		/// <b>0</b>の場合は、図面データのバージョン。<br />
		/// 図面サイズが0Byteの場合の保存時も図面データのバージョンで保存されます。</param>
		/// <param name="level">レベル。<br />
		/// <b>0</b>の場合は、図 面データのレベル。<br />
		/// 図面サイズが0Byteの場合の保存時も図面データのレベルで保存されます。</param>
		public void save(string path, string fname, string comment, int version, int level)
		{
			// Declared outside the try so that the finally block can still reactivate it after an
			// early exit or exception.
			SxWindow cur_win = null;

			try {
                // System info is captured first; its version and level become the defaults when
                // version is 0.
                SxInfSys inf_sys = SxSys.getInf();

                // アクティブウインドウの取得
                cur_win = SxWindow.getActive();
                
                // アクティブ化
                setActive();

				string[] cmdbuf = new string[10];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(cmdbuf);

				SxInfModel inf = getInf();

				string name = null;
				string dir = null;
				string cmnt = null;
				string option = null;

				// An empty path falls back to the model's current path. If the model has none,
				// exception 7 is thrown. An explicit path longer than 256 byteLeng units raises
				// exception 26.
				if (path == null || path == "") {
					dir = inf.path;
					if (dir == null || dir == "") {
						throw SxException.createException(7);
					}
				}
				else {
					if (SxSys.byteLeng(path) > 256) {
						throw SxException.createException(26);
					}
					dir = path;
				}

				// An empty file name falls back to the model name, or raises exception 8 if the
				// model has none. An explicit name is limited to 40 units.
				if (fname == null || fname == "") {
					name = inf.name;
					if (name == null || name == "") {
						throw SxException.createException(8);
					}
				}
				else {
					if (SxSys.byteLeng(fname) > 40) {
						throw SxException.createException(26);
					}
					name = fname;
				}

				// A ".icd" extension is removed without regard to case, so "Part.ICD" becomes
				// "Part". Other extensions stay part of the name.
				if (string.Compare(System.IO.Path.GetExtension(name), ".icd", true) == 0) {
					name = System.IO.Path.GetFileNameWithoutExtension(name);
				}

				// An empty comment becomes a single space so the .COMMENTx field is never empty.
				// Explicit comments are limited to 80 units.
				if (comment == null || comment == "") {
					cmnt = " ";
				}
				else {
					if (SxSys.byteLeng(comment) > 80) {
						throw SxException.createException(26);
					}
					cmnt = comment;
				}

				int ver;
				int lvl;
				
				// version 0 takes both version and level from system info, ignoring the level
				// argument. Any other version uses both arguments as given.
				if (version == 0) {
					ver = inf_sys.version;
					lvl = inf_sys.level;
				}
				else {
					ver = version;
					lvl = level;
				}

				// Versions below 5 are raised to 5 with level forced to 1. For example, version 3
				// with level 7 is saved as 5 and 1.
				if (ver < 5) {
					ver = 5;
					lvl = 1;
				}

				// 同名モデルがあれば保存ができないのでエラー
				SxModel md_tmp = getModel(dir, name);
				if (md_tmp != null && !this.isEqual(md_tmp)) {
					throw (SxException.createException(20));
				}

				// A read-only model may still be saved under a different path or name. Only saving
				// it over itself raises exception 23.
				if (inf.is_read_only &&
				  string.Compare(dir, inf.path, true) == 0 && string.Compare(name, inf.name, true) == 0) {
					// モデルが ReadOnly状態でかつ、保存先が同じ場合は、エラー
					throw (SxException.createException(23));
				}
				else if (string.Compare(dir, inf.path, true) == 0 &&
				    string.Compare(name, inf.name, true) == 0 &&
					      ver == inf_sys.version && lvl == inf_sys.level) {
					// パス、ファイル名、バージョン、レベルが同じ場合は
					// コメントのみをセットして保存する
					setComment(comment);
					save();
					// Returning here still runs the finally block, so the remembered window is
					// reactivated.
					return;
				}

				// Version and level are packed as two two-digit fields: version 5, level 1 gives
				// "0501"; version 12, level 3 gives "1203".
				option = string.Format(CultureInfo.InvariantCulture, "{0:d2}{1:d2}", ver, lvl);
				int no = 0;

				// mod_flg 2 selects SAVEMD;ADD. Otherwise SAVEAS;SAVE writes the model to the new
				// file.
				if (SxSys.getInf().mod_flg == 2) {
					cmdbuf[no++] = ";GXDMY;SAVEMD;ADD";
				}
				else {
					cmdbuf[no++] = ";GXDMY;SAVEAS;SAVE";
				}

				// Eight entries fill the ten-slot buffer. Name, directory and comment all have '/'
				// doubled because each sits between slash delimiters.
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", name.Replace("/", "//"));
				cmdbuf[no++] = ".PRTCT /0/";
				cmdbuf[no++] = ".PASSWD /        /";
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", dir.Replace("/", "//"));
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".COMMENTx /{0}/", cmnt.Replace("/", "//"));
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".SAVLVL /{0}/", option);
				cmdbuf[no++] = ";@JVEND";

				com.exec(cmdbuf, true);

			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
			finally {
				// Reactivation is attempted only while the window list is at least as long as the
				// remembered window's No. Any exception during it is swallowed so that it cannot
				// replace the exception already propagating.
				if (cur_win != null) {
    				try {
						SxWindow[] wins = SxWindow.getWindowList();
						if (wins != null && wins.Length >= cur_win.No) {
	    					cur_win.setActive();
	    				}
	    			}
    				catch (Exception) {
    				}
    			}
    		}
    	}

		/// <summary>
		/// モデルを別ファイルでエクスポートする。<br />
		///
		/// <para>
		/// </para>
		/// </summary>
		/// <param name="path">[I/ ]エクスポート対象のパス。</param>
		/// <param name="fname">[I/ ]ファイル名。空文字の場合はモデル名。</param>
		/// <param name="file_type">[I/ ]エクスポート形式。<br/>
		/// 設定可能な値は、<see cref="SysApiDef.EXP_DXF" />、<see cref="SysApiDef.EXP_IGES" />、<see cref="SysApiDef.EXP_MQUBE" />、<see cref="SysApiDef.EXP_DWG" />、
		/// <see cref="SysApiDef.EXP_DWF" />、<see cref="SysApiDef.EXP_DOS_GRID" />、<see cref="SysApiDef.EXP_DOS_MESH" />、<see cref="SysApiDef.EXP_STL_ASC" />、
		/// <see cref="SysApiDef.EXP_STL_BIN" />、<see cref="SysApiDef.EXP_VRML" />、<see cref="SysApiDef.EXP_ASY" />、
		/// <see cref="SysApiDef.EXP_PARASOLID_TEXT" />、<see cref="SysApiDef.EXP_PARASOLID_BINARY" />。
		/// </param>
		public void export(string path, string fname, int file_type)
		{
			// The viewer guard runs here as well as in the overload it calls, so it is checked
			// twice on this path.
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				throw (SxException.createException(33));
			}

			// Only file_type is set; every other export option keeps the value given by the
			// SxOptExport constructor.
			SxOptExport opt = new SxOptExport();
			opt.file_type = file_type;
			export(path, fname, opt);
		}

		/// <summary>
		/// モデルを別ファイルでエクスポートする。<br />
		///
		/// <para>
		/// </para>
		/// </summary>
		/// <param name="path">[I/ ]エクスポート対象のパス。</param>
		/// <param name="fname">[I/ ]ファイル名。空文字の場合はモデル名。</param>
		/// <param name="opt">[I/ ]エクスポート時設定オプション</param>
		public void export(string path, string fname, SxOptExport opt)
		{
			// カレントウインドウの取得
			SxWindow cur_win = SxWindow.getActive();

			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}
				
				SxCom com = SxSys.getSxCom();

                // Twenty slots leave room for the at most seven entries built below.
                string[] cmdbuf = new string[20];
				int no = 0;
				string name = null;
				// Index is the file type code. Slot 0 is empty and is excluded by the range check,
				// so valid codes run from 1 to 12. Each format string is padded to four
				// characters.
				string[] ftype = new string[]{"", "dxf ", "igs ", "bmi ", "dwg ", "dwf ", "dos ",
											"stl ", "stlm", "wrl ", "asy ", "stp ", "x_t "};

				//////// 引数チェック ////////

				// パス
				if (path == null || path == "") {
					// The export directory is mandatory here (exception 7) and limited to 256
					// units (exception 26). Unlike save, there is no fallback to the model's path.
					throw SxException.createException(7);
				}
				if (SxSys.byteLeng(path) > 256) {
					throw SxException.createException(26);
				}

				// ファイル名
				if (fname != null && fname != "") {
					name = fname;
				}
				else {
					// 名前指定無ければ、モデル名を使用する
					name = getInf().name;
				}

				if (SxSys.byteLeng(name) > 40) {
					throw SxException.createException(26);
				}

				// ファイル種類
				if (opt.file_type <= 0 || opt.file_type >= ftype.Length) {
					throw (SxException.createException(3));
				}

                // 対象のモデルをアクティブにする
				setActive();

                // モデルを対象とする
				if (opt.file_type >= 7 && opt.file_type <= 12) {
					setDim(true);
				}
				else if (opt.file_type != 2) {
					setDim(false);
				}

				// エクスポート実行 ※Parasolidは別指定
				if (opt.file_type == 12) {
					_exportPS(path, name, opt.ps_format, opt.ps_version,
							  opt.ps_color, opt.ps_transf, opt.ps_refer);
				}
				else {
					cmdbuf[no++] = ";GXDMY;CNVDRW;EXPORT";
					// Unlike save, name and directory are inserted here without doubling '/'.
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FILEx /{0}/", name);
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", path);
					// STL出力またはSTL(M)出力の場合は、角度分割と座標系を付加
					if (opt.file_type == 7 || opt.file_type == 8) {
						int sDiv = opt.stl_arc_div;
						int sCoord = 0;
						if (sDiv < 0) {
							sDiv = 0;
						}
						else if (sDiv > 360) {
							sDiv = 360;
						}
						// The flag is the inverse of stl_coord: true writes 0 and false writes 1.
						// Code 7 with stl_coord true and division 15 yields ".FILTYP /stl  0
						// 015/", the double space coming from the padded table entry.
						if (opt.stl_coord == false) {
							sCoord = 1;
						}

						cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FILTYP /{0} {1} {2:D3}/", ftype[opt.file_type], sCoord, sDiv);
					}
					else {
						cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FILTYP /{0}/", ftype[opt.file_type]);
					}

					// .IGSMOD is always written as 0 regardless of the chosen format.
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".IGSMOD /{0}/", 0);
					cmdbuf[no++] = ";GXDMY;@JVEND";

					// This exec call takes a third argument, false. The plain two-argument form is
					// used by most other commands in this class.
					com.exec(cmdbuf, true, false);
				}
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
			finally {
				// Same guarded reactivation as in save: skipped when the remembered window's No
				// exceeds the window count, with restore errors swallowed.
				if (cur_win != null) {
    				try {
						SxWindow[] wins = SxWindow.getWindowList();
						if (wins != null && wins.Length >= cur_win.No) {
	    					cur_win.setActive();
	    				}
	    			}
    				catch (Exception) {
    				}
    			}
    		}
    	}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルをParasolid中間ファイルにて、ファイルにエクスポートする。<br />
		/// </para>
		/// </summary>
        /// <param name="path">[I/ ]エクスポート対象のパス。</param>
		/// <param name="fname">[I/ ]ファイル名。空文字の場合はモデル名。</param>
        /// <param name="format">[I/ ]出力形式。<see cref="sxnet.SxOptExport"/>参照。</param>
        /// <param name="version">[I/ ]出力バージョン。</param>
        /// <param name="color">[I/ ]色情報。<b>true</b>のとき、色情報有り。</param>
        /// <param name="transf"> [I/ ]半透明化情報。<b>true</b>のとき、半透明化情報有り。</param>
        /// <param name="refer">[I/ ]リファレンス出力。<b>true</b>のとき、リファレンス出力有り。</param>
		private void _exportPS(string path, string fname, int format, int version, bool color, bool transf, bool refer)
		{
            // Both tables are indexed by format 0..3. ext supplies the file extension and des_fmt
            // the command value, each padded to eight characters.
            string[] ext = new string[]{".x_t", ".xmt_txt", ".x_b", ".xmt_bin"};
            string[] des_fmt = new string[]{"X_T     ", "TXT     ", "X_B     ", "BIN     "};

			SxCom com = SxSys.getSxCom();
			string[] cmdbuf = new string[20];
			int no = 0;
			string name = null;

			//////// 引数チェック ////////

			// パス
			if (path == null || path == "") {
				throw SxException.createException(7);
			}
			if (SxSys.byteLeng(path) > 256) {
				throw SxException.createException(26);
			}

			// 出力形式 (適した値か判定)
			if ((format < 0) || (format > 3)) {
				throw (SxException.createException(3));
			}

			// 出力バージョン (8未満の場合、エラー)
			if (version < 8) {
				throw SxException.createException(3);
			}

			// ファイル名
			name = fname + ext[format];

			if (SxSys.byteLeng(name) > 64) {
				throw SxException.createException(26);
			}

			//////// 準備（下準備） ////////

			SxWindow cd = getWindow();
			if (cd == null) {
				throw SxException.createException(24);
			}
			cd.setDim(true);

			//////// エクスポート実行 ////////
            cmdbuf[no++] = ";PSTRAN;EXP";
			cmdbuf[no++] = "@GO";
			cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FNAME /{0}/",name);
			cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/",path);
			cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".FORMAT /{0}/",des_fmt[format]);
			// Padding keeps the version field eight characters wide: version 12 gives "V12.0   "
			// and version 9 gives "V9.0    ".
			if (version >= 10) {
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".VERSION /V{0}.0   /",version);
			}
			else {
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".VERSION /V{0}.0    /",version);
			}
			// The YES/NO values for color, transparency and reference are padded to eight
			// characters, like the format and version fields.
			if (color) {
				cmdbuf[no++] = ".COLOR /YES     /";
			}
			else {
				cmdbuf[no++] = ".COLOR /NO      /";
			}
			if (transf) {
				cmdbuf[no++] = ".TRANSF /YES     /";
			}
			else {
				cmdbuf[no++] = ".TRANSF /NO      /";
			}
			if (refer) {
				cmdbuf[no++] = ".REFER /YES     /";
			}
			else {
				cmdbuf[no++] = ".REFER /NO      /";
			}
			cmdbuf[no++] = ":";
			cmdbuf[no++] = ";GXDMY;@JVEND";
			
			// Uses the same three-argument exec as the other export path. This private method has
			// no catch of its own, so the caller's handlers log any failure.
			com.exec(cmdbuf,true,false);
		}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルのウインドウオブジェクトを取得する。<br />
		/// ウインドウオブジェクトを介して、対象ウインドウのデータを操作する。<br />
		/// 
		/// 詳しくは、<see cref="SxModel"/>同様サンプルコードとSDK付属の<![CDATA[[APIマニュアル]]]>を参照してください。
		/// </para>
		/// </summary>
		/// <returns><see cref="SxWindow"/> オブジェクトの参照。</returns>
		public SxWindow getWindow()
		{
			try {
				string[] cmdbuf = new string[2];
				SxCom com = SxSys.getSxCom();

				// Requests the window for this model with view and wireframe set to 0, and
				// com.getWindow reads the result.
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPD .MODEL {0} .VS 0 .WF 0", model_id);
				cmdbuf[1] = ";@JVEND";

				com.exec(cmdbuf, false);

				return com.getWindow();
			} catch (SxException e) {
				// An internal code of 15 in ircode[1] is replaced by exception 24 and is not
				// logged here; all other SxExceptions are logged. setActive, delete and _exportPS
				// therefore see exception 24 when a model has no window.
				if (e.ircode[1] == 15) {
					e = SxException.createException(24);
				}
				else {
					SxException.writeLog(e);
				}
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルが持つ印刷情報の取得。<br />
		/// 
		/// <para>
		/// </para>
		/// </summary>
		/// <returns>枠情報の配列（ <see cref="SxInfPrint"/> ）。</returns>
		public SxInfPrint[] getInfPrintList()
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[2];


				// SX モデリング呼出し指示文生成
				cmdbuf[0] = string.Format(CultureInfo.InvariantCulture, ";JVGDIL .MODEL {0} :",
									  model_id);
				cmdbuf[1] = ";@JVEND";

				// モデリング呼出し
				com.exec(cmdbuf, false);

				return com.getInfPrintList();

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 指定した枠を指定したプロッタへ印刷。<br />
		///
		/// <para>
		/// 指定した枠の枠情報、および印刷情報にあるプロッタ名とプロット名を使用して印刷する。<br />
		/// 印刷情報にプロッタ名の指定がない場合は、<see cref="sxnet.SxInfPlot"/> オブジェクトで指定する。
		/// </para>
		/// </summary>
		/// <param name="no">[I/ ]枠No。詳しくは<see cref="SxInfPrint.no"/>を参照。</param>
		/// <param name="plot"><see cref="SxInfPlot"/> オブジェクトの参照。</param>
		public void print(int no, SxInfPlot plot)
		{
			try {
				SxCom com = SxSys.getSxCom();
				// Selection count is fixed at 1, so each call prints exactly one frame.
				int slidx = 1;
				int no2 = 0;
				string[] cmdbuf = new string[30];

				// A null plot raises exception 22. print(int) passes the default plot, so a
				// missing default plotter surfaces here as the same exception.
				if (plot == null) {
					throw SxException.createException(22);
				}

                // Activation and the switch to 2D happen before the frame number is checked, so an
                // out-of-range number still leaves this model active.
                setActive();
    			setDim(false);

				// Frame numbers run from 1 to 16; anything else raises exception 3.
				if (no <= 0 || no > 16) {
					throw (SxException.createException(3));
				}

				cmdbuf[no2++] = ";PLOT3;OUT;AREA;LST";
				// Numbers are zero-padded to fixed widths: frame 3 becomes ".AREA /03/", angle 0
				// becomes "000", and the output count becomes "001".
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".SELCNT /{0:d2}/",slidx);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".AREA /{0:d2}/",no);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  /{0:d3}/",0);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".OUTCNT /{0:d3}/",1);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".OPT1 /{0:d1}/",0);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".OPT2 /{0:d1}/",0);
				// Only the plotter number is taken from plot. The header, footer and font fields
				// below are fixed values sent with every print.
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".PLOTNO /{0}/",plot.no);
				cmdbuf[no2++] = ".HFFLG /0/";
				cmdbuf[no2++] = ".HFTCNT /1/";
				cmdbuf[no2++] = ".POSIT /1/";
				cmdbuf[no2++] = ".HFTXT0 / /";
				cmdbuf[no2++] = ".HFTXT1 / /";
				cmdbuf[no2++] = ".HFPNTX /5.000000/";
				cmdbuf[no2++] = ".HFPNTY /5.000000/";
				cmdbuf[no2++] = ".FONTNM / /";
				cmdbuf[no2++] = ".SIZE /5.000000/";
				cmdbuf[no2++] = ":";
				cmdbuf[no2++] = ";@JVEND";

				com.exec(cmdbuf, true);

			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 指定した枠を標準プロッタへ印刷。<br />
		/// </summary>
		/// このメソッドは、<see cref="print(int, SxInfPlot)"/> と同じ機能で、<b>SxInfPlot</b>を<b>null</b>で指定したものと同じです。
		/// <param name="no">[I/ ]枠No。詳しくは<see cref="SxInfPrint.no"/>を参照。</param>
		public void print(int no)
		{
			// The default plot is fetched and passed on unchanged; if it is null, the two-argument
			// overload raises exception 22.
			SxInfPlot plot = SxInfPlot.getInfDefPlot();
			print(no, plot);
		}

		/// <summary>
		/// 指定した枠を指定したプロッタへ印刷。<br />
		///
		/// <para>
		/// 指定した枠の印刷バッファを、印刷バッファ情報、および印刷情報にあるプロッタ名とプロット名を使用して印刷する。<br />
		/// 印刷情報にプロッタ名の指定がない場合は、<see cref="sxnet.SxInfPlot"/> オブジェクトで指定する。
		/// </para>
		/// </summary>
		/// <param name="inf">[I/ ]印刷バッファ情報オブジェクトの参照。</param>
		/// <param name="plot"><see cref="SxInfPlot"/> オブジェクトの参照。<br />
		/// <b>null</b>を指定すると印刷情報に指定されたプロッタへ印刷。</param>
		public void print(SxInfPrint inf, SxInfPlot plot)
		{
			try {
				SxCom com = SxSys.getSxCom();
				int no2 = 0;
				string[] cmdbuf = new string[30];
				string size;

				// plot is checked before inf, so with both null the caller gets exception 22, not
				// exception 3.
				if (plot == null) {
					throw SxException.createException(22);
				}

				if (inf == null) {
					throw (SxException.createException(3));
				}

                setActive();
    			setDim(false);

				// Prints from the display path (OUT;DSP) using the size, dimensions and scale
				// stored in inf, instead of selecting a frame by number.
				cmdbuf[no2++] = ";PLOT3;OUT;DSP;@GO";
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".SLIDX /{0:d4}/",1);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".ANGLE  /{0:d3}/",0);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".FMINF /{0}/", " ");

				size = inf.size;

				// Every size except "XY" gets an orientation word chosen by SxSys.getLanguage():
				// "A3" vertical becomes "A3 縦" when the language is 1 and "A3 Lg" otherwise;
				// horizontal uses 横 or Si.
				if (size != "XY") {
					if (inf.vertical) {
						if (1 == SxSys.getLanguage()) {
							size += " 縦";
						}
						else {
							size += " Lg";
						}
					}
					else {
						if (1 == SxSys.getLanguage()) {
							size += " 横";
						}
						else {
							size += " Si";
						}
					}
				}

				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".PSIZE /{0}/",size);
				// The stored paper dimensions dinfo[0] and dinfo[1] are written with six decimals,
				// so 420 becomes "420.000000 ".
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".PSIZX /{0:f6} /",inf.dinfo[0]);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".PSIZY /{0:f6} /",inf.dinfo[1]);

				// A negative stored scale dinfo[2] is sent as AUTO; otherwise it is written with
				// eight decimals, so 0.5 becomes "0.50000000".
				if (inf.dinfo[2] < 0) {
					cmdbuf[no2++] = ".SCALE  /AUTO           /";
				}
				else {
					cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".SCALE /{0:f8}/",inf.dinfo[2]);
				}

				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".OUTCNT /{0}/",1);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".OPT2 /{0:d1}/",0);
				cmdbuf[no2++] = string.Format(CultureInfo.InvariantCulture, ".PLOTNO /{0}/",plot.no);
				cmdbuf[no2++] = ".HFFLG /0/";
				cmdbuf[no2++] = ".HFTCNT /1/";
				cmdbuf[no2++] = ".POSIT /1/";
				cmdbuf[no2++] = ".HFTXT0 / /";
				cmdbuf[no2++] = ".HFTXT1 / /";
				cmdbuf[no2++] = ".HFPNTX /5.000000/";
				cmdbuf[no2++] = ".HFPNTY /5.000000/";
				cmdbuf[no2++] = ".FONTNM / /";
				cmdbuf[no2++] = ".SIZE /5.000000/";
				cmdbuf[no2++] = ":";
				cmdbuf[no2++] = ";@JVEND";

				com.exec(cmdbuf, true);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 指定した枠を標準プロッタへ印刷。<br />
		///
		/// </summary>
		/// このメソッドは、<see cref="print(sxnet.SxInfPrint, sxnet.SxInfPlot)"/> と同じ機能で、<b>SxInfPlot</b>を<b>null</b>で指定したものと同じです。
		/// <param name="inf">[I/ ]枠情報オブジェクトの参照。</param>
		public void print(SxInfPrint inf)
		{
			// Mirrors print(int): the default plot is looked up and a null result surfaces as
			// exception 22 inside the two-argument overload.
			SxInfPlot plot = SxInfPlot.getInfDefPlot();
			print(inf, plot);
		}

		/// <summary>
		/// モデルの順番で、プロット件で指定されたプロッタへ印刷。<br />
		/// このメソッドはモデルが持つすべての印刷情報（枠）を標準設定プロッタで印刷します。
		/// このメソッドは、下記と同じ動作を行います。
		/// <code>
		///   SxInfPrint[] inf_list;
		///   SxModel md;
		///   int i;
		///
		///   md = SxModel.getActive();
		///   inf_list = md.getInfPrintList();
		///   for (i=0;i&lt;inf_list.Length;i++){
		///      md.print(inf_list[i]);
		///   }
		/// </code>
		/// <para>
		/// 例：<br />
		/// <code>
		///   SxModel md = SxModel.getActive();
		///   if (md == null) {
		///      ... エラー処理 ...
		///   }
		///   md.print();
		///   
		///   ・モデルの印刷情報をすべて印刷する。
		/// </code>
		/// </para>
		/// </summary>
		public void print()
		{
			// The frame list and default plot are fetched before any printing; a null list raises
			// exception 21 and a null plot raises exception 22.
			SxInfPrint[] inf_list = getInfPrintList();
			SxInfPlot plot = SxInfPlot.getInfDefPlot();

			if (inf_list == null) {
				throw SxException.createException(21);
			}

			if (plot == null) {
				throw SxException.createException(22);
			}

			// Frames are printed in list order, one command each, by their no values. Each call
			// activates the model again and switches to the 2D side.
			for (int i=0;i<inf_list.Length;i++){
				print(inf_list[i].no, plot);
			}
		}

		/// <summary>
		/// モデル名を指定する。
		/// </summary>
		/// <param name="name">指定したいモデル名(<b>null</b>不可)(最大半角40文字)</param>
		public void setName(string name)
		{
 			try {
 				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
 					throw (SxException.createException(33));
 				}

 				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[4];
				// The escaped copy is built before validation, so the length check measures the
				// unescaped name.
				string buf = name.Replace("/", "//");

				// Names over 40 units raise exception 26. A name made only of spaces, or an empty
				// one, raises exception 3.
				if (SxSys.byteLeng(name) > 40) {
					throw SxException.createException(26);
				}

				if (name.Replace(" ", "") == "") {
					throw (SxException.createException(3));
				}

				// Name, comment and modify flag all use this JVUMDL command with the value on its
				// own slot; .KIND 0 selects the name, 1 the comment and 2 the modify flag.
				cmdbuf[0] = ";GXDMY;JVUMDL";
				cmdbuf[1] = string.Format(CultureInfo.InvariantCulture, "/{0}/", buf);
				cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ".KIND 0 .MODEL {0} :", model_id);
				cmdbuf[3] = ";@JVEND";

				com.exec(cmdbuf, false);
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルのコメントを指定する。
		/// </summary>
		/// <param name="comment">指定したいコメント<br />
		/// <b>null</b>指定時は空白にする(最大80文字)</param>
		public void setComment(string comment)
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[4];

				string buf;

				// Null or empty becomes a single space so the value between the slashes is never
				// empty. Other comments are limited to 80 units and have '/' doubled.
				if (comment == null || comment == "") {
					buf = " ";
				}
				else {
					if (SxSys.byteLeng(comment) > 80) {
						throw SxException.createException(26);
					}
					buf = comment.Replace("/", "//");
				}

				cmdbuf[0] = ";GXDMY;JVUMDL";
				cmdbuf[1] = string.Format(CultureInfo.InvariantCulture, "/{0}/", buf);
				cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ".KIND 1 .MODEL {0} :", model_id);
				cmdbuf[3] = ";@JVEND";

				com.exec(cmdbuf, false);
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルを閉じる。<br />
		/// </para>
		/// </summary>
		/// <exception cref="SxException">モデルの保存に失敗した場合（ユーザーキャンセルを除く）。</exception>
		public void close()
		{
			// Passes ask as true, so closing through this overload behaves the same as delete().
			delete(true);
		}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルを閉じる。<br />
		/// 保存するかどうかを確認ダイアログを出すかどうかの指定はしません。
		/// </para>
		/// </summary>
		public void delete()
		{
			delete(true);
		}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルを閉じる。<br />
		/// </para>
		/// </summary>
		/// <param name="ask">[I/ ]保存するかどうかの確認ダイアログを出すかどうかの指定。</param>
		public void close(bool ask)
		{
			delete(ask);
		}

		/// <summary>
		/// モデリングから呼び出し。<br />
		/// 
		/// <para>
        /// モデルを閉じる。<br />
		/// </para>
		/// </summary>
		/// <param name="ask">[I/ ]保存するかどうかの確認ダイアログを出すかどうかの指定。</param>
		public void delete(bool ask)
		{
			try {
				// Closing goes through the model's window. getWindow raises exception 24 when
				// there is none, so the null test only covers a null returned without an
				// exception.
				SxWindow cd = getWindow();
				if (cd != null) {
					cd.delete(ask);
				}
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルを強制的にアクティブ化する。
		/// </summary>
		/// <returns>このモデルに含まれる最初に見つかったウインドウオブジェクト</returns>
		public SxWindow setActive()
		{
			try {
				// The window found by getWindow is activated and returned. A null window raises
				// exception 24, so callers that ignore the return value still rely on this
				// throwing when there is nothing to activate.
				SxWindow win = getWindow();
				if (win != null) {
					win.setActive();
				}
				else {
					throw SxException.createException(24);
				}
				return win;
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルの修正フラグをセットする。
		/// </summary>
		/// <param name="modify">modify = true の場合はモデルが修正されたとして
		/// SACFが発行される。</param>
		internal void setModify(bool modify)
		{
			try {
				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[4];
				
				// Same JVUMDL command as setName and setComment, with .KIND 2 and the value /ON/
				// or /OFF/.
				cmdbuf[0] = ";GXDMY;JVUMDL";
				if (modify) {
					cmdbuf[1] = "/ON/";
				}
				else {
					cmdbuf[1] = "/OFF/";
				}

				cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ".KIND 2 .MODEL {0} :", model_id);
				cmdbuf[3] = ";@JVEND";

				com.exec(cmdbuf, false);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// ワイヤーフレームを新規作成して3Dモデルとして描く。
		/// </summary>
		/// <param name="name">ワイヤーフレーム名(8文字以下)<br />
		/// <b>null</b>指定、または空白文字の場合は新規作成と同時にモデリングのワイヤーフレーム名が設定される</param>
		/// <returns>newした <see cref="SxWF"/> オブジェクト、失敗した場合は <b>null</b>。</returns>
		public SxWF createWF(string name)
		{
			// Declared outside the try so that the finally block can delete the newly created
			// window when creation fails.
			SxWindow cd = null;
			SxWF ret = null;

			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[3];

				// The model is activated, then a new window is created from its window and
				// switched to the 3D side before the command runs in it.
				setActive();
				
				cd = getWindow().create();
				cd.setDim(true);

				cmdbuf[0] = "STRUCT;CRT;NEWOPEN";		// 形状指定

				// 座標作成専用↓
				if (name == null || name == "") {
					cmdbuf[0]+= ";AUTO";				// オート指定（座標を含まない時）
				}
				else {
					if (SxSys.byteLeng(name) > 8) {
						throw SxException.createException(26);
					}
					if (name.Replace(" ", "") == "") {
						throw (SxException.createException(3));
					}

					string temp = name.Replace("/", "//");
					cmdbuf[0]+= string.Format(CultureInfo.InvariantCulture, ";SPEC .STRCT /{0}/ :",temp);
				}
				// 座標作成専用↑

				cmdbuf[1] = ";@GO;@GO";
				cmdbuf[2] = ";@JVEND";

				com.exec(cmdbuf, false);

				// The new wireframe is read from the info of the window created above, not by
				// name.
				SxInfWindow inf = cd.getInf();

				// Clearing cd after success keeps the finally block from deleting the window. Any
				// exception before this point leaves cd set, and the window is deleted.
				cd = null;			// cd.delete()しない

				ret = inf.wf;

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			} finally {
				if (cd != null) {
					cd.delete();
				}
			}

			return ret;
		}

		/// <summary>
		/// 面表現を新規作成して3Dモデルとして描く。
		/// </summary>
		/// <param name="name">面表現名(8文字以下)<br />
		/// <b>null</b>指定時、または空白文字の場合は新規作成と同時にモデリングの面表現名が設定される。<br/>
		/// 不正名の場合は面表現名は作られない。</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト、失敗した場合は <b>null</b>。</returns>
		public SxVS createVS(string name)
		{
			SxWindow cd = null;
			SxVS vs = null;
			// nrml becomes true only after every step has succeeded; the finally block uses it to
			// decide whether to undo.
			bool nrml = false;

			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[3];

				// As in createWF, the model is activated and a new window is created from its
				// window, but this one is switched to the 2D side.
				setActive();
				cd = getWindow().create();
				cd.setDim(false);
				
        		cmdbuf[0] = ";KCREAT;CRT;@GO";
				cmdbuf[1] = "@JVEND";
				
				com.exec(cmdbuf, false);
	
				// The created view is read from the new window's info. A non-empty name is then
				// applied through SxVS.setName; otherwise the default name stays.
				vs = cd.getInf().vs;
				if (name != null && name != "") {
					vs.setName(name);
				}

				nrml = true;
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			} finally {
				// On any failure, the view (if one was obtained) and the window are deleted before
				// the exception leaves the method.
				if (!nrml) {
					if (vs != null) {
						vs.delete();
					}
					if (cd != null) {
						cd.delete();
					}
					vs = null;
				}
			}
			return vs;
		}

		/// <summary>
		/// 平面図の面表現を新規作成して3Dモデルとして描く。
		/// </summary>
		/// <param name="viewtype">平面図の作成する図 (1～6)<br />
		/// <see cref="SxVS.VIEW_AXO"/>、<see cref="SxVS.VIEW_XY"/>、<see cref="SxVS.VIEW_YZ"/>、<see cref="SxVS.VIEW_ZX"/>、<see cref="SxVS.VIEW_YX"/>、<see cref="SxVS.VIEW_ZY"/></param>
		/// <param name="distno">既存面表現からのカメラ位置を指定する場合(1～5)<br />
		/// <see cref="SxVS.DIST_00"/>:現在と同じ<br />
		/// <see cref="SxVS.DIST_01"/>:視点方向2倍<br />
		/// <see cref="SxVS.DIST_02"/>:視点方向0.5倍<br />
		/// <see cref="SxVS.DIST_03"/>:視点方向1.414倍<br />
		/// <see cref="SxVS.DIST_04"/>:視点方向0.707倍<br />
		/// distノ指定を省略した場合は<see cref="SxVS.DIST_03"/>が指定される。</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト</returns>
		public SxVS createVSView(int viewtype, int distno)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				// Mode 0 selects the view by a distance number; dist is unused and passed as 0.
				return createVSView(0, viewtype, distno, 0, null);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 平面図の面表現を新規作成して3Dモデルとして描く。
		/// </summary>
		/// <param name="viewtype">平面図の作成する図 (1～6)<br />
		/// <see cref="SxVS.VIEW_AXO"/>、<see cref="SxVS.VIEW_XY"/>、<see cref="SxVS.VIEW_YZ"/>、<see cref="SxVS.VIEW_ZX"/>、<see cref="SxVS.VIEW_YX"/>、<see cref="SxVS.VIEW_ZY"/></param>
		/// <param name="dist">ワールド座標系での現在の視点から焦点までの距離を指定する場合<br />
		/// <b>dist</b>ノ指定を省略した場合は<see cref="SxVS.DIST_03"/>が指定される。</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト</returns>
		public SxVS createVSView(int viewtype, double dist)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				// Mode 1 uses the explicit distance; the distance number is passed as 1 and is not
				// read in this mode.
				return createVSView(1, viewtype, 1, dist, null);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 平面図の面表現を新規作成して3Dモデルとして描く。
		/// </summary>
		/// <param name="viewtype">平面図の作成する図 (1～6)<br />
		/// <see cref="SxVS.VIEW_AXO"/>、<see cref="SxVS.VIEW_XY"/>、<see cref="SxVS.VIEW_YZ"/>、<see cref="SxVS.VIEW_ZX"/>、<see cref="SxVS.VIEW_YX"/>、<see cref="SxVS.VIEW_ZY"/></param>
		/// <param name="pos">押した（押されたと想定して）ワールド座標系での位置</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト</returns>
		public SxVS createVSView(int viewtype, SxPos pos)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				// Mode 2 places the view at a picked position; the distance values are not read in
				// this mode.
				return createVSView(2, viewtype, 1, 0, pos);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// Shared body of the three public overloads. mode 0 uses dist_no, mode 1 uses dist and
		/// mode 2 uses pos. It has no catch of its own, so the public callers log any failure.
		/// </summary>
		private SxVS createVSView(int mode, int viewtype, int dist_no, double dist, SxPos pos)
		{
			SxCom com = SxSys.getSxCom();
			string[] cmdbuf = new string[4];
			string name;
			SxVS vs = null;

			// viewtype must be 1..6 (exception 3); the view name is then derived from it with
			// SxVS.getViewName.
			if (viewtype <1 || viewtype >6) {
				throw (SxException.createException(3));
			}

			name = SxVS.getViewName(viewtype);

			setActive();
			getWindow().setDim(false);

			// If a view with that name already exists, it is activated and returned and no command
			// is sent.
			SxVS vs_tmp = getVS(name);
			if (vs_tmp != null) {			// 存在していたらそれを返す
				vs_tmp.setActive();
				vs = vs_tmp;
			}
			else {
				cmdbuf[0] = ";VWBASE";
				// Modes 0 and 1 use ";SETDEF". The existing views of Type 2 are counted, stopping
				// at two. A distance is appended only when at most one such view exists.
				if (mode == 0 || mode == 1) {
					cmdbuf[0] += ";SETDEF";
					// 最初に面表現を作った場合は視点移動
					SxVS[] ary = getVSList();
					int i;
					int sum = 0;

					for (i=0;i<ary.Length;i++) {
						if (ary[i].Type == 2) {
							sum++;
							if (sum >= 2) {
								break;
							}
						}
					}
					if (sum <= 1) {
						if (mode == 0) {
							// dist_no is validated only on this path. With two or more Type 2
							// views, an out-of-range dist_no is accepted and ignored. Within
							// range, dist_no 4 appends ";A03".
							if (dist_no <1 || dist_no >5) {
								throw (SxException.createException(3));
							}

							cmdbuf[0] += string.Format(CultureInfo.InvariantCulture, ";A0{0}",dist_no-1);
						}
						else {
							// Mode 1 appends ";A05" followed by the distance, formatted with the
							// invariant culture's default numeric format.
							cmdbuf[0] += string.Format(CultureInfo.InvariantCulture, ";A05 .VWFRXY {0}", dist);
						}
					}
					cmdbuf[2] = ";@GO";
				}
				else {
					// Mode 2 uses ";SETFRE" and a position hit at z 0.0: x 10 and y -2.5 give "X
					// 10.00000000 Y -2.50000000".
					cmdbuf[0] += ";SETFRE";
					cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z 0.0,",
						     				pos.x, pos.y);
				}

				// viewtype does not map one-to-one onto the command code: 2 becomes VW03, 3
				// becomes VW04, and 4 becomes VW02, while 1, 5 and 6 keep their own numbers.
				switch (viewtype) {
					case 1:
						cmdbuf[1] = ";VW01";
						break;
					case 4:
						cmdbuf[1] = ";VW02";
						break;
					case 2:
						cmdbuf[1] = ";VW03";
						break;
					case 3:
						cmdbuf[1] = ";VW04";
						break;
					case 5:
						cmdbuf[1] = ";VW05";
						break;
					case 6:
						cmdbuf[1] = ";VW06";
						break;
				}

				cmdbuf[3] = ";@JVEND";

				// The four entries go out in order: base command with mode, view code, go or
				// position, terminator.
				com.exec(cmdbuf, false);

				// The result is looked up again by the derived name, so it is null if no view with
				// that name was created.
				vs = getVS(name);
			}
			return vs;
		}

		/// <summary>
		/// ローカルビューを新規作成して平書き2Dモデルとして描く。<br />
		/// ※離散点バイナリ面表現の時はエラー
		/// </summary>
		/// <param name="name">ローカルビュー名(最大30文字)</param>
		/// <param name="pos">配置する位置</param>
		/// <param name="angle">ローカルビューの傾き（deg）(0～360)</param>
		/// <param name="scale">尺度</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト</returns>
		/// <exception cref="SxException">失敗した場合</exception>
		public SxVS createVSLocalView(string name, SxPos pos, double angle, double scale)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				SxCom com = SxSys.getSxCom();
				string[] cmdbuf = new string[4];

				// Activation and the switch to 2D happen before the name checks, so a rejected
				// name still leaves this model active.
				setActive();
				getWindow().setDim(false);
				
				// The check allows at most 8 byteLeng units and raises exception 26 beyond that. A
				// blank name raises exception 3.
				if (SxSys.byteLeng(name) > 8) {
					throw SxException.createException(26);
				}

				if (name.Replace(" ", "") == "") {
					throw (SxException.createException(3));
				}
				string llname = name.Replace("/", "//");

				cmdbuf[0] = ";VWLOCL;LCLSET";
				// The name is escaped; the angle is written with the default numeric format as
				// .LCLANG, and the scale sits between slashes.
				cmdbuf[1] = string.Format(CultureInfo.InvariantCulture, ".LCLNAM /{0}/ .LCLANG {1} .LCLSCL /{2}/ :",
										llname, angle, scale);
				cmdbuf[2] = string.Format(CultureInfo.InvariantCulture, ";@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",
										pos.x, pos.y);
				
				cmdbuf[3] = ";@JVEND";

				com.exec(cmdbuf, false);

				// The new view is looked up with the unescaped name.
				return getVS(name);
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// ローカルビューを新規作成して平書き2Dモデルとして描く。<br />
		/// ※離散点バイナリ面表現の時はエラー
		/// </summary>
		/// <param name="name">ローカルビュー名(最大30文字)</param>
		/// <param name="pos">配置する位置</param>
		/// <param name="angle">ローカルビューの傾き（rad）(0～2.0PI)</param>
		/// <param name="scale">尺度</param>
		/// <returns>newした <see cref="SxVS"/> オブジェクト</returns>
		/// <exception cref="SxException">失敗した場合</exception>
		public SxVS createVSLocalViewRad(string name, SxPos pos, double angle, double scale)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				throw (SxException.createException(33));
			}

			// The angle is passed through SxMatrix3.radToDeg before reaching createVSLocalView,
			// whose command writes it as .LCLANG.
			return createVSLocalView(name, pos, SxMatrix3.radToDeg(angle), scale);
		}

		/// <summary>
		/// モデルに対して、平面・立体を指示する。<br />
		/// 立体なら true、平面なら false。
		///
		/// <para>
		/// </para>
		/// </summary>
		/// <param name="is3d">true = 立体、false = 平面</param>
		public void setDim(bool is3d)
		{
			try {
				SxWindow cd = null;
				SxInfSys inf = SxSys.getInf();

				// For a model that is not active, the window comes from getWindow. For the active
				// model, the system's active_window is used instead of a fresh lookup. A null
				// window makes the call a no-op.
				if (!this.isEqual(inf.active_model)) {
					cd = getWindow();
				}
				else {
					cd = inf.active_window;
				}
				
				if (cd != null) {
					cd.setDim(is3d);
				}
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			}
			catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// モデルが有効かを調べる。
		///
		/// <para>
		/// 何らかの原因でモデルが無効になった場合にfalse。<br />
		/// （デリミスリリース時）<br />
		/// getInfModel を呼び出してみて以下の値の場合無効と判断する。<br />
		/// inf_model == null<br />
		/// inf_model.file_id == 0xffff
		/// </para>
		/// </summary>
		/// <returns>true:有効、false:無効</returns>
		public bool isValid()
		{
            // デリミスがリリースされた時のdetaモデルによる有効かどうかの判定
			// 動作中にモデルが閉じられた場合はエラーになるので排除
			bool ret = false;
			
			// Any exception from getInf, including a closed model, makes the result false; a
			// non-null result makes it true.
			try {
				if (getInf() != null) {
					ret = true;
				}
			}
            catch (Exception)
            {
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// 複数アプリの変更部取込み保存（AL）。
		///
		/// <para>
		/// SAVE指定の場合は呼び出し元「ＡＬ」を変更されたと
		/// 判断して保存される。<br />
		/// ただし、ロードモードがＰＴ指定の場合にのみ登録される。<br />
		/// <br />
		/// なお <see cref="SxWF.isLoad()"/> はこのメソッド中では無視される。
		/// </para>
		/// </summary>
        /// <param name="partlist"><see cref="sxnet.SxEntPart"/> オブジェクトの定義とＩＤリスト。</param>
		/// <param name="modified">全体図の定義変更有無（AOK、AAC、A0K）。<br />
		/// 全体図の定義を変更する場合は<b>true</b>。<br />
		/// <b>child</b>または<b>inf</b>で、<br />
		/// 別属性にするようなことがあれば修正区分に関わらず<b>true</b>を指定する。</param>
		/// <param name="child">属性の別出し（AAC）。<br />
		/// 全体図の属性を別出し（変更付き）する場合は<b>true</b>。</param>
		public void savePart(SxEntPart[] partlist, bool modified, bool child)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				string[] cmdbuf=null;

				// Buffer size is 10 fixed slots plus one per part plus one per five parts for the
				// ID lines. For example, 12 parts need 10 + 12 + 2 = 24 slots.
				if (partlist == null) {
					cmdbuf = new string[10];
				}
				else {
					cmdbuf = new string[10+partlist.Length + (partlist.Length/5)];
				}

				SxCom com = SxSys.getSxCom();
				int i = 0;
				int j;

				SxInfPart inf;
				SxSys.clear_str(cmdbuf);

				// The model side is selected first; the command head follows in slot 0.
				setDim(true);				//モデルを対象とする
				cmdbuf[i++] = ";APLSAV;SAOVW";

				if (partlist != null) {
					// The first part id goes on the WINID line. Later ids are appended with a
					// trailing space. At j = 5, 10, ... the index advances to a fresh slot that is
					// reset to "", so ids are grouped in fives.
					cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",
								partlist[0].id);

					for (j=1;j<partlist.Length;j++) {
						if (j%5 == 0) {
							i++;
							cmdbuf[i] = "";
						}

						cmdbuf[i]+= string.Format(CultureInfo.InvariantCulture, "{0} ",
								partlist[j].id);
					}
					// Moves past the last ID slot so that " IDEND" gets its own entry.
					i++;
					cmdbuf[i++] = " IDEND";
				}

				cmdbuf[i++] = "@GO";

				// Exactly one count form is written: MOD when modified, otherwise ALL when child,
				// otherwise a single name, or one name per part.
				if (modified) {
					cmdbuf[i++] = "..PTSCNT /MOD/";			// 修正
				}
				else if (child) {
					cmdbuf[i++] = "..PTSCNT /ALL/";			// 別出
				}
				else if (partlist == null){
					SxWF glbl_wf;
					SxInfWF glbl_wf_inf;

					// Without a part list, the single name comes from the top_name of the
					// whole-model wireframe.
					glbl_wf = getGlobalWF();
					glbl_wf_inf = glbl_wf.getInf();

					cmdbuf[i++] = "..PTSCNT /1/";
					cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, "..PTSNAM /{0}/", glbl_wf_inf.top_name);

				}
				else {
					cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, "..PTSCNT /{0}/", partlist.Length);
					// Each part's name is read through getInfDetail, which issues one more request
					// per part.
					for (j=0;j<partlist.Length;j++) {
						inf = partlist[j].getInfDetail();
						cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, "..PTSNAM /{0}/", inf.name);
					}
				}

				cmdbuf[i++] = ";GXDMY;@JVEND";

				try {
					com.exec(cmdbuf, true);
				}
				catch (SxException e) {
					// An internal code of 2194 in ircode[1] is swallowed and the call returns
					// normally. Any other SxException is rethrown and then logged by the outer
					// handler.
					if (e.ircode[1] != 2194) {
						throw (e);
					}
				}

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 印刷情報を削除（複数指定可能）する。
		///
		/// <para>
		/// 印刷枠情報を削除する。印刷枠情報は同時に複数個削除することが出来る。<br />
		/// </para>
		/// </summary>
		/// <param name="inflist">印刷枠情報の配列を指定（<see cref="SxInfPrint"/>クラス<b>配列</b>）。<br />
		/// <b>null</b>指定時3Dモデルの印刷情報をすべて削除する</param>
		public void deleteInfPrint(SxInfPrint[] inflist)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				SxCom com = SxSys.getSxCom();
				int i = 0;
				int j;
				SxInfPrint[] list = null;

				// Frames are handled on the 2D side, so the model is switched before the list is
				// read or changed.
				setDim(false);						// 対象とするのが2D/3Dまちがえないように注意

				list = inflist;
				// A null argument deletes every frame of the model; if the model has none, the
				// method returns without sending a command.
				if (inflist == null) {
					list = getInfPrintList();
					if (list == null) {
						return;
					}
				}

				// Four fixed entries plus one per frame. Deleting frames 2 and 5 sends ".SELCNT
				// /02/", ".AREA /02/", ".AREA /05/". An empty, non-null array sends a count of 00
				// and no areas.
				string[] cmdbuf = new string[4 + list.Length] ;
	
				cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, ";PLOT3;INF;DEL;LST");
				cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, ".SELCNT /{0:d2}/", list.Length);

				for (j=0;j<list.Length;j++) {
					cmdbuf[i++] = string.Format(CultureInfo.InvariantCulture, ".AREA /{0:d2}/", list[j].no);
				}
				cmdbuf[i++] = ":";
				cmdbuf[i++] = ";GXDMY;@JVEND";

				com.exec(cmdbuf, true);
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 印刷情報を指定する。
		///
		/// <para>
		/// 印刷情報を追加する。<br />
		/// </para>
		/// </summary>
		/// <param name="pnt">枠を指示する始点（同じ値複数指定でエラーになります）。</param>
		/// <param name="dsize">用紙サイズを指定する。次の値が指定できる。<br />
		/// <b>A0</b>, <b>A1</b>, <b>A2</b>, <b>A3</b>, <b>A4</b></param>
		/// <param name="psize">プロッタ出力サイズを指定する。次の値が指定できる。<br />
		/// <b>A0</b>、<b>A1</b>、<b>A2</b>、<b>A3</b>、<b>A4</b>、<b>A5</b>、<b>A6</b>、<b>B1</b>、<b>B2</b>、<b>B3</b>、<b>B4</b>。<br />
		/// <b>B5</b>、<b>B6</b>、<b>B7</b>、<b>XY</b>、<b>A0ロール</b>、<b>A1ロール</b>。</param>
		/// <param name="vertical">枠が横方向、縦方向の何れか</param>
		/// <param name="scale">尺度の指定、尺度速算の指定。次の値が指定できる。<br />
		/// 0.0＞ :解析モード<br />
		/// 0&lt;n&lt;1:詳細モード<br />
		/// n=1:実寸モード</param>
		/// <param name="size_x">プロッタ出力時のＸ方向の大きさ。psize引数が<b>XY</b>の時のみ有効。</param>
		/// <param name="size_y">プロッタ出力時のＹ方向の大きさ。psize引数が<b>XY</b>の時のみ有効。</param>
		/// <returns>登録した枠。</returns>
		public SxInfPrint setInfPrint(SxPos pnt, string dsize, string psize, bool vertical, double scale, double size_x, double size_y)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				string[] cmdbuf = new string[20];
				SxCom com = SxSys.getSxCom();
				int no = 0;
                double dsize_x;
                double dsize_y;
                double pscale = scale;

				// Frames are registered on the 2D side, so the switch happens before the command
				// is built.
				setDim(false);						// 対象とするのが2D/3Dまちがえないように注意

				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";PLOT3;INF;SET;FIX");

				// dsize accepts only A0 to A4 and stores its landscape dimensions in millimetres
				// (A4 is 297 by 210); anything else raises exception 3.
				switch (dsize) {
				  case "A0":
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";SZA0");
					dsize_x = 1189;
					dsize_y = 841;
					break;

				  case "A1":
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";SZA1");
					dsize_x = 841;
					dsize_y = 594;
					break;
					
				  case "A2":
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";SZA2");
					dsize_x = 594;
					dsize_y = 420;
					break;
					
				  case "A3":
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";SZA3");
					dsize_x = 420;
					dsize_y = 297;
					break;

				  case "A4":
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";SZA4");
					dsize_x = 297;
					dsize_y = 210;
					break;

				  default:
					throw (SxException.createException(3));
				}

				if (vertical) {
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";VER");
				}
				else {
					cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";HOR");
				}

				// The frame's start point is sent as a position hit at z 0.0, with eight decimals
				// per coordinate.
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",
								     pnt.x, pnt.y);

				// A scale of 0 or less, or a roll size, selects index 0001 and sets pscale to -1
				// so that it is computed below. A scale of exactly 1 selects 0000; any other
				// positive scale selects 0002 and is sent unchanged.
				if (scale <= 0 || psize == "A0ロール" || psize == "A0Rol" || psize == "A1ロール" || psize == "A1Rol") {
					cmdbuf[no++] = ".SLIDX /0001/";
					pscale = -1;
				}
				else if (scale == 1) {
					cmdbuf[no++] = ".SLIDX /0000/";
				}
				else {
					cmdbuf[no++] = ".SLIDX /0002/";
				}

				cmdbuf[no++] = ".ANGLE /000/";
				cmdbuf[no++] = ".FMINF / /";

				// psize_tmp is the text sent as .PSIZE. Roll sizes and XY replace it with "XY   "
				// padded to five characters, and XY takes its dimensions from size_x and size_y.
				string psize_tmp = psize;
				double pX = 0;
				double pY = 0;
				switch (psize) {
				  case "A0":
					pX = 1189;
					pY = 841;
					break;

				  case "A1":
					pX = 841;
					pY = 594;
					break;

				  case "A2":
					pX = 594;
					pY = 420;
					break;

				  case "A3":
					pX = 420;
					pY = 297;
					break;

				  case "A4":
					pX = 297;
					pY = 210;
					break;

				  case "A5":
					pX = 210;
					pY = 148;
					break;

				  case "A6":
					pX = 148;
					pY = 105;
					break;

				  case "B1":
					pX = 1030;
					pY = 728;
					break;

				  case "B2":
					pX = 728;
					pY = 515;
					break;

				  case "B3":
					pX = 515;
					pY = 364;
					break;

				  case "B4":
					pX = 364;
					pY = 257;
					break;

				  case "B5":
					pX = 257;
					pY = 182;
					break;

				  case "B6":
					pX = 182;
					pY = 128;
					break;

				  case "B7":
					pX = 128;
					pY = 91;
					break;

				  case "A0ロール":
				  case "A0Rol":
					psize_tmp = "XY   ";
					pX = 1189;
					pY = 841;
					break;

				  case "A1ロール":
				  case "A1Rol":
					psize_tmp = "XY   ";
					pX = 839.8;
					pY = 594;
					break;

				  case "XY":
					psize_tmp = "XY   ";
					pX = size_x;
					pY = size_y;
					break;

				  default:
					throw (SxException.createException(3));
				  }

					// Both output dimensions must be at least 0.000001, which mainly catches XY
					// sizes given as zero or negative.
					if (pX < 0.000001 || pY < 0.000001) {
						throw (SxException.createException(3));
					}

					// The automatic scale uses landscape values before any swap. For example,
					// psize A3 (pY 297) on dsize A1 (594) gives 0.5, and A0 roll on A0 gives 841 /
					// 841 = 1.
					if (pscale <= 0) {
						if (psize != "XY") {
							pscale = pY / dsize_y;
						}
						else {
							// For XY, a vertical frame divides the widths (pX / dsize_x) and a
							// horizontal one the heights (pY / dsize_y).
							if (vertical) {
								pscale = pX / dsize_x;
							}
							else {
								pscale = pY / dsize_y;
							}
						}
					}

					// Standard sizes in a vertical frame swap width and height and get the
					// orientation word. For example, A4 becomes 210 by 297 with "A4 縦" or "A4 Lg";
					// XY and roll sizes are never swapped or suffixed.
					if (vertical && psize != "XY" && psize != "A0ロール" && psize != "A0Rol" && psize != "A1ロール" && psize != "A1Rol") {
						double temp = pX;
						pX = pY;
						pY = temp;

						if (1 == SxSys.getLanguage()) {
							psize_tmp += " 縦";
						}
						else {
							psize_tmp += " Lg";
						}
					}
					else {
						// XYで1,2の場合は、たまに印刷で尺度計算が違ってしまうので
						// 変数に入れて固定足寄り。
						if (psize != "XY" && psize != "A0ロール" && psize != "A0Rol" && psize != "A1ロール" && psize != "A1Rol") {
							if (1 == SxSys.getLanguage()) {
								psize_tmp += " 横";
							}
							else {
								psize_tmp += " Si";
							}
						}
					}

	                cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZE /{0}/", psize_tmp);

	                // Dimensions are left-aligned in a 14-character field with six decimals, so
	                // 297 becomes "297.000000    ". The scale uses a 15-character field.
	                cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZX /{0,-14:f6}/", pX);

	                cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZY /{0,-14:f6}/", pY);

	                cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".SCALE /{0,-15:f6}/", pscale);
					cmdbuf[no++] = ":";
					cmdbuf[no++] = ";GXDMY;@JVEND";

					com.exec(cmdbuf, true);

					// The frame just registered is taken to be the last entry of the list read
					// back after the command.
					SxInfPrint[] inflist = getInfPrintList();
					return inflist[inflist.Length - 1];
				}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}

		/// <summary>
		/// 位置指定で印刷情報を指定する。
		///
		/// <para>
		/// 印刷情報を追記する。<br />
		/// </para>
		/// </summary>
		/// <param name="spnt">枠を指示する始点（spnt&lt;&gt;epnt）。同じ場合はエラー。</param>
		/// <param name="epnt">枠を指示する終点（spnt&lt;&gt;epnt）。同じ場合はエラー。</param>
		/// <param name="psize">プロッタ出力サイズを指定する。次の値が指定できる。<br />
		/// <b>XY</b>、<b>A0</b>、<b>A1</b>、<b>A2</b>、<b>A3</b>、<b>A4</b>、<b>A5</b>、<b>A6</b>、<b>B1</b>、<b>B2</b>、<b>B3</b>、<b>B4</b>。<br />
		/// <b>B5</b>、<b>B6</b>、<b>B7</b>、<b>A0ロール</b>、<b>A1ロール</b>。</param>
		/// <param name="scale">尺度の指定、尺度計算の指定。次の値が指定できる。 <br />
		/// 0.0＞ :解析モード<br />
		/// 0&lt;n&lt;1:詳細モード<br />
		/// n=1:実寸モード</param>
		/// <param name="size_x">プロッタ出力時のＸ方向の大きさ。psize引数が<b>XY</b>の時のみ有効。</param>
		/// <param name="size_y">プロッタ出力時のＹ方向の大きさ。psize引数が<b>XY</b>の時のみ有効。</param>
		/// <returns>登録した枠。</returns>
		public SxInfPrint setInfPrint(SxPos spnt, SxPos epnt, string psize, double scale, double size_x, double size_y)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					throw (SxException.createException(33));
				}

				string[] cmdbuf = new string[20];
				SxCom com = SxSys.getSxCom();
				int no = 0;
				double delX;
				double delY;
				double pscale = scale;

				setDim(false);						// 対象とするのが2D/3Dまちがえないように注意

				// This overload registers a frame from two corner points (SET;OPT); the other
				// overload registers a paper size at one point (SET;FIX).
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ";PLOT3;INF;SET;OPT");

				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",
							 spnt.x, spnt.y);
				cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",
							 epnt.x, epnt.y);

				// Same scale index rules as the other overload: a scale of 0 or less, or a roll
				// size, selects 0001 and automatic scaling.
				if (scale <= 0 || psize == "A0ロール" || psize == "A0Rol" || psize == "A1ロール" || psize == "A1Rol") {
					cmdbuf[no++] = ".SLIDX /0001/";
					pscale = -1;
				}
				else if (scale == 1) {
					cmdbuf[no++] = ".SLIDX /0000/";
				}
				else {
					cmdbuf[no++] = ".SLIDX /0002/";
				}

				cmdbuf[no++] = ".ANGLE /000/";
				cmdbuf[no++] = ".FMINF / /";

	            // The frame's width and height in drawing units; a frame thinner than 0.000001 in
	            // either direction raises exception 3.
	            delX = System.Math.Abs(epnt.x - spnt.x);
	            delY = System.Math.Abs(epnt.y - spnt.y);

	            if (System.Math.Abs(delX) < 0.000001 || System.Math.Abs(delY) < 0.000001) {
					throw (SxException.createException(3));
				}

				string psize_tmp = psize;
				double pX = 0;
				double pY = 0;
				switch (psize) {
				  case "A0":
					pX = 1189;
					pY = 841;
					break;

				  case "A1":
					pX = 841;
					pY = 594;
					break;

				  case "A2":
					pX = 594;
					pY = 420;
					break;

				  case "A3":
					pX = 420;
					pY = 297;
					break;

				  case "A4":
					pX = 297;
					pY = 210;
					break;

				  case "A5":
					pX = 210;
					pY = 148;
					break;

				  case "A6":
					pX = 148;
					pY = 105;
					break;

				  case "B1":
					pX = 1030;
					pY = 728;
					break;

				  case "B2":
					pX = 728;
					pY = 515;
					break;

				  case "B3":
					pX = 515;
					pY = 364;
					break;

				  case "B4":
					pX = 364;
					pY = 257;
					break;

				  case "B5":
					pX = 257;
					pY = 182;
					break;

				  case "B6":
					pX = 182;
					pY = 128;
					break;

				  case "B7":
					pX = 128;
					pY = 91;
					break;

				  case "A0ロール":
				  case "A0Rol":
					psize_tmp = "XY   ";
					pX = 1189;
					pY = 841;
					break;

				  case "A1ロール":
				  case "A1Rol":
					psize_tmp = "XY   ";
					pX = 839.8;
					pY = 594;
					break;

				  case "XY":
					psize_tmp = "XY   ";
					pX = size_x;
					pY = size_y;
					break;

				  default:
					throw (SxException.createException(3));
				}

				if (pX < 0.000001 || pY < 0.000001) {
					throw (SxException.createException(3));
				}

				// Orientation is derived from the corners: a frame taller than it is wide counts
				// as vertical, and a square one as horizontal.
				bool vertical = false;
				if (delX < delY) {
					vertical = true;
				}

				// The same swap and suffix rules as the other overload. Here they run before the
				// scale is computed, so automatic scaling uses the swapped dimensions.
				if (vertical && psize != "XY" && psize != "A0ロール" && psize != "A0Rol" && psize != "A1ロール" && psize != "A1Rol") {
					double temp = pX;
					pX = pY;
					pY = temp;
					if (1 == SxSys.getLanguage()) {
						psize_tmp += " 縦";
					}
					else {
						psize_tmp += " Lg";
					}
				}
				else {
					// XYで1,2の場合は、たまに印刷で尺度計算が違ってしまうので
					// 変数に入れて固定足寄り。
					if (psize != "XY" && psize != "A0ロール" && psize != "A0Rol" && psize != "A1ロール" && psize != "A1Rol") {
						if (1 == SxSys.getLanguage()) {
							psize_tmp += " 横";
						}
						else {
							psize_tmp += " Si";
						}
					}
				}

				// The automatic scale is the smaller of the two ratios, so the frame fits the
				// paper. For A4 landscape (297 by 210) and a frame 1000 by 400: 297 / 1000 = 0.297
				// against 210 / 400 = 0.525, giving 0.297.
				if (pscale <= 0) {
					if (pX/delX < pY/delY) {
						pscale = pX/delX;
					}
					else {
						pscale = pY/delY;
					}
				}

	            cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZE /{0}/", psize_tmp);

	            cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZX /{0,-14:f6}/", pX);

	            cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".PSIZY /{0,-14:f6}/", pY);

	            cmdbuf[no++] = string.Format(CultureInfo.InvariantCulture, ".SCALE /{0,-15:f6}/", pscale);

	            cmdbuf[no++] = ":";
	            cmdbuf[no++] = ";GXDMY;@JVEND";

				com.exec(cmdbuf, true);

				// As in the other overload, the last frame in the list read back after the command
				// is returned as the one just registered.
				SxInfPrint[] inflist = getInfPrintList();
				return inflist[inflist.Length - 1];
			}
			catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e2) {
				SxException.writeLog(e2);
				throw e2;
			}
		}
	}
}
