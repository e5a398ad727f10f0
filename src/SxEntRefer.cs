/*
 * Wraps a reference placed in a VS and manipulates it through command scripts sent to the shared
 * SxCom from SxSys.getSxCom, reading results back from that object after each exec. free,
 * setScale, replace and setAttribute each call getInfDetail first and refuse a null result. free
 * accepts kinds 0 and 1 only, while setScale and replace accept only kind 1. Editing methods
 * refuse to run in viewer mode when check_viewer is set, and those acting on an existing reference
 * activate the VS it sits in. create returns, and replace adopts the id of, the first reference
 * the command reports.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// 参照図元部品
	/// </summary>
	public class SxEntRefer : SxEnt
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal SxEntRefer()
			: base()
		{
		}

		/// <summary>
		/// 複写コンストラクタ
		/// </summary>
		internal SxEntRefer( SxEntRefer refer )
			: base( refer )
		{
		}

		/// <summary>
		/// Returns a new SxEntRefer built by the copy constructor, so a copy made through the SxEnt
		/// base keeps the derived type.
		/// </summary>
		internal override SxEnt copyObject()
		{
			return new SxEntRefer( this );
		}

		/// <summary>
		/// 参照図元情報を取得する
		/// </summary>
		/// <exception cref = "SxException">SxException</exception>
		/// <returns>参照図元 情報</returns>
		public SxInfRefer getInfDetail()
		{
			try
			{
				SxCom com = SxSys.getSxCom();

				string[] s = new string[2];
				s[ 0 ] = string.Format( CultureInfo.InvariantCulture, ";JVGPID .KIND 0 .ID {0} :", id );
				s[ 1 ] = ";@JVEND";

				/* 実行 */
				com.exec( s, false );

				// getInfRefer reads the reply to the query just run on the same SxCom, so it has
				// to follow exec.
				return com.getInfRefer();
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
		/// 参照図元部品を配置する
		/// </summary>
		/// <param name="mode">配置モード、true:直接、false:複製</param>
		/// <param name="vs">図元</param>
		/// <param name="pos">配置基準点座標</param>
		/// <param name="scale">拡大率</param>
		/// <param name="ang">角度</param>
		/// <exception cref = "SxException">SxException</exception>
		/// <returns>作成した参照図元</returns>
		public static SxEntRefer create( bool mode, SxVS vs, SxPos pos, double scale, double ang )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				SxCom sxcom = SxSys.getSxCom();
				string[] com = new string[10];
				int i = 0;

				SxEntRefer refer = null;

				/* 引数チェック */
				if( vs.type != 0 )
				{
					throw SxException.createException( 3 );
				}

				/* 図元情報の取得 */
				SxInfVS vsinfo = vs.getInf();
				// A missing VS info is refused with code 3, the same code used for a VS whose type
				// is not 0.
				if( vsinfo == null )
				{
					throw SxException.createException( 3 );
				}

				vs.getModel().setDim( false );

				/* モード */
				if( mode )
				{
					// mode only selects SET or CPY as the second token; the rest of the script is
					// the same for both.
					com[ i++ ] = ";KLOAD;SET;LST";
				}
				else
				{
					com[ i++ ] = ";KLOAD;CPY;LST";
				}

				/* 図元名 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".KOZUNAME /{0}/", vsinfo.name.Replace( "/", "//" ) );
				// Scale is written next with 6 decimals and angle with 8, both in the invariant
				// culture; e.g. scale 2 and ang 90 give '.SCL 2.000000' and '.ANG 90.00000000'.
				com[ i++ ] = ":";

				/* 拡大率 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".SCL {0:F6}", scale );

				/* 角度 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, ".ANG {0:F8}", ang );

				com[ i++ ] = ":";

				/* 配置 */
				com[ i++ ] = string.Format( CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0 ,", pos.x, pos.y );
				// Only pos.x and pos.y are placed above; Z is fixed at 0 and pos.z is not used.
				com[ i++ ] = "@GO";
				com[ i++ ] = "@JVEND";

				sxcom.exec( com, true );

				// The first reference the command reports is returned, or null when none is
				// reported.
				SxEntRefer[] refer_y = sxcom.getEntReferList();
				if( refer_y != null )
				{
					refer = refer_y[ 0 ];
				}

				return refer;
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
		/// 参照図元部品を削除する
		/// </summary>
		/// <exception cref = "SxException">SxException</exception>
		public void free()
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				/* コマンド文保持用 */
				string[] com = new string[5];
				SxCom sxcom = SxSys.getSxCom();

				/* 自分自身の情報取得,削除できなければ--> 例外*/
				SxInfRefer refinf = this.getInfDetail();
				if( refinf == null )
				{
					throw SxException.createException( 18 );
				}

				/*配置している図元をアクティブにする.*/
				getVS().setActive();

				/* 0はアウトライン */
				if( refinf.kind == 1 )
				{
					// kind selects the command: 1 uses KRELEM, 0 the BRELEM/ELM pair, and any
					// other kind raises code 18.
					com[ 0 ] = ";KRELEM";
				}
				else if( refinf.kind == 0 )
				{
					com[ 0 ] = ";BRELEM;ELM";
				}
				else
				{
					throw SxException.createException( 18 );
				}

				// The remaining lines are the same for both kinds and address the reference by its
				// own id.
				com[ 1 ] = string.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				com[ 2 ] = "@GO";
				com[ 3 ] = "@JVEND";
				sxcom.exec( com, false );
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
		/// 参照図の拡大率を変更する。
		/// </summary>
		/// <param name="scale">拡大率</param>
		/// <exception cref = "SxException">SxException</exception>
		public void setScale( double scale )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				/* コマンド文保持用 */
				string[] com = new string[5];
				SxCom sxcom = SxSys.getSxCom();

				/* 自分自身の情報取得,削除できなければ--> 例外*/
				SxInfRefer refinf = this.getInfDetail();
				if( refinf == null )
				{
					throw SxException.createException( 18 );
				}

				/* 1 は参照 */
				if( refinf.kind != 1 )
				{
					throw SxException.createException( 18 );
				}

				/*配置している図元をアクティブにする.*/
				getVS().setActive();

				com[ 0 ] = ";KACNTL;SCL";
				com[ 1 ] = string.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				com[ 2 ] = "@GO";
				// The scale follows @GO with 6 decimals; e.g. 1.25 gives '.SCL 1.250000 :'.
				com[ 3 ] = string.Format( CultureInfo.InvariantCulture, ".SCL {0:F6} :", scale );
				com[ 4 ] = "@JVEND";
				sxcom.exec( com, false );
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
		/// 参照図元を変更する。参照図元の対理層が異なってる場合、例外発生。
		/// </summary>
		/// <param name="vs">図元</param>
		/// <exception cref = "SxException">SxException</exception>
		public void replace( SxVS vs )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				/* コマンド文保持用 */
				string[] com = new string[10];
				SxCom sxcom = SxSys.getSxCom();

				/* 自分自身の情報取得,削除できなければ--> 例外*/
				SxInfRefer refinf = this.getInfDetail();
				if( refinf == null )
				{
					throw SxException.createException( 18 );
				}

				/* 1 は参照 */
				if( refinf.kind != 1 )
				{
					throw SxException.createException( 18 );
				}

				/* 図元のモデルIDチェック */
				if( vs.type != 0 )
				{
					throw SxException.createException( 3 );
				}

				SxVS vs_parent = this.getVS();
				// The new VS must share the model_id of the VS this reference sits in; otherwise
				// code 3 is raised before any command runs.
				if( vs_parent.model_id != vs.model_id )
				{
					throw SxException.createException( 3 );
				}

				/* 図元情報の取得 */
				SxInfVS vsinfo = vs.getInf();

				/*配置している図元をアクティブにする.*/
				vs_parent.setActive();

				com[ 0 ] = ";KACNTL;CHG";
				com[ 1 ] = string.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				com[ 2 ] = "@GO";
				com[ 3 ] = string.Format( CultureInfo.InvariantCulture, ".KOZUNAME /{0}/", vsinfo.name.Replace( "/", "//" ) );
				com[ 4 ] = ":";
				com[ 5 ] = "@JVEND";
				sxcom.exec( com, true );

				SxEntRefer[] refer_y = sxcom.getEntReferList();
				if( refer_y != null )
				{
					// This instance takes the id of the first reference the command reports, so
					// later calls on it address that entity; with no result the old id stays.
					id = refer_y[ 0 ].id;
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
		/// 親図元側の参照に関連する属性の表示／非表示
		/// </summary>
		/// <param name="original">true:表示、false:非表示</param>
		/// <exception cref = "SxException">SxException</exception>
		public void setAttribute( bool original )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer )
				{
					throw SxException.createException( 33 );
				}

				/* コマンド文保持用 */
				string[] com = new string[5];
				SxCom sxcom = SxSys.getSxCom();

				/* 自分自身の情報取得,削除できなければ--> 例外*/
				SxInfRefer refinf = this.getInfDetail();
				// Only a null info is refused here; unlike setScale and replace, any kind is
				// accepted.
				if( refinf == null )
				{
					throw SxException.createException( 18 );
				}

				/*配置している図元をアクティブにする.*/
				getVS().setActive();

				com[ 0 ] = ";KACNTL;ATR";
				// original true appends ;ON and false appends ;NON to the same first line.
				if( original )
				{
					com[ 0 ] += ";ON";
				}
				else
				{
					com[ 0 ] += ";NON";
				}

				com[ 1 ] = string.Format( CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id );
				com[ 2 ] = "@GO";
				com[ 3 ] = "@JVEND";
				sxcom.exec( com, false );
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
