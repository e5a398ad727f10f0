/*
 * Turns requests for finish marks, delta marks, face and body dimensions, weld marks and geometric
 * tolerance frames into short command scripts and runs them through the SxCom object from
 * SxSys.getSxCom. Each method fills a string array with a header line, whatever parameter, pick
 * and position lines it needs, and a closing ;@JVEND line. It then calls com.exec(c_line, true)
 * and reads the result back from that same SxCom with getEnt or getEntSegList, so the read must
 * follow the exec. The public methods first refuse to run in viewer mode. All methods share one
 * catch chain: it logs and rethrows failures, and it turns a NullReferenceException into the
 * code-3 SxException.
 */
using System;
using System.Globalization;

namespace sxnet
{
public partial class SxEntSeg : SxEnt
{
    /// <summary>
    /// 指示した位置、エッジまたは線分から仕上げ記号を作成します。
    /// <para> 　</para>
    /// </summary>
    /// <param name="obj">
    /// SxPos, SxEdge or SxEntSeg
    /// <para> 仕上げ記号の位置を決めるために指示するのに使われる。 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="pnt">
    /// SxPos
    /// <para> 指示位置 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="type">
    /// int
    /// <para> TR1=1 TR2=2 TR3=3 TR4=4 WAV=5 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     指示した位置、エッジまたは線分から仕上げ記号を作成します。 </para>
    /// <para>     　 </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    public static SxEntSeg createFinishMark(object obj,SxPos pnt, int type)
    {
        try
        {
            // Viewer mode with checking enabled rejects the edit with code 33 before any command
            // line is built; both conditions must hold, so with check_viewer cleared the call
            // proceeds even in a viewer.
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            // Ten slots are more than enough: the longest path, an edge or a segment of type 2, 5
            // or 6, writes four lines (header, pick line, hit position and ;@JVEND), and unused
            // slots stay null.
            string[] c_line = new string[10];

            // The same com object must be used for exec and for reading the created entity at the
            // end.
            SxCom com = SxSys.getSxCom();

            int idx = 0;
            // Indexed directly by type, so slot 0 is a placeholder that the range check below
            // keeps from being used; type 3 puts TR3 into the header line.
            string[] FinishMarkType = { "","TR1","TR2","TR3","TR4","WAV" };

            // Rejects anything outside 1..5 with code 3 before the lookup, which would otherwise
            // throw IndexOutOfRangeException above 5 or below 0, or emit an empty type for 0.
            if( type<=0 || type>5)
            {
                throw SxException.createException(3);
            }

            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, ";SMBAPL;FIN;{0}",FinishMarkType[type]);
            // The cases match only when ToString returns the namespace-qualified type name, as
            // object.ToString does by default, so an instance of a derived type falls to default;
            // a null obj throws NullReferenceException here and is reported as code 3.
            switch (obj.ToString())
            {
                case "sxnet.SxPos":
                    // A position target needs no pick line: only its own coordinates are sent, and
                    // pnt is not read on this path.
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},", ((SxPos)obj).x, ((SxPos)obj).y, ((SxPos)obj).z);
                    break;
                case "sxnet.SxEdge":
                    // Only edges whose edge_type is TYPE_LINE3D, TYPE_CIRCLE3D or TYPE_ARC3D are
                    // accepted; any other edge raises code 18 before a line is added.
                    if( ((SxEdge)obj).edge_type != SxGeom.TYPE_LINE3D
                        && ((SxEdge)obj).edge_type != SxGeom.TYPE_CIRCLE3D
                        && ((SxEdge)obj).edge_type != SxGeom.TYPE_ARC3D
                        )
                    {
                        throw SxException.createException(18);
                    }
                    
                    // The pick line identifies the edge by id, prmno, edgeno and csgsol and
                    // carries pnt as the pick point; the next hit line repeats pnt as the
                    // placement position.
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND"
                                                    ,  ((SxEdge)obj).id
                                                    ,  ((SxEdge)obj).prmno
                                                    ,  ((SxEdge)obj).edgeno
                                                    , ((SxEdge)obj).csgsol
                                                    ,  pnt.x
                                                    , pnt.y
                                                    , pnt.z);
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                            pnt.x,pnt.y,pnt.z);

