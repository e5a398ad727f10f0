/*
 * Wraps a dependent part entity and drives it through text command scripts. Each operation checks
 * its inputs, fills a string array with command lines and hands it to the shared SxCom object from
 * SxSys.getSxCom. Queries then read their result back from that same object right after exec. The
 * editing operations first refuse to run when SxSys.isViewer() is 1 and SxSys.check_viewer is set,
 * then activate the VS that holds the target so the script acts there. Each command method logs
 * any exception through SxException.writeLog and rethrows it.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// 從属部品
	/// 
	/// </summary>
	/// <remarks>
	///		<para>从属部品</para>
	///		<img src="SxEntRPart.png"/>
	/// </remarks>
	public class SxEntRPart : SxEnt
	{
		internal SxEntRPart()
			: base()
		{
		}

		internal SxEntRPart( SxEntRPart rpart )
			: base( rpart )
		{
		}

		/// <summary>
		/// Returns a new SxEntRPart built by the copy constructor from this instance, so a copy
		/// made through the SxEnt base keeps the derived type.
		/// </summary>
		internal override SxEnt copyObject()
		{
			return new SxEntRPart( this );
		}

		/// <summary>
		/// オブジェクトを取得する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		public SxEnt[] getEntList()
		{
			try
			{ 
				SxCom com = SxSys.getSxCom();

				string[] s = new string[2];
				// This part's id is formatted with the invariant culture, so the number text does
				// not depend on the machine's locale; every script in this class ends with a line
				// containing @JVEND.
				s[ 0 ] = string.Format( CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 2 .ENTID {0} :", id );
				s[ 1 ] = ";@JVEND";

				/* コマンドを実行する. */
				com.exec( s, false );

				// getEntList reads what the exec above left on this same SxCom, so it must be
				// called after exec and before another script runs on it.
				return com.getEntList();
			}
			catch( SxException se )
			{
				// The failure is logged before it is rethrown, so it is recorded even if the
				// caller swallows it; every command method below ends with the same two catch
				// blocks.
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 部品情報を取得する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		/// <returns>部品情報</returns>
		public SxInfRPart getInfDetail()
		{
			try
			{
				string[] s = new string[2];
				s[ 0 ] = string.Format( CultureInfo.InvariantCulture, ";JVGPID .KIND 0 .ID {0} :" , id );
				s[ 1 ] = ";@JVEND";
				
				SxCom com = SxSys.getSxCom();
				com.exec( s, false );

				// getInfRPart parses the reply to the query just run; the public setName with
				// change_all set relies on this to learn the part's current name.
				return com.getInfRPart();
			}
			catch( SxException se)
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 部品情報を取得する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		/// <returns>部品情報</returns>
		public static SxInfRPart[] getInfDetailList( SxEntRPart[] rpartlist )
		{
			try
			{
				SxCom sxcom = SxSys.getSxCom();

				// A null list returns null and no query is sent.
				if( rpartlist == null )
				{
					return null;
				}

				// One slot per part plus fixed lines for the header and the closing line; null
				// entries are skipped, so some trailing slots can stay unused.
				string[] cmd = new string[rpartlist.Length +  5];
				int c = 0;
				
				// All parts are queried in one batch: one .KIND/.ID line for each non-null part,
				// placed between this header and the closing line.
				cmd[ c++ ] = ";JVGPI2";
				
				for( int i = 0; i < rpartlist.Length; i++ )
				{
					if( rpartlist[ i ] != null )
					{
						cmd[ c++ ] = string.Format( CultureInfo.InvariantCulture, ".KIND 0 .ID {0} :", rpartlist[i].id );
					}
				}
				
				cmd[ c++ ] = ";@GO;@JVEND";

				sxcom.exec( cmd, true, false );

				SxInfRPart[] inf = sxcom.getInfRPartList();

				SxInfRPart[] buf = new SxInfRPart[rpartlist.Length];

				// Results are paired back to input positions. c walks inf in order and advances
				// only when inf[c].isOwner matches the current part, so buf keeps the input's
				// indexing and slots for null or unmatched parts stay null. Example: input [A,
				// null, B] with inf [infA, infB] gives buf[0]=infA and c=1; i=1 is skipped;
				// buf[2]=infB and c=2 reaches inf.Length, which ends the loop.
				c = 0;
				// When the query returns nothing (inf null), the loop does not run and every slot
				// of buf stays null.
				for( int i = 0; i < rpartlist.Length && inf != null; i++ )
				{
					if( rpartlist[ i ] != null && inf[ c ].isOwner( rpartlist[ i ] ) )
					{
						buf[ i ] = inf[ c++ ];
						if( c >= inf.Length )
						{
							break;
						}
					}
				}

				return buf;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 部品を作成する
		/// </summary>
		/// <param name="entlist">登録対象のオブジェクトリスト</param>
		/// <param name="name">部品名</param>
		/// <param name="layer">レイヤ番号</param>
		/// <exception cref = "SxException">SxException</exception>
		/// <returns>作成した部品</returns>
		public static SxEntRPart create( SxEnt[] entlist, string name, int layer )
		{
			try
			{
				// Viewer-mode guard, repeated in every editing method: code 33 is raised when
				// isViewer() returns 1 and check_viewer is on.
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				// The array is sized from the entity count plus a fixed margin for the header, the
				// terminators and the name and layer lines.
				string[] com = new string[entlist.Length + 20];
				int i = 0;

				/* return用のエンティティ */
				SxEntRPart rpart = null;

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				/* 先頭要素をチェック */
				if( entlist[ 0 ] == null )
				{
					throw SxException.createException( 3 );
				}

				/* 先頭要素が2次元であることをチェック */
				if( entlist[ 0 ].is3d )
				{
					throw SxException.createException( 18 );
				}

				/* 作成図元情報を取得 */
				SxInfEnt vsinf = entlist[ 0 ].getInf();

				/* 編集するVSをアクティブに */
				if( vsinf.kind == 100 )
				{
					// Only entlist[0] is checked for null, dimension and kind; the other entries
					// are passed on without these checks.
					throw SxException.createException( 18 );
				}

				// The first entity's VS is made active, so the part is created in that VS.
				vsinf.vs.setActive();

				/* 登録部品名の長さチェック */
				if( SxSys.byteLeng( name ) > 24 )
				{
					// The 24 limit applies to SxSys.byteLeng of the name, not to its character
					// count.
					throw SxException.createException( 26 );
				}

				/* 登録部品名チェック */
				if( name.Replace( " ", "" ) == "" )
				{
					throw SxException.createException( 3 );
				}


				com[ i++ ] = ";RPARTS;CRT ;OLCN;@IOFF SET";

				/* 通常要素とグループ要素を分離 */
				SxEnt[] entnotgrp = SxEnt.getNotGrpList( entlist );
				// Plain entities and groups are written differently: all plain ids go into one
				// @WINID … IDEND block, and each group gets its own @GRPID line.
				SxEntGrp[] entgrp = SxEnt.getGrpList( entlist );

				if( entnotgrp != null )
				{
					SxEnt.getEntRPartList( entnotgrp );

					/* 通常要素の開始 */
					com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@WINID ID {0}", entnotgrp[ 0 ].id );

					for( int c = 1; c < entnotgrp.Length; c++ )
					{
						if( c % 5 == 0 )
						{
							i++;
							com[ i ] = "";
						}
						com[ i ] += string.Format( CultureInfo.InvariantCulture, "{0} ", entnotgrp[ c ].id );
					}
					// Moves past the current id line so that IDEND is written on a line of its
					// own.
					i++;
					/* 通常要素の終端 */
					com[ i++ ] = " IDEND";
				}

				if( entgrp != null )
				{
					for( int c = 0; c < entgrp.Length; c++ )
					{
						com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", entgrp[ c ].id );
					}
				}

				/* DOWN */
				com[ i++ ] = "@GO";

				/* Yes */
				com[ i++ ] = ".MSG /YES/";

				/*部品名の設置 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".RPARTS /{0}/", name.Replace("/","//") );

				/* レイヤ名称の設置 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".LAYER /{0}/", layer );

				// The name and layer lines come just before this closing line; slashes in the name
				// were doubled because / delimits the value.
				com[ i++ ] = ";GXDMY;@JVEND";

				SxCom sxcom = SxSys.getSxCom();

				sxcom.exec( com, true );

				rpart = null;
				
				// The new part is taken from the result list on the SxCom. Only the first element
				// is used, and null is returned rather than an exception when the list is null.
				SxEntRPart[] rpart_list = sxcom.getEntRPartList();
				
				if( rpart_list !=null )
				{
					rpart = rpart_list[ 0 ];
				}

				return rpart;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 追加する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		public void add( SxEnt[] entlist )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				string[] com = new string[entlist.Length + 20];
				int i = 0;

				/* 先頭要素をチェック */
				if( entlist[ 0 ] == null )
				{
					throw SxException.createException( 3 );
				}

				/* 先頭要素が2次元であることをチェック */
				if( entlist[ 0 ].is3d )
				{
					throw SxException.createException( 18 );
				}

				/* 先頭要素と自分が一致することをチェック */
				SxInfEnt vsinf = this.getInf();

				// Unlike create, the kind check and the active VS come from this part, not from
				// entlist[0], so the script runs in the VS that holds this part.
				if( vsinf.kind == 100 )
				{
					throw SxException.createException( 24 );
				}

				vsinf.vs.setActive();

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				// The part is selected by its own id through .SELPARTS before the entities to add
				// are listed.
				com[ i++ ] = ";JBRPTS;ADD";
				com[ i++ ] = "@ENT @JBEC2";
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".SELPARTS /{0}/", id );
				com[ i++ ] = ".PANMOOD /YES/";

				/* 通常要素とグループ要素を分離 */
				SxEnt[] entnotgrp = SxEnt.getNotGrpList( entlist );
				SxEntGrp[] entgrp = SxEnt.getGrpList( entlist );

				// Plain ids are chunked five per line exactly as in create.
				if( entnotgrp != null )
				{
					/* 通常要素の開始 */
					com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@WINID ID {0}", entnotgrp[ 0 ].id );

					for( int c = 1; c < entnotgrp.Length; c++ )
					{
						if( c % 5 == 0 )
						{
							i++;
							com[ i ] = "";
						}
						com[ i ] += string.Format( CultureInfo.InvariantCulture, "{0} ", entnotgrp[ c ].id );
					}
					i++;
					/* 通常要素の終端 */
					com[ i++ ] = " IDEND";
				}

				// One .MSG /YES/ line follows the plain-id block, and each group line below gets
				// its own, so the script grows by two lines per group.
				com[ i++ ] = ".MSG /YES/";

				if( entgrp != null )
				{
					for( int c = 0; c < entgrp.Length; c++ )
					{
						com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", entgrp[ c ].id );
						com[ i++ ] = ".MSG /YES/";
					}
				}
				
				com[ i++ ] = ";@JVEND";

				SxSys.getSxCom().exec( com, true );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 除外する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		public void exclude( SxEnt[] entlist )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				string[] com = new string[entlist.Length + 20];
				int i = 0;

				/* 先頭要素が2次元であることをチェック */
				if( entlist[ 0 ].is3d )
				{
					throw SxException.createException( 18 );
				}

				/* 先頭要素と自分が一致することをチェック */
				SxInfEnt vsinf = this.getInf();

				if( vsinf.kind == 100 )
				{
					throw SxException.createException( 24 );
				}

				vsinf.vs.setActive();

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				// The part is picked by its id with @PICKID. Every entry of entlist, groups
				// included, is then listed as a plain id in one @WINID block, chunked as in
				// create.
				com[ i++ ] = ";JBRPTS;EXT";
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@PICKID ID {0} IDEND", id );

				if( entlist != null )
				{
					/* 通常要素の開始 */
					com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@WINID ID {0}", entlist[ 0 ].id );

					for( int c = 1; c < entlist.Length; c++ )
					{
						if( c % 5 == 0 )
						{
							i++;
							com[ i ] = "";
						}
						com[ i ] += string.Format( CultureInfo.InvariantCulture, "{0} ", entlist[ c ].id );
					}
					i++;
					/* 通常要素の終端 */
					com[ i++ ] = " IDEND";
				}

				com[ i++ ] = ";GXDMY;@JVEND";
				
				SxSys.getSxCom().exec( com, true );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}



		/// <summary>
		/// 部品を削除する
		/// </summary>
		/// <exception cref="SxException">SxException</exception>
		public void free()
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				string[] com = new string[20];
				int i = 0;
				
				/* 先頭要素と自分が一致することをチェック */
				SxInfEnt vsinf = this.getInf();

				if( vsinf.kind == 100 )
				{
					throw SxException.createException( 24 );
				}

				vsinf.vs.setActive();

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				// Deletion needs only this part's id; no entity list is involved.
				com[ i++ ] = ";RPARTS;DEL";
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ";@WINID ID {0} IDEND" , id );
				com[ i++ ] = "@GO";
				com[ i++ ] = ";@JVEND";
				
				SxSys.getSxCom().exec( com, true );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}

		/// <summary>
		/// 部品名、コメントを変更する
		/// </summary>
		/// <param name="name">部品名</param>
		/// <param name="comment">コメント</param>
		/// <exception cref="SxException">SxException</exception>
		internal void setName( string name, string comment )
		{
			/* コマンド文保持用 */
			string[] com = new string[20];
			int i = 0;

			try
			{
				/* 有効バイト数チェック（0～24Byte） */
				if( SxSys.byteLeng( name ) > 24 )
				{
					throw SxException.createException( 26 );
				}
				/* 固定値オフ無視チェック */
				if( name.Replace( " ", "" ) == "" )
				{
					throw SxException.createException( 3 );
				}

				/* 有効バイト数チェック（0～24Byte） */
				if( SxSys.byteLeng( comment ) > 48 )
				{
					throw SxException.createException( 26 );
				}

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				/* 図元情報取得 */
				SxInfEnt entinfo = getInf();

				if( entinfo.kind == 100 )
				{
					throw SxException.createException( 24 );
				}

				/* 操作対象ビューポートを、ソリッド情報の存在する
				 * ビューポートへ変更
				 */
				entinfo.vs.setActive( );

				/* ビューポート情報取得 */
				SxWindow vpinfo = entinfo.vs.getWindow();
				SxInfVS vsinfo = entinfo.vs.getInf();

				// A null comment is sent as an empty string; the byte-length check above runs
				// before this substitution.
				string s;
				s = comment;
				if( s == null )
				{
					s = "";
				}

				// Two lines are sent: the first carries the comment and the second the name. Both
				// address the part by viewport number, entinfo.dim, the VS name and this part's
				// id.
				com[ i++ ] = string.Format(
					CultureInfo.InvariantCulture, ";JBCCNS {0} {1} /{2}/ /{3}/ /{4}/ 0 / /",
					vpinfo.No , entinfo.dim, vsinfo.name.Replace( "/", "//" ), id, s.Replace( "/", "//" ) );

				com[ i++ ] = string.Format(
					CultureInfo.InvariantCulture, ";JBNCNS {0} {1} /{2}/ /{3}/ /{4}/ 0 / /",
					vpinfo.No, entinfo.dim, vsinfo.name.Replace( "/", "//" ), id, name.Replace( "/", "//" ) );

				com[ i++ ] = ";@JVEND";

				SxSys.getSxCom().exec( com, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}


		/// <summary>
		/// 部品名、コメントを変更する
		/// </summary>
		/// <param name="name">部品名</param>
		/// <param name="comment">コメント</param>
		/// <param name="change_all">図田全体の部品属性も変更するフラグ。true: 変更する、false: 変更しない。</param>
		/// <exception cref="SxException">SxException</exception>
		public void setName( string name, string comment, bool change_all )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				// With change_all false the work goes to the internal overload. The true branch
				// repeats its checks but names the part by its current name instead of its id,
				// using the …NG commands.
				if( change_all == false )
				{
					this.setName( name, comment );
				}
				else
				{
					/* コマンド文保持用 */
					string[] com = new string[20];
					int i = 0;

					/* 有効バイト数チェック（0～24Byte） */
					if( SxSys.byteLeng( name ) > 24 )
					{
						throw SxException.createException( 26 );
					}
					/* 固定値オフ無視チェック */
					if( name.Replace( " ", "" ) == "" )
					{
						throw SxException.createException( 3 );
					}

					/* 有効バイト数チェック（0～24Byte） */
					if( SxSys.byteLeng( comment ) > 48 )
					{
						throw SxException.createException( 26 );
					}

					/* 文字列配列の初期化 */
					SxSys.clear_str( com );

					/* 図元情報取得 */
					SxInfEnt entinfo = getInf();

					if( entinfo.kind == 100 )
					{
						throw SxException.createException( 24 );
					}

					// The part's current name is fetched before the VS is activated; it takes the
					// place of the id used by the other overload.
					SxInfRPart rpartinfo = getInfDetail();

					/* 操作対象ビューポートを、ソリッド情報の存在する
					 * ビューポートへ変更
					 */
					entinfo.vs.setActive();

					/* ビューポート情報取得 */
					SxWindow vpinfo = entinfo.vs.getWindow();
					SxInfVS vsinfo = entinfo.vs.getInf();

					string s;
					s = comment;
					if( s == null )
					{
						s = "";
					}

					com[ i++ ] = string.Format(
						CultureInfo.InvariantCulture, ";JBCCNG {0} {1} /{2}/ /{3}/ /{4}/ 0 / /",
						vpinfo.No, entinfo.dim, vsinfo.name.Replace( "/", "//" ),
						rpartinfo.name.Replace( "/", "//" ), s.Replace( "/", "//" ) );

					com[ i++ ] = string.Format(
						CultureInfo.InvariantCulture, ";JBNCNG {0} {1} /{2}/ /{3}/ /{4}/ 0 / /",
						vpinfo.No, entinfo.dim, vsinfo.name.Replace( "/", "//" ),
						rpartinfo.name.Replace( "/", "//" ), name.Replace( "/", "//" ) );

					com[ i++ ] = ";@JVEND";

					SxSys.getSxCom().exec( com, false );
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}


		/// <summary>
		/// 座標の変更
		/// </summary>
		/// <param name="pos">座標</param>
		/// <exception cref="SxException">SxException</exception>
		public void setCoord( SxPos pos )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				/* コマンド文保持用 */
				string[] com = new string[20];
				int i = 0;

				/* 文字列配列の初期化 */
				SxSys.clear_str( com );

				/* 図元情報取得 */
				SxInfEnt entinfo = getInf();

				if( entinfo.kind == 100 )
				{
					throw SxException.createException( 24 );
				}

				/* 操作対象ビューポートを、ソリッド情報の存在する
				 * ビューポートへ変更
				 */
				entinfo.vs.setActive();

				/* ビューポート情報取得 */
				SxWindow vpinfo = entinfo.vs.getWindow();
				SxInfVS vsinfo = entinfo.vs.getInf();

				// The part is selected by id and OK is answered, then the new position is given
				// with 8 decimals in the invariant culture. Example: pos (1.5, 0, -2) yields '@POS
				// @HIT x 1.50000000 y 0.00000000 z -2.00000000,'.
				com[ i++ ] = ";JBRPTS ;BAS @ENT @JBEC2";
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".SELPARTS /{0}/" , id );
				com[ i++ ] = ".PANMOOD /YES/" ;
				com[ i++ ] = ".MSG /OK/";
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, "@POS @HIT x {0:F8} y {1:F8} z {2:F8}," ,
					pos.x , pos.y, pos.z );
				com[ i++ ] = ";@JVEND";

				SxSys.getSxCom().exec( com, true );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception e )
			{
				SxException.writeLog( e );
				throw e;
			}
		}
		
	}
}
