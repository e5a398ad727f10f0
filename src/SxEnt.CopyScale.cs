using System;
using System.Globalization;

namespace sxnet {
	/// <summary>
	///  エンティティの抽象クラスです。
	///  </summary>
	public abstract partial class SxEnt
	{
	
		/// <summary>
		///		エンティティの拡大、縮小を行います。
		/// </summary>
		///	<param name="pnt">基準点</param>
		/// <param name="scale">
		///		拡大縮小倍率 ( >0.0 )
		///	</param>
		/// <param name="dim_val">寸法値を移動するか</param>
		/// <param name="text_size">文字サイズを移動するか</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない場合 (sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		///		bad arg. (sxnet.ErrKind.badArg)
		///	</exception>
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(18)
		///	</exception>
		public void scale(SxPos pnt, double scale, bool dim_val, bool text_size)
		{
			
			try
			{
				// Viewer-only installations are refused before any command is built or sent. The
				// flag check_viewer lets callers turn this refusal off.
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[10] ;				// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;
				// 結果取得用
				SxEnt result = null ;

				// Every element is reset first, so elements left unset are sent in a known state
				// to exec.
				SxSys.clear_str(cmd);

				if ( !this.is3d ){	// 3次元図面
					throw SxException.createException(18) ;
				}
				// Element 0 starts the scale command and sets the fixed switches. The switch
				// strings that follow depend on the two flags.
				cmd[0] = ";TRANS5;SCL;@IOFF FEATURE";
				cmd[0] += ";@IOFF HSCH";
				if( dim_val ){
					cmd[0] += ";@ION SCH";
				}else{
					cmd[0] += ";@IOFF SCH";
				}
				if( text_size ){
					cmd[0] += ";@ION MCH";
				}else{
					cmd[0] += ";@IOFF MCH";
				}

				// The type's full name is compared instead of using "is", so only an object whose
				// ToString gives exactly this name is selected with @GRPID. A subclass or a
				// ToString override falls back to @WINID.
				if( this.ToString() == "sxnet.SxEntGrp" )
					cmd[1] = String.Format( CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id );
				else
					cmd[1] = String.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );

				cmd[2] = "@GO";

				// Coordinates are formatted with F8, so they are fixed to eight decimals. Digits
				// past that are rounded, e.g. 1.123456789 is sent as 1.12345679.
				cmd[3] = String.Format( CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,",
										pnt.x,
										pnt.y,
										pnt.z );
				// The scale factor is sent as given. The method itself does not check that it is
				// above 0.
				cmd[4] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);
				cmd[5] = ";@JVEND";
					
				// Exec is called with two arguments here, but the batch versions pass a third
				// argument of false. Only this form is followed by reading result lists from com.
				com.exec(cmd, true) ;

