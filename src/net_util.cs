/*
 * SxWindow drives one window, identified only by its pdno number, by turning each request into
 * text command lines in a string array and handing that array to the shared SxCom object from
 * SxSys.getSxCom() through exec. Each command ends with ";@JVEND", either on its own line or
 * appended to the last command line. Queries run exec first and then read the parsed reply through
 * an SxCom getter such as getInfWindow or getPos, so the two calls must stay in that order. Some
 * commands name no window, so the methods first make this window active and sometimes switch the
 * previous active window back afterwards. SxXmlAttrArray is an insertion-ordered list of string
 * key/value pairs with linear lookup.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/*------------------------------------------------------------*/
	/*        Window                                              */
	/*------------------------------------------------------------*/
	/// <summary>ウィンドウ</summary>
	public class SxWindow
	{
		/// <summary>ウィンドウ表示状態定数(NORMAL)</summary>
		public const int
			STATUS_NORMAL = 0,
			/// <summary>ウィンドウ表示状態定数(ICON化)</summary>
			STATUS_ICON = 1,
			/// <summary>ウィンドウ表示状態定数(MAX)</summary>
			STATUS_MAX = 2,
			/// <summary>ウィンドウ視線方向定数(上視点)</summary>
			VIEW_TOP = 1,
			/// <summary>ウィンドウ視線方向定数(正面)</summary>
			VIEW_FRONT = 2,
			/// <summary>ウィンドウ視線方向定数(右面)</summary>
			VIEW_RIGHT = 3,
			/// <summary>ウィンドウ視線方向定数(左面)</summary>
			VIEW_LEFT = 4,
			/// <summary>ウィンドウ視線方向定数(背面)</summary>
			VIEW_BACK = 5,
			/// <summary>ウィンドウ視線方向定数(底面)</summary>
			VIEW_BOTTOM = 6;

		/// <summary>ウィンドウPDNO</summary>
		internal int pdno;

		/*------------------------------------------------------------*/
		/// <summary>初期化コンストラクタ</summary>
		internal SxWindow()
		{
			// A window made by this constructor has pdno 0 until other code in the assembly
			// assigns the real number.
			this.pdno = 0;
		}

		/// <summary>コピーコンストラクタ</summary>
		/// <param name="window">コピー元 SxWindow</param>
		internal SxWindow(SxWindow window)
		{
			// Only the number is carried over, so the new object and the source address the same
			// window.
			this.pdno = window.pdno;
		}

		/*------------------------------------------------------------*/
		/// <summary>SxWindow判定(同一判定)</summary>
		/// <param name="window">判定元 SxWindow</param>
		/// <returns>判定結果 （同一 = true）</returns>
		public bool isEqual( SxWindow window )
		{
			// Identity is the pdno alone, so two separate SxWindow objects with the same number
			// compare equal; a null argument gives false rather than an exception.
			if( window != null && this.pdno == window.pdno )
				return true;

			return false;
		}

		/*------------------------------------------------------------*/
		/// <summary>アクティブなSxWindow取得処理</summary>
		/// <returns>SxWindow クラス</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public static SxWindow getActive()
		{
			try
			{
				// The active window comes from the system information snapshot that SxSys.getInf()
				// returns; this method sends no window command of its own.
				SxWindow window = SxSys.getInf().active_window;
				return window;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>MDIウィンドウ座標情報取得処理</summary>
		/// <returns>SxPosMDI クラス配列</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public static SxPosMDI[] getMDIRect()
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				// buf[1] stays null; the command and its terminator share buf[0], and
				// getPosMDIList then reads the rectangles that this exec produced.
				string[] buf = new string[2];
				buf[0] = ";JVGMDI;@JVEND";
				sx.exec( buf, false );

				return sx.getPosMDIList();
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウ一覧取得処理</summary>
		/// <returns>SxWindow クラス</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public static SxWindow[] getWindowList()
		{
			try
			{
				// Like getActive, the list comes from the SxSys.getInf() snapshot rather than from
				// a command sent here.
				SxWindow[] winlist = SxSys.getInf().windows;
				return winlist;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウ情報取得処理</summary>
		/// <returns>SxInfWindow クラス</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxInfWindow getInf()
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[5];

				SxSys.clear_str( buf );
				// For pdno 3 this yields ";JVGPIF .PDNO 3 :"; getInfWindow then reads the answer,
				// so nothing may be executed between the two calls.
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";JVGPIF .PDNO {0} :", pdno );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );

				return sx.getInfWindow();
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>アクティブウィンドウ設定</summary>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setActive()
		{
			try
			{
				// バッファクリア用
				string[] buf = new string[5];

				SxCom sx = SxSys.getSxCom();

				SxSys.clear_str( buf );
				// For pdno 3 the single line becomes ";WKSCR1 3;@JVEND"; the other four entries
				// hold whatever clear_str put there.
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";WKSCR1 {0}", this.pdno );
				buf[0] += ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>次元の設定</summary>
		/// <param name="is3d">true 3D</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setDim( bool is3d )
		{
			try
			{
				// The dimension switch command carries no window number, so this window is made
				// active first and left active afterwards; getInf is read only after that switch.
				setActive();
				SxInfWindow info = getInf();

				// The toggle is sent only when a 3D specimen (vs) is loaded and 3D is requested,
				// or an element drawing (wf) is loaded and 2D is requested; in every other case no
				// command is sent.
				if( (info.vs != null && is3d) || (info.wf != null && !is3d) )
				{
					SxCom sx = SxSys.getSxCom();

					// バッファクリア用
					string[] buf = new string[5];

					buf[0] = ";DIMSW1 @GO";
					buf[1] = ";@JVEND";
					sx.exec( buf, false );
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>3次元試験片を読込んで表示する</summary>
		/// <param name="vs">SxVS</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setVS( SxVS vs )
		{
			try
			{
				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();
				// Loads the specimen into this window with .KIND 8 and .SXDIM 2; for model 7, vsno
				// 1 and pdno 3 the line starts ";JVUVW .KIND 8 .SXDIM 2 .MODEL 7 .VWNO 1 .NUM0 3
				// :".
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";JVUVW .KIND 8 .SXDIM 2 .MODEL {0} .VWNO {1} .NUM0 {2} :", vs.model_id, vs.vsno, this.pdno );
				buf[0] += " ;@JVEND";

				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>2次元要素図を読込んで表示する</summary>
		/// <param name="wf">SxWF</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setWF( SxWF wf )
		{
			try
			{
				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();

				// Same command as setVS but with .SXDIM 3 and the drawing's wfno as .VWNO; a null
				// wf throws NullReferenceException here, which the generic handler logs and
				// rethrows.
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";JVUVW .KIND 8 .SXDIM 3 .MODEL {0} .VWNO {1} .NUM0 {2} :", wf.model_id, wf.wfno, this.pdno );
				buf[0] += " ;@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウNoのプロパティ</summary>
		public int No
		{
			get { return pdno; }
		}

		/*------------------------------------------------------------*/
		/// <summary>フル表示処理</summary>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void zoomful()
		{
			try
			{
				string[] buf = new string[5];
				SxCom sx = SxSys.getSxCom();

				SxSys.clear_str( buf );
				// The window number goes with the command, so this window does not need to be
				// active.
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";@WZOMFUL {0}", this.pdno );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ズーム処理</summary>
		/// <param name="ratio">拡大率</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void zoom( double ratio )
		{
			SxWindow active = null;
			try
			{
				SxCom sx = SxSys.getSxCom();
				// The ratio is checked before the active window is touched; the accepted range is
				// 0.001 to 999.0 inclusive, so 1000.0 or a negative value raises SO_SYS_PRM with
				// nothing sent.
				if( ratio < 0.001 || ratio > 999.0 )
					throw SxException.createException( SxException.SO_SYS_PRM );

				// 対象ウィンドウをアクティブにする
				active = getActive();
				if( active == null )
					throw SxException.createException( SxException.SE_NOT_ACT_WIN );

				// When this window is already active, active is cleared so the finally block
				// restores nothing; otherwise this window is activated and the finally block
				// reactivates the old one, even if exec throws.
				if( active.pdno == this.pdno )
					active = null;
				else
					setActive();

				string[] buf = new string[2];
				// @ZOOM names no window and relies on the activation above; the invariant culture
				// keeps a dot as the decimal mark, so 1.5 is sent as "@ZOOM 1.5".
				buf[0] = string.Format( CultureInfo.InvariantCulture, "@ZOOM {0}", ratio );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
			finally
			{
				// アクティブ戻し
				if( active != null )
					active.setActive();
			}
		}

		/// <summary>Wire-Frameズーム処理</summary>
		/// <param name="p1">仮想座標系左下の座標</param>
		/// <param name="p2">仮想座標系右上の座標</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void zoom( SxPos p1, SxPos p2 )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[3];
				// The two corner lines each carry the window number and coordinates with eight
				// decimals, so an x of 1.5 is sent as "1.50000000"; no activation is needed.
				buf[0] =
					string.Format( CultureInfo.InvariantCulture, "@ZOOM S {0} X {1:F8} Y {2:F8}  Z {3:F8},",
						this.pdno, p1.x, p1.y, p1.z );
				buf[1] = string.Format( CultureInfo.InvariantCulture, "S {0} X {1:F8} Y {2:F8}  Z {3:F8},", this.pdno, p2.x, p2.y, p2.z );
				buf[2] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウの回転設定</summary>
		/// <param name="zvec">垂直ベクトル</param>
		/// <param name="xvec">水平ベクトル</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void rotate( SxVec zvec, SxVec xvec )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();
				string[] buf = new string[3];

				// The pair is checked as a rotation through SxMatrix3.isRotation before anything
				// is sent; a failing pair raises SO_CHK_DIR_VEC.
				SxMatrix3 mtx = new SxMatrix3( zvec, xvec );
				if( !mtx.isRotation() )
					throw SxException.createException( SxException.SO_CHK_DIR_VEC );

				// The command takes the horizontal (x) vector first and the vertical (z) vector on
				// the next line, each component with fifteen decimals, which is the reverse of the
				// parameter order.
				buf[0] = string.Format( CultureInfo.InvariantCulture, "@RMSET /{0}/ /{1:F15}/ /{2:F15}/ /{3:F15}/", this.pdno, xvec.x, xvec.y, xvec.z );
				buf[1] = string.Format( CultureInfo.InvariantCulture, "/{0:F15}/ /{1:F15}/ /{2:F15}/", zvec.x, zvec.y, zvec.z );
				buf[2] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウの回転設定</summary>
		/// <param name="rm">マトリックス</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void rotate( SxMatrix3 rm )
		{
			// Row 2 of the matrix is used as the z vector and row 0 as the x vector; row 1 is not
			// passed on.
			this.rotate( rm.vec[2], rm.vec[0] );
		}

		/// <summary>パン処理</summary>
		/// <param name="center">位置</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void pan( SxPos center )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();
				string[] buf = new string[2];

				// Pans by hitting the given virtual point in this window; the window number in the
				// line makes activation unnecessary.
				buf[0] =
					string.Format( CultureInfo.InvariantCulture, "@PANHIT S {0} X {1:F8} Y {2:F8}  Z {3:F8},",
						this.pdno, center.x, center.y, center.z );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ユーザビュー</summary>
		/// <param name="view">ユーザビュー番号</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setUserView( int view )
		{
			try
			{
				string[] buf = new string[5];

				SxCom sx = SxSys.getSxCom();

				// Only user views 1 to 4 are accepted; 2 produces ";@USRVW2 n" for window n.
				if( view < 1 || view > 4 )
					throw SxException.createException( SxException.SO_SYS_PRM );

				SxSys.clear_str( buf );
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";@USRVW{0} {1}", view, this.pdno );
				buf[1] = ";@JVEND";

				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>システムビュー</summary>
		/// <param name="view">システムビュー番号</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setSysView( int view )
		{
			try
			{
				string[] buf = new string[5];
				SxCom sx = SxSys.getSxCom();

				SxSys.clear_str( buf );

				// Each VIEW_ constant from 1 to 6 selects its own command; any other number
				// matches no case and leaves buf[0] as clear_str set it.
				switch( view )
				{
					case VIEW_TOP:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWT {0}", this.pdno );
						break;
					case VIEW_FRONT:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWF {0}", this.pdno );
						break;
					case VIEW_RIGHT:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWRI {0}", this.pdno );
						break;
					case VIEW_LEFT:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWL {0}", this.pdno );
						break;
					case VIEW_BACK:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWRE {0}", this.pdno );
						break;
					case VIEW_BOTTOM:
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";@SVIWB {0}", this.pdno );
						break;
				}

				// The command is sent only when buf[0] differs from the empty string, which is
				// meant to skip view numbers outside the six cases.
				if( buf[0] != "" )
				{
					buf[1] = ";@JVEND";
					sx.exec( buf, false );
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>表示状態設定</summary>
		/// <param name="status">表示状態</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setStatus( int status )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[2];
				// Only the three STATUS_ values are accepted; anything else raises SO_SYS_PRM
				// before the window is queried.
				if( status != SxWindow.STATUS_NORMAL &&
						status != SxWindow.STATUS_ICON &&
						status != SxWindow.STATUS_MAX )
					throw SxException.createException( SxException.SO_SYS_PRM );

				SxInfWindow info = getInf();

				// When the window is already in the requested state, no command is sent.
				if( info.status != status )
				{
					switch( status )
					{
						case SxWindow.STATUS_NORMAL:
							// Returning to normal sends the same command as the state being left:
							// @XSICON from an iconified window, @XSMAX from a maximised one.
							if( info.status == SxWindow.STATUS_ICON )
								buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSICON {0}", pdno );
							else
								buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSMAX {0}", pdno );
							break;
						case SxWindow.STATUS_ICON:
							buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSICON {0}", pdno );
							break;
						case SxWindow.STATUS_MAX:
							buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSMAX {0}", pdno );
							break;
					}

					// The terminator is appended to the single command line, and buf[1] remains
					// null.
					buf[0] += ";@JVEND";
					sx.exec( buf, false );
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウ表示座標移動</summary>
		/// <param name="mdi_pos">表示位置</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void move( SxPosMDI mdi_pos )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[2];

				// For pdno 3 and position (100, 50) the line is "@XSMOVE 3 100 50".
				buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSMOVE {0} {1} {2}",
						this.pdno, mdi_pos.x, mdi_pos.y );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウサイズ変更</summary>
		/// <param name="mdi_pos1">表示位置</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void resize( SxPosMDI mdi_pos1, int width, int height )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[2];

				// The second corner is the first plus the size, so position (100, 50) with width
				// 200 and height 300 gives "@XSUPDT n 100 50 300 350".
				buf[0] = string.Format( CultureInfo.InvariantCulture, "@XSUPDT {0} {1} {2} {3} {4}",
						this.pdno,
						mdi_pos1.x, mdi_pos1.y,
						mdi_pos1.x+width, mdi_pos1.y+height );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>ウィンドウクローズ処理(ask=true)</summary>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void close()
		{
			// Same as delete(true); the close and delete names are interchangeable.
			this.delete( true );
		}

		/// <summary>ウィンドウクローズ処理(ask=true)</summary>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void delete()
		{
			// Defaults to asking for confirmation, like close().
			this.delete( true );
		}

		/// <summary>ウィンドウクローズ処理</summary>
		/// <param name="ask">true  クローズ時の確認を行う</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void close( bool ask )
		{
			this.delete( ask );
		}

		/// <summary>ウィンドウクローズ処理</summary>
		/// <param name="ask">true  クローズ時の確認を行う</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void delete( bool ask )
		{
			try
			{
				SxInfWindow info = getInf();

				// バッファクリア用
				string[] buf = new string[5];

				SxCom sx = SxSys.getSxCom();

				SxSys.clear_str( buf );

				bool notice = false;
				// A window flagged is_base is activated and closed with the CLOSE/CLS sequence;
				// any other window is closed directly by number through @XSCLOS.
				if( info.is_base )
				{
					buf[0] = string.Format( CultureInfo.InvariantCulture, ";WKSCR1 {0} ;CLOSE ;CLS", pdno );
					// With ask false, the ".MSG /NO/" line answers the close prompt with NO, and
					// notice is set so exec is told about that answer line.
					if( ask == false )
					{
						buf[1] = ".MSG /NO/";
						notice = true;
					}
					// The terminator line is always written into buf[2], so when ask is true
					// buf[1] keeps the clear_str value between the command and the terminator.
					buf[2] = ";GXDMY;@JVEND";
				}
				else
				{
					// For pdno 3 the single line is ";@XSCLOS 3;@JVEND", and exec is called with
					// notice false.
					buf[0] = string.Format( CultureInfo.InvariantCulture, ";@XSCLOS {0}", pdno );
					buf[0] += ";@JVEND";
				}
				// notice is true only on the base-window path with ask false.
				sx.exec( buf, notice );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>仮想座標系の座標値取得処理</summary>
		/// <param name="winpos">ウィンドウ座標系(左下 1:1 右上)</param>
		/// <returns>座標値</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxPos getCoordVirtual( SxPosWindow winpos )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[2];

				// The query below is sent while this window is active, so a different active
				// window is recorded and this one activated; active_chk remembers that a switch
				// was made.
				bool active_chk = false;
				SxWindow window = getActive();
				if( this.isEqual( window ) == false )
				{
					setActive();
					active_chk = true;
				}

				// winpos gives window coordinates, bottom-left to top-right per the parameter doc,
				// sent as .SCX/.SCY; the reply is a virtual-space point.
				buf[0] =
					string.Format( CultureInfo.InvariantCulture, ";JVGPSV .PDNO {0} .SCX {1} .SCY {2} :",
					this.pdno, winpos.x, winpos.y );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );

				// The point must be read before the previous window is reactivated, since that
				// activation runs another exec on the same SxCom.
				SxPos pos = sx.getPos();

				// The old active window is restored only if a switch happened and an active window
				// existed at the start.
				if( active_chk == true && window != null )
					window.setActive();

				return pos;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/// <summary>仮想座標系の座標→ウィンドウ座標系の座標変換</summary>
		/// <param name="pos">仮想座標系の座標</param>
		/// <returns>ウィンドウ座標系の座標</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		internal SxPosWindow getCoordWindow( SxPos pos )
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[2];

				// The inverse of getCoordVirtual; coordinates are sent with six decimals and the
				// window number, so no activation is done here.
				buf[0] =
					string.Format( CultureInfo.InvariantCulture, ";JVGPVS .PDNO {0} .VIRX {1:F6} .VIRY {2:F6} .VIRZ {3:F6} :", pdno, pos.x, pos.y, pos.z );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );

				return sx.getPosWindow();
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>新規SxWindow作成処理</summary>
		/// <returns>SxWindow クラス</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxWindow create()
		{
			try
			{
				SxCom sx = SxSys.getSxCom();

				string[] buf = new string[4];

				// The new window is placed by two picks inside this window's screen rectangle, so
				// its bounds are read first.
				SxInfWindow win = this.getInf();

				// Each corner is moved 2 units inward, so pmin (0, 0) and pmax (100, 80) become
				// (2, 2) and (98, 78).
				SxPosWindow scr_p1 = new SxPosWindow( win.pmin );
				SxPosWindow scr_p2 = new SxPosWindow( win.pmax );
				// 元ウィンドウの境界線内側に作る
				scr_p1.x += 2; scr_p1.y += 2;
				scr_p2.x -= 2; scr_p2.y -= 2;

				// Both corners are converted to virtual points in this window; getCoordVirtual may
				// switch the active window and switch it back for each call.
				SxPos p1 = this.getCoordVirtual( scr_p1 );
				SxPos p2 = this.getCoordVirtual( scr_p2 );

				buf[0] = ";@XSOPN2"; // 同じサイズのウィンドウを新規作成する
				// The two @HIT lines supply the opposite corners of the new window as points
				// picked in this window.
				buf[1] = string.Format(
					CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8} ,", this.pdno, p1.x, p1.y, p1.z );

				buf[2] = string.Format(
					CultureInfo.InvariantCulture, ";@HIT S {0} X {1:F8} Y {2:F8} Z {3:F8} ,", this.pdno, p2.x, p2.y, p2.z );

				buf[3] = ";@JVEND";

				sx.exec( buf, false );

				// The result is whatever window is active after exec, which is how the new window
				// is returned.
				return getActive();
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>マトリクス取得</summary>
		/// <returns>マトリクス</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxMatrix3 getMatrix()
		{
			try
			{
				string[] buf = new string[5];
				SxCom sx = SxSys.getSxCom();

				// The command, its .KIND/.PDNO arguments and the terminator are on three separate
				// lines; buf[3] and buf[4] stay null.
				buf[0] = ";JVGPRM";
				buf[1] = string.Format( CultureInfo.InvariantCulture, ".KIND 0 .PDNO {0} :", this.pdno );
				buf[2] = ";@JVEND";
				sx.exec( buf, false );
				SxVec[] rtn_vec = sx.getVecList();
				// The first three vectors in the reply become the matrix; fewer than three leads
				// to an index exception that is logged and rethrown.
				return new SxMatrix3( rtn_vec[0], rtn_vec[1], rtn_vec[2] );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>ソリッド断面表示切り替え</summary>
		/// <param name="plane">対象となるソリッド断面</param>
		/// <param name="visi">
		/// true :断面表示　false:断面非表示
		/// pdno(plane.plane_wf.pdno)≠this.pdnoの場合例外エラー
		/// (plane=null かつ visi = trueの場合、断面なし表示状態に切り替える
		///                  plane=null かつ visi = falseの場合、すべての断面を非表示)
		/// </param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setVisibleAsmPlane( SxAsmPlane plane, bool visi )
		{
			try
			{
				// In viewer mode, with check_viewer on, the section commands are refused before
				// any window query.
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();

				string sfc_nm = null;

				SxInfWindow win = this.getInf();
				// Sections need an element drawing (wf) in this window; without it RS_NO_SET_WF is
				// raised.
				if( win.wf == null )
					throw SxException.createException( SxException.RS_NO_SET_WF ); // 3次元RS要素図なし

				if( plane != null )
				{
					if( plane.isValid() == false )
						throw SxException.createException(
							SxException.SO_SYS_PRM ); // 引数無効

					// The plane must belong to the drawing shown in this window; a plane of
					// another drawing is rejected as a bad argument.
					if( win.wf.isEqual( plane.plane_wf ) == false )
						throw SxException.createException(
							SxException.SO_SYS_PRM ); // 引数無効

					// The command names the section by the name of the plane's surface specimen,
					// enclosed in slashes.
					sfc_nm = plane.plane_vs.getInf().name;

					if( visi )
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNVIS {0} /{1}/", pdno, sfc_nm );
					else
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNINV {0} /{1}/", pdno, sfc_nm );
				}
				else
				{
					// With no plane, the name slot is "/ /": PLNVIS then switches to the
					// no-section view and PLNINV hides every section, as the parameter doc
					// describes.
					if( visi )
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNVIS {0} / /", pdno );
					else
						buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNINV {0} / /", pdno );
				}

				buf[1] = ";@JVEND";
				// An SE_ASM_SFC error, taken from ircode[1], is swallowed for every call here,
				// named plane or null; any other code is rethrown and reaches the outer handler,
				// which logs it.
				try
				{
					sx.exec( buf, false );
				}
				catch( SxException se )
				{
					// plane == null の場合、すべての断面を非表示した時例外が出るが意図通りなので処理を継続する
					if( se.ircode[1] != SxException.SE_ASM_SFC )
						throw se;
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				// A null reference here, for example from plane_wf or plane_vs, is reported as
				// SO_SYS_PRM without being logged.
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}

		}

		/*------------------------------------------------------------*/
		/// <summary>ソリッド断面表示</summary>
		/// <param name="plane">対象となるソリッド断面</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setActiveAsmPlane( SxAsmPlane plane )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();

				SxInfWindow win = this.getInf();
				if( win.wf == null )
					throw SxException.createException( SxException.RS_NO_SET_WF ); // 3次元RS要素図なし

				// A null plane fails at this call with NullReferenceException, which the handler
				// below turns into SO_SYS_PRM.
				if( plane.isValid() == false )
					throw SxException.createException(
						SxException.SO_SYS_PRM ); // 引数無効
				if( win.wf.isEqual( plane.plane_wf ) == false )
					throw SxException.createException(
						SxException.SO_SYS_PRM ); // 引数無効

				// The section is first made visible, which repeats the viewer, drawing and plane
				// checks, and then made the active view by its plane_no.
				setVisibleAsmPlane( plane, true );
				buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNAVW {0} {1}", pdno, plane.plane_no );
				buf[1] = ";@JVEND";
				sx.exec( buf, false );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>ウィンドウに関連づけられた断面一覧取得</summary>
		/// <param name="all">pdno上の設定済断面取得(false)
		/// pdno下層に属していて、かつ、他の親から引用されてない断面取得(true)</param>
		/// <returns>ソリッド断面(SxAsmPlane)配列</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxAsmPlane[] getAsmPlaneList( bool all )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();

				// .AMODE 1 asks for every section below this window, .AMODE 2 for the sections set
				// on it; getAsmPlaneList then parses the reply.
				if( all )
					buf[0] =
						string.Format(
							CultureInfo.InvariantCulture, ";JVGVAL .PDNO {0} .AMODE 1 :", pdno ); // pdno下層の全断面
				else
					buf[0] =
						string.Format(
							CultureInfo.InvariantCulture, ";JVGVAL .PDNO {0} .AMODE 2 :", pdno ); // 設定したソリッド断面

				buf[1] = ";@JVEND";
				sx.exec( buf, false );

				SxAsmPlane[] plane_list = sx.getAsmPlaneList();
				return plane_list;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>アクティブなソリッド断面と反対面を非表示</summary>
		/// <param name="plane">対象となるソリッド断面、
		/// nullの場合、アクティブなソリッド断面と反対面を非表示、
		/// アクティブなソリッド断面がなかった場合、エラー</param>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public void setInvisibleExcAsmPlane( SxAsmPlane plane )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				string[] buf = new string[2];
				SxCom sx = SxSys.getSxCom();

				string sfc_nm = null;

				SxInfWindow win = this.getInf();
				if( win.wf == null )
					throw SxException.createException( SxException.RS_NO_SET_WF ); // 3次元RS要素図なし

				// With no plane given, the window's active section is used; when there is none,
				// the null result fails at isValid and becomes SO_SYS_PRM.
				if( plane == null )
					plane = this.getActiveAsmPlane();

				if( plane.isValid() == false )
					throw SxException.createException(
						SxException.SO_SYS_PRM ); // 引数無効
				if( win.wf.isEqual( plane.plane_wf ) == false )
					throw SxException.createException(
						SxException.SO_SYS_PRM ); // 引数無効

				// PLNEXC names the section by the surface specimen's name, as in
				// setVisibleAsmPlane.
				sfc_nm = plane.plane_vs.getInf().name;

				buf[0] = string.Format( CultureInfo.InvariantCulture, ";PLNEXC {0} /{1}/", pdno, sfc_nm );
				buf[1] = ";@JVEND";

				// As in setVisibleAsmPlane, an SE_ASM_SFC error from this command is swallowed and
				// any other code is rethrown.
				try
				{
					sx.exec( buf, false );
				}
				catch( SxException se )
				{
					// 断面の例外が出るが意図通りなので処理を継続する
					if( se.ircode[1] != SxException.SE_ASM_SFC )
						throw se;
				}
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}

		}

		/*------------------------------------------------------------*/
		/// <summary>アクティブなソリッド断面取得処理</summary>
		/// <returns>指定ウィンドウのソリッド断面(SxAsmPlane)</returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public SxAsmPlane getActiveAsmPlane()
		{
			bool active_chk = false ;
			SxWindow active = null ;

			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				active_chk = false;

				//現在のアクティブウィンドウ
				active = getActive();
				// SxAsmPlane.getActive takes no window argument, so this window is made active for
				// the call and the old one is restored in the finally block.
				if( this.isEqual( active ) == false )
				{
					this.setActive();
					active_chk = true;
				}

				// The value is returned unchanged, possibly null; setInvisibleExcAsmPlane relies
				// on that null to reject the call.
				SxAsmPlane plane = SxAsmPlane.getActive();

				return plane;
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
			finally
			{
				// The restore also runs when the lookup throws, but only if a switch was made and
				// an active window was found at the start.
				if( active_chk && (active != null) )
					active.setActive();
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>対象ソリッド断面のステータス取得</summary>
		/// <param name="plane">ソリッド断面情報
		/// nullの場合、0xffff(8192)と反対面を非表示状態：NO_PLANE、
		/// アクティブなソリッド断面がなかった場合、0xffff(8192)</param>
		/// <returns>type ソリッド断面ステータス
		/// 　　　　　　　pdno上に設定した時:0xffff(8192)
		/// 　　　　　　　ソリッド断面を表示:0x4000(16384)、非表示:0x2000(8192)
		/// 　　　　　　　反対面を表示:0x8000(32768)、非表示:0x1000(4096)が混合した値
		/// </returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public int getStatusAsmPlane( SxAsmPlane plane )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				// A null plane throws NullReferenceException here, so the caller gets SO_SYS_PRM
				// rather than a status value.
				return plane.getStatus( this );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

		/*------------------------------------------------------------*/
		/// <summary>対象ソリッド断面のステータス取得</summary>
		/// <param name="plane_list">ソリッド断面情報配列
		/// nullの場合、0xffff(8192)と反対面を非表示状態：NO_PLANE、
		/// アクティブなソリッド断面がなかった場合、0xffff(8192)</param>
		/// <returns>
		/// type ソリッド断面ステータス配列
		/// 　　　　　　　pdno上に設定した時:0xffff(8192)
		/// 　　　　　　　ソリッド断面を表示:0x4000(16384)、非表示:0x2000(8192)
		/// 　　　　　　　反対面を表示:0x8000(32768)、非表示:0x1000(4096)が混合した値
		/// </returns>
		/// <exception cref="sxnet.SxException">SolidEdge関連のエラー</exception>
		public int[] getStatusAsmPlane( SxAsmPlane[] plane_list )
		{
			try
			{
				if( SxSys.isViewer() == 1 && SxSys.check_viewer == true )
					throw SxException.createException( SxException.SE_NOT_CMD_VIEWER );

				// The array form hands the whole list and this window to the static
				// SxAsmPlane.getStatus in one call.
				return SxAsmPlane.getStatus( plane_list, this );
			}
			catch( SxException se )
			{
				SxException.writeLog( se );
				throw se;
			}
			catch( NullReferenceException )
			{
				throw SxException.createException(
					SxException.SO_SYS_PRM ); // 引数無効
			}
			catch( Exception ex )
			{
				SxException.writeLog( ex );
				throw ex;
			}
		}

	}

	/// <summary>
	/// Insertion-ordered string map: pairs are stored boxed in an object array, looked up by linear
	/// search, readable by key or by position, and grown five slots at a time.
	/// </summary>
	internal class SxXmlAttrArray
	{
		/// <summary>
		/// Slots from 0 to _count - 1 each hold a KeyItemPair; the slots after them are unused
		/// capacity.
		/// </summary>
		protected object[] _items;
		/// <summary>
		/// Number of occupied slots, which is also the index the next new key is written to.
		/// </summary>
		protected int _count;

		public SxXmlAttrArray( int size )
		{
			int default_capacity;

			// The starting capacity is never below 5, so sizes 0, 3 or -1 give 5 while 12 gives
			// 12; the count starts at zero either way.
			if( size < 5 )
				default_capacity = 5;
			else
				default_capacity = size;

			// Initialize the array with the default size and capacity
			_items = new object[default_capacity];
		}

		public SxXmlAttrArray()
		{
			// Same as asking for a size below 5.
			int default_capacity = 5;

			// Initialize the array with the default size and capacity
			_items = new object[default_capacity];
		}


		// The indexer allows the array to return or set a value
		// based on a key.  Setting a key's value when it does
		// not exist will automatically create the entry.

		public string this[string key]
		{
			get
			{
				// An unknown key reads as null rather than throwing.
				return KeyToString( key );
			}
			set
			{
				// Setting an existing key replaces its value at the same position; a new key is
				// appended at the end.
				AddToArray( key, value );
			}
		}

		// An additional read-only indexer, to allow the array to
		// be used by array element index.  The indexer returns
		// null if the element doesn't exist.

		public string this[int index]
		{
			get
			{
				// Out-of-range positions, negative or at or past Length, give null.
				if( index< 0 || index >= _count )
					return null;
				else
					return ( (KeyItemPair)_items[index] ).val;
			}
		}

		public string getKey( int index )
		{
			// Uses the same range check as the positional indexer, so a valid index gives the key
			// stored with the value at that position.
			if( index < 0 || index >= _count )
				return null;
			else
				return ( (KeyItemPair)_items[index] ).key;
		}


		// Length is a read-only view of the occupied array size

		public int Length
		{
			get
			{
				return _count;
			}
		}


		// Add a new element to the array (or change its value in
		// if it already exists)

		protected void AddToArray( string key, string val )
		{
			// At most one pair exists per key, since the lookup runs before the add.
			int index = KeyExists( key );

			if( index >= 0 )	// Key already exists
			{
				// A fresh pair is stored at the old index, so the key keeps its position and the
				// count is unchanged.
				_items[index] = new KeyItemPair( key, val );
			}
			else
			{
				// If no room in array, increase capacity

				if( _count == _items.Length )
					IncreaseCapacity();

				// Add the new element to the end, and increment count
				_items[_count] = new KeyItemPair( key, val );
				// Capacity was checked just before, so with 5 slots full the sixth key first grows
				// the array to 10 and then lands at index 5.
				_count++;
			}
		}


		// Return the array element index of a key name.  If
		// the key name isn't in the array, return -1.

		protected int KeyExists( string key )
		{
			// Cost grows with the number of entries, as each get or set scans from the start.
			for( int i = 0; i < _count; i++ )
			{
				KeyItemPair kvp = (KeyItemPair)_items[i];
				// The string == operator compares ordinally and is case-sensitive, so "Id" and
				// "ID" are distinct keys; a null key matches a stored null key.
				if( key == kvp.key )
					return i;
			}

			return -1;
		}


		// Retrieve the indexed value as a string

		protected string KeyToString( string key )
		{
			int index = KeyExists( key );

			if( index < 0 )
				return null;
			else
				return ( (KeyItemPair)_items[index] ).val;
		}


		// Increase capacity of the array by 5

		protected void IncreaseCapacity()
		{
			// The existing pairs are copied into the larger array in order, so their indexes stay
			// the same.
			int cap = _items.Length + 5;
			object[] items = _items;
			_items = new object[cap];
			items.CopyTo( _items, 0 );
		}


		/// <summary>
		/// Being a struct, a pair is boxed when stored in the object array and unboxed by each
		/// cast, so an entry is changed only by storing a new pair.
		/// </summary>
		protected struct KeyItemPair
		{
			public string key;
			public string val;

			public KeyItemPair( string key, string val )
			{
				this.key = key;
				this.val = val;
			}
		}
	}
}
