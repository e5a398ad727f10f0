/*
 * Builds command scripts for the SxCom interpreter and runs them to sweep wire loops along a path,
 * loft wire loops into a solid, cut segments by faces, planes or wires, and create linear
 * dimensions. Each method fills a string array line by line through an index that only moves
 * forward, passes the array to com.exec, and then reads the created entities back through
 * getEntSegList or getEnt. The instance cut overloads wrap this object in a one-element list, call
 * the matching static overload, and then point this object at the last returned entity. The
 * dimension overloads that take diminf first send the option values with setDimValueInf as a
 * separate exec, and only then send the creating command. Failures are mostly logged through
 * SxException.writeLog and rethrown, and several methods turn a NullReferenceException into code
 * 3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace sxnet
{
/// <summary>
/// SystemXの部品要素クラスです．全てのセグメント要素はこのクラスのオブジェクトとして表現されます．
/// </summary>
public partial class SxEntSeg : SxEnt
{
#region 主なメソッド

#region 3次元作図用メソッド
    /*
     * SX_ID:7347
     * 2010/1/14 
     * パスのZ軸は使わない
     */
	/// <summary>
	/// パスを指定して平面的に掃引したワイヤ要素の作成を行います。
	/// 掃引した部品は、掃引対象のフェースの属する部品に掃引以前の空間の情報で作成されます。また、掃引する元のフェースは削除されます。
	/// </summary>
	/// <param name="seglist">掃引するワイヤ要素の配列。ループ状の要素であることを前提とするため、最初と最後の要素は結合可能な端点を持つ必要があります。</param>
	/// <param name="rpos_list">各ワイヤ要素の分岐点を示す座標値の配列。空間位置がわかりやすいように、必ずワイヤ要素と同じ平面上に配置します。</param>
	/// <param name="org_list">各ワイヤ要素を生成する際の基準点。nullを指定した場合は、その要素の参照点を使用します。</param>
	/// <param name="path_seglist">ワイヤ要素の分岐する道筋を示したパス。単一の線分である必要はありません。複数の線分で構成されていてもよいし、曲線の要素でもかまいません。</param>
	/// <param name="rpart">掃引した部品の参照点を元の部品の参照点に合わせる場合はtrue</param>
	/// <returns>生成した掃引部品。</returns>
	public static SxEntSeg createPathSpec3D(SxEntSeg[][] seglist,SxPos[] rpos_list,SxPos[] org_list,SxEntSeg[] path_seglist,bool rpart)
	{
		// create_wno records whether this call made a temporary window, so the finally block
		// deletes only a window it created and never one that already existed.
		bool create_wno=false;
		SxWindow win=null;
		SxEntSeg ret=null;
		try
		{
			// When running as a viewer with the check enabled, the method refuses with code 33
			// before it reads any argument or sends any command.
			if(SxSys.isViewer()==1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// rcnt is the number of wire groups; on a jagged array, GetLength(0) equals the outer
			// Length.
			int rcnt=seglist.GetLength(0);
			// Capacity works out as follows: a group of 128 ids takes 26 id lines at five ids per
			// line, plus IDEND, @GO, the position line, the origin line and one alert line, so 31
			// of its 32 slots; path_seglist.Length covers one pick per path entry, and the 20
			// spare slots cover the header and trailer lines.
			string[] comstr=new string[rcnt*32+path_seglist.Length+20];
			SxCom com=SxSys.getSxCom();
			int iP=0;

			// Both window lookups use only the first element of each list; the windows of the
			// other wires and path entries are not checked.
			SxWindow[] seglist_winarray=seglist[0][0].getWindow2();
			SxWindow[] pathlist_winarray=path_seglist[0].getWindow2();
			// The second slot must be non-null and must equal the path's second slot, otherwise
			// the call fails with code 19; a null first slot is allowed and is handled below.
			if(seglist_winarray[1]==null)
			{
				throw SxException.createException(19);
			}

			if(!seglist_winarray[1].isEqual(pathlist_winarray[1]))
			{
				throw SxException.createException(19);
			}

			// The rules are 2 to 128 groups, 1 to 128 ids per group, exactly one reference
			// position per group and 1 to 256 path entries; breaking any of them gives code 3.
			if(rcnt<2 || rcnt>128)
			{
				throw SxException.createException(3);
			}

			for(int j=0;j<rcnt;j++)
			{
				if(seglist[j].Length<1 ||seglist[j].Length>128)
				{
					throw SxException.createException(3);
				}
			}

			if(rpos_list.Length!=rcnt)
			{
				throw SxException.createException(3);
			}

			if(path_seglist.Length<1 || path_seglist.Length>256)
			{
				throw SxException.createException(3);
			}

			// With no first-slot window, a temporary window is made from the second slot with
			// setDim(false) and removed in finally; otherwise the existing window is made active
			// so the commands act on it.
			if(seglist_winarray[0]==null)
			{
				win=seglist_winarray[1].create();
				win.setDim(false);
				create_wno=true;
			}
			else
			{
				//パス図は、別オブジェクトでもいいので、セグメントのワークだけを対象にする
				seglist_winarray[0].setActive();
			}

			comstr[iP++]=";SWEEP;SWROUT;MULT";
			// rpart selects the ON or the OFF form of the JCON switch.
			if(rpart==false)
			{
				comstr[iP++]=";@IOFF JCON";
			}
			else
			{
				comstr[iP++]=";@ION JCON";
			}

			for(int k=0;k<rcnt;k++)
			{
				// Each group starts with its first id on the WINID line, and further ids are
				// appended, with every fifth id opening a new line; for example, 7 ids give one
				// line with ids 0–4 and a second line with ids 5 and 6.
				comstr[iP]=string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0:D}",seglist[k][0].id);
				for(int j=1;j<seglist[k].Length;j++)
				{
					if((j%5)==0)
					{
						iP++;
						comstr[iP]="";
					}
					comstr[iP]+=string.Format(CultureInfo.InvariantCulture, " {0}",seglist[k][j].id);					
				}
				// iP is moved past the last id line, because that line was filled with += and
				// never advanced the index.
				iP++;
				comstr[iP++]=" IDEND";
				comstr[iP++]="@GO";
				// Only x and y of the reference position are sent; Z is written as 0.0 whatever
				// rpos_list[k].z holds.
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",rpos_list[k].x,rpos_list[k].y);

				// A non-null org_list needs at least rcnt entries; a null list or a null entry
				// sends @GO in place of an origin, while a given origin is sent with all three
				// coordinates and the pdno of the second-slot window.
				if (org_list != null)
				{
					if (org_list[k] != null)
					{
						comstr[iP++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},", seglist_winarray[1].pdno, org_list[k].x, org_list[k].y, org_list[k].z);
					}
					else
					{
						comstr[iP++]="@GO";
					}
				}
				else
				{
					comstr[iP++]="@GO";
				}
			}
			comstr[iP++]="@GO";

			comstr[iP++]=";@ENT";

			// Null path entries are skipped, and every other entry must be type 2 or 5; any other
			// type fails the whole call with code 3 before exec runs.
			for(int k=0;k<path_seglist.Length;k++)
			{
				if(path_seglist[k]!=null)
				{
                    if(path_seglist[k].type==2 || path_seglist[k].type==5)
					{
						comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} VISI 6 IDEND",path_seglist[k].id);
					}
					else
					{
						throw SxException.createException(3);
					}
				}

			}

			comstr[iP++]="@GO";

			// One alert line is queued for each wire group.
			for(int k=0;k<rcnt;k++)
			{
				comstr[iP++]="..ALERTF /2/";
			}
			comstr[iP++]=";@JVEND";
			// Code 8164 in ircode[1] is tolerated and the result is still read; any other
			// SxException from exec is rethrown and logged by the outer handler.
			try
			{
				com.exec(comstr,true);
			}
			catch(SxException e)
			{
				if(e.ircode[1]!=8164)
				{
					throw e;
				}
			}

			// The first entity in the command's entity list is the return value.
			ret=com.getEntSegList()[0];
		}
		catch(SxException e)
		{
			SxException.writeLog(e);
			
			throw e;
		}
		catch(NullReferenceException)
		{
			throw SxException.createException(3);
		}
		catch(Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
		finally
		{
			// This runs on success and on failure alike, so the temporary window never outlives
			// the call.
			if(create_wno && win!=null)
			{
				win.delete(false);
			}
		}

		return ret;
	}
	/// <summary>
	/// 複数のワイヤエッジ要素からループ状のマルチフェースソリッド部品を生成します。
	/// 生成された部品の属する部品の参照点を、生成されたソリッドの参照点としたい場合は、引数のrpartをtrueとしてください。
	/// ソリッドを生成するワイヤ要素は、生成後削除されます。
	/// </summary>
	/// <param name="seglist">SxSegEntの配列を作成するワイヤ要素のリスト</param>
	/// <param name="rpos_list">各ワイヤ要素の参照点</param>
	/// <param name="org_list">各ワイヤ要素の原点位置</param>
	/// <param name="set_tanjoin_s">始点結合の有無</param>
	/// <param name="set_tanjoin_m">中点結合の有無</param>
	/// <param name="set_tanjoin_e">終点結合の有無</param>
	/// <param name="rpart">生成した部品の参照点を、元の部品の参照点に置き換え場合は"true"</param>
	/// <returns>生成したソリッドのSxSegEntオブジェクト</returns>
	public static SxEntSeg createLoft3D(SxEntSeg[][] seglist,SxPos[] rpos_list,SxPos[] org_list,bool set_tanjoin_s,bool set_tanjoin_m,bool set_tanjoin_e,bool rpart)
	{
		// This follows createPathSpec3D without the path list, using the same window handling,
		// group limits, id chunking, position lines and error handling.
		bool create_wno=false;
		SxWindow win=null;
		SxEntSeg ret=null;
		try
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			int rcnt=seglist.GetLength(0);
			// No path lines are sent here, so the size is 32 slots per group plus 20 for the five
			// switch lines at the top and the closing lines.
			string[] comstr=new string[rcnt*32+20];
			SxCom com=SxSys.getSxCom();
			int iP=0;

			// Only the second-slot window is required here, because there is no path window to
			// compare it with.
			SxWindow[] seglist_winarray=seglist[0][0].getWindow2();
			if(seglist_winarray[1]==null)
			{
				throw SxException.createException(19);
			}

			if(rcnt<2 || rcnt>128)
			{
				throw SxException.createException(3);
			}

			for(int j=0;j<rcnt;j++)
			{
				if(seglist[j].Length<1 ||seglist[j].Length>128)
				{
					throw SxException.createException(3);
				}
			}

			if(rpos_list.Length!=rcnt)
			{
				throw SxException.createException(3);
			}

			if(seglist_winarray[0]==null)
			{
				win=seglist_winarray[1].create();
				win.setDim(false);
				create_wno=true;
			}
			else
			{
				//パス図は、別オブジェクトでもいいので、セグメントのワークだけを対象にする
				seglist_winarray[0].setActive();
			}

			comstr[iP++]=";SWEEP;LOFT;";
			// Each of the three join flags independently sends the ON or the OFF form of its
			// switch; the order is always STA, MID, STP and then JCON.
			if(set_tanjoin_s==false)
			{
				comstr[iP++]=";@IOFF STA;";
			}
			else
			{
				comstr[iP++]=";@ION STA";
			}
			if(set_tanjoin_m==false)
			{
				comstr[iP++]=";@IOFF MID";
			}
			else
			{
				comstr[iP++]=";@ION MID";
			}
			if(set_tanjoin_e==false)
			{
				comstr[iP++]=";@IOFF STP";
			}
			else
			{
				comstr[iP++]=";@ION STP";
			}

			if(rpart==false)
			{
				comstr[iP++]=";@IOFF JCON";
			}
			else
			{
				comstr[iP++]=";@ION JCON";
			}

			for(int k=0;k<rcnt;k++)
			{
				comstr[iP]=string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0:D}",seglist[k][0].id);
				for(int j=1;j<seglist[k].Length;j++)
				{
					if((j%5)==0)
					{
						iP++;
						comstr[iP]="";
					}
					comstr[iP]+=string.Format(CultureInfo.InvariantCulture, " {0}",seglist[k][j].id);					
				}
				iP++;
				comstr[iP++]=" IDEND";
				comstr[iP++]="@GO";
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z 0.0,",rpos_list[k].x,rpos_list[k].y);

				if (org_list != null)
				{
					if (org_list[k] != null)
					{
						comstr[iP++] = string.Format(CultureInfo.InvariantCulture, "@POS @HIT S {0} X {1:F8} Y {2:F8} Z {3:F8},", seglist_winarray[1].pdno, org_list[k].x, org_list[k].y, org_list[k].z);
					}
					else
					{
						comstr[iP++]="@GO";
					}
				}
				else
				{
					comstr[iP++]="@GO";
				}
			}
			comstr[iP++]="@GO";

			// As in the sweep, one alert line is sent for each group.
			for(int k=0;k<rcnt;k++)
			{
				comstr[iP++]="..ALERTF /2/";
			}
			comstr[iP++]=";@JVEND";
			try
			{
				com.exec(comstr,true);
			}
			catch(SxException e)
			{
				if(e.ircode[1]!=8164)
				{
					throw e;
				}
			}

			// As in createPathSpec3D, code 8164 does not stop the call, and the first listed
			// entity is returned.
			ret=com.getEntSegList()[0];
		}
		catch(SxException e)
		{
			SxException.writeLog(e);
			
			throw e;
		}
		catch(NullReferenceException)
		{
			throw SxException.createException(3);
		}
		catch(Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
		finally
		{
			if(create_wno && win!=null)
			{
				win.delete(false);
			}
		}

		return ret;
	}


