using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// パーツファイルクラス
	/// </summary>
	public class SxFilePart : SxFile
	{
		/// <summary>
		/// MODE_RPART shares the value 1 with MODE_PART; which one is meant depends on the method
		/// it is passed to.
		/// </summary>
		public const int MODE_SEG = 0;
		public const int MODE_PART = 1;
		public const int MODE_GRP = 2;
		public const int MODE_RPART = 1;
		public const int MODE_REFER = 3;

		/// <summary>
		/// パーツのパスで初期化
		/// </summary>
		/// <param name="fullpath">ファイルのパス</param>
		public SxFilePart(string fullpath)
			: base(fullpath)
		{
			// Parts can come from types 2 and 3 only.
			if (_inf.type != 3 && _inf.type != 2) {
				// モデルと図面いがいだめ
				throw SxException.createException(11);
			}
		}

		/// <summary>
		/// パーツのパスで初期化
		/// </summary>
		/// <param name="dir">ディレクトリ</param>
		/// <param name="fname">ファイル名</param>
		public SxFilePart(string dir, string fname)
			: base(dir, fname)
		{
			if (_inf.type != 3 && _inf.type != 2) {
				// モデルと図面いがいだめ
				throw SxException.createException(11);
			}
		}

		/// <summary>
		/// パーツディレクトリを取得
		/// </summary>
		/// <param name="no">ディレクトリの番号(1から3)</param>
		/// <returns>指定した番号のパーツディレクトリのパス</returns>
		public static string getPartDir(int no)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}
				string[] buff = new string[5];
				SxCom com = SxSys.getSxCom();
				int nno;
				// A number outside 1 to 3 falls back to directory 1 instead of raising an error.
				if (no <= 0 || no > 3) {
					nno = 1;
				}
				else {
					nno = no;
				}
				SxSys.clear_str(buff);
				buff[0] = string.Format(CultureInfo.InvariantCulture, ";JVGDIR .NAME PART{0}", nno)+ " :";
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
		/// パーツを開いて配置する
		/// </summary>
		/// <param name="mode"> パーツのみ配置                MODE_SEG = 0
		/// 同一面上にパーツを配置 MODE_PART = 1
		/// 同一面上にセグメント群を配置 MODE_GRP = 2</param>
		/// <param name="pos">配置座標</param>
		/// <param name="angx">チルトXの角度 (ラジアン)</param>
		/// <param name="angy">チルトYの角度 (ラジアン)</param>
		/// <param name="angz">チルトZの角度 (ラジアン)</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_PARTのときはSxEntPart, mode=MODE_GRPのときはSxEntGrp または null</returns>
		public SxEnt openRad(int mode, SxPos pos, double angx, double angy, double angz, bool layer)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}

				string[] buff = new string[20];

				if (_inf.type != 2 && _inf.type != 3) {
					// モデルと図面いがいだめ
					throw SxException.createException(11);
				}

				if (SxWF.getActive() == null) {
					// ワイヤフレームウィンドウがアクティブでない
					throw SxException.createException(9);
				}

				string ext = this.getExtension();

				SxSys.clear_str(buff);
				int i = 0;
				// Placement needs the plane rectangular coordinate mode, so this command comes
				// first.
				buff[i++] = ";PLNDIM 3"; // 配置は平面直角座標系でないとだめ
				buff[i++] = ";BLOAD;BLOD";
				if (mode == MODE_PART) {
					buff[i++] = ";JELM";
				} else if (mode == MODE_GRP) {
					buff[i++] = ";GRP";
				} else { // MODE_SEG
					buff[i++] = ";ELM";
				}
				if (layer) {
					buff[i++] = ";@ION LAY";
				} else {
					buff[i++] = ";@IOFF LAY";
				}
				buff[i++] = ";LOD";
				// ICD files are named without their extension, while other formats keep it.
				if (String.Compare(ext, ".icd", true) == 0) { // ICDファイルのときは拡張子いらない
					buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileNameNoExt());
				} else {
					buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileName());
				}
				buff[i++] = ".PASSWD /        /";
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());
				buff[i++] = ":";
				// Coordinates are written with 8 decimals; the angles use 12 to keep the radian
				// precision.
				buff[i++] = string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pos.x, pos.y, pos.z);
				buff[i++] = ".OFS      0 .ANG      0 : ";
				buff[i++] = "@GO";

				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".ANGX /{0:F12}/ .ANGY /{1:F12}/ .ANGZ /{2:F12}/",
					angx,
					angy,
					angz);
				buff[i++] = ";GXDMY";
				buff[i++] = ";@JVEND";

				SxCom com = SxSys.getSxCom();
				com.exec(buff, true);

				SxEnt ret = null;
				// MODE_SEG always returns null; the other modes return the last entity in the list
				// the command produced.
				switch (mode) {
				case MODE_PART:
					SxEntPart[] parts = com.getEntPartList();
					if (parts != null) {
						ret = parts[parts.Length - 1];
					}
					break;
				case MODE_GRP:
					SxEntGrp[] groups = com.getEntGrpList();
					if (groups != null) {
						ret = groups[groups.Length - 1];
					}
					break;
				}
				return ret; // 配置に失敗したらnullが返ってくる

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// パーツを開いて配置する
		/// </summary>
		/// <param name="mode"> パーツのみ配置                MODE_SEG = 0
		/// 同一面上にパーツを配置 MODE_PART = 1
		/// 同一面上にセグメント群を配置 MODE_GRP = 2</param>
		/// <param name="pos"> 配置座標</param>
		/// <param name="angx">チルトXの角度 (デグリー)</param>
		/// <param name="angy">チルトYの角度 (デグリー)</param>
		/// <param name="angz">チルトZの角度 (デグリー)</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_PARTのときはSxEntPart, mode=MODE_GRPのときはSxEntGrp または null </returns>
		public SxEnt open(int mode, SxPos pos, double angx, double angy, double angz, bool layer)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				// ビューワは実行不可
				throw SxException.createException(33);
			}
			// Degrees are converted to radians and passed to openRad.
			double radX = SxMatrix3.degToRad(angx);
			double radY = SxMatrix3.degToRad(angy);
			double radZ = SxMatrix3.degToRad(angz);

			return this.openRad(mode, pos, radX, radY, radZ, layer);
		}

		/// <summary>
		/// パーツを開いて配置する
		/// </summary>
		/// <param name="mode"> パーツのみ配置                MODE_SEG = 0
		/// 同一面上にパーツを配置 MODE_PART = 1
		/// 同一面上にセグメント群を配置 MODE_GRP = 2</param>
		/// <param name="pos"> 配置座標</param>
		/// <param name="zvec">Z軸方向単位ベクトル</param>
		/// <param name="xvec">X軸方向単位ベクトル</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_PARTのときはSxEntPart, mode=MODE_GRPのときはSxEntGrp または null</returns>
		public SxEnt open(int mode, SxPos pos, SxVec zvec, SxVec xvec, bool layer)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				// ビューワは実行不可
				throw SxException.createException(33);
			}

			// Built from the Z and X axis vectors; if they do not form a rotation, error 4 is
			// raised.
			SxMatrix3 rot = new SxMatrix3(zvec, xvec);
			if (!rot.isRotation()) {
				//回転行列ではない
				throw SxException.createException(4);
			}

			double[] angs = rot.getEulerAngle();
			return this.openRad(mode, pos, angs[0], angs[1], angs[2], layer);
		}

		/// <summary>
		/// パーツを配置する
		/// </summary>
		/// <param name="mode"> パーツのみ配置                MODE_SEG = 0
		/// 同一面上にパーツを配置 MODE_PART = 1
		/// 同一面上にセグメント群を配置 MODE_GRP = 2</param>
		/// <param name="pos">配置座標</param>
		/// <param name="rm">回転行列</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_PARTのときはSxEntPart, mode=MODE_GRPのときはSxEntGrp または null</returns>
		public SxEnt open(int mode, SxPos pos, SxMatrix3 rm, bool layer)
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
				// ビューワは実行不可
				throw SxException.createException(33);
			}
			// A matrix that is not a rotation raises error 6, unlike the vector overload, which
			// raises error 4.
			if (!rm.isRotation()) {
				//回転行列ではない
				throw SxException.createException(6);
			}

			double[] angs = rm.getEulerAngle();
			return this.openRad(mode, pos, angs[0], angs[1], angs[2], layer);
		}

		/// <summary>
		/// パーツを既存図の平面に配置する
		/// </summary>
		/// <param name="mode"> IPARTレコードを作成   MODE_RPART = 1
		/// IREFERレコードを作成  MODE_REFER = 3</param>
		/// <param name="pos">配置座標</param>
		/// <param name="scale">配置スケール</param>
		/// <param name="ang">配置角度 (デグリー)</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_RPARTのときはSxEntRPart, mode=MODE_REFERのときはSxEntRefer または null</returns>
		public SxEnt open2D(int mode, SxPos pos, double scale, double ang, bool layer)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}

				SxCom com = SxSys.getSxCom();
				string[] buff = new string[15];
				int i = 0;

				// ファイル形式チェック
				if (_inf.type != 3) {
					// パーツ BLOAD は図面ファイルのみ可能
					throw SxException.createException(11);
				}

				// VSウィンドウがアクティブになってるかチェック
				if (SxVS.getActive() == null) {
					// VSウィンドウがアクティブでない
					throw SxException.createException(10);
				}


				// The mode command is appended to the same line as BLOAD instead of getting its
				// own line.
				buff[i] = ";BLOAD;BLOD";
				if (mode == MODE_RPART) {
					buff[i] += ";JELM";
				} else if (mode == MODE_GRP) {
					buff[i] += ";GRP";
				} else if (mode == MODE_REFER) {
					buff[i] += ";SLOD";
				} else { // MODE_SEG
					buff[i] += ";ELM";
				}
				i++;
				if (layer) {
					buff[i++] = ";@ION LAY";
				} else {
					buff[i++] = ";@IOFF LAY";
				}
				buff[i++] = ";LOD";
				// 図面の始めの１枚しか配置しなく(図面を開くでは全部配置する)が、IREFERは図面の始めの１枚なのでOK
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".FILE /{0}/", this.getFileNameNoExt());
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".DIRx /{0}/", this.getDir());
				buff[i++] = ".LKSMOD /0/";
				buff[i++] = ":";
				buff[i++] = string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8} ,", pos.x, pos.y, pos.z);
				// Here the angle is sent in degrees, unlike the 3D placement path, which sends
				// radians.
				buff[i++] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} .ANG {1:F8} :", scale, ang);
				buff[i++] = ";@GO";
				buff[i++] = ";GXDMY";
				buff[i++] = ";@JVEND";
				com.exec(buff, true);

				SxEnt ret = null;
				switch (mode) {
				case MODE_RPART:
					SxEntRPart[] parts = com.getEntRPartList();
					if (parts != null) {
						ret = parts[parts.Length - 1];
					}
					break;
				case MODE_GRP:
					SxEntGrp[] groups = com.getEntGrpList();
					if (groups != null) {
						ret = groups[groups.Length - 1];
					}
					break;
				case MODE_REFER:
					SxEntRefer[] refer = com.getEntReferList();
					if (refer != null) {
						ret = refer[refer.Length - 1];
					}
					break;
				}
				return ret; // 配置に失敗したらnullが返ってくる

			} catch (SxException e) {
				SxException.writeLog(e);
				throw e;
			} catch (Exception e) {
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// パーツを既存図の平面に配置する
		/// </summary>
		/// <param name="mode"> IPARTレコードを作成   MODE_RPART = 1
		/// IREFERレコードを作成  MODE_REFER = 3</param>
		/// <param name="pos">配置座標</param>
		/// <param name="scale">配置スケール</param>
		/// <param name="ang">配置角度 radian</param>
		/// <param name="layer">レイヤ読込み有無 有=true or 無=false</param>
		/// <returns>配置した要素 mode=MODE_RPARTのときはSxEntRPart, mode=MODE_REFERのときはSxEntRefer または null</returns>
		public SxEnt open2DRad(int mode, SxPos pos, double scale, double ang, bool layer)
		{
			try {
				if (SxSys.isViewer() == 1 && SxSys.check_viewer) {
					// ビューワは実行不可
					throw SxException.createException(33);
				}
				// ラジアンをデグリーに変換してopen2Dに任せる
				double ang_deg = SxMatrix3.radToDeg(ang);
				return open2D(mode, pos, scale, ang_deg, layer);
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
