/*
 * Builds text command scripts for a shared SxCom channel, runs them with exec, and then reads the
 * parsed reply back from that same channel through a matching getter such as getFaceList,
 * getEdgeList, getPos or getEntFCList. The getter must therefore come after exec, and the reply is
 * read from the channel itself, not from the exec call. The static batch methods send one request
 * per non-null segment in a single exec and then split the flat reply into arrays aligned with the
 * input indices. The editing methods (boolean, blend, shell, taper, offset) pick entities by id
 * and, when a result entity comes back, repoint this object at it. Most methods log failures with
 * SxException.writeLog before rethrowing, and most reject calls with exception 33 when
 * SxSys.isViewer() is 1 and check_viewer is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


namespace sxnet
{
	/// <summary>
	/// 線分サーフェスクラス
	/// </summary>
	public partial class SxEntSeg : SxEnt
	{
		/// <summary>
		/// 面サーフェスの面一覧を取得します。
		/// </summary>
		/// <param name="seglist">面サーフェスの配列</param>
		/// <returns>
		/// 面サーフェスの面一覧を返します。面一覧が取得できない場合、例外をスローします。
		/// 要素数は seglist と同じです。
		/// </returns>
		public static SxFace[][] getFaceList(SxEntSeg[] seglist)
		{
			// Any failure inside is logged through SxException.writeLog and then rethrown, so
			// callers see the same exception after it has been recorded.
			try
			{
				// A null array is rejected with exception code 3, but null elements inside it are
				// allowed and are simply skipped when the script is built.
				if ( seglist == null ) throw SxException.createException(3);

				SxCom com = SxSys.getSxCom();
				// Each segment needs two strings, plus one for the terminator and one spare. For
				// example, 3 segments give 8 slots, of which at most 7 are used.
				string[] cmd = new string[seglist.Length * 2 + 2];
				int n = 0;

				// The whole array, including any unused trailing slots, is passed to exec, so it
				// is reset by SxSys.clear_str before it is filled.
				SxSys.clear_str(cmd);

				for ( int i=0; i<seglist.Length; i++ )
				{
					if ( seglist[i] != null )
					{
						// n counts only the slots actually written, so null segments leave no gaps
						// in the script.
						cmd[n++] = ";JVFACS";
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0:D} :", seglist[i].Id);
					}
				}
				cmd[n++] = ";@JVEND";

				// The parsed faces stay in com, so getFaceList must be called right after this
				// exec and before any other command reuses the channel.
				com.exec(cmd, true);
				SxFace[] fl = com.getFaceList();
				// There is one slot per input index. Null segments and segments with no faces in
				// the reply stay null.
				SxFace[][] rl = new SxFace[seglist.Length][];
				List<SxFace> fl2 = new List<SxFace>();

				// n is reused here as the seglist index that owns the current run of faces, and -1
				// means no owner.
				n = -1;
				if ( fl != null )
				{
					for ( int i=0; i<seglist.Length; i++ )
					{
						// The first face's id picks the starting owner. The lookup scans from
						// index 0, so if two segments share an Id, the first one wins.
						if ( seglist[i] != null && seglist[i].Id == fl[0].id )
						{
							n = i;
							break;
						}
					}
					if ( n != -1 )
					{
						// Consecutive faces with the same id are gathered in fl2. When the id
						// changes, the run is stored and the next owner is searched only forward
						// from n+1, so runs must arrive in the same order as seglist. For example,
						// Ids [10, null, 20] with face ids [10, 10, 20] give rl[0] two faces,
						// rl[1] null and rl[2] one face.
						for ( int i=0; i<fl.Length; i++ )
						{
							if ( fl[i].id != seglist[n].Id )
							{
								if ( fl2.Count > 0 ) rl[n] = fl2.ToArray();
								int m;
								for ( m=n+1; m<seglist.Length; m++ )
								{
									if ( seglist[m] != null && seglist[m].Id == fl[i].id )
									{
										n = m;
										break;
									}
								}
								fl2.Clear();
								// If no later segment has the new id, grouping stops. Runs already
								// stored are kept and the remaining faces are dropped.
								if ( m >= seglist.Length ) { n = -1; break; }
							}
							fl2.Add(fl[i]);
						}
						// The loop stores a run only when the id changes, so the last run is
						// stored here.
						if ( n != -1 && fl2.Count > 0 ) rl[n] = fl2.ToArray();
					}
				}

				return rl;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスのエッジ一覧を取得します。
		/// </summary>
		/// <returns>
		/// 線分サーフェスのエッジ一覧を返します。
		/// </returns>
		public SxEdge[] getEdgeList()
		{
			try
			{
				SxCom com = SxSys.getSxCom();
				// Twenty slots are allocated but only four are written. The rest are cleared so
				// exec sees no stray text.
				string[] cmd = new string[20];
				int n = 0;

				SxSys.clear_str(cmd);
				cmd[n++] = ";JVEDGS";
				// Here the entity id and the ':' terminator go on separate lines, while the batch
				// overload puts them on one line.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0:D}", id);
				cmd[n++] = ":";
				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);

				// The reply is returned as parsed, with no splitting by owner, since only one
				// entity was asked for.
				return com.getEdgeList();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスのエッジ一覧を取得します。
		/// </summary>
		/// <param name="seglist">線分サーフェスの配列</param>
		/// <returns>
		/// 線分サーフェスのエッジ一覧を返します。要素数は seglist と同じです。
		/// </returns>
		public static SxEdge[][] getEdgeList(SxEntSeg[] seglist)
		{
			try
			{
				if ( seglist == null ) throw SxException.createException(3);

				SxCom com = SxSys.getSxCom();
				// Two strings per segment plus the terminator fill the array exactly when no
				// element is null. For example, 3 segments give 7 slots.
				string[] cmd = new string[seglist.Length * 2 + 1];
				int n = 0;

				SxSys.clear_str(cmd);

				for ( int i=0; i<seglist.Length; i++ )
				{
					if ( seglist[i] != null )
					{
						cmd[n++] = ";JVEDGS";
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0:D} :", seglist[i].Id);
					}
				}
				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);
				SxEdge[] fl = com.getEdgeList();
				SxEdge[][] rl = new SxEdge[seglist.Length][];
				List<SxEdge> fl2 = new List<SxEdge>();

				// The reply is split with the same forward-only grouping as getFaceList. Runs must
				// follow seglist order, and an unmatched id stops the split.
				n = -1;
				if ( fl != null )
				{
					for ( int i=0; i<seglist.Length; i++ )
					{
						if ( seglist[i] != null && seglist[i].Id == fl[0].id )
						{
							n = i;
							break;
						}
					}
					if ( n != -1 )
					{
						for ( int i=0; i<fl.Length; i++ )
						{
							if ( fl[i].id != seglist[n].Id )
							{
								if ( fl2.Count > 0 ) rl[n] = fl2.ToArray();
								int m;
								for ( m=n+1; m<seglist.Length; m++ )
								{
									if ( seglist[m] != null && seglist[m].Id == fl[i].id )
									{
										n = m;
										break;
									}
								}
								fl2.Clear();
								if ( m >= seglist.Length ) { n = -1; break; }
							}
							fl2.Add(fl[i]);
						}
						if ( n != -1 && fl2.Count > 0 ) rl[n] = fl2.ToArray();
					}
				}

				return rl;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 線分または楕円弧サーフェスの始点と終点の座標を取得します。
		/// </summary>
		/// <returns>
		/// 線分または楕円弧サーフェスの始点と終点の座標を返します。
		/// </returns>
		public SxPos[] getEndPoints()
		{
			try
			{
				// Geometry queries are refused in viewer mode only when SxSys.check_viewer is also
				// set.
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom	com = SxSys.getSxCom();
				// Both slots are written below, so the array is not cleared first.
				string[]	cmd = new string[2];

				// KIND 5 asks for the end points of the entity identified by id and prmno. The
				// reply is read as a list of positions.
				cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 5 .ENTID {0} .PRMNO {1} .DSPID 0 .EDGENO 0", id, prmno);
				cmd[1] = ";@JVEND";

				com.exec(cmd, false);
				return com.getPosList();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 線分または楕円弧サーフェスの中点の座標を取得します。
		/// </summary>
		/// <returns>
		/// 線分または楕円弧サーフェスの中点を返します。
		/// </returns>
		public SxPos getMiddlePoint()
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom	com = SxSys.getSxCom();
				string[]	cmd = new string[2];

				// This is the same query form as getEndPoints with KIND 6, and the single result
				// is read with getPos instead of getPosList.
				cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUENT .KIND 6 .ENTID {0} .PRMNO {1} .DSPID 0 .EDGENO 0", id, prmno);
				cmd[1] = ";@JVEND";

				com.exec(cmd, false);
				return com.getPos();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 指定された座標に一番近い実在の線分または楕円弧サーフェス上の座標を取得します。
		/// </summary>
		/// <param name="pnt">SxPos オブジェクト</param>
		/// <param name="real">trueのとき実在の位置、falseのとき仮の位置</param>
		/// <returns>
		/// 指定された座標に一番近い実在の線分または楕円弧サーフェス上の座標を返します。
		/// </returns>
		public SxPos getOnPoint(SxPos pnt, bool real)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom	com = SxSys.getSxCom();
				string[]	cmd = new string[3];

				// real selects KIND 0 or KIND 1 on the same query. The entity id, prmno and the
				// given point complete the request.
				if ( real == true )
				{
					cmd[0] = ";JVVEC .KIND 0 ";
				}
				else
				{
					cmd[0] = ";JVVEC .KIND 1 ";
				}
				cmd[0] += string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1}", id, prmno);
				// The coordinates are written with 8 decimals and the invariant culture, so the
				// decimal separator is '.' whatever the machine locale.
				cmd[1] = string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z);
				cmd[2] = ";@JVEND";

				com.exec(cmd, false);
				return com.getPos();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 指定された座標に一番近い線分または楕円弧サーフェス上の接線ベクトルを取得します。
		/// </summary>
		/// <param name="pnt">SxPos オブジェクト</param>
		/// <returns>
		/// 指定された座標に一番近い面サーフェス上の線分または楕円弧の接線ベクトルを返します。
		/// </returns>
		public SxVec eval(SxPos pnt)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom	com = SxSys.getSxCom();
				string[]	cmd = new string[3];

				// This sends the same request that getOnPoint sends with real false, but the reply
				// is read with getVec instead of getPos.
				cmd[0] = ";JVVEC .KIND 1 ";
				cmd[0] += string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1}", id, prmno);
				cmd[1] = string.Format(CultureInfo.InvariantCulture, ".PX {0:F8} .PY {1:F8} .PZ {2:F8} :", pnt.x, pnt.y, pnt.z);
				cmd[2] = ";@JVEND";

				com.exec(cmd, false);
				return com.getVec();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスのジオメトリ情報を取得します。
		/// </summary>
		/// <returns>
		/// サーフェスのジオメトリ情報が返されます。サーフェスの種類によっては、あるいはサーフェスの計算情報が破綻しているとき、例外がスローされます。
		/// </returns>
		public SxGeom getGeom()
		{
			try
			{
				SxGeom	geom = null;
				string[]	cmd = new string[20];
				SxCom	com = SxSys.getSxCom();
				int		n = 0;

				SxSys.clear_str(cmd);
				cmd[n++] = ";JVGEOM";
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} :", id, prmno);
				cmd[n++] = ";@JVEND";
				// The request is sent before the switch. The switch only chooses which parser
				// reads the reply, based on this segment's Type.
				com.exec(cmd, false);

				// The type codes fall into two groups, read by getGeomEdge and getGeomDraft. Code
				// 220 uses getGeomDraft only while SxSys.proc_sysecom is true, and any other code
				// returns null even though the command was already run.
				switch ( Type )
				{
				case 1:
				case 2:
				case 5:
				case 6:
				case 16:
				case 88:
				case 89:
					geom = com.getGeomEdge();
					break;
				case 14:
				case 15:
				case 21:
				case 22:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 34:
				case 37:
				case 42:
				case 43:
				case 44:
				case 45:
				case SEGTYPE_SMRK:
				case 90:
				case 92:
				case 94:
					geom = com.getGeomDraft();
					break;
				case 220:
					if ( SxSys.proc_sysecom == true )
					{
						geom = com.getGeomDraft();
					}
					else
					{
						geom = null;
					}
					break;
				default:
					geom = null;
					break;
				}
				return geom;		}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		public static SxGeom[] getGeomList(SxEntSeg[] seglist)
		{
			try
			{
				// Unlike getFaceList, a null array returns null instead of throwing.
				if ( seglist == null ) return null;

				SxGeom[]		rp = null;
				// The slots hold the header, at most one line per segment, and the terminator, so
				// Length+5 always leaves room.
				string[]		cmd = new string[seglist.Length+5];
				SxCom		com = SxSys.getSxCom();
				int			n = 0;

				cmd[n++] = ";JVGEO2";
				for ( int i=0; i<seglist.Length; i++ )
				{
					if ( seglist[i] != null )
					{
						// Only types accepted by getGeom get a request line. The same proc_sysecom
						// rule applies to 220, and other types are left out, so their result slot
						// stays null.
						switch ( seglist[i].Type )
						{
						case 1:
						case 2:
						case 5:
						case 6:
						case 14:
						case 15:
						case 16:
						case 21:
						case 22:
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 34:
						case 37:
						case 42:
						case 43:
						case 44:
						case 45:
						case SEGTYPE_SMRK:
						case 88:
						case 89:
						case 90:
						case 92:
						case 94:
							cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} :", seglist[i].id, seglist[i].prmno);
							break;
						case 220:
							if ( SxSys.proc_sysecom == true )
							{
								cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ENTID {0} .PRMNO {1} :", seglist[i].id, seglist[i].prmno);
							}
							break;
						}
					}
				}
				cmd[n++] = "@GO;@JVEND";

				com.exec(cmd, true);
				// The result is sized to the input, with one slot per segment index.
				rp = new SxGeom[seglist.Length];

				SxGeom[]	g_list = com.getGeomList();
				n = 0;
				// seglist and the reply are walked in step. n points at the next unused geometry,
				// and isOwner decides whether it belongs to segment i. If it does not, the slot is
				// null and the same geometry is tried against the next segment. For example, [A,
				// B(unsupported), C] with reply [gA, gC] gives [gA, null, gC]. A null reply leaves
				// every slot null.
				for ( int i=0; i<seglist.Length && g_list != null; i++ )
				{
					if ( seglist[i] != null )
					{
						if ( g_list[n].isOwner(seglist[i]) == true )
						{
							rp[i] = g_list[n++];
							if ( n >= g_list.Length ) break;
						}
						else
						{
							rp[i] = null;
						}
					}
				}

				return rp;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスが含む穴のリストを取得します。
		/// </summary>
		/// <returns>
		/// サーフェスが含む穴のリストを返します。
		/// 穴が存在しない場合には、戻り値は null になります。
		/// </returns>
		public SxInfHole[] getInfHoleList()
		{
			try
			{
				SxCom	com = SxSys.getSxCom();
				// Only the first two of the four slots are written, and clear_str is not called
				// here.
				string[]	cmd = new string[4];

				// KIND 14 asks for the hole list of this entity.
				cmd[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 14 .ENTID {0} :", id);
				cmd[1] = ";@JVEND";
				com.exec(cmd, false);
				return com.getInfHoleList();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		public static SxInfHole[][] getInfHoleList(SxEntSeg[] seglist)
		{
			try
			{
				// A null array returns null, the same as getGeomList.
				if ( seglist == null ) return null;

				SxCom		com = SxSys.getSxCom();
				string[]	cmd = new string[seglist.Length + 2];
				int		n = 0;

				// One JVUEN2 header carries a KIND 14 line for each non-null segment, and the
				// script ends with ";@GO;@JVEND".
				cmd[n++] = ";JVUEN2";
				for ( int i=0; i<seglist.Length; i++ )
				{
					if ( seglist[i] != null )
					{
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".KIND 14 .ENTID {0} :", seglist[i].id);
					}
				}
				cmd[n++] = ";@GO;@JVEND";
				com.exec(cmd, false);

				SxInfHole[] hl = com.getInfHoleList();
				SxInfHole[][] il = new SxInfHole[seglist.Length][];

				// n is the lowest seglist index that may still own a group. It only moves forward,
				// so groups must follow seglist order.
				n = 0;
				if ( hl != null )
				{
					List<SxInfHole> hl2 = new List<SxInfHole>();

					// Consecutive holes with the same id form a group. When the id changes, the
					// owner is found with isOwner starting at n, and n moves past it. A group with
					// no owner is dropped, n stays put, and grouping carries on, unlike
					// getFaceList, which stops.
					hl2.Add(hl[0]);
					for ( int i=1; i<hl.Length; i++ )
					{
						if ( hl2[0].id == hl[i].id )
						{
							hl2.Add(hl[i]);
						}
						else
						{
							for ( int j=n; j<seglist.Length; j++ )
							{
								if ( hl2[0].isOwner(seglist[j]) == true )
								{
									il[j] = hl2.ToArray();
									n = j + 1;
									break;
								}
							}
							hl2.Clear();
							hl2.Add(hl[i]);
						}
					}
					// The final group is never stored inside the loop, so it is matched here.
					for ( int j=n; j<seglist.Length; j++ )
					{
						if ( hl2[0].isOwner(seglist[j]) == true )
						{
							il[j] = hl2.ToArray();
							break;
						}
					}
				}

				return il;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスが含む加工面定義のリストを取得します。
		/// </summary>
		/// <returns>
		/// サーフェスが含む加工面定義のリストを返します。
		/// </returns>
		internal SxInfMachinedSurface[] getInfMachinedSurfaceList()
		{
			try
			{
				SxCom	com = SxSys.getSxCom();
				string[]	cmd = new string[4];

				// KIND 17 asks for the machined-surface list of this entity.
				cmd[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 17 .ENTID {0} :", id);
				cmd[1] = ";@JVEND";
				com.exec(cmd, false);
				return com.getInfMachinedSurfaceList();
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		internal static SxInfMachinedSurface[][] getInfMachinedSurfaceList(SxEntSeg[] seglist)
		{
			try
			{
				if ( seglist == null ) return null;

				SxCom		com = SxSys.getSxCom();
				// The slots hold the header, one line per segment and the terminator, so Length+5
				// leaves spare room.
				string[]	cmd = new string[seglist.Length + 5];
				int		n = 0;

				cmd[n++] = ";JVUEN2";
				for ( int i=0; i<seglist.Length; i++ )
				{
					if ( seglist[i] != null )
					{
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".KIND 17 .ENTID {0} :", seglist[i].id);
					}
				}
				cmd[n++] = ";@GO;@JVEND";
				com.exec(cmd, false);

				SxInfMachinedSurface[] mslist = com.getInfMachinedSurfaceList();
				SxInfMachinedSurface[][] il = new SxInfMachinedSurface[seglist.Length][];

				// The reply is split with the same owner grouping as the batch getInfHoleList.
				n = 0;
				if ( mslist != null )
				{
					List<SxInfMachinedSurface> mslist2 = new List<SxInfMachinedSurface>();

					mslist2.Add(mslist[0]);
					for ( int i=1; i<mslist.Length; i++ )
					{
						if ( mslist2[0].id == mslist[i].id )
						{
							mslist2.Add(mslist[i]);
						}
						else
						{
							for ( int j=n; j<seglist.Length; j++ )
							{
								if ( mslist2[0].isOwner(seglist[j]) == true )
								{
									il[j] = mslist2.ToArray();
									n = j + 1;
									break;
								}
							}
							mslist2.Clear();
							mslist2.Add(mslist[i]);
						}
					}
					for ( int j=n; j<seglist.Length; j++ )
					{
						if ( mslist2[0].isOwner(seglist[j]) == true )
						{
							il[j] = mslist2.ToArray();
							break;
						}
					}
				}

				return il;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 図形間の演算を行います。
		/// </summary>
		/// <param name="entlist">SxEntSeg オブジェクト列</param>
		/// <param name="mode">
		/// 演算モード
		/// 1 : 加算
		/// 2 : 減算
		/// 3 : 共通部分
		/// </param>
		/// <param name="erase">
		/// 演算元のサーフェスの処理
		/// true  : 削除
		/// false : 保持
		/// </param>
		/// <returns>SxEntSeg オブジェクトを返します。</returns>
		public SxEntSeg execBoolean(SxEntSeg[] entlist, int mode, bool erase)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxInfExecBoolean result = new SxInfExecBoolean();
				// The work is delegated to execBoolean2, and only the resulting segment is
				// returned. The fc_type it also reports is discarded.
				result = execBoolean2(entlist, mode, erase);
				
				return result.seg;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				// A NullReferenceException, for example from a null entlist inside execBoolean2,
				// is turned into exception code 3 without being logged.
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 図形間の演算を行います。(精度改定版)
		/// </summary>
		/// <param name="entlist">SxEntSeg オブジェクト列</param>
		/// <param name="mode">
		/// 演算モード
		/// 1 : 加算
		/// 2 : 減算
		/// 3 : 共通部分
		/// </param>
		/// <param name="erase">
		/// 演算元のサーフェスの処理
		/// true  : 削除
		/// false : 保持
		/// </param>
		/// <returns>SxEntSeg オブジェクトを返します。</returns>
		public SxInfExecBoolean execBoolean2(SxEntSeg[] entlist, int mode, bool erase)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom			com = SxSys.getSxCom();
				// The slots hold the fixed lines plus the id lines. Each id line carries up to
				// five ids, so 20 + Length is more than enough.
				string[]		cmd = new string[20 + entlist.Length];
				SxInfExecBoolean	hr  = new SxInfExecBoolean();
				int			n = 0;

				SxSys.clear_str(cmd);
				// Modes 2 and 3 add @ION or @IOFF according to erase, while mode 1 never uses
				// erase. Any other mode throws exception 3 before anything is sent.
				switch ( mode )
				{
				case 1:
					cmd[n++] = ";PSEDIT;PLUS";
					break;
				case 2:
					if ( erase == true )
					{
						cmd[n++] = ";PSEDIT;MINUS;@ION ;ENTDEL";
					}
					else
					{
						cmd[n++] = ";PSEDIT;MINUS;@IOFF ;ENTDEL";
					}
					break;
				case 3:
					if ( erase == true )
					{
						cmd[n++] = ";PSEDIT;TIMES;@ION ;ENTDEL";
					}
					else
					{
						cmd[n++] = ";PSEDIT;TIMES;@IOFF ;ENTDEL";
					}
					break;
				default:
					throw SxException.createException(3);
				}
				// This entity is picked first as the base operand.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0} PNO {1} VISI 6 IDEND", id, prmno);
				if ( entlist != null )
				{
					// The other operands follow. The first id opens the @WINID line.
					cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", entlist[0].id);

					for ( int i=1; i<entlist.Length; i++ ) 
					{
						// A new slot starts at every fifth index, so each line holds at most five
						// ids. With 7 entities, the first line gets ids 0 to 4 and the next gets
						// ids 5 and 6.
						if ( ( i % 5 ) == 0 ) { n++;cmd[n]=""; };
						cmd[n] += string.Format(CultureInfo.InvariantCulture, "{0} ",  entlist[i].id);
					}
					// n still points at the slot being appended to, so it is stepped past it
					// before IDEND.
					n++;
					cmd[n++] = " IDEND";
					cmd[n++] = "@GO";
				}
				cmd[n++] = ".SHORI / 0/";
				cmd[n++] = ".SHORI / 0/";
				cmd[n++] = ";GXDMY;@JVEND";

				
				com.exec(cmd, true);

				// Only the first entity in the reply is taken as the result.
				SxEnt[] fc_list = com.getEntFCList();
				SxEnt fc2 = null;
				if ( fc_list != null ) fc2 = fc_list[0];

				int[] int_list = com.getIntList();
				if( int_list != null) hr.fc_type = int_list[0];

				if ( fc2 != null )
				{
					// This object is repointed at the result unless the mode is 3 with erase
					// false. Only id and type are updated here.
					if ( mode != 3 || erase == true)
					{
						id = fc2.id;
						type = fc2.type;
					}
					// The result is wrapped in a new SxEntSeg, so the reply entity must actually
					// be an SxEntSeg for the cast to succeed.
					hr.seg = new SxEntSeg((SxEntSeg)fc2);
				}
				else
				{	/// いわゆる抽出オプション
					// When no result entity comes back, the caller gets a copy of this object.
					hr.seg = (SxEntSeg)copyObject();
				}
				return hr;
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスのエッジを丸めます。
		/// </summary>
		/// <param name="edge_list">SxEdge オブジェクト列</param>
		/// <param name="radius">丸み半径</param>
		/// <param name="mode">
		/// 丸め演算モード
		/// 1 : 円弧
		/// 2 : Ｃ面
		/// </param>
		public void createBlend(SxEdge[] edge_list, double radius, int mode)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom com = SxSys.getSxCom();
				string[] cmd = null;
				int n = 0;

				// A null edge_list means the whole body. Otherwise, two lines per edge are
				// reserved on top of the fixed lines.
				if ( edge_list == null )
				{
					cmd = new string[20];
				}
				else
				{
					cmd = new string[edge_list.Length * 2 + 20];
				}

				SxSys.clear_str(cmd);
				// The mode chooses the round (BLN) or chamfer (CNR) command. Any other value
				// throws exception 3.
				switch ( mode )
				{
				case 1:	/// 円弧処理
					if ( edge_list == null )
					{	/// 全エッジ
						cmd[n++] = ";BLEND;BLN;ALL;BOD";
					}
					else
					{	/// 選択エッジ
						cmd[n++] = ";BLEND;BLN;SNG;EQL";
					}
					cmd[n++] = "@IOFF;SRCH";
					break;
				case 2:
					if ( edge_list == null )
					{	/// 全エッジ
						cmd[n++] = ";BLEND;CNR;ALL;BOD";
						
					}
					else
					{	/// 選択エッジ
						cmd[n++] = ";BLEND;CNR;SNG";
					}
					cmd[n++] = "@IOFF;SRCH";
					break;
				default:
					throw SxException.createException(3);
				}
				// The radius is written with 8 decimals in the invariant culture.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".RADIUS {0:F8}", radius);
				if ( edge_list == null )
				{
					cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0} PNO {1} VISI 6 IDEND", id, prmno);
				}
				else
				{
					SxPos pos = null;

					// Only edges whose id equals this entity's id are picked, and the others are
					// skipped silently. Each pick includes the edge's middle point, which is
					// fetched before the main command runs.
					for ( int i=0; i<edge_list.Length; i++ )
					{
						if ( edge_list[i] != null && edge_list[i].id == id )
						{
							pos = edge_list[i].getMiddlePoint();

							cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0} MID {1} PNO {2} ENO {3} ",
								edge_list[i].id, edge_list[i].csgsol, edge_list[i].prmno, edge_list[i].edgeno);
							cmd[n++] = string.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} VISI 6 IDEND", pos.x, pos.y, pos.z);
						}
					}
				}
				// If no edge matched, the command is still sent with no edge picks.
				cmd[n++] = "@GO";

				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);

				// When a result entity comes back, this object takes its id, prmno and type.
				SxEnt[] fc_list = com.getEntFCList();
				SxEnt fc = null;
				if ( fc_list != null ) fc = fc_list[0];

				if ( fc != null )
				{
					id   = fc.id;
					prmno = fc.prmno;
					type = fc.type;
				}
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスから閉曲面を作成します。
		/// </summary>
		/// <param name="face_list">SxFace オブジェクト列</param>
		/// <param name="shell_thick">シェル厚</param>
		/// <param name="mode">
		/// 厚さの寄せ方
		/// 1 : 両側
		/// 2 : 上側
		/// 3 : 下側
		/// </param>
		public void createShell(SxFace[] face_list, double shell_thick, int mode)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom com = SxSys.getSxCom();
				string[] cmd = null;
				int n = 0;
				int n2 = 0;

				// A null face_list means the whole entity. Otherwise, two lines per face are
				// reserved.
				if ( face_list == null )
				{
					cmd = new string[20];
				}
				else
				{
					cmd = new string[20 + face_list.Length * 2];
				}

				SxSys.clear_str(cmd);

				if ( face_list == null )
				{
					cmd[0] = ";SHELL;NFREE";
				}
				else
				{
					cmd[0] = ";SHELL;FREE";
				}
				// The mode suffix is appended to the header in cmd[0]. Any other mode throws
				// exception 3.
				switch ( mode )
				{
				case 1:
					cmd[0] += ";ISID";
					break;
				case 2:
					cmd[0] += ";OSID";
					break;
				case 3:
					cmd[0] += ";BOT";
					break;
				default:
					throw SxException.createException(3);
				}
				// cmd[0] was built in place, so n moves past it only once the header is complete.
				n++;

				if ( face_list == null )
				{
					cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0} PNO {1} VISI 6 IDEND", id, prmno);
				}
				else
				{
					SxPos pos = null;

					for ( int i=0; i<face_list.Length; i++ )
					{
						// Faces of other entities are skipped, and each picked face is located by
						// its center point.
						if ( face_list[i] != null && face_list[i].id == id )
						{
							pos = face_list[i].getCenterPoint();

							cmd[n++] = string.Format(CultureInfo.InvariantCulture, ";@ENT @PICKID ID {0} PNO {1} MID {2} FNO {3}",
								face_list[i].id, face_list[i].prmno, face_list[i].csgsol, face_list[i].faceno);
							cmd[n++] = string.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} VISI 6 IDEND", pos.x, pos.y, pos.z);
							n2++;
						}
					}
					// If no face belongs to this entity, exception 3 is thrown before anything is
					// sent.
					if ( n2 < 1 )
					{
						throw SxException.createException(3);
					}
					cmd[n++] = "@GO";
				}
				// The shell thickness is written with 8 decimals.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".SHWD01 {0:F8}", shell_thick);
				cmd[n++] = ":";

				cmd[n++] = "@GO";

				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);

				SxEnt[] fc_list = com.getEntFCList();
				SxEnt fc = null;
				if ( fc_list != null ) fc = fc_list[0];

				if ( fc != null )
				{
					id   = fc.id;
					prmno = fc.prmno;
					type = fc.type;
				}
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 面サーフェスをテーパリングします
		/// </summary>
		/// <param name="face_list">SxFace オブジェクト列</param>
		/// <param name="base_face">基準面になる SxFace オブジェクト</param>
		/// <param name="ang">傾き角度</param>
		public void createTaper(SxFace[] face_list, SxFace base_face, double ang)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom com = SxSys.getSxCom();
				// A null face_list fails here, and the NullReferenceException is reported as
				// exception code 3.
				string[] cmd = new string[face_list.Length * 2 + 20];
				int n = 0;
				int n2 = 0;
				SxPos pos = null;

				// All checks run before any command is built. Every non-null face and the base
				// face must belong to this entity, and the base face must be of type TYPE_PLANE.
				for ( int i=0; i<face_list.Length; i++ )
				{
					if ( face_list[i] != null && face_list[i].id != id )
					{
						throw SxException.createException(3);
					}
				}
				if ( base_face.id != id )
				{
					throw SxException.createException(3);
				}
				if ( base_face.face_type != SxGeom.TYPE_PLANE ) /// 平面かどうかのチェック
				{
					throw SxException.createException(3);
				}

				SxSys.clear_str(cmd);

				cmd[n++] = ";FAADJ;TAPER";

				for ( int i=0; i<face_list.Length; i++ )
				{
					if ( face_list[i] != null )
					{
						pos = face_list[i].getCenterPoint();

						cmd[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} MID {1} PNO {2} FNO {3} ",
							face_list[i].id, face_list[i].csgsol, face_list[i].prmno, face_list[i].faceno);
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} VISI 6 IDEND", pos.x, pos.y, pos.z);
						n2++;
					}
				}
				if ( n2 < 1 )
				{
					throw SxException.createException(3);
				}
				// @GO closes the set of faces to taper. The base face is picked after it.
				cmd[n++] = "@GO";

				pos = base_face.getCenterPoint();
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} MID {1} PNO {2} FNO {3} ",
					base_face.id, base_face.csgsol, base_face.prmno, base_face.faceno);
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, " P {0:F8} {1:F8} {2:F8} VISI 6 IDEND", pos.x, pos.y, pos.z);

				// The angle is written with 12 decimals. createTaperRad converts radians to this
				// value before calling.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".ANG {0:F12}", ang);
				cmd[n++] = ":";

				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);

				SxEnt[] fc_list = com.getEntFCList();
				if ( fc_list != null )
				{
					id   = fc_list[0].id;
					prmno = fc_list[0].prmno;
					type = fc_list[0].type;
				}
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// 面サーフェスをテーパリングします
		/// </summary>
		/// <param name="face_list">SxFace オブジェクト列</param>
		/// <param name="base_face">基準面になる SxFace オブジェクト</param>
		/// <param name="ang">傾き角度[rad]</param>
		public void createTaperRad(SxFace[] face_list, SxFace base_face, double ang)
		{
			// The viewer check is repeated so it fails before the conversion. This method has no
			// try block, so createTaper's exceptions pass through already logged.
			if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

			// For example, π/6 rad becomes 30 before createTaper is called.
			createTaper(face_list, base_face, SxMatrix3.radToDeg(ang));
		}

		/// <summary>
		/// 面サーフェスに対してオフセットを行います。
		/// </summary>
		/// <param name="facelist">SxFace オブジェクト</param>
		/// <param name="offset">オフセット距離</param>
		public void offset3D(SxFace[] facelist, double offset)
		{
			try
			{
				if ( SxSys.isViewer() == 1 && SxSys.check_viewer == true ) throw SxException.createException(33);

				SxCom com = SxSys.getSxCom();
				// The slots hold two header lines, one line per face, @GO and the terminator, so
				// Length+10 leaves spare room.
				string[] cmd = new string[facelist.Length + 10];
				int n = 0;
				int n2 = 0;

				cmd[n++] = ";FAADJ;OFFSET";
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, ".OFWD01 {0:F8}", offset);

				for ( int i=0; i<facelist.Length; i++ )
				{
					if ( facelist[i] != null )
					{
						// Unlike createTaper, ownership is checked while the script is built, so a
						// foreign face throws partway through the loop.
						if ( facelist[i].id != id )
						{
							throw SxException.createException(3);
						}
						cmd[n++] = string.Format(CultureInfo.InvariantCulture, "@PICKID ID {0} MID {1} PNO {2} FNO {3} VISI 6 IDEND",
							facelist[i].id, facelist[i].csgsol, facelist[i].prmno, facelist[i].faceno);
						n2++;
					}
				}
				if ( n2 < 1 )
				{
					throw SxException.createException(3);
				}
				cmd[n++] = "@GO";

				cmd[n++] = ";@JVEND";

				com.exec(cmd, true);

				// The result is read with getEntSegList, not getEntFCList, and only its first
				// entry repoints this object.
				SxEntSeg[] sl = com.getEntSegList();
				if ( sl != null )
				{
					id    = sl[0].id;
					prmno = sl[0].prmno;
					type  = sl[0].type;
				}
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( NullReferenceException )
			{
				throw SxException.createException(3);
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}

		/// <summary>
		/// サーフェスの表示形状をリセットします。
		/// </summary>
		/// <param name="state">
		/// 形状状態の再設定か否かを指定します。
		/// </param>
		public void setFCState(bool state)
		{
			try
			{
				SxCom com = SxSys.getSxCom();
				string[] cmd = new string[3];
				int n = 0;

				// The detail or simple suffix is appended to this same slot, and n++ then moves
				// past it.
				cmd[n] = ";CHGATR;DSPATR";
				if ( state == true )
				{	/// 詳細形状
					cmd[n++] += ";DETAIL";
				}
				else
				{	/// 単純形状
					cmd[n++] += ";SIMPLE";
				}
				// This uses the Id property where the other methods use the id field. There is no
				// viewer check in this method.
				cmd[n++] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", Id);
				cmd[n++] = "@GO @JVEND";
				com.exec(cmd, true);
			}
			catch ( SxException ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
			catch ( Exception ex )
			{
				SxException.writeLog(ex);
				throw ex;
			}
		}
	}
}