#endregion

#region 切り取り

	/// <summary>
	/// 任意のフェースを使用して、指定した要素を切り取ります。
    /// 指定したフェースを、要素の切り取りを行う座標変換平面の代わりに使用します。最大10フェースまで指定可能です。
	/// </summary>
	/// <param name="seglist">切り取る対象の既存要素</param>
    /// <param name="facelist">切断に使用するフェースの配列</param>
	/// <param name="rpnt">参照点</param>
    /// <param name="trim">trueならばトリム、falseならばディバイド処理を行う</param>
	/// <returns>切り取り後に新しく作成された線分要素</returns>
	public static SxEntSeg[] cut(SxEntSeg[] seglist,SxFace[] facelist,SxPos rpnt,bool trim)
	{
		try
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			// Both lists must be non-null, or the call fails with code 3; an empty seglist raises
			// IndexOutOfRangeException at seglist[0], which is logged and rethrown.
			if(seglist==null || facelist==null)
			{
				throw SxException.createException(3);
			}
			// There is one slot per segment and per face, plus 20 for the fixed lines.
			string[] comstr=new string[seglist.Length+facelist.Length+20];
			SxCom com=SxSys.getSxCom();
			int iP=0;

			SxSys.clear_str(comstr);

			// The whole header goes into one slot: the base commands, TRIM or DIVIDE according to
			// trim, and then two OFF switches; iP moves on only after the header is complete.
			comstr[iP]=string.Format(CultureInfo.InvariantCulture, ";GXDMY;CUTTER");
            if (trim)
            {
                comstr[iP] += ";TRIM;SPCUT";
            }
            else
            {
                comstr[iP] += ";DIVIDE;SPCUT";
            }
            comstr[iP] += ";@IOFF DPHSCR;@IOFF CTRDEL";
			iP++;

			// rpnt is checked after the header is built, but nothing runs before exec, so a null
			// rpnt still fails before any command is sent.
			if(rpnt==null)
			{
				throw SxException.createException(3);
			}

			// The first segment is picked with rpnt as its pick point, and it is the only segment
			// whose pick carries a point.
			comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",seglist[0].id,rpnt.x,rpnt.y,rpnt.z);

			// The other segments go on a WINID line that starts with seglist[1]; the loop starts
			// at index 2 and each index divisible by 5 opens a new line, so the first line holds
			// ids 1–4 and later lines hold five each, for example indexes 5–9.
			if(seglist.Length>1)
			{
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",seglist[1].id);
				for(int k=2;k<seglist.Length;k++)
				{
					if((k%5)==0)
					{
						iP++;
						comstr[iP]="";
					}
					comstr[iP]+=string.Format(CultureInfo.InvariantCulture, "{0} ",seglist[k].id);
				}
                iP++;
                comstr[iP++] = " IDEND";
			}

			comstr[iP++]="@GO";

			// Null faces are skipped, and each face is picked by id, prmno, faceno and csgsol with
			// a zero pick point; the summary's limit of ten faces is not checked here.
			for(int k=0;k<facelist.Length;k++)
			{
				if(facelist[k]!=null)
				{
					comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",facelist[k].id,facelist[k].prmno,facelist[k].faceno,facelist[k].csgsol,0,0,0);
				}
			}

			comstr[iP++]="@GO";
            comstr[iP++]=".SHORI / 1/";
			comstr[iP++]=";@JVEND";
			try
			{
				com.exec(comstr,true);
			}
			catch(SxException e)
			{
				// Code 22007 falls through so that results are still collected, 8180 returns null
				// with nothing collected, and any other code propagates.
				if(e.ircode[1]==22007)
				{
					//"カットする平面が見つからない場合も終了
				}
				else if(e.ircode[1]==8180)
				{
					//＠ゴーが続いた
					return null;
				}
				else
				{
					throw e;
				}
			}

			
			// The result lists the new entities from getEntSegList first, followed by whichever
			// input segments SxEnt.isValid still reports, each cast to SxEntSeg.
			SxEntSeg[] temp =com.getEntSegList();
			//２つ以上の面で切られた場合線分ではなく部品になる場合があるので、切られた部品も返り値に含める
			SxEnt[] valid_list = SxEnt.isValid(seglist);
			List<SxEntSeg> ret_list = new List<SxEntSeg>();
			if (temp != null)
			{
				for (int k = 0; k < temp.Length; k++)
				{
					ret_list.Add(temp[k]);
				}
			}
			if (valid_list != null)
			{
				for (int k = 0; k < valid_list.Length; k++)
				{
					ret_list.Add((SxEntSeg)valid_list[k]);
				}
			}

			// Unlike the plane and wire overloads, this one returns an empty array rather than
			// null when nothing was collected.
			return ret_list.ToArray();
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
	/// 2次元モデルにおける座標変換平面下での要素の切り取り(DIVIDE,TRIM)を行います
	/// </summary>
	/// <param name="seglist">切り取る対象の既存要素</param>
	/// <param name="plane">切断に使用する平面</param>
	/// <param name="opos">基準点の座標値</param>
	/// <param name="rpnt">参照点の座標値</param>
	/// <param name="mode">切断モード 1:XY平面 2:YZ平面 3:ZX平面 4:任意の切断面(要：plane)</param>
	/// <param name="trim">TRIM与えた点で切り取った場合はtrue。DIVIDEの場合は、切ったフェースをワークから除去し、線分要素を生成する</param>
	/// <returns>切り取り後に新しく作成された線分要素の配列</returns>
	public static SxEntSeg[] cut(SxEntSeg[] seglist,SxFace plane,SxPos opos,SxPos rpnt,int mode,bool trim)
	{
		try
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			if(seglist==null)
			{
				throw SxException.createException(3);
			}
			string[] comstr=new string[seglist.Length+20];
			SxCom com=SxSys.getSxCom();
			int iP=0;

			// Mode 4 needs a plane of SxGeom.TYPE_PLANE, failing with code 3 if the plane is null
			// and code 32 if it is another face type; every other mode needs opos, so a mode
			// outside 1–4 with a null opos already fails here with code 3.
			if(mode==4)
			{
				if(plane==null)
				{
					throw SxException.createException(3);
				}
				if(plane.face_type != SxGeom.TYPE_PLANE)
				{
					throw SxException.createException(32);
				}
			}
			else
			{
				if(opos==null)
				{
					throw SxException.createException(3);
				}
			}

			SxSys.clear_str(comstr);

			comstr[iP] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;CUTTER");
            if (trim)
            {
                comstr[iP] += ";TRIM;PLCUT";
            }
            else
            {
                comstr[iP] += ";DIVIDE;PLCUT";
            }
            // Modes 1–3 append a fixed plane keyword, and mode 4 appends CUTOPT only when opos is
            // given, to match the position line sent later; any other mode gives code 3.
            switch (mode)
            {
                case 1:
                    comstr[iP] += ";CUTXY";
                    break;
                case 2:
                    comstr[iP] += ";CUTYZ";
                    break;
                case 3:
                    comstr[iP] += ";CUTZX";
                    break;
                case 4:
                    //id-7195 Mが記載されているので、pos指定する時はOPTを挿入するように
                    if (opos != null)
                    {
                        comstr[iP] += ";CUTOPT";
                    }
                    break;
                default:
                    throw SxException.createException(3);
            }
			iP++;

			if(rpnt==null)
			{
				throw SxException.createException(3);
			}

			comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",seglist[0].id,rpnt.x,rpnt.y,rpnt.z);

			if(seglist.Length>1)
			{
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",seglist[1].id);
				for(int k=2;k<seglist.Length;k++)
				{
					if((k%5)==0)
					{
						iP++;
						comstr[iP]="";
					}
					comstr[iP]+=string.Format(CultureInfo.InvariantCulture, "{0} ",seglist[k].id);
				}
				iP++;
				comstr[iP++]=" IDEND";
			}

			comstr[iP++]="@GO";
			
			// In mode 4, the cutting plane is picked after the segment picks, with a zero pick
			// point.
			if(mode == 4)
			{
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND",plane.id,plane.prmno,plane.faceno,plane.csgsol,0,0,0);
			}

			//id-6690 カットオプション時にエラー
			if(opos!=null)
			{
				// This line is sent whenever opos is given, mode 4 included; in modes 1–3, opos is
				// always present because of the earlier check.
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",opos.x,opos.y,opos.z);
			}

			comstr[iP++]=".SHORI / 1/";
			comstr[iP++]=";@JVEND";
			try
			{
				com.exec(comstr,true);
			}
			catch(SxException e)
			{
				if(e.ircode[1]==22007)
				{
					//"カットする平面が見つからない場合も終了
				}
				else if(e.ircode[1]==8180)
				{
					//＠ゴーが続いた
					return null;
				}
				else
				{
					throw e;
				}
			}

            // ret stays null unless at least one entity was collected, so callers get null and
            // never an empty array.
            SxEntSeg[] ret =null;
            List<SxEntSeg> ret_list = new List<SxEntSeg>();
			//２つ以上の面で切られた場合線分ではなく部品になる場合があるので、切られた部品も返り値に含める
			SxEntSeg[] temp =com.getEntSegList();
			SxEnt[] valid_list = SxEnt.isValid(seglist);
			if (temp != null)
			{
				for (int k = 0; k < temp.Length; k++)
				{
					ret_list.Add(temp[k]);
				}
			}
			if (valid_list != null)
			{
				for (int k = 0; k < valid_list.Length; k++)
				{
                    ret_list.Add((SxEntSeg)valid_list[k]);
				}
			}
            if (ret_list.Count > 0)
            {
                ret = ret_list.ToArray();
            }

            return ret;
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
	/// ワイヤ要素を使用して、要素を切り取ります。
    /// 指定したワイヤ要素を、要素の切り取りを行うワーク平面の代わりに使用します。最大10ワイヤまで指定可能です。
	/// </summary>
	/// <param name="seglist">切り取る対象の既存要素</param>
	/// <param name="wirelist">切断に使用するワイヤ要素もしくはエッジ要素</param>
	/// <param name="spnt">先頭の切断線を指す点</param>
	/// <param name="epnt">末尾の切断線を指す点</param>
	/// <param name="rpnt">参照点</param>
	/// <param name="trim">TRIM処理を行う場合はtrue。DIVIDEの場合は、切ったフェースをワークから除去し、線分要素を生成する。</param>
	/// <returns>切り取り後に新しく作成された線分要素</returns>
	public static SxEntSeg[] cut(SxEntSeg[] seglist,object[] wirelist,SxPos spnt,SxPos epnt,SxPos rpnt,bool trim)
	{
		try
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			if(seglist==null || wirelist==null)
			{
				throw SxException.createException(3);
			}
			// There is one slot per segment and per wire element, plus 20 for the fixed lines.
			string[] comstr=new string[seglist.Length+wirelist.Length+20];
			SxCom com=SxSys.getSxCom();
			int iP=0;

			SxSys.clear_str(comstr);

			comstr[iP]=string.Format(CultureInfo.InvariantCulture, ";GXDMY;CUTTER");
            if (trim)
            {
                comstr[iP] += ";TRIM;SPCUT";
            }
            else
            {
                comstr[iP] += ";DIVIDE;SPCUT";
            }
            comstr[iP] += ";@IOFF DPHSCR;@IOFF CTRDEL";
			iP++;

			if(rpnt==null)
			{
				throw SxException.createException(3);
			}

			comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",seglist[0].id,rpnt.x,rpnt.y,rpnt.z);

			if(seglist.Length>1)
			{
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}",seglist[1].id);
				for(int k=2;k<seglist.Length;k++)
				{
					if((k%5)==0)
					{
						iP++;
						comstr[iP]="";
					}
					comstr[iP]+=string.Format(CultureInfo.InvariantCulture, "{0} ",seglist[k].id);
				}
                iP++;
                comstr[iP++] = " IDEND";
			}

			comstr[iP++]="@GO";

			// seg and edge hold the current element after its type test; only SxEntSeg and SxEdge
			// elements are sent, and nulls or objects of any other type are skipped without error.
			SxEntSeg seg=null;
			SxEdge edge=null;

			for(int k=0;k<wirelist.Length;k++)
			{
				if(wirelist[k]!=null)
				{
					if(wirelist[k] is SxEntSeg)
					{
						seg=wirelist[k] as SxEntSeg;

						comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} IDEND",seg.id);
					}
					else if(wirelist[k] is SxEdge)
					{
						edge=wirelist[k] as SxEdge;

						// An edge is picked by id, prmno, csgsol and edgeno, without a pick point.
						comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} PNO {1} MID {2} ENO {3} IDEND",edge.id,edge.prmno,edge.csgsol,edge.edgeno);
					}
				}
			}
			comstr[iP++]="@GO";

			// Both spnt and epnt must be given for the two hit lines to be sent; if either one is
			// null, a single @GO is sent instead and both points are ignored.
			if(spnt!=null && epnt!=null)
			{
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8},",spnt.x,spnt.y,spnt.z);
				comstr[iP++]=string.Format(CultureInfo.InvariantCulture, "@HIT X {0:F8} Y {1:F8} Z {2:F8},",epnt.x,epnt.y,epnt.z);
			}
			else
			{
				comstr[iP++]="@GO";
			}

			comstr[iP++]=".SHORI / 1/";
			comstr[iP++]=";@JVEND";
			try
			{
				com.exec(comstr,true);
			}
			catch(SxException e)
			{
				if(e.ircode[1]==22007)
				{
					//"カットする平面が見つからない場合も終了
				}
				else if(e.ircode[1]==8180)
				{
					//＠ゴーが続いた
					return null;
				}
				else
				{
					throw e;
				}
			}

			// As in the plane overload, the return value is null when nothing was collected.
			SxEntSeg[] ret=null;
			//２つ以上の面で切られた場合線分ではなく部品になる場合があるので、切られた部品も返り値に含める
			SxEntSeg[] temp =com.getEntSegList();
			SxEnt[] valid_list = SxEnt.isValid(seglist);
			List<SxEntSeg> ret_list = new List<SxEntSeg>();
			if (temp != null)
			{
				for (int k = 0; k < temp.Length; k++)
				{
					ret_list.Add(temp[k]);
				}
			}
			if (valid_list != null)
			{
				for (int k = 0; k < valid_list.Length; k++)
				{
					ret_list.Add((SxEntSeg)valid_list[k]);
				}
			}
			if (ret_list.Count > 0)
			{
				ret = ret_list.ToArray();
			}
			return ret;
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
    /// 任意のフェースを使用して、要素を切り取ります。
    /// 指定したフェースを、要素の切り取りを行う座標変換平面の代わりに使用します。最大10フェースまで指定可能です。
    /// </summary>
    /// <param name="facelist">切断に使用するフェースの配列</param>
    /// <param name="rpnt">参照点</param>
    /// <param name="trim">trueならばトリム、falseならばディバイド処理を行う</param>
    /// <returns>切り取り後に新しく作成された線分要素</returns>
    public SxEntSeg[] cut(SxFace[] facelist, SxPos rpnt, bool trim)
    {
        try
        {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            // The cut runs on a one-element list that holds only this object.
            SxEntSeg[] parts = SxEntSeg.cut(new SxEntSeg[] { this },facelist,rpnt,trim);
			// Surviving inputs are appended after the new entities, so the last element is this
			// segment when isValid still reports it, and otherwise the last new entity; this
			// object then takes that element's id, prmno and type.
			if (parts != null && parts.Length > 0)
			{
				this.id = parts[parts.Length - 1].id;
				this.prmno = parts[parts.Length - 1].prmno;
				this.type = parts[parts.Length - 1].type;
			}
			return parts;
        }
        catch (SxException e)
        {
            SxException.writeLog(e);

            throw e;
        }
        catch (Exception e)
        {
            SxException.writeLog(e);

            throw e;
        }
    }

	    /// <summary>
    /// 2次元モデルにおける座標変換平面下での要素の切り取り(DIVIDE,TRIM)を行います
    /// </summary>
    /// <param name="plane"> 切断に使用する平面</param>
    /// <param name="opos">基準点の座標値</param>
    /// <param name="rpnt">参照点の座標値</param>
    /// <param name="mode">切断モード 1:XY平面 2:YZ平面 3:ZX平面 4:任意の切断面(要：plane)</param>
    /// <param name="trim">TRIM与えた点で切り取った場合はtrue。DIVIDEの場合は、切ったフェースをワークから除去し、線分要素を生成する</param>
    /// <returns>切り取り後に新しく作成された線分要素</returns>
    public SxEntSeg[] cut(SxFace plane, SxPos opos, SxPos rpnt, int mode, bool trim)
    {
        try
        {
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            SxEntSeg[] parts = SxEntSeg.cut(new SxEntSeg[] { this }, plane, opos, rpnt, mode, trim);

			// Only null is tested here; the static plane overload returns null rather than an
			// empty array, so parts has at least one element whenever this block runs.
			if (parts != null)
			{
				this.id = parts[parts.Length - 1].id;
				this.prmno = parts[parts.Length - 1].prmno;
				this.type = parts[parts.Length - 1].type;
			}
			return parts;
        }
        catch (SxException e)
        {
            SxException.writeLog(e);

            throw e;
        }
        catch (Exception e)
        {
            SxException.writeLog(e);

            throw e;
        }
    }

	/// <summary>
	/// ワイヤ要素を使用して、要素を切り取ります。
    /// 指定したワイヤ要素を、要素の切り取りを行うワーク平面の代わりに使用します。最大10ワイヤまで指定可能です。
	/// </summary>
	/// <param name="wirelist">切断に使用するワイヤ要素もしくはエッジ要素</param>
	/// <param name="spnt">先頭の切断線を指す点</param>
	/// <param name="epnt">末尾の切断線を指す点</param>
	/// <param name="rpnt">参照点</param>
	/// <param name="trim">TRIM処理を行う場合はtrue。DIVIDEの場合は、切ったフェースをワークから除去し、線分要素を生成する。</param>
	/// <returns>切り取り後に新しく作成された線分要素</returns>
	public SxEntSeg[] cut(object[] wirelist,SxPos spnt,SxPos epnt,SxPos rpnt,bool trim)
	{
		try
		{
			if(SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}
			
			SxEntSeg [] parts = SxEntSeg.cut(new SxEntSeg[] { this },wirelist,spnt,epnt,rpnt,trim);

			// As in the plane variant, the static wire overload never returns an empty array, so
			// the last index is valid whenever parts is non-null.
			if (parts != null)
			{
				this.id = parts[parts.Length - 1].id;
				this.prmno = parts[parts.Length - 1].prmno;
				this.type = parts[parts.Length - 1].type;
			}
			
			return parts;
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

#region その他(廃止予定?)

/// <summary>
/// 寸法に指定するオプション文字列の設定を行います。このメソッドで設定した値は、寸法の作成時に使用され
/// 寸法図形に反映されます。
///
/// diminfを使用して寸法図形を定義すると、ユーザが変更したオプションや
/// 記述文字列が作成した寸法図形に反映されないので、設定の反映の仕組みがわかるまでは使用しないこと
/// </summary> 
///<param name="linf">寸法要素のオプションを設定する数値の配列。要素数は20以上必要です。</param>
///<param name="dinf">寸法の数値情報を設定する数値の配列。要素数は10以上必要です。</param>
///<param name="cinf">寸法の記述文字列を設定する文字列の配列。要素数は10以上必要です。</param>
        internal static void setDimValueInf(Int32[] linf, Double[] dinf, String[] cinf)
        {
            try
            {
                // The array is fixed at 100 slots; the minimum array sizes use 43 of them, but
                // every element of each array is written, so longer arrays use more.
                String[] comstr = new String[100];
                SxCom com = SxSys.getSxCom();
                Int32 iP = 0;

                SxSys.clear_str(comstr);

                // A null array throws NullReferenceException at this check, and that exception
                // becomes code 3.
                if (linf.Length < 20 || dinf.Length < 10 || cinf.Length < 10)
                {
                    throw SxException.createException(3);
                }

                comstr[iP++] = ";JVACST";
                for (Int32 j = 0; j < linf.Length; j++)
                {
                    // LINF indexes are written with two digits, as LINF00 to LINF19, while DINF
                    // and CINF use plain numbers; each string value is placed between "/ " and
                    // "/".
                    comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".LINF{0:D2} {1:D}", j, linf[j]);
                }
                for (Int32 j = 0; j < dinf.Length; j++)
                {
                    comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".DINF{0:D} {1:F8}", j, dinf[j]);
                }
                for (Int32 j = 0; j < cinf.Length; j++)
                {
                    comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".CINF{0:D} / {1}/", j, cinf[j]);
                }
                comstr[iP++] = ":";
                comstr[iP++] = ";@JVEND";

                com.exec(comstr, true);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);

                throw e;
            }
            catch (NullReferenceException)
            {
                throw SxException.createException(3);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);

                throw e;
            }
        }

	/// <summary>
	/// 寸法を作成する際に、寸法に指定するオプション文字列の設定を行います。
	/// setDimValueInfを使用して寸法図形を定義すると、ユーザが変更したオプションや
	/// 記述文字列が作成した寸法図形に反映されないので、設定の仕組みがわかるまでは使用しないこと
	/// </summary>
	/// <param name="diminf">寸法の値やオプションの情報を記録したSxDimValueAtrオブジェクト</param>
	internal static void setDimValueInf(SxDimValueAtr diminf)
	{
		// These sizes are exactly the minimum that the array overload accepts: 20 options, 10
		// numbers and 10 strings.
		Int32[] linf = new Int32[20];
		Double[] dinf = new Double[10];
		String[] cinf = new String[10];

		// Booleans become 1 or 0, while mark2, mark3 and tolexist are passed as their integer
		// values.
		linf[0]=diminf.disp ? 1:0;
		linf[1]=diminf.mark1 ? 1:0;
		linf[2]=diminf.mark2;
		linf[3]=diminf.mark3;
		linf[4]=diminf.fwordexist ? 1:0;
		linf[5]=diminf.bwordexist ? 1:0;
		linf[6]=diminf.dwordexist ? 1:0;
		linf[7]=diminf.tolexist;
		linf[8]=diminf.frame ? 1:0;
		linf[9]=diminf.underline ? 1:0;
        linf[10] = diminf.correctline ? 1 : 0;
        linf[11] = diminf.val_refer ? 1 : 0;
        linf[12] = diminf.tol_refer ? 1 : 0;
		// Options 13 to 19 and all ten numeric values are always zero, and strings 5 to 9 are
		// empty, so only the first thirteen options and the first five strings carry diminf data.
		linf[13]=0;
		linf[14]=0;
		linf[15]=0;
		linf[16]=0;
		linf[17]=0;
		linf[18]=0;
		linf[19]=0;

		dinf[0]=0.0;
		dinf[1]=0.0;
		dinf[2]=0.0;
		dinf[3]=0.0;
		dinf[4]=0.0;
		dinf[5]=0.0;
		dinf[6]=0.0;
		dinf[7]=0.0;
		dinf[8]=0.0;
		dinf[9]=0.0;

		cinf[0]=diminf.frontword;
		cinf[1]=diminf.backword;
		cinf[2]=diminf.downword;
		cinf[3]=diminf.upper_tolword;
		cinf[4]=diminf.down_tolword;
		cinf[5]="";
		cinf[6]="";
		cinf[7]="";
		cinf[8]="";
		cinf[9]="";

		// The filled arrays go through the array overload, which sends them as one exec.
		setDimValueInf(linf,dinf,cinf);
	}

