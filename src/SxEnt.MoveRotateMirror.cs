/*
 * Moves, rotates, mirrors, shows and hides entities by building an array of text command lines and
 * passing it to the SxCom object from SxSys.getSxCom() through exec. Each operation has an
 * instance form that targets this entity and a static form that targets an array. getNotGrpList
 * and getGrpList split that array into plain entities, written as one @WINID ID list, and SxEntGrp
 * groups, written one @GRPID line each. Degree, axis-vector, normal-vector and Z/X-axis overloads
 * only derive values and delegate to the radian or three-point forms, so the command text is built
 * in a few methods. After an instance move, rotation or mirror of a segment, the id field can be
 * replaced by a segment that SxCom reports, so callers should reread id afterwards. Every move,
 * rotate and mirror method first refuses to run when SxSys reports viewer mode 1 and check_viewer
 * is set.
 */
using System;
using System.Globalization;

namespace sxnet
{
	/// <summary>
	/// ソリューション操作(移動、回転など)を行うエンティティの抽象クラス
	/// </summary>
	public abstract partial class SxEnt
	{
		#region set-visible

		/// <summary>
		/// ソリューションビューワ表示・非表示処理を行います。
		/// </summary>
		/// <remarks>
		/// <para>
		/// 非表示にする場合、visibleにfalseを設定します。
		/// 非表示のエンティティに対しては、get..系などの処理で例外が発生します。
		/// </para>
		/// <para>
		/// 引数にnullを指定すると、全てのエンティティを対象にします。
		/// ソリューション作成画面で表示状態を作成した場合、非表示にしたエンティティを
		/// 表示状態にするにはこのメソッドを使用してください。
		/// </para>
		/// <para>
		/// エンティティをまとめて引数として処理する場合、
		/// 機能を使用して処理を行っていないのでSxSys.getSxCom().getResult()　などの
		/// 詳細情報取得して活用することはできません。
		/// </para>
		/// </remarks>
		/// <param name="entlist">非表示状態にしたいエンティティの配列</param>
		/// <param name="visible">true以外が非表示状態になる</param>
		/// <exception cref="SxException"></exception>
		public static void setVisible(SxEnt[] entlist,bool visible)
		{
			try
			{
				// The array gets ten spare slots beyond one per entity, which covers the header,
				// the IDEND line, any group lines and the closing @GO and ;@JVEND pair.
				string[] cmd;
				if(entlist != null){
					cmd = new string[entlist.Length + 10];
				}else{
					cmd = new string[10];
				}
				
				SxCom sx_com = SxSys.getSxCom();
				
				int ind = 0;
				// clear_str runs before any slot is filled, so slots that the ID loop skips or
				// that stay unused at the end keep whatever clear_str left in them when exec
				// receives the array.
				SxSys.clear_str(cmd);
				
				// A non-null list targets only the given entities by ID. A null list switches to
				// the ALL-ELM header lines in the else branch, so no IDs are written and every
				// entity is affected.
				if(entlist != null){
					// The visible flag only chooses the header line, so one call either shows or
					// hides all listed entities. It cannot mix the two.
					if(visible){
						cmd[0]     = ";JVVISI";	// 表示
					}else{
						cmd[0]     = ";INVIS;OPT";// 非表示
					}
					ind++;
					
					// Either result is null when the list has no entity of that kind, and the
					// matching block below is then skipped entirely without writing any line.
					SxEnt[] nent = getNotGrpList(entlist);
					SxEntGrp[] eparent = getGrpList(entlist);
					
					if(nent != null){
						// The first ID shares the ;@WINID line, and later IDs are appended to
						// following slots with a break before every fifth index. For 12 entities,
						// ID 0 sits on the header line, IDs 1 to 4 on the next slot, IDs 5 to 9 on
						// the one after, and IDs 10 and 11 on the last. Each appended ID carries a
						// trailing space.
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);
						for(int i=1;i<nent.Length;i++){
							// At i equal to 5, 10, 15 and so on, the index moves to a fresh slot
							// that is reset to an empty string before appending, so no line holds
							// more than five IDs.
							if(i % 5 == 0){
								ind++;
								cmd[ind] = "";
							}
							cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
						}
						// This increment steps past the last partly filled ID line, so IDEND lands
						// in its own slot. With a single entity, the loop never runs and the slot
						// right after the ;@WINID line is passed over.
						ind++;
						cmd[ind++] = " IDEND";
					}
			
					if(eparent != null){
						for(int i=0;i<eparent.Length;i++){
							// Each group gets a complete ;@GRPID line that ends in its own IDEND,
							// so three groups add three command lines after the entity ID block.
							cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
						}
					}
				}else{
					if(visible){
						cmd[0]     = ";VISIBL;ALL-ELM";	// 表示
					}else{
						cmd[0]     = ";INVIS;ALL-ELM";		// 非表示
					}
					ind++;
				}
				
				// Every command set here ends with @GO and ;@JVEND, placed directly after the last
				// line written, whatever path was taken above.
				cmd[ind++] = "@GO";
				cmd[ind++] = ";@JVEND";
				
				sx_com.exec(cmd,true);
			}
			catch(SxException e)
			{
				// Each failure is written to the log through SxException.writeLog and then
				// rethrown, so callers still receive the exception. The same pattern closes every
				// method in this file that has a try block.
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		#endregion
		#region move
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// </summary>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <exception cref="SxException"></exception>
		public void move(SxVec vec)
		{
			try
			{
				// Runs before any command is built, so nothing is sent to SxCom in viewer mode.
				// The exception with code 33 goes through the logging catch below.
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Exactly six slots are needed: the header, the target ID line, @GO, the
				// displacement, the ":" line and ;@JVEND.
				string[] cmd = new string[6];
				SxCom sx_com = SxSys.getSxCom();
                SxEnt ent = null;

				SxSys.clear_str(cmd);
				//疑似２次元では処理シない
				if(!is3d){
					throw SxException.createException(18);
				}
				
                // Two commands share the header slot: the operation line and the extra ;@IOFF HSCH
                // is appended to the same string, not given its own slot.
                cmd[0] = ";TRANS5;MOV;@IOFF FEATURE";	// 移動
                cmd[0] += ";@IOFF HSCH";
                // A group is addressed with @GRPID and anything else with @WINID. Both lines close
                // with IDEND, because only one ID is sent.
                if(this is SxEntGrp)
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);
                    
				
				cmd[2] = "@GO";
				// The displacement is written with eight decimals and the invariant culture, so a
				// vector (1.5, 0, -2) becomes ".DX 1.50000000 .DY 0.00000000 .DZ -2.00000000 "
				// with a dot decimal separator on any system locale.
				cmd[3] = String.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .DZ {2:F8} ",
					vec.x,vec.y,vec.z);
				cmd[4] = ":";
				cmd[5] = ";@JVEND";
				
				sx_com.exec(cmd,true);
				//移動により新規作成された線分のみ恒久的に書き換える
                if(type == 15)
                {
                    // Only when type is 15, the first segment that SxCom reports after exec
                    // replaces this entity's id. If SxCom reports null, id keeps its previous
                    // value.
                    SxEntSeg[] ret_seg = sx_com.getEntSegList();
                    if(ret_seg != null)
                        ent = ret_seg[0];
                    if(ent!= null)
                        id = ent.id;
                }
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// </summary>
		/// <param name="entlist">移動するエンティティの配列</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <exception cref="SxException"></exception>
		public static void move(SxEnt[] entlist,SxVec vec)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Sizing follows the entity count plus twenty spare slots for the header, IDEND,
				// the group lines and the closing lines.
				string[] cmd = new string[entlist.Length+20];
				SxCom sx_com = SxSys.getSxCom();

				int ind = 0;
				SxSys.clear_str(cmd);
				
				cmd[ind++] = ";TRANS5;MOV;@IOFF FEATURE";	// 移動
                // Index 0 is written to directly because ind has already moved on, which keeps
                // ;@IOFF HSCH on the header line.
                cmd[0] += ";@IOFF HSCH";
                				
				SxEnt[] nent = getNotGrpList(entlist);
				SxEntGrp[] eparent = getGrpList(entlist);

				if(nent != null){
					// The 3D check looks only at the first non-group entity, and the one below
					// looks only at the first group. A failure throws code 18 before exec, so
					// nothing is moved.
					if(!nent[0].is3d){
						throw SxException.createException(18);
					}
					cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);

					for(int i=1;i<nent.Length;i++){
						if(i % 5 == 0){
							ind++;
							cmd[ind] = "";
						}
						cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
					}
					ind++;
					cmd[ind++] = " IDEND";
				}

