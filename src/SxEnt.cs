/*
 * Defines the abstract base of drawing entities: every entity carries a type code, an id, a prmno
 * and a 3D flag, and operations on one entity or on an array of them are turned into
 * command-string arrays run by the SxCom returned from SxSys.getSxCom(). Most methods follow one
 * path: a viewer guard on SxSys.isViewer() and SxSys.check_viewer, building the strings, calling
 * sxcom.exec, then, where a result is needed, reading it from that same SxCom through getInfEnt,
 * getInfEntList, getBox or getEntSegList. The array overloads split their input with getNotGrpList
 * and getGrpList. Non-group ids share one @WINID run, and each group gets its own @GRPID line.
 * Failures are written with SxException.writeLog and thrown again, so callers see the exception
 * and the log holds a record of it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// 全ての図形IDの基底クラス
    /// </summary>
    public abstract partial class SxEnt
    {
        /// <summary>
        /// Numeric type code. delete compares it with 77, the markup deleters with 211 and 217–220,
        /// and the dimension setters overwrite it from the command result.
        /// </summary>
        internal int type;
        internal int id;
        /// <summary>
        /// Copied by the copy constructor and refreshed by the single-entity dimension setters. No
        /// method shown here reads it.
        /// </summary>
        internal int prmno;
        /// <summary>
        /// Exposed read-only through Is3d. The default constructor starts it as false.
        /// </summary>
        internal bool is3d;        

        /// <summary>
        /// Public shading-mode values 1 to 3, given as named constants for callers.
        /// </summary>
        public const int SHADE_WIRE = 1;
        public const int SHADE_CG = 2;
        public const int SHADE_TRANSPARENT = 3;

        // FC セグメントの型（SxEntSeg.SEGTYPE_FCSOLID）
        internal enum TYPE { FC = SxEntSeg.SEGTYPE_FCSOLID }
        // SxEnt.5.cs で type と比べる値
        internal const int RZKIND_FREECURVE = (int)TYPE.FC;

        /// <summary>
        /// Starts every base field at zero or false. Subclasses fill them in.
        /// </summary>
        internal SxEnt()
        {
            this.type = 0;
            this.id = 0;
            this.prmno = 0;
            this.is3d = false;
        }

        /// <summary>
        /// Field-for-field copy of the four base fields. The copy keeps the same id, so isEqual
        /// treats the copy and its source as the same entity.
        /// </summary>
        internal SxEnt(SxEnt ent)
        {
            this.type = ent.type;
            this.id = ent.id;
            this.prmno = ent.prmno;
            this.is3d = ent.is3d;
        }

        /// <summary>
        /// Each concrete subclass supplies its own copy.
        /// </summary>
        abstract internal SxEnt copyObject();

        /// <summary>
        /// Read-only to callers. Only code inside the assembly changes type, for example the
        /// dimension setters.
        /// </summary>
        public int Type { get { return type; } }
        public bool Is3d { get { return is3d; } }

        /// <summary>
        /// 自分と同じオブジェクトかどうか判定
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public bool isEqual(SxEnt ent)
        {
            // True only when ent is non-null and the ids match. Type, prmno and the runtime class
            // are not compared, so objects of different subclasses with one id count as equal.
            if (ent != null && this.id == ent.id)
            {
                return true;
            }
            return false;
            
        }

        ///<overloads>
        ///<summary>
        ///対象オブジェクトが含まれるアクティブな図面あるいは3次元ウィンドウを
        ///再生成を伴わずにSPAroundに表示します。
        ///</summary>
        ///</overloads>
        public SxWindow setActiveVSWF()
        {
            // Looks up the entity's info and activates whichever window holds it, using the owning
            // object's setActive.
            try
            {
                // Viewer guard used by the editing methods: when isViewer() returns 1 and
                // check_viewer is set, code 33 is thrown before any command is sent.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                SxWindow win = null;
                SxInfEnt inf = this.getInf();
                // Kind 100 is rejected with code 24. getWindow returns null for the same kind
                // instead of throwing.
                if (inf.kind == 100) throw SxException.createException(24);

                // vs is tried before wf, so when both are set the vs window wins. When neither is
                // set, the method returns null.
                if (inf.vs != null)
                {
                    win = inf.vs.setActive();
                }
                else if (inf.wf != null)
                {
                    win = inf.wf.setActive();
                }
                return win;
            }
            catch (SxException ex)
            {
                // Both catch blocks only log and rethrow, so callers still receive the failure.
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///対象オブジェクトが含まれるアクティブな図面あるいは3次元ウィンドウを
        ///再生成を伴わずにSPAroundに表示します。
        ///</summary>
        ///<param name="new_window">新図面に表示する場合はtrue そうでない場合はfalse</param>
        public SxWindow setActiveVSWF(bool new_window)
        {
            // Same lookup as the overload with no arguments, with new_window passed on to
            // setActive on vs or wf.
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                SxInfEnt inf = this.getInf();
                // Kind 100 gives code 24 here as well, before any window is touched.
                if (inf.kind == 100) throw SxException.createException(24);

                SxWindow win = null;
                if (inf.vs != null)
                {
                    win = inf.vs.setActive(new_window);
                }
                else if (inf.wf != null)
                {
                    win = inf.wf.setActive(new_window);
                }
                return win;
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///対象リストからグループ以外の図形を抜き出して
        ///SxEnt配列に変換します
        ///</summary>
        ///<param name="entlist">オブジェクトリスト</param>
        ///<returns>変換したオブジェクトリスト　該当なしの場合はnull</returns>
        static internal SxEnt[] getNotGrpList(SxEnt[] entlist)
        {
            // Keeps non-null entries that are not SxEntGrp, in their original order. For example
            // [seg, null, grp, seg2] gives [seg, seg2]. A null entlist raises
            // NullReferenceException at entlist.Length.
            List<SxEnt> arr = new List<SxEnt>();
            for (int i = 0; i < entlist.Length; i++)
            {
                if (entlist[i] != null && !(entlist[i] is SxEntGrp))
                {
                    arr.Add(entlist[i]);
                }
            }
            SxEnt[] ret = null;
            // When nothing qualifies the result is null, not an empty array. Every list builder
            // below tests "tmplist != null" for this.
            if (arr.Count > 0)
            {
                ret = arr.ToArray();
            }
            return ret;
        }

        // グループ、パート以外を抜き出し
        static internal SxEnt[] getNotGrpPartList(SxEnt[] entlist)
        {
            // Like getNotGrpList, but also drops SxEntPart entries. It returns null when nothing
            // is left.
            List<SxEnt> arr = new List<SxEnt>();
            for (int i = 0; i < entlist.Length; i++)
            {
                if (entlist[i] != null && !(entlist[i] is SxEntGrp) && !(entlist[i] is SxEntPart))
                {
                    arr.Add(entlist[i]);
                }
            }
            SxEnt[] ret = null;
            if (arr.Count > 0)
            {
                ret = arr.ToArray();
            }
            return ret;
        }

        ///<summary>
        ///対象リストからグループのみを抜き出して
        ///SxEnt配列に変換します
        ///</summary>
        ///<param name="entlist">オブジェクトリスト</param>
        ///<returns>変換したオブジェクトリスト　該当なしの場合はnull</returns>
        static internal SxEntGrp[] getGrpList(SxEnt[] entlist)
        {
            // Keeps only SxEntGrp entries, cast to SxEntGrp. It returns null when there are none.
            List<SxEntGrp> arr = new List<SxEntGrp>();
            for (int i = 0; i < entlist.Length; i++)
            {
                if (entlist[i] != null && entlist[i] is SxEntGrp)
                {
                    arr.Add(entlist[i] as SxEntGrp);
                }
            }
            SxEntGrp[] ret = null;
            if (arr.Count > 0)
            {
                ret = arr.ToArray();
            }
            return ret;
        }

        ///<summary>
        ///オブジェクトの情報を取得します
        ///</summary>
        ///<remarks>オブジェクトがグループ、３次元ソリッドG(含む合成面)、パート、文字列-画層の場合は取得出来ません。</remarks>
        ///<returns>SxInfオブジェクト</returns>
        public SxInfEnt getInf()
        {
            try
            {
                // Only slots 0 and 1 of the five are filled. The rest keep what SxSys.clear_str
                // put there.
                string[] cmdstr = new string[5];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // InvariantCulture keeps the id formatted the same way whatever the current
                // culture is.
                cmdstr[0] = string.Format(CultureInfo.InvariantCulture, ";JVEINF .ID {0} :", this.id);
                cmdstr[1] = ";@JVEND";
                sxcom.exec(cmdstr);
                
                // The info is read from sxcom after exec, so it reflects the command just run for
                // this id.
                return sxcom.getInfEnt();
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///複数オブジェクトの情報を取得します
        ///</summary>
        ///<remarks>オブジェクトがグループ、３次元ソリッドG(含む合成面)、パート、文字列-画層の場合は取得出来ません。</remarks>
        ///<returns>SxInfオブジェクト配列</returns>
        public static SxInfEnt[] getInfList(SxEnt[] elist)
        {
            try
            {
                // A null list returns null before any command is built.
                if (elist == null) return null;
                // One header slot, one slot per non-null entity and one trailer give at most
                // Length + 2 used slots, which fits in Length + 5.
                string[] cmdstr = new string[elist.Length + 5];
                //戻り値用
                SxInfEnt[] info = null;
                int count = 0;
                if (elist == null) return null;

                //戻り値のvs,wfで使う可能性がある、配列数の情報オブジェクトの配列
                SxInfEnt[] ret = new SxInfEnt[elist.Length];
                SxCom sxcom = SxSys.getSxCom();
                cmdstr[count++] = ";JVEIN2";
                //オブジェクトリストより、複数ID引数のコマンドストリングを作成
                for (int i = 0; i < elist.Length; i++)
                {
                    if (elist[i] != null)
                    {
                        // Null entries add no id line, so info can be shorter than elist and its
                        // order follows only the non-null entries.
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ".ID {0} :", elist[i].id);
                    }
                }
                cmdstr[count++] = "@GO;@JVEND";
                sxcom.exec(cmdstr);

                // Results of the multi-id command, read from sxcom just after exec.
                info = sxcom.getInfEntList();

                //リストと戻り値の情報配列のリストは必ずしも一致しない為
                //一致するものだけを戻り値配列に埋めていく
                count = 0;
                // A null info leaves every ret entry null.
                for (int i = 0; i < ret.Length && info != null; i++)
                {
                    if (elist[i] != null)
                    {
                        if (info[count].isOwner(elist[i]))
                        {
                            ret[i] = info[count++];
                            if (count < info.Length) continue;
                            // Once all of info is used, the loop stops and the remaining entries
                            // stay null.
                            break;
                        }
                        // A non-matching entity gets null and does not consume the info entry, so
                        // the next entity is checked against it.
                        ret[i] = null;
                    }
                }
                return ret;
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 図面ウィンドウ、または３次元ウィンドウを取得する
        /// </summary>
        /// <returns></returns>
        public SxWindow getWindow()
        {
            // Picks the window by dimension: dim 2 uses vs, dim 3 uses wf. Kind 100, any other dim
            // or a null info all give null.
            try
            {
                SxWindow win = null;
                SxInfEnt info = this.getInf();
                if (info != null)
                {
                    if (info.dim == 2 && info.kind != 100)
                    {
                        // Assumes vs is set whenever dim is 2. A null vs raises
                        // NullReferenceException, which is logged and rethrown.
                        win = info.vs.getWindow();
                    }
                    else if (info.dim == 3 && info.kind != 100)
                    {
                        win = info.wf.getWindow();
                    }
                }
                return win;
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///オブジェクトの外接している矩形を求める。
        ///符号なしオブジェクトは位置不明になる
        ///</summary>
        ///<remarks>オブジェクトがグループ、パートの場合は取得出来ません。</remarks>
        ///<returns>SxBoxオブジェクト</returns>
        public SxBox getExtent()
        {
            try
            {
                // Asks for the bounding box of this id and reads it back with getBox right after
                // exec.
                SxCom sxcom = SxSys.getSxCom();
                string[] cmdstr = new string[5];
                SxSys.clear_str(cmdstr);
                cmdstr[0] = string.Format(CultureInfo.InvariantCulture, ";JVBOX .ID {0} :", this.id);
                cmdstr[1] = ";@JVEND";
                sxcom.exec(cmdstr);
                return sxcom.getBox();
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// オブジェクトを削除します
        /// </summary>
        public void erase()
        {
            // Same guard as delete, so erase and delete behave the same. The guard runs twice on
            // this path.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            delete();
        }

        /// <summary>
        /// オブジェクトを削除します
        /// </summary>
        public void delete()
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                // Type 77 returns silently without sending any command, and no exception is
                // raised.
                if (this.type == 77) return;

                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // The header line gets a second @IOFF option appended before the id selector
                // follows.
                cmdstr[0] = ";ERASE;OPT;@IOFF FEATURE";
                cmdstr[0] += ";@IOFF HSCH";

                // Groups are selected with @GRPID and every other entity with @WINID. Both forms
                // end the id list with IDEND.
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                }

                // Fixed trailer after the selector: @GO, the .MSG and .SHORI lines, then
                // ;GXDMY;@JVEND.
                cmdstr[2] = ";@GO";
                cmdstr[3] = ".MSG /ALL /";
                cmdstr[4] = ".SHORI / 0/";
                cmdstr[5] = ";GXDMY;@JVEND";

                // Deletion uses a longer exec overload than the attribute setters' exec(cmdstr,
                // true). What the extra arguments mean is defined inside SxCom.
                sxcom.exec(cmdstr, true, false, 504, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }


        /// <summary>
        /// 複数オブジェクトを削除します
        /// </summary>
        /// <param name="entlist">オブジェクトリスト</param>
        public static void erase(SxEnt[] entlist)
        {
            // Guard first, then the array delete, which checks the guard again.
            if (SxSys.isViewer() == 1 && SxSys.check_viewer)
            {
                throw SxException.createException(33);
            }

            delete(entlist);
        }
        /// <summary>
        /// 複数オブジェクトを削除します
        /// </summary>
        /// <param name="entlist">オブジェクトリスト</param>
        public static void delete(SxEnt[] entlist)
        {
            try
            {
                // A null entlist fails at entlist.Length below with NullReferenceException, which
                // is logged and rethrown.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException(33);
                }
                // Length + 20 leaves room for the header, the packed id lines, IDEND, one line per
                // group and the four trailer lines.
                string[] cmdstr = new string[entlist.Length + 20];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                // Groups and non-groups are split, and null entries drop out in both helpers.
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                cmdstr[count++] = ";ERASE;OPT;@IOFF FEATURE";
                // Appends to slot 0 directly, even though count has already moved to 1.
                cmdstr[0] += ";@IOFF HSCH";
                if (tmplist != null)
                {
                    // The first non-group id shares its line with the @WINID selector. Later ids
                    // are appended with a trailing space each.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        // Starts a new line at every fifth id. With 7 ids: slot 1 holds id0, slot
                        // 2 holds ids 1–4, slot 3 holds ids 5–6, and " IDEND" lands in slot 4.
                        if (i % 5 == 0)
                        {
                            // The new slot is reset to "" so the += below starts clean.
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    // Moves past the last id line. With a single id, slot 2 is skipped and keeps
                    // what clear_str put there.
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    // Each group gets its own complete ";@GRPID ID n IDEND" line.
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                // Same fixed trailer as the single-entity delete. An empty list sends only the
                // header and this trailer.
                cmdstr[count++] = ";@GO";
                cmdstr[count++] = ".MSG /ALL /";
                cmdstr[count++] = ".SHORI / 0/";
                cmdstr[count++] = ";GXDMY;@JVEND";

                // Same exec arguments as the single-entity delete.
                sxcom.exec(cmdstr, true, false, 504, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        ///<summary>
        ///マークアップオブジェクトの削除を行います。
        /// </summary>
        public void deleteMkup()
        {
            //マークアップ
            try
            {
                //Segであるかどうか調べる
                if (!(this is SxEntSeg))
                {
                    // Only SxEntSeg instances can be deleted as markup. Any other class gets code
                    // 18.
                    throw SxException.createException(18);
                }
                //Segがマークアップかどうか調べる
                if (this.type != 211 &&
                    this.type != 217 &&
                    this.type != 218 &&
                    this.type != 219 &&
                    this.type != 220)
                {
                    // Only type codes 211, 217, 218, 219 and 220 are accepted. Any other segment
                    // also gets code 18.
                    throw SxException.createException(18);
                }
                // Clearing check_viewer lets delete's viewer guard pass, so markup can be removed
                // even in viewer mode.
                SxSys.check_viewer = false;
                // A segment of type 77 could not reach here because of the check above, so delete
                // always builds its command on this path.
                this.delete();
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException is turned into code 3 without being logged.
                throw SxException.createException(3);
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            finally
            {
                // Always sets check_viewer back to true, whatever it was before the call.
                SxSys.check_viewer = true;
            }
        }

        /// <summary>
        /// マークアップを削除を行います。
        /// </summary>
        /// <remarks>マークオブジェクトでないものはリストからはずされます。</remarks>
        public static void deleteMkup(SxEnt[] entlist)
        {
            try
            {
                // A null list is a no-op.
                if (entlist == null) return;
                List<SxEnt> arr = new List<SxEnt>();
                for (int i = 0; i < entlist.Length; i++)
                {
                    // Entities that are not markup segments are dropped silently instead of
                    // raising code 18.
                    if (entlist[i] is SxEntSeg)
                    {
                        if (entlist[i].type == 211 ||
                            entlist[i].type == 217 ||
                            entlist[i].type == 218 ||
                            entlist[i].type == 219 ||
                            entlist[i].type == 220)
                        {
                            arr.Add(entlist[i]);
                        }
                    }
                }

                // When nothing qualifies, no command is sent, and the finally block still sets
                // check_viewer to true.
                if (arr.Count != 0)
                {
                    SxEnt[] seglist = arr.ToArray();
                    // Same bypass as the single deleteMkup. The array delete's guard then passes.
                    SxSys.check_viewer = false;
                    SxEnt.delete(seglist);
                }

            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (NullReferenceException)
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
                // Restores check_viewer to true even when the list was null or empty.
                SxSys.check_viewer = true;
            }
        }

        //  オブジェクトの色を変更する
        /// <summary>
        /// オブジェクトの色を変更します
        /// </summary>
        /// <remarks>０は指定不可</remarks>
        ///<param name="color">色の値 指定可能な値：1〜31の整数</param>
        public void setColor(int color)
        {
            //	指定可能な色は1〜31。
            try
            {
                // Guard against viewer mode, as in the other attribute setters.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[5];
                SxCom sxcom = SxSys.getSxCom();
                // Accepts 1 to 31 only. Zero and negative values get code 3 before any command is
                // built.
                if (color <= 0 || color > 31)
                {
                    throw SxException.createException(3);
                }
                SxSys.clear_str(cmdstr);
                cmdstr[0] = string.Format(CultureInfo.InvariantCulture, ";COLCHG {0}", color);
                // Groups use @GRPID. Other entities use @WINID with a VISI 6 option added.
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                // Attribute setters call exec(cmdstr, true) and read nothing back.
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 複数オブジェクトの色を変更します
        /// </summary>
        ///<param name="entlist">オブジェクトリスト</param>
        ///<param name="color">色の値 指定可能な値：1〜31の整数</param>
        public static void setColor(SxEnt[] entlist, int color)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                // Length + 10 covers the colour header, the packed id lines, IDEND, group lines
                // and the two trailer lines.
                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                // Validated after the buffer is cleared. An out-of-range colour sends nothing and
                // throws code 3.
                if (color <= 0 || color > 31)
                {
                    throw SxException.createException(3);
                }
                cmdstr[0] = string.Format(CultureInfo.InvariantCulture, ";COLCHG {0}", color);
                // Marks slot 0 as used, so the id lines start at slot 1.
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // Same five-per-line packing as the array delete, with VISI 6 added to the
                    // selector.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                // Only @GO and ;@JVEND close the command here, unlike the longer delete trailer.
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///線種を変更します
        ///</summary>
        ///<param name="style">線種</param>
        ///<exception cref="SxException">引数が線種以外の時</exception>
        public void setLineStyle(int style)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Shared header for line-style changes. The token chosen by the switch is appended
                // to it.
                cmdstr[0] = ";CHGATR;SAKUZU;NONCOL;NONTHK;@IOFF FEATURE";
                // Maps style 1 to ";CSOL", 2 to ";CDAS", 3 to ";COCH", 4 to ";CTCH", 5 to ";DOT"
                // and 6 to ";LDS". The cases are not in numeric order, so check the value and not
                // the position when editing.
                switch (style)
                {
                    case 1:
                        cmdstr[0] += ";CSOL";
                        break;
                    case 5:
                        cmdstr[0] += ";DOT";
                        break;
                    case 2:
                        cmdstr[0] += ";CDAS";
                        break;
                    case 6:
                        cmdstr[0] += ";LDS";
                        break;
                    case 3:
                        cmdstr[0] += ";COCH";
                        break;
                    case 4:
                        cmdstr[0] += ";CTCH";
                        break;
                    default:
                        // Any other style gets code 3 before exec, so nothing changes.
                        throw SxException.createException(3);
                }
                // Same group and object selector choice as setColor.
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 複数オブジェクトの線種を変更します
        /// </summary>
        ///<param name="entlist">オブジェクトリスト</param>
        ///<param name="style">線種</param>
        ///<exception cref="SxException">引数が線種以外の時</exception>
        public static void setLineStyle(SxEnt[] entlist, int style)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                // Same header and mapping as the single-entity setLineStyle.
                cmdstr[0] = ";CHGATR;SAKUZU;NONCOL;NONTHK;@IOFF FEATURE";
                switch (style)
                {
                    case 1:
                        cmdstr[0] += ";CSOL";
                        break;
                    case 5:
                        cmdstr[0] += ";DOT";
                        break;
                    case 2:
                        cmdstr[0] += ";CDAS";
                        break;
                    case 6:
                        cmdstr[0] += ";LDS";
                        break;
                    case 3:
                        cmdstr[0] += ";COCH";
                        break;
                    case 4:
                        cmdstr[0] += ";CTCH";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // Moves count past slot 0 only after the switch, so an invalid style throws before
                // any id line is built.
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // Ids of entities that are not groups are packed five per line after this
                    // selector, as in setColor.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                // Closed with @GO and ;@JVEND, with no refresh of the entities afterwards.
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        ///<summary>
        ///線の太さを変更します
        ///</summary>
        ///<param name="width">線の太さ 1〜3</param>
        ///<exception cref="SxException">引数が1〜3以外の時</exception>
        public void setLineWidth(int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Width header. It carries NONTYP where the style header carries NONTHK, and the
                // chosen token is appended to it.
                cmdstr[0] = ";CHGATR;SAKUZU;NONCOL;NONTYP;@IOFF FEATURE";
                // Width 1 gives ";CHEV", 2 gives ";CMED" and 3 gives ";CHIR". Anything else gets
                // code 3.
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // Same group and object selector choice as the other setters.
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 複数オブジェクトの線の太さを変更します
        /// </summary>
        ///<param name="entlist">オブジェクトリスト</param>
        ///<param name="width">線の太さ 1〜3</param>
        ///<exception cref="SxException">引数が1〜3以外の時</exception>
        public static void setLineWidth(SxEnt[] entlist, int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                // Same header and mapping as the single-entity setLineWidth.
                cmdstr[0] = ";CHGATR;SAKUZU;NONCOL;NONTYP;@IOFF FEATURE";
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // Reserves slot 0 for the header once the width is known to be valid.
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // Same five-per-line packing, with groups handled separately below.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        //  --- 註記　寸法線色の変更 bigin ----
        /// <summary>
        /// 寸法線の色を変更します。
        /// </summary>
        /// <param name="color">色 1〜15</param>
        public void setDimLineColor(int color)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[5];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Dimension colours accept 1 to 15, a narrower range than setColor's 1 to 31.
                if (color <= 0 || color > 15)
                {
                    throw SxException.createException(3);
                }
                cmdstr[0] = ";CHGATR;SUNPO;DST;NONTHK;";
                // For example, colour 7 makes the header ";CHGATR;SUNPO;DST;NONTHK;COL7".
                cmdstr[0] += string.Format(CultureInfo.InvariantCulture, "COL{0}", color);
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
                // Only SxEntSeg instances take the returned segment's id, prmno and type, which
                // replaces this object's identity after the change.
                if (this is SxEntSeg)
                {
                    SxEntSeg[] tmp = sxcom.getEntSegList();
                    if (tmp != null)
                    {
                        // Takes the first returned segment only. Callers holding the old id need
                        // this updated object.
                        this.id = tmp[0].id;
                        this.prmno = tmp[0].prmno;
                        this.type = tmp[0].type;
                    }
                }
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Array form of setDimLineColor: same 1 to 15 check and header, with ids packed as in the
        /// array delete. It does not refresh the id, prmno or type of the entities in the list.
        /// </summary>
        public static void setDimLineColor(SxEnt[] entlist, int color)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                // Out-of-range colours get code 3 before any id line is built.
                if (color <= 0 || color > 15)
                {
                    throw SxException.createException(3);
                }
                cmdstr[0] = ";CHGATR;SUNPO;DST;NONTHK;";
                cmdstr[0] += string.Format(CultureInfo.InvariantCulture, "COL{0}", color);
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // The first non-group id goes on the @WINID line, with later ids five per line
                    // after it.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        //  --- 註記　寸法線色の変更 end ----

        //  --- 註記　寸法線太さの変更 begin ----
        /// <summary>
        /// 寸法線の太さを変更します。
        /// </summary>
        /// <param name="width">線の太さ 1〜3</param>
        public void setDimLineWidth(int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Dimension-line width header. The width token from the switch is appended to it.
                cmdstr[0] = ";CHGATR;SUNPO;DST;NONCOL";
                // Same width mapping as setLineWidth: 1, 2 and 3 give ";CHEV", ";CMED" and
                // ";CHIR".
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
                // As with the dimension colour, a segment takes the id, prmno and type of the
                // first returned segment.
                if (this is SxEntSeg)
                {
                    SxEntSeg[] tmp = sxcom.getEntSegList();
                    if (tmp != null)
                    {
                        this.id = tmp[0].id;
                        this.prmno = tmp[0].prmno;
                        this.type = tmp[0].type;
                    }
                }
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Array form of setDimLineWidth. Like the other array overloads, it does not refresh the
        /// entities' fields after exec.
        /// </summary>
        public static void setDimLineWidth(SxEnt[] entlist, int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                cmdstr[0] = ";CHGATR;SUNPO;DST;NONCOL";
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // Slot 0 is reserved only after the width has passed the switch.
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // Same five-per-line id packing and group handling as the other array setters.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        //  --- 註記　寸法線太さの変更 end ----

        //  --- 註記　寸法文字色の変更 bigin ----
        /// <summary>
        /// 寸法文字の色を変更します。
        /// </summary>
        /// <param name="color">色 1〜15</param>
        public void setDimTextColor(int color)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[5];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Dimension-text colours also accept 1 to 15 only.
                if (color <= 0 || color > 15)
                {
                    throw SxException.createException(3);
                }
                // For example, colour 3 makes ";CHGATR;MOJI;CTAT;NONTHK;COL3".
                cmdstr[0] = ";CHGATR;MOJI;CTAT;NONTHK;";
                cmdstr[0] += string.Format(CultureInfo.InvariantCulture, "COL{0}", color);
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
                // A segment takes the id, prmno and type of the first returned segment, as in the
                // other dimension setters.
                if (this is SxEntSeg)
                {
                    SxEntSeg[] tmp = sxcom.getEntSegList();
                    if (tmp != null)
                    {
                        this.id = tmp[0].id;
                        this.prmno = tmp[0].prmno;
                        this.type = tmp[0].type;
                    }
                }
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Array form of setDimTextColor, with the same range check and header and no refresh of
        /// the listed entities.
        /// </summary>
        public static void setDimTextColor(SxEnt[] entlist, int color)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                if (color <= 0 || color > 15)
                {
                    throw SxException.createException(3);
                }
                cmdstr[0] = ";CHGATR;MOJI;CTAT;NONTHK;";
                cmdstr[0] += string.Format(CultureInfo.InvariantCulture, "COL{0}", color);
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                // Ids of entities that are not groups are packed five per line, and each group
                // gets its own @GRPID line below.
                if (tmplist != null)
                {
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        //  --- 註記　寸法文字色の変更 end ----

        //  --- 註記　寸法文字太さの変更 begin ----
        /// <summary>
        /// 寸法文字の太さを変更します。
        /// </summary>
        /// <param name="width">線の太さ 1〜3</param>
        public void setDimTextWidth(int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);
                // Dimension-text width header. The width token from the switch is appended to it.
                cmdstr[0] = ";CHGATR;MOJI;CTAT;NONCOL";
                // Width 1, 2 and 3 give ";CHEV", ";CMED" and ";CHIR". Any other value gets code 3
                // before exec.
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID VISI 6 ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                sxcom.exec(cmdstr, true);
                // Segments take the id, prmno and type of the first segment returned after the
                // change.
                if (this is SxEntSeg)
                {
                    SxEntSeg[] tmp = sxcom.getEntSegList();
                    if (tmp != null)
                    {
                        this.id = tmp[0].id;
                        this.prmno = tmp[0].prmno;
                        this.type = tmp[0].type;
                    }
                }
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 寸法文字の太さを変更します。
        /// </summary>
        /// <param name="entlist">オブジェクトリスト</param>
        /// <param name="width">線の太さ 1〜3</param>
        public static void setDimTextWidth(SxEnt[] entlist, int width)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer) throw SxException.createException(33);

                // Length + 10 slots, the same sizing as the other array setters.
                string[] cmdstr = new string[entlist.Length + 10];
                SxCom sxcom = SxSys.getSxCom();
                int count = 0;
                SxSys.clear_str(cmdstr);
                cmdstr[0] = ";CHGATR;MOJI;CTAT;NONCOL";
                switch (width)
                {
                    case 1:
                        cmdstr[0] += ";CHEV";
                        break;
                    case 2:
                        cmdstr[0] += ";CMED";
                        break;
                    case 3:
                        cmdstr[0] += ";CHIR";
                        break;
                    default:
                        throw SxException.createException(3);
                }
                // Slot 0 holds the header. The id lines start at slot 1.
                count++;
                SxEnt[] tmplist = SxEnt.getNotGrpList(entlist);
                SxEntGrp[] tmpgrplist = SxEnt.getGrpList(entlist);
                if (tmplist != null)
                {
                    // Same packing: one id on the selector line, then five per line, closed by
                    // IDEND.
                    cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", tmplist[0].id);
                    for (int i = 1; i < tmplist.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            count++;
                            cmdstr[count] = "";
                        }
                        cmdstr[count] += string.Format(CultureInfo.InvariantCulture, "{0} ", tmplist[i].id);
                    }
                    count++;
                    cmdstr[count++] = " IDEND";
                    tmplist = null;
                }
                if (tmpgrplist != null)
                {
                    for (int i = 0; i < tmpgrplist.Length; i++)
                    {
                        cmdstr[count++] = string.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", tmpgrplist[i].id);
                    }
                    tmpgrplist = null;
                }
                cmdstr[count++] = "@GO";
                cmdstr[count++] = ";@JVEND";
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }
        //  --- 註記　寸法文字太さの変更 end ----

        ///<summary>
        ///表示、非表示を指定します。
        ///</summary>
        ///<param name="visible"><code>true</code> : 表示 &nbsp;&nbsp; <code>false</code> : 非表示</param>
        public void setVisible(bool visible)
        {
            try
            {
                // Unlike the setters above, this method makes no viewer check before building the
                // command.
                string[] cmdstr = new string[6];
                SxCom sxcom = SxSys.getSxCom();
                SxSys.clear_str(cmdstr);

                // true sends ";JVVISI" and false sends ";INVIS;OPT". Both then use the same
                // selector and trailer.
                if (visible)
                {
                    cmdstr[0] = ";JVVISI";
                }
                else
                {
                    cmdstr[0] = ";INVIS;OPT";
                }

                if (this is SxEntGrp)
                {//グループ
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@GRPID ID {0} IDEND", this.id);
                }
                else
                {//オブジェクト
                    // The object selector here has no VISI 6 option, unlike the attribute setters.
                    cmdstr[1] = string.Format(CultureInfo.InvariantCulture, "@WINID ID {0} IDEND", this.id);
                }
                cmdstr[2] = "@GO";
                cmdstr[3] = ";@JVEND";
                // Same exec call as the attribute setters, with nothing read back.
                sxcom.exec(cmdstr, true);
            }
            catch (SxException ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SxException.writeLog(ex);
                throw ex;
            }
        }

    }
}