#endregion

#region 長さ寸法の作成

	/// <summary>
	/// 3点と寸法線の方向を指定して長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="vec">寸法線の方向ベクトル</param>
	/// <param name="is3d">3次元の寸法を作成する場合はtrue</param>
	/// <param name="sinf">3次元の場合の作図平面の情報(原点、Z軸、X軸)</param>
	/// <returns>作成した寸法要素</returns>
	internal static SxEntSeg createLengthDimStd(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxVec vec, bool is3d, Double[] sinf)
	{
		try
		{
			// A 3D call uses 35 lines (two header lines, nine point lines, three vector lines, ten
			// option lines, nine plane lines and two closing lines), and a 2D call uses 26.
			String[] comstr = new String[100];
			SxCom com = SxSys.getSxCom();
			// linf is freshly allocated and never filled, so all ten LINF lines send zero.
			Int32[] linf = new Int32[10];
			Int32 iP = 0;

			SxSys.clear_str(comstr);

			comstr[iP++] = ";JVCLNS";
			// is3d selects .DIM 1 or .DIM 0, and it also decides whether the plane lines are sent.
			if (is3d)
			{
				comstr[iP++] = ".DIM 1";
			}
			else
			{
				comstr[iP++] = ".DIM 0";
			}

			SxPos[] pnts = new SxPos[] { pnt1, pnt2, pnt3 };
			for (Int32 j = 0; j < pnts.Length; j++)
			{
				comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".PNT{0}X {1:F8}", j + 1, pnts[j].x);
				comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".PNT{0}Y {1:F8}", j + 1, pnts[j].y);
				comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".PNT{0}Z {1:F8}", j + 1, pnts[j].z);
			}

			// Vector components are written with 15 decimals, against 8 for point coordinates.
			comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".VECX  {0:F15}", vec.x);
			comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".VECY  {0:F15}", vec.y);
			comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".VECZ  {0:F15}", vec.z);

			for (Int32 j = 0; j < linf.Length; j++)
			{
				comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".LINF{0:D} {1:D}", j, linf[j]);
			}

			// When is3d is true, sinf must hold at least nine values; the first three, the origin,
			// use 8 decimals and the six axis components use 15; when is3d is false, sinf is never
			// read, so null is allowed.
			if (is3d)
			{
				for (Int32 j = 0; j < 9; j++)
				{
					if (j < 3)
					{
						comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".SINF{0:D} {1:F8}", j, sinf[j]);
					}
					else
					{
						comstr[iP++] = String.Format(CultureInfo.InvariantCulture, ".SINF{0:D} {1:F15}", j, sinf[j]);
					}
				}
			}

			comstr[iP++] = ":";
			comstr[iP++] = ";@JVEND";

			com.exec(comstr, true);

			// The created dimension is read back with getEnt and cast to SxEntSeg.
			return (SxEntSeg)com.getEnt();
		}
		catch (SxException e)
		{
			SxException.writeLog(e);

			throw e;
		}
		catch (NullReferenceException)
		{
			throw SxException.createException(3);
		}
		catch (Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
	}

	/// <summary>
	/// 幾何平面上に3次元の長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="vec">寸法線の方向ベクトル</param>
	/// <param name="plane">寸法を作図する幾何平面</param>
	/// <returns>作成した寸法要素</returns>
	public static SxEntSeg createLengthDimStd3D(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxVec vec, SxGeomPlane plane)
	{
		// This check sits outside any try, so code 33 is thrown without writeLog, and a null plane
		// raises a plain NullReferenceException below rather than code 3.
		if (SxSys.isViewer() == 1 && SxSys.check_viewer)
		{
			throw SxException.createException(33);
		}

		// sinf is packed as origin x, y, z, then the Z axis into indexes 3–5, then the X axis into
		// indexes 6–8, which is the order in which createLengthDimStd writes the SINF lines.
		Double[] sinf = new Double[9];
		sinf[0] = plane.cs.org.x;
		sinf[1] = plane.cs.org.y;
		sinf[2] = plane.cs.org.z;
		sinf[3] = plane.cs.zvec.x;
		sinf[4] = plane.cs.zvec.y;
		sinf[5] = plane.cs.zvec.z;
		sinf[6] = plane.cs.xvec.x;
		sinf[7] = plane.cs.xvec.y;
		sinf[8] = plane.cs.xvec.z;

		return createLengthDimStd(pnt1, pnt2, pnt3, vec, true, sinf);
	}

	/// <summary>
	/// 寸法の値やオプションを指定して、幾何平面上に3次元の長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="vec">寸法線の方向ベクトル</param>
	/// <param name="plan">寸法を作図する幾何平面</param>
	/// <param name="diminf">寸法の値やオプションの情報</param>
	/// <returns>作成した寸法要素</returns>
	internal static SxEntSeg createLengthDimStd3D(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxVec vec, SxGeomPlane plan, SxDimValueAtr diminf)
	{
		try
		{
			// The options are sent as a separate exec before the dimension command; reversing the
			// two calls would send the options only after the dimension had been created.
			setDimValueInf(diminf);

			return createLengthDimStd3D(pnt1, pnt2, pnt3, vec, plan);
		}
		catch (SxException e)
		{
			SxException.writeLog(e);

			throw e;
		}
		catch (Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
	}

	/// <summary>
	/// 2次元の長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="vec">寸法線の方向ベクトル</param>
	/// <returns>作成した寸法要素</returns>
	public static SxEntSeg createLengthDimStd2D(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxVec vec)
	{
		if (SxSys.isViewer() == 1 && SxSys.check_viewer)
		{
			throw SxException.createException(33);
		}

		// null is passed for sinf, which the 2D path never reads.
		return createLengthDimStd(pnt1, pnt2, pnt3, vec, false, null);
	}

	/// <summary>
	/// 寸法の値やオプションを指定して、2次元の長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="vec">寸法線の方向ベクトル</param>
	/// <param name="diminf">寸法の値やオプションの情報</param>
	/// <returns>作成した寸法要素</returns>
	internal static SxEntSeg createLengthDimStd2D(SxPos pnt1, SxPos pnt2, SxPos pnt3, SxVec vec, SxDimValueAtr diminf)
	{
		try
		{
			// As in the 3D variant, the options go out first, and the dimension is created by a
			// second exec.
			setDimValueInf(diminf);

			return createLengthDimStd2D(pnt1, pnt2, pnt3, vec);
		}
		catch (SxException e)
		{
			SxException.writeLog(e);

			throw e;
		}
		catch (Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
	}

	/// <summary>
	/// 公差と記号を指定して長さ寸法を作成します。
	/// </summary>
	/// <param name="pnt1">寸法の始点</param>
	/// <param name="pnt2">寸法の終点</param>
	/// <param name="pnt3">寸法線の位置</param>
	/// <param name="tol1">上の公差値</param>
	/// <param name="tol2">下の公差値</param>
	/// <param name="mark">記号の種類</param>
	/// <param name="mark_str">記号の文字列</param>
	/// <returns>作成した寸法要素</returns>
	public static SxEntSeg createLengthDimStd(SxPos pnt1, SxPos pnt2, SxPos pnt3, string tol1, string tol2, int mark, string mark_str)
	{
		try
		{
			if (SxSys.isViewer() == 1 && SxSys.check_viewer)
			{
				throw SxException.createException(33);
			}

			// The tolerance strings, the mark number and the mark string are copied into a new
			// SxOptLengthDim, which the overload taking that option object then uses.
			SxOptLengthDim opt = new SxOptLengthDim();
			opt.upper_tolword = tol1;
			opt.down_tolword = tol2;
			opt.mark = mark;
			opt.opt_word = mark_str;

			return createLengthDimStd(pnt1, pnt2, pnt3, opt);
		}
		catch (SxException e)
		{
			SxException.writeLog(e);

			throw e;
		}
		catch (NullReferenceException)
		{
			throw SxException.createException(3);
		}
		catch (Exception e)
		{
			SxException.writeLog(e);

			throw e;
		}
	}

#endregion

#endregion
	}
}
