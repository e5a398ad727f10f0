/*
 * Wraps a file whose type field is 4, refusing any other type at construction. open places the
 * symbol in the active VS window: it sends an SLOAD;LOD command buffer to the shared SxCom object
 * and returns the entity that object reports. getSymbolDir queries one of the numbered symbol
 * directories in the same way. openRad only converts its angle to degrees and then delegates to
 * open.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// シンボルファイルクラス
	/// </summary>
	public class SxFileSymbol : SxFile
	{
		/// <summary>
		/// シンボルのパスで初期化
		/// </summary>
		/// <param name="fullpath">ファイルのパス</param>
		public SxFileSymbol(string fullpath)
			: base(fullpath)
		{
			if (_inf.type != 4) {
				// シンボルならここに来ない
				throw SxException.createException(13);
			}
		}

		/// <summary>
		/// シンボルのパスで初期化
		/// </summary>
		/// <param name="dir">ディレクトリ</param>
		/// <param name="fname">ファイル名</param>
		public SxFileSymbol(string dir, string fname)
			: base(dir, fname)
		{
			if (_inf.type != 4) {
				// シンボルならここに来ない
				throw SxException.createException(13);
			}
		}

		/// <summary>
		/// シンボルディレクトリを取得
		/// </summary>
		/// <param name="no">ディレクトリの番号(1から3)</param>
		/// <returns>指定した番号のシンボルディレクトリのパス</returns>
		public static string getSymbolDir(int no)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}
				string[] buff = new string[5];
				SxCom com = SxSys.getSxCom();
				int nno;
				// Numbers outside 1 to 3 fall back to 1, so both 0 and 5 query SYMBOL1.
				if (no <= 0 || no > 3) {
					nno = 1;
				}
				else {
					nno = no;
				}
				SxSys.clear_str(buff);
				buff[0] = string.Format(CultureInfo.InvariantCulture, ";JVGDIR .NAME SYMBOL{0}", nno)+" :";
				buff[1] = ";@JVEND";
				com.exec(buff, true);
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
		/// シンボルを開いて配置する
		/// </summary>
		/// <param name="pos">配置座標</param>
		/// <param name="height">シンボルの高さ</param>
		/// <param name="ang">シンボルの配置角度 (デグリー)</param>
		/// <returns>配置したシンボルセグメント または null</returns>
		public SxEntSeg open(SxPos pos, double height, double ang)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}

				SxCom com = SxSys.getSxCom();
				string[] buff =new string[15];
				int i = 0;

				// VSウィンドウがアクティブになってるかチェック
				if (SxVS.getActive() == null) {
					// VSウィンドウがアクティブでない
					throw SxException.createException(10);
				}

				// Negative heights are refused with code 3; a height of zero is allowed and omits
				// the HIG line below.
				if (height < 0) {
					//高さのパラメータが不正
					throw SxException.createException(3);
				}

				buff[i++] = ";SLOAD;LOD";
				// Slashes in the name and directory are doubled because slashes delimit the field
				// values, so "a/b" is sent as "a//b".
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileNameNoExt().Replace("/", "//"));
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir().Replace("/", "//"));
				buff[i++] = ":";
				if (height > 0) {
					buff[i++] = string.Format(CultureInfo.InvariantCulture, ".HIG {0}", height); // 0ならデフォルトの高さになる
				}
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}", ang);
				buff[i++] = ":";
				// Only the x and y of pos are used; Z is always written as 0.0.
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ";@POS;@HIT X {0:F8} Y {1:F8} Z 0.0 ,", pos.x, pos.y);
				buff[i++] = "@GO";
				buff[i++] = ";@JVEND";
				com.exec(buff, true);

				// The placed entity is read back from SxCom and cast to SxEntSeg.
				return (SxEntSeg)com.getEnt();
			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// シンボルを開いて配置する
		/// </summary>
		/// <param name="pos">配置座標</param>
		/// <param name="height">シンボルの高さ</param>
		/// <param name="ang">シンボルの配置角度 (ラジアン)</param>
		/// <returns>配置したシンボルセグメント または null</returns>
		public SxEntSeg openRad(SxPos pos, double height, double ang)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				// ビューワは実行不可
				throw SxException.createException(33);
			}
			// The angle is converted from radians to degrees here, so an angle of pi/2 is placed
			// at 90 degrees.
			double ang_deg = SxMatrix3.radToDeg(ang);
			return this.open(pos, height, ang_deg);
		}


	}
}
