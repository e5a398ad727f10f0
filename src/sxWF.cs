/*
 * Wraps one coordinate system (WF) of a model, identified by model_id and wfno, with type telling
 * a work WF from the global WF. Almost every method formats command lines with those numbers,
 * passes them to the shared SxCom from SxSys.getSxCom through exec, and then reads the parsed
 * answer from the same SxCom with a matching getter, so exec must come before the getter. Most
 * editing methods first stop in viewer mode, check the WF type, and call setActive, because
 * several commands carry no model or WF number and act on the active WF. Names placed between
 * slash delimiters have each '/' doubled first. Public methods log any exception with
 * SxException.writeLog and then rethrow it.
 */
using System;
using System.Globalization;

namespace sxnet {
    /// <summary>
    /// 座標系(WF)クラス
    /// </summary>
    public class SxWF {
        /// <summary>
        /// Model number. getModel copies it into SxModel, commands send it as .MODEL, .MID or .PID,
        /// and isEqual compares it.
        /// </summary>
        internal int model_id;
        /// <summary>
        /// WF number inside the model, sent as .WF, .WFNO or .VWNO. Together with model_id it is
        /// the whole identity that isEqual checks.
        /// </summary>
        internal int wfno;
        /// <summary>
        /// Cached WF kind, compared with TYPE_WORK_WF and TYPE_GLOBAL_WF to allow or refuse
        /// operations. isEqual ignores it, and isValid compares it with the type the system
        /// reports.
        /// </summary>
        internal int type;

        /// <summary>
        /// Matches the zero that the default constructor stores, so a new SxWF counts as a work WF
        /// until type is set.
        /// </summary>
        public const int    TYPE_WORK_WF = 0;       /// <summary>WF を作業WF</summary>
        public const int    TYPE_GLOBAL_WF = 1;     /// <summary>WF をグローバルWF</summary>

        /// <summary>
        ///  デフォルトコンストラクタ。自動評価で使用します。
        /// </summary>
        internal SxWF () {
            // Every field starts at zero: model 0, WF 0 and type 0, which is TYPE_WORK_WF. The
            // internal fields must be filled by other code before any command from this class
            // refers to a real WF.
            model_id = 0;
            wfno = 0;
            type = 0;
        }

        /// <summary>
        /// Copies all three fields. With a null argument nothing is copied, and the fields keep
        /// their zero defaults, the same state the default constructor gives.
        /// </summary>
        internal SxWF (SxWF wf) {
            if (wf != null) {
                model_id = wf.model_id;
                wfno = wf.wfno;
                type = wf.type;
            }
        }
        /// <summary>
        /// 座標系(WF)の種類(作業用WFかグローバルWFか)を返します。
        /// </summary>
        /// <returns>WFの種類。値は、TYPE_WORK_WF (作業座標系(WWF)) か TYPE_GLOBAL_WF (グローバル座標系(GWF))のいずれかです。</returns>
        public int Type { get { return type; } }