                    break;
                case "sxnet.SxEntSeg":
                    // Segment types 2, 6 and 5 are picked by id with pnt as the pick point and
                    // then placed at pnt; SEGTYPE_ELP, SEGTYPE_ELPA and SEGTYPE_SPL segments get
                    // only the hit position, with no pick line.
                    if(  ((SxEntSeg)obj).type==2
                        ||((SxEntSeg)obj).type==6 
                        ||((SxEntSeg)obj).type==5 
                        )
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND"
                                                        ,((SxEntSeg)obj).id
                                                        , pnt.x, pnt.y, pnt.z);
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                                        pnt.x, pnt.y, pnt.z);
                    }
                    else if (((SxEntSeg)obj).type == SxEntSeg.SEGTYPE_ELP
                        || ((SxEntSeg)obj).type==SxEntSeg.SEGTYPE_ELPA
                        || ((SxEntSeg)obj).type==SxEntSeg.SEGTYPE_SPL
                        )
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                                                        pnt.x, pnt.y, pnt.z);
                    }
                    else
                    {
                        // Every other segment type raises code 18, the same code used for an
                        // unsupported edge or an unknown object type.
                        throw SxException.createException(18);
                    }

                    break;
                default:
                    throw SxException.createException(18);
            }
            // Every script in this class ends with this line, and nothing is written after it.
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true); 

            // The cast expects getEnt to hand back an SxEntSeg; any other object type throws
            // InvalidCastException, which the general catch below logs and rethrows.
            return (SxEntSeg)com.getEnt() ;
        }
        catch (SxException esx)
        {
            // SxExceptions, including the ones thrown deliberately inside the try, are logged here
            // and rethrown as the same object.
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            // Any null dereference in the body, such as a null pnt, obj or com, becomes the code-3
            // SxException; this branch itself calls no writeLog, unlike the other two.
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            // Anything else, such as an index or cast failure, is logged and rethrown unchanged.
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// デルタ作成
    /// <para> 　</para>
    /// </summary>
    /// <param name="pos">
    /// SxPos
    /// <para> デルタ挿入指定された始点位置 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="txt">
    /// string
    /// <para> デルタ名 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="angle">
    /// double
    /// <para> 角度 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <exception cref="SxException">...</exception>
    public static SxEntSeg createDelta(SxPos pos, string txt, double angle)
    {
        try
        {
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            // The script uses six of these hundred slots.
            string[] c_line = new string[100];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            // The name is limited by the value SxSys.byteLeng gives, not by character count;
            // anything over 3 raises code 26, and this check runs before the empty test below.
            if (SxSys.byteLeng(txt) > 3)
            {
                throw SxException.createException(26);
            }
            // An empty name raises code 3 even though it would pass the length check above.
            if (txt == null || txt=="")
            {
                throw SxException.createException(3);
            }

            SxSys.clear_str(c_line);

            c_line[idx++] = ";SMBAPL;DLT;CRT";
            // Slash delimits the value, so every slash inside the name is doubled; the name A/B is
            // sent as .DTXT  /A//B/.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, ".DTXT  /{0}/", txt.Replace("/", "//"));
            // The angle is written with eight decimals in invariant culture, so 45 becomes
            // 45.00000000 and the decimal separator is a period whatever the machine's culture.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, ".DANG  {0:F8}", angle);
            c_line[idx++] = ":";
            // The delta is placed at pos through the hit line that follows the colon line.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pos.x,pos.y,pos.z);
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true);

            // Read back from the same com after exec, like the other single-entity methods.
            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 面寸法記入
    /// <para> 　</para>
    /// </summary>
    /// <param name="face">
    /// SxFace
    /// <para> 寸法を記入する面 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="type">
    /// bool
    /// <para> true:半径 false:直径 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     面の寸法線を作成する関数 </para>
    /// <para>     　 </para>
    /// <para>     　 </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    public static SxEntSeg[] createEntityDim3D(SxFace face, System.Boolean type)
    {
        try
        {
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            string[] c_line = new string[20];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            //点を押し出す
            SxPos pos = face.getCenterPoint();
            // A face without a center point is rejected with code 3 before any offset is computed.
            if(pos==null)
            {
                throw SxException.createException(3);
            }

            // mass.pos is the reference point for the offset; a null mass throws
            // NullReferenceException on the next line and is reported as code 3.
            SxInfMass mass = face.getMass();

            //偏位
            double dx = pos.x - mass.pos.x;
            double dy = pos.y - mass.pos.y;
            double dz = pos.z - mass.pos.z;
            // dx, dy and dz run from the mass position to the center point, and leng is their
            // distance.
            double leng = Math.Sqrt(dx * dx + dy * dy + dz * dz);

            // Only when the two points are more than 1e-8 apart is the direction normalised and
            // the pick point moved 0.0001 along it, away from mass.pos. A center at (10,0,0) with
            // mass.pos at the origin gives leng 10, unit vector (1,0,0) and pick point
            // (10.0001,0,0). Coinciding points leave the center unchanged and avoid a division by
            // zero.
            if (leng > 0.00000001 )
            {
                dx  = dx / leng;
                dy  = dy / leng;
                dz  = dz / leng;

                pos.x = pos.x + dx*0.0001;
                pos.y = pos.y + dy*0.0001;
                pos.z = pos.z + dz*0.0001;
            }
            

            SxSys.clear_str(c_line);

            // true selects the radius command and false the diameter command; only the header line
            // differs.
            if(type)
            {
                c_line[idx++] = ";FDIM;FACE;RAD";
            }
            else
            {
                c_line[idx++] = ";FDIM;FACE;DIA";
            }
            c_line[idx++] = "@ENT";
            // The face is identified by id, prmno, faceno and csgsol, and the shifted pos goes in
            // as the pick point.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} FNO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND"
                                                    , face.id
                                                    , face.prmno
                                                    , face.faceno
                                                    , face.csgsol
                                                    , pos.x
                                                    , pos.y
                                                    , pos.z);
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true);

            // Returns the list of segments the command produced, read from the same com after
            // exec, rather than a single entity.
            return com.getEntSegList();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 一括寸法記入
    /// <para> 　</para>
    /// </summary>
    /// <param name="type">
    /// bool
    /// <para> true:半径 false:直径 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     寸法線を一括で作成する関数 </para>
    /// <para>     　 </para>
    /// <para>     　 </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    public SxEntSeg[] createEntityDim3D(System.Boolean type)
    {
        try
        {
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            string[] c_line = new string[20];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            SxSys.clear_str(c_line);

            if (type)
            {
                c_line[idx++] = ";FDIM;BODY;RAD";
            }
            else
            {
                c_line[idx++] = ";FDIM;BODY;DIA";
            }
            // The target is given by this instance's id in a @WINID line followed by @GO, instead
            // of a picked face with a point as in the static overload.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND @GO",this.id);
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true);

            // The result is whatever segment list the command left in com.
            return com.getEntSegList();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 溶接記号作成  
    /// <para> 　</para>
    /// </summary>
    /// <param name="pnt1">
    /// SxPos
    /// <para> 矢の始点 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="pnt2">
    /// SxPos
    /// <para> 矢の終点 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="pnt3">
    /// SxPos
    /// <para> 記号の記入位置 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="arrow_type">
    /// int
    /// <para> 矢の種類 (0 は 5 として扱う) </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="weld">
    /// SxGeomWeld.MarkText
    /// <para> 溶接記号構造体 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     指示した位置に溶接記号を作成します。 </para>
    /// <para> </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    public static SxEntSeg createWeld(SxPos pnt1, SxPos pnt2, SxPos pnt3, int arrow_type
                                        , SxGeomWeld.MarkText weld)
    {
        try
        {
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            // Thirty-five slots fit the script exactly: the header, seven fixed parameter lines,
            // WELNPT, WELSMK, WELSM2, sixteen dimension and note lines, WELNP2, WELBAK, TAMAJI,
            // three hit positions, @GO and ;@JVEND. One more line without a larger array throws
            // IndexOutOfRangeException, which the general catch logs and rethrows.
            string[] c_line = new string[35];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            SxSys.clear_str(c_line);


            c_line[idx++] = ";WELD;EXP";

            // Place 1 checks upper_mark_type against codes 1 to 25 and 34 to 51, then sets
            // lower_mark_type to 0, so whatever the caller put there is not sent as WELNO2.
            if(weld.weld_place == 1)
            {
                switch (weld.upper_mark_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                        weld.lower_mark_type = 0;
                        break;
                    default:
                        throw SxException.createException(3);
                }
            }
            else if(weld.weld_place == 2)
            {
                // Place 2 checks lower_mark_type against a smaller set, one without 9, 12, 14, 15,
                // 20 to 22, 40 to 43, 46 and 47. It then sets upper_mark_type to 0.
                switch (weld.lower_mark_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 10:
                    case 11:
                    case 13:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 23:
                    case 24:
                    case 25:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 44:
                    case 45:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                        weld.upper_mark_type = 0;
                        break;
                    default:
                        throw SxException.createException(3);
                }
            }
            else if(weld.weld_place == 3)
            {
                // Place 3 keeps both mark types and requires each to be in one shared list, the
                // place-2 list without 8 and 13; upper 3 with lower 8 therefore fails with code 3.
                switch (weld.upper_mark_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 10:
                    case 11:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 23:
                    case 24:
                    case 25:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 44:
                    case 45:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                        switch (weld.lower_mark_type)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 10:
                            case 11:
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 23:
                            case 24:
                            case 25:
                            case 34:
                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 44:
                            case 45:
                            case 48:
                            case 49:
                            case 50:
                            case 51:

                                break;
                            default:
                                throw SxException.createException(3);
                        }
                        break;
                    default:
                        throw SxException.createException(3);
                }
            }
            else
            {
                // Any weld_place other than 1, 2 or 3 raises code 3 before a parameter line is
                // written.
                throw SxException.createException(3);
            }

            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELPLA /{0}/",weld.weld_place);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNO1 /{0}/",weld.upper_mark_type);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNO2 /{0}/",weld.lower_mark_type);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELWEL /{0}/",weld.circum_mark);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSUR /{0}/",weld.upper_face_form);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSU2 /{0}/",weld.lower_face_form);
            // is_panel_fit goes out as 2 when true and 1 when false.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNJI /{0}/",(weld.is_panel_fit?2:1));


            // The first point-count line depends on the place: place 1 uses weld_points, place 3
            // uses upper_weld_points, and place 2 always sends an empty value. A count of 0 goes
            // out as an empty value, not as 0.
            if(weld.weld_place == 1)
            {
                if (weld.weld_points == 0)
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNPT //");
                }
                else
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNPT /{0}/",weld.weld_points);
                }
                
            }
            else if(weld.weld_place == 2)
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNPT //");
  
            }
            else if(weld.weld_place == 3)
            {
                if (weld.upper_weld_points == 0)
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNPT //");
                }
                else
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNPT /{0}/", weld.upper_weld_points);
                }
            }

            // An empty string is sent as an empty value; a null one fails the empty test, throws
            // at Replace and surfaces as code 3.
            if( weld.upper_finish_way =="")
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSMK //");
            }
            else
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSMK /{0}/",weld.upper_finish_way.Replace("/","//" ));
            }
            if( weld.lower_finish_way =="")
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSM2 //");
            }
            else
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELSM2 /{0}/",weld.lower_finish_way.Replace("/","//" ));
            }

            // These sixteen lines, the four weld_note entries among them, double every slash as in
            // the other text values. A null field surfaces as code 3, and weld_note needs at least
            // four entries or the index throws IndexOutOfRangeException.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELRUT /{0}/", weld.upper_roude_space.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELRU2 /{0}/", weld.lower_roude_space.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELANG /{0}/", weld.upper_groove_angle.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELAN2 /{0}/", weld.lower_groove_angle.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELDEP /{0}/", weld.upper_groove_depth1.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELDE2 /{0}/", weld.lower_groove_depth1.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELLBP /{0}/", weld.upper_length_width_pitch1.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELLB2 /{0}/", weld.lower_length_width_pitch1.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELAB1 /{0}/", weld.weld_note[0].Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELAB2 /{0}/", weld.weld_note[1].Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELAB3 /{0}/", weld.weld_note[2].Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELAB4 /{0}/", weld.weld_note[3].Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELDE3 /{0}/", weld.upper_groove_depth2.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELDE4 /{0}/", weld.lower_groove_depth2.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELLB3 /{0}/", weld.upper_length_width_pitch2.Replace("/", "//"));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELLB4 /{0}/", weld.lower_length_width_pitch2.Replace("/", "//"));

            // The second point-count line mirrors the first: place 1 sends it empty, place 2 uses
            // weld_points and place 3 uses lower_weld_points, again with 0 sent as empty.
            if(weld.weld_place == 1)
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNP2 //");
            }
            else if(weld.weld_place ==2)
            {
                if (weld.weld_points == 0)
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNP2 //");
                }
                else
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNP2 /{0}/", weld.weld_points);
                }
            }
            else if(weld.weld_place == 3)
            {
                if (weld.lower_weld_points == 0)
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNP2 //");
                }
                else
                {
                    c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNP2 /{0}/", weld.lower_weld_points);
                }
            }

            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELBAK /{0}/", weld.back_side);
            // An arrow_type of 0 is sent as 5; every other value, negatives included, goes out
            // unchanged.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..TAMAJI /{0}/",(arrow_type==0?5:arrow_type));
            
            // The order pnt1, pnt2, @GO, pnt3 must be kept: the two arrow points come before @GO
            // and the mark position after it.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pnt1.x,pnt1.y,pnt1.z);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pnt2.x,pnt2.y,pnt2.z);
            
            c_line[idx++] = "@GO";
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pnt3.x,pnt3.y,pnt3.z);
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true);

            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// 溶接記号作成 
    /// <para> 　</para>
    /// </summary>
    /// <param name="obj">
    /// object
    /// <para> 作成位置を決めるために指示するのに使われるエッジまたは線分 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="pnt">
    /// SxPos
    /// <para> 作成位置 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="length">
    /// double
    /// <para> 引出線長さ[mm]  </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="mark">
    /// int
    /// <para> 1 : 矢印マーク </para>
    /// <para> 2 : 矢印なしマーク </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     エッジまたは線分から溶接記号を作成します。 </para>
    /// <para> </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    internal static SxEntSeg createWeld(object obj, SxPos pnt, double length, int mark)
    {
        try
        {
            string[] c_line = new string[100];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            // This placeholder is replaced by getMiddlePoint on both pick paths and is not used as
            // a position if that call throws.
            SxPos pos = new SxPos();

            // Only marks 1 and 2 are accepted; this overload makes no viewer-mode check of its
            // own.
            if(mark != 1 && mark !=2)
            {
                throw SxException.createException(3);
            }

            SxSys.clear_str(c_line);


            c_line[idx++] = ";WELD;NEX";
            // Each internal createWeld overload sends a fixed WELTYP (2 here, 3 and 4 in the
            // others), the mark as WELNO1, WELNO2 0 and WELPLA 1.
            c_line[idx++] = "..WELTYP /2/";
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNO1 /{0}/",mark);
            c_line[idx++] = "..WELNO2 /0/";
            c_line[idx++] = "..WELPLA /1/";

            c_line[idx++] = ";@ION LENG";
            // length uses the plain {0} format in invariant culture, so 12.5 is sent as 12.5,
            // while coordinates use eight fixed decimals.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, ".LEN {0}",length);


            c_line[idx++] = "@ENT";

            // Same type-name dispatch as in createFinishMark, but any other type raises code 3
            // here instead of 18.
            switch (obj.ToString())
            {
                case "sxnet.SxEdge":
                    try
                    {
                        // Any exception in this block, a null middle point included, falls to the
                        // catch below, which sends the pick line without a P point so the edge is
                        // still identified by its ids.
                        pos = ((SxEdge)obj).getMiddlePoint();

                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND"
                                                        ,  ((SxEdge)obj).id
                                                        ,  ((SxEdge)obj).prmno
                                                        ,  ((SxEdge)obj).edgeno
                                                        , ((SxEdge)obj).csgsol
                                                        , pos.x
                                                        , pos.y
                                                        , pos.z);
                    }
                    catch(Exception)
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND"
                                                        ,  ((SxEdge)obj).id
                                                        ,  ((SxEdge)obj).prmno
                                                        ,  ((SxEdge)obj).edgeno
                                                        , ((SxEdge)obj).csgsol);
                    }

                    break;
                case "sxnet.SxEntSeg":
                    try
                    {
                        // Same fallback for a segment: without a middle point only its id is sent.
                        pos = ((SxEntSeg)obj).getMiddlePoint();

                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND"
                                                        ,((SxEntSeg)obj).id
                                                        , pos.x, pos.y, pos.z);

                    }
                    catch(Exception)
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",((SxEntSeg)obj).id);
                    }
                    break;
                default:
                    throw SxException.createException(3);
            }

            // pnt is the placement position sent after the pick line.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pnt.x,pnt.y,pnt.z);

            c_line[idx++] = ";@JVEND";

            com.exec(c_line, true);

            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 現場溶接記号作成
    /// <para> 　</para>
    /// </summary>
    /// <param name="pnt">
    /// SxPos
    /// <para> 記号作成位置 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="mark">
    /// int
    /// <para> 3～6 : 現場溶接記号の種類 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     現場溶接記号を作成する関数です。 </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    internal static SxEntSeg createWeld(SxPos pnt, int mark)
    {
        try
        {
            string[] c_line = new string[100];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            // Only marks 3 to 6 are accepted; this overload sends no pick line, only the hit
            // position at pnt.
            if( mark <3 || mark >6)
            {
                throw SxException.createException(3);
            }

            SxSys.clear_str(c_line);

            c_line[idx++] = ";WELD;NEX";
            c_line[idx++] = "..WELTYP /3/";
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNO1 /{0}/",mark);
            c_line[idx++] = "..WELNO2 /0/";
            c_line[idx++] = "..WELPLA /1/";

            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                    pnt.x,pnt.y,pnt.z);

            c_line[idx++] = ";@JVEND";

            com.exec(c_line, true);

            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 記号記入線から作成する現場溶接記号作成
    /// <para> 　</para>
    /// </summary>
    /// <param name="note">
    /// SxEntSeg
    /// <para> 記号作成指示された記入線 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="mark">
    /// int
    /// <para> 7 または 8 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     記入線から現場溶接記号を作成する関数です。 </para>
    /// <para> </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    internal static SxEntSeg createWeld(SxEntSeg note, int mark)
    {
        try
        {
            string[] c_line = new string[100];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            SxSys.clear_str(c_line);

            // Only marks 7 and 8 are accepted.
            if (mark != 7 && mark != 8)
            {
                throw SxException.createException(3);
            }

            // The note must be an SEGTYPE_LBL segment; a null note throws NullReferenceException
            // here and is reported as code 3.
            if (note.type != SEGTYPE_LBL)
            {
                throw SxException.createException(3);
            }

            c_line[idx++] = ";WELD;NEX";
            c_line[idx++] = "..WELTYP /4/";
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..WELNO1 /{0}/",mark);
            c_line[idx++] = "..WELNO2 /0/";
            c_line[idx++] = "..WELPLA /1/";

            c_line[idx++] = "@ENT";
            // The label is picked by id alone, and no hit position follows, unlike the other
            // overloads.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",note.id);

            c_line[idx++] = ";@JVEND";

            com.exec(c_line, true);

            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
    /// <summary>
    /// 幾何公差
    /// <para> 　</para>
    /// </summary>
    /// <param name="obj">
    /// object
    /// <para> 幾何公差枠を付けるエッジまたは線分 </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="pos">
    /// SxPos[]
    /// <para> 幾何公差枠挿入位置配列 </para>
    /// <para> ０番目は挿入位置です、次からは引出線通過点です。 </para>
    /// <para> 円周記号を付ける場合は、２点以上入力する事。（入力しない場合エラー） </para>
    /// <para> 　</para>
    /// </param>
    /// <param name="frame">
    /// SxGeomTol.TolFrame
    /// <para> 幾何公差枠構造体 </para>
    /// <para> 　</para>
    /// </param>
    /// 
    /// <returns>
    /// SxEntSeg
    /// <para> 作成されたエンティティ </para>
    /// <para> 　</para>
    /// </returns>
    /// 
    /// <remarks>
    /// 
    /// <para>     幾何公差を作成する。 </para>
    /// </remarks>
    /// 
    /// <exception cref="SxException">...</exception>
    public static SxEntSeg createTol(object obj,SxPos[] pos,SxGeomTol.TolFrame frame)
    {
       try
        {
            if( SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33); // No Edit Mode
            }
            string[] c_line = new string[100];

            SxCom com = SxSys.getSxCom();

            int idx = 0;

            SxPos spos = new SxPos();

            // The checks below only set is_err, so they all run and a single code-3 exception is
            // thrown afterwards whichever check failed.
            bool is_err = false;
            int point_cnt = 0;


            // tol_mark must be 1 to 14 and tol_area_mark 1 to 5; the datum marks allow 0 to 5 and
            // the value marks 0 to 6, so 0 is accepted for those.
            if(frame.tol_mark <1 || frame.tol_mark>14)
            {
                is_err = true;
            }

            if(frame.tol_area_mark <1 || frame.tol_area_mark>5)
            {
                is_err = true;
            }
            if(frame.datum1_mark < 0 || frame.datum1_mark>5)
            {
                is_err = true;
            }
            if(frame.datum2_mark  < 0 || frame.datum2_mark>5)
            {
                is_err = true;
            }
            if(frame.datum3_mark  < 0 || frame.datum3_mark>5)
            {
                is_err = true;
            }

            if(frame.tol_value_mark1  < 0 || frame.tol_value_mark1>6)
            {
                is_err = true;
            }
            if(frame.tol_value_mark2  < 0 || frame.tol_value_mark2>6)
            {
                is_err = true;
            }
            if(frame.tol_value_mark3 < 0 || frame.tol_value_mark3>6)
            {
                is_err = true;
            }
            if(frame.tol_value_mark4 < 0 || frame.tol_value_mark4>6)
            {
                is_err = true;
            }

            // In the one-step layout the four value marks must be distinct except for 0, which may
            // repeat: 2, 0, 2, 0 fails because marks 1 and 3 match, while 0, 0, 0, 0 and 1, 2, 0,
            // 3 pass.
            if(frame.is_one_step)
            {
                //一段重複不可
                if(frame.tol_value_mark1 == frame.tol_value_mark2 && frame.tol_value_mark1 !=0)
                {
                    is_err = true;
                }
                if(frame.tol_value_mark1 == frame.tol_value_mark3 && frame.tol_value_mark1 !=0)
                {
                    is_err = true;
                }
                if(frame.tol_value_mark1 == frame.tol_value_mark4 && frame.tol_value_mark1 !=0)
                {
                    is_err = true;
                }
                if(frame.tol_value_mark2 == frame.tol_value_mark3 && frame.tol_value_mark2 !=0)
                {
                    is_err = true;
                }
                if(frame.tol_value_mark2 == frame.tol_value_mark4 && frame.tol_value_mark2 !=0)
                {
                    is_err = true;
                }
                if(frame.tol_value_mark3 == frame.tol_value_mark4 && frame.tol_value_mark3 !=0)
                {
                    is_err = true;
                }
            }

            // At most 30 positions. With the header, @ENT, pick line, nineteen attribute lines,
            // @GO and ;@JVEND, the script stays within the 100-slot array at no more than 54
            // lines. A null pos throws here and becomes code 3.
            if(pos.Length > 30)
            {
                is_err = true;
            }
            
            if(is_err)
            {
                throw SxException.createException(3);
            }

            SxSys.clear_str(c_line);

            // The six text fields go through trimStrByte with a limit of 20 for the tolerance
            // value and 8 for range, part tolerance and the three datums; str_tol_note and
            // str_tol_utext are not passed through it.
            frame.str_tolvalue = trimStrByte(frame.str_tolvalue, 20);
            frame.str_range = trimStrByte(frame.str_range, 8);
            frame.str_part_tol = trimStrByte(frame.str_part_tol, 8);
            frame.str_datum1 = trimStrByte(frame.str_datum1, 8);
            frame.str_datum2 = trimStrByte(frame.str_datum2, 8);
            frame.str_datum3 = trimStrByte(frame.str_datum3, 8);

            // The header sits at index 0 so that the dimension case below can overwrite it in
            // place.
            c_line[idx++] = ";GEOTOL;OGEO;STA";
            c_line[idx++] = "@ENT";

            // Same type-name dispatch as the other methods; any type other than SxEdge or SxEntSeg
            // raises code 3.
            switch (obj.ToString())
            {
                case "sxnet.SxEdge":
                    try
                    {
                        // If getMiddlePoint or the formatting throws, the catch sends the edge
                        // pick without a P point.
                        spos = ((SxEdge)obj).getMiddlePoint();

                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} P {4:F8} {5:F8} {6:F8} IDEND"
                                                        ,  ((SxEdge)obj).id
                                                        ,  ((SxEdge)obj).prmno
                                                        ,  ((SxEdge)obj).edgeno
                                                        , ((SxEdge)obj).csgsol
                                                        , spos.x
                                                        , spos.y
                                                        , spos.z);
                    }
                    catch(Exception)
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} PNO {1} ENO {2} MID {3} IDEND"
                                                        ,  ((SxEdge)obj).id
                                                        ,  ((SxEdge)obj).prmno
                                                        ,  ((SxEdge)obj).edgeno
                                                        , ((SxEdge)obj).csgsol);
                    }

                    break;
                case "sxnet.SxEntSeg":
                    try
                    {
                        spos = ((SxEntSeg)obj).getMiddlePoint();

                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} P {1:F8} {2:F8} {3:F8} IDEND",
                                                        ((SxEntSeg)obj).id,
                                                        spos.x, spos.y, spos.z);

                    }
                    catch(Exception)
                    {
                        c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@PICKID ID {0:D} IDEND",((SxEntSeg)obj).id);
                    }

                    // For a picked segment of type SEGTYPE_DANG, SEGTYPE_DLIN or SEGTYPE_DARC, the
                    // header at c_line[0] is swapped for the DIME variant; all other lines stay
                    // the same.
                    if( ((SxEntSeg)obj).type == SEGTYPE_DANG 
                        || ((SxEntSeg)obj).type == SEGTYPE_DLIN 
                        || ((SxEntSeg)obj).type == SEGTYPE_DARC)
                    {
                        c_line[0] = ";GEOTOL;OGEO;DIME";
                    }
                    break;
                default:
                    throw SxException.createException(3);
            }

            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMAK /{0}/",frame.tol_mark);
            // is_one_step selects GEOTAB 1, otherwise 2.
            if(frame.is_one_step)
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOTAB /1/");
            }
            else
            {
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOTAB /2/");
            }
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMRK /{0}/",frame.tol_area_mark);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR1 /{0}/",frame.datum1_mark);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR2 /{0}/",frame.datum2_mark);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR3 /{0}/",frame.datum3_mark);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR4 /{0}/",frame.tol_value_mark1);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR5 /{0}/",frame.tol_value_mark2);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR6 /{0}/",frame.tol_value_mark3);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOMR7 /{0}/",frame.tol_value_mark4);
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOKST /{0}/",frame.str_tolvalue.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOHIF /{0}/",frame.str_range.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOBKS /{0}/",frame.str_part_tol.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEODT1 /{0}/",frame.str_datum1.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEODT2 /{0}/",frame.str_datum2.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEODT3 /{0}/",frame.str_datum3.Replace("/","//" ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOKTK /{0}/",frame.str_tol_note.Replace("/","//" ));
            // circle_mark goes out as 1 or 0; when it is set, at least two positions are required
            // below.
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOAAS /{0}/",(frame.circle_mark? 1:0 ));
            c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "..GEOUTX /{0}/",frame.str_tol_utext.Replace("/","//" ));


            // Positions are written in order up to the first null entry, and later entries are
            // ignored, so {p0, p1, null, p3} yields two points. Entry 0 is the insertion point and
            // the rest are leader points.
            for(int i=0;i < pos.Length;i++)
            {
                if(pos[i] == null)
                {
                    break;
                }
                c_line[idx++] = String.Format(CultureInfo.InvariantCulture, "@POS @HIT X {0:F8} Y {1:F8} Z {2:F8},",
                        pos[i].x,pos[i].y,pos[i].z);
                point_cnt++;
            }
            // These count checks run after the lines are filled but before exec, so a rejected
            // call sends nothing: no position at all raises code 3, and so does a single position
            // with circle_mark set.
            if(point_cnt <1 )
            {
                throw SxException.createException(3);
            }

            if(point_cnt <2 && frame.circle_mark)
            {
                throw SxException.createException(3);
            }
            // @GO follows the last position and precedes ;@JVEND.
            c_line[idx++] = "@GO";
            c_line[idx++] = ";@JVEND";
            com.exec(c_line, true);

            // Read back from the same com after exec and cast to SxEntSeg, as in the other
            // single-entity methods.
            return (SxEntSeg)com.getEnt();
        }
        catch (SxException esx)
        {
            SxException.writeLog(esx);
            throw esx;
        }
        catch (System.NullReferenceException)
        {
            throw SxException.createException(3);
        }
        catch (Exception ex)
        {
            SxException.writeLog(ex);
            throw ex;
        }
        finally
        {
        }
    }
}
}
