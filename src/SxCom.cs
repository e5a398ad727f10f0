/*
 * Sends command text to a CAD process over TCP and keeps the reply's results for the caller to
 * read. Every exec call starts by clearing all result fields. It then opens a fresh connection
 * through connect, writes a header and the command lines as UTF-16 text ending in "SxMsg_End", and
 * hands the same stream to parseXML. The connection is closed in a finally block, so the getters
 * afterwards return copies, or in some cases the stored objects, of what the last exec left
 * behind. getServByName can read a port for "sxnet" from the Windows services file, and setTCP
 * changes the host and port and checks them by connecting once.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Xml.XPath;
using System.Net.Sockets;
using System.Threading;

namespace sxnet
{
    partial class SxCom
    {
        /// <summary>
        /// Numeric kind codes. Each Japanese comment that follows a constant labels the constant
        /// just above it.
        /// </summary>
        private const int KIND_SEG   = 0 ;
        private const int KIND_RPART = 1 ;
        // リピート部品パーツ
        private const int KIND_GRP   = 2 ;
        // グループ部品パーツ
        private const int KIND_REFER = 3 ;
        // 参照部品パーツ
        private const int KIND_PART  = 6 ;
        // 通常部品

        private bool debug = false;
        /// <summary>
        /// Connection for the request in progress. It is created in connect, and exec's finally
        /// block closes it and resets it to null, so it is only non-null during an exec call.
        /// </summary>
        public SxTcpClient client = null;
        /// <summary>
        /// Stream of the current client. exec writes the request to it, parseXML reads the reply
        /// from it, and cancel may write to it while it is set.
        /// </summary>
        public NetworkStream stream = null;

        private double version;
        /// <summary>
        /// This field and those below it, down to inf_purchasedlist, hold the results of one
        /// request. exec resets each one to null, 0 or false before sending, then calls parseXML,
        /// and the getters read them afterwards, so they only ever describe the latest exec call.
        /// </summary>
        private SxPos pos;
        private SxObjArray pos_list;
        private SxVec vec;
        private SxObjArray vec_list;
        private SxPose pose;
        private SxEnt ent;
        private SxEntx entx;
        private SxInfEnt entinf;
        private SxBox box;
        private SxObjArray box_list;
        private SxObjArray entlist;
        /// <summary>
        /// If this is non-null after parseXML returns, exec throws it. Its debug print reads
        /// ircode[0] to ircode[2], so ircode is expected to hold at least three entries.
        /// </summary>
        private SxException sx_err;
        private string sx_string;
        private SxObjArray sx_string_list;
        private SxObjArray entinf_list;
        private SxObjArray geom_list;
        private SxFileMachinePartInf machine_part_inf;
        private SxFace face;
        private SxObjArray face_list;
        private SxEdge edge;
        private SxObjArray edge_list;
        private SxObjArray inf_num_parts_list;
        private SxObjArray inf_num_balloons_list;
        private SxObjArray inf_num_ents_list;
        /// <summary>
        /// Counters reset to zero by exec together with the result fields.
        /// </summary>
        private int mpi_cnt;
        private int mpi_var_cnt;
        private SxInfSys inf_sys;
        private SxModel model;
        private SxWindow pd;
        private SxObjArray model_list;
        private SxObjArray pd_list;
        private SxVS vs;
        private SxWF wf;
        private SxAsmPlane asmplane;
        private SxObjArray vs_list;
        private SxObjArray wf_list;
        private SxObjArray asmplane_list;
        private SxInfMaterial mat;
        private SxObjArray mat_list;
        private SxInfModel inf_model;
        private SxInfWindow inf_pd;
        private SxObjArray inf_pd_list;
        private SxInfLayer inf_layer;
        private SxObjArray inf_layer_list;
        private SxInfWF inf_wf;
        private SxInfVS inf_vs;
        private SxInfAsmPlane inf_asmplane;
        private SxObjArray inf_asmplanelist;
        private SxInfCollision inf_collision;
        private SxObjArray inf_collisionlist;
        private SxInfCollision2 inf_collision2;
        private SxPosWindow scpos;
        private SxObjArray scpos_list;
        private SxPosMDI mdi_pos;
        private SxObjArray mdi_pos_list;
        private SxInfPrint inf_print;
        private SxObjArray inf_print_list;
        private SxGeom geom_face;
        private SxGeom geom_edge;
        private SxGeom geom_draft;
        private SxInfPlot inf_defplot;
        private SxInfPlot inf_plot;
        private SxObjArray inf_plot_list;
        private SxInfPart inf_part;
        private SxObjArray inf_part_list;
        private SxInfRPart inf_rpart;
        private SxObjArray inf_rpart_list;
        private SxInfGrp inf_grp;
        private SxObjArray inf_grp_list;
        private SxInfRefer inf_ref;
        private SxObjArray inf_ref_list;
        private SxInfFile inf_file;
        private SxInf3DParam inf_3dparam;
        private SxObjArray inf_3dparam_list;
        private SxInfMass inf_mass;
        private SxInfMoment inf_moment;
        /// <summary>
        /// Reset to zero by exec with the other mass and moment results.
        /// </summary>
        private int inf_moment_cnt;
        private SxObjArray inf_mass_list;
        private SxInfDist inf_dist;
        private bool b_value;
        private SxObjArray b_value_list;
        private int i_value;
        private SxObjArray i_value_list;
        private double d_value;
        private SxObjArray d_value_list;
        private SxDimValueAtr dimvalue_attr;
        private SxDimLineAtr dimline_attr;
        private SxDraftAtr draft_atr;
        private SxDraftAtrText draft_atr_text;
        private SxObjArray draft_atr_text_list;
        private SxDraftAtrGeneral draft_atr_general;
        private SxDraftAtrWord draft_atr_word;
        private SxDraftAtrNotation draft_atr_notation;
        private SxDraftAtrSmark draft_atr_smark;
        private SxDraftAtrBalloon draft_atr_balloon;
        private SxDraftAtrWeld draft_atr_weld;
        private SxDraftAtrGeoTol draft_atr_geotol;
        private SxDraftAtrDimForm draft_atr_dimform;
        private SxDraftAtrAppDim draft_atr_appdim;
        private SxInfSearchEntType inf_search_ent;
        private SxInfSearchColor inf_search_color;
        private SxInfSearchLineStyle inf_search_line_style;
        private SxInfSearchLineWidth inf_search_line_width;
        private SxGeomTol.TolFrame geom_tol_frame;
        private SxObjArray geom_tol_frame_list;
        private SxGeomLeadLine geom_leadline;
        private SxObjArray geom_leadline_list;
        private SxGeomWeld geom_weld;
        private SxGeomTol geom_tol;
        private SxGeomTolDatum geom_detamu;
        private SxGeomText geom_text;
        private SxGeomLabel geom_label;
        private SxGeomBalloon geom_balloon;
        private SxGeomSmark geom_smark;
        private SxGeomDelta geom_delta;
        private SxGeomArrowView geom_arrowview;
        private SxGeomCutLine geom_cutline;
        private SxInfSelect inf_select;
        private int n_ball;
        private SxInfHole inf_hole;
        private SxObjArray inf_hole_list;
        private SxInfHole.Param inf_hole_param;
        private SxObjArray inf_hole_param_list;
        private SxInfMachinedSurface inf_face;
        private SxObjArray inf_face_list;
        private SxInfMachinedSurface.Param inf_face_param;
        private SxObjArray inf_face_param_list;
        private SxInfPartTree inf_parttree;
        private SxInfPartTree parent_parttree;
        private SxInfPartTree work_parttree;
        private SxInfFileModel.Inf2 inf_file2;
        private SxObjArray inf_file2_list;
        private SxMatrix3 matrix3;
        private SxObjArray matrix3_list;
        /// <summary>
        /// Reset to zero at the start of every exec.
        /// </summary>
        private int count;
        private SxInfPurchased inf_purchased;
        private SxObjArray inf_purchasedlist;

        /// <summary>
        /// Target host and port used by connect. setTCP replaces both.
        /// </summary>
        private string server = default_server;
        private int port = default_port ;
        /// <summary>
        /// When true, a failed connect shows a message box before it rethrows. When false, it only
        /// rethrows.
        /// </summary>
        private bool disp_msg = true;
        /// <summary>
        /// Chooses whether exec and cancel send "license=ON" or "license=OFF" as the first header
        /// line.
        /// </summary>
        private bool license = true;

        /// <summary>
        /// Scans the Windows services file line by line for a line whose first token is exactly
        /// "sxnet", and returns the first later token on that line that parses as an int. For
        /// example, "sxnet 5000/tcp # x" splits into "sxnet", "5000", "tcp"…, and the method
        /// returns 5000. If no such line exists, or the file can't be read, it returns
        /// default_port.
        /// </summary>
        private int getServByName()
            {
                int dflp = default_port;
                try
                {
                    string line = null;
                    StreamReader sr = new StreamReader
                        (Environment.GetEnvironmentVariable("windir")+
                         "\\System32\\drivers\\etc\\services");
                    // The line is split on NUL, space, tab, newline and '/'. Runs of separators
                    // produce empty tokens, which are skipped below.
                    char[] sep = new char[]{'\0',' ','\t','\n','/'};
                    int flg=0;
                    string[] parsed;
                    while((line=sr.ReadLine())!=null)
                    {
                        parsed = line.Split(sep);
                        foreach (string s in parsed)
                        {
                            // flg 0 means the first token of the line is being checked, flg 1
                            // means "sxnet" matched and a number is wanted, and flg 2 means a port
                            // was found.
                            if (flg==0)
                            {
                                if (s=="sxnet")
                                {
                                    flg = 1;
                                }
                                else
                                {
                                    // The first token is not "sxnet", so the rest of the line is
                                    // skipped. A line that starts with a separator has "" as its
                                    // first token and is skipped this way too.
                                    break;
                                }
                            }
                            else
                            {
                                // ' 'か'\n'だった場合は、距離を詰めておく
                                try
                                {
                                    // Empty tokens from consecutive separators are skipped. A
                                    // non-empty token that isn't a number, such as "tcp", makes
                                    // Int32.Parse throw; the exception is swallowed and the scan
                                    // goes on to the next token.
                                    if (s!="")
                                    {
                                        // ' 'か'\n'以外なら、ポート番号として取得
                                        dflp = Int32.Parse(s);
                                        // flg 2 stops the token loop here and the line loop just
                                        // below, so only the first matching line counts.
                                        flg = 2;
                                        break;
                                    }
                                }
                                catch (Exception e1)
                                {
                                    if (debug)
                                    {
                                        Console.WriteLine(e1.Message);
                                        Console.WriteLine(e1.StackTrace);
                                    }
                                }
                                // '/' 又は' 'の時の処理、
                                //ここまで来たら"sxnet xxx/tcp"の配列が入っているので、
                                // break せずにそのまま for を続行する。
                            }
                        }
                        if (flg == 2)
                        {
                           break;
                        }
                        // The state is reset for the next line, so a "sxnet" line without a number
                        // does not carry over.
                        flg = 0;
                    }
                    sr.Close();
                }
                catch (Exception e0)
                {
                    if (debug)
                    {
                        Console.WriteLine(e0.Message);
                        Console.WriteLine(e0.StackTrace);
                    }
                    // Any failure opening or reading the file, for example when windir is unset,
                    // falls back to default_port.
                    dflp = default_port;
                }
                if (debug) {
                    Console.WriteLine(dflp);
                }
                return dflp;
            }

            /// <summary>
            /// Controls whether a failed connect shows a message box. The failure is rethrown
            /// either way.
            /// </summary>
            public bool Disp_msg {
                get {
                    return disp_msg;
                }
                set {
                    disp_msg = value;
                }
            }

        // 接続確立
        private void connect()
            {
                try
                {
                    // Any earlier client is closed first and close errors are ignored, so each
                    // connect starts from a fresh connection.
                    if (client != null)
                    {
                        try
                        {
                            client.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    client = null;
                    stream = null;
                    // Opens a new client to server:port and takes its stream. Both fields are set
                    // only if neither call throws.
                    client = new
                             SxTcpClient(server,port);
                    stream = client.GetStream();
                }
                catch (Exception e) {
                    // Retries up to 20000 times, sleeping 1 ms before each attempt, but only while
                    // the latest exception is a SocketException with ErrorCode 10048. Any other
                    // exception ends the loop at once, and a successful attempt breaks out with
                    // client and stream set.
                    for (int i=0; i<20000; i++)
                    {
                        if (!(e is SocketException) ||
                            ((SocketException)e).ErrorCode != 10048)
                        {
                            break;
                        }
                        try {
                            Thread.Sleep(1);
                            client = new SxTcpClient(server,port);
                            stream = client.GetStream();
                            break;
                        } catch (Exception f) {
                            // The newest failure replaces e, so the report and the rethrow below
                            // describe the last attempt rather than the first.
                            e = f;
                            try
                            {
                                if (client != null)
                                {
                                    client.Close();
                                }
                            }
                            catch (Exception) {
                            }
                            client = null;
                        }
                    }
                    // Reached when every attempt failed. A report is built with the port, the
                    // services file path taken from windir, and the exception message and stack
                    // trace; it is shown if disp_msg is set, and then the exception is rethrown.
                    if (client == null||stream == null)
                    {
                        if (debug)
                        {
                            Console.WriteLine(e.Message);
                        }
                        string ss =
                            Environment.GetEnvironmentVariable("windir");
                        string s;
                        // When SxSys.getLanguage() returns 1 the report is in Japanese; any other
                        // value gives English.
                        if (SxSys.getLanguage()==1) {
                          s = "CADとの通信接続ができません。\n";
                          s += "CADが起動していない、又は、他のプロ"+
                               "セスと通信中の場合は、\n";
                          s += "CADの起動を確認後、しばらく待って、"+
                               "操作をやり直して下さい。\n";
                          s += "必ず通信接続に失敗する場合は、初期化"+
                               "に指定したポート番号("+port+")が、\n";
                          s += ss + "\\System32\\drivers\\etc" +
                               "\\servicesファイル\n";
                          s += "で定義された、sxnetのポート番号"+
                               "と異なっている可能性があります。\n";
                          s += "同ファイルのポート番号と、指定ポート"+
                               "番号が一致している事を確認して下さい。\n";
                          s += "WindowsXP等のFireWall機能を使用して"+
                               "いる場合は、指定ポート番号の\n";
                          s += "通信が許可されている事を確認して下さい。\n";
                          s += "System Information\n";
                          s += e.Message+"\n";
                          s += e.StackTrace+"\n";
                        }
                        else
                        {
                          s = "Can't connect to CAD. \n";
                          s += "If the CAD is not started or connecting"+
                               " another process, \n";
                          s += "after starting the CAD, wait then repeat"+
                               " the operation. \n";
                          s += "If connection fails every time, the port"+
                               " number ("+port+") set in the \n";
                          s += ss + "\\System32\\drivers\\etc" +
                               "\\services file \n";
                          s += "is set for a different sxnet port"+
                               " number. \n";
                          s += "Check the port number in the file and"+
                               " specified port number are the same. \n";
                          s += "When using a WindowsXP firewall, etc."+
                               " make sure that the set \n";
                          s += "Check if transmission permission held. \n";
                          s += "System Information\n";
                          s += e.Message+"\n";
                          s += e.StackTrace+"\n";
                        }
                        // For socket failures, the numeric ErrorCode is added to the report.
                        if (e is SocketException)
                        {
                            SocketException se=(SocketException) e;
                            s += "SocketErrCode = "+se.ErrorCode+"\n";
                        }
                        string caption;
                        if (SxSys.getLanguage()==1) {
                          caption = "CADとの通信接続不可";
                        }
                        else
                        {
                          caption = "Cannot send to CAD ";
                        }
                        if (disp_msg)
                        {
                            System.Windows.Forms.MessageBox.Show(s,caption);
                        }
                        // Partial connection state is cleared. The finally block sets client and
                        // stream to null even if Close throws.
                        if (client!=null)
                        {
                            try
                            {
                                client.Close();
                                client = null;
                                stream = null;
                            }
                            catch(Exception)
                            {
                            }
                            finally
                            {
                                client = null;
                                stream = null;
                            }
                        }
                        // Rethrows the last exception. exec's finally block then runs with client
                        // already set to null.
                        throw e;
                    }
                }
            }

            /// <summary>
            /// Stores the new host and port, then uses connect as a reachability check: connect
            /// throws, and may show the message box, if the target can't be reached. On success the
            /// connection is closed again at once, because exec opens its own connection per call.
            /// </summary>
            public void setTCP(string hostname, int portno)
            {
                server = hostname;
                port   = portno;
                connect();
                if (stream != null) {
                    stream.Close();
                    stream = null;
                }
                if (client != null) {
                    client.Close();
                    client = null;
                }
            }

            public bool DontAddGxdmy {
                get {
                    return dont_add_gxdmy;
                }
                set {
                    dont_add_gxdmy = value;
                }
            }
            internal bool dont_add_gxdmy = false;

            public bool License {
                get {
                    return license;
                }
                set {
                    license = value;
                }
            }
            /// <summary>
            /// Sends "license=…\nmode=CANCEL" followed by a NUL, encoded as UTF-16. It does this
            /// only while a connection is open (in the shown code, between connect and the end of
            /// exec) and only if no reply data is waiting to be read on the stream.
            /// </summary>
            public void cancel()
            {
                    if (client != null && stream != null)
                    {
                        string xmlbuf;
                        if (license) {
                            xmlbuf = "license=ON\n";
                        } else {
                            xmlbuf = "license=OFF\n";
                        }
                        xmlbuf += "mode=CANCEL\0";
                        byte[] bytes = Encoding.Unicode.GetBytes(xmlbuf);
                        if (!stream.DataAvailable)
                        {
                            stream.Write(bytes,0,bytes.Length);
                        }
                    }
            }
            /// <summary>
            /// Picks macro mode when the array has more than five slots, counting null and empty
            /// ones. For example, 6 slots give macro mode even if only 2 hold text.
            /// </summary>
            public void exec(string[] str)
            {
                bool is_macro = false;

                if (str.Length >5)
                {
                    is_macro = true ;
                }
                exec(str,is_macro);
            }
            /// <summary>
            /// Defaults ret_ent to true.
            /// </summary>
            public void exec(string[] str,bool is_macro)
            {
                exec(str ,is_macro ,true);
            }
            /// <summary>
            /// Defaults execver to 0, which means no "%execver" line is sent, and sync to true.
            /// </summary>
            public void exec(string[] str,bool is_macro,bool ret_ent)
            {
                exec(str,is_macro,ret_ent,0,true);
            }
            /// <summary>
            /// Sends one request and waits for its reply. The steps are: clear the results,
            /// connect, build the header, send the lines in chunks, add the terminator, parse the
            /// reply, and throw sx_err if it was set. The connection is always closed at the end,
            /// even when connect, a write or the parse throws.
            /// </summary>
            public void exec(string[] str,bool is_macro,bool ret_ent,int execver,bool sync)
            {
                byte[] bytes = null;
                StringBuilder buf =new StringBuilder();
                try
                {
                    // Clears every result field so that nothing from a previous call survives.
                    // Without this, a getter could return data from an earlier reply that the
                    // current one did not contain.
                    pos          = null;
                    pos_list     = null;
                    vec          = null;
                    vec_list     = null;
                    pose         = null;
                    ent          = null;
                    entx         = null;
                    entinf       = null;
                    box          = null;
                    box_list     = null;
                    entlist      = null;
                    sx_err       = null;
                    sx_string    = null;
                    sx_string_list = null;
                    machine_part_inf = null;
                    inf_num_parts_list      = null;
                    inf_num_balloons_list = null;
                    inf_num_ents_list = null;
                    face = null;
                    face_list = null;
                    edge = null;
                    edge_list = null;
                    mpi_cnt      = 0;
                    mpi_var_cnt  = 0;
                    inf_sys  = null;
                    model    = null;
                    pd       = null;
                    vs       = null;
                    wf       = null;
                    asmplane = null;
                    model_list    = null;
                    pd_list       = null;
                    vs_list       = null;
                    wf_list       = null;
                    asmplane_list = null;
                    mat           = null;
                    mat_list      = null;
                    inf_model     = null;
                    inf_pd        = null;
                    inf_pd_list   = null;
                    inf_layer     = null;
                    inf_layer_list = null;
                    inf_wf        = null;
                    inf_vs        = null;
                    inf_asmplane  = null;
                    inf_asmplanelist    = null;
                    inf_collision = null;
                    inf_collisionlist  = null;
                    inf_collision2 = null;
                    scpos       = null;
                    scpos_list  = null;
                    mdi_pos     = null;
                    mdi_pos_list  = null;
                    inf_print   = null;
                    inf_print_list   = null;
                    geom_face   = null;
                    geom_edge   = null;
                    geom_draft  = null;
                    inf_defplot = null;
                    inf_plot    = null;
                    inf_plot_list = null;
                    inf_part = null;
                    inf_part_list = null;
                    inf_rpart = null;
                    inf_rpart_list = null;
                    inf_grp = null;
                    inf_grp_list = null;
                    inf_ref = null;
                    inf_ref_list = null;
                    inf_file = null;
                    b_value = false;
                    b_value_list = null;
                    i_value = 0;
                    i_value_list = null;
                    d_value = 0;
                    d_value_list = null;
                    inf_3dparam = null;
                    inf_3dparam_list = null;
                    inf_mass = null;
                    inf_moment = null;
                    inf_moment_cnt = 0;
                    inf_mass_list = null;
                    inf_dist = null;
                    dimvalue_attr = null;
                    dimline_attr = null;
                    draft_atr = null;
                    draft_atr_text = null;
                    draft_atr_text_list = null;
                    draft_atr_general = null;
                    draft_atr_word = null;
                    draft_atr_notation = null;
                    draft_atr_smark = null;
                    draft_atr_balloon = null;
                    draft_atr_weld = null;
                    draft_atr_geotol = null;
                    draft_atr_dimform = null;
                    draft_atr_appdim = null;
                    inf_search_ent = null;
                    inf_search_color = null;
                    inf_search_line_style = null;
                    inf_search_line_width = null;
                    geom_tol_frame = null;
                    geom_tol_frame_list = null;
                    geom_leadline = null;
                    geom_leadline_list = null;
                    geom_weld = null;
                    geom_tol = null;
                    geom_detamu = null;
                    geom_text = null;
                    geom_label = null;
                    geom_balloon = null;
                    geom_smark = null;
                    geom_delta = null;
                    geom_arrowview = null;
                    geom_cutline = null;
                    inf_select = null;
                    n_ball = 0;
                    inf_hole = null;
                    inf_hole_list = null;
                    inf_hole_param = null;
                    inf_hole_param_list = null;
                    inf_face = null;
                    inf_face_list = null;
                    inf_face_param = null;
                    inf_face_param_list = null;
                    entinf_list = null;
                    geom_list = null;
                    inf_parttree = null;
                    parent_parttree = null;
                    work_parttree = null;
                    inf_file2 = null;
                    inf_file2_list = null;
                    matrix3 = null;
                    matrix3_list = null;
                    count = 0;
                    inf_purchased = null;
                    inf_purchasedlist = null;
                    // Throws if no connection can be made. The finally block below still runs.
                    connect();

                    // Even without is_macro, the request becomes a macro when more than five
                    // entries are non-null and non-empty. For example, 7 slots with 6 filled gives
                    // macro mode, while 8 slots with 4 filled stays in command mode.
                    bool tf = is_macro;

                    if (!tf)
                    {
                        int cntM=0;
                        for (int i=0;i<str.Length;i++)
                        {
                            if (str[i]!=null && !str[i].Equals(""))
                            {
                                cntM++;
                            }
                        }
                        if (cntM>5)
                        {
                            tf = true;
                        }
                    }
                    // The header always comes first. A typical one is
                    // "license=ON\nmode=MACRO,NODISP\nret_ent=ON\n", followed by "%execver=N\n"
                    // only when execver is above 0.
                    if (license) {
                        buf.Append("license=ON\n");
                    } else {
                        buf.Append("license=OFF\n");
                    }
                        if (tf) {
                            if (dont_add_gxdmy) {
                                buf.Append("mode=MACRO");
                            } else {
                                buf.Append("mode=MACRO,NODISP");
                            }
                        } else {
                            buf.Append("mode=COMMAND");
                        }
                        buf.Append("\n");
                    if (ret_ent)
                    {
                        buf.Append("ret_ent=ON\n");
                    }
                    else
                    {
                        buf.Append("ret_ent=OFF\n");
                    }
                    if (execver > 0)
                    {
                        buf.Append("%execver=" + execver + "\n");
                    }
                    // Null and empty entries are not sent. Each non-empty entry is sent as one
                    // line ending in '\n'.
                    for (int i = 0; i < str.Length; i++) {
                        if (str[i] != null) {
                            if (str[i].Length>0)
                            {
                                // Unless dont_add_gxdmy is set, a line containing "@JVEND" (found
                                // by a case-insensitive search) gets a GXDMY command inserted
                                // before it. For example, "A;@JVEND" becomes "A;GXDMY;@JVEND" and
                                // "A@JVEND" becomes "A;GXDMY;@JVEND". The change is written back
                                // into the caller's array.
                                if (dont_add_gxdmy == false && str[i].IndexOf("@JVEND", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                {
                                    if (str[i].IndexOf(";@JVEND", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                    {
                                        str[i] = str[i].Replace(";@JVEND", ";GXDMY;@JVEND");
                                    }
                                    else
                                    {
                                        str[i] = str[i].Replace("@JVEND", ";GXDMY;@JVEND");
                                    }
                                }
                                buf.Append(str[i]+"\n");
                            }
                            // After every 1000th index (i = 999, 1999, …) that is not null, the
                            // text buffered so far is written and the buffer cleared, so large
                            // requests are streamed in pieces. The header goes out with the first
                            // piece.
                            if ((i+1) % 1000 == 0)
                            {
                                if (buf.Length > 0)
                                {
                                    bytes = Encoding.Unicode.GetBytes(buf.ToString());
                                    stream.Write(bytes,0,bytes.Length);
                                    buf.Length = 0;
                                }
                            }
                        }
                    }
                    // "SxMsg_End" marks the end of the request and has no trailing newline. The
                    // remaining buffer goes out as UTF-16 little-endian bytes, like the earlier
                    // pieces.
                    buf.Append("SxMsg_End");
                    bytes  = Encoding.Unicode.GetBytes(buf.ToString());
                    stream.Write(bytes,0,bytes.Length);
                    stream.Flush();
                    if (debug) {
                        Console.WriteLine(
                            "stream writing is completed.");
                        Console.WriteLine("-- written text --");
                        Console.Write(buf.ToString());
                        Console.WriteLine("--");
                    }
                    // The one-shot flag is cleared after sending and before parsing, so it is
                    // reset even if the reply turns out to be an error.
                    dont_add_gxdmy = false;
                    // Reads the reply from the same stream and fills the result fields, including
                    // sx_err when an error is reported.
                    parseXML(stream);
                    if ( debug )
                    {
                        Console.WriteLine(
                            "parsing XML is completed.");
                    }
                    // An error from the reply is raised as an exception here. Result fields parsed
                    // before the error are not cleared.
                    if (sx_err!=null)
                    {
                        if ( debug )
                        {
                            Console.WriteLine(sx_err.Message+
                                              ",ir="+
                                              sx_err.ircode[0]+"-"+
                                              sx_err.ircode[1]+"-"+
                                              sx_err.ircode[2]);
                        }
                        throw sx_err;
                    }
                }
                finally
                {
                    // The connection is closed on both success and failure, so no connection stays
                    // open between calls.
                    if(client!=null)
                    {
                        client.Close();
                        stream = null;
                        client = null;
                    }
                }
            }
            /// <summary>
            /// Each single-value getter returns a new copy made by the type's copy constructor, or
            /// null when the last reply did not set that value. Changing the returned object does
            /// not affect the stored result.
            /// </summary>
            public SxPos getPos()
            {
                if (pos != null) {
                    return (new SxPos(pos));
                }
                return null;
            }
            /// <summary>
            /// Returns null when the last reply held no list. Otherwise every element is copied
            /// into a new array of the same length.
            /// </summary>
            public SxPos []getPosList()
            {
                SxPos [] sp=null;
                if (pos_list==null) { return null;
                }
                sp  = new SxPos[pos_list.Length];
                for (int i=0;i<pos_list.Length;i++)
                {
                    sp[i] = new SxPos((SxPos) pos_list[i]);
                }
                return sp;
            }
            public SxPosWindow getPosWindow()
            {
                if (scpos != null) {
                    return (new SxPosWindow(scpos));
                }
                return null;
            }
            public SxPosWindow[] getPosWindowList()
            {
                if (scpos_list==null) { return null;
                }
                SxPosWindow [] sp = new SxPosWindow[scpos_list.Length];
                for (int i=0;i<scpos_list.Length;i++)
                {
                    sp[i] = new SxPosWindow((SxPosWindow)scpos_list[i]);
                }
                return sp;
            }
            public SxPosMDI getPosMDI()
            {
                if (mdi_pos != null) {
                    return (new SxPosMDI(mdi_pos));
                }
                return null;
            }
            public SxPosMDI[] getPosMDIList()
            {
                if (mdi_pos_list == null) { return null;
                }
                SxPosMDI [] sp = new SxPosMDI[mdi_pos_list.Length];
                for (int i=0;i<mdi_pos_list.Length;i++)
                {
                    sp[i] = new SxPosMDI((SxPosMDI)mdi_pos_list[i]);
                }
                return sp;
            }
            public SxVec getVec()
            {
                if (vec != null) {
                    return (new SxVec(vec));
                }
                return null;
            }
            public SxVec []getVecList()
            {
                SxVec [] sp=null;
                if (vec_list==null) { return null;
                }
                sp  = new SxVec[vec_list.Length];
                for (int i=0;i<vec_list.Length;i++)
                {
                    sp[i] = new SxVec((SxVec) vec_list[i]);
                }
                return sp;
            }
            /// <summary>
            /// SxEnt is copied through copyObject rather than a constructor.
            /// </summary>
            public SxEnt getEnt()
            {
                if (ent != null) {
                    return (ent.copyObject());
                }
                return null;
            }
            /// <summary>
            /// Null slots stay null at the same index. Every other entry is copied through
            /// copyObject.
            /// </summary>
            public SxEnt []getEntList()
            {
                if (entlist == null) { return null;
                }
                int len = entlist.Length;
                SxEnt [] sp = new SxEnt[len];
                for (int i=0;i<len;i++)
                {
                    if (entlist[i] != null)
                    {
                        sp[i] = ((SxEnt)entlist[i]).copyObject();
                    }
                    else
                    {
                        sp[i] = null;
                    }
                }
                return sp;
            }
            /// <summary>
            /// Collects the SxEntSeg entries in two passes: they are first packed into an array as
            /// long as entlist, then trimmed to the count found. The objects themselves are
            /// returned, not copies. If the list is missing, empty, or has no match, the result is
            /// null rather than an empty array.
            /// </summary>
            public SxEntSeg[] getEntSegList()
            {
                SxEnt e;
                SxEntSeg[] sl;
                SxEntSeg[] sp;
                int cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl = new SxEntSeg[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntSeg)
                    {
                        sl[cnt++] = (SxEntSeg) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp = new SxEntSeg[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            /// <summary>
            /// Works like getEntSegList but also requires e.type to be 87, as the inline comment
            /// marks. For example, with entries of type 87, 12 and 87, the result has length 2.
            /// </summary>
            public SxEntSeg []getEntFCList()
            {
                SxEnt    e;
                SxEntSeg [] sl;
                SxEntSeg [] sp;
                int   cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl  = new SxEntSeg[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntSeg && e.type==87) // Fcのみ
                    {
                        sl[cnt++] = (SxEntSeg) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp  = new SxEntSeg[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            /// <summary>
            /// Same two-pass filter and null rules as getEntSegList, for SxEntPart entries. The
            /// stored objects are returned without copying.
            /// </summary>
            public SxEntPart[] getEntPartList()
            {
                SxEnt        e;
                SxEntPart [] sl;
                SxEntPart [] sp;
                int   cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl  = new SxEntPart[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntPart)
                    {
                        sl[cnt++] = (SxEntPart) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp  = new SxEntPart[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            /// <summary>
            /// Same two-pass filter and null rules as getEntSegList, for SxEntGrp entries.
            /// </summary>
            public SxEntGrp[] getEntGrpList()
            {
                SxEnt      e;
                SxEntGrp [] sl;
                SxEntGrp [] sp;
                int   cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl  = new SxEntGrp[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntGrp)
                    {
                        sl[cnt++] = (SxEntGrp) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp  = new SxEntGrp[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            /// <summary>
            /// Same two-pass filter and null rules as getEntSegList, for SxEntRPart entries.
            /// </summary>
            public SxEntRPart[] getEntRPartList()
            {
                SxEnt        e;
                SxEntRPart [] sl;
                SxEntRPart [] sp;
                int   cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl  = new SxEntRPart[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntRPart)
                    {
                        sl[cnt++] = (SxEntRPart) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp  = new SxEntRPart[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            /// <summary>
            /// Same two-pass filter and null rules as getEntSegList, for SxEntRefer entries.
            /// </summary>
            public SxEntRefer[] getEntReferList()
            {
                SxEnt        e;
                SxEntRefer [] sl;
                SxEntRefer [] sp;
                int   cnt = 0;

                if (entlist == null) { return null;
                }
                if (entlist.Length == 0) { return null;
                }
                sl  = new SxEntRefer[entlist.Length];
                for (int i=0;i<entlist.Length;i++)
                {
                    e = (SxEnt) entlist[i];
                    if(e!=null && e is SxEntRefer)
                    {
                        sl[cnt++] = (SxEntRefer) e;
                    }
                }
                if (cnt == 0) { return null;
                }
                sp  = new SxEntRefer[cnt];
                for (int i=0;i<cnt;i++)
                {
                    sp[i] = sl[i];
                }
                return sp;
            }
            public SxFace getFace()
            {
                if (face != null) {
                    return (new SxFace(face));
                }
                return null;
            }
            /// <summary>
            /// Null entries keep their index. All other entries are copied through the SxFace copy
            /// constructor.
            /// </summary>
            public SxFace []getFaceList()
            {
                if (face_list==null) { return null;
                }
                int len = face_list.Length;
                SxFace [] sp = new SxFace[len];
                for (int i=0;i<len;i++)
                {
                    if (face_list[i] != null)
                    {
                        sp[i] = new SxFace((SxFace)face_list[i]);
                    }
                    else
                    {
                        sp[i] = null;
                    }
                }
                return sp;
            }
            public SxEdge getEdge()
            {
                if (edge != null) {
                    return (new SxEdge(edge));
                }
                return null;
            }
            /// <summary>
            /// Same rules as getFaceList: null entries keep their slot, and all others are copied.
            /// </summary>
            public SxEdge[] getEdgeList()
            {
                if (edge_list==null) { return null;
                }
                int len = edge_list.Length;
                SxEdge [] sp = new SxEdge[len];
                for (int i=0;i<len;i++)
                {
                    if (edge_list[i] != null)
                    {
                        sp[i] = new SxEdge((SxEdge)edge_list[i]);
                    }
                    else
                    {
                        sp[i] = null;
                    }
                }
                return sp;
            }
            public SxEntx getEntx()
            {
                if (entx != null) {
                    return (new SxEntx(entx));
                }
                return null;
            }
            public SxInfEnt getInfEnt()
            {
                if (entinf != null) {
                    return (new SxInfEnt(entinf));
                }
                return null;
            }
            public SxBox getBox()
            {
                if (box != null) {
                    return (new SxBox(box));
                }
                return null;
            }
            /// <summary>
            /// Each entry is cast with "as", so an entry that is not an SxBox becomes null. The
            /// stored boxes are returned without copying.
            /// </summary>
            public SxBox[] getBoxList()
            {
                if (box_list == null) { return null;
                }
                SxBox [] sp = new SxBox[box_list.Length];
                for (int i=0;i<box_list.Length;i++)
                {
                    sp[i] = box_list[i] as SxBox;
                }
                return sp;
            }
            /// <summary>
            /// Returned directly. Strings are immutable, so no copy is needed.
            /// </summary>
            public string getString()
            {
                return sx_string;
            }
            /// <summary>
            /// Each entry is converted with "as", so an entry that is not a string becomes null.
            /// </summary>
            public string[] getStringList()
            {
                if (sx_string_list == null) { return null;
                }
                string[] sp = new string[sx_string_list.Length];
                for (int i=0;i<sp.Length;i++)
                {
                    sp[i] = sx_string_list[i] as string;
                }
                return sp;
            }
            /// <summary>
            /// Each entry is unboxed with a direct cast, so every stored element must be a boxed
            /// bool; anything else throws InvalidCastException.
            /// </summary>
            public bool[] getBoolList()
            {
                if (b_value_list == null) { return null;
                }
                bool[] sp = new bool[b_value_list.Length];
                for (int i=0;i<sp.Length;i++)
                {
                    sp[i] = (bool) b_value_list[i];
                }
                return sp;
            }
            /// <summary>
            /// Each element is unboxed as int, so it must have been stored as an int.
            /// </summary>
            public int[] getIntList()
            {
                if (i_value_list == null) { return null;
                }
                int[] sp = new int[i_value_list.Length];
                for (int i=0;i<sp.Length;i++)
                {
                    sp[i] = (int) i_value_list[i];
                }
                return sp;
            }
            /// <summary>
            /// Each element is unboxed as double, so it must have been stored as a double and not,
            /// for example, as an int.
            /// </summary>
            public double[] getDoubleList()
            {
                if (d_value_list == null) { return null;
                }
                double[] sp = new double[d_value_list.Length];
                for (int i=0;i<sp.Length;i++)
                {
                    sp[i] = (double) d_value_list[i];
                }
                return sp;
            }
            public SxInfFile getInfFile()
            {
                if (inf_file != null) {
                    return (new SxInfFile(inf_file));
                }
                return null;
            }
            public SxFileMachinePartInf getFileMachinePartInf()
            {
                if (machine_part_inf != null) {
                    return (new SxFileMachinePartInf(machine_part_inf));
                }
                return null;
            }
            /// <summary>
            /// A missing or empty list gives null. Non-null entries are copied and null entries
            /// stay null at their index.
            /// </summary>
            public SxInfNumParts[] getInfNumParts()
            {
                int len = inf_num_parts_list==null?0:
                                            inf_num_parts_list.Length;
                SxInfNumParts info=null;
                if (len <= 0) { return null;
                }
                SxInfNumParts[] sp = new SxInfNumParts[len];
                for (int i=0;i<len;i++)
                {
                    info = (SxInfNumParts)inf_num_parts_list[i];
                    if (info!=null)
                    {
                        sp[i] = new SxInfNumParts(info);
                    }
                    else
                    {
                        sp[i] = null;
                    }
                }
                return sp;
            }
            /// <summary>
            /// Same rules as getInfNumParts, applied to balloon counts.
            /// </summary>
            public SxInfNumBalloons[] getInfNumBalloons()
            {
                int len = inf_num_balloons_list==null?0:
                          inf_num_balloons_list.Length;
                SxInfNumBalloons info=null;
                if (len <= 0) { return null;
                }
                SxInfNumBalloons[] sp = new SxInfNumBalloons[len];
                for (int i=0;i<len;i++)
                {
                    info = (SxInfNumBalloons)inf_num_balloons_list[i];
                    if (info!=null)
                    {
                        sp[i] = new SxInfNumBalloons(info);
                    }
                    else
                    {
                        sp[i] = null;
                    }
                }
                return sp;
            }
            /// <summary>
            /// Unlike the two methods above, this one returns the stored objects themselves,
            /// without copying them.
            /// </summary>
            public SxInfNumEnts[] getInfNumEnts()
            {
                int len = inf_num_ents_list==null?0:
                                            inf_num_ents_list.Length;
                if (len <= 0) { return null;
                }
                SxInfNumEnts[] sp = new SxInfNumEnts[len];
                for (int i=0;i<len;i++)
                {
                    sp[i] = (SxInfNumEnts)inf_num_ents_list[i];
                }
                return sp;
            }
            public SxInfSys getInfSys()
            {
                if (inf_sys != null) {
                    return (new SxInfSys(inf_sys));
                }
                return null;
            }
            public SxModel getModel()
            {
                if (model != null) {
                    return (new SxModel(model));
                }
                return null;
            }
            /// <summary>
            /// Each model is copied. The array has the same length and order as the stored list.
            /// </summary>
            public SxModel[] getModelList()
            {
                if (model_list==null) { return null;
                }
                SxModel [] sp = new SxModel[model_list.Length];
                for (int i=0;i<model_list.Length;i++)
                {
                    sp[i] = new SxModel((SxModel) model_list[i]);
                }
                return sp;
            }
            public SxInfModel getInfModel()
            {
                if (inf_model != null) {
                    return (new SxInfModel(inf_model));
                }
                return null;
            }
            public SxWindow getWindow()
            {
                if (pd != null) {
                    return (new SxWindow(pd));
                }
                return null;
            }
            public SxWindow[] getWindowList()
            {
                if (pd_list==null) { return null;
                }
                SxWindow [] sp = new SxWindow[pd_list.Length];
                for (int i=0;i<pd_list.Length;i++)
                {
                    sp[i] = new SxWindow((SxWindow) pd_list[i]);
                }
                return sp;
            }
            public SxInfWindow getInfWindow()
            {
                if (inf_pd != null) {
                    return (new SxInfWindow(inf_pd));
                }
                return null;
            }
            /// <summary>
            /// Returns the stored SxInfWindow objects without copying them, unlike getInfWindow,
            /// which returns a copy.
            /// </summary>
            public SxInfWindow[] getInfWindowList()
            {
                if (inf_pd_list==null) { return null;
                }
                SxInfWindow [] sp = new SxInfWindow[inf_pd_list.Length];
                for (int i=0;i<inf_pd_list.Length;i++)
                {
                    sp[i] = (SxInfWindow) inf_pd_list[i];
                }
                return sp;
            }
            public SxVS getVS()
            {
                if (vs != null) {
                    return (new SxVS(vs));
                }
                return null;
            }
            /// <summary>
            /// Every view entry is copied through the SxVS copy constructor.
            /// </summary>
            public SxVS[] getVSList()
            {
                if (vs_list==null) { return null;
                }
                SxVS [] sp = new SxVS[vs_list.Length];
                for (int i=0;i<vs_list.Length;i++)
                {
                    sp[i] = new SxVS((SxVS) vs_list[i]);
                }
                return sp;
            }
            public SxInfVS getInfVS()
            {
                if (inf_vs != null) {
                    return (new SxInfVS(inf_vs));
                }
                return null;
            }
            public SxWF getWF()
            {
                if (wf != null) {
                    return (new SxWF(wf));
                }
                return null;
            }
            /// <summary>
            /// Returns a copy of the assembly-plane info from the last reply, or null when the
            /// reply did not contain one.
            /// </summary>
            public SxInfAsmPlane getInfAsmPlane()
            {
                if (inf_asmplane != null) {
                    return (new SxInfAsmPlane(inf_asmplane));
                }
                return null;
            }
    }
}