				if(eparent != null){
					if(!eparent[0].is3d){
						throw SxException.createException(18);
					}
					for(int i=0;i<eparent.Length;i++){
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
					}
				}
				
				cmd[ind++] = "@GO";
				// The displacement line is the same as in the instance move, so one vector shifts
				// every listed entity and group by the same amount.
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ".DX {0:F8} .DY {1:F8} .DZ {2:F8} ",
					vec.x,vec.y,vec.z);
				cmd[ind++] = ":";
				cmd[ind++] = ";@JVEND";
				
				// The list forms pass an extra false to exec and never read segments back from
				// SxCom, so the id fields of the listed entities are left as they were.
				sx_com.exec(cmd,true,false);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// </summary>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="angx">X軸方向回転量(ラジアン)</param>
		/// <param name="angy">Y軸方向回転量(ラジアン)</param>
		/// <param name="angz">Z軸方向回転量(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public void moveRad(SxPos pnt,SxVec vec,double angx,double angy,double angz)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Ten slots are reserved, and seven are filled: the header, the ID line, @GO, two
				// @POS lines, the angle line and ;@JVEND.
				string[] cmd = new string[10];
				SxCom sx_com = SxSys.getSxCom();
                SxEnt ent = null;

				SxSys.clear_str(cmd);
				//疑似２次元では処理シない
				if(!is3d){
					throw SxException.createException(18);
				}
				