				// After a scale the segment may come back under a new id. Only the first item of
				// the segment list is read, and this.id is moved to it so later calls on this
				// object still refer to the scaled item. Type 87 is left out of this id refresh.
				if( this is SxEntSeg && this.type != 87 ){
					SxEntSeg[] entlist = com.getEntSegList() ;
					if(entlist != null){
						result = entlist[0] ;
					}
					if(result != null)
					{
						this.id = result.id ;
					}
				}
			}
			catch(SxException e)
			{
				// The exception is logged and rethrown. "throw e" restarts the stack trace at this
				// method.
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}

		}// end of scale

		/// <summary>
		///		エンティティの拡大、縮小を行います。
		/// </summary>
		///	<param name="pnt">基準点</param>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="scale">
		///		拡大縮小倍率 ( >0.0 )
		///	</param>
		/// <param name="dim_val">寸法値を移動するか</param>
		/// <param name="text_size">文字サイズを移動するか</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない場合 (sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		///		bad arg. (sxnet.ErrKind.badArg)
		///	</exception>
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception>
		public static void scale( SxEnt[] entlist, SxPos pnt, double scale, bool dim_val, bool text_size)
		{		
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[entlist.Length + 10] ; // Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;

				// cmdcnt is the next free element index. Element 0 is written directly, so the
				// increment below moves past it.
				int cmdcnt = 0 ;

				SxSys.clear_str(cmd);

				cmd[0] = ";TRANS5;SCL;@IOFF FEATURE";
				cmd[0] += ";@IOFF HSCH";
				if( dim_val ){
					cmd[0] += ";@ION SCH";
				}else{
					cmd[0] += ";@IOFF SCH";
				}
				if( text_size ){
					cmd[0] += ";@ION MCH";
				}else{
					cmd[0] += ";@IOFF MCH";
				}

				cmdcnt++ ;
				// グループ単体とグループじゃないものに分ける
				SxEnt[] ents = SxEnt.getNotGrpList(entlist) ;
				SxEntGrp[] grps = SxEnt.getGrpList(entlist) ;

				// Only the first non-group entity's is3d flag is checked, and it stands in for the
				// whole batch. An empty or null entlist fails here or in the splitters before
				// anything is sent.
				if(ents != null)
				{
					if ( !ents[0].is3d ){	// 3次元図面
						throw SxException.createException(18) ;
					}
					// WINID indicate
					cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", ents[0].id);
					// ID
					for ( int i = 1; i < ents.Length; i++)
					{
						// Ids after the first are packed five per element: ents[1..4] share one
						// element, then every fifth id (i = 5, 10, ...) opens a fresh element.
						// With 12 entities the first id sits in the @WINID element and the rest
						// fill three elements holding 4, 5 and 2 ids.
						if( i % 5 == 0 )
						{
							cmdcnt++ ;
							cmd[cmdcnt] = "" ;
						}
						cmd[cmdcnt] += String.Format(CultureInfo.InvariantCulture, "{0} ", ents[i].id) ;
					}

					// Step past the last id element, which is never advanced inside the loop, so
					// IDEND lands in a new element instead of overwriting the final ids.
					cmdcnt++ ;
					cmd[cmdcnt++] = " IDEND" ;
				}
				if(grps != null)
				{
					// As with entities, only the first group's is3d flag is checked.
					if ( !grps[0].is3d ){	// 3次元図面
						throw SxException.createException(18);
					}
					for ( int i = 0; i < grps.Length; i++)
					{
						cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grps[i].id);
					}
				}

				cmd[cmdcnt++] = "@GO";
				cmd[cmdcnt++]= String.Format(
					CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8} ,",
					pnt.x,
					pnt.y,
					pnt.z);
				cmd[cmdcnt++] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);
				cmd[cmdcnt++] = "@JVEND";
				// The batch form passes false as the third argument, and no result is read back.
				// Static batch calls therefore return nothing.
				com.exec(cmd, true, false);
			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of scale

		/// <summary>
		///  エンティティを複写します。
		///  </summary>
		/// <param name="vec">移動ベクトル</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(18)
		///	</exception> 
		public SxEnt copy(SxVec vec, bool attr, bool layer, bool group, bool part)
		{

			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[6] ;				// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;
				// 結果取得用
				SxEnt result = null ;

				SxSys.clear_str(cmd);

				if ( !this.is3d ){	// 3次元図面
					throw SxException.createException(18);
				}
  
				// コマンド1行目の作成
				cmd[0] =  ";COPY5;MOV;@IOFF FEATURE;@IOFF CON;@IOFF DEL";
				// Element 1 collects the on/off switches for attributes, layers, groups and parts.
				// Their order follows the command text, so it should be kept.
				if(attr){
					cmd[1] = ";@ION ATR";
				}else{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer){
					cmd[1] += ";@ION LAY";
				}else{
					cmd[1] += ";@IOFF LAY";
				}
				if(group){
					cmd[1] += ";@ION GRM";
				}else{
					cmd[1] += ";@IOFF GRM";
				}
				if(part){
					cmd[1] += ";@ION CLA";
				}else{
					cmd[1] += ";@IOFF CLA";
				}
				cmd[1] += ";@IOFF HSCH";
				if ( this is SxEntGrp )
				{
					cmd[2] = String.Format( CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id );
				}
				else
				{
					cmd[2] = String.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				}
				// @GO is added to the same element as the id selection, while the scale path puts
				// it in its own element.
				cmd[2] += " @GO";
				// コマンド3行目の作成
				cmd[3] = String.Format( CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .DZ {2:F8} .NUM 1 :",
										vec.x,
										vec.y,
										vec.z);
				// The selection element is only added when groups are copied. When it is left out,
				// element 4 stays as cleared and is still passed to exec.
				if(group){
					cmd[4] = ".SELECT-NUM /0/";
				}
				cmd[5] = ";@JVEND";
				// JVコマンド実行
				com.exec(cmd,true) ;
				// 結果取得
				SxEnt[] entlist = null ;
				// The result list is chosen by the runtime type of the original. Type 87 segments
				// come back in the FC list. A group leaves entlist null, so copying a group always
				// returns null.
				if( this is SxEntSeg ){
					if( this.type == 87 ){
						entlist = com.getEntFCList();
					}else{
						entlist = com.getEntSegList() ;
					}
				}else if( this is SxEntPart ){
					entlist = com.getEntPartList();
				}else if( this is SxEntRPart ){
					entlist = com.getEntRPartList();
				}else if( this is SxEntRefer ){
					entlist = com.getEntReferList();
				}else if( this is SxEntGrp ){
					entlist = null;
				}

				if(entlist != null){
					// Only the first entity of the list is returned. An empty non-null array would
					// throw here and be logged.
					result = entlist[0] ;
				}

				return result ;
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		///  エンティティを複写します。
		///  </summary>
		/// <param name="vec">移動ベクトル</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copy(SxVec vec, bool attr, bool layer, bool group)
		{
			// Wrappers repeat the viewer check so they refuse before delegating. The delegate
			// checks again.
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}

			return(copy(vec, attr, layer, group, false));

		}// end of copy

		/// <summary>
		///  エンティティを複写します。
		///  </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="vec">移動ベクトル</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxVec vec, bool attr, bool layer, bool group, bool part)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[entlist.Length + 20] ;	// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;

				int cmdcnt = 0 ;

				SxSys.clear_str(cmd);

				// コマンド1行目の作成
				cmd[cmdcnt++] = ";COPY5;MOV;@IOFF FEATURE;@IOFF CON;@IOFF DEL";
				if(attr){
					cmd[1] = ";@ION ATR";
				}else{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer){
					cmd[1] += ";@ION LAY";
				}else{
					cmd[1] += ";@IOFF LAY";
				}
				if(group){
					cmd[1] += ";@ION GRM";
				}else{
					cmd[1] += ";@IOFF GRM";
				}
				if(part){
					cmd[1] += ";@ION CLA";
				}else{
					cmd[1] += ";@IOFF CLA";
				}
				cmd[1] += ";@IOFF HSCH";

				cmdcnt++ ;
				// グループ単体とグループじゃないものに分ける
				SxEnt[] ents = SxEnt.getNotGrpList(entlist) ;
				SxEntGrp[] grps = SxEnt.getGrpList(entlist) ;

				if(ents != null)
				{
					if ( !ents[0].is3d ){	// 3次元図面
						throw SxException.createException(18) ;
					}
					// WINID indicate
					cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", ents[0].id);
					// ID
					for ( int i = 1; i < ents.Length; i++)
					{
						if( i % 5 == 0 )
						{
							cmdcnt++ ;
							cmd[cmdcnt] = "" ;
						}
						cmd[cmdcnt] += String.Format(CultureInfo.InvariantCulture, "{0} ", ents[i].id) ;
					}

					cmdcnt++ ;
					cmd[cmdcnt++] = " IDEND" ;
				}
				if(grps != null)
				{
					if ( !grps[0].is3d ){	// 3次元図面
						throw SxException.createException(18);
					}
					for ( int i = 0; i < grps.Length; i++)
					{
						cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grps[i].id);
					}
				}

				cmd[cmdcnt++] = "@GO";
				// 3行目作成
				cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .DZ {2:F8} .NUM 1 :",
												vec.x,
												vec.y,
												vec.z);
				if(group){
					cmd[cmdcnt++] = ".SELECT-NUM /0/";
				}
				cmd[cmdcnt++] = ";@JVEND";

				com.exec(cmd, true, false);
			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		///  エンティティを複写します。
		///  </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="vec">移動ベクトル</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxVec vec, bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			copy(entlist, vec, attr, layer, group, false);

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copyRad(SxPos pnt, SxVec vec, double angx,
							double angy,double angz,
							bool attr, bool layer, bool group ,bool part)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[10] ;			// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;
				// 結果取得用
				SxEnt result = null ;

				SxSys.clear_str(cmd);

				if ( !this.is3d ){	// 3次元図面
					throw SxException.createException(18) ;
				}
  
				// コマンド1行目の作成
				cmd[0] = ";COPY5;MOV;@IOFF FEATURE;@IOFF CON;@IOFF DEL";
				if(attr){
					cmd[1] = ";@ION ATR";
				}else{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer){
					cmd[1] += ";@ION LAY";
				}else{
					cmd[1] += ";@IOFF LAY";
				}
				if(group){
					cmd[1] += ";@ION GRM";
				}else{
					cmd[1] += ";@IOFF GRM";
				}
				if(part){
					cmd[1] += ";@ION CLA";
				}else{
					cmd[1] += ";@IOFF CLA";
				}
				cmd[1] += ";@IOFF HSCH";

				if( this.ToString() == "sxnet.SxEntGrp" )
					cmd[2] = String.Format( CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id );
				else
					cmd[2] = String.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				cmd[3] = ";@GO";

				// コマンド3行目の作成
				cmd[4] = String.Format(CultureInfo.InvariantCulture, "@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8},",
										pnt.x,
										pnt.y,
										pnt.z );
				// Angles are sent in radians with 14 decimals, which is more precise than
				// coordinates. Degree callers convert before reaching here.
				cmd[5] = String.Format(CultureInfo.InvariantCulture, ";@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
										angx,
										angy,
										angz);

				// コマンド5行目の作成
				cmd[6] = String.Format(CultureInfo.InvariantCulture, "@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8},",
										pnt.x+vec.x,
										pnt.y+vec.y,
										pnt.z+vec.z);
				if(group){
					cmd[7] = ".SELECT-NUM /0/";
				}
				// This method ends with an extra GXDMY before @JVEND, which the batch copyRad does
				// not add.
				cmd[8] = ";GXDMY;@JVEND";
				// JVコマンド実行
				com.exec(cmd,true) ;
				// 結果取得
				SxEnt[] entlist = null ;
				if( this is SxEntSeg ){
					if( this.type == 87 ){
						entlist = com.getEntFCList();
					}else{
						entlist = com.getEntSegList() ;
					}
				}else if( this is SxEntPart ){
					entlist = com.getEntPartList();
				}else if( this is SxEntRPart ){
					entlist = com.getEntRPartList();
				}else if( this is SxEntRefer ){
					entlist = com.getEntReferList();
				}else if( this is SxEntGrp ){
					entlist = null;
				}

				if(entlist != null){
					result = entlist[0] ;
				}

				return result ;
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copyRad

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copyRad(SxPos pnt, SxVec vec, double angx,
								double angy,double angz,
								bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			return(copyRad(pnt, vec, angx,angy,angz,attr, layer, group, false));
		}// end of copyRad

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copyRad(SxEnt[] entlist, SxPos pnt, SxVec vec, double angx,
									double angy,double angz,
									bool attr, bool layer, bool group ,bool part)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[entlist.Length + 20] ;	// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;

				int cmdcnt = 0 ;

				SxSys.clear_str(cmd);

				// コマンド1行目の作成
				cmd[cmdcnt++] = ";COPY5;MOV;@IOFF FEATURE;@IOFF CON;@IOFF DEL";
				if(attr){
					cmd[1] = ";@ION ATR";
				}else{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer){
					cmd[1] += ";@ION LAY";
				}else{
					cmd[1] += ";@IOFF LAY";
				}
				if(group){
					cmd[1] += ";@ION GRM";
				}else{
					cmd[1] += ";@IOFF GRM";
				}
				if(part){
					cmd[1] += ";@ION CLA";
				}else{
					cmd[1] += ";@IOFF CLA";
				}
				cmd[1] += ";@IOFF HSCH";

				cmdcnt++ ;
				// グループ単体とグループじゃないものに分ける
				SxEnt[] ents = SxEnt.getNotGrpList(entlist) ;
				SxEntGrp[] grps = SxEnt.getGrpList(entlist) ;

				if(ents != null)
				{
					if ( !ents[0].is3d ){	// 3次元図面
						throw SxException.createException(18) ;
					}
					// WINID indicate
					cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", ents[0].id);
					// ID
					for ( int i = 1; i < ents.Length; i++)
					{
						if( i % 5 == 0 )
						{
							cmdcnt++ ;
							cmd[cmdcnt] = "" ;
						}
						cmd[cmdcnt] += String.Format(CultureInfo.InvariantCulture, "{0} ", ents[i].id) ;
					}

					cmdcnt++ ;
					cmd[cmdcnt++] = " IDEND" ;
				}
				if(grps != null)
				{
					if ( !grps[0].is3d ){	// 3次元図面
						throw SxException.createException(18);
					}
					for ( int i = 0; i < grps.Length; i++)
					{
						cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grps[i].id);
					}
				}

				cmd[cmdcnt++] = "@GO";

				// コマンド3行目の作成
				cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, "@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8},",
												pnt.x,
												pnt.y,
												pnt.z );
				cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
												angx,
												angy,
												angz);

				// コマンド5行目の作成
				cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, "@POS;@HIT X {0:F8} Y {1:F8} Z {2:F8},",
												pnt.x+vec.x,
												pnt.y+vec.y,
												pnt.z+vec.z);
				if(group){
					cmd[cmdcnt++] = ".SELECT-NUM /0/";
				}
				cmd[cmdcnt++] = ";@JVEND";

				com.exec(cmd, true, false);
			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copyRad

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copyRad(SxEnt[] entlist, SxPos pnt, SxVec vec, double angx,
									double angy,double angz,bool attr, 
									bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			copyRad(entlist, pnt, vec, angx,angy, angz, attr, layer, group, false);
		}// end of copyRad

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copy(SxPos pnt, SxVec vec, double angx,
							double angy,double angz,
							bool attr, bool layer, bool group ,bool part)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
			// 角度をラジアンへ変換
			double radx = SxMatrix3.degToRad(angx);
			double rady = SxMatrix3.degToRad(angy);
			double radz = SxMatrix3.degToRad(angz);
			return(copyRad( pnt, vec, radx, rady, radz,
						attr, layer, group, part));

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copy(SxPos pnt, SxVec vec, double angx,
							double angy, double angz,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			return(copy(pnt, vec, angx, angy, angz, attr, layer, group, false));
		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxPos pnt, SxVec vec, double angx,
								double angy, double angz,
								bool attr, bool layer, bool group ,bool part)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			// 角度をラジアンへ変換
			double radx = SxMatrix3.degToRad(angx);
			double rady = SxMatrix3.degToRad(angy);
			double radz = SxMatrix3.degToRad(angz);

			copyRad( entlist, pnt, vec, radx, rady, radz,
						attr, layer, group, part);

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">終点</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxPos pnt, SxVec vec,
								double angx,double angy,double angz,
								bool attr, bool layer, bool group)
		{

			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			copy(entlist, pnt, vec, angx, angy, angz, attr, layer, group, false);

		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">回転するベクトル</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copy(SxPos pnt, SxVec vec, SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group ,bool part)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// マトリックスを作成して回転オイラー角を取得する
				SxMatrix3 mx = new SxMatrix3(zvec, xvec);
				// Axes that do not form a rotation, such as parallel or degenerate vectors, are
				// rejected with error 4 before any command is sent.
				if( !mx.isRotation())
				{
					throw SxException.createException(4);
				}
				double[] a = mx.getEulerAngle();

				return(copyRad(pnt, vec, a[0], a[1], a[2], attr, layer, group, part));
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="pnt">始点</param>
		/// <param name="vec">回転するベクトル</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public SxEnt copy(SxPos pnt, SxVec vec, SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			return(copy(pnt, vec, zvec, xvec, attr, layer, group, false));
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">回転するベクトル</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <param name="part">部品を複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxPos pnt, SxVec vec, SxVec zvec,
								SxVec xvec, bool attr, bool layer, bool group ,bool part)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// マトリックスを作成して回転オイラー角を取得する
				SxMatrix3 mx = new SxMatrix3(zvec, xvec);
				if( !mx.isRotation())
				{
					throw SxException.createException(4);
				}
				double[] a = mx.getEulerAngle();
				
				copyRad( entlist, pnt, vec, a[0], a[1], a[2],
						attr, layer, group, part);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="pnt">始点</param>
		/// <param name="vec">回転するベクトル</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		public static void copy(SxEnt[] entlist, SxPos pnt, SxVec vec, SxVec zvec,
								SxVec xvec, bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			copy(entlist, pnt, vec, zvec, xvec, attr, layer, group, false);
		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度</param>
		/// <param name="angy">Y軸回り回転角度</param>
		/// <param name="angz">Z軸回り回転角度</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copyRad(SxWF wf, SxPos pnt, SxVec vec, double angx,
								double angy,double angz,
								bool attr, bool layer, bool group)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[10] ;			// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;
				// 結果取得用
				SxEnt result = null ;

				// An item with no owning drawing info is refused as not 3D.
				if( this.getInf().wf == null )
				{
					throw SxException.createException(18);
				}

				SxSys.clear_str( cmd );

				SxWindow winfrom = this.getWindow();
				SxWindow winto = wf.getWindow();

				// Both the source window and the target window are needed, because their pdno
				// values choose the work screen for each point.
				if( winfrom == null || winto == null)
				{
					throw SxException.createException(19);
				}

				// The work screen is switched to the source drawing before the copy starts, so the
				// selection and first point refer to it.
				cmd[0] = String.Format(CultureInfo.InvariantCulture, ";@WRKSCRN {0}", winfrom.pdno);
				// This uses WIN mode instead of MOV, and the part switch (CLA) is not sent in the
				// cross-drawing copy.
				cmd[0] += ";COPY5;WIN;@IOFF FEATURE;@IOFF DEL";
				if(attr)
				{
					cmd[1] = ";@ION ATR";
				}
				else
				{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer)
				{
					cmd[1] += ";@ION LAY";
				}
				else
				{
					cmd[1] += ";@IOFF LAY";
				}
				if(group)
				{
					cmd[1] += ";@ION GRM";
				}
				else
				{
					cmd[1] += ";@IOFF GRM";
				}
				cmd[1] += ";@IOFF HSCH";

				// エンティティID
				if(this.ToString() == "sxnet.SxEntGrp")
					cmd[2] = String.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
				else
					cmd[2] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
				cmd[3] = ";@GO";

				// 複写元始点
				cmd[4] = String.Format( CultureInfo.InvariantCulture, "@POS;@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
										winfrom.pdno,
										pnt.x,
										pnt.y,
										pnt.z);
				// 回転角度
				cmd[5] = String.Format(CultureInfo.InvariantCulture, ";@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
										angx,
										angy,
										angz);
				// 複写先図面
				cmd[6] = String.Format( CultureInfo.InvariantCulture, ";@WRKSCRN {0}", winto.pdno) ;
				// 複写先終点座標
				cmd[7] = String.Format( CultureInfo.InvariantCulture, ";@POS;@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
										winto.pdno,
										pnt.x+vec.x,
										pnt.y+vec.y,
										pnt.z+vec.z);
				if(group)
				{
					cmd[8] = ".SELECT-NUM /0/";
				}
				cmd[9] = ";@JVEND";
				// JVコマンド実行
				com.exec(cmd,true) ;
				// 結果取得
				SxEnt[] entlist = null ;
				if( this is SxEntSeg ){
					if( this.type == 87 )
					{
						entlist = com.getEntFCList();
					}
					else
					{
						entlist = com.getEntSegList() ;
					}
				}else if( this is SxEntPart ){
					entlist = com.getEntPartList();
				}else if( this is SxEntRPart ){
					entlist = com.getEntRPartList();
				}else if( this is SxEntRefer ){
					entlist = com.getEntReferList();
				}else if( this is SxEntGrp ){
					entlist = null;
				}

				if(entlist != null){
					result = entlist[0] ;
				}

				return result ;
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copyRad


		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度</param>
		/// <param name="angy">Y軸回り回転角度</param>
		/// <param name="angz">Z軸回り回転角度</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copyRad(SxWF wf, SxPos pnt, SxPos pnt2, double angx,
							double angy,double angz,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}

			// The end point is converted into a difference vector. For example, pnt (1,1,0) with
			// pnt2 (4,5,0) gives vec (3,4,0), and the callee adds this back to pnt.
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			return(copyRad(wf, pnt, vec, angx, angy,angz,
							attr, layer, group));

		}// end of copyRad

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度</param>
		/// <param name="angy">Y軸回り回転角度</param>
		/// <param name="angz">Z軸回り回転角度</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copyRad(SxEnt[] entlist, SxWF wf, SxPos pnt, SxVec vec,
									double angx,double angy,double angz,
									bool attr, bool layer, bool group)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// コマンド文字列
				String[] cmd = new String[entlist.Length+20] ;		// JV Command string
				// ＣＯＭオブジェクト
				SxCom com = SxSys.getSxCom() ;

				int cmdcnt = 0 ;

				// Only the first entity's drawing and window are checked. The whole batch is taken
				// to be in that drawing.
				if( entlist[0].getInf().wf == null )
				{
					throw SxException.createException(18);
				}

				SxSys.clear_str( cmd );

				SxWindow winfrom = entlist[0].getWindow();
				SxWindow winto = wf.getWindow();

				if( winfrom == null || winto == null)
				{
					throw SxException.createException(19);
				}

				cmd[0] = String.Format(CultureInfo.InvariantCulture, ";@WRKSCRN {0}", winfrom.pdno);
				cmd[0] += ";COPY5;WIN;@IOFF FEATURE;@IOFF DEL";
				// Element 0 is written by literal index, so cmdcnt must be advanced by hand to
				// keep it in step.
				cmdcnt++;
				if(attr)
				{
					cmd[1] = ";@ION ATR";
				}
				else
				{
					cmd[1] = ";@IOFF ATR";
				}
				if(layer)
				{
					cmd[1] += ";@ION LAY";
				}
				else
				{
					cmd[1] += ";@IOFF LAY";
				}
				if(group)
				{
					cmd[1] += ";@ION GRM";
				}
				else
				{
					cmd[1] += ";@IOFF GRM";
				}
				cmd[1] += ";@IOFF HSCH";

				// The second increment steps past element 1, which holds the option switches.
				cmdcnt++ ;

				SxEnt[] ents = SxEnt.getNotGrpList(entlist);
				SxEntGrp[] grps = SxEnt.getGrpList(entlist);

				// Unlike the same-drawing batches, the is3d flag is not checked here for either
				// entities or groups.
				if(ents != null)
				{
					// WINID indicate
					cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", ents[0].id);
					// ID
					for ( int i = 1; i < ents.Length; i++)
					{
						if( i % 5 == 0 )
						{
							cmdcnt++ ;
							cmd[cmdcnt] = "" ;
						}
						cmd[cmdcnt] += String.Format(CultureInfo.InvariantCulture, "{0} ", ents[i].id) ;
					}

					cmdcnt++ ;
					cmd[cmdcnt++] = " IDEND" ;
				}
				if(grps != null)
				{
					for ( int i = 0; i < grps.Length; i++)
					{
						cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grps[i].id);
					}
				}

				cmd[cmdcnt++] = "@GO";
				// 複写元始点
				cmd[cmdcnt++] = String.Format( CultureInfo.InvariantCulture, "@POS;@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
												winfrom.pdno,
												pnt.x,
												pnt.y,
												pnt.z);
				// 回転角度
				cmd[cmdcnt++] = String.Format(CultureInfo.InvariantCulture, ";@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
												angx,
												angy,
												angz);
				// 複写先図面
				cmd[cmdcnt++] = String.Format( CultureInfo.InvariantCulture, ";@WRKSCRN {0}", winto.pdno) ;
				// 複写先終点座標
				cmd[cmdcnt++] = String.Format( CultureInfo.InvariantCulture, ";@POS;@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},",
												winto.pdno,
												pnt.x+vec.x,
												pnt.y+vec.y,
												pnt.z+vec.z);
				// The selection element is added only when groups are copied, so the length of the
				// command depends on the group flag.
				if(group)
				{
					cmd[cmdcnt++] = ".SELECT-NUM /0/";
				}
				cmd[cmdcnt++] = ";@JVEND";
				// JVコマンド実行
				com.exec( cmd, true, false);
			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copyRad


		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度</param>
		/// <param name="angy">Y軸回り回転角度</param>
		/// <param name="angz">Z軸回り回転角度</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copyRad(SxEnt[] entlist, SxWF wf, SxPos pnt, SxPos pnt2,
									double angx,double angy,double angz,
									bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			copyRad(entlist, wf, pnt, vec, angx, angy,angz,
					attr, layer, group);

		}// end of copyRad


		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copy(SxWF wf, SxPos pnt, SxVec vec, double angx,
							double angy, double angz,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			// 角度をラジアンへ変換
			double radx = SxMatrix3.degToRad(angx);
			double rady = SxMatrix3.degToRad(angy);
			double radz = SxMatrix3.degToRad(angz);
			return(copyRad(wf, pnt, vec, radx, rady, radz,
							attr, layer, group));

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copy(SxWF wf, SxPos pnt, SxPos pnt2, double angx,
							double angy,double angz,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			return(copy(wf, pnt, vec, angx, angy,angz,
							attr, layer, group));

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copy(SxEnt[] entlist, SxWF wf, SxPos pnt, SxVec vec,
								double angx,double angy,double angz,
								bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			// 角度をラジアンへ変換
			double radx = SxMatrix3.degToRad(angx);
			double rady = SxMatrix3.degToRad(angy);
			double radz = SxMatrix3.degToRad(angz);

			copyRad( entlist, wf, pnt, vec, radx, rady, radz,
						attr, layer, group);

		}// end of copy

		/// <summary>
		/// エンティティをオイラー角指定で複写します。
		/// <para>angx，angy，angzは右ねじの法則に従います。</para>
		/// <para>また回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="angx">X軸回り回転角度(単位：度)</param>
		/// <param name="angy">Y軸回り回転角度(単位：度)</param>
		/// <param name="angz">Z軸回り回転角度(単位：度)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copy(SxEnt[] entlist, SxWF wf, SxPos pnt, SxPos pnt2,
								double angx,double angy,double angz,
								bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			copy( entlist, wf, pnt, vec, angx, angy,angz,
					attr, layer, group);
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copy(SxWF wf, SxPos pnt, SxVec vec, SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// マトリックスを作成して回転オイラー角を取得する
				SxMatrix3 mx = new SxMatrix3(zvec, xvec);
				if( !mx.isRotation())
				{
					throw SxException.createException(4);
				}
				double[] a = mx.getEulerAngle();

				return(copyRad(wf, pnt, vec, a[0], a[1], a[2], attr, layer, group));
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public SxEnt copy(SxWF wf, SxPos pnt, SxPos pnt2, SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			return(copy( wf, pnt, vec, zvec, xvec, attr, layer, group));
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="vec">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copy(SxEnt[] entlist, SxWF wf, SxPos pnt, SxVec vec,
							SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException(33);
				}
				// マトリックスを作成して回転オイラー角を取得する
				SxMatrix3 mx = new SxMatrix3(zvec, xvec);
				if( !mx.isRotation())
				{
					throw SxException.createException(4);
				}
				double[] a = mx.getEulerAngle();
				
				copyRad( entlist, wf, pnt, vec, a[0], a[1], a[2],
						attr, layer, group);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(System.Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}// end of copy

		/// <summary>
		/// エンティティをＺ，Ｘ軸ベクトル指定で複写します。
		/// <para>回転順序は，angz->angy->angx の順序で回転します。</para>
		/// </summary>
		/// <param name="entlist">エンティティ配列</param>
		/// <param name="wf">複写先の図面</param>
		/// <param name="pnt">始点（ローカル座標）</param>
		/// <param name="pnt2">終点座標とに始点座標の差分（ローカル座標）</param>
		/// <param name="zvec">回転去れるＺ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="xvec">回転去れるＸ軸にあたるべき軸(ローカル座標)</param>
		/// <param name="attr">属性を複写するかどうか(ture or false)</param>
		/// <param name="layer">レイヤを複写するかどうか(ture or false)</param>
		/// <param name="group">グループを複写するかどうか(ture or false)</param>
		/// <exception cref="SxException">
		///		エンティティが存在しない(sxnet.ErrKind.entNotExist)
		///	</exception>
		/// <exception cref="SxException">
		/// 	作成に失敗した時(sxnet.ErrKind.failCreate)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	３次元エンティティではない。(sxnet.ErrKind.not3D)
		///	</exception> 
		/// <exception cref="SxException">
		/// 	ＷＦが３次元図面ではない。
		/// </exception> 
		public static void copy(SxEnt[] entlist, SxWF wf, SxPos pnt, SxPos pnt2,
							SxVec zvec, SxVec xvec,
							bool attr, bool layer, bool group)
		{
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer )
			{
				throw SxException.createException(33);
			}
			SxVec vec = new SxVec(	pnt2.x-pnt.x,
									pnt2.y-pnt.y,
									pnt2.z-pnt.z );

			copy( entlist, wf, pnt, vec, zvec, xvec, attr, layer, group);
		}// end of copy
	}
}
