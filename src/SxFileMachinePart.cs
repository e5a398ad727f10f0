/*
 * Wraps a 2D or 3D machine part file. On construction it sends a ;JVGMPI command script through
 * SxCom and keeps the returned part information in _part_inf: the pattern table, variable names,
 * equations, naming templates and flags. The pattern and variable methods read that table, and
 * setVarValues edits it in memory, so later placements use the edited values. Every public open
 * and open2D overload reduces to one of two private builders. Each builder checks the part kind
 * and pattern, expands $...$ placeholders in the placement name and comment, builds a load script
 * line by line, runs it with exec, and returns the last (3D) or first (2D) entity reported. Every
 * public method first throws when SxSys reports JVIEW with check_viewer set.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// JVGのローダー部品ファイル
	/// </summary>
	public class SxFileMachinePart : SxFile
	{
		// SxInfFile.type の機械部品ファイル：最初のコミットに値が無いため、SxInfFile.TYPE_ と重ならない値を選んだ
		internal static class FILE_TYPE {
			/// <summary>
			/// These two values are the only _inf.type values getInfCSV accepts; any other type
			/// makes both constructors throw.
			/// </summary>
			internal const int MACHINE_PART_2 = 5;	// 2次元機械部品
			internal const int MACHINE_PART_3 = 6;	// 3次元機械部品
		}

		#region 展開指定
		/// <summary>
		/// 部品の個別展開
		/// </summary>
		public const int MODE_SEG = 0;
		/// <summary>
		/// 部品展開
		/// </summary>
		public const int MODE_PART = 1;
		/// <summary>
		/// 部品展開
		/// </summary>
		public const int MODE_RPART = 1;
		/// <summary>
		/// グループ展開
		/// </summary>
		public const int MODE_GRP = 2;
		#endregion

		/// <summary>
		/// Starts as an empty instance whose arrays are null; each constructor replaces it with the
		/// information read from the file, and every pattern, variable and open method reads from
		/// it.
		/// </summary>
		private SxFileMachinePartInf _part_inf = new SxFileMachinePartInf();

		#region コンストラクタ
		/// <summary>
		/// 機械部品ファイル名を指定してオブジェクトを初期化する。
		/// 指定できるファイルは2次元、または3次元機械部品ファイル
		/// </summary>
		/// <param name="fullpath">機械部品ファイルへのパス</param>
		public SxFileMachinePart(string fullpath) : base(fullpath)
		{
			// The base constructor has already set _inf, whose type getInfCSV checks. Passing an
			// empty string sends a blank .YOBI field. A file that is not a machine part file makes
			// this constructor throw.
			_part_inf = getInfCSV("");
		}

		/// <summary>
		/// 機械部品ファイル名を指定してオブジェクトを初期化する。
		/// 指定できるファイルは2次元、または3次元機械部品ファイル
		/// </summary>
		/// <param name="dir">機械部品ファイルのフォルダ</param>
		/// <param name="fname">機械部品ファイル</param>
		public SxFileMachinePart(string dir, string fname) : base(dir, fname)
		{
			// Same loading step as the single-path constructor, run after the base constructor has
			// taken dir and fname.
			_part_inf = getInfCSV("");
		}
		#endregion

		#region Inf取得
		/// <summary>
		/// Builds a five-line script naming the folder and file, runs it with exec(cmd, false), and
		/// returns the SxFileMachinePartInf that the same SxCom instance reports afterwards. Any
		/// exception is logged and rethrown unchanged.
		/// </summary>
		private SxFileMachinePartInf getInfCSV(string yobi)
		{
			try
			{
				// 機械部品ファイルでなければエラー
				if(_inf.type != FILE_TYPE.MACHINE_PART_2 && _inf.type != FILE_TYPE.MACHINE_PART_3)
				{
					throw SxException.createException(SxException.NOT_MACHINEPART_FILE_ERROR);
				}
				// Exactly five entries are filled below, so the array has no spare slots.
				string[] cmd = new string[5];
				SxSys.clear_str(cmd);	//clearを行う

				SxCom com = SxSys.getSxCom();
				cmd[0] = ";JVGMPI";
				cmd[1] = string.Format(CultureInfo.InvariantCulture, @"/{0}/", getDir());
				cmd[2] = string.Format(CultureInfo.InvariantCulture, @".FNAME /{0}/", getFileName());
				// A null or empty yobi yields the fixed blank field. Otherwise each slash in the
				// value is doubled, the same way every slash-delimited value in this file is
				// written.
				if( yobi == null || yobi == "" )
					cmd[3] = @".YOBI / / :";
				else
					cmd[3] = string.Format(CultureInfo.InvariantCulture, @".YOBI /{0}/ :", yobi.Replace(@"/",@"//"));
				cmd[4] = ";@GO;@JVEND";

				com.exec(cmd, false);
				return com.getFileMachinePartInf();
			}catch(SxException sx)
			{
				SxException.writeLog(sx);
				throw sx;
			}catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region ディレクトリ取得
		/// <summary>
		/// JISの機械部品ディレクトリを返す
		/// </summary>
		/// <returns>JISの機械部品ディレクトリ(使用例は機械部品の取得のクラスライブラリ)</returns>
		public static string getDirJis()
		{
			try
			{
				// 開発ライセンス以外ではダミーる
				if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
					throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
				// Only the first two entries are filled; the directory is read back with getString
				// from the same SxCom instance after exec.
				string[] cmd = new string[5];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(cmd);
				cmd[0] = ";JVGDIR .NAME JIS :";
				cmd[1] = ";@JVEND";
				com.exec(cmd, true);

				return(com.getString());
			}catch(SxException sx)
			{
				SxException.writeLog(sx);
				throw sx;
			}catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		/// <summary>
		/// ユーザーの機械部品ディレクトリを返す
		/// </summary>
		/// <returns>ユーザーの機械部品ディレクトリ(使用例は機械部品の取得のクラスライブラリ)</returns>
		public static string getDirUser()
		{
			try
			{
				// 開発ライセンス以外ではダミーる
				if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
					throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
				string[] cmd = new string[5];
				SxCom com = SxSys.getSxCom();
				SxSys.clear_str(cmd);
				// Identical to getDirJis except for the .NAME value sent.
				cmd[0] = ";JVGDIR .NAME USER :";
				cmd[1] = ";@JVEND";
				com.exec(cmd, true);

				return(com.getString());
			}catch(SxException sx)
			{
				SxException.writeLog(sx);
				throw sx;
			}catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 置換変数取得
		/// <summary>
		/// パターン名の配列を返す
		/// </summary>
		/// <returns>パターン名の配列</returns>
		public string[] getPatternNames()
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// var_values has one row per pattern and column 0 holds the pattern name, so the names
			// are read down that column in row order.
			int pcount = _part_inf.var_values.GetLength(0);
			string[] values = new string[pcount];
			for(int i=0;i<pcount;i++)
				values[i] = _part_inf.var_values[i, 0];
			return(values);
		}
		/// <summary>
		/// 置換変数名の配列を返す
		/// </summary>
		/// <returns>置換変数名の配列</returns>
		public string[] getVarNames()
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);

			// Copies into a new array so callers cannot overwrite _part_inf.var_names. Index i
			// here matches column i+1 of var_values and entry i of var_equs.
			int varcount = _part_inf.var_names.Length;
			string[] vnames = new string[varcount];
			for(int i=0;i<varcount;i++)
				vnames[i] = _part_inf.var_names[i];
			return(vnames);
		}
		/// <summary>
		/// 指定された置換変数名のインデックスを返す
		/// </summary>
		/// <param name="var_name">インデックスを返したい置換変数名</param>
		/// <returns>指定された置換変数名のインデックス(該当なし:-1)</returns>
		public int getVarIndex( string var_name )
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Linear search with ordinal string equality; the first matching index wins and -1
			// means no name matched, e.g. names {"D","L"} searched for "L" give 1.
			int ret = -1;
			for( int i = 0; i < _part_inf.var_names.Length; i++ ) {
				if( _part_inf.var_names[i] == var_name ) {
					ret = i;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// 置換変数定義の配列を返す。
		/// 個数合わせしても、置換変数名と添え字の意味は変わらない。
		/// </summary>
		/// <returns>置換変数定義の配列</returns>
		public string[] getVarEquations()
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);

			// A null equation is returned as an empty string, so a non-empty entry is what marks a
			// variable as defined by an equation.
			int varcount = _part_inf.var_equs.Length;
			string[] vequs = new string[varcount];
			for(int i=0;i<varcount;i++)
			{
				if(_part_inf.var_equs[i] == null)
					vequs[i] = "";
				else
					vequs[i] = _part_inf.var_equs[i];
			}
			return(vequs);
		}
		/// <summary>
		/// Returns the values of the first row whose column 0 equals pattern, shifted left by one
		/// column, or null when no row matches. For example, var_names {"D","L"} and row
		/// {"M6","6","20"} give {"6","20"}. It has no viewer check of its own.
		/// </summary>
		private string[] getVarValuesString(string pattern)
		{
			bool found = false;
			int pcount = _part_inf.var_values.GetLength(0);
			int varcount = _part_inf.var_names.Length;
			string[] values = new string[varcount];

			for(int i=0;i<pcount;i++)
			{
				if(_part_inf.var_values[i,0] == pattern)
				{
					for(int j=0;j<varcount;++j)
						values[j] = _part_inf.var_values[i,j+1];
					found = true;
					break;
				}
			}

			if(found)
				return(values);
			else
				return(null);
		}
		/// <summary>
		/// 置換変数の値の配列を返す。
		/// 係数部分に式を代入していた場合、計算結果の値を返します。
		/// 現在はわかる所までの暫定対応の為、項目数は置換変数の数と同じになっています。
		/// 今後予告無く変更する可能性があります。
		/// </summary>
		/// <param name="pattern">パターン名</param>
		/// <returns></returns>
		public double[] getVarValues(string pattern)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// An unknown pattern returns null rather than throwing.
			string[] vvals = getVarValuesString(pattern);
			if(vvals == null)
				return(null);
			double[] dvals = new double[vvals.Length];
			for( int i = 0; i < dvals.Length; i++ ) {
				// Each entry that does not parse in the invariant culture becomes 0.0, so "6"
				// gives 6.0 while a non-numeric entry gives 0.0; the result has one entry per
				// variable.
				try {
					dvals[i] = double.Parse( vvals[i] , CultureInfo.InvariantCulture);
				}catch{
					dvals[i] = 0.0;
				}
			}
			return(dvals);
		}
		/// <summary>
		/// Changes only the in-memory table; later open and open2D calls read these values through
		/// getVarValuesString and send them as .PARAM values.
		/// </summary>
		private void setVarValues(string pattern, string[] values)
		{
			bool found = false;
			int pcount = _part_inf.var_values.GetLength(0);
			int varcount = _part_inf.var_names.Length;
			string[] var_equs = new string[varcount];

			// values must have one entry per variable, including the equation-defined ones, whose
			// entries are ignored.
			if(values.Length != varcount)
				throw SxException.createException(SxException.FUNC_PARAMETER_ERROR);

			for(int i=0;i<pcount;i++)
			{
				if(_part_inf.var_values[i,0] == pattern)
				{
					for(int j=0;j<varcount;++j)
					{
						// 変数定義された置換変数は変更しない
						if( _part_inf.var_equs[j]==null || _part_inf.var_equs[j] == "" ) {
							try {
								double.Parse( _part_inf.var_values[i, j+1] , CultureInfo.InvariantCulture);
							} catch {
								continue;
							}
							_part_inf.var_values[i,j+1] = values[j];
						}
					}
					found = true;
					break;
				}
			}

			// Raised after the scan when no row's column 0 equals pattern.
			if(!found)
				throw SxException.createException(SxException.NOT_FIND_PATTERN_NAME_ERROR);
		}
		/// <summary>
		/// 置換変数の値を設定する。
		/// </summary>
		/// <param name="pattern">パターン名</param>
		/// <param name="values">置換変数の値 - double[]型</param>
		public void setVarValues(string pattern, double[] values)
		{
			try
			{
				// 開発ライセンス以外ではダミーる
				if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
					throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);

				// Each double is written with four decimals in the invariant culture, e.g. 12.5
				// becomes "12.5000" and 6 becomes "6.0000", before the string overload stores it.
				string[] vvals = new string[values.Length];
				for(int i=0;i<values.Length;i++)
					vvals[i] = string.Format(CultureInfo.InvariantCulture, "{0:F4}",values[i]);
				setVarValues(pattern, vvals);
			}catch(SxException sx)
			{
				SxException.writeLog(sx);
				throw sx;
			}catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region 置換変数の展開処理
		/// <summary>
		/// Expands placeholders in a placement name or comment template for one pattern. The
		/// pattern must exist, because the value arrays read here are null otherwise; both callers
		/// check it before calling.
		/// </summary>
		private string replaceVarName(string pattern, string str)
		{
			string varname, vValue;

			string[] var_names = getVarNames();
			double[] vVal = getVarValues(pattern);
			string[] vvalstr = getVarValuesString(pattern);

			// 簡易表示用置換文字列をセットする
			for( int i=0; i<var_names.Length; i++ )
			{
				// Plain $name$ form. A numeric stored value is reparsed and written with the
				// double's default ToString, so "12.5000" appears as 12.5 where the culture uses a
				// period. A non-numeric value is inserted as stored.
				varname = "$" + var_names[i] + "$";
				try {
					double d = double.Parse( vvalstr[i] , CultureInfo.InvariantCulture);
					vValue = vVal[i].ToString();
				} catch {
					vValue = vvalstr[i];
				}
				str = str.Replace( varname, vValue );
			}
			// $JIS$ is replaced by jis_name only after the variables, so a variable named JIS
			// would already have taken that text.
			str = str.Replace( "$JIS$", _part_inf.jis_name );

			int id;
			// $0n変数名$ 表記をn桁のゼロ埋めで展開する
			for( int pos  = str.IndexOf("$0",0), pos0 = 0;
				   pos >= 0 && pos < str.Length;
				   pos  = str.IndexOf("$0",pos0) ) {

				// id is the character after "$0" converted from its character code, e.g. '3' gives
				// 3. A "$0" at the end of the string gives 0, and any id outside 1 to 9 leaves the
				// text untouched.
				id = (pos + 2 < str.Length) ? str[pos + 2] - 0x30 : 0;
				if(1<= id && id <= 9)
				{
					// 置換変数の値から候補を見つける
					for(int i=0; i<var_names.Length; i++)
					{
						// The key is the three characters "$0n" plus the variable name and "$",
						// e.g. "$03N$" for a variable N.
						varname = str.Substring( pos, 3 ) + var_names[i] + "$";
						try {
							double d = double.Parse( vvalstr[i] , CultureInfo.InvariantCulture);
							string tmpstr = vVal[i].ToString();
							vValue = "";
							// Left-pads with zeros up to id characters: value 5 under "$03N$"
							// becomes "005". A value such as 1234 already longer than id stays
							// 1234, because the loop runs zero times.
							for( int j=0; j< id-tmpstr.Length; j++ ) {
								vValue += "0";
							}
							vValue += tmpstr;
						} catch {
							vValue = vvalstr[i];
						}
						string ret = str.Replace( varname, vValue );
						// Stops at the first variable whose key actually occurs, so at most one
						// variable is expanded per "$0" position.
						if( str != ret ) {
							str = ret;
							break;
						}
					}
				}

				// The next search starts one character past this occurrence, and the loop ends
				// once that index reaches the end of the string.
				pos0 = pos + 1;
				if(pos0 >= str.Length)
					break;
			}
			return( str );
		}
		#endregion

		/// <summary>
		/// パターン名からモデル名を探して返す。
		/// 見つからなければ拡張子なしのファイル名を返す。
		/// </summary>
		/// <param name="pattern">パターン名</param>
		/// <returns></returns>
		private string getModelName(string pattern)
		{
			// The matching row index is also the index into model_names. An empty or null model
			// name there, or an unknown pattern, falls back to the file name without its
			// extension.
			int pcount = _part_inf.var_values.GetLength(0);
			int ptr = -1;
			for(int i=0;i<pcount;++i){
				if(_part_inf.var_values[i,0] == pattern){
					ptr = i;
					break;
				}
			}
			if(ptr != -1 && _part_inf.model_names[ptr] != null && _part_inf.model_names[ptr] != ""){
				return(_part_inf.model_names[ptr]);
			}else{
				return(getFileNameNoExt());
			}
		}

		/// <summary>
		/// Core 3D placement: every public 3D overload arrives here with var_values taken from the
		/// stored table and angles already in radians. It validates, builds the script, runs it and
		/// picks the result entity by mode.
		/// </summary>
		private SxEnt open(int mode, string pattern, string[] var_values, SxPos pos, double angx, double angy, double angz, bool layer, bool auto_bheight)
		{
			try
			{
				string[] vvalstr = getVarValuesString(pattern);
				string[] vnames  = getVarNames();
				string hname = null;
				string cmnt  = null;
				string pattern2 = "$PATTERN$";
				string modelname = null;
				bool shingen_flag = false;
				int cmdcount = 0;
				
				// Checks run in order: part kind, pattern existence, value count, then an active
				// SxWF document. The pattern check must come before replaceVarName, which needs
				// that pattern's values.
				if( !_part_inf.is_3d )
					throw SxException.createException(SxException.NOT_3D_LOADER_PART_FILE_ERROR);
				if( vvalstr == null )
					throw SxException.createException(SxException.NOT_FIND_PATTERN_NAME_ERROR);
				if( vvalstr.Length != var_values.Length )
					throw SxException.createException(SxException.FUNC_PARAMETER_ERROR);
				if( SxWF.getActive() == null )
					throw SxException.createException(SxException.NO_3D_DOC_MODE_ERROR);

				// Sized for 50 lines beyond the value count. At most 41 lines are not .PARAM
				// lines: 20 header lines, 13 new-origin lines and 8 closing lines. One .PARAM line
				// follows per variable without an equation.
				string[] cmd = new string[vvalstr.Length + 50];

				modelname = this.getModelName(pattern);

				// 新原点変更指定フラグを作る
				if( _part_inf.bheight != "" & auto_bheight )
					shingen_flag = true;

				// 配置名を取得する。
				hname = _part_inf.name + _part_inf.name_ext;
				hname = hname.Replace(pattern2, pattern);
				hname = replaceVarName(pattern, hname);
				hname = hname.Replace(" ", "_");
				hname = hname.Replace(@"/", @"//");
				
				cmnt = _part_inf.comment + _part_inf.comment_ext;
				cmnt = cmnt.Replace(pattern2, pattern);
				cmnt = replaceVarName(pattern, cmnt);
				
				// An empty comment is sent as a single space; a non-empty one gets the same space
				// and slash treatment as the name.
				if(cmnt == "")
					cmnt = " ";
				else
				{
					cmnt = cmnt.Replace(" ", "_");
					cmnt = cmnt.Replace(@"/", @"//");
				}

				// expvar_count counts equation-defined variables, so ATR2 equals the number of
				// .PARAM lines written below, e.g. 4 variables with 1 equation give 3.
				int vcount = _part_inf.var_names.Length;
				int expvar_count = 0;

				for(int i=0;i<_part_inf.var_equs.Length;++i)
				{
					if(_part_inf.var_equs[i] != null && _part_inf.var_equs[i] != "")
						expvar_count++;
				}

				SxSys.clear_str(cmd);
				cmdcount = 0;
				cmd[cmdcount++] = ";PLNDIM 3";
				cmd[cmdcount++] = ";BLOAD;JLOD";
				// MODE_SEG and any unlisted mode value fall through to ;ELM. MODE_RPART has the
				// same value as MODE_PART and so also sends ;JELM.
				if(mode == MODE_PART)
					cmd[cmdcount++] = ";JELM";
				else if(mode == MODE_GRP)
					cmd[cmdcount++] = ";GRP";
				else
					cmd[cmdcount++] = ";ELM";
				if(layer)
					cmd[cmdcount++] = ";@ION LAY";
				else
					cmd[cmdcount++] = ";@IOFF LAY";
				cmd[cmdcount++] = ";LOD";
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ZUMEN /{0}/", modelname);
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".DIRx /{0}/", getDir());
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".HAICHI /{0}/", hname);
				
				// centerline "1" selects the larger ATR1 value; any other value, null included,
				// selects the smaller one.
				if(_part_inf.centerline == "1")
					cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR1 /33554432/");
				else
					cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR1 /16777216/");
				
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR2 /{0}/",(vcount - expvar_count));
				
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".GENTENX /2000000/");
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".GENTENY /2000000/");
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".COMMENT /{0}/", cmnt);

				// ATR3 is a sum of separate bits. For example, primattr "1" alone plus the
				// always-set 0x08000000 gives 0x0A000000, written as 167772160 followed by three
				// spaces.
				int atr3val = 0;
				
				if(_part_inf.primattr == "1")
					atr3val += 0x02000000;
				
				if(_part_inf.change_thread_line == "1")
					atr3val += 0x01000000;
				
				if(shingen_flag) // 新規原点変更指定
					atr3val += 0x4000000;

				atr3val += 0x08000000; // MSGFLGをON
				
				if(_part_inf.hole_csv_ver == 1)
					atr3val += 0x10000000;

				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR3 /{0}   / :", atr3val);
				
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @"..HOLATR /{0}/", _part_inf.holeatr);
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @"..HOLTEG /{0}/", _part_inf.trough_hole);
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @"..HOLNUM /{0}/", _part_inf.hole_number);
				cmd[cmdcount++] = @"..NPARM1 /16777216/";
				
				if(shingen_flag)
					cmd[cmdcount++] = @"..PRTVER /2/";
				else
					cmd[cmdcount++] = @"..PRTVER /1/";
				
				// The pattern name is sent in .YOBI with slashes doubled.
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".YOBI /{0}/ :", pattern.Replace(@"/",@"//"));

				// Only variables without an equation get a .PARAM line, in var_names order, with
				// the value at the same index of var_values.
				for(int i=0;i<vnames.Length;++i)
				{
					if(_part_inf.var_equs[i] == null || _part_inf.var_equs[i] == "")
						cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".PARAM /{0}/ .ATAI /{1}/ :",vnames[i], var_values[i].Replace(@"/",@"//"));
				}

				// 新原点指定を入れる
				if( shingen_flag ) {
					cmd[cmdcount++] = @"..BHMODE /1/";
					cmd[cmdcount++] = string.Format( CultureInfo.InvariantCulture, @"..BHNAME /{0}/", _part_inf.bheight );
					cmd[cmdcount++] = @"..FRMMOD /0/";
					cmd[cmdcount++] = @"..FRMBAS / /";
					cmd[cmdcount++] = @"..FRMPAR / /";
					cmd[cmdcount++] = @"..VARPNM //";
					cmd[cmdcount++] = @"..CVARPR /0/";
					cmd[cmdcount++] = @"..ZAGRAD /0/";
					cmd[cmdcount++] = @"..HOLTYP /0/";
					cmd[cmdcount++] = @"..SIKVAL /0.000000/";
					cmd[cmdcount++] = @"..EXCVAL /0.000000/";
					cmd[cmdcount++] = @"..PREVAL /0.000000/";
					cmd[cmdcount++] = @"..KNPMAX /0/";
				}

				cmd[cmdcount++] = @"..PRTEND /1/";
				cmd[cmdcount++] = @".OFS 0 :";

				// Position is written with eight decimals, e.g. x 10 becomes 10.00000000; the
				// radian angles after @GO use twelve decimals.
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @"@HIT X {0:F8} Y {1:F8} Z {2:F8} ,",pos.x, pos.y, pos.z);
				
				//移動穴タップだけ違うやり方
				if (_part_inf.holeatr == "0")
				{
					cmd[cmdcount++] = @".OFS      0 .ANG      0 : ";
				}

				cmd[cmdcount++] = "@GO";
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ANGX /{0:F12}/ .ANGY /{1:F12}/ .ANGZ /{2:F12}/", angx, angy, angz);
				cmd[cmdcount++] = @";GXDMY";
				cmd[cmdcount++] = @";@JVEND";

				SxCom com = SxSys.getSxCom();
				
				try
				{
					// Any SxException whose ircode[1] is not 296 is rethrown, then logged by the
					// outer handler. With 296 the result lookup below still runs.
					com.exec(cmd, true);
				}
				catch(SxException sx)
				{
					// 終了時に全角スペースで作ったファイルを開こうとすると
					// ファイルを開くのに失敗しました。
					// になるので下位の展開エラー内容をみて該当エラーならば終了コードを成功として処理を続行します。
					if( sx.ircode[1] != 296 )
						throw sx;
				}

				SxEntPart[] part;
				SxEntGrp[] grp;
				SxEnt ret = null;
				
				// The placed entity is the last element of the list reported after exec. MODE_SEG,
				// unmatched modes and a null list all return null.
				switch(mode){
					case MODE_SEG: ret = null; break;
					case MODE_PART:
						part = com.getEntPartList();
						if( part == null )
							break;
						ret = part[part.Length - 1];
						break;
					case MODE_GRP:
						grp = com.getEntGrpList();
						if( grp == null )
							break;
						ret = grp[grp.Length - 1];
						break;
				}

				return(ret);
			}
			catch(SxException sx){
				SxException.writeLog(sx);
				throw sx;
			}
			catch(Exception e){
				SxException.writeLog(e);
				throw e;
			}
		}
		/// <summary>
		/// ラジアン単位の角度指定でローダー部品展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="angx">X方向回転角(ラジアン単位)</param>
		/// <param name="angy">Y方向回転角(ラジアン単位)</param>
		/// <param name="angz">Z方向回転角(ラジアン単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt openRad(int mode, string pattern, SxPos pos, double angx, double angy, double angz, bool layer)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Radians go straight to the private open, which writes them unchanged into .ANGX,
			// .ANGY and .ANGZ.
			string[] vvalstr = getVarValuesString(pattern);
			return(open(mode, pattern, vvalstr, pos, angx, angy, angz, layer, false));
		}
		/// <summary>
		/// 度数法単位の角度指定でローダー部品展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="angx">X方向回転角(度単位)</param>
		/// <param name="angy">Y方向回転角(度単位)</param>
		/// <param name="angz">Z方向回転角(度単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, double angx, double angy, double angz, bool layer)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Degrees are converted to radians before the shared builder, e.g. 90 becomes about
			// 1.5708.
			string[] vvalstr = getVarValuesString(pattern);
			double radX = SxMatrix3.degToRad(angx);
			double radY = SxMatrix3.degToRad(angy);
			double radZ = SxMatrix3.degToRad(angz);
			return(open(mode, pattern, vvalstr, pos, radX, radY, radZ, layer, false));
		}
		/// <summary>
		/// Z方向ベクトルとX方向ベクトルを指定する姿勢でローダー部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置指定</param>
		/// <param name="zvec">部品のZ姿勢 該当ないならnull</param>
		/// <param name="xvec">部品のX姿勢 該当ないならnull</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, SxVec zvec, SxVec xvec, bool layer)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Builds the rotation from the Z and X directions. A matrix failing isRotation raises
			// NON_NORMAL_ORTHO_ERROR; otherwise its Euler angles go to openRad in the order
			// returned.
			SxMatrix3 rm = new SxMatrix3(zvec, xvec);
			if(!rm.isRotation())
				throw SxException.createException(SxException.NON_NORMAL_ORTHO_ERROR);
			double[] angles = rm.getEulerAngle();
			return(openRad(mode, pattern, pos, angles[0], angles[1], angles[2], layer));
		}
		/// <summary>
		/// ３軸回転行列による姿勢で３次元機械部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置指定</param>
		/// <param name="rm">３軸回転行列(正規直行行列であること)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, SxMatrix3 rm, bool layer)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// A non-rotation matrix is reported as MATRIX3_NOT_ORTHO_ERROR here, unlike the vector
			// overload's error.
			if(!rm.isRotation())
				throw SxException.createException(SxException.MATRIX3_NOT_ORTHO_ERROR);
			double[] angles = rm.getEulerAngle();
			return(openRad(mode, pattern, pos, angles[0], angles[1], angles[2], layer));
		}

		/// <summary>
		/// ラジアン単位の角度指定でローダー部品展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="angx">X方向回転角(ラジアン単位)</param>
		/// <param name="angy">Y方向回転角(ラジアン単位)</param>
		/// <param name="angz">Z方向回転角(ラジアン単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="auto_bheight">CIH点を自動的に考慮する true=CIH変更、false=常に回転する</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt openRad(int mode, string pattern, SxPos pos, double angx, double angy, double angz, bool layer, bool auto_bheight)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Same as the seven-argument openRad, but forwards auto_bheight instead of false.
			string[] vvalstr = getVarValuesString(pattern);
			return(open(mode, pattern, vvalstr, pos, angx, angy, angz, layer, auto_bheight));
		}
		/// <summary>
		/// 度数法単位の角度指定でローダー部品展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="angx">X方向回転角(度単位)</param>
		/// <param name="angy">Y方向回転角(度単位)</param>
		/// <param name="angz">Z方向回転角(度単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="auto_bheight">CIH点を自動的に考慮する true=CIH変更、false=常に回転する</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, double angx, double angy, double angz, bool layer, bool auto_bheight)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Same degree conversion as the seven-argument open, with auto_bheight forwarded.
			string[] vvalstr = getVarValuesString(pattern);
			double radX = SxMatrix3.degToRad(angx);
			double radY = SxMatrix3.degToRad(angy);
			double radZ = SxMatrix3.degToRad(angz);
			return(open(mode, pattern, vvalstr, pos, radX, radY, radZ, layer, auto_bheight));
		}
		/// <summary>
		/// Z方向ベクトルとX方向ベクトルを指定する姿勢でローダー部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置指定</param>
		/// <param name="zvec">部品のZ姿勢 該当ないならnull</param>
		/// <param name="xvec">部品のX姿勢 該当ないならnull</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="auto_bheight">CIH点を自動的に考慮する true=CIH変更、false=常に回転する</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, SxVec zvec, SxVec xvec, bool layer, bool auto_bheight)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Same vector handling as the six-argument overload, with auto_bheight forwarded to
			// openRad.
			SxMatrix3 rm = new SxMatrix3(zvec, xvec);
			if(!rm.isRotation())
				throw SxException.createException(SxException.NON_NORMAL_ORTHO_ERROR);
			double[] angles = rm.getEulerAngle();
			return(openRad(mode, pattern, pos, angles[0], angles[1], angles[2], layer, auto_bheight));
		}
		/// <summary>
		/// ３軸回転行列による姿勢で３次元機械部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置指定</param>
		/// <param name="rm">３軸回転行列(正規直行行列であること)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="auto_bheight">CIH点を自動的に考慮する true=CIH変更、false=常に回転する</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open(int mode, string pattern, SxPos pos, SxMatrix3 rm, bool layer, bool auto_bheight)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Same matrix check as the five-argument overload, with auto_bheight forwarded to
			// openRad.
			if(!rm.isRotation())
				throw SxException.createException(SxException.MATRIX3_NOT_ORTHO_ERROR);
			double[] angles = rm.getEulerAngle();
			return(openRad(mode, pattern, pos, angles[0], angles[1], angles[2], layer, auto_bheight));
		}

		/// <summary>
		/// 2D counterpart of open. It needs an active SxVS instead of SxWF, takes the angle in
		/// degrees, places at Z 0 and can mirror in X and Y. It returns the first listed entity
		/// rather than the last.
		/// </summary>
		private SxEnt open2D(int mode, string pattern, string[] var_values, SxPos pos, double ang, bool layer, bool reverse_x, bool reverse_y)
		{
			try
			{
				string[] vvalstr = getVarValuesString(pattern);
				string[] vnames = getVarNames();
				// Fixed size of 100: 21 lines are always written, leaving room for 79 .PARAM
				// lines, one per variable without an equation.
				string[] cmd = new string[100];
				string hname = null;
				string cmnt = null;
				string pattern2 = "$PATTERN$";
				int cmdcount = 0;

				if( !_part_inf.is_2d )
					throw SxException.createException(SxException.NOT_2D_LOADER_PART_FILE_ERROR);
				if( vvalstr == null )
					throw SxException.createException(SxException.NOT_FIND_PATTERN_NAME_ERROR);
				if( vvalstr.Length != var_values.Length )
					throw SxException.createException(SxException.FUNC_PARAMETER_ERROR);
				if( SxVS.getActive() == null )
					throw SxException.createException(10);

				// 指定されたパターンが実際にあるか確認する
				bool foundpatter = false;
				// This second pattern check goes through getPatternNames, which also throws for
				// JVIEW when check_viewer is set.
				string[] lpatterns = this.getPatternNames();
				foreach( string lpatter in lpatterns ) {
					if( lpatter == pattern ) {
						foundpatter = true;
						break;
					}
				}
				if( !foundpatter)
					throw SxException.createException(SxException.NOT_FIND_PATTERN_NAME_ERROR);
				
				// 配置名を取得する。
				hname = _part_inf.name + _part_inf.name_ext;
				hname = hname.Replace(pattern2, pattern);
				hname = replaceVarName(pattern, hname);
				hname = hname.Replace(" ", "_");
				hname = hname.Replace(@"/", @"//");
				
				cmnt = _part_inf.comment + _part_inf.comment_ext;
				cmnt = cmnt.Replace(pattern2, pattern);
				cmnt = replaceVarName(pattern, cmnt);
				
				if(cmnt == "")
					cmnt = " ";
				else
				{
					cmnt = cmnt.Replace(" ", "_");
					cmnt = cmnt.Replace(@"/", @"//");
				}

				int vcount = _part_inf.var_names.Length;
				int expvar_count = 0;

				for(int i=0;i<_part_inf.var_equs.Length;++i)
				{
					if(_part_inf.var_equs[i] != null && _part_inf.var_equs[i] != "")
						expvar_count++;
				}

				SxSys.clear_str(cmd);
				cmdcount = 0;

				cmd[cmdcount++] = ";BLOAD;JLOD";
				if(mode == MODE_PART)
					cmd[cmdcount++] = ";JELM";
				else if(mode == MODE_GRP)
					cmd[cmdcount++] = ";GRP";
				else
					cmd[cmdcount++] = ";ELM";
				if(layer)
					cmd[cmdcount++] = ";@ION LAY";
				else
					cmd[cmdcount++] = ";@IOFF LAY";
				cmd[cmdcount++] = ";LOD";
				
				// Mirroring is always stated explicitly, @ION for true and @IOFF for false, for
				// each axis.
				if(reverse_x)
					cmd[cmdcount++] = "@ION ;MRX"; //MRXを追加
				else
					cmd[cmdcount++] = "@IOFF ;MRX"; //MRXを追加
				
				if(reverse_y)
					cmd[cmdcount++] = "@ION ;MRY"; //MRYを追加
				else
					cmd[cmdcount++] = "@IOFF ;MRY"; //MRYを追加

				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ZUMEN /{0}/", getModelName(pattern));
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".DIRx /{0}/", getDir());
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".HAICHI /{0}/", hname);
				
				if(_part_inf.centerline == "1")
					cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR1 /33554432/");
				else
					cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR1 /16777216/");
				
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR2 /{0}/",(vcount - expvar_count));
				
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".GENTENX /2000000/"); //FDA固定
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".GENTENY /2000000/"); //FDA固定
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".COMMENT /{0}/", cmnt);

				// Only primattr and change_thread_line contribute here; the new-origin, MSGFLG and
				// hole CSV bits of the 3D path are not sent. With both set the sum is 0x3000000,
				// written as 50331648.
				int atr3val = 0;
				if(_part_inf.primattr == "1")
					atr3val += 0x2000000;
				
				if(_part_inf.change_thread_line == "1")
					atr3val += 0x1000000;

				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ATR3 /{0}   / :", atr3val);
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".YOBI /{0}/ :", pattern.Replace(@"/",@"//"));
				
				for(int i=0;i<vnames.Length;++i)
				{
					if(_part_inf.var_equs[i] == null || _part_inf.var_equs[i] == "")
						cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".PARAM /{0}/ .ATAI /{1}/ :",vnames[i], var_values[i].Replace(@"/",@"//"));
				}

				// Z is written as 0 whatever pos.z holds, and the angle goes in .ANG in degrees
				// with twelve decimals, before @GO.
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @"@HIT X {0:F8} Y {1:F8} Z {2:F8} ,",pos.x, pos.y, 0.0);
				cmd[cmdcount++] = string.Format(CultureInfo.InvariantCulture, @".ANG {0:F12} :", ang);
				cmd[cmdcount++] = "@GO";
				cmd[cmdcount++] = @";GXDMY";	//ゴミ属性を消去
				cmd[cmdcount++] = @";@JVEND";

				SxCom com = SxSys.getSxCom();
				// Unlike open, no error code is tolerated here: every SxException from exec
				// propagates.
				com.exec(cmd, true);

				SxEnt ret = null;
				SxEntRPart[] rparts;
				SxEntGrp[] grps;
				
				// Picks the first entry of the reported list. MODE_PART reads the SxEntRPart list,
				// while the 3D path reads SxEntPart.
				switch(mode){
					case MODE_SEG: ret = null; break;
					case MODE_PART:
						rparts = com.getEntRPartList();
						if( rparts == null )
							break;
						ret = rparts[0];
						break;
					case MODE_GRP:
						grps = com.getEntGrpList();
						if( grps == null )
							break;
						ret = grps[0];
						break;
				}
				return(ret);
			}
			catch(SxException sx){
				SxException.writeLog( sx );
				throw( sx );
			}
			catch(Exception e){
				SxException.writeLog( e );
				throw( e );
			}
		}
		/// <summary>
		/// 度数法で角度を指定して２次元機械部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="ang">回転角(度単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="reverse_x">X軸方向反転の有無 true=反転する、false=しない</param>
		/// <param name="reverse_y">Y軸方向反転の有無 true=反転する、false=しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open2D(int mode, string pattern, SxPos pos, double ang, bool layer, bool reverse_x, bool reverse_y)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Degrees pass straight through, because the private open2D writes the angle as given.
			string[] vvalstr = getVarValuesString(pattern);
			return(open2D(mode, pattern, vvalstr, pos, ang, layer, reverse_x, reverse_y));
		}
		/// <summary>
		/// ラジアン単位で角度を指定して２次元機械部品を展開する
		/// </summary>
		/// <param name="mode">展開モード</param>
		/// <param name="pattern">パターン指定</param>
		/// <param name="pos">位置</param>
		/// <param name="ang">回転角(ラジアン単位)</param>
		/// <param name="layer">レイヤー回転の有無 true=回転する、false=回転しない</param>
		/// <param name="reverse_x">X軸方向反転の有無 true=反転する、false=しない</param>
		/// <param name="reverse_y">Y軸方向反転の有無 true=反転する、false=しない</param>
		/// <returns>展開した部品のエンティティ</returns>
		public SxEnt open2DRad(int mode, string pattern, SxPos pos, double ang, bool layer, bool reverse_x, bool reverse_y)
		{
			// 開発ライセンス以外ではダミーる
			if(SxSys.isViewer()==SxSys.JVIEW && SxSys.check_viewer)
				throw SxException.createException(SxException.UNSUPPORTED_FUNC_ERROR);
			// Radians are converted to degrees, the unit the private open2D writes into .ANG.
			string[] vvalstr = getVarValuesString(pattern);
			return(open2D(mode, pattern, vvalstr, pos, SxMatrix3.radToDeg(ang), layer, reverse_x, reverse_y));
		}
	}	// end of SxFileMachinePart

	/// <summary>
	/// 機械部品Inf保持クラス
	/// </summary>
	class SxFileMachinePartInf
	{
		// CSV共通 インスタンス変数
		protected internal string jis_name;
		/// <summary>
		/// name plus name_ext form the placement-name template, and comment plus comment_ext form
		/// the comment template, before $PATTERN$ and variable expansion.
		/// </summary>
		protected internal string name;
		protected internal string name_ext;
		protected internal string comment;
		protected internal string comment_ext;
		protected internal string holeatr;
		protected internal string trough_hole;
		protected internal string render_mode;
		/// <summary>
		/// "1" adds 0x02000000 to ATR3 in both placement paths.
		/// </summary>
		protected internal string primattr;
		/// <summary>
		/// "1" selects the larger ATR1 value in both placement paths.
		/// </summary>
		protected internal string centerline;
		/// <summary>
		/// Index i names the variable whose values sit in column i+1 of var_values and whose
		/// equation is var_equs[i].
		/// </summary>
		protected internal string[] var_names;
		/// <summary>
		/// One row per pattern: column 0 is the pattern name, and columns 1 onward hold the values
		/// as strings.
		/// </summary>
		protected internal string[,] var_values;
		/// <summary>
		/// A non-empty entry keeps setVarValues from changing that variable and leaves it out of
		/// the .PARAM lines and ATR2 count.
		/// </summary>
		protected internal string[] var_equs;
		protected internal SxPos pos;
		/// <summary>
		/// is_2d gates open2D and is_3d gates open; each builder throws its own error when its flag
		/// is false.
		/// </summary>
		internal bool is_2d;
		internal bool is_3d;
		
		// ローダー部品が複数の図面から構成される時のモデル名
		protected internal string[] model_names;

		/// <summary>穴一覧情報、個数</summary>
		protected internal string hole_number;
		/// <summary>シンプルB、点（図面座標 CIH点）</summary>
		protected internal string bheight;
		/// <summary>変換時再生</summary>
		protected internal string change_thread_line;
		/// <summary> 穴CSV正式バージョン Ver.-1:未対応、Ver.0:暫定対応、Ver.1:正式対応</summary>
		internal int hole_csv_ver;

		/// <summary>
		/// 初期化する。
		/// </summary>
		public SxFileMachinePartInf()
		{
			jis_name = null;
			name = null;
			name_ext = null;
			comment = null;
			comment_ext = null;
			holeatr = null;
			trough_hole = null;
			render_mode = null;
			primattr = null;
			centerline = null;
			// With these null arrays, the pattern and variable methods cannot run until the
			// instance is replaced by one filled from the file.
			var_names = null;
			var_values = null;
			var_equs = null;
			pos = null;
			is_2d = false;
			is_3d = false;
    
			model_names = null;
			
			hole_number = null;
			bheight = null;
			change_thread_line = null;
			hole_csv_ver = 0;
		}
	
		/// <summary>
		/// 指定されたインスタンスのコピーを作成する
		/// </summary>
		/// <param name="inf"></param>
		public SxFileMachinePartInf(SxFileMachinePartInf inf)
		{
			jis_name	= inf.jis_name;
			name		= inf.name;
			name_ext	= inf.name_ext;
			comment		= inf.comment;
			comment_ext	= inf.comment_ext;
			holeatr		= inf.holeatr;
			trough_hole	= inf.trough_hole;
			render_mode	= inf.render_mode;
			primattr	= inf.primattr;
			centerline	= inf.centerline;

			// The three variable arrays are cloned, so edits to the copy's table, like those
			// setVarValues makes, leave the source's arrays unchanged.
			if(inf.var_names != null)
				var_names = (string[])inf.var_names.Clone();
			else
				var_names = null;

			if(inf.var_values != null)
				var_values = (string[,])inf.var_values.Clone();
			else
				var_values = null;

			if(inf.var_equs != null)
				var_equs = (string[])inf.var_equs.Clone();
			else
				var_equs = null;
	  
			// pos gets a new SxPos built from the source's position.
			if(inf.pos != null)
				pos = new SxPos(inf.pos);
			else
				pos = null;
	  
			is_2d = inf.is_2d;
			is_3d = inf.is_3d;
  
			// model_names is assigned rather than cloned, so both instances refer to the same
			// array.
			model_names = inf.model_names;

			hole_number = inf.hole_number;
			bheight = inf.bheight;
			change_thread_line = inf.change_thread_line;
			hole_csv_ver  = inf.hole_csv_ver;
		}  
	}
}
