/*
 * Wraps one group shape and sends the command scripts that query, create, fill, empty, delete and
 * rename it. Each editing method first refuses to run in viewer mode, then builds a small command
 * array whose first line picks the 3D (GRP3D) or 2D (GROUP) family. The array is closed with
 * ";@JVEND" and sent through one SxCom exec call. Methods that name the group in the script first
 * fetch its current name and comment through getInfDetail, while exclude() and free() address it
 * by its own id instead. Queries read their answer from the same SxCom object straight after exec,
 * and every handler logs and rethrows.
 */
using System;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// グループ形状データをハンドリングするクラスです。
    /// </summary>
    public class SxEntGrp : SxEnt
    {
        #region デフォルトコンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal SxEntGrp() : base() { }

        /// <summary>
        /// Passes the source straight to the SxEnt base constructor; SxEntGrp adds no state of its
        /// own.
        /// </summary>
        internal SxEntGrp(SxEntGrp grp) : base(grp) { }

        /// <summary>
        /// Returns a new SxEntGrp built from this one, so copies keep the group subtype.
        /// </summary>
        internal override SxEnt copyObject()
        {
            return new SxEntGrp(this);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// グループ形状データが保有している形状データリストを取得します。<br/>
        /// 保有している形状データがグループの場合は、その形状データ配列が再度返却されます。
        /// </summary>
        /// <returns>グループが所有する形状配列</returns>
        public SxEnt[] getEntList()
        {
            try
            {
                SxCom com = SxSys.getSxCom();
                string[] command = new string[2];
                // The query names this group by id with kind 2 and is run with exec's second
                // argument false, as in getInfDetail; the element list is then taken from the same
                // SxCom object.
                command[0] = String.Format(CultureInfo.InvariantCulture, ";GXDMY;JVUENT .KIND 2 .ENTID {0} :", id);
                command[1] = ";@JVEND";
                com.exec(command, false);
                // Returns the list SxCom parsed from this exec without further filtering.
                return com.getEntList();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// グループ形状データの名前、備考等を取得します。<br/>
        /// ユーザー作成グループとは異なるシステム確保のグループの場合、この関数の返却値はnullになります。
        /// </summary>
        public SxInfGrp getInfDetail()
        {
            try
            {
                string[] command = new string[2];
                // Same exec-then-read pattern as getEntList, but with a JVGPID query keyed on .ID.
                // add, exclude and setName read name and comment from this result without a null
                // check, so they only work for groups that return details.
                command[0] = String.Format(CultureInfo.InvariantCulture, ";JVGPID .KIND 0 .ID {0} :", id);
                command[1] = ";@JVEND";
                SxCom com = SxSys.getSxCom();

                com.exec(command, false);

                return com.getInfGrp();
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        #endregion

        #region static メソッド
        /// <summary>
        /// 形状データを要素とするグループ形状を作成します。<br/>
        /// 複数ウィンドウの形状を同一のグループに登録することはできません。<br/>
        /// 
        /// アクティブウィンドウの表示状態に関わらず、
        /// 作成に関係する全ての形状データが高速で表示されます。
        /// </summary>
        /// <param name="entlist">作成に使用する形状データ配列</param>
        /// <param name="name">作成するグループ名</param>
        /// <param name="comment">備考</param>
        /// <returns>作成したグループ形状データ</returns>
        /// <example>
        /// <code language="CS">
        /// //操作例  IDが1,2のセグメント形状を使用して、MyGroupを作成
        /// </code>
        /// </example>
        public static SxEntGrp create(SxEnt[] entlist, String name, String comment)
        {
            try
            {
                // Viewer-mode refusal requires both isViewer() returning 1 and check_viewer set;
                // the exception is thrown inside the try and so is logged by the handler below
                // before being rethrown.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // The array is sized from entlist before any check, so a null entlist fails with a
                // NullReferenceException that the general handler logs and rethrows unchanged.
                String[] command = new String[entlist.Length + 20];
                int c = 0;
                // Null or empty is tested first so the later name.Replace never sees null. The
                // byte limits use SxSys.byteLeng, 24 for the name and 48 for the comment, and a
                // name made only of spaces is rejected last.
                if (name == null || name == "")
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }
                if (SxSys.byteLeng(name) > 24)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (SxSys.byteLeng(comment) > 48)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (name.Replace(" ", "") == "")
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }

                // The target window comes only from the first element. Its getInf result decides
                // the 3D or 2D command family and which window is made active; the other elements
                // are not checked against it.
                if (entlist[0] == null)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }
                SxInfEnt infent = entlist[0].getInf();
                if (infent.wf != null)
                {
                    infent.wf.setActive();
                    command[c++] = ";GRP3D ;CRT ;ELM";
                }
                else if (infent.vs != null)
                {
                    infent.vs.setActive();
                    command[c++] = ";GROUP ;CRT ;ELM";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }
                // Elements are split by the shared SxEnt helpers into non-group entries and
                // groups. If both come back null, the method returns null without calling exec,
                // though the window has already been activated.
                SxEnt[] notgrp = SxEnt.getNotGrpPartList(entlist);
                SxEntGrp[] grp = SxEnt.getGrpList(entlist);
                if (notgrp == null && grp == null)
                {
                    return null;
                }
                if (notgrp != null)
                {
                    // The first ID shares the @WINID line, and later IDs fill the next slot four
                    // at a time, then five per slot; 7 elements a..g give "@WINID ID a", "b c d e
                    // ", "f g ", " IDEND".
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", notgrp[0].id);
                    for (int i = 1; i < notgrp.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            c++;
                            command[c] = "";
                        }
                        command[c] += String.Format(CultureInfo.InvariantCulture, "{0} ", notgrp[i].id);
                    }
                    c++;
                    command[c++] = " IDEND";
                }
                if (grp != null)
                {
                    for (int i = 0; i < grp.Length; i++)
                    {
                        // Each group element gets its own complete @GRPID line, so groups need no
                        // packing.
                        command[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp[i].id);
                    }
                }
                command[c++] = "@GO";
                // After @GO the dialog values follow: selection number 1, the slash-doubled group
                // name, the comment and the window number.
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /1/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", name.Replace("/", "//"));
                String comment2;
                // A null comment is sent as a single space instead of reaching Replace.
                if (comment == null)
                {
                    comment2 = " ";
                }
                else {
                    comment2 = comment;
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", comment2.Replace("/", "//"));
                // The window number comes from the same wf or vs that was activated above.
                if (infent.wf != null)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", infent.wf.wfno);
                }
                else {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", infent.vs.vsno);
                }
                command[c++] = ";@JVEND";

                SxCom com = SxSys.getSxCom();
                com.exec(command, true);
                // The new group is read back from SxCom. The cast throws InvalidCastException if
                // getEnt yields another SxEnt subtype, and the general handler logs and rethrows
                // it.
                return (SxEntGrp)com.getEnt();

            }
            catch (SxException e)
            {
                // Both handlers log and rethrow, so unlike the SxEnt material setters no error
                // code is swallowed and NullReferenceException is not translated.
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 形状データを要素とする空のグループ形状を作成します。<br/>
        /// 複数ウィンドウの形状を同一のグループに登録することはできません。<br/>
        /// 
        /// アクティブウィンドウの表示状態に関わらず、
        /// 作成に関係する全ての形状データが高速で表示されます。
        /// </summary>
        /// <param name="name">作成するグループ名</param>
        /// <param name="comment">備考</param>
        /// <returns>作成したグループ形状データ</returns>
        /// <example>
        /// <code language="CS">
        /// //操作例  MyGroupという名前のグループを作成
        /// </code>
        /// </example>
        public static SxEntGrp create(String name, String comment)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // No element IDs are sent, so a fixed 20 slots hold every line.
                String[] command = new String[20];
                int c = 0;
                // Same validation as the element-list overload, in the same order and with the
                // same byte limits.
                if (name == "" || name == null)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }
                if (SxSys.byteLeng(name) > 24)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (SxSys.byteLeng(comment) > 48)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (name.Replace(" ", "") == "")
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }

                // Uses whichever window is active now instead of activating one. An active 3D
                // window selects GRP3D and its wfno; otherwise GROUP and active_vs.vsno are used,
                // so active_vs must then be non-null.
                SxInfSys infsys = SxSys.getInf();
                if (infsys.active_wf != null)
                {
                    command[c++] = ";GRP3D ;CRT ;ALL";
                }
                else {
                    command[c++] = ";GROUP ;CRT ;ALL";
                }
                command[c++] = "@GO";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /1/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", name.Replace("/", "//"));
                String comment2;
                if (comment == null)
                {
                    comment2 = " ";
                }
                else {
                    comment2 = comment;
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", comment2.Replace("/", "//"));
                if (infsys.active_wf != null)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", infsys.active_wf.wfno);
                }
                else {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", infsys.active_vs.vsno);
                }
                command[c++] = ";@JVEND";

                SxCom com = SxSys.getSxCom();
                com.exec(command, true);
                // The created group is read back from SxCom exactly as in the element-list
                // overload.
                return (SxEntGrp)com.getEnt();

            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
        #endregion

        #region 非static
        /// <summary>
        /// グループ形状データに指定した形状データをグループの所属要素として追加します。<br/>
        /// グループ要素のグループを所持する事はできません。<br/>
        /// 選択された形状データにグループが含まれていた場合、そのグループの所属要素にグループ内の全ての形状を追加します。
        /// </summary>
        /// <param name="entlist">追加する形状データ配列</param>
        /// <example>
        /// <code language="CS">
        /// //操作例　IDが1,2のセグメント形状を使用して、MyGroupに所属させる
        /// </code>
        /// </example>
        public void add(SxEnt[] entlist)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // Sized from entlist before any check, so a null entlist raises a
                // NullReferenceException that is logged and rethrown.
                String[] command = new string[entlist.Length + 20];
                int c = 0;
                // The window info and the group's current name and comment are both fetched before
                // the window test; a null getInfDetail result makes infgrp.name throw a few lines
                // below.
                SxInfEnt inf = getInf();
                SxInfGrp infgrp = getInfDetail();
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                    command[c++] = ";GRP3D;ADD;ELM;";
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                    command[c++] = ";GROUP;ADD;ELM;";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }
                // The group is picked through GRP-LST by its current name and comment, with
                // selection number 0 and then 1. Unlike add(), a null stored comment is not
                // replaced by a space.
                command[c++] = ".SELECT-NUM /0/";
                command[c++] = ";GRP-LST";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /1/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", infgrp.name.Replace("/", "//"));
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", infgrp.comment.Replace("/", "//"));
                // VSNO is chosen by is3d rather than by which window was activated, so inf.wf must
                // be set when is3d is true and inf.vs when it is false.
                if (is3d)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.wf.wfno);
                }
                else
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.vs.vsno);
                }


                SxEnt[] notgrp = SxEnt.getNotGrpPartList(entlist);
                SxEntGrp[] grp = SxEnt.getGrpList(entlist);
                // If entlist contributes no entries, the method returns without calling exec; only
                // the window activation has taken effect.
                if (notgrp != null || grp != null)
                {
                    // Group elements are listed before the @WINID line here, the reverse of the
                    // order used by create.
                    if(grp != null)
                    {
                        for (int i = 0; i < grp.Length; i++)
                        {
                            command[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp[i].id);
                        }
                    }
                    if (notgrp != null) {
                        // Same packing as create: one ID on the @WINID line, then four in the next
                        // slot, then five per slot.
                        command[c++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", notgrp[0].id);
                        for (int i = 1; i < notgrp.Length; i++)
                        {
                            if (i % 5 == 0)
                            {
                                c++;
                                command[c] = "";
                            }
                            command[c] += String.Format(CultureInfo.InvariantCulture, "{0} ", notgrp[i].id);
                        }
                        c++;
                        command[c++] = " IDEND";
                    }

                    command[c++] = "@GO";
                    command[c++] = ";@JVEND";

                    // exec runs only when at least one element list was written.
                    SxSys.getSxCom().exec(command, true);
                }
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// グループに属しているグループ要素の形状データを、全てグループの所属要素として追加します。
        /// </summary>
        /// <example>
        /// <code language="CS">
        /// //操作例　IDが1,2のセグメント形状を追加で使用して、MyGroupに所属させる
        /// myGroup.add();
        /// </code>
        /// </example>
        public void add()
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // The ALL variant sends no element IDs, so a fixed 20 slots suffice.
                String[] command = new String[20];
                int c = 0;
                SxInfEnt inf = getInf();
                SxInfGrp infgrp = getInfDetail();
                // name is dereferenced in Replace below, so getInfDetail must return details for
                // this group.
                String name = infgrp.name;
                String commentback = infgrp.comment;
                // The window that holds this group decides the command family and is made active;
                // a group with neither wf nor vs raises E_WIN_INVALTARGETT.
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                    command[c++] = ";GRP3D;ADD;ALL";
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                    command[c++] = ";GROUP;ADD;ALL";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }

                // The group is selected the same way as in add(entlist): selection 0, GRP-LST,
                // selection 1, then its current name and comment.
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /0/");
                command[c++] = ";GRP-LST";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /1/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", name.Replace("/", "//"));
                String comment2 = commentback;
                // Unlike add(entlist) and exclude(entlist), a null stored comment is replaced here
                // by a single space.
                if (comment2 == null)
                {
                    comment2 = " ";
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", comment2.Replace("/", "//"));
                if (is3d)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.wf.wfno);
                }
                else
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.vs.vsno);
                }
                command[c++] = ";@JVEND";

                // The script ends right after the window number with no element list and is always
                // sent.
                SxSys.getSxCom().exec(command, true);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// グループ形状から、指定した形状データをグループの所属から除外します。
        /// </summary>
        /// <param name="entlist">グループから除外する形状データ配列</param>
        /// <example>
        /// <code language="CS">
        /// //操作例　IDが1,2のセグメント形状が所属するMyGroupから、IDが1のセグメント形状を削除
        /// </code>
        /// </example>
        public void exclude(SxEnt[] entlist)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // Mirrors add(entlist) with the EXT;ELM variant: same sizing, same selection of
                // the group by name and comment, and the same early return when nothing is left to
                // send.
                String[] command = new String[entlist.Length + 20];
                int c = 0;
                SxInfEnt inf = getInf();
                SxInfGrp infgrp = getInfDetail();
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                    command[c++] = ";GRP3D ;EXT ;ELM";
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                    command[c++] = ";GROUP ;EXT ;ELM";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /0/");
                command[c++] = ";GRP-LST";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /1/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", infgrp.name.Replace("/", "//"));
                // The stored comment is used directly, so it must not be null.
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", infgrp.comment.Replace("/", "//"));
                // As in add(entlist), VSNO follows is3d, which must agree with the window set in
                // getInf.
                if (is3d)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.wf.wfno);
                }
                else
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.vs.vsno);
                }


                SxEnt[] notgrp = SxEnt.getNotGrpPartList(entlist);
                SxEntGrp[] grp = SxEnt.getGrpList(entlist);
                if (grp != null || notgrp != null)
                {
                    // Group elements come before the @WINID line, and IDs are packed one, then
                    // four, then five per slot, as in add(entlist).
                    if (grp != null)
                    {
                        for (int i = 0; i < grp.Length; i++)
                        {
                            command[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp[i].id);
                        }
                    }
                    if (notgrp != null)
                    {
                        command[c++] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", notgrp[0].id);
                        for (int i = 1; i < notgrp.Length; i++)
                        {
                            if (i % 5 == 0)
                            {
                                c++;
                                command[c] = "";
                            }
                            command[c] += String.Format(CultureInfo.InvariantCulture, "{0} ", notgrp[i].id);
                        }
                        c++;
                        command[c++] = " IDEND";
                    }
                    command[c++] = "@GO";
                    command[c++] = ";@JVEND";

                    // exec runs only when at least one element list was written.
                    SxSys.getSxCom().exec(command, true);
                }
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// グループ形状から、指定したグループの登録している形状データ全てをグループの所属から除外します。
        /// </summary>
        /// <example>
        /// IDが1,2,3のセグメント形状が所属するMyGroupから、所属形状データを削除
        /// myGroup.exclude();
        /// </example>
        public void exclude()
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }

                // Removes every element, so no ID list is built and 20 slots are enough.
                String[] command = new String[20];
                int c = 0;
                SxInfEnt inf = getInf();
                // Unlike the other editing methods, a group with neither wf nor vs raises no
                // E_WIN_INVALTARGETT here; the command family is chosen by is3d alone.
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                }
                if (is3d)
                {
                    command[c++] = ";GRP3D;EXT;ALL";
                }
                else
                {
                    command[c++] = ";GROUP;EXT;ALL";
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /0/");
                // The group is selected directly by its own id through GRP-ELM and @GRPID, so
                // getInfDetail is not needed and its name and comment are never read.
                command[c++] = ";GRP-ELM";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", id);
                command[c++] = ";@JVEND";

                SxSys.getSxCom().exec(command, true);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }

        }

        /// <summary>
        /// グループ形状を削除します。<br/>
        /// グループに登録された形状は削除されません。
        /// </summary>
        public void free()
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                String[] command = new String[20];
                int c = 0;
                // getInf decides which window is activated; a group with neither wf nor vs raises
                // E_WIN_INVALTARGETT before anything is sent.
                SxInfEnt inf = getInf();
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                    command[c++] = ";GRP3D ;DEL";
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                    command[c++] = ";GROUP ;DEL";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }
                // The group is selected by its id through GRP-ELM and @GRPID, as in exclude(), and
                // the DEL family removes it; no element IDs are listed.
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /0/");
                command[c++] = ";GRP-ELM";
                command[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", id);
                command[c++] = ";@JVEND";

                SxSys.getSxCom().exec(command, true);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// グループ形状の名前、備考を設定します。<br/>
        /// ユーザー作成グループとは異なるシステム確保のグループの名前、備考は設定できません。
        /// </summary>
        /// <param name="name">グループ名</param>
        /// <param name="comment">備考</param>
        public void setName(String name, String comment)
        {
            try
            {
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                string[] command = new string[20];
                int c = 0;
                // The limits match create: 24 bytes for the name and 48 for the comment, counted
                // by SxSys.byteLeng. All checks run before the window is activated, so rejected
                // input leaves the active window unchanged.
                if (SxSys.byteLeng(name) > 24)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (SxSys.byteLeng(comment) > 48)
                {
                    throw SxException.createException((int)SxException.type.E_API_INVALInp);
                }
                if (name.Replace(" ", "") == "")
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }

                SxInfEnt inf = getInf();
                if (inf.wf != null)
                {
                    inf.wf.setActive();
                    command[c++] = ";GRP3D ;REN";
                }
                else if (inf.vs != null)
                {
                    inf.vs.setActive();
                    command[c++] = ";GROUP ;REN";
                }
                else
                {
                    throw SxException.createException((int)SxException.type.E_WIN_INVALTARGETT);
                }
                // The current name and comment are read after activation because the script must
                // name the group as it is now before giving the new values.
                SxInfGrp infgrp = getInfDetail();
                String nameback = infgrp.name;
                String commentback = infgrp.comment;

                // With selection number 2, the old name, old comment and window number come first,
                // then the new name, new comment and the window number again; both VSNO lines
                // follow is3d.
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".SELECT-NUM /2/");
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", nameback.Replace("/", "//"));
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", commentback.Replace("/", "//"));
                if (is3d)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.wf.wfno);
                }
                else
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.vs.vsno);
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".GROUP /{0}/", name.Replace("/", "//"));
                String comment2 = comment;
                // A null new comment is sent as a single space, matching create.
                if (comment2 == null)
                {
                    comment2 = " ";
                }
                command[c++] = String.Format(CultureInfo.InvariantCulture, ".COMMENT /{0}/", comment2.Replace("/", "//"));
                if (is3d)
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.wf.wfno);
                }
                else
                {
                    command[c++] = String.Format(CultureInfo.InvariantCulture, ".VSNO /{0}/", inf.vs.vsno);
                }
                command[c++] = ";@JVEND";

                // One exec sends the whole rename, and nothing is read back afterwards.
                SxSys.getSxCom().exec(command, true);
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }
        #endregion
    }
}
