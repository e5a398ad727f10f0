/*
 * Wraps one view of a model, identified by the pair model_id and vsno. Each server operation is
 * written as a short text command script, run through the shared SxCom object from
 * SxSys.getSxCom(), and its result is read back from that same object right after exec. convPos
 * and convExtent do their arithmetic locally, using the scale, origin and angle that getInf
 * returns. Editing methods activate the view in a window and pick it by refid or by a temporary
 * point from _getViewPos; in finally they delete that point and restore the view that was active
 * before. Most public methods pass exceptions to SxException.writeLog and rethrow them.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /// <narary>
    ///  Surfaces Work 뷰 데이터를 가진 클래스.
    ///  뷰 객체는 다음의 4가지 종류가 있다.
    ///  1. 단면 뷰 (type==TYPE_WORK_VS)
    ///    Surfaces Work 파일내의 단면 뷰를 나타낸다.
    ///    SxModelSection.getViewList()로 참조 할 수 있다.
    ///  2. 전역 뷰 (type==TYPE_GLOBAL_VIEW)
    ///    모델의 전역 좌표계에 대응한 뷰를 나타낸다.
    ///  3. 이산 뷰 (type==TYPE_VIEW)
    ///    임의의 평평한 위치와 경사를 가진 뷰를 나타낸다.
    ///    SxWindow.insertView()로 생성한다.
    ///  4. 국소 뷰 (type==TYPE_LOCAL_VIEW)
    ///    곡면 상의 임의의 위치와 경사를 가진 뷰를 나타낸다.
    ///    SxWindow.insertLocalView()로 생성한다.
    /// 
    /// <hr>
    /// @since SurfaceWorks2020
    ///
    /// @date 2019-07-25 17:47:57
    /// 
    /// </narary>
    public class SxVS
    {
        /// <narary>
        /// 뷰 종류: 단면 뷰.
        /// </narary>
        public const int TYPE_WORK_VS = 0;
        /// <narary>
        /// 뷰 종류: 전역 뷰.
        /// </narary>
        public const int TYPE_GLOBAL_VIEW = 1;

        /// <narary>
        /// 뷰 종류: 이산 뷰.
        /// </narary>
        public const int TYPE_VIEW = 2;
        /// <narary>
        /// 뷰 종류: 국소 뷰.
        /// </narary>
        public const int TYPE_LOCAL_VIEW = 3;

        /// <narary>
        /// 표준 뷰 식별 번호: 상면 뷰.
        /// </narary>
        public const int VIEW_TOP = 1;
        /// <narary>
        /// 표준 뷰 식별 번호: 정면 뷰.
        /// </narary>
        public const int VIEW_FRONT = 2;
        /// <narary>
        /// 표준 뷰 식별 번호: 우측면 뷰.
        /// </narary>
        public const int VIEW_RIGHT = 3;
        /// <narary>
        /// 표준 뷰 식별 번호: 좌측면 뷰.
        /// </narary>
        public const int VIEW_LEFT = 4;
        /// <narary>
        /// 표준 뷰 식별 번호: 후면 뷰.
        /// </narary>
        public const int VIEW_BACK = 5;
        /// <narary>
        /// 표준 뷰 식별 번호: 저면 뷰.
        /// </narary>
        public const int VIEW_BOTTOM = 6;

        // SxEnt.6.cs, sxWF.cs が使う別名
        internal enum TYPE { CON = TYPE_WORK_VS, PERS = TYPE_GLOBAL_VIEW, ORTHO = TYPE_VIEW }
        /// <summary>
        /// Internal aliases for the public standard-view numbers, so casting either way gives the
        /// same integer; for example (int)VIEW.REA is 5, the same as VIEW_BACK.
        /// </summary>
        internal enum VIEW { UPP = VIEW_TOP, FRO = VIEW_FRONT, RIG = VIEW_RIGHT, LEF = VIEW_LEFT, REA = VIEW_BACK, LOW = VIEW_BOTTOM }
        /// <summary>
        /// TYPE_VIEW_FRONT is another name for TYPE_VIEW (2), a view-kind value, and is not one of
        /// the VIEW_* standard view numbers.
        /// </summary>
        internal const int TYPE_VIEW_FRONT = TYPE_VIEW;

        // 뷰를 식별하는 아이디 값.
        // 0 인 경우 미식별된 상태임 의미.
        internal int model_id;          // 모델 ID.
        /// <summary>
        /// Together with model_id, vsno is the key that isEqual compares and the value sent as .VS
        /// or .VWNO in the command scripts below; type and refid take no part in equality.
        /// </summary>
        internal int vsno;              // 뷰 ID.
        /// <summary>
        /// The cached kind that convPos, convExtent, move, rotate, setScale, setOrigin and setCoord
        /// branch on without asking the server; isValid compares it with the type the server
        /// reports.
        /// </summary>
        internal int type;              // 뷰 종류
                                        // 단일 단면 뷰는 TYPE_WORK_VS
        internal int refid;				// 국소 뷰 참조 Id

        /// <narary>
        /// 의미 없는 SxVS 객체 생성자
        /// 이 객체를 통해 함수를 호출하는 경우 함수 수행후 오류가 발생합니다.
        /// 
        /// 본 생성자는 라이브러리 내부에서만 사용됩니다.
        /// 
        /// </narary>
        internal SxVS()
        {
            // All identity fields start at zero, the unidentified state, so any command formatted
            // from this object names model 0 and view 0.
            model_id = 0;
            vsno = 0;     // 뷰 ID.
            type = 0;  // 뷰 종류
            // 단일 단면 뷰는 TYPE_WORK_VS
            refid = 0;
        }
        /// <summary>
        /// Copies all four identity fields; a null argument leaves them at zero, which gives the
        /// same unidentified object as the parameterless constructor.
        /// </summary>
        internal SxVS(SxVS vs)
        {
            if (vs != null)
            {
                model_id = vs.model_id;
                vsno = vs.vsno;
                type = vs.type;
                refid = vs.refid;
            }
        }

        /// <narary>
        ///  뷰 종류 확인함수
        ///  SxVS.TYPE_WORK_VS = 0;
        ///  SxVS.TYPE_GLOBAL_VIEW = 1; \n
        ///  SxVS.TYPE_VIEW = 2;
        ///  SxVS.TYPE_LOCAL_VIEW = 3; \n
        ///  반환 결과는 다음과 같음
        /// 
        /// </narary>
        public int Type
        {
            // Returns the cached field with no server round trip, so it reports the kind stored in
            // this object, not a fresh query.
            get
            {
                return type;
            }
        }

        /// <narary>
        ///  두 객체가 같은 View 데이터를 가지는지 비교한다.
        /// <hr>
        /// @param vs     비교할 뷰 객체
        /// 
        /// </narary>
        public bool isEqual(SxVS vs)
        {
            if (vs != null)
            {
                // Identity is only the pair (model_id, vsno), and a null argument yields false;
                // for example objects with model_id 3 and vsno 7 are equal even if one holds type
                // 2 and the other type 3.
                if (model_id == vs.model_id && vsno == vs.vsno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <narary>
        ///  객체를 소속 시키고 있는 모델을 반환한다.
        /// <hr>
        /// @return  모델 객체
        /// 
        /// </narary>
        public SxModel getModel()
        {
            try
            {

                // Builds a new SxModel on each call and copies only model_id into it; no command
                // is sent to look the model up.
                SxModel model = new SxModel();
                model.model_id = model_id;
                return model;
            }
            catch (SxException e)
            {
                // Both handlers log and rethrow the same exception object; the SxException handler
                // comes first so it catches before the general Exception handler, and this pattern
                // repeats throughout the class.
                SxException.writeLog(e);
                throw e;
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <narary>
        ///  뷰를 출력 중인 윈도우를 참조한다.
        /// <hr>
        /// 
        /// @return 참조한 윈도우 객체\n
        ///  윈도우가 가동 중이 아닌 경우는 null을 반환한다.
        /// 
        /// </narary>
        public SxWindow getWindow()
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            try
            {
                sxcom = SxSys.getSxCom();

                // InvariantCulture keeps numbers in a fixed format, so a locale that uses a comma
                // as decimal separator cannot change the command text; the query names this view
                // by model and view id, with .WF fixed at 0.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGPD .MODEL {0} .VS {1} .WF 0 :",
                    model_id, vsno);

                cmd[1] = ";@JVEND";

                // The reply is read from the shared sxcom after exec, so exec must run before
                // getWindow; the documented result is null when no window shows the view.
                sxcom.exec(cmd, false);

                return sxcom.getWindow();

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
        /// <narary>
        ///   뷰 객체를 상세정보를 참조한다.
        /// <hr>
        /// 
        /// @return 상세정보 객체
        ///  
        /// </narary>
        public SxInfVS getInf()
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            try
            {
                sxcom = SxSys.getSxCom();

                // Same shape as the window query but with a different command word; the SxInfVS
                // reply supplies name, scale, org, angle and type, which setName, setActive,
                // convPos, convExtent, move, rotate, delete, setScale and isValid read.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVGWVI .MODEL {0} .VS {1} .WF 0 :", model_id, vsno);
                cmd[1] = ";@JVEND";

                sxcom.exec(cmd, false);

                return sxcom.getInfVS();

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
        /// <narary>
        ///   뷰 내부에 포함된 모든 객체의 유효 공간을 참조한다.
        /// <hr>
        /// 
        /// @return 유효 공간 객체
        ///  
        /// </narary>
        public SxBox getExtent()
        {
            try
            {
                SxCom sxcom;
                string[] cmd = new string[2];

                sxcom = SxSys.getSxCom();

                // The same command is used with .KIND 0 here, and with .KIND 1, 3, 4, 5, 6 and 7
                // by the list methods below; each kind is paired with its own SxCom reader (getBox
                // here).
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND 0 .SXDIM 2 .MODEL {0} .VWNO {1} :",
                        model_id, vsno);

                cmd[1] = ";@JVEND";

                sxcom.exec(cmd, false);
                return sxcom.getBox();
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
        /// <narary>
        ///  뷰의 스케일/이동을 적용한 좌표 변환을 수행하는 함수이다.
        /// <hr>
        /// @param mode=true
        ///          범용 좌표를 화면 좌표로 변환한다.
        /// <hr>
        ///          mode=false
        ///          화면 좌표를 범용 좌표로 변환한다.
        /// @param pos     변환할 좌표
        /// 
        /// @return 변환 결과 좌표
        /// 
        /// </narary>
        public SxPos convPos(bool mode, SxPos pos)
        {
            double angle;
            double cosa, sina;
            try
            {
                SxPos newpos = null;
                // For TYPE_WORK_VS, TYPE_GLOBAL_VIEW and any other type value, the input is copied
                // unchanged and no server query is made.
                if ((type != TYPE_VIEW) && (type != TYPE_LOCAL_VIEW))
                {
                    newpos = new SxPos(pos);
                    return newpos;
                }

                // getInf is called on every conversion, so converting many points repeats the
                // server round trip each time.
                SxInfVS vs = getInf();
                newpos = new SxPos();

                // The server reports the angle in degrees; Math.Cos and Math.Sin need radians.
                angle = SxMatrix3.degToRad(vs.angle);
                if (mode)
                {
                    // An exact zero angle skips the trigonometry; any nonzero angle, however
                    // small, takes the rotation branch. Forward example: scale 2, org (10,5),
                    // angle 0, pos (3,4) gives (3*2+10, 4*2+5) = (16,13).
                    if (vs.angle == 0.0)
                    {
                        newpos.x = pos.x * vs.scale + vs.org.x;
                        newpos.y = pos.y * vs.scale + vs.org.y;
                    }
                    else
                    {
                        // The forward order is rotate, then scale, then add org. Example: angle
                        // 90, scale 2, org (10,5), pos (1,0) rotates to (0,1), scales to (0,2) and
                        // ends at (10,7).
                        cosa = System.Math.Cos(angle);
                        sina = System.Math.Sin(angle);
                        newpos.x = pos.x * cosa - pos.y * sina;
                        newpos.y = pos.x * sina + pos.y * cosa;
                        newpos.x = newpos.x * vs.scale + vs.org.x;
                        newpos.y = newpos.y * vs.scale + vs.org.y;
                    }
                }
                else
                {
                    if (vs.angle == 0.0)
                    {
                        // The inverse subtracts org and then divides by scale, so (16,13) with
                        // scale 2 and org (10,5) returns to (3,4). A scale of 0 gives infinity or
                        // NaN here, because double division does not throw.
                        newpos.x = (pos.x - vs.org.x) / vs.scale;
                        newpos.y = (pos.y - vs.org.y) / vs.scale;
                    }
                    else
                    {
                        double dx, dy, x, y;
                        dx = pos.x - vs.org.x;
                        dy = pos.y - vs.org.y;
                        // Rotating by -angle undoes the forward rotation and is applied in reverse
                        // order: subtract org, rotate, then divide by scale. Example: angle 90,
                        // org (10,5), scale 2, input (10,7) gives d=(0,2), then (2,0), then (1,0),
                        // which recovers the forward example.
                        cosa = System.Math.Cos(-angle);
                        sina = System.Math.Sin(-angle);
                        x = dx * cosa - dy * sina;
                        y = dx * sina + dy * cosa;
                        newpos.x = x / vs.scale;
                        newpos.y = y / vs.scale;
                    }
                }
                return newpos;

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

        /// <narary>
        ///  뷰의 스케일/이동을 적용한 유효 공간 변환을 수행하는 함수이다.
        /// <hr>
        /// @param box     유효 공간 객체
        /// 
        /// @return 변환 결과
        /// 
        /// </narary>
        public SxBox convExtent(SxBox box)
        {
            try
            {
                SxBox newbox = null;
                // As in convPos, kinds other than TYPE_VIEW and TYPE_LOCAL_VIEW get an unchanged
                // copy of the box with no server query.
                if ((type != TYPE_VIEW) && (type != TYPE_LOCAL_VIEW))
                {
                    newbox = new SxBox(box);
                    return newbox;
                }

                SxPos[] pos;
                SxPos[] newpos;
                double cosa, sina;
                SxInfVS vs = getInf();

                newbox = new SxBox();

                if (vs.angle == 0.0)
                {
                    // Without rotation min and max map directly, as in convPos with mode true; for
                    // example scale 2, org (10,5) and box (0,0)-(3,4) give (10,5)-(16,13).
                    newbox.min.x = box.min.x * vs.scale + vs.org.x;
                    newbox.min.y = box.min.y * vs.scale + vs.org.y;
                    newbox.max.x = box.max.x * vs.scale + vs.org.x;
                    newbox.max.y = box.max.y * vs.scale + vs.org.y;
                }
                else
                {
                    double angle = SxMatrix3.degToRad(vs.angle);
                    // Under rotation an extreme can land on any corner, so all four corners are
                    // transformed and the axis-aligned box around the results is taken.
                    pos = new SxPos[4];
                    newpos = new SxPos[4];
                    cosa = System.Math.Cos(angle);
                    sina = System.Math.Sin(angle);
                    for (int i = 0; i < 4; i++)
                    {
                        pos[i] = new SxPos();
                    }
                    // Corner order: 0 is (min,min), 1 is (max,min), 2 is (min,max) and 3 is
                    // (max,max).
                    pos[0].x = box.min.x;
                    pos[0].y = box.min.y;
                    pos[1].x = box.max.x;
                    pos[1].y = box.min.y;
                    pos[2].x = box.min.x;
                    pos[2].y = box.max.y;
                    pos[3].x = box.max.x;
                    pos[3].y = box.max.y;
                    for (int i = 0; i < 4; i++)
                    {
                        newpos[i] = new SxPos();
                        newpos[i].x = pos[i].x * cosa - pos[i].y * sina;
                        newpos[i].y = pos[i].x * sina + pos[i].y * cosa;
                        newpos[i].x = newpos[i].x * vs.scale + vs.org.x;
                        newpos[i].y = newpos[i].y * vs.scale + vs.org.y;
                    }
                    // Seeding min and max from corner 0 and scanning corners 1 to 3 gives the
                    // enclosing box. Example: box (0,0)-(1,1), angle 90, scale 1, org (0,0) maps
                    // the corners to (0,0), (0,1), (-1,0) and (-1,1), so the result is
                    // (-1,0)-(0,1).
                    newbox.min.x = newbox.max.x = newpos[0].x;
                    newbox.min.y = newbox.max.y = newpos[0].y;
                    for (int i = 1; i < 4; i++)
                    {
                        if (newbox.min.x > newpos[i].x)
                        {
                            newbox.min.x = newpos[i].x;
                        }
                        if (newbox.min.y > newpos[i].y)
                        {
                            newbox.min.y = newpos[i].y;
                        }
                        if (newbox.max.x < newpos[i].x)
                        {
                            newbox.max.x = newpos[i].x;
                        }
                        if (newbox.max.y < newpos[i].y)
                        {
                            newbox.max.y = newpos[i].y;
                        }
                    }
                }

                return newbox;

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

        // [viewfunc] 

        /// <narary>
        ///  뷰 내부에 포함된 모든 객체 세그먼트 정보에 대한 목록을 추출한다.
        ///  offset으로 지정된 번째 객체부터 num개의 객체 정보가 반환된다.
        ///  객체 세그먼트는 단면에서 정의된 구성 객체의 단일 구성요소(선분) 객체를 의미한다.
        /// <hr>
        /// 
        /// @param offset  객체 번호 오프셋.\n
        ///  0일 때 처음 개체부터 추출한다.
        /// @param num     추출을 시작을 할 객체 번호부터의 갯수.\n
        ///  0일 때 전부 추출한다.
        /// @param visi    구성 객체 중 숨김 객체도 참조 대상으로 한다. 
        /// @param part    구성 객체 중 부품 내부의 객체도 참조 대상으로 한다. 
        /// @param layer   unused
        /// @param type    unused
        /// 
        /// @return 선분 객체 목록
        /// 
        /// </narary>
        public SxEntSeg[] getSegList(int offset, int num, bool visi, bool part,
            bool layer, bool type)
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            int s_visi = 0;
            int s_part = 0;
            int s_layer = 0;
            int s_type = 0;

            try
            {
                sxcom = SxSys.getSxCom();
                // A negative offset or num throws INVALID_PARM before any command is built; zero
                // for either passes straight into .NUM0 or .NUM1.
                if ((offset < 0) || (num < 0))
                {
                    throw SxException.createException(SxError.INVALID_PARM);
                }
                // Each flag becomes 1 or 0 because the command takes integers; visi true and
                // everything else false gives .VISI 1 .RPART 0 .LAYER 0 .STYPE 0.
                if (visi)
                {
                    s_visi = 1;
                }
                if (part)
                {
                    s_part = 1;
                }
                if (layer)
                {
                    s_layer = 1;
                }
                // Inside this method the boolean parameter named type hides the view-kind field,
                // so type here means the flag, not the view kind.
                if (type)
                {
                    s_type = 1;
                }
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND 1 .SXDIM 2 .MODEL {0} .VWNO {1}" +
                    " .NUM0 {2} .NUM1 {3} .VISI {4} .RPART {5} .LAYER {6} .STYPE {7} :"
                    , model_id, vsno, offset, num, s_visi, s_part, s_layer, s_type);
                cmd[1] = ";@JVEND";

                sxcom.exec(cmd, false);
                return sxcom.getEntSegList();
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

        /// <narary>
        ///  뷰 내부에 포함된 모든 객체 세그먼트 정보에 대한 목록을 추출한다.
        ///  offset으로 지정된 번째 객체부터 num개의 객체 정보가 반환된다.
        ///  객체 세그먼트는 단면에서 정의된 구성 객체의 단일 구성요소(선분) 객체를 의미한다.
        /// <hr>
        /// 
        /// @param offset  객체 번호 오프셋.\n
        ///  0일 때 처음 개체부터 추출한다.
        /// @param num     추출을 시작을 할 객체 번호부터의 갯수.\n
        ///  0일 때 전부 추출한다.
        /// @param visi    구성 객체 중 숨김 객체도 참조 대상으로 한다. 
        /// @param part    구성 객체 중 부품 내부의 객체도 참조 대상으로 한다. 
        /// 
        /// @return 선분 객체 목록
        /// 
        /// </narary>
        public SxEntSeg[] getSegList(int offset, int num, bool visi, bool part)
        {
            // Always sends .LAYER 0 and .STYPE 0; apart from that it behaves like the six-argument
            // form, including its exceptions.
            return getSegList(offset, num, visi, part,
                false, false);
        }

        /// <narary>
        ///  뷰 내부에 포함된 모든 그룹을 추출한다. 
        /// <hr>
        /// 
        /// @return 객체 점 그룹의 목록
        /// 
        /// </narary>
        public SxEntGrp[] getGrpList()
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            try
            {
                sxcom = SxSys.getSxCom();
                // .KIND 3 takes no paging or filter fields, unlike the segment query; the reply is
                // read with getEntGrpList.
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND 3 .SXDIM 2 .MODEL {0}" +
                     " .VWNO {1} :",
                    model_id, vsno);
                cmd[1] = ";@JVEND";
                sxcom.exec(cmd, false);
                return sxcom.getEntGrpList();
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

        /// <narary>
        ///  뷰 내부에 그룹의 목록에서 지정된 이름을 가진 그룹의 구성 데이터를 추출한다.
        /// <hr>
        /// @param name    그룹 이름
        /// 
        /// @return 객체 점 그룹 데이터
        /// 
        /// </narary>
        public SxEntGrp getGrp(string name)
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            try
            {
                sxcom = SxSys.getSxCom();

                // An invalid name returns null instead of throwing: more than 24 bytes as counted
                // by SxSys.byteLeng, or a string made only of spaces, which also covers the empty
                // string.
                if (SxSys.byteLeng(name) > 24)
                {   // 이름 길이 확인.
                    return null;
                }
                if (name.Replace(" ", "") == "")
                {   // 이름이 공란으로 구성됨.
                    return null;
                }

                string pname;
                // The name is sent between slash delimiters, so each slash is doubled; A/B is sent
                // as /A//B/.
                pname = name.Replace("/", "//");
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND 4 .SXDIM 2 .MODEL {0}" +
                   " .VWNO {1} .PNAME /{2}/ :",
                   model_id, vsno, pname);
                cmd[1] = ";@JVEND";
                sxcom.exec(cmd, false);
                // The reply is read as a general entity and cast. A non-group entity makes the
                // cast throw InvalidCastException, which the general handler logs and rethrows; a
                // null reply casts to null.
                return (SxEntGrp)sxcom.getEnt();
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

        /// <narary>
        ///  뷰 내부의 부품 e-list의 구성 데이터 목록을 추출한다.
        ///  이름으로 지정된 e-list의 구성원을 추출한다.
        ///  이름이 지정되지 않은(null) 경우 숨김 e-list 데이터를 추출한다. 
        /// <hr>
        /// 
        /// @param name    부품 이름. null 인 경우 숨김 e-list를 참조
        /// 
        /// @return e-list 구성 데이터 목록
        /// 
        /// </narary>
        SxEntRPart[] org_getRPartList(string name)
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            // This worker has no try block, so its exceptions reach the two public getRPartList
            // overloads unlogged, and they do the logging.
            sxcom = SxSys.getSxCom();
            string pname = null;
            int kind;
            // A name selects .KIND 5 and is checked and slash-escaped as in getGrp; null selects
            // .KIND 6 and sends a single space, because the format always has a /.../ field to
            // fill.
            if (name != null)
            {
                if (SxSys.byteLeng(name) > 24)
                {   // 이름 길이 확인.
                    // An overlong or blank name returns null rather than throwing, so callers of
                    // getRPartList(string) must handle a null array.
                    return null;
                }
                if (name.Replace(" ", "") == "")
                {   // 이름이 공란으로 구성됨.
                    return null;
                }
                pname = name.Replace("/", "//");
                kind = 5;
            }
            else
            {
                pname = " ";
                kind = 6;
            }
            cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND {0} .SXDIM 2 .MODEL {1}" +
                " .VWNO {2} .PNAME /{3}/ :", kind, model_id, vsno, pname);
            cmd[1] = ";@JVEND";
            sxcom.exec(cmd, false);
            return sxcom.getEntRPartList();
        }

        /// <narary>
        ///  뷰 내부의 부품 e-list의 구성 데이터 목록을 추출한다.
        ///  이름으로 지정된 e-list의 구성원을 추출한다.
        /// <hr>
        /// 
        /// @param name    부품 이름.
        /// 
        /// @return e-list 구성 데이터 목록
        /// 
        /// </narary>
        public SxEntRPart[] getRPartList(string name)
        {
            try
            {
                // Passing null here reaches the same .KIND 6 branch as the parameterless overload.
                return org_getRPartList(name);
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
        /// <narary>
        ///  뷰 내부의 숨김 요소 e-list의 구성 데이터 목록을 추출한다.
        /// <hr>
        /// 
        /// @return e-list 구성 데이터 목록
        /// 
        /// </narary>
        public SxEntRPart[] getRPartList()
        {
            try
            {
                // null routes the worker to the hidden-list query with a one-space name.
                return org_getRPartList(null);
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
        /// <narary>
        ///  뷰 내부의 r/r 목록을 추출한다.
        /// <hr>
        /// @param visi    참조 관계 중 숨김 상태인 것도 추출 대상으로 한다.
        /// 
        /// @return r/r 구성 데이터 목록
        /// 
        /// </narary>
        public SxEntRefer[] getReferList(bool visi)
        {
            SxCom sxcom;
            string[] cmd = new string[2];

            try
            {
                sxcom = SxSys.getSxCom();
                int i_visi = 0;
                // rpart is fixed at 0, so .RPART 0 is always sent and only .VISI depends on the
                // argument.
                int rpart = 0;
                if (visi)
                {
                    i_visi = 1;
                }

                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";JVUVW .KIND 7 .SXDIM 2 .MODEL {0}" +
                    " .VWNO {1} .VISI {2} .RPART {3} :",
                    model_id, vsno, i_visi, rpart);
                cmd[1] = ";@JVEND";
                sxcom.exec(cmd, false);
                return sxcom.getEntReferList();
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

        // [viewcntl]

        /// <narary>
        ///  뷰의 이름을 변경한다.
        ///  단일 단면 뷰의 경우 단면명을 변경한다.
        /// <hr>
        /// @param name    이름(8Byte이내)
        /// 
        /// </narary>
        public void setName(string name)
        {
            SxCom sxcom;
            string[] cmd = new string[2];
            SxInfVS inf;

            try
            {
                // The write operation is refused only when SxSys reports viewer mode (1) and
                // check_viewer is set; the same guard is repeated in the other editing methods
                // below.
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                sxcom = SxSys.getSxCom();
                // Uses the Type property, which is the cached field. TYPE_GLOBAL_VIEW and
                // TYPE_VIEW are refused with their own error codes, while TYPE_WORK_VS and
                // TYPE_LOCAL_VIEW go on to the rename.
                if (Type == TYPE_GLOBAL_VIEW)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_GV);
                }
                else if (Type == TYPE_VIEW)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_LV);
                }
                inf = getInf();
                // An unchanged name returns before the length and blank checks, using ordinal
                // case-sensitive string equality, so "ab" and "AB" count as different names.
                if (inf.name == name)
                {
                    return;
                }

                // More than 8 bytes as counted by SxSys.byteLeng throws INVALID_NAME; a blank name
                // throws INVALID_PARM.
                if (SxSys.byteLeng(name) > 8)
                {
                    throw SxException.createException(SxError.INVALID_NAME);
                }
                if (name.Replace(" ", "") == "")
                {   // 이름이 공란으로 구성됨.
                    throw SxException.createException(SxError.INVALID_PARM);
                }

                SxWindow win;
                string old_name;
                string new_name;
                // The window number comes from the model's window; if getWindow returns null,
                // reading pdno throws NullReferenceException, which the general handler logs and
                // rethrows.
                win = getModel().getWindow();
                old_name = inf.name.Replace("/", "//");
                new_name = name.Replace("/", "//");
                // Both old and new names are slash-escaped because they are delimited by slashes;
                // with pdno 4, renaming S1 to A/B formats ";VWNCNG 4 2 /S1/ /A//B/".
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWNCNG {0} 2 /{1}/ /{2}/",
                    win.pdno, old_name, new_name);
                cmd[1] = "@JVEND";

                sxcom.exec(cmd, false);	// WorkView 뷰 이름 변경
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

        /// <narary>
        ///  뷰의 설명을 변경한다. 
        /// <hr>
        /// @param comment 설명(48Byte 이내)
        /// 
        /// </narary>
        public void setComment(string comment)
        {
            SxCom sxcom;
            string[] cmd = new string[5];

            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }

                // A null comment skips the length check; more than 48 bytes as counted by
                // SxSys.byteLeng throws INVALID_NAME.
                if (comment != null)
                {
                    if (SxSys.byteLeng(comment) > 48)
                    {
                        throw SxException.createException(SxError.INVALID_NAME);
                    }
                }

                // The comment script names no model or view, so this view is activated before it
                // is built.
                setActive();

                string input;
                sxcom = SxSys.getSxCom();
                // null or empty input becomes a single space so the /.../ field is never empty; ""
                // is sent as .COMMENT / /.
                if ((comment == null) || (comment == ""))
                {
                    input = " ";
                }
                else
                {
                    // Slashes are doubled inside the delimited field, as in the name setters.
                    input = comment.Replace("/", "//");
                }
                cmd[0] = ";KICNTL;CMT";
                cmd[1] = string.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", input);
                cmd[2] = ":";
                cmd[3] = ";@JVEND";
                sxcom.exec(cmd, true);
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
        /// <narary>
        /// 뷰를 가동 상태로 변경한다.
        /// <hr>
        /// 해당 뷰를 출력하는 윈도우가 없는 경우 뷰를 출력할 윈도우를 생성 후 출력하고
        /// 이미 출력 중인 윈도우가 있는 경우 해당 윈도우를 활성화한다.
        /// 등록 가능한 윈도우 수를 초과하는 경우 등록한 윈도우가 폐쇄되고
        /// 해당 윈도우에 지정한 뷰가 출력된다. \n
        /// 
        /// @return 실행 후 내부에서 이용한 윈도우의 정보
        /// </narary>
        public SxWindow setActive()
        {
            SxCom sxcom;
            string[] cmd = new string[2];
            SxInfVS inf;
            try
            {
                sxcom = SxSys.getSxCom();

                // getInf supplies the view name that picks the view, and the model's window
                // supplies pdno; the name is slash-escaped because it is sent as /name/.
                inf = getInf();
                string name = inf.name.Replace("/", "//");
                SxWindow win = getModel().getWindow();

                // The whole script, including the terminator, is packed into cmd[0].
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";XSOPW2 {0} 2 /{1}/", win.pdno, name);
                cmd[0] += " ;GXDMY;@JVEND";

                sxcom.exec(cmd, false);

                // The result is taken from SxWindow.getActive after the command, not from win, so
                // it is whichever window is active once the script has run.
                return SxWindow.getActive();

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
        /// <narary>
        ///  뷰를 가동 상태로 변경한다.
        /// </narary>
        /// <param name="new_window">
        ///   true : 새 윈도우에서 조회 \n
        ///   false : 뷰를 조회한 기존 윈도우 사용
        /// </param>
        /// <returns>실행 후 내부에서 이용한 윈도우의 정보</returns>
        public SxWindow setActive(bool new_window)
        {
            try
            {
                // If a window already shows this view, the plain setActive is used whatever
                // new_window says.
                SxWindow win = getWindow();

                if (win == null)
                {
                    // No window shows the view: with new_window true the plain setActive is called
                    // directly.
                    if (new_window)
                    {
                        win = setActive();
                    }
                    else
                    {
                        // Otherwise the model's window is required (NON_EXIST_WINDOW if absent),
                        // and setVS places this view in it before setActive runs.
                        win = getModel().getWindow();

                        if (win == null)
                        {
                            throw SxException.createException(SxError.NON_EXIST_WINDOW);
                        }
                        win.setVS(this);
                        win = setActive();
                    }
                }
                else
                {
                    win = setActive();
                }
                return win;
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
        /// Creates a temporary 2D point on this view and returns its position after convPos with
        /// mode true; the point goes back through seg so the caller can delete it. move, rotate,
        /// delete and setScale use this position when refid is 0.
        /// </summary>
        internal SxPos _getViewPos(ref SxEntSeg seg)
        {
            SxPos pos = null;
            bool change_view = false;
            SxVS cur_view = null;

            try
            {
                // seg is cleared first, so callers see null if anything fails before the point
                // exists.
                seg = null;
                // Records the view that was active before activating this one, so finally can
                // switch back if activation changed it.
                cur_view = getActive();
                SxWindow win = setActive();

                if (!isEqual(cur_view))
                    change_view = true;


                // 해당 뷰의 평면에 객체 생성
                SxPos wpos = new SxPos
                    ((0.113 * vsno), (0.137 * vsno));
                // The point is created in the view just activated; its coordinates depend only on
                // vsno.
                seg = SxEntSeg.createPoint2D(wpos);
                // The point is mapped with the view's scale, rotation and origin; for TYPE_VIEW
                // with scale 1, angle 0 and org (100,0), a point (x,y) becomes (x+100,y).
                pos = convPos(true, wpos);

                win.zoomful();

            }
            catch (SxException e)
            {
                // Errors are logged but not rethrown, so pos stays null. seg may already hold the
                // point if a later step failed, which is why every caller still deletes seg in its
                // finally block.
                SxException.writeLog(e);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
            }
            finally
            {
                // Restores the earlier view only when this call changed it and an earlier view
                // existed.
                if (change_view)
                {
                    if (cur_view != null)
                    {
                        cur_view.setActive();
                    }
                }
            }
            return pos;
        }

        /// <narary>
        ///  뷰를 이동시킨다.
        ///  가장 최근 좌표를 기준으로 이동된다.
        /// <hr>
        /// @param pos     이동 시킬 위치\n
        ///      뷰의 원점을 이동시키는 것이 아님. 명시된 위치로 원점이 이동됨을 의미함.
        /// 
        /// </narary>
        public void move(SxPos pos)
        {
            SxEntSeg seg = null;
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                string[] cmd = new string[3];
                SxCom sxcom;
                sxcom = SxSys.getSxCom();

                // Only TYPE_VIEW and TYPE_LOCAL_VIEW can be moved; other kinds throw
                // UN_AUTHORIZED_FUNC.
                if ((type != TYPE_VIEW) && (type != TYPE_LOCAL_VIEW))
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_FUNC);
                }
                // inf is read before anything changes, because inf.org is the current origin that
                // the translation below is measured from.
                SxInfVS inf = getInf();
                // Reuses the window already showing the view if there is one; otherwise setActive
                // opens or activates one.
                SxWindow win = getWindow();
                if (win == null)
                {
                    win = setActive();
                }
                else
                {
                    win.setActive();
                }
                // A nonzero refid picks the view by entity id. Otherwise the position from
                // _getViewPos is used, and if that came back null, a hit offset by 0.1 in x and y
                // from the current origin.
                if (refid != 0)
                {	// refid 가 있으면 우선 이동시킴
                    cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWTRNS @ENT @PICKID ID {0} IDEND",
                        refid);
                }
                else
                {
                    SxPos wpos = _getViewPos(ref seg);
                    if (wpos != null)
                    {
                        cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWTRNS @POS @ON S {0:D} X {1:F8} Y {2:F8} Z 0.0 ,"
                            , win.pdno, wpos.x, wpos.y);
                    }
                    else
                    {
                        cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWTRNS @HIT S {0:D} X {1:F8} Y {2:F8} Z 0.0 ,"
                            , win.pdno, (inf.org.x + 0.1), (inf.org.y + 0.1));
                    }
                }

                // The translation is target minus current origin, so pos is an absolute new
                // origin; org (10,5) and pos (12,8) send .TRANSX 2.00000000 .TRANSY 3.00000000.
                cmd[1] = string.Format(CultureInfo.InvariantCulture, ".TRANSX {0:F8} .TRANSY {1:F8} : ",
                    (pos.x - inf.org.x), (pos.y - inf.org.y));
                cmd[2] = ";@JVEND";
                sxcom.exec(cmd, false);
            }
            catch (SxException e)
            {
                // An SxException whose second ircode entry is 228 ends the method quietly without
                // logging; any other code is logged and rethrown.
                if (e.ircode[1] != 228)
                {
                    SxException.writeLog(e);
                    throw e;
                }
                return;
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
            finally
            {
                // Removes the temporary point and reactivates the view that was active just before
                // the deletion if the deletion changed it. Errors are swallowed so a cleanup
                // failure cannot replace an exception already propagating.
                if (seg != null)
                {
                    try
                    {
                        SxVS cur_vs = getActive();
                        seg.delete();
                        if (!getActive().isEqual(cur_vs))
                        {
                            cur_vs.setActive();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <narary>
        ///  뷰의 원점을 변경한다.
        /// <hr>
        /// </narary>
        public void setOrigin(SxPos pos, bool mode)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                SxCom sxcom;
                sxcom = SxSys.getSxCom();
                string[] cmd = new string[3];

                // Section, discrete and local views are accepted; global views and unknown kinds
                // throw UN_AUTHORIZED_FUNC.
                if ((type != TYPE_VIEW) && (type != TYPE_WORK_VS)
                    && (type != TYPE_LOCAL_VIEW))
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_FUNC);
                }
                getInf();
                // setActive both makes this view current and supplies the window number for the
                // hit point.
                SxWindow win = setActive();

                // Section views use a separate three-line script built from the hit point alone,
                // so mode has no effect for them.
                if (type == TYPE_WORK_VS)
                {	// 단면 뷰의 스탠더드를 매칭
                    cmd[0] = ";KICNTL;STAND;SET";
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@HIT S {0} X {1:F8} Y {2:F8} Z 0.0,",
                        win.pdno, pos.x, pos.y);
                    cmd[2] = ";@JVEND";
                }
                else
                {
                    cmd[0] = ";VWORGN";
                    // mode true appends ;ELM and false appends ;AXIS; the hit position is the same
                    // in both cases.
                    if (mode)
                    {
                        cmd[0] += ";ELM";
                    }
                    else
                    {
                        cmd[0] += ";AXIS";
                    }
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@HIT S {0} X {1:F8} Y {2:F8} Z 0.0,"
                     , win.pdno, pos.x, pos.y);
                    cmd[2] = ";@JVEND";
                }
                sxcom.exec(cmd, false);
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
        /// <narary>
        ///  국소 뷰를 회전시킨다.
        /// <hr>
        /// @param angle   회전 각도
        /// @param mode    회전 방식 : true 인 경우 뷰내 회전, false 인 경우 뷰의 좌표축을 회전
        /// 
        /// </narary>
        public void rotate(double angle, bool mode)
        {
            SxEntSeg seg = null;
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                SxCom sxcom;
                sxcom = SxSys.getSxCom();
                string[] cmd = new string[4];
                // Only local views can be rotated; every other kind throws UN_AUTHORIZED_LVFUNC.
                if (type != TYPE_LOCAL_VIEW)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_LVFUNC);
                }
                SxInfVS inf = getInf();
                SxWindow win = setActive();

                cmd[0] = ";VWLOCL;LCLTRN";
                if (mode)
                {
                    cmd[0] += ";LCLVIW";
                }
                else
                {
                    cmd[0] += ";LCLAXS";
                }
                // The view is picked as in move, by refid, by the temporary point, or by a hit
                // beside the origin.
                if (refid != 0)
                {	// refid 가 있으면 우선 사용
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, "@ENT @PICKID ID {0} IDEND", refid);
                }
                else
                {
                    SxPos wpos = _getViewPos(ref seg);
                    if (wpos != null)
                    {
                        // Unlike move, delete and setScale, this pick raises the temporary point's
                        // y by 0.1.
                        cmd[1] = string.Format(CultureInfo.InvariantCulture, "@POS @ON S {0:D} X {1:F8} Y {2:F8} Z 0.0,",
                            win.pdno, wpos.x, (wpos.y + 0.1));
                    }
                    else
                    {
                        cmd[1] = string.Format(CultureInfo.InvariantCulture, "@HIT S {0:D} X {1:F8} Y {2:F8} Z 0.0,",
                            win.pdno, (inf.org.x + 0.1), (inf.org.y + 0.1));
                    }
                }
                // The angle is sent with six decimals, so 30 becomes .LANGLE 30.000000, and is
                // passed on without any conversion.
                cmd[2] = string.Format(CultureInfo.InvariantCulture, ".LANGLE {0:F6} :", angle);
                cmd[3] = ";@JVEND";
                sxcom.exec(cmd, false);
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
            finally
            {
                // Same cleanup as in move: the temporary point is deleted, the earlier view is
                // restored if needed, and failures are swallowed.
                if (seg != null)
                {
                    try
                    {
                        SxVS cur_vs = getActive();
                        seg.delete();
                        if (!getActive().isEqual(cur_vs))
                        {
                            cur_vs.setActive();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <narary>
        ///   뷰를 폐쇄한다.
        /// </narary>
        public void close()
        {
            // In viewer mode this throws before delete is reached and without logging; otherwise
            // close does exactly what delete does.
            if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
            {
                throw SxException.createException(SxError.UN_AUTHORIZED);
            }
            delete();
        }
        /// <narary>
        ///  뷰를 삭제한다.
        /// </narary>
        public void delete()
        {
            SxEntSeg seg = null;
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                string[] cmd = new string[4];
                SxCom sxcom;
                sxcom = SxSys.getSxCom();

                // inf.org is kept for the fallback hit position used when no temporary point can
                // be made.
                SxInfVS inf = getInf();
                SxWindow win = getWindow();
                if (win == null)
                {
                    win = setActive();
                }
                else
                {
                    win.setActive();
                }

                // A section view is removed by a purge script that supplies two .MSG replies;
                // other kinds are picked like move and confirmed with @GO and .MSG /YES/.
                if (type == TYPE_WORK_VS)
                {
                    cmd[0] = ";KPURGE;DEL";
                    cmd[1] = ".MSG /YES / :";
                    cmd[2] = ".MSG /CAN / :";
                    cmd[3] = ";@JVEND";
                }
                else
                {
                    if (refid != 0)
                    {	// refid 가 있으면 우선 사용
                        cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWERSE;DEL @ENT @PICKID ID {0} IDEND", refid);
                    }
                    else
                    {
                        SxPos wpos = _getViewPos(ref seg);
                        if (wpos != null)
                        {
                            cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWERSE;DEL;@POS @ON S {0:D} X {1:F8} Y {2:F8} Z 0.0 ,"
                                , win.pdno, wpos.x, wpos.y);
                        }
                        else
                        {
                            cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWERSE;DEL;@HIT S {0:D} X {1:F8} Y {2:F8} Z 0.0,",
                                win.pdno, (inf.org.x + 0.1), (inf.org.y + 0.1));
                        }
                    }
                    cmd[1] = "@GO";
                    cmd[2] = ".MSG /YES/";
                    cmd[3] = ";@JVEND";
                }
                sxcom.exec(cmd, true);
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
            finally
            {
                if (seg != null)
                {
                    try
                    {
                        // The temporary point is deleted only if it is still valid after the erase
                        // command ran; otherwise cleanup matches move.
                        if (seg.isValid())
                        {
                            SxVS cur_vs = getActive();
                            seg.delete();
                            if (!getActive().isEqual(cur_vs))
                            {
                                cur_vs.setActive();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <narary>
        ///  뷰의 스케일을 변경한다.
        /// <hr>
        /// @param scale   변경하고자 하는 스케일
        /// @param move_view 최초 뷰 화면상에서의 값을 유지한다.
        /// 
        /// </narary>
        public void setScale(double scale, bool move_view)
        {
            SxEntSeg seg = null;
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                string[] cmd = new string[5];
                SxCom sxcom;
                sxcom = SxSys.getSxCom();

                // Section, discrete and local views are accepted; global views throw
                // UN_AUTHORIZED_FUNC.
                if ((type != TYPE_VIEW) && (type != TYPE_WORK_VS)
                    && (type != TYPE_LOCAL_VIEW))
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED_FUNC);
                }

                SxInfVS inf = getInf();
                SxWindow win = getWindow();
                if (win == null)
                {
                    win = setActive();
                }
                else
                {
                    win.setActive();
                }
                SxSys.clear_str(cmd);
                if (type == TYPE_WORK_VS)
                {
                    // Section views get a three-line scale script with no pick step, so move_view
                    // has no effect for them.
                    cmd[0] = ";KICNTL;DSCALE";
                    cmd[1] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);
                    cmd[2] = ";@JVEND";
                }
                else
                {
                    if (refid != 0)
                    {
                        cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWSCAL @ENT @PICKID ID {0} IDEND", refid);
                    }
                    else
                    {
                        SxPos wpos = _getViewPos(ref seg);
                        if (wpos != null)
                        {
                            cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWSCAL;@POS @ON S {0:D} X {1:F8} Y {2:F8} Z 0.0 ,"
                            , win.pdno, wpos.x, wpos.y);
                        }
                        else
                        {
                            cmd[0] = string.Format(CultureInfo.InvariantCulture, ";VWSCAL;@HIT S {0:D} X {1:F8} Y {2:F8} Z 0.0 ,"
                                , win.pdno, (inf.org.x + 0.1), (inf.org.y + 0.1));
                        }
                    }
                    // Only TYPE_VIEW adds ;SCALE1 or ;SCALE2 depending on move_view; for local
                    // views cmd[1] is not set and move_view has no effect.
                    if (type == TYPE_VIEW)
                    {
                        if (move_view)
                        {
                            cmd[1] = ";SCALE1";
                        }
                        else
                        {
                            cmd[1] = ";SCALE2";
                        }
                    }
                    // The scale is sent with eight decimals, so 0.5 becomes .SCL 0.50000000.
                    cmd[2] = string.Format(CultureInfo.InvariantCulture, ".SCL {0:F8} :", scale);
                    cmd[3] = ";@JVEND";
                }
                sxcom.exec(cmd, false);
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
            finally
            {
                if (seg != null)
                {
                    try
                    {
                        SxVS cur_vs = getActive();
                        seg.delete();
                        if (!getActive().isEqual(cur_vs))
                        {
                            cur_vs.setActive();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        //	[임시 함수]
        //	뷰의 번호를 참조한다.
        //	이 black list 함수는 버전이 변경되면 인터페이스가 변경될 수 있음.
        /// <narary>
        ///  표준 뷰의 뷰 명을 참조하는 blacklist 함수.\n
        ///  
        /// </narary>
        /// <param name="viewtype">표준 뷰의 뷰 타입</param>
        /// <returns>뷰 명</returns>
        public static string getViewName(int viewtype)
        {
            try
            {
                string name = null;
                // Maps each standard view number to a fixed name string without contacting the
                // server; VIEW_FRONT (2) gives "!XY", and any value outside 1 to 6 throws
                // INVALID_PARM.
                switch (viewtype)
                {
                    case VIEW_FRONT:	// 정면도
                        name = "!XY";
                        break;
                    case VIEW_BACK:		// 뒷면도
                        name = "!X-Y";
                        break;
                    case VIEW_TOP:	// 평면도
                        name = "!-XZ";
                        break;
                    case VIEW_BOTTOM:	// 하면도
                        name = "!XZ";
                        break;
                    case VIEW_LEFT:	// 좌측면도
                        name = "!-YZ";
                        break;
                    case VIEW_RIGHT:   // 우측면도
                        name = "!YZ";
                        break;
                    default:
                        throw SxException.createException(SxError.INVALID_PARM);
                }
                return name;
            }
            catch (Exception e)
            {
                // A single general handler covers the INVALID_PARM thrown above, which is logged
                // and rethrown.
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <narary>
        ///  현재 가동 상태인 뷰를 참조한다.
        ///  
        /// </narary>
        /// <returns>뷰 객체</returns>
        public static SxVS getActive()
        {
            try
            {
                SxInfSys inf;
                // Reads active_vs from the system information snapshot; if SxSys.getInf returns
                // null, the result is null, so callers must handle a missing active view.
                inf = SxSys.getInf();
                if (inf != null)
                {
                    return inf.active_vs;
                }
                else
                {
                    return null;
                }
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

        /// <narary>
        /// 뷰가 유효한지 체크한다.
        /// </narary>
        /// <returns>true/false</returns>
        public bool isValid()
        {
            bool result = false;
            try
            {
                // Valid means the server returns information for this model and view id and its
                // type equals the cached type; any exception, including a failed query, becomes
                // false without logging.
                SxInfVS inf = getInf();
                if ((inf != null) && (inf.type == type))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <narary>
        /// 드래프트 라인을 모두 삭제함.
        /// 뷰를 닫으면 해당 뷰에 속한 드래프트 라인은 자동으로 삭제됨.
        /// 본 함수는 가동 중인 뷰의 드래프트 라인을 모두 삭제함.
        /// </narary>
        public void deleteDraftLine()
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }

                string[] cmd = new string[3];
                SxCom sxcom = SxSys.getSxCom();

                // Requires a view from SxSys.getInputVS (NON_EXIST_VS if none); the script names
                // no model or view, and this object's ids are not used.
                if (SxSys.getInputVS() == null)
                {
                    throw SxException.createException(SxError.NON_EXIST_VS);
                }


                SxSys.clear_str(cmd);
                cmd[0] = string.Format(CultureInfo.InvariantCulture, ";GXDMY;DRAFT;DFDEL");
                cmd[1] = "@GO";
                cmd[2] = ";@JVEND";
                sxcom.exec(cmd, false);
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

        /// <narary>
        /// 뷰의 범위 내에서 지정한 사각 영역 및 경사를 가진 뷰로부터 객체를 추출한다.
        /// 범용 좌표계의 기준면에 대하여 평행한 면에서 추출한다.
        /// </narary>
        /// <param name="p1">사각형의 한 쪽 꼭짓점</param>
        /// <param name="p2">반대편 꼭짓점. p1 과의 관계는 대각선이 됨.</param>
        /// <param name="part">부품 삭제 명령을 수행할 경우 하위 객체도 대상으로 함</param>
        /// <param name="cross">사각 영역의 선택 모드(걸친 것도 추출/걸친것과 포함된 것만 추출</param>
        /// <returns>추출한 객체 점 데이터 목록</returns>
        public SxEnt[] getEntList(SxPos p1, SxPos p2, bool part, bool cross)
        {
            try
            {
                SxCom sxcom = SxSys.getSxCom();

                // At most eight of the ten slots are filled: two optional mode switches plus six
                // fixed lines.
                string[] cmd = new string[10];
                int index = 0;
                SxInfSys sys = SxSys.getInf();
                // Activating this view also supplies the window number win.No used for both corner
                // points.
                SxWindow win = setActive();

                // The crossing mode is switched only when it differs from the system's current
                // setting and is switched back after the query; sys.cross false with cross true
                // sends @SWIN WON before and @SWIN WIS after.
                if (sys.cross != cross)
                {
                    if (cross)
                    {
                        cmd[index++] = "@SWIN WON";
                    }
                    else
                    {
                        cmd[index++] = "@SWIN WIS";
                    }
                }
                cmd[index++] = ";JVENTS";
                if (part)
                {
                    // part true selects .KIND 1, which also takes objects inside parts; false
                    // selects .KIND 0.
                    cmd[index++] = ".KIND 1 :";
                }
                else
                {
                    cmd[index++] = ".KIND 0 :";
                }
                cmd[index++] = "@WIN";
                // p1 and p2 are opposite corners of the rectangle, each sent at z 0 in window
                // win.No with eight decimals.
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, "S {0} X {1:F8} Y {2:F8} Z 0 ,",
                    win.No, p1.x, p1.y);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, "S {0} X {1:F8} Y {2:F8} Z 0 ,",
                    win.No, p2.x, p2.y);
                cmd[index++] = "@GO;GXDMY";
                if (sys.cross != cross)
                {
                    if (sys.cross)
                    {
                        cmd[index++] = "@SWIN WON";
                    }
                    else
                    {
                        cmd[index++] = "@SWIN WIS";
                    }
                }
                sxcom.exec(cmd, true, false);
                return sxcom.getEntList();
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

        /// <narary>
        ///  국소 뷰를 새로운 좌표계 상에 배치한다.
        /// <hr>
        /// @param org   원점 값
        /// @param zvec  z 방향벡터
        /// @param xvec  x 방향벡터
        /// 
        /// </narary>
        public void setCoord(SxPos org, SxVec zvec, SxVec xvec)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }

                string[] cmd = new string[15];
                SxCom sxcom = SxSys.getSxCom();

                int index = 0;
                int mode = 0;
                SxVec modx = new SxVec();
                SxVec modz = new SxVec();
                SxPos modp = new SxPos();

                // Only local views accept a new coordinate system; other kinds throw
                // NON_LOCAL_VIEW.
                if (type != TYPE_LOCAL_VIEW)
                {
                    throw SxException.createException(SxError.NON_LOCAL_VIEW);
                }
                // Axes count only when both vectors are given, and a single vector is ignored.
                // After normalizing, a dot product above 1e-08 in absolute value throws
                // NON_PERPEN_VECTOR.
                if ((xvec != null) && (zvec != null))
                {
                    mode = 2;
                    modx = new SxVec(xvec);
                    modz = new SxVec(zvec);
                    modx.normalize();
                    modz.normalize();
                    if (System.Math.Abs(SxVec.dot(modx, modz)) > 1e-08)
                    {	//수직성 확인
                        throw SxException.createException(SxError.NON_PERPEN_VECTOR);
                    }
                }
                if (org != null)
                {
                    // mode records what was supplied: 1 is origin only, 2 is axes only and 3 is
                    // both. An origin with no vectors gives 1, and 0 means nothing usable, which
                    // throws INVALID_PARM.
                    mode++;
                    modp = new SxPos(org);
                }
                if (mode == 0)
                {
                    throw SxException.createException(SxError.INVALID_PARM);
                }
                // Every field is sent even when unsupplied, using the default-constructed SxVec or
                // SxPos values; only .MODE differs. Vectors use sixteen decimals and the origin
                // eight.
                cmd[index++] = string.Format(
                    CultureInfo.InvariantCulture, ";JVSMT .MID {0} .VWNO {1} .PLNO 0 .KIND 0 .MODE {2}", model_id, vsno, mode);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}", modz.x);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}", modz.y);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}", modz.z);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}", modx.x);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}", modx.y);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}", modx.z);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}", modp.x);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}", modp.y);
                cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}", modp.z);
                cmd[index++] = ":";
                cmd[index++] = ";@JVEND";
                sxcom.exec(cmd, true);
            }

            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException(SxError.INVALID_PARM);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <narary>
        /// 하나 이상의 국소 뷰를 새로운 좌표계 상에 배치한다.
        /// </narary>
        /// <param name="parmlist">각 국소 뷰에 넘겨줄 파라메터 목록</param>
        public static void setCoord(SxParmVSCoord[] parmlist)
        {
            try
            {
                if ((SxSys.isViewer() == 1) && SxSys.check_viewer)
                {
                    throw SxException.createException(SxError.UN_AUTHORIZED);
                }
                // After the viewer check, a null list returns without sending anything.
                if (parmlist == null)
                {
                    return;
                }

                SxParmVSCoord parm = null;

                // Each entry writes at most eleven lines (header, nine fields, colon), plus the
                // opening ;JVSMTS and closing ;@JVEND; three entries allocate 38 slots and use at
                // most 35.
                string[] cmd = new string[parmlist.Length * 12 + 2];
                SxCom sxcom = SxSys.getSxCom();
                bool check_err = false;

                int mode = 0;
                int index = 0;
                SxVec modx = new SxVec();
                SxVec modz = new SxVec();
                SxPos modp = new SxPos();

                cmd[index++] = ";JVSMTS";
                for (int i = 0; i < parmlist.Length; i++)
                {
                    mode = 0;
                    parm = parmlist[i];
                    // Null entries, null views, non-local views and views that fail isValid are
                    // skipped silently; isValid costs a server query per entry.
                    if ((parm == null) || (parm.vs == null)
                           || (parm.vs.type != TYPE_LOCAL_VIEW) || (!parm.vs.isValid()))
                    {
                        continue;
                    }
                    if ((parm.xvec != null) && (parm.zvec != null))
                    {
                        mode = 2;
                        modx = new SxVec(parm.xvec);
                        modz = new SxVec(parm.zvec);
                        modx.normalize();
                        modz.normalize();
                        // A non-perpendicular pair skips only that entry and sets check_err; the
                        // other entries are still sent, and NON_PERPEN_VECTOR is thrown only after
                        // exec.
                        if (System.Math.Abs(SxVec.dot(modx, modz)) > 1e-08)
                        {   //수직성 확인
                            check_err = true;
                            continue;
                        }
                    }
                    if (parm.org != null)
                    {
                        mode++;
                        modp = new SxPos(parm.org);
                    }
                    // An entry with neither an origin nor both vectors is skipped silently,
                    // whereas the single-view overload throws INVALID_PARM in that case.
                    if (mode > 0)
                    {
                        cmd[index++] = string.Format(
                            CultureInfo.InvariantCulture, ".MID {0} .VWNO {1} .PLNO 0 .KIND 0 .MODE {2}",
                            parm.vs.model_id, parm.vs.vsno, mode);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECX {0:F16}", modz.x);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECY {0:F16}", modz.y);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ZVECZ {0:F16}", modz.z);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECX {0:F16}", modx.x);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECY {0:F16}", modx.y);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".XVECZ {0:F16}", modx.z);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGX {0:F8}", modp.x);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGY {0:F8}", modp.y);
                        cmd[index++] = string.Format(CultureInfo.InvariantCulture, ".ORGZ {0:F8}", modp.z);
                        cmd[index++] = ":";
                    }
                }
                // index is 1 after ;JVSMTS, so a value above 1 means at least one entry was
                // written; otherwise no script is sent.
                if (index > 1)
                {
                    cmd[index++] = ";@JVEND";
                    sxcom.exec(cmd, true);
                }
                if (check_err)
                {
                    throw SxException.createException(SxError.NON_PERPEN_VECTOR);
                }
            }

            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException(SxError.INVALID_PARM);
            }
            catch (Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
    }
}