                cmd[0] = ";TRANS5;MOV;@IOFF FEATURE";	// 移動
                cmd[0] += ";@IOFF HSCH";
                if(this is SxEntGrp)
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);
                
				
				cmd[2] = "@GO";
				// The first @POS line gives the reference point that the entity is taken from. It
				// is written with eight decimals, and a trailing comma follows the Z value.
				cmd[3] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					pnt.x,pnt.y,pnt.z);
					
				// The three angles are sent unconverted with fourteen decimals, so the values here
				// must already be radians. The degree overload converts them before calling this
				// method.
				cmd[4] = String.Format(CultureInfo.InvariantCulture, "@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
					angx,angy,angz);
					
				// The second @POS is the destination: the reference point plus the vector. For
				// example, pnt (10, 0, 0) and vec (5, 5, 0) give X 15.00000000 Y 5.00000000 Z
				// 0.00000000.
				cmd[5] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					pnt.x+vec.x,pnt.y+vec.y,pnt.z+vec.z);
					
				cmd[6] = ";@JVEND";
				
				sx_com.exec(cmd,true);
				//移動により新規作成された線分のみ恒久的に書き換える
                if(type == 15)
                {
                    // As in move, a type 15 entity takes the id of the first segment reported by
                    // SxCom. A null report leaves id unchanged.
                    SxEntSeg[] ret_seg = sx_com.getEntSegList();
                    if(ret_seg != null)
                        ent = ret_seg[0];
                    if(ent!= null)
                        id = ent.id;
                }
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// </summary>
		/// <param name="entlist">移動するエンティティの配列</param>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="angx">X軸方向回転量(ラジアン)</param>
		/// <param name="angy">Y軸方向回転量(ラジアン)</param>
		/// <param name="angz">Z軸方向回転量(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public static void moveRad(SxEnt[] entlist,SxPos pnt,SxVec vec,double angx,double angy,double angz)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				string[] cmd = new string[entlist.Length+20];
				SxCom sx_com = SxSys.getSxCom();

				int ind = 0;
				SxSys.clear_str(cmd);
				
				cmd[ind++] = ";TRANS5;MOV;@IOFF FEATURE";	// 移動
                cmd[0] += ";@IOFF HSCH";
                				
				SxEnt[] nent = getNotGrpList(entlist);
				SxEntGrp[] eparent = getGrpList(entlist);

				if(nent != null){
					// Only the first non-group entity and the first group are tested for 3D. Code
					// 18 is thrown before anything is sent.
					if(!nent[0].is3d){
						throw SxException.createException(18);
					}

					cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);

					for(int i=1;i<nent.Length;i++){
						if(i % 5 == 0){
							ind++;
							cmd[ind] = "";
						}
						cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
					}
					ind++;
					cmd[ind++] = " IDEND";
				}

				if(eparent != null){
					if(!eparent[0].is3d){
						throw SxException.createException(18);
					}
					for(int i=0;i<eparent.Length;i++){
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
					}
				}
				
				cmd[ind++] = "@GO";
				// The reference point, the angles and the destination follow the ID lines in the
				// same order as in the instance moveRad, so every listed entity shares one
				// transform.
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					pnt.x,pnt.y,pnt.z);
					
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@CHGTP0 ={0:F14} ={1:F14} ={2:F14}",
					angx,angy,angz);
					
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					pnt.x+vec.x,pnt.y+vec.y,pnt.z+vec.z);
				cmd[ind++] = ";@JVEND";
				
				// Like the other list forms, exec gets an extra false, and no id is rewritten
				// afterwards.
				sx_com.exec(cmd,true,false);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// Euler角で回転を指定します。
		/// </summary>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="angx">X軸方向回転量(度)</param>
		/// <param name="angy">Y軸方向回転量(度)</param>
		/// <param name="angz">Z軸方向回転量(度)</param>
		/// <exception cref="SxException"></exception>
		public void move(SxPos pnt,SxVec vec,double angx,double angy,double angz)
		{
			// This check sits outside any try block, so a failure here is not logged by this
			// method. moveRad repeats the same check inside its own logging try.
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// Each degree angle goes through SxMatrix3.degToRad, so the command text always
			// carries radians. For example, 90 degrees reaches moveRad as about 1.5707963267949.
			double rx = SxMatrix3.degToRad(angx);
			double ry = SxMatrix3.degToRad(angy);
			double rz = SxMatrix3.degToRad(angz);
			
			this.moveRad(pnt,vec,rx,ry,rz);
		}
		
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// Euler角で回転を指定します。
		/// </summary>
		/// <param name="entlist">移動するエンティティの配列</param>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="angx">X軸方向回転量(度)</param>
		/// <param name="angy">Y軸方向回転量(度)</param>
		/// <param name="angz">Z軸方向回転量(度)</param>
		/// <exception cref="SxException"></exception>
		public static void move(SxEnt[] entlist,SxPos pnt,SxVec vec,double angx,double angy,double angz)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			double rx = SxMatrix3.degToRad(angx);
			double ry = SxMatrix3.degToRad(angy);
			double rz = SxMatrix3.degToRad(angz);
			
			// Delegates to the static moveRad, which handles the viewer recheck, the ID splitting
			// and the 3D checks.
			moveRad(entlist,pnt,vec,rx,ry,rz);
		}
		
		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// Z－X軸で回転を指定します。
		/// </summary>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="zvec">移動先ローカル座標系のＺ軸</param>
		/// <param name="xvec">移動先ローカル座標系のＺ軸に対して垂直な任意の軸</param>
		/// <exception cref="SxException"></exception>
		public void move(SxPos pnt,SxVec vec,SxVec zvec,SxVec xvec)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Builds a 3x3 matrix from the target Z axis and the X axis. If isRotation rejects
				// it, code 4 is thrown and nothing is sent.
				SxMatrix3 m = new SxMatrix3(zvec,xvec);
				
				if(!m.isRotation()){
					throw SxException.createException(4);
				}
				
				// getEulerAngle returns three values that are passed in index order as the X, Y
				// and Z angles of moveRad, without any unit conversion.
				double[] rotxyz = m.getEulerAngle();
				this.moveRad(pnt,vec,rotxyz[0],rotxyz[1],rotxyz[2]);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// ソリューションの移動を行います。移動量はベクトルで指定します。
		/// Z－X軸で回転を指定します。
		/// </summary>
		/// <param name="entlist">移動するエンティティの配列</param>
		/// <param name="pnt">移動する起点を表す座標</param>
		/// <param name="vec">移動量を示す座標ベクトル</param>
		/// <param name="zvec">移動先ローカル座標系のＺ軸</param>
		/// <param name="xvec">移動先ローカル座標系のＺ軸に対して垂直な任意の軸</param>
		/// <exception cref="SxException"></exception>
		public static void move(SxEnt[] entlist,SxPos pnt,SxVec vec,SxVec zvec,SxVec xvec)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// The same matrix check as the instance form: invalid axes throw code 4 before the
				// static moveRad builds any command.
				SxMatrix3 m = new SxMatrix3(zvec,xvec);
				
				if(!m.isRotation()){
					throw SxException.createException(4);
				}
				
				double[] rotxyz = m.getEulerAngle();
				moveRad(entlist,pnt,vec,rotxyz[0],rotxyz[1],rotxyz[2]);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		#endregion
		#region move-opt-move
		/// <summary>
		/// 複数の移動操作を一度に行います。
		/// </summary>
		/// <param name="optlist">移動操作の配列</param>
		/// <param name="update">true設定の場合は処理完了後に更新を行う
		/// </param>
		/// <exception cref="SxException"></exception>
		/// <remarks>
		/// <para>
		/// エンティティの数により部品あるいは部品集合体内部に格納したエンティティを
		/// 移動させます。エンティティの部品集合体の内部か外部かなどの包含関係
		/// は関係なく、つまり外部のエンティティとその内部のエンティティを移動
		/// 対象に指定しても処理は行います。
		/// </para>
		/// <para>
		/// updateをfalseにした場合、Updateメソッドを呼び出して更新を行って下さい。
		/// </para>
		/// </remarks>
		public static void move(SxOptMove[] optlist, bool update)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// ソリューションを操作するためのモジュール
				SxCom sx_com = SxSys.getSxCom();
				
				// A null option array throws code 3 before any counting starts.
				if(optlist == null){
					throw SxException.createException(3);
				}
				// ソリューションに送信するコマンド数
				int isize = 0;

				SxEnt[] entlist_grp = null;
				SxEnt[] entlist_notgrp = null;

				// ソリューションに渡すコマンドの数を算出
				for(int opti = 0;opti < optlist.Length;opti++)
				{
					// Options that are null or have a null entlist are skipped here and in the
					// writing loop below, so they add no lines at all.
					if(optlist[opti] != null && optlist[opti].entlist != null )
					{
						// Six fixed lines per option: the point, the vector, the Z axis, the X
						// axis, the child flag and the closing @GO.
						isize += 6;
						
						entlist_grp = getEntGrpList(optlist[opti].entlist);
						entlist_notgrp = getNotGrpList(optlist[opti].entlist);

						// エンティティ・部品集合体
						if(entlist_grp != null){
							// Each non-null list reserves one line per five IDs plus one. For
							// example, 7 IDs reserve 7/5+1 = 2 lines, and 5 IDs also reserve 2,
							// although only one is used.
							isize += (entlist_grp.Length / 5 ) + 1 ;
						}
						// エンティティ
						if(entlist_notgrp != null){
							isize += (entlist_notgrp.Length / 5) + 1 ;
						}

					}
				}
				// Zero means no option held a non-null entity list, which throws code 3 instead of
				// sending an empty command.
				if(isize == 0){
					throw SxException.createException(3);
				}

				// ソリューション更新、終了
				isize += 2;

				string[] cmd = new string[isize];
				SxOptMove mvdata = null;
				SxMatrix3 mx = null;

				int ind = 0;
				
				// The header encodes the update flag: "1 0" when updating after the batch, and "0
				// 1" when the caller must update later.
				if(update){
					cmd[ind++] = ";JVMOV3 1 0";
				}else{
					cmd[ind++] = ";JVMOV3 0 1";
				}
				
				
				for(int opti = 0; opti < optlist.Length; opti++)
				{
					mvdata = optlist[opti];
					if(mvdata != null && mvdata.entlist != null )
					{
						
						entlist_grp = getGrpList(mvdata.entlist);
						entlist_notgrp = getNotGrpList(mvdata.entlist);
						// An option whose lists both come back null writes nothing, not even its
						// own @GO, so the reserved slots stay unused.
						if(entlist_grp != null || entlist_notgrp != null)
						{
						
							// Each option's axes are checked separately. The first invalid pair
							// throws code 4, and no command is sent for the whole batch.
							mx = new SxMatrix3(mvdata.zvec, mvdata.xvec);
							if(!mx.isRotation()){
								throw SxException.createException(4);
							}

							// The point and the vector are written with eight decimals, and the
							// two axes on the next lines with fifteen, all with invariant-culture
							// dots and no keywords.
							cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "{0:F8} {1:F8} {2:F8}"
											,mvdata.pnt.x,mvdata.pnt.y,mvdata.pnt.z);
											
							cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "{0:F8} {1:F8} {2:F8}"
											,mvdata.vec.x,mvdata.vec.y,mvdata.vec.z);
											
							cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "{0:F15} {1:F15} {2:F15}"
											,mvdata.zvec.x, mvdata.zvec.y, mvdata.zvec.z);
											
							cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "{0:F15} {1:F15} {2:F15}"
											,mvdata.xvec.x, mvdata.xvec.y, mvdata.xvec.z);

							// The child_part flag becomes a bare "1" or "0" line, placed after the
							// axes and before the ID lists.
							if(mvdata.child_part){
								cmd[ind++] = "1";
							}else{
								cmd[ind++] = "0";
							}

							// グループエンティティ
							if(entlist_grp != null){
								// IDs are packed five to a line, with a break after indices 4, 9
								// and so on. For 7 IDs, IDs 0 to 4 fill one line, a fresh line
								// starts, and IDs 5 and 6 fill it.
								cmd[ind] = "";
								for(int i = 0;i < entlist_grp.Length;i++){
									cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",entlist_grp[i].id);
									if(i % 5 == 4){
										ind++;
										cmd[ind] = "";
									}
								}
								// The index only advances when the current line holds something.
								// After exactly 5 or 10 IDs, the fresh empty line is left in place
								// and overwritten by the next write.
								if(cmd[ind] != ""){
									ind++;
								}
							}

							// ノットグループエンティティ
							if(entlist_notgrp != null){
								cmd[ind] = "";

								for(int i = 0;i < entlist_notgrp.Length;i++){
									cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",entlist_notgrp[i].id);
									if(i % 5 == 4){
										ind++;
										cmd[ind] = "";
									}
								}
								if(cmd[ind] != ""){
									ind++;
								}

							}
							// @GO closes this option, so a batch of three options holds three @GO
							// lines before the final "@GO @JVEND".
							cmd[ind++] = "@GO";
						}
					}
				}
				// The last line combines the final @GO and ;@JVEND in one slot, which is why only
				// two closing slots were reserved.
				cmd[ind++] = "@GO @JVEND";

				sx_com.exec(cmd,true,false);
				
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		#endregion

		#region rotate
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="axis_pnt1">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_pnt2">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="ang">回転角度(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public void rotateRad(SxPos axis_pnt1,SxPos axis_pnt2,double ang)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				string[] cmd = new string[10];
				SxCom sx_com = SxSys.getSxCom();
                SxEnt ent = null;

				SxSys.clear_str(cmd);
				//疑似２次元では処理シない
				if(!is3d){
					throw SxException.createException(18);
				}
				
                // The rotation header follows the same pattern as the move header, with ;@IOFF
                // HSCH appended to the same slot.
                cmd[0] = ";TRANS5;ROT;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
                if(this is SxEntGrp)
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                cmd[2] = "@GO";
                // The axis is passed as two @POS points rather than as a direction. The order of
                // the two points may decide the sense of rotation, so keep it as given.
                cmd[3] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					axis_pnt1.x,axis_pnt1.y,axis_pnt1.z);

				cmd[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					axis_pnt2.x,axis_pnt2.y,axis_pnt2.z);
					
				// The angle is converted back to degrees for .ANG. For example, Math.PI radians is
				// written as ".ANG 180.00000000".
				cmd[5] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",SxMatrix3.radToDeg(ang));
				cmd[6] = ":";
				cmd[7] = ";@JVEND";
				
				sx_com.exec(cmd,true);
				
				//回転により新規作成された線分のみ恒久的に書き換える
				if(this is SxEntSeg)
				{
					// Here the test is whether this object is an SxEntSeg, not its type code. A
					// segment then takes the id of the first segment that SxCom reports.
					SxEntSeg[] ret_seg = sx_com.getEntSegList();
					if(ret_seg != null)
						ent = ret_seg[0];
					if(ent!= null)
						id = ent.id;
				}			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// 複数のソリューションの回転を行います。
		/// </summary>
		/// <param name="entlist">回転させるエンティティの配列</param>
		/// <param name="axis_pnt1">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_pnt2">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="ang">回転角度(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public static void rotateRad(SxEnt[] entlist,SxPos axis_pnt1,SxPos axis_pnt2,double ang)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Twenty spare slots cover the header, IDEND, the group lines, @GO, the two axis
				// points, the angle, ":" and ;@JVEND.
				string[] cmd = new string[entlist.Length+20];
				SxCom sx_com = SxSys.getSxCom();
				int ind = 0;
				SxSys.clear_str(cmd);
				
				cmd[ind++] = ";TRANS5;ROT;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
				
				SxEnt[] nent = getNotGrpList(entlist);
				SxEntGrp[] eparent = getGrpList(entlist);

				if(nent != null){
					// Only the first entry of each split list is checked for 3D, and code 18 stops
					// the call before exec.
					if(!nent[0].is3d){
						throw SxException.createException(18);
					}
					cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);

					for(int i=1;i<nent.Length;i++){
						if(i % 5 == 0){
							ind++;
							cmd[ind] = "";
						}
						cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
					}
					ind++;
					cmd[ind++] = " IDEND";
				}

				if(eparent != null){
					if(!eparent[0].is3d){
						throw SxException.createException(18);
					}
					for(int i=0;i<eparent.Length;i++){
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
					}
				}
				
				cmd[ind++] = "@GO";
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					axis_pnt1.x,axis_pnt1.y,axis_pnt1.z);

				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					axis_pnt2.x,axis_pnt2.y,axis_pnt2.z);
					
				// One angle is shared by every listed entity. The same radian-to-degree conversion
				// as the instance form applies.
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ".ANG {0:F8}",SxMatrix3.radToDeg(ang));
				cmd[ind++] = ":";
				cmd[ind++] = ";@JVEND";
				
				sx_com.exec(cmd,true,false);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="axis_pnt1">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_pnt2">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="ang">回転角度(度)</param>
		/// <exception cref="SxException"></exception>
		public void rotate(SxPos axis_pnt1,SxPos axis_pnt2,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// The degree input is converted to radians here, and rotateRad converts it back to
			// degrees for the command, so the value makes a round trip through both conversions.
			double r_ang = SxMatrix3.degToRad(ang);
			this.rotateRad(axis_pnt1,axis_pnt2,r_ang);
		}
		
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="axis_pnt">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_vec">軸に利用するベクトル</param>
		/// <param name="ang">回転角度(度)</param>
		/// <exception cref="SxException"></exception>
		public void rotate(SxPos axis_pnt,SxVec axis_vec,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// The second axis point is axis_pnt plus ten times axis_vec. For example, point (1, 2,
			// 3) with vector (0, 0, 1) gives (1, 2, 13). A zero vector makes both points equal.
			SxPos pnt2 = new SxPos(axis_pnt);
			pnt2.x += axis_vec.x * 10;
			pnt2.y += axis_vec.y * 10;
			pnt2.z += axis_vec.z * 10;
			
			// Goes through the degree overload with two points, which in turn calls rotateRad with
			// the converted angle.
			this.rotate(axis_pnt,pnt2,ang);
		}
		
		/// <summary>
		/// ソリューションの回転を行います。(ラジアン指定)
		/// </summary>
		/// <param name="axis_pnt">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_vec">軸に利用するベクトル</param>
		/// <param name="ang">回転角度(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public void rotateRad(SxPos axis_pnt,SxVec axis_vec,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// The same ten-times offset as the degree form, but the angle stays in radians and
			// goes straight to the two-point rotateRad.
			SxPos pnt2 = new SxPos(axis_pnt);
			pnt2.x += axis_vec.x * 10;
			pnt2.y += axis_vec.y * 10;
			pnt2.z += axis_vec.z * 10;
			
			this.rotateRad(axis_pnt,pnt2,ang);
		}
		
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="entlist">回転させるエンティティの配列</param>
		/// <param name="axis_pnt1">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_pnt2">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="ang">回転角度(度)</param>
		/// <exception cref="SxException"></exception>
		public static void rotate(SxEnt[] entlist,SxPos axis_pnt1,SxPos axis_pnt2,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			double r_ang =	SxMatrix3.degToRad(ang);
			rotateRad(entlist,axis_pnt1,axis_pnt2,r_ang);
		}
		
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="entlist">回転させるエンティティの配列</param>
		/// <param name="axis_pnt">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_vec">軸に利用するベクトル</param>
		/// <param name="ang">回転角度(度)</param>
		/// <exception cref="SxException"></exception>
		public static void rotate(SxEnt[] entlist,SxPos axis_pnt,SxVec axis_vec,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// The axis vector becomes a second point ten vector lengths away, and the call is
			// forwarded to the two-point static rotate.
			SxPos pnt2 = new SxPos(axis_pnt);
			pnt2.x += axis_vec.x * 10;
			pnt2.y += axis_vec.y * 10;
			pnt2.z += axis_vec.z * 10;
			
			rotate(entlist,axis_pnt,pnt2,ang);
		}
		
		/// <summary>
		/// ソリューションの回転を行います。
		/// </summary>
		/// <param name="entlist">回転させるエンティティの配列</param>
		/// <param name="axis_pnt">軸に利用するソリッドのエッジ上の点</param>
		/// <param name="axis_vec">軸に利用するベクトル</param>
		/// <param name="ang">回転角度(ラジアン)</param>
		/// <exception cref="SxException"></exception>
		public static void rotateRad(SxEnt[] entlist,SxPos axis_pnt,SxVec axis_vec,double ang)
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer){
				throw SxException.createException(33);
			}
			// Builds the second axis point the same way and then calls the static two-point
			// rotateRad, leaving the angle in radians.
			SxPos pnt2 = new SxPos(axis_pnt);
			pnt2.x += axis_vec.x * 10;
			pnt2.y += axis_vec.y * 10;
			pnt2.z += axis_vec.z * 10;
			
			rotateRad(entlist,axis_pnt,pnt2,ang);
		}

		#endregion
		#region mirror

		/// <summary>
		/// ソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="plane_pnt1">反転する基準になる平面の定義点(３点指定)</param>
		/// <param name="plane_pnt2">反転する基準になる平面の定義点(３点指定)</param>
		/// <param name="plane_pnt3">反転する基準になる平面の定義点(３点指定)</param>
		/// <exception cref="SxException"></exception>
		public void mirror(SxPos plane_pnt1,SxPos plane_pnt2,SxPos plane_pnt3)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// Ten slots are reserved, and seven are filled: the header, the ID line, @GO,
				// three plane points and ;@JVEND.
				string[] cmd = new string[10];
				SxCom sx_com = SxSys.getSxCom();
                SxEnt ent = null;

				SxSys.clear_str(cmd);
				//疑似２次元では処理シない
				if(!is3d){
					throw SxException.createException(18);
				}
				
                cmd[0] = ";TRANS5;MIR;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
                if(this is SxEntGrp)
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);
				
                cmd[2] = "@GO";
                // The mirror plane is given by three @POS points in the given order, with no ":"
                // line before ;@JVEND as the move and rotate commands have.
                cmd[3] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt1.x,plane_pnt1.y,plane_pnt1.z);

				cmd[4] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt2.x,plane_pnt2.y,plane_pnt2.z);
					
				cmd[5] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt3.x,plane_pnt3.y,plane_pnt3.z);

				cmd[6] = ";@JVEND";
				
				sx_com.exec(cmd,true);
				
				//鏡像反転により新規作成された線分のみ恒久的に書き換える
                if(this is SxEntSeg && type != 87)
                {
                    // Only an SxEntSeg whose type is not 87 takes the id of the first segment
                    // reported after exec. Others keep their id.
                    SxEntSeg[] ret_seg = sx_com.getEntSegList();
                    if(ret_seg != null)
                        ent = ret_seg[0];
                    if(ent!= null)
                        id = ent.id;
                }			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// 複数のソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="entlist">鏡像反転させるエンティティの配列</param>
		/// <param name="plane_pnt1">反転する基準になる平面の定義点(３点指定)</param>
		/// <param name="plane_pnt2">反転する基準になる平面の定義点(３点指定)</param>
		/// <param name="plane_pnt3">反転する基準になる平面の定義点(３点指定)</param>
		/// <exception cref="SxException"></exception>
		public static void mirror(SxEnt[] entlist,SxPos plane_pnt1,SxPos plane_pnt2,SxPos plane_pnt3)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				// The same sizing as the other list forms: one slot per entity plus twenty.
				string[] cmd = new string[entlist.Length+20];
				SxCom sx_com = SxSys.getSxCom();
				int ind = 0;
				SxSys.clear_str(cmd);
				
				cmd[ind++] = ";TRANS5;MIR;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
                				
				SxEnt[] nent = getNotGrpList(entlist);
				SxEntGrp[] eparent = getGrpList(entlist);

				if(nent != null){
					if(!nent[0].is3d){
						throw SxException.createException(18);
					}
					cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);

					for(int i=1;i<nent.Length;i++){
						if(i % 5 == 0){
							ind++;
							cmd[ind] = "";
						}
						cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
					}
					ind++;
					cmd[ind++] = " IDEND";
				}

				if(eparent != null){
					if(!eparent[0].is3d){
						throw SxException.createException(18);
					}
					for(int i=0;i<eparent.Length;i++){
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
					}
				}
				
				cmd[ind++] = "@GO";
				// The three plane points follow @GO and are shared by every listed entity and
				// group.
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt1.x,plane_pnt1.y,plane_pnt1.z);

				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt2.x,plane_pnt2.y,plane_pnt2.z);
					
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
					plane_pnt3.x,plane_pnt3.y,plane_pnt3.z);

				cmd[ind++] = ";@JVEND";
				
				sx_com.exec(cmd,true,false);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}	
		}
		
		/// <summary>
		/// ソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="pnt">反転する基準になる平面内の任意の点</param>
		/// <param name="vec">反転する基準になる平面の法線ベクトル</param>
		/// <exception cref="SxException"></exception>
		public void mirror(SxPos pnt,SxVec vec)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				SxVec nvec = new SxVec(vec);
				
				// The vector is normalized and then tested with isNormal. A vector that fails the
				// test, such as a zero vector, throws code 3 before any point is derived.
				nvec.normalize();
				
				//不正ベクトルで処理しない
				if(!nvec.isNormal()){
					throw SxException.createException(3);
				}
				
				SxVec dvec1 = new SxVec();
				SxVec dvec2 = new SxVec();

				SxPos p1 = new SxPos();
				SxPos p2 = new SxPos();

				// Picks a direction perpendicular to the normal. If x or y exceeds 1e-8, it uses
				// (-y, x, 0), so a normal (1, 0, 0) gives (0, 1, 0). Otherwise the normal lies
				// along Z, and (-z, 0, x) is used, which gives (-1, 0, 0) for the normal (0, 0,
				// 1).
				if(Math.Abs(nvec.x) > 0.00000001 || Math.Abs(nvec.y) > 0.00000001 ){
					dvec1.x = -nvec.y;
					dvec1.y = nvec.x;
					dvec1.z = 0;
				}else{
					dvec1.x = -nvec.z;
					dvec1.y = 0;
					dvec1.z = nvec.x;
				}
				// dvec1 is normalized, and its cross with the normal gives the second in-plane
				// direction, so the two offsets do not point the same way.
				dvec1.normalize();
				dvec2 = SxVec.cross(nvec,dvec1);

				// p1 and p2 are pnt shifted one unit along each in-plane direction. With pnt they
				// give the three plane points that the three-point mirror needs.
				p1.x = pnt.x + dvec1.x;
				p1.y = pnt.y + dvec1.y;
				p1.z = pnt.z + dvec1.z;

				p2.x = pnt.x + dvec2.x;
				p2.y = pnt.y + dvec2.y;
				p2.z = pnt.z + dvec2.z;
				
				// Hands the derived points to the three-point instance mirror, which does the
				// viewer, 3D and id handling.
				this.mirror(pnt,p1,p2);
				
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}
		
		/// <summary>
		/// 複数のソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="entlist">鏡像反転させるエンティティの配列</param>
		/// <param name="pnt">反転する基準になる平面内の任意の点</param>
		/// <param name="vec">反転する基準になる平面の法線ベクトル</param>
		/// <exception cref="SxException"></exception>
		public static void mirror(SxEnt[] entlist,SxPos pnt,SxVec vec)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				SxVec nvec = new SxVec(vec);
				
				nvec.normalize();
				
				//不正ベクトルで処理しない
				if(!nvec.isNormal()){
					throw SxException.createException(3);
				}
				
				SxVec dvec1 = new SxVec();
				SxVec dvec2 = new SxVec();

				SxPos p1 = new SxPos();
				SxPos p2 = new SxPos();

				// The same perpendicular choice as the instance form: (-y, x, 0) unless both x and
				// y are within 1e-8, and (-z, 0, x) in that case.
				if(Math.Abs(nvec.x) > 0.00000001 || Math.Abs(nvec.y) > 0.00000001 ){
					dvec1.x = -nvec.y;
					dvec1.y = nvec.x;
					dvec1.z = 0;
				}else{
					dvec1.x = -nvec.z;
					dvec1.y = 0;
					dvec1.z = nvec.x;
				}
				dvec1.normalize();
				dvec2 = SxVec.cross(nvec,dvec1);

				p1.x = pnt.x + dvec1.x;
				p1.y = pnt.y + dvec1.y;
				p1.z = pnt.z + dvec1.z;

				p2.x = pnt.x + dvec2.x;
				p2.y = pnt.y + dvec2.y;
				p2.z = pnt.z + dvec2.z;
				
				// Forwards the three derived plane points to the static three-point mirror, which
				// splits the list and sends the command.
				mirror(entlist,pnt,p1,p2);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}	
		}
		
		/// <summary>
		/// ソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="face">反転する基準になる平面(表ツリー内にある面である必要があります)</param>
		/// <exception cref="SxException"></exception>
		public void mirror(SxFace face)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				string[] cmd = new string[10];
				SxCom sx_com = SxSys.getSxCom();
                SxEnt ent = null;

				// Only a face whose face_type equals SxGeom.TYPE_PLANE is accepted. Any other face
				// throws code 3 before the 3D check or any command is built.
				if(face.face_type != SxGeom.TYPE_PLANE){
					throw SxException.createException(3);
				}
				
				SxSys.clear_str(cmd);
				//疑似２次元では処理シない
				if(!is3d){
					throw SxException.createException(18);
				}
				
				// The face's center point is used as the pick position that goes with the face
				// identification in the command.
				SxPos pnt = face.getCenterPoint();

                cmd[0] = ";TRANS5;MIR;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
                
                if(this is SxEntGrp)
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND",id);
                else
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND",id);

                cmd[2] = "@GO";
                // Instead of plane points, the face is picked by its id, prmno, faceno and csgsol
                // plus the center point, all on one line that closes with IDEND.
                cmd[3] = String.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",
					face.id,face.prmno,face.faceno,face.csgsol,pnt.x,pnt.y,pnt.z);
					
				cmd[4] = ";@JVEND";

				sx_com.exec(cmd,true);
				
				//鏡像反転により新規作成された線分のみ恒久的に書き換える
                if(this is SxEntSeg && type != 87)
                {
                    // As in the three-point mirror, only an SxEntSeg whose type is not 87 takes
                    // the id of the first segment reported by SxCom.
                    SxEntSeg[] ret_seg = sx_com.getEntSegList();
                    if(ret_seg != null)
                        ent = ret_seg[0];
                    if(ent!= null)
                        id = ent.id;
                }			
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}
		}

		/// <summary>
		/// 複数のソリューションの鏡像反転を行います。
		/// </summary>
		/// <param name="entlist">鏡像反転させるエンティティの配列</param>
		/// <param name="face">反転する基準になる平面(表ツリー内にある面である必要があります)</param>
		/// <remarks>
		/// <para>
		/// SxWin.State.csgsolに設定した値によりCSG集合体の足し引きの
		/// 識別も行いますが、エンティティを指定する場合はCSG集合体の
		/// 足し引きの識別は行いません。
		/// </para>
		/// </remarks>		
		/// <exception cref="SxException"></exception>
		public static void mirror(SxEnt[] entlist,SxFace face)
		{
			try
			{
				if(SxSys.isViewer() == 1 && SxSys.check_viewer){
					throw SxException.createException(33);
				}
				
				string[] cmd = new string[entlist.Length+20];
				SxCom sx_com = SxSys.getSxCom();
				int ind = 0;

				// The plane-type check comes before clear_str and before any list splitting, so a
				// non-planar face throws code 3 without building any lines.
				if(face.face_type != SxGeom.TYPE_PLANE){
					throw SxException.createException(3);
				}
				
				SxSys.clear_str(cmd);
				SxPos pnt = face.getCenterPoint();
				
				cmd[ind++] = ";TRANS5;MIR;@IOFF FEATURE";
                cmd[0] += ";@IOFF HSCH";
                				
				SxEnt[] nent = getNotGrpList(entlist);
				SxEntGrp[] eparent = getGrpList(entlist);

				if(nent != null){
					if(!nent[0].is3d){
						throw SxException.createException(18);
					}
					cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",nent[0].id);

					for(int i=1;i<nent.Length;i++){
						if(i % 5 == 0){
							ind++;
							cmd[ind] = "";
						}
						cmd[ind] += String.Format(CultureInfo.InvariantCulture, "{0} ",nent[i].id);
					}
					ind++;
					cmd[ind++] = " IDEND";
				}

				if(eparent != null){
					if(!eparent[0].is3d){
						throw SxException.createException(18);
					}
					for(int i=0;i<eparent.Length;i++){
						cmd[ind++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND",eparent[i].id);
					}
				}
				
				cmd[ind++] = "@GO";
				// The face pick is split over two slots here: the face identification with a
				// trailing space, and then the center point with IDEND. The instance form puts it
				// all on one line.
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} FNO {2} MID {3} ",
					face.id,face.prmno,face.faceno,face.csgsol);
				cmd[ind++] = String.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} IDEND",
					pnt.x,pnt.y,pnt.z);
				cmd[ind++] = ";@JVEND";
				
				sx_com.exec(cmd,true,false);
			}
			catch(SxException e)
			{
				SxException.writeLog(e);
				throw e;
			}
			catch(Exception e)
			{
				SxException.writeLog(e);
				throw e;
			}	
		}
		#endregion
	}
}