        /// <summary>
        /// 座標系(WF)の等価判定を行います。
        /// </summary>
        /// <param name="wf">評価する座標系(WF)クラス</param>
        /// <returns>等価である場合は true を、それ以外は false を返します。</returns>
        public bool isEqual (SxWF wf) {
            // Equality uses model_id and wfno only. For example, two instances with model 3 and WF
            // 2 are equal even if their type fields differ, and a null argument gives false.
            if (wf != null && model_id == wf.model_id && wfno == wf.wfno) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// 座標系(WF)が属するモデルクラスを返します。
        /// </summary>
        /// <returns>モデルクラス</returns>
        public SxModel getModel () {
            // No command is sent. A new SxModel is built from model_id alone, so each call returns
            // a different object for the same model.
            try {
                SxModel model = new SxModel ();

                // model_id is the only field set, so the returned SxModel is fully defined by this
                // number.
                model.model_id = model_id;

                return model;

            } catch (SxException ex) {
                // Log and rethrow: the failure reaches the log even when the caller catches it.
                // The same pair of catch blocks repeats through the class.
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)を画面に表示しているウィンドウクラスを返します。
        /// </summary>
        /// <returns>座標系(WF)を表示しているウィンドウクラス。近い座標系(WF)を表示しているウィンドウが存在しない場合は null を返します。</returns>
        public SxWindow getWindow () {
            try {
                // Two-line command: the query line, then the ";@JVEND" terminator that every
                // command sequence in this class ends with.
                string[] str = new string[2];

                SxCom sxcom = SxSys.getSxCom ();

                // Invariant culture keeps numbers free of locale formatting. The view-set number
                // is fixed at 0, so only the model and WF change from call to call. For example,
                // model 2 and WF 1 give ";JVGPD .MODEL 2 .VS 0 .WF 1".
                str[0] =
                string.Format (CultureInfo.InvariantCulture, ";JVGPD .MODEL {0} .VS 0 .WF {1}", model_id, wfno);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                // Reads the window that the preceding exec parsed on this same SxCom.
                // setActive(bool) and getAsmPlaneList treat a null result as "no window shows this
                // WF", and delete opens one with setActive.
                return sxcom.getWindow ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)の情報を取得します。
        /// </summary>
        /// <returns>座標系(WF)の情報を格納したSxInfWF構造体。</returns>
        public SxInfWF getInf () {
            try {
                // Same request shape as getWindow, with a different query line. The SxInfWF it
                // returns supplies name, type and top_name to setName, setActive, isValid and
                // setNameTopPart.
                string[] str = new string[2];

                SxCom sxcom = SxSys.getSxCom ();

                str[0] =
                string.Format (CultureInfo.InvariantCulture, ";JVGWVI .MODEL {0} .VS 0 .WF {1}", model_id, wfno);
                str[1] = ";@JVEND";


                sxcom.exec (str, false);

                // Must be read right after the exec above, since the getter returns what that exec
                // produced.
                return sxcom.getInfWF ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// モデルのトップパートから直接接続されているパートクラスの配列を返します。
        /// </summary>
        /// <returns>トップパートから直接接続されているパートクラスの配列。</returns>
        public SxEntPart[] getTopPartList () {

            try {

                SxCom sxcom = SxSys.getSxCom ();

                string[] str = new string[2];

                // Asks for the parts linked to the top part of this model and WF, and reads them
                // back as an SxEntPart array.
                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVGPID .KIND 3 .ID 0 .MODEL {0} .WFNO {1}", model_id, wfno);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                return sxcom.getEntPartList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)が属するモデルから座標系基準のソリッドセグメントを取得する。
        /// </summary>
        /// <param name="offset">取得の開始位置</param>
        /// <param name="num">取得するセグメントの数</param>
        /// <param name="visi">true の場合画面上に表示されているセグメントのみ対象にする。false の場合は表示されていないセグメントも含む。</param>
        /// <returns>取得されたセグメントクラスの配列</returns>
        public SxEntSeg[] getTopSegList (int offset, int num, bool visi) {
            // Short form that leaves the layer and type flags off (0 in the command).
            return getTopSegList (offset, num, visi, false, false);
        }

        /// <summary>
        /// 座標系(WF)が属するモデルから座標系基準のソリッドセグメントを取得する。
        /// </summary>
        /// <param name="offset">取得の開始位置</param>
        /// <param name="num">取得するセグメントの数</param>
        /// <param name="visi">true の場合画面上に表示されているセグメントのみ対象にする。false の場合は表示されていないセグメントも含む。</param>
        /// <param name="layer">true の場合レイヤー情報も取得する。ただし Ver.4 では取得できない。</param>
        /// <param name="type">true の場合セグメントのタイプ情報も取得する。ただし Ver.4 では取得できない。</param>
        /// <returns>取得されたセグメントクラスの配列</returns>
        public SxEntSeg[] getTopSegList (int offset, int num, bool visi, bool layer, bool type) {
            try {

                SxCom sxcom = SxSys.getSxCom ();
                string[] str = new string[2];
                int vi = 0;
                int la = 0;
                int ty = 0;

                // Negative offset or count fails with RANGE before any command is sent. Zero
                // passes and goes to the command unchanged.
                if (offset < 0 || num < 0) throw (SxException.createException ((int)SxException.cre.RANGE));

                // The command takes 0/1 numbers, so each boolean becomes 1 only when true.
                if (visi)
                    vi = 1;
                if (layer)
                    la = 1;
                if (type)
                    ty = 1;


                // For example, offset 10, num 5, visi true and the others false, with model 2 and
                // WF 1, give ".MODEL 2 .VWNO 1 .NUM0 10 .NUM1 5 .VISI 1 .LAYER 0 .STYPE 0". The WF
                // number goes into the .VWNO field.
                str[0] = string.Format (
                    CultureInfo.InvariantCulture, ";JVUVW .KIND 2 .SXDIM 3 .MODEL {0} .VWNO {1} .NUM0 {2} .NUM1 {3} .VISI {4} .LAYER {5} .STYPE {6}", model_id, wfno, offset, num, vi, la, ty);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                // The array is read from the SxCom right after exec, as with every query here.
                return sxcom.getEntSegList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }
        /// <summary>
        /// 座標系(WF)基準の範囲を取得します。
        /// </summary>
        /// <returns>座標系基準の範囲を格納したボックスクラスが返ります。</returns>
        public SxBox getExtent () {

            try {

                SxCom sxcom = SxSys.getSxCom ();

                string[] str = new string[2];

                // Same command family as the segment and group queries, with .KIND 0 and no range
                // or flag fields. The answer comes back as an SxBox.
                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND 0 .SXDIM 3 .MODEL {0} .VWNO {1} :", model_id, wfno);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                return sxcom.getBox ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }


        /// <summary>
        /// 座標系(WF)が属するモデルから座標系基準のセグメントを取得する。
        /// </summary>
        /// <param name="offset">取得の開始位置</param>
        /// <param name="num">取得するセグメントの数</param>
        /// <param name="visi">true の場合画面上に表示されているセグメントのみ対象にする。false の場合は表示されていないセグメントも含む。</param>
        /// <param name="part">true の場合作業パートでシンボルを展開する。</param>
        /// <returns>取得されたセグメントクラスの配列</returns>
        public SxEntSeg[] getSegList (int offset, int num, bool visi, bool part) {
            // Short form that leaves the layer and type flags off.
            return getSegList (offset, num, visi, part, false, false);
        }

        /// <summary>
        /// 座標系(WF)が属するモデルから座標系基準のセグメントを取得する。
        /// </summary>
        /// <param name="offset">取得の開始位置</param>
        /// <param name="num">取得するセグメントの数</param>
        /// <param name="visi">true の場合画面上に表示されているセグメントのみ対象にする。false の場合は表示されていないセグメントも含む。</param>
        /// <param name="part">true の場合作業パートでシンボルを展開する。</param>
        /// <param name="layer">true の場合レイヤー情報も取得する。ただし Ver.4 では取得できない。</param>
        /// <param name="type">true の場合セグメントのタイプ情報も取得する。ただし Ver.4 では取得できない。</param>
        /// <returns>取得されたセグメントクラスの配列</returns>
        public SxEntSeg[] getSegList (int offset, int num, bool visi, bool part, bool layer, bool type) {

            try {
                string[] str = new string[3];

                int vi = 0;
                int p = 0;
                int la = 0;
                int ty = 0;

                SxCom sxcom = SxSys.getSxCom ();

                // Same range rule as getTopSegList: negative offset or num fails with RANGE, and
                // zero passes.
                if (offset < 0 || num < 0) throw (SxException.createException ((int)SxException.cre.RANGE));

                if (visi)
                    vi = 1;
                // part becomes the .RPART flag. It is the only flag this overload adds over
                // getTopSegList's command.
                if (part)
                    p = 1;
                if (layer)
                    la = 1;
                if (type)
                    ty = 1;

                // For example, offset 0, num 20, visi false, part true, model 1 and WF 4 give
                // ".NUM0 0 .NUM1 20 .VISI 0 .RPART 1 .LAYER 0 .STYPE 0". This call uses .KIND 1,
                // while getTopSegList uses .KIND 2.
                str[0] =
                string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND 1 .SXDIM 3 .MODEL {0} .VWNO {1} .NUM0 {2} .NUM1 {3} .VISI {4} .RPART {5} .LAYER {6} .STYPE {7} :", model_id, wfno, offset, num, vi, p, la, ty);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                return sxcom.getEntSegList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)が属するモデルからグループ配列を取得します。
        /// </summary>
        /// <returns>グループ配列クラス</returns>
        public SxEntGrp[] getGrpList () {

            try {

                SxCom sxcom = SxSys.getSxCom ();

                string[] str = new string[2];

                // Same query form as getExtent, with .KIND 3. Groups are read back as an SxEntGrp
                // array.
                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND 3 .SXDIM 3 .MODEL {0} .VWNO {1} :", model_id, wfno);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                return sxcom.getEntGrpList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)が属するモデルから指定された名前のグループオブジェクトを取得する。
        /// </summary>
        /// <param name="name">グループの名前</param>
        /// <returns>指定されたグループオブジェクト。指定した名前のグループオブジェクトがない場合は nullを返す。</returns>
        public SxEntGrp getGrp (string name) {

            try {

                SxCom sxcom = SxSys.getSxCom ();

                string[] str = new string[2];

                // Names over 24 bytes, as counted by SxSys.byteLeng rather than by characters,
                // return null at once and no command is sent.
                if (SxSys.byteLeng (name) > 24) return (null);
                // Removing all spaces and comparing with "" catches empty and all-space names,
                // which also return null without a command.
                if (name.Replace (" ", "") == "") return (null);

                /* もし文字列に、'/' があったら '//' に置換 */

                string s = name.Replace ("/", "//");

                // The name sits between slash delimiters, so a name "A/B" goes out as "/A//B/".
                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND 4 .SXDIM 3 .MODEL {0} .VWNO {1} .PNAME /{2}/ :", model_id, wfno, s);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                // The general entity getter is cast to SxEntGrp. If it returns null, the cast
                // gives null, which is the not-found result the summary describes.
                return (SxEntGrp)sxcom.getEnt ();


            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }
        /// <summary>
        /// Shared by both getPartList overloads and getPartNew. It has no try/catch, so the public
        /// callers log its errors. A name selects .KIND 5, and null selects .KIND 6, which asks for
        /// every part.
        /// </summary>
        SxEntPart[] org_getPartList (string name) {
            SxCom sxcom = SxSys.getSxCom ();

            string[] str = new string[2];

            string s = null;
            int kind;

            if (name != null) {

                // The limit is 40 bytes here, not the 24 that getGrp uses. An over-long or blank
                // name returns null, not an empty array, and no command is sent.
                if (SxSys.byteLeng (name) > 40) return (null);
                if (name.Replace (" ", "") == "") return (null);

                /* もし文字列に、'/' があったら '//' に置換 */

                s = name.Replace ("/", "//");

                kind = 5;
            } else {
                // With no name, the .PNAME field still goes out, holding a single space.
                s = " ";

                kind = 6;
            }

            // For example, name "P1" with model 2 and WF 1 gives ";JVUVW .KIND 5 .SXDIM 3 .MODEL 2
            // .VWNO 1 .PNAME /P1/ :".
            str[0] = string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND {0} .SXDIM 3 .MODEL {1} .VWNO {2} .PNAME /{3}/ :", kind, model_id, wfno, s);
            str[1] = ";@JVEND";

            sxcom.exec (str, false);

            return sxcom.getEntPartList ();
        }
        /// <summary>
        /// 指定された名前のパートを取得する。
        /// </summary>
        /// <param name="name">パートの名前</param>
        /// <returns>取得したパート配列</returns>
        public SxEntPart[] getPartList (string name) {

            try {

                // An over-long or blank name makes the helper return null, so the caller gets
                // null, not an exception.
                return org_getPartList (name);


            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)が属するモデルの全パート配列を取得する。
        /// </summary>
        /// <returns>全パート配列</returns>
        public SxEntPart[] getPartList () {

            try {
                // A null name makes the helper send .KIND 6, so every part of the model is
                // returned.
                return org_getPartList (null);


            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }






        /// <summary>
        /// 座標系(WF)のパート名を変更する。パート名は全体で 24 バイトまで、パート名の括弧(')は設定できない。また 'OLD/PART' などの'モデル名/パート名'という
        /// 書式の禁止文字名にはしないこと。変更パート名が、既に使用されていた場合は、モデル内にある変更パート名のパートを削除した後、変更指定を行う。
        /// </summary>
        /// <param name="name">座標系(WF)のパート名</param>
        public void setName (string name) {



            try {

                // NOT_SUPPORT is raised only when SxSys.isViewer returns 1 and check_viewer is
                // set. The same guard opens every editing method below.
                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                SxCom sxcom = SxSys.getSxCom ();
                string[] str = new string[2];

                // The current WF name is fetched first because the rename command needs it as the
                // old name. This query runs before the name is checked.
                SxInfWF inf = this.getInf ();

                // The check uses the cached type field through Type, not inf.type. Renaming the
                // global WF fails.
                if (this.Type == TYPE_GLOBAL_WF) {
                    throw SxException.createException ((int)SxException.cre.GWF_CAN_NOT_PERFORM_THIS);
                }

                SxModel model = this.getModel ();
                // The model's window supplies pdno for the command. It is looked up before the
                // name checks below, so those checks fail only after these queries have run.
                SxWindow win = model.getWindow ();

                // The byte limit enforced here is 8, as counted by SxSys.byteLeng. A blank name
                // gives RANGE.
                if (SxSys.byteLeng (name) > 8) {
                    throw (SxException.createException ((int)SxException.cre.STRING_SIZE));
                }
                if (name.Replace (" ", "") == "") {
                    throw (SxException.createException ((int)SxException.cre.RANGE));
                }

                // Both names are slash-doubled because each sits between slash delimiters in the
                // command.
                string oldpn = inf.name.Replace ("/", "//");
                string pn = name.Replace ("/", "//");

                // For example, pdno 1, old name "WF1" and new name "A/B" give ";VWNCNG 1 3 /WF1/
                // /A//B/".
                str[0] = string.Format (CultureInfo.InvariantCulture, ";VWNCNG {0} 3 /{1}/ /{2}/", win.pdno, oldpn, pn);
                str[1] = "@JVEND";

                sxcom.exec (str, false);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }
        /// <summary>
        /// 座標系(WF)をアクティブにする。
        /// </summary>
        /// <returns>アクティブになった座標系(WF)を表示しているウィンドウクラスを返す。</returns>
        public SxWindow setActive () {
            try {

                SxCom sxcom = SxSys.getSxCom ();
                string[] str = new string[2];

                // The WF name, slash-doubled, picks which WF to open in the model's window.
                string pn = this.getInf ().name.Replace ("/", "//");

                // The pdno comes from the model's window, not from any window already showing this
                // WF.
                SxWindow win = this.getModel ().getWindow ();

                str[0] = string.Format (CultureInfo.InvariantCulture, ";XSOPW2 {0} 3 /{1}/", win.pdno, pn);
                // The dummy command and the terminator are appended to the same element, so the
                // whole sequence is sent as the single line str[0].
                str[0] += " ;GXDMY;@JVEND";

                sxcom.exec (str, false);

                // The result is whatever SxWindow.getActive reports after exec. It is not the win
                // found above.
                return SxWindow.getActive ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {

                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)をアクティブにする。
        /// </summary>
        /// <param name="new_window">true を指定した場合は、座標系(WF)を新規ウィンドウに表示します。
        /// false を指定した場合は、同じWFをすでに表示しているウィンドウがあれば、そのウィンドウ上にアクティブにします。
        /// 同じWFをすでに表示しているウィンドウがない場合は、モデルのデフォルトウィンドウ上にアクティブにします。</param>
        /// <returns>アクティブになった座標系を表示しているウィンドウクラスを返す。</returns>
        public SxWindow setActive (bool new_window) {

            try {

                // First asks whether some window already shows this WF. new_window matters only
                // when none does. A window already showing the WF is reactivated through
                // setActive(), whatever flag is passed.
                SxWindow window = getWindow ();

                if (window == null) {
                    if (new_window) {
                        // No window shows the WF and a new one is wanted. setActive() opens it in
                        // the model's window by pdno and returns the active window.
                        window = setActive ();
                    } else {
                        // Without new_window, the WF is placed in the model's window with setWF.
                        // If the model has no window, NO_WINDOW is raised.
                        window = getModel ().getWindow ();
                        if (window == null) {
                            throw SxException.createException ((int)SxException.cre.NO_WINDOW);
                        }
                        window.setWF (this);
                    }
                } else {
                    // Already displayed: setActive() makes the WF active again, and its active
                    // window is the return value.
                    window = setActive ();
                }

                return window;


            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 座標系(WF)を削除する。このメソッドは、SxQJVIEW 使用時には利用できません。
        /// </summary>
        public void close () {
            // close repeats the viewer guard and then calls delete, which checks it again. This
            // method has no catch of its own, so only failures inside delete are logged.
            if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
            }
            delete ();

        }

        /// <summary>
        /// 座標系(WF)を削除する。
        /// </summary>
        public void delete () {

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                string[] str = new string[4];

                SxCom sxcom = SxSys.getSxCom ();

                // The global WF cannot be deleted. This check uses the cached type field.
                if (type == TYPE_GLOBAL_WF) {
                    throw SxException.createException ((int)SxException.cre.GWF_CAN_NOT_PERFORM_THIS);
                }

                // The delete command names no model or WF, so this WF is made active first. An
                // undisplayed WF is opened with setActive(), and a displayed one has its window
                // activated.
                SxWindow win = this.getWindow ();

                if (win == null) {
                    win = this.setActive ();
                } else {
                    win.setActive ();
                }

                // Four lines: the delete command, two answer lines sent in this order, and the
                // terminator.
                str[0] = ";STRUCT;DLT";
                str[1] = ".MSG /YES / :";
                str[2] = ".MSG /CAN / :";
                str[3] = ";@JVEND";

                sxcom.exec (str, true);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 参照寸法を検索します。
        /// </summary>
        /// <returns>参照寸法情報配列</returns>
        public SxInf3DParam[] getInf3DParametric () {
            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                string[] str = new string[2];

                SxCom sxcom = SxSys.getSxCom ();

                // Query form with .KIND 9. Each returned SxInf3DParam holds name, status, comment,
                // type, value and position data that the two methods below use.
                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVUVW .KIND 9 .SXDIM 3 .MODEL {0} .VWNO {1} :", model_id, wfno);
                str[1] = ";@JVEND";

                sxcom.exec (str, false);

                return sxcom.getInf3DParamList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// SxInf3DParam[] 構造体のstatus情報のみ使用し、参照寸法の表示非表示を設定する。
        /// </summary>
        /// <param name="inf">参照寸法情報配列</param>
        public void setStatus3DParametric (SxInf3DParam[] inf) {

            SxInf3DParam[] param;

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                SxCom sxcom = SxSys.getSxCom ();

                int jline = 0;
                int i;

                // The CNDCHK and D3PROP lines carry no model or WF number, so this WF is activated
                // before anything is built.
                this.setActive ();

                // The current list from the system is the reference. A null list returns without
                // sending anything.
                param = this.getInf3DParametric ();
                if (param == null) return;
                // Sized for every existing entry changing: four header lines once, four lines per
                // change, and two closing lines. For example, three entries give 22 slots, of
                // which 18 are used.
                string[] str = new string[param.Length * 4 + 10];

                if (param != null) {
                    for (i = 0; i < inf.Length; i++) {
                        // Matching is by name through getVarIndex, and k below zero means no
                        // match, so the entry is skipped. An entry is sent only if its status
                        // differs from the current one and the current comment is not empty.
                        int k = SxInf3DParam.getVarIndex (inf[i].name, param);
                        if ((k >= 0) && (inf[i].status != param[k].status) && (param[k].comment != "")) {
                            // The header lines are written once, at the first real change, so
                            // jline stays 0 when nothing changes.
                            if (jline == 0) {
                                str[jline++] = ";PARAM3;CNDCHK";
                                str[jline++] = "..CNDCHK " + "/WAIT/";
                                str[jline++] = ";PARAM3;CNDCHK";
                                str[jline++] = "..CNDCHK " + "/START/";
                            }
                            str[jline++] = "..D3PROP " + "/CLTCHG/";
                            // The current comment, slash-doubled, goes out as both old and new
                            // value, so only the flag changes.
                            str[jline++] = "..OLDCNM " + "/" + param[k].comment.Replace ("/", "//") + "/";
                            str[jline++] = "..NEWCNM " + "/" + param[k].comment.Replace ("/", "//") + "/";
                            // The mapping is inverted: status true sends CFLAGS 0, and false sends
                            // CFLAGS 1.
                            if (inf[i].status)
                                str[jline++] = "..CFLAGS " + "/0/";
                            else
                                str[jline++] = "..CFLAGS " + "/1/";
                        }
                    }

                    // Nothing is sent unless at least one change was found. Otherwise the method
                    // ends without calling exec.
                    if (jline > 0) {
                        str[jline++] = "..D3PROP " + "/END/";
                        str[jline++] = ";@JVEND";
                        sxcom.exec (str, true, false);
                    }
                }

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// SxInf3DParam[] 構造体のstatus, dvalue, pos (tyep==7 の場合), ftype (ver.3.4 までは無し) を使用し、寸法または束寸法を計算実行する。
        /// </summary>
        /// <param name="inf">参照寸法情報配列</param>
        public void exec3DParametric (SxInf3DParam[] inf) {

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                // Sized for two lines per entry plus header and trailer. For example, four entries
                // give 18 slots, and at most 11 are used.
                string[] str = new string[inf.Length * 2 + 10];

                SxCom sxcom = SxSys.getSxCom ();

                int jline = 0;

                // Visibility is synced first. setStatus3DParametric also calls setActive, and the
                // CNDEXE command below depends on that activation.
                this.setStatus3DParametric (inf);

                str[jline++] = ";PARAM3;CNDEXE;TEINP";
                for (int i = 0; i < inf.Length; i++) {
                    // Skips null entries, entries whose status is false, and table-type entries.
                    // Only the rest get a name and value pair.
                    if ((inf[i] != null) && (inf[i].status == true) && (inf[i].ftype != SxInf3DParam.FTYPE_TABLE)) {

                        str[jline++] = "..PARANM /" + inf[i].name + "/";

                        // Point-type entries send their three coordinates, so pos (1.5, 0, 2)
                        // becomes "( 1.5, 0, 2 )". Every other entry sends dvalue. The invariant
                        // culture keeps 12.5 as "12.5", never "12,5".
                        if (inf[i].type == SxInf3DParam.TYPE_POINT) {
                            str[jline++] = string.Format (CultureInfo.InvariantCulture, "..FVALUE /( {0}, {1}, {2} )/",
                                inf[i].pos.x, inf[i].pos.y, inf[i].pos.z);
                        } else {
                            str[jline++] = string.Format (CultureInfo.InvariantCulture, "..FVALUE /{0}/", inf[i].dvalue);
                        }
                    }
                }

                // The "#END" name closes the list of values before the terminator.
                str[jline++] = "..PARANM /#END/";
                str[jline++] = ";@JVEND";

                sxcom.exec (str, true, false);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// CSVファイルを指定し、寸法を計算実行する。
        /// </summary>
        /// <param name="csvfile">CSVファイル名</param>
        public void exec3DParametric (string csvfile) {

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                string[] str = new string[5];

                SxCom sxcom = SxSys.getSxCom ();

                // The CSV command carries no model or WF number, so this WF is activated first.
                setActive ();

                str[0] = ";PARAM3;CNDEXE;CSVINP";
                // The file path is slash-doubled because it sits between slash delimiters. Two of
                // the five slots stay unused.
                string fn = csvfile.Replace ("/", "//");
                str[1] = "..FILENx /" + fn + "/";
                str[2] = ";@JVEND";

                sxcom.exec (str, true, false);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }


        /// <summary>
        /// 参照寸法の表示/非表示を切り替えます。
        /// </summary>
        /// <param name="visi">true なら表示、false なら非表示</param>
        public void setDisp3DParamDim (bool visi) {


            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true)
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);

                string[] str = new string[2];

                SxCom sxcom = SxSys.getSxCom ();

                // The command names no WF, so activation decides which WF's dimensions are
                // switched.
                setActive ();

                str[0] = ";PARAM3;PRMVIS";
                // Choosing visible or invisible only changes the middle of the line. Both forms
                // end with @GO inside str[0].
                if (visi)
                    str[0] += ";VISI;@GO";
                else
                    str[0] += ";INVISI;@GO";
                str[1] = ";@JVEND";

                sxcom.exec (str, false, false);

            } catch (SxException ex) {

                SxException.writeLog (ex);
                throw ex;

            } catch (Exception ex) {

                SxException.writeLog (ex);
                throw ex;
            }

        }

        /// <summary>
        /// Shared by project3D2D and project3D2DIsome, which set opt.kind first. It has no
        /// try/catch, so they log. The steps: activate and zoom the window, derive corner points,
        /// build one command list from the options, run it while letting an error with code 229
        /// through, remove the extra window, and reactivate the original window.
        /// </summary>
        void main_project3D2D (SxOpt3D2D opt, SxPos base_pnt, SxPos pnt_2d) {

            // 30 slots. The longest plain-projection path uses 27 of them, and the isometric path
            // at most 20.
            string[] str = new string[30];
            SxCom com = SxSys.getSxCom ();
            int jline = 0;
            SxPosWindow minw = null;
            SxPosWindow maxw = null;

            SxWindow work_win = null;

            SxSys.clear_str (str);

            // The window returned here supplies pdno for every S field and converts window
            // positions to model coordinates.
            SxWindow win = this.setActive ();

            // The window info is read before zooming, but getCoordVirtual runs afterwards, so its
            // pixel corners are converted under the new zoom.
            SxInfWindow inf_win = win.getInf ();

            // Fits everything, then applies zoom(0.8), so the corner points below come from this
            // fixed view and not from the user's zoom.
            win.zoomful ();
            win.zoom (0.8);

            // Shrinks the rectangle by 32 on every side. For example, (0,0)-(800,600) becomes
            // (32,32)-(768,568). This changes inf_win's own positions, which the no-global-window
            // branch reuses.
            inf_win.pmin.x += 32;
            inf_win.pmin.y += 32;

            inf_win.pmax.x -= 32;
            inf_win.pmax.y -= 32;

            SxPos pmin = win.getCoordVirtual (inf_win.pmin);
            SxPos pmax = win.getCoordVirtual (inf_win.pmax);

            // If the model has a global view set shown in a window, gwin is set. Whether gwin is
            // null decides between the @HIT pair and a plain @GO below.
            SxVS gvs = inf_win.model.getGlobalVS ();

            SxWindow gwin = null;

            if (gvs != null) {
                gwin = gvs.getWindow ();
            }

            // Each of the two kinds set by the wrappers picks its opening command line.
            if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2D) {
                str[jline++] = ";HIDLIN;SMDL;HDLN1";
            } else if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {
                str[jline++] = ";HIDLIN;SMDL;DVLP1";
            }

            // The current-part mode sends HIGHER, and every other part_mode value sends THETIP.
            if (opt.part_mode == SxOpt3D2D.OPT_PART_CURRENT) {
                str[jline++] = ";HIGHER";
            } else {
                str[jline++] = ";THETIP";
            }

            // Each boolean option becomes an @ION or @IOFF switch, so every switch is always sent
            // in one state or the other.
            if (opt.remove_int) {
                str[jline++] = "@ION CRTCH1";
            } else {
                str[jline++] = "@IOFF CRTCH1";
            }

            if (opt.remove_overlap) {
                str[jline++] = "@ION CRTEL1";
            } else {
                str[jline++] = "@IOFF CRTEL1";
            }

            // The tangent angle is sent only when tangent removal is on.
            if (opt.remove_tangent) {
                str[jline++] = "@ION SMDEL";
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".STOL01 {0}", opt.tangent_angle);
            } else {
                str[jline++] = "@IOFF SMDEL";
            }

            if (opt.hidden_line) {
                str[jline++] = ";HDLNON";
            } else {
                str[jline++] = ";HDLNOF";
            }

            // The plain projection sends OPTN2, and the isometric kind sends OPTN1.
            if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2D) {
                str[jline++] = ";OPTN2";
            } else {
                str[jline++] = ";OPTN1";
            }


            // The CONERT hole mode sends zeros for all three fields and ignores hole_center_line
            // and hole_inf. Any other mode sends method 1 plus those two flags as constants.
            if (opt.hole_mode == SxOpt3D2D.OPT_HOLE_CONERT) {
                str[jline++] = "..PRJWAY /0/ ..CENTER /0/ ..HOLINF /0/";
            } else {
                int c_off = 0;
                int inf = 0;
                if (opt.hole_center_line) {
                    c_off = SxOpt3D2D.OPT_HOLE_CENTER_LINE_ON;
                }
                if (opt.hole_inf) {
                    inf = SxOpt3D2D.OPT_HOLE_INF_ON;
                }

                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..PRJWAY /1/ ..CENTER /{0}/ ..HOLINF /{1}/", c_off, inf);

            }


            // The window area goes out as two points with 8 decimals. For example, x 12.5 prints
            // "12.50000000", and S carries the window's pdno.
            str[jline++] = "@WIN";
            str[jline++] = string.Format (CultureInfo.InvariantCulture, "S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                pmin.x, pmin.y, pmin.z);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, "S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                pmax.x, pmax.y, pmax.z);
            str[jline++] = "@GO";

            // Isometric only: without a base point a plain @GO is sent, otherwise an @HIT at
            // base_pnt in this window.
            if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {

                if (base_pnt == null) {
                    str[jline++] = "@GO";
                } else {
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                        base_pnt.x, base_pnt.y, base_pnt.z);
                }
            }

            str[jline++] = ".MSG /0000/ :";

            // With no global-view window, two points 10% in from each side of the shrunk rectangle
            // are sent. The integer division truncates, so (32,32)-(768,568) gives w 736 and h
            // 536, which moves the corners by 73 and 53 to (105,85)-(695,515).
            if (gwin == null) {
                minw = new SxPosWindow (inf_win.pmin);
                maxw = new SxPosWindow (inf_win.pmax);


                int w = maxw.x - minw.x;
                int h = maxw.y - minw.y;

                minw.x = minw.x + w / 10;
                minw.y = minw.y + h / 10;

                maxw.x = maxw.x - w / 10;
                maxw.y = maxw.y - h / 10;

                pmin = win.getCoordVirtual (minw);
                pmax = win.getCoordVirtual (maxw);

                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                    pmin.x, pmin.y, pmin.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                    pmax.x, pmax.y, pmax.z);

                SxInfSys info_sys = SxSys.getInf ();
                // work_win gets a pdno one past the current window count, so with 3 windows it is
                // 4. The window with that number is deleted after exec.
                work_win = new SxWindow ();
                work_win.pdno = info_sys.windows.Length + 1;



            } else {
                // When a global-view window exists, a single @GO replaces the two @HIT points.
                str[jline++] = "@GO";

            }

            str[jline++] = ".MSG /NO/";

            /* 初期視線方向 */
            if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2D) {

                // The view-distance line is sent only when exactly one view set of front type
                // exists. With none, or with two or more, no distance option is written.
                SxVS[] vss = null;
                int dvpcont = 0;
                SxModel model = this.getModel ();
                if (model != null) {
                    vss = model.getVSList ();
                }
                if (vss != null) {
                    for (int i = 0; i < vss.Length; i++) {
                        if (vss[i].Type == SxVS.TYPE_VIEW_FRONT) {
                            dvpcont++;
                        }
                    }
                }
                if (dvpcont == 1) {

                    // Each distance setting maps to one code line, and the new-distance choice
                    // also sends opt.dist. Any other value throws RANGE before exec, but the
                    // window has already been activated and zoomed by then.
                    switch (opt.view_dist) {
                        case SxOpt3D2D.OPT_VIEW_DIST_EQUAL:
                            str[jline++] = ";A00";
                            break;
                        case SxOpt3D2D.OPT_VIEW_DIST_5:
                            str[jline++] = ";A01";
                            break;
                        case SxOpt3D2D.OPT_VIEW_DIST_10:
                            str[jline++] = ";A02";
                            break;
                        case SxOpt3D2D.OPT_VIEW_DIST_25:
                            str[jline++] = ";A03";
                            break;
                        case SxOpt3D2D.OPT_VIEW_DIST_50:
                            str[jline++] = ";A04";
                            break;
                        case SxOpt3D2D.OPT_VIEW_DIST_NEW:
                            str[jline++] = ";A05";
                            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".VWFRXY {0}", opt.dist);
                            break;
                        default:
                            throw SxException.createException ((int)SxException.cre.RANGE);
                    }
                }

                // The six view switches always go out in the order top, left, front, right, back,
                // bottom, as VW01 to VW06.
                if (opt.view_top) {
                    str[jline++] = "@ION VW01";
                } else {
                    str[jline++] = "@IOFF VW01";
                }
                if (opt.view_left) {
                    str[jline++] = "@ION VW02";
                } else {
                    str[jline++] = "@IOFF VW02";
                }
                if (opt.view_front) {
                    str[jline++] = "@ION VW03";
                } else {
                    str[jline++] = "@IOFF VW03";
                }
                if (opt.view_right) {
                    str[jline++] = "@ION VW04";
                } else {
                    str[jline++] = "@IOFF VW04";
                }
                if (opt.view_back) {
                    str[jline++] = "@ION VW05";
                } else {
                    str[jline++] = "@IOFF VW05";
                }
                if (opt.view_bottom) {
                    str[jline++] = "@ION VW06";
                } else {
                    str[jline++] = "@IOFF VW06";
                }


                str[jline++] = "@GO";

            } else if (opt.kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {

                // Isometric ends with a hit at the 2D point, using its own z and no window number.
                // _project3D2D_2 sends z 0.0 instead.
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT X {0:f8} Y {1:f8} Z {2:f8} ,",
                    pnt_2d.x, pnt_2d.y, pnt_2d.z);


            }

            str[jline++] = ";@JVEND";


            // An SxException whose ircode[1] is 229 is ignored, and processing continues. Any
            // other code, or any other exception type, propagates to the wrapper.
            try {
                com.exec (str, true, false);
            } catch (SxException ex) {
                if (ex.ircode[1] != 229) throw ex;
            }

            // The extra window is removed only when the no-global-window branch created one. An
            // SxException from this delete is ignored.
            if (work_win != null) {
                try {
                    work_win.delete ();
                } catch (sxnet.SxException) {
                }
            }

            // Reactivates the window the projection started from, so the caller ends on the same
            // window.
            win.setActive ();

        }

        /// <summary>
        /// 指定したパラメータで3D図面から2D図面を作成する。（等角図データはDXFファイルへ出力しません。）
        /// </summary>
        /// <param name="opt">3D->2Dオプション</param>
        internal void project3D2D (SxOpt3D2D opt) {

            try {

                // Sets kind on the caller's option object, and the value stays set after the call
                // returns.
                opt.kind = SxOpt3D2D.OPT_PROJECT3D2D;

                main_project3D2D (opt, null, null);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 指定したパラメータで3D図面から等角図を作成する。
        /// </summary>
        /// <param name="opt">3D->等角図オプション</param>
        /// <param name="base_pnt">基準位置指示点3次元座標</param>
        /// <param name="pnt_2d">基準位置指示点2次元座標</param>
        internal void project3D2DIsome (SxOpt3D2D opt, SxPos base_pnt, SxPos pnt_2d) {
            try {

                // Same as project3D2D, but kind selects the isometric path, which also uses
                // base_pnt and pnt_2d.
                opt.kind = SxOpt3D2D.OPT_PROJECT3D2DISOME;

                main_project3D2D (opt, base_pnt, pnt_2d);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }


        /// <summary>
        /// 座標系(WF)が属するモデルのアクティブ座標系(WF)を返す。
        /// </summary>
        /// <returns>アクティブ座標系(WF)、又はアクティブ座標系(WF)がない場合はnull</returns>
        public static SxWF getActive () {

            try {


                // Static: reads the system-wide information and returns the WF it records as
                // active. No instance field is used.
                SxInfSys inf_sys = SxSys.getInf ();

                if (inf_sys != null) {
                    return inf_sys.active_wf;
                } else {
                    return null;
                }



            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// インスタンスが有効かどうかを判定する。
        /// </summary>
        /// <returns>false=無効、true=有効</returns>
        public bool isValid () {
            // Reports true only when the system returns info for this model and WF whose type
            // matches the cached type. Any exception gives false, but getInf has already logged
            // it.
            bool ret = false;
            try {
                SxInfWF inf = getInf ();
                if (inf != null) {
                    if (inf.type == this.type) {
                        ret = true;
                    }
                }
            } catch (Exception) {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 編集パートのパート名、インフォメーションフィールドを設定する。
        /// </summary>
        /// <param name="name">編集パート名（1文字以上40バイト以内）</param>
        /// <param name="comment">インフォメーションフィールド名</param>
        public void setNameTopPart (string name, string comment) {
            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }


                int jline = 0;
                SxCom com = SxSys.getSxCom ();
                string[] str = new string[20];


                // Only the global WF may be renamed here, the opposite of setName, which refuses
                // the global WF.
                if (this.type != TYPE_GLOBAL_WF) {
                    throw (SxException.createException ((int)SxException.cre.WWF_CAN_NOT_PERFORM_THIS));
                }


                // The part name must be 1 to 40 bytes and not all spaces. A comment may be null or
                // up to 48 bytes.
                if (SxSys.byteLeng (name) > 40) {
                    throw (SxException.createException ((int)SxException.cre.STRING_SIZE));
                }
                if (name.Replace (" ", "") == "") {
                    throw (SxException.createException ((int)SxException.cre.RANGE));
                }
                if (comment != null && SxSys.byteLeng (comment) > 48) {
                    throw (SxException.createException ((int)SxException.cre.STRING_SIZE));
                }


                // Activation comes before the old names are read and before the command, which has
                // no model or WF number.
                this.setActive ();

                // The old top-part name and the model name are read from the system. The model
                // name goes out again unchanged as NEWMNAME.
                string oldpnamen = this.getInf ().top_name;
                string oldmnamen = this.getModel ().getInf ().name;


                str[jline++] = ";TD4MOD;PTINF;PTNAM;PARTS;@IOFF " + ";ALLLEV";
                str[jline++] = "@GO";
                str[jline++] = ".SHORI /0/";
                str[jline++] = ".CHECKMODE /0/";
                str[jline++] = ".COUNT /1/";

                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".OLDPNAME /{0}/", oldpnamen.Replace ("/", "//"));
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".OLDMNAME /{0}/", oldmnamen.Replace ("/", "//"));
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWPNAME /{0}/", name.Replace ("/", "//"));

                // A null comment is sent as an empty field.
                string comme = comment;
                if (comme == null) {
                    comme = "";
                }
                // Slashes are doubled before the length test, so doubling counts toward the
                // 40-byte single-line limit. For example, 39 bytes with one slash becomes 40 and
                // fits on one line, and two slashes make 41.
                comme = comme.Replace ("/", "//");
                if (SxSys.byteLeng (comme) <= 40) {
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", comme);
                } else {

                    bool flg = false;

                    // Over 40 bytes, the comment is split by SxEntPart.divideString. Only the
                    // first two pieces are used, and only when a slash has to move.
                    string[] cns = SxEntPart.divideString (comme);
                    if (cns[0].EndsWith ("/")) {
                        //最後の文字列がのこっていた場合に”/”があるとおかしくなるので
                        //”/”を除いた文字列の後ろにつける
                        int sCnt = cns[0].Length - cns[0].Replace ("/", "").Length;
                        // If the first piece ends in a slash and holds an odd number of slashes,
                        // that last slash is removed from it and put in front of the second piece.
                        // For example, "AB//C/" has three, so "AB//C" and "/" plus the rest are
                        // sent.
                        if ((1 == sCnt % 2)) {//奇数
                            flg = true;
                        }
                    }
                    if (flg) {
                        str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWCMNT1 /{0}/", cns[0].Substring (0, cns[0].Length - 1));
                        str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWCMNT2 /{0}/", "/" + cns[1]);

                    } else {
                        // When no slash moves, the whole doubled comment goes out as one NEWCMNTx
                        // line despite its length, and the split pieces are not used.
                        str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWCMNTx /{0}/", comme);
                    }
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".NEWMNAME /{0}/", oldmnamen.Replace ("/", "//"));
                str[jline++] = ";GXDMY;@JVEND";

                // Sent with the dummy command and terminator in one final element.
                com.exec (str, true);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップパートの拡張情報の設定を行う。Ver.4未対応。
        /// </summary>
        /// <param name="info">SXAPIで取得出来る文字数(32byte)以内で記述</param>
        public void setInfExTopPart (string info) {
            try {
                SxCom com = SxSys.getSxCom ();
                int jline = 0;

                // The text is Base64-encoded first. Everything below works on the encoded string,
                // split at line feed and NUL characters.
                info = SxSys.StringToBase64String (info);

                char[] whitespace = { '\u000A', '\u0000' };

                string[] lnstr = info.Split (whitespace);
                int line = 0;
                SxObjArray array = new SxObjArray ();
                foreach (string str in lnstr) {
                    int i, E, s, size;
                    string str2 = null;
                    string ptrDelim = null;
                    int line_nomax = 32;


                    size = str.Length;
                    // The first chunk of the first piece gets the delimiter " ". The first chunk
                    // of each later piece gets "NEWLINE", and all remaining chunks get " ".
                    if (line == 0) {
                        ptrDelim = " ";
                    } else {
                        ptrDelim = "NEWLINE";
                    }

                    // Chunks of 32 characters, over size/32+1 rounds. For example, 70 characters
                    // give chunks of 32, 32 and 6, and 64 characters give two chunks because the
                    // third round has length 0 and is skipped.
                    for (i = 0; i < size / line_nomax + 1; i++) {
                        /*文字列を32バイト毎にわける*/
                        s = i * line_nomax;
                        if (size < (i + 1) * line_nomax) {
                            E = size % line_nomax;
                        } else {
                            E = line_nomax;
                        }

                        // A zero length in round 0 means an empty piece. It still sends its
                        // delimiter and an empty chunk, so empty lines keep their place.
                        if (E == 0) {
                            if (i > 0) {
                                continue;
                            } else {
                                str2 = "";
                            }
                        } else {
                            str2 = str.Substring (s, E);
                        }

                        /*デリミタの挿入*/
                        array.addElement (string.Format (CultureInfo.InvariantCulture, "/{0}/", ptrDelim));
                        // Each chunk goes out slash-doubled between "/ " and " /", right after its
                        // delimiter line.
                        array.addElement (string.Format (CultureInfo.InvariantCulture, "/ {0} /", str2.Replace ("/", "//")));
                        ptrDelim = " ";

                    }
                    line++;
                }

                string[] strs = new string[array.Length + 10];

                // Unlike most edits here, this command carries the model and WF numbers and does
                // no viewer check or activation.
                strs[jline++] = ";JVPIX;PSET";
                strs[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODEL {0} .WF {1} :", model_id, wfno);
                for (int i = 0; i < array.Length; i++) {
                    strs[jline++] = (string)array[i];
                }
                strs[jline++] = ";@GO";
                strs[jline++] = ";@JVEND";
                com.exec (strs, true, false);
            } catch (SxException se) {
                SxException.writeLog (se);
                throw se;
            } catch (Exception e) {
                SxException.writeLog (e);
                throw e;
            }
        }

        /// <summary>
        /// トップパートの拡張情報の取得を行う。Ver.4未対応。
        /// </summary>
        /// <returns>拡張情報</returns>
        public string getInfExTopPart () {
            try {

                SxCom com = SxSys.getSxCom ();
                int jline = 0;
                string[] strs = new string[5];

                strs[jline++] = ";JVPIX;PGET";
                strs[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODEL {0} .WF {1} :", model_id, wfno);
                strs[jline++] = ";@JVEND";
                com.exec (strs, false, false);

                string infostr = null;
                // The answer arrives as several strings that are joined before decoding. Adding to
                // a null string in C# treats the null as empty. If the list itself is null, the
                // method returns null.
                string[] strs1 = com.getStringList ();

                if (strs1 != null) {
                    for (int i = 0; i < strs1.Length; i++) {
                        infostr += strs1[i];
                    }
                    infostr = SxSys.Base64StringToString (infostr);
                }

                return infostr;

            } catch (SxException se) {
                SxException.writeLog (se);
                throw se;
            } catch (Exception e) {
                SxException.writeLog (e);
                throw e;
            }
        }

        /// <summary>
        /// トップパートの拡張情報の削除を行う。Ver.4未対応。
        /// </summary>
        public void deleteInfExTopPart () {
            try {

                SxCom com = SxSys.getSxCom ();
                int jline = 0;
                string[] strs = new string[5];

                // Carries the model and WF numbers like setInfExTopPart, with no viewer check and
                // no activation.
                strs[jline++] = ";JVPIX;PDEL";
                strs[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODEL {0} .WF {1} :", model_id, wfno);
                strs[jline++] = ";@JVEND";
                com.exec (strs, false, false);

            } catch (SxException se) {
                SxException.writeLog (se);
                throw se;
            } catch (Exception e) {
                SxException.writeLog (e);
                throw e;
            }
        }

        /// <summary>
        /// Returns six view positions in the order top, left, front, right, back, bottom, the order
        /// _project3D2D_2 follows when it reads entries 0 to 5. In specified mode the caller's
        /// positions are used directly. Any other mode asks the system for them.
        /// </summary>
        SxPos[] _getViewPos (SxOpt3D2D_2 opt, SxWF wf) {
            SxPos[] poss = null;

            if (opt.mode_view == SxOpt3D2D_2.OPT_MODE_VIEW_SPECIFIED) {
                poss = new SxPos[6];

                poss[0] = opt.pos_view_top;
                poss[1] = opt.pos_view_left;
                poss[2] = opt.pos_view_front;
                poss[3] = opt.pos_view_right;
                poss[4] = opt.pos_view_back;
                poss[5] = opt.pos_view_bottom;
            } else {
                SxCom com = SxSys.getSxCom ();

                string[] str = new string[20];
                int jline = 0;

                string flag = "";

                str[jline++] = ";JV32D";
                // The mode, spacing, scale and four margins are sent as given. The WF comes from
                // the wf argument, and the caller passes itself.
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODE1 {0}", opt.mode_view);

                int spc = 0;
                if (opt.space) {
                    spc = 1;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SPACE {0}", spc);

                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MID {0}", wf.model_id);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".WFNO {0}", wf.wfno);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SCALE {0}", opt.scale);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SPC_L {0}", opt.space_left);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SPC_R {0}", opt.space_right);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SPC_T {0}", opt.space_top);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SPC_B {0}", opt.space_bottom);

                // One character per view in the fixed order. For example, top and front only give
                // "101000", sent as ".VSFLAG /101000  /".
                if (opt.view_top) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }
                if (opt.view_left) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }
                if (opt.view_front) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }
                if (opt.view_right) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }
                if (opt.view_back) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }
                if (opt.view_bottom) {
                    flag = flag + "1";
                } else {
                    flag = flag + "0";
                }

                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".VSFLAG /{0}  /", flag);
                str[jline++] = ":";

                str[jline++] = ";GXDMY;@JVEND";

                com.exec (str, true, false);

                // The positions are read right after this exec, before _project3D2D_2 runs its own
                // command list.
                poss = com.getPosList ();
            }

            return poss;
        }

        /// <summary>
        /// Engine behind project3D2D_2 and project3D2DIsome_2. Every option is checked before
        /// anything changes on screen. Then the window is set up as in main_project3D2D, an
        /// optional frame file is loaded by running a partial sequence and calling itself again,
        /// and the full option list is sent.
        /// </summary>
        void _project3D2D_2 (int kind, SxOpt3D2D_2 opt, SxPos base_pnt, SxPos pnt_2d) {

            string[] str = new string[100];
            SxCom com = SxSys.getSxCom ();
            int jline = 0;
            int opt_flag;
            SxPosWindow minw = null;
            SxPosWindow maxw = null;

            SxWindow work_win = null;

            // Plain projection only: at least one view is required, the scale is 0 or between
            // 0.0001 and 9999999, and mode_view must be one of the three known modes. For example,
            // 0.00005 fails, while 0 passes and is later replaced by the system scale.
            if (kind == SxOpt3D2D_2.OPT_PROJECT3D2D) {
                if (!(opt.view_top || opt.view_left || opt.view_front || opt.view_right || opt.view_bottom || opt.view_back)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }

                if (!(opt.scale == 0.0)) {
                    if ((opt.scale < 0.0001) || (opt.scale > 9999999.0)) {
                        throw SxException.createException ((int)SxException.cre.RANGE);
                    }
                }

                if (!((opt.mode_view == SxOpt3D2D_2.OPT_MODE_VIEW_SPECIFIED)
                    || (opt.mode_view == SxOpt3D2D_2.OPT_MODE_VIEW_AUTOMATIC)
                    || (opt.mode_view == SxOpt3D2D_2.OPT_MODE_VIEW_AUTOMATIC_2))) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }
            }

            // From here on the checks apply to both kinds. Every enumerated option must hold one
            // of its listed values, or RANGE is thrown.
            if (!((opt.tangent_mode == SxOpt3D2D_2.OPT_TANGENT_MODE_REPLACE_V)
                || (opt.tangent_mode == SxOpt3D2D_2.OPT_TANGENT_MODE_REPLACE_T)
                || (opt.tangent_mode == SxOpt3D2D_2.OPT_TANGENT_MODE_NOT_REPLACE))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if (!((opt.part_mode == SxOpt3D2D_2.OPT_PART_CURRENT)
                || (opt.part_mode == SxOpt3D2D_2.OPT_PART_TOP))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if (!((opt.hole == SxOpt3D2D_2.OPT_HOLE_CENTER)
                || (opt.hole == SxOpt3D2D_2.OPT_HOLE_CONERT))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if (!((opt.outline == SxOpt3D2D_2.OPT_OUTLINE_ON)
                || (opt.outline == SxOpt3D2D_2.OPT_OUTLINE_OFF))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            // Line style must be 0 to 6 and width 0 to 3. Both are later written as two digits
            // each.
            if ((opt.outline_style < 0) || (opt.outline_style > 6)) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if ((opt.outline_width < 0) || (opt.outline_width > 3)) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if (!((opt.inter_hidden_line == SxOpt3D2D_2.OPT_INTER_HIDDEN_LINE_X)
                || (opt.inter_hidden_line == SxOpt3D2D_2.OPT_INTER_HIDDEN_LINE_OFF)
                || (opt.inter_hidden_line == SxOpt3D2D_2.OPT_INTER_HIDDEN_LINE_ON))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            // Style and width of interference hidden lines are checked only when that mode is not
            // X. The self-hidden-line block below follows the same rule.
            if (opt.inter_hidden_line != SxOpt3D2D_2.OPT_INTER_HIDDEN_LINE_X) {
                if ((opt.inter_hidden_line_style < 0) || (opt.inter_hidden_line_style > 6)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }

                if ((opt.inter_hidden_line_width < 0) || (opt.inter_hidden_line_width > 3)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }
            }

            if (!((opt.self_hidden_line == SxOpt3D2D_2.OPT_SELF_HIDDEN_LINE_X)
                || (opt.self_hidden_line == SxOpt3D2D_2.OPT_SELF_HIDDEN_LINE_OFF)
                || (opt.self_hidden_line == SxOpt3D2D_2.OPT_SELF_HIDDEN_LINE_ON))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            if (opt.self_hidden_line != SxOpt3D2D_2.OPT_SELF_HIDDEN_LINE_X) {
                if ((opt.self_hidden_line_style < 0) || (opt.self_hidden_line_style > 6)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }

                if ((opt.self_hidden_line_width < 0) || (opt.self_hidden_line_width > 3)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }
            }

            if (!((opt.center_offset == SxOpt3D2D_2.OPT_CENTER_OFFSET_RATIO)
                || (opt.center_offset == SxOpt3D2D_2.OPT_CENTER_OFFSET_LENGTH))) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            }

            // With hole center lines on, both the ratio and the length must lie between 0.0001 and
            // 9999999, whichever offset type is chosen.
            if (opt.hole_center_line) {
                if ((opt.offset_ratio < 0.0001) || (opt.offset_ratio > 9999999.0) ||
                    (opt.offset_length < 0.0001) || (opt.offset_length > 9999999.0)) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }
            }

            // The same window preparation as main_project3D2D: activate, fit, zoom(0.8), shrink by
            // 32, and convert the corners.
            SxWindow win = this.setActive ();

            SxInfWindow inf_win = win.getInf ();

            win.zoomful ();
            win.zoom (0.8);

            inf_win.pmin.x += 32;
            inf_win.pmin.y += 32;

            inf_win.pmax.x -= 32;
            inf_win.pmax.y -= 32;

            SxPos pmin = win.getCoordVirtual (inf_win.pmin);
            SxPos pmax = win.getCoordVirtual (inf_win.pmax);

            SxVS gvs = inf_win.model.getGlobalVS ();

            SxEntSeg[] segs = null;
            SxWindow gwin = null;

            if (gvs != null) {
                gwin = gvs.getWindow ();

                // Up to 10 visible segments of the global view set, with every flag on. They are
                // used only to test whether the set holds anything when the frame file is decided
                // below.
                segs = gvs.getSegList (0, 10, true, true, true, true);
            }

            // Kinds are compared with the SxOpt3D2D constants that the public wrappers pass. Any
            // other value raises ERROR.
            if (kind == SxOpt3D2D.OPT_PROJECT3D2D) {
                str[jline++] = ";HIDLIN;SMDL;HDLN1";
            } else if (kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {
                str[jline++] = ";HIDLIN;SMDL;DVLP1";
            } else {
                throw SxException.createException ((int)SxException.cre.ERROR);
            }

            str[jline++] = "@WIN";
            str[jline++] = string.Format (CultureInfo.InvariantCulture, "S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                pmin.x, pmin.y, pmin.z);

            str[jline++] = string.Format (CultureInfo.InvariantCulture, "S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                pmax.x, pmax.y, pmax.z);

            str[jline++] = "@GO";

            if (kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {

                if (base_pnt == null) {
                    str[jline++] = "@GO";
                } else {
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                        base_pnt.x, base_pnt.y, base_pnt.z);
                }
            }

            // The message and the ":" go out as two lines here, while main_project3D2D sends them
            // as one.
            str[jline++] = ".MSG /0000/";
            str[jline++] = ":";


            // The same 10% inset and temporary work window logic as main_project3D2D.
            if (gwin == null) {
                minw = new SxPosWindow (inf_win.pmin);
                maxw = new SxPosWindow (inf_win.pmax);


                int w = maxw.x - minw.x;
                int h = maxw.y - minw.y;

                minw.x = minw.x + w / 10;
                minw.y = minw.y + h / 10;

                maxw.x = maxw.x - w / 10;
                maxw.y = maxw.y - h / 10;

                pmin = win.getCoordVirtual (minw);
                pmax = win.getCoordVirtual (maxw);

                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                    pmin.x, pmin.y, pmin.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT S {0} X {1:f8} Y {2:f8} Z {3:f8} ,", win.pdno,
                    pmax.x, pmax.y, pmax.z);

                SxInfSys info_sys = SxSys.getInf ();
                work_win = new SxWindow ();
                work_win.pdno = info_sys.windows.Length + 1;

            } else {
                str[jline++] = "@GO";
            }

            // A frame file is loaded only when there is neither a global-view window nor any
            // global-view segment. Without a file the message is NO, and the main sequence goes
            // on.
            if (gwin == null && segs == null) {
                if (opt.frame_file == null) {
                    str[jline++] = ".MSG /NO/";
                } else {
                    str[jline++] = ".MSG /YES/";
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".FILEx /{0}/", opt.frame_file.getFileNameNoExt ());
                    // The password field is sent as eight spaces.
                    str[jline++] = ".PASSWD /        /";
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".DIRx /{0}/", opt.frame_file.getDir ());
                    if (kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {
                        str[jline++] = ".SHORI /-1/";
                    }

                    str[jline++] = ";GXDMY";
                    str[jline++] = ";@JVEND";
                    // The partial sequence runs at once and without the 229 tolerance. The work
                    // window is removed, and frame_file is cleared, so the recursive call below
                    // takes the NO path and cannot recurse again.
                    com.exec (str, true, false);
                    if (work_win != null) {
                        try {
                            work_win.delete ();
                        } catch (sxnet.SxException) {
                        }
                        work_win = null;
                    }
                    opt.frame_file = null;

                    // Runs the whole projection again with the frame now loaded. Its own setup and
                    // activation start from the top, and this call returns right after.
                    _project3D2D_2 (kind, opt, base_pnt, pnt_2d);
                    win.setActive ();
                    return;
                }
            }

            // Plain projection only: one VIEWFG line per view in the fixed order, then the scale,
            // then the twelve position lines.
            if (kind == SxOpt3D2D_2.OPT_PROJECT3D2D) {
                str[jline++] = "@GO";

                int val;
                if (opt.view_top) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);
                if (opt.view_left) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);
                if (opt.view_front) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);
                if (opt.view_right) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);
                if (opt.view_back) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);
                if (opt.view_bottom) {
                    val = 1;
                } else {
                    val = 0;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWFG /{0}/", val);

                double dispsc = opt.scale;
                // A scale at or below 1e-8, including the allowed 0, is replaced by the scale from
                // SxSys.getInf.
                if (dispsc <= 1.0E-8) {
                    dispsc = SxSys.getInf ().scale;
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWSC /{0}/", dispsc);

                SxPos[] poss;

                // This may run a separate command on the shared SxCom. That is safe for str, which
                // is only sent later.
                poss = _getViewPos (opt, this);

                // Reads exactly six positions as X and Y pairs with 6 decimals, so the list from
                // _getViewPos must have at least six entries.
                for (int i = 0; i < 6; i++) {
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWPX /{0:f6}/", poss[i].x);
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, "..VIEWPY /{0:f6}/", poss[i].y);
                }
            }

            opt_flag = SxOpt3D2D_2.OPT_SHORI_OPT3D2DFONT;
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SHORI /{0}/", opt_flag);

            int inseen;
            // The write variant is chosen only when both hidden-line modes are X. Any displayed
            // hidden line selects the display variant.
            if (opt.inter_hidden_line == SxOpt3D2D_2.OPT_INTER_HIDDEN_LINE_X
                && opt.self_hidden_line == SxOpt3D2D_2.OPT_SELF_HIDDEN_LINE_X) {
                inseen = SxOpt3D2D_2.OPT_INSEENWRITE;
            } else {
                inseen = SxOpt3D2D_2.OPT_INSEENDISP;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".INSEN /  {0:d}/", inseen);

            int val2;
            if (opt.remove_overlap) {
                val2 = SxOpt3D2D_2.OPT_OVERLAPON;
            } else {
                val2 = SxOpt3D2D_2.OPT_OVERLAPOFF;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".REDU /  {0:d}/", val2);

            int val3;
            if (opt.remove_int) {
                val3 = SxOpt3D2D_2.OPT_INTERFEON;
            } else {
                val3 = SxOpt3D2D_2.OPT_INTERFEOFF;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".INTRF /  {0:d}/", val3);

            // The tangent mode, angle, part mode and hole method go out as their raw values. They
            // were range-checked above.
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".TANG /  {0}/", opt.tangent_mode);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ANG / {0}/", opt.tangent_angle);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".PRT /  {0}/", opt.part_mode);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".PRJWAY /  {0}/", opt.hole);


            int val4;
            if (opt.hole_center_line) {
                val4 = SxOpt3D2D_2.OPT_HOLECENTERON;
            } else {
                val4 = SxOpt3D2D_2.OPT_HOLECENTEROFF;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".CENTER /  {0}/", val4);

            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".OSTYPE /  {0}/", opt.center_offset);

            // Both offset values are always sent. center_offset, sent just above, says which one
            // applies.
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".OSTRTO /  {0}/", opt.offset_ratio);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".OSTWDH /  {0}/", opt.offset_length);


            int val5;
            if (opt.hole_inf) {
                val5 = SxOpt3D2D_2.OPT_HOLE_INF_ON;
            } else {
                val5 = SxOpt3D2D_2.OPT_HOLE_INF_OFF;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".HOLINF /  {0}/", val5);

            // Packs mode, "00", style in two digits and width in two digits. For example, mode 1,
            // style 3 and width 2 give " 1000302". The same packing is used for the two
            // hidden-line fields.
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".EXTERNAL / {0}00{1:D2}{2:D2}/", opt.outline, opt.outline_style, opt.outline_width);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MUTUAL / {0}00{1:D2}{2:D2}/", opt.inter_hidden_line,
                opt.inter_hidden_line_style, opt.inter_hidden_line_width);
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SELF / {0}00{1:D2}{2:D2}/", opt.self_hidden_line,
                opt.self_hidden_line_style, opt.self_hidden_line_width);


            int val6;
            if (opt.copy3d) {
                val6 = SxOpt3D2D_2.OPT_COPY3D_ON;
            } else {
                val6 = SxOpt3D2D_2.OPT_COPY3D_OFF;
            }
            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".COPYMODE /  {0}/", val6);

            str[jline++] = string.Format (CultureInfo.InvariantCulture, ".SIMPLE /  0/");

            if (kind == SxOpt3D2D.OPT_PROJECT3D2DISOME) {
                // Isometric only: the 2D point is sent with z forced to 0.0.
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "@HIT X {0:f8} Y {1:f8} Z {2:f8} ,",
                    pnt_2d.x, pnt_2d.y, 0.0);
            }

            str[jline++] = ";GXDMY;@JVEND";

            // Same handling as main_project3D2D: an SxException with ircode[1] equal to 229 is
            // ignored, the temporary window is removed, and the original window is reactivated.
            try {
                com.exec (str, true, false);
            } catch (SxException ex) {
                if (ex.ircode[1] != 229) throw ex;
            }

            if (work_win != null) {
                try {
                    work_win.delete ();
                } catch (sxnet.SxException) {
                }
            }

            win.setActive ();
        }

        /// <summary>
        /// 指定したモデルの属する ３Ｄ図面から２Ｄ図面を作成する。
        /// </summary>
        /// <param name="opt">オプション</param>
        public void project3D2D_2 (SxOpt3D2D_2 opt) {
            // frame_file is saved because _project3D2D_2 sets it to null while loading a frame. It
            // is put back on success and on both error paths, so the caller's option is unchanged.
            SxFileModel ff = opt.frame_file;

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }
                // Passes the SxOpt3D2D plain-projection constant, which the engine's kind checks
                // expect.
                this._project3D2D_2 (SxOpt3D2D.OPT_PROJECT3D2D, opt, null, null);
                opt.frame_file = ff;
            } catch (SxException ex) {
                opt.frame_file = ff;
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                opt.frame_file = ff;
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 指定したモデルの属する３Ｄ図面から等角図を作成する。
        /// </summary>
        /// <param name="opt">オプション</param>
        /// <param name="base_pnt">基準位置指示点3次元座標</param>
        /// <param name="pnt_2d">基準位置指示点2次元座標</param>
        public void project3D2DIsome_2 (SxOpt3D2D_2 opt, SxPos base_pnt, SxPos pnt_2d) {
            // Same save and restore of frame_file as project3D2D_2, for the isometric kind.
            SxFileModel ff = opt.frame_file;

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }
                this._project3D2D_2 (SxOpt3D2D.OPT_PROJECT3D2DISOME, opt, base_pnt, pnt_2d);
                opt.frame_file = ff;
            } catch (SxException ex) {
                opt.frame_file = ff;
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                opt.frame_file = ff;
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 作成したパートの取得を行う
        /// </summary>
        /// <param name="name">パート名</param>
        /// <returns>作成されたパート</returns>
        public SxEntPart getPartNew (string name) {

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                // Uses the name query directly. A null result, from a bad name or no match,
                // returns null, and a single match is returned at once.
                SxEntPart[] parts = this.org_getPartList (name);

                if (parts == null) {
                    return null;
                }
                if (parts.Length == 1) {
                    return parts[0];
                }

                SxInfPart inf_part = null;
                SxEntPart part = parts[0];
                int date = 0;
                int time = 0;
                // Among several parts with this name, picks the one with the latest date, then the
                // latest time. For example, dates 5, 7, 7 with times 9, 2, 4 pick the third. Ties
                // keep the earlier index because the tests are strict.
                for (int i = 0; i < parts.Length; i++) {
                    // A part whose details cannot be read is skipped silently. If none can be
                    // read, parts[0] stays the result.
                    try {
                        inf_part = parts[i].getInfDetail ();

                        if (inf_part.date > date) {
                            part = parts[i];
                            date = inf_part.date;
                            time = inf_part.time;
                        } else if (inf_part.date == date
                            && inf_part.time > time) {
                            part = parts[i];
                            date = inf_part.date;
                            time = inf_part.time;
                        }

                    } catch {

                    }
                }

                return part;
            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップパートの絶対座標の設定
        /// </summary>
        /// <param name="pos">絶対座標の参照位置を引数にわたします。図面呼出し時のデフォルト位置は、(0.0, 0.0, 0.0)</param>
        /// <param name="zvec">絶対座標ソリッド傾斜Z'軸のベクトル</param>
        /// <param name="xvec">絶対座標ソリッド傾斜X'軸のベクトル</param>
        public void setCoordTopPart (SxPos pos, SxVec zvec, SxVec xvec) {

            try {

                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                string[] str = new string[15];
                int jline = 0;
                int kind = 0;
                SxVec x = new SxVec ();
                SxVec z = new SxVec ();

                // Vectors are used only when both are given. normalize runs on x and z, built from
                // them, and the pair must then be perpendicular within 1e-8.
                if (xvec != null && zvec != null) {
                    x = new SxVec (xvec);
                    z = new SxVec (zvec);

                    x.normalize ();
                    z.normalize ();

                    // For example, z (0,0,1) with x (1,1,0) gives a dot product of 0 and passes. x
                    // (1,0,1) gives about 0.707, so PARALLEL is thrown.
                    if (Math.Abs (SxVec.dot (x, z)) > 1.0E-8) {
                        throw SxException.createException ((int)SxException.cre.PARALLEL);
                    }

                    // kind is a sum: 2 for both vectors, plus 1 for a position. Pos only gives 1,
                    // vectors only 2, both 3, and neither 0.
                    kind = kind + 2;
                }

                if (pos != null) {
                    kind = kind + 1;
                }

                setActive ();

                str[jline++] = ";JVSMT2";
                // The origin lines are sent only with a position. The six vector lines, with 16
                // decimals, are always sent, whatever kind says.
                if (pos != null) {
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGX {0:f8}", pos.x);
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGY {0:f8}", pos.y);
                    str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGZ {0:f8}", pos.z);
                }
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".KIND {0}", kind);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MID {0}", model_id);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".WFNO {0}", wfno);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECX {0:f16}", z.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECY {0:f16}", z.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECZ {0:f16}", z.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECX {0:f16}", x.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECY {0:f16}", x.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECZ {0:f16}", x.z);
                str[jline++] = ":";
                str[jline++] = ";GXDMY;@JVEND";
                SxCom sxcom = SxSys.getSxCom ();
                sxcom.exec (str, true);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 構成ツリー形式でモデルに含まれるパートを取得する。
        /// </summary>
        /// <returns>構成ツリー形式のパート情報</returns>
        public SxInfPartTree getInfPartTree () {
            try {

                SxCom com = SxSys.getSxCom ();
                int jline = 0;
                string[] str = new string[5];

                // Part tree query (.KIND 5) for this model and WF. The tree is read back as
                // SxInfPartTree.
                str[jline++] = ";JVGPID";
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".KIND 5 .MODEL {0} .WFNO {1} :",
                                                model_id, wfno);
                str[jline++] = ";@JVEND";
                com.exec (str, false, false);

                return com.getInfPartTree ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 作業WF基準で指定ボックスエリアと交差しているパート集合または図形エレメント集合を取得する。
        /// </summary>
        /// <param name="box">ボックスエリア</param>
        /// <param name="part">true ならパート集合、false なら図形エレメント集合</param>
        /// <returns>図形エレメント集合またはパート集合</returns>
        public SxEnt[] getEntList (SxBox box, bool part) {
            // Uses the unit frame: origin (0,0,0), Z along (0,0,1) and X along (1,0,0), so the box
            // is read in the WF's own axes.
            SxPos org = new SxPos (0.0, 0.0, 0.0);
            SxVec zvec = new SxVec (0.0, 0.0, 1.0);
            SxVec xvec = new SxVec (1.0, 0.0, 0.0);

            return getEntList (box, part, org, zvec, xvec);
        }

        /// <summary>
        /// 指定座標系(原点,Z方向,X方向)基準で指定ボックスエリアと交差しているパート集合または図形エレメント集合を取得する。
        /// </summary>
        /// <param name="box">ボックスエリア</param>
        /// <param name="part">true ならパート集合、false なら図形エレメント集合</param>
        /// <param name="org">指定座標系の原点座標</param>
        /// <param name="zvec">指定座標系のZ方向</param>
        /// <param name="xvec">指定座標系のX方向</param>
        /// <returns>図形エレメント集合またはパート集合</returns>
        public SxEnt[] getEntList (SxBox box, bool part, SxPos org, SxVec zvec, SxVec xvec) {
            try {

                SxCom com = SxSys.getSxCom ();
                int jline = 0;
                string[] str = new string[20];

                // The Z and X directions must form a rotation matrix. Otherwise PARALLEL is thrown
                // before any activation.
                SxMatrix3 mtx = new SxMatrix3 (zvec, xvec);
                if (!mtx.isRotation ()) {
                    throw SxException.createException ((int)SxException.cre.PARALLEL);
                }

                // This WF is activated before the box search.
                setActive ();

                // EMODE 1 asks for parts, and 0 asks for geometric elements.
                int part_seg = 0;
                if (part) {
                    part_seg = 1;
                }
                // The box, origin and directions go out as 16 lines of fixed-decimal values (8
                // places for coordinates, 15 for directions), then ":" and the terminator.
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ";JVSBOX .KIND 1 .MID {0} .WFNO {1} .EMODE {2}", model_id, wfno, part_seg);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MINX {0:f8}", box.min.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MINY {0:f8}", box.min.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MINZ {0:f8}", box.min.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MAXX {0:f8}", box.max.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MAXY {0:f8}", box.max.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MAXZ {0:f8}", box.max.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGX {0:f8}", org.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGY {0:f8}", org.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ORGZ {0:f8}", org.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECX {0:f15}", zvec.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECY {0:f15}", zvec.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".ZVECZ {0:f15}", zvec.z);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECX {0:f15}", xvec.x);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECY {0:f15}", xvec.y);
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".XVECZ {0:f15}", xvec.z);
                str[jline++] = ":";
                str[jline++] = ";@JVEND";
                com.exec (str, true, false);
                return com.getEntList ();
            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// 組図パート参照平面の取得
        /// </summary>
        /// <returns>組図パート参照平面の配列</returns>
        public SxAsmPlane[] getAsmPlaneList () {
            try {
                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }
                string[] str = new string[2];

                SxCom com = SxSys.getSxCom ();
                // The assembly-plane query uses a window's pdno, so the WF must already be
                // displayed. Otherwise RANGE is thrown.
                SxWindow win = this.getWindow ();

                if (win == null) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }

                str[0] = string.Format (CultureInfo.InvariantCulture, ";JVGVAL .PDNO {0} .AMODE 1 :", win.pdno);
                str[1] = ";@JVEND";

                com.exec (str, false);

                return com.getAsmPlaneList ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (System.NullReferenceException) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }

        }

        /// <summary>
        /// トップパートに付加した参照型のアトリビュートの情報の取得
        /// </summary>
        /// <param name="attr_name">アトリビュート名</param>
        /// <returns>アトリビュートの情報</returns>

        public string getInfRefTopPart (string attr_name) {
            try {

                // The length is counted in characters, not bytes. A null attr_name throws
                // NullReferenceException, which the catch below turns into RANGE.
                if (attr_name.Length > 20) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }

                SxCom com = SxSys.getSxCom ();

                string[] str = new string[5];
                string infostr = null;
                int jline = 0;

                SxSys.clear_str (str);
                str[jline++] = ";JVPIX;ATTRGET;REF";
                // The attribute name is sent Base64-encoded between "/ " and " /".
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "/ {0} /",
                    SxSys.StringToBase64String (attr_name));
                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODEL {0} .WF {1} :", model_id, wfno);
                str[jline++] = ";@JVEND";
                com.exec (str, false, false);

                // The answer pieces are joined and decoded from Base64. If the list is null, the
                // method returns null.
                string[] strs = com.getStringList ();
                if (strs != null) {
                    for (int i = 0; i < strs.Length; i++) {
                        infostr += strs[i];
                    }
                    infostr = SxSys.Base64StringToString (infostr);
                }

                return infostr;

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (System.NullReferenceException) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップパートに付加した参照型のアトリビュートの情報の設定
        /// </summary>
        /// <param name="info">アトリビュートの情報</param>
        /// <param name="attr_name">アトリビュート名</param>
        public void setInfRefTopPart (string info, string attr_name) {
            try {
                // Same 20-character rule and the same null handling as getInfRefTopPart.
                if (attr_name.Length > 20) {
                    throw SxException.createException ((int)SxException.cre.RANGE);
                }


                string infostr = SxSys.StringToBase64String (info);

                SxObjArray array = new SxObjArray ();

                int size = infostr.Length;
                int i, E, s;
                string str2 = null;
                // Same 32-character chunking as setInfExTopPart, over one piece only. For example,
                // 40 encoded characters give chunks of 32 and 8, exactly 32 give one, and empty
                // text gives one empty chunk. Every delimiter line is "/ /".
                for (i = 0; i < size / 32 + 1; i++) {
                    /*文字列を32バイト毎にわける*/
                    s = i * 32;
                    if (size < (i + 1) * 32) {
                        E = size % 32;
                    } else {
                        E = 32;
                    }

                    if (E == 0) {
                        if (i > 0) {
                            continue;
                        } else {
                            str2 = "";
                        }
                    } else {
                        str2 = infostr.Substring (s, E);
                    }

                    /*デリミタの挿入*/
                    array.addElement ("/ /");
                    array.addElement (string.Format (CultureInfo.InvariantCulture, "/ {0} /", str2));

                }

                SxCom com = SxSys.getSxCom ();
                string[] str = new string[array.Length + 10];

                int jline = 0;

                SxSys.clear_str (str);

                // The attribute name is Base64-encoded the same way as in getInfRefTopPart.
                str[jline++] = ";JVPIX;ATTRSET;REF";
                str[jline++] = string.Format (CultureInfo.InvariantCulture, "/ {0} /",
                            SxSys.StringToBase64String (attr_name));


                str[jline++] = string.Format (CultureInfo.InvariantCulture, ".MODEL {0} .WF {1} :", model_id, wfno);
                for (i = 0; i < array.Length; i++) {
                    str[jline++] = (string)array[i];
                }
                str[jline++] = ";@GO";
                str[jline++] = ";@JVEND";
                com.exec (str, true, false);
            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw ex;
            } catch (System.NullReferenceException) {
                throw SxException.createException ((int)SxException.cre.RANGE);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップに設定されているメーカー提供品情報を取得する。
        /// </summary>
        /// <returns>メーカー提供品情報</returns>
        public SxInfPurchased getInfPurchasedTopPart () {
            try {

                // Only the global WF holds purchased-part data. The model number is sent as .PID,
                // and no viewer check is made for this read.
                if (type != SxWF.TYPE_GLOBAL_WF) {
                    throw SxException.createException ((int)SxException.cre.WWF_CAN_NOT_PERFORM_THIS);
                }
                int pid;

                pid = model_id;

                string[] str = new string[3];

                str[0] = ";JVPCHS";
                str[1] = string.Format (CultureInfo.InvariantCulture, ".PID {0} :", pid);
                str[2] = ";@JVEND";

                SxCom sxcom = SxSys.getSxCom ();

                sxcom.exec (str, false, false);

                return sxcom.getInfPurchased ();

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw (ex);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップに設定されているメーカー提供品情報を設定する。
        /// </summary>
        /// <param name="info">メーカー提供品情報</param>
        public void setInfPurchasedTopPart (SxInfPurchased info) {
            try {


                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                if (this.type != SxWF.TYPE_GLOBAL_WF) {
                    throw SxException.createException ((int)SxException.cre.WWF_CAN_NOT_PERFORM_THIS);
                }

                // serial_number must be shorter than 128 characters, and maker_name shorter than
                // 32.
                if (info.serial_number.Length >= 128) {
                    throw SxException.createException ((int)SxException.cre.STRING_SIZE);
                }

                if (info.maker_name.Length >= 32) {
                    throw SxException.createException ((int)SxException.cre.STRING_SIZE);
                }

                // Each major type allows only its listed minor types. An unknown major type also
                // gives RANGE.
                switch (info.major_type) {
                    case SxInfPurchased.MJTYPE_NO_SPECIFY:
                        if ((info.minor_type != SxInfPurchased.MNTYPE_NO_SPECIFY)
                            && (info.minor_type != SxInfPurchased.MNTYPE_ELECTRIC_MOTOR)
                            && (info.minor_type != SxInfPurchased.MNTYPE_HYDRAULIC_DEVICE)
                            && (info.minor_type != SxInfPurchased.MNTYPE_PNEUMATIC_DEVICE)
                            && (info.minor_type != SxInfPurchased.MNTYPE_NO_SPECIFY_OTHER)) {
                            throw SxException.createException ((int)SxException.cre.RANGE);
                        }
                        break;

                    case SxInfPurchased.MJTYPE_MECHANICAL_ELEMENT:
                        if ((info.minor_type != SxInfPurchased.MNTYPE_ROLLING_BEARING)
                            && (info.minor_type != SxInfPurchased.MNTYPE_LEAD_SCREW)
                            && (info.minor_type != SxInfPurchased.MNTYPE_GEAR)) {
                            throw SxException.createException ((int)SxException.cre.RANGE);
                        }
                        break;

                    case SxInfPurchased.MJTYPE_OTHER:
                        if (info.minor_type != SxInfPurchased.MNTYPE_OTHER) {
                            throw SxException.createException ((int)SxException.cre.RANGE);
                        }
                        break;

                    default:
                        throw SxException.createException ((int)SxException.cre.RANGE);
                }

                int nsize = 3;
                string[] str = new string[nsize];
                // The serial number is cut into up to three pieces of 60 characters. For example,
                // 130 characters give 60, 60 and 10, and 50 give 50 plus two empty pieces.
                if (info.serial_number.Length <= 60) {
                    str[0] = info.serial_number.Substring (0, info.serial_number.Length);
                    str[1] = "";
                    str[2] = "";
                } else if (info.serial_number.Length <= 120) {
                    str[0] = info.serial_number.Substring (0, 60);
                    str[1] = info.serial_number.Substring (60, info.serial_number.Length - 60);
                    str[2] = "";
                } else {
                    str[0] = info.serial_number.Substring (0, 60);
                    str[1] = info.serial_number.Substring (60, 60);
                    str[2] = info.serial_number.Substring (120, info.serial_number.Length - 120);
                }

                // Only non-empty pieces are Base64-encoded, so empty SRLNUM fields go out as "//".
                for (int i = 0; i <= (nsize - 1); i++) {
                    if (str[i].Length > 0) {
                        str[i] = SxSys.StringToBase64String (str[i]);
                    }
                }

                string maker = "";
                if (info.maker_name.Length > 0) {
                    maker = SxSys.StringToBase64String (info.maker_name);
                }

                string[] com = new string[11];

                com[0] = ";TD4MOD;PTINF;PTPCHS";
                com[1] = string.Format (CultureInfo.InvariantCulture, "@GO");
                // Eleven lines in a fixed layout: command, @GO, action, types, the three serial
                // pieces, maker, SAMEPT, and terminator. deleteInfPurchasedTopPart uses the same
                // layout.
                com[2] = "..PROCMD /" + SxInfPurchased.MJPCHS_SETTING + "/";
                com[3] = "..MJRTYP /" + info.major_type + "/";
                com[4] = "..MNRTYP /" + info.minor_type + "/";
                com[5] = "..SRLNUM /" + str[0] + "/";
                com[6] = "..SRLNUM /" + str[1] + "/";
                com[7] = "..SRLNUM /" + str[2] + "/";
                com[8] = "..MKRNAM /" + maker + "/";
                com[9] = "..SAMEPT /0/";
                com[10] = ";@JVEND";

                SxSys.getSxCom ().exec (com, true, false);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw (ex);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }

        /// <summary>
        /// トップに設定されているメーカー提供品情報を削除する。
        /// </summary>
        public void deleteInfPurchasedTopPart () {
            try {


                if (SxSys.isViewer () == 1 && SxSys.check_viewer == true) {
                    throw SxException.createException ((int)SxException.cre.NOT_SUPPORT);
                }

                if (this.type != SxWF.TYPE_GLOBAL_WF) {
                    throw SxException.createException ((int)SxException.cre.WWF_CAN_NOT_PERFORM_THIS);
                }

                string[] com = new string[11];

                com[0] = ";TD4MOD;PTINF;PTPCHS";
                com[1] = string.Format (CultureInfo.InvariantCulture, "@GO");
                // The delete uses the same eleven-line layout as setting. It sends the OTHER major
                // and minor types with empty serial and maker fields.
                com[2] = "..PROCMD /" + SxInfPurchased.MJPCHS_DELETE + "/";
                com[3] = "..MJRTYP /" + SxInfPurchased.MJTYPE_OTHER + "/";
                com[4] = "..MNRTYP /" + SxInfPurchased.MNTYPE_OTHER + "/";
                com[5] = "..SRLNUM //";
                com[6] = "..SRLNUM //";
                com[7] = "..SRLNUM //";
                com[8] = "..MKRNAM //";
                com[9] = "..SAMEPT /0/";
                com[10] = ";@JVEND";

                SxSys.getSxCom ().exec (com, true, false);

            } catch (SxException ex) {
                SxException.writeLog (ex);
                throw (ex);
            } catch (Exception ex) {
                SxException.writeLog (ex);
                throw ex;
            }
        }
    }
}
