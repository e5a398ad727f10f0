/*
 * Builds text command scripts that assign or remove materials on shapes, read those materials
 * back, and switch shapes between translucent and normal display. Each public method fills a
 * string array with command lines, packs the selected shape IDs into them, closes the script with
 * a terminator line and sends the array to the shared SxCom object through exec. The translucent
 * switch can send two scripts in turn. Answers are read back from that same SxCom object straight
 * after exec, as getInfMaterialList and the segment read-back in setTranslucent do. Failures are
 * logged through SxException.writeLog and rethrown, with some error codes tolerated per method and
 * NullReferenceException mostly reported as E_WIN_NULLDATA03.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace sxnet
{
    /// <summary>
    /// [SuperG2]に登録されている形状データをハンドリングするクラスです。<br/>
    /// 
    /// 3次元・2次元のセグメント・パート形状データや、テキスト等の注記形状データ、
    /// ユーザーから入力されるグループ形状データは、本クラスのサブクラスで表現されます。
    /// </summary>
    public abstract partial class SxEnt
    {
        #region static メソッド

        /// <summary>
        /// 形状データの貫通船体材料を設定します。<br/>
        /// 他幅員材料と同じ材料番号が指定されている場合、材料が更新されます。
        /// </summary>
        /// <param name="entlist">設定する形状データ配列</param>
        /// <param name="mat">設定する他幅員材料</param>
        /// <example>
        /// <code language="CS">
        /// //操作例 ID:1 のセグメント幅員材料を貫通船体材料に設定
        /// </code>
        /// </example>
        public static void setInfMaterial(SxEnt[] entlist, SxInfMaterial mat)
        {
            // The whole body sits in one try, so even the viewer-mode exception thrown just below
            // passes through the SxException handler at the end, which logs and rethrows it unless
            // its ircode[1] equals E_WIN_RUBERROR.
            try
            {
                // Editing is refused only when both conditions hold: SxSys.isViewer() returns 1
                // and SxSys.check_viewer is set.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                // A null array is a silent no-op: nothing is sent and no error is raised.
                if (entlist == null)
                {
                    return;
                }

                // Only the entries kept by getNotGrpList are processed; when it returns null the
                // method again returns without calling exec.
                SxEnt[] entlist2 = getNotGrpList(entlist);
                if (entlist2 == null)
                {
                    return;
                }

                int c = 0;
                SxCom com = SxSys.getSxCom();
                // The 20 extra slots hold the fixed header, trailer and material lines, while ID
                // lines need roughly one slot per five entities, so Length + 20 leaves room for
                // both.
                string[] cmds = new string[entlist2.Length + 20];

                // A null material takes the removal branch with the DEL1 token; a non-null one
                // takes the set branch with SET1. Both select the same IDs in the same layout.
                if (mat == null)
                {
                    cmds[c++] = ";VOL3D;SET0;DEL1";
                    // The first ID shares the @WINID line, and the loop puts the next four IDs in
                    // the following slot and then five per slot; for 7 entities a..g the lines are
                    // "@WINID ID a", "b c d e ", "f g ", " IDEND".
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", entlist2[0].id);
                    for (int i = 1; i < entlist2.Length; i++)
                    {
                        // Every fifth index opens a fresh slot. The slot after @WINID is never
                        // initialised, which works because C# string concatenation treats null as
                        // an empty string.
                        if (i % 5 == 0)
                        {
                            c++;
                            cmds[c] = "";
                        }
                        cmds[c] += String.Format(CultureInfo.InvariantCulture, "{0} ", entlist2[i].id);
                    }
                    // Steps past the slot that received the last IDs so the IDEND terminator goes
                    // on its own line.
                    c++;
                    cmds[c++] = " IDEND";
                    cmds[c++] = "@GO";
                }
                else
                {
                    cmds[c++] = ";VOL3D;SET0;SET1";
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, "@WINID ID {0}", entlist2[0].id);
                    for (int i = 1; i < entlist2.Length; i++)
                    {
                        if (i % 5 == 0)
                        {
                            c++;
                            cmds[c] = "";
                        }
                        cmds[c] += String.Format(CultureInfo.InvariantCulture, "{0} ", entlist2[i].id);
                    }
                    c++;
                    cmds[c++] = " IDEND";
                    cmds[c++] = "@GO";

                    // Material fields follow the @GO line. Every value is wrapped in slashes, and
                    // each slash inside a value is doubled because the fields themselves are
                    // slash-delimited.
                    cmds[c++] = ".SHORI / 0/";
                    // Names up to 64 bytes, as counted by SxSys.byteLeng, go whole into ZAI1 with
                    // a blank ZAI2; longer names are cut by SxEntPart.divideString, whose first
                    // two parts fill ZAI1 and ZAI2.
                    if (SxSys.byteLeng(mat.name) <= 64)
                    {
                        cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", mat.name.Replace("/", "//"));
                        cmds[c++] = ".ZAI2 / /";
                    }
                    else
                    {
                        String[] namewk = SxEntPart.divideString(mat.name);
                        cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", namewk[0].Replace("/", "//"));
                        cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ZAI2 /{0}/", namewk[1].Replace("/", "//"));
                    }

                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".KIG /{0}/", mat.matid.Replace("/", "//"));
                    // F4 with the invariant culture always writes four decimals and a period, so a
                    // specific gravity of 8.4 is sent as 8.4000.
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".HIJYU /{0:F4}/", mat.spe_grav);
                    // D3 pads integers to three digits, so a component of 5 is sent as 005; D3
                    // accepts only integral types. Both dif and spe must hold at least four
                    // elements, or an IndexOutOfRangeException goes to the general handler.
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".DIF /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.dif[0], mat.dif[1], mat.dif[2], mat.dif[3]);
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".SPE /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.spe[0], mat.spe[1], mat.spe[2], mat.spe[3]);
                    // shi and alpha use the same three-digit padding as dif and spe, for example
                    // 50 becomes 050.
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".SHI /{0:D3}/", mat.shi);
                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ALP /{0:D3}/", mat.alpha);
                }
                // The closing line is added in both branches, after the material fields or
                // directly after the removal selection.
                cmds[c++] = ";GXDMY;@JVEND";

                // All lines go to SxCom in this single exec call, so an exception raised while
                // building them means no exec has run.
                com.exec(cmds, true);
            }
            catch (SxException e)
            {
                // E_WIN_RUBERROR is swallowed and the call returns normally without a log entry;
                // every other SxException code is logged and rethrown.
                if (e.ircode[1] != (int)SxException.type.E_WIN_RUBERROR)
                {
                    SxException.writeLog(e);
                    throw e;
                }
                else
                {
                    return;
                }
            }
            catch (System.NullReferenceException )
            {
                // A null mat.name, mat.matid, dif or spe array ends here and is reported as
                // E_WIN_NULLDATA03 without being logged.
                throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
            }
            catch (System.Exception e)
            {
                // Any other failure, such as a FormatException or IndexOutOfRangeException from
                // the material fields, is logged and rethrown as the same exception object.
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 形状データの貫通船体材料を、複数設定します。<br/>
        /// 2重化外板など、同一の形状データを複数の材料で設定したい場合に使用します。。<br/>
        /// 他幅員材料と同じ材料番号が指定されている場合、材料が更新されます。
        /// </summary>
        /// <param name="entlist">設定する形状データ配列</param>
        /// <param name="matlist">設定する他幅員材料配列</param>
        /// <example>
        /// <code language="CS">
        /// SxEntSeg seg1 = new SxEntSeg(-5.0, 0.0, 0.0, 0.0, 10.0, 0.0);
        /// SxEntSeg seg2 = new SxEntSeg(5.0, 0.0, 0.0, 0.0, 10.0, 0.0);
        ///
        /// //材料の生成
        /// SxInfMaterial mat1 = new SxInfMaterial(201, "233", "DEFAULT", 8.4);
        /// SxInfMaterial mat2 = new SxInfMaterial(201, "234", "DEFAULT", 8.4);
        /// SxInfMaterial[] matlist = new SxInfMaterial[]{ mat1, mat2 };
        ///
        /// //操作例　セグメント1には材料233、セグメント2には234を一括設定
        /// SxEnt.setInfMaterial2(new SxEnt[] { seg1, seg2 }, matlist);
        /// </code>
        /// </example>
        public static void setInfMaterial2(SxEnt[] entlist, SxInfMaterial[] matlist)
        {
            try
            {
                // Same viewer-mode rule as setInfMaterial: refused only when isViewer() returns 1
                // and check_viewer is set.
                if (SxSys.isViewer() == 1 && SxSys.check_viewer)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_VIEWERMODE01);
                }
                if (entlist == null)
                {
                    return;
                }

                // Unlike a null entlist, which returns silently, a null material array is an
                // error.
                if (matlist == null)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
                }
                // A longer matlist is accepted and its extra entries are ignored; only a shorter
                // one fails, so every entity index i has a matching matlist[i].
                if (entlist.Length > matlist.Length)
                {
                    //配列の数が一致しない時はエラー
                    throw SxException.createException((int)SxException.type.E_WIN_NULLDATA02);
                }

                int c = 0;
                SxCom com = SxSys.getSxCom();
                // Each qualifying entity writes at most ten lines (one selection line plus nine
                // material lines), and the header and terminator add two, so Length * 10 + 2
                // always fits.
                string[] cmds = new string[entlist.Length * 10 + 2];
                SxInfMaterial mat = null;
                // The header goes out once; each entity then carries its own DEL1 or SET1 token,
                // so removals and assignments can be mixed in one script.
                cmds[c++] = ";VOL3D;SET0";
                for (int i = 0; i < entlist.Length; i++)
                {
                    // Entities are skipped silently when null, not 3D, or neither SxEntSeg nor
                    // SxEntPart. If none qualify, the script still goes out with only the header
                    // and terminator.
                    if (entlist[i] != null)
                    {
                        if (entlist[i].Is3d){
                            if (entlist[i] is SxEntSeg || entlist[i] is SxEntPart)
                            {
                                if (matlist[i] == null)
                                {
                                    // A null material at the same index removes the material from
                                    // that entity; selection, IDEND and @GO share one line here
                                    // instead of being spread across lines.
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ";DEL1;@WINID ID {0} IDEND ;@GO", entlist[i].Id);
                                }
                                else
                                {
                                    // mat is reassigned for every entity that has a material, so
                                    // no value carries over from an earlier index.
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ";SET1;@WINID ID {0} IDEND ;@GO", entlist[i].Id);
                                    mat = matlist[i];

                                    cmds[c++] = ".SHORI / 0/";
                                    // Unlike setInfMaterial, the name is never split by byte
                                    // length: it always goes whole into ZAI1, and ZAI2 is sent
                                    // blank.
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ZAI1 /{0}/", mat.name.Replace("/", "//"));
                                    cmds[c++] = ".ZAI2 / /";
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".KIG /{0}/", mat.matid.Replace("/", "//"));
                                    // Formatting matches setInfMaterial: four decimals for
                                    // specific gravity (8.4 becomes 8.4000) and three-digit
                                    // integers for the remaining fields (5 becomes 005).
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".HIJYU /{0:F4}/", mat.spe_grav);
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".DIF /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.dif[0], mat.dif[1], mat.dif[2], mat.dif[3]);
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".SPE /{0:D3},{1:D3},{2:D3},{3:D3}/", mat.spe[0], mat.spe[1], mat.spe[2], mat.spe[3]);
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".SHI /{0:D3}/", mat.shi);
                                    cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".ALP /{0:D3}/", mat.alpha);

                                }
                            }
                        }
                    }
                }
                cmds[c++] = ";GXDMY;@JVEND";

                com.exec(cmds, true);

            }
            catch (SxException e)
            {
                // Both E_WIN_RUBERROR and E_WIN_GROUPSURFACE are swallowed here, and the caller
                // gets a normal return with no log entry.
                if (e.ircode[1] != (int)SxException.type.E_WIN_RUBERROR &&
                    e.ircode[1] != (int)SxException.type.E_WIN_GROUPSURFACE)
                {
                    SxException.writeLog(e);
                    throw e;
                }
                else
                {
                    return;
                }
            }
            catch (System.NullReferenceException )
            {
                // Null material fields such as name or matid end here as E_WIN_NULLDATA03 without
                // being logged.
                throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 形状データの他幅員材料を取得します。<br/>
        /// セグメント,パート以外の形状データ(ボックスやグループ等）は、nullを返却します。<br/>
        /// </summary>
        /// <param name="entlist">他幅員材料を取得する形状データ配列</param>
        /// <returns>他幅員材料</returns>
        public static SxInfMaterial[][] getInfMaterialList(SxEnt[] entlist)
        {
            try
            {
                // A null array returns null rather than an array of null slots.
                if (entlist == null)
                {
                    return null;
                }

                SxInfMaterial[] matlist = null;
                SxCom com = SxSys.getSxCom();
                // One query line per non-null entity plus header and terminator, so Length + 2
                // slots always suffice; null entities send nothing and only receive a null slot in
                // the result.
                string[] cmds = new string[entlist.Length + 2];
                int c = 0;

                cmds[c++] = ";JVUEN2";
                for (int i = 0; i < entlist.Length; i++)
                {
                    if (entlist[i] != null)
                    {
                        cmds[c++] = String.Format(CultureInfo.InvariantCulture, ".KIND 0 .ENTID {0} :", entlist[i].Id);
                    }
                }
                cmds[c++] = ";@GO;@JVEND";

                // The flat material list is read back from the same SxCom object straight after
                // this exec.
                com.exec(cmds, false);

                matlist = com.getInfMaterialList();
                // The result always has entlist.Length slots; slots for entities that own no
                // returned rows stay null.
                SxInfMaterial[][] matlists = new SxInfMaterial[entlist.Length][];
                c = 0;
                // Rows arrive flat. Consecutive rows with the same id form one group, and each
                // finished group goes to the first entity at or after cursor c for which isOwner
                // returns true. Because the cursor only moves forward, rows must come in entlist
                // order. Example: entlist [A, B, C], rows [a1, a2, c1]; a1 and a2 group and go to
                // slot 0, c becomes 1; c1 is matched after the loop to slot 2; slot 1 stays null.
                if (matlist != null)
                {
                    List<SxInfMaterial> wk = new List<SxInfMaterial>();
                    // The first row is read before the loop, so a non-null result must hold at
                    // least one row.
                    wk.Add(matlist[0]);
                    for (int i = 1; i < matlist.Length; i++)
                    {
                        if (wk[0].id == matlist[i].id)
                        {
                            wk.Add(matlist[i]);
                        }
                        else
                        {
                            // If no entity from c onward owns the group, the group is dropped and
                            // the cursor does not move.
                            for (int j = c; j < entlist.Length; j++)
                            {
                                if (wk[0].isOwner(entlist[j]))
                                {
                                    matlists[j] = wk.ToArray();
                                    c = j + 1;
                                    break;
                                }
                            }
                            wk.Clear();
                            wk.Add(matlist[i]);
                        }
                    }
                    // The loop only flushes a group when the id changes, so the last group is
                    // assigned here.
                    for (int j = c; j < entlist.Length; j++)
                    {
                        if (wk[0].isOwner(entlist[j]))
                        {
                            matlists[j] = wk.ToArray();
                            break;
                        }
                    }
                }
                return matlists;
            }
            catch (SxException e)
            {
                // Both handlers log and rethrow; unlike the setters, this method swallows no code
                // and does not convert NullReferenceException.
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

        /// <summary>
        /// 配列内のパート形状データ配列を返却します。 
        /// </summary>
        /// <param name="entlist">配列</param>
        /// <returns>パート配列</returns>
        internal static SxEntPart[] getPartList(SxEnt[] entlist)
        {
            // Collects the SxEntPart entries in input order, skipping nulls and other subtypes,
            // and returns null rather than an empty array when none are found; entlist itself must
            // not be null, as there is no guard.
            SxEntPart[] partlist = null;
            List<SxEntPart> wk = new List<SxEntPart>();
            for (int i = 0; i < entlist.Length; i++)
            {
                if (entlist[i] != null && entlist[i] is SxEntPart)
                {
                    wk.Add((SxEntPart)entlist[i]);
                }
            }
            if (wk.Count > 0)
            {
                partlist = wk.ToArray();
            }
            return partlist;
        }

        #region 透過
        /// <summary>
        /// 指定した形状データの透過表示・通常表示を切り替えます。<br/><br/>
        /// 戻り値は、切り替え直前も形状データとなり、呼び出し前と同様の切り替えモードが指定されている場合は同じIDの形状データが返却されます。<br/>
        /// 切り替えの直前と直後でIDが異なる場合や、直前にはなかった形状データが返却される場合がありますので、ご注意ください。
        /// </summary>
        /// <example>
        /// <code language="CS">
        /// SxEntSeg seg = new SxEntSeg(0.0, 0.0, 0.0, 5.0, 0.0, 0.0);
        /// SxWinWireframe wf = SxSys.getActiveWf();
        /// wf.setView(-2.0, -5.0, 10.0, 5.0, 0.0, 0.0, 0.0);
        /// wf.setPlateVisible(false);
        /// wf.refresh();
        /// seg.setTranslucent(true);
        /// System.Threading.Thread.Sleep(3000);
        /// seg.setTranslucent(false);
        /// wf.setPlateVisible(true);
        /// </code>
        /// </example>
        /// <param name="entlist">透過表示の切り替えを行いたい形状データの配列</param>
        /// <param name="mode">trueは透過表示、falseは通常表示</param>
        /// <returns>形状データの配列</returns>
        public static SxEnt[] setTranslucent(SxEnt[] entlist, bool mode)
        {
            try
            {
                // wk collects the return value in this order: shapes kept as passed in, then
                // segments read back after the first exec, then parts, then groups. The result
                // therefore does not follow entlist order.
                SxEnt[] retvalue = null;
                SxEntSeg[] segreturn = null;
                List<SxEnt> wk = new List<SxEnt>();
                // Sized before any check, so a null entlist fails here with a
                // NullReferenceException that the handler below reports as E_WIN_NULLDATA03. The
                // translucent branch reuses this array for both of its scripts.
                string[] cmds = new string[entlist.Length + 10];
                SxCom com = SxSys.getSxCom();

                // A null result from isValid means nothing usable was given and raises
                // E_WIN_NULLWINDID.
                SxEnt[] listwk = isValid(entlist);
                if (listwk == null)
                {
                    throw SxException.createException((int)SxException.type.E_WIN_NULLWINDID);
                }
                if (mode)
                {
                    //ノーマル表示⇒透過表示
                    //パートとセグメントの判別
                    SxEnt[] notpart = getNotGrpPartList(listwk);
                    SxEntPart[] part = getPartList(listwk);
                    SxEntGrp[] grp = getGrpList(listwk);

                    int c = 0;
                    int cc = 0;
                    if (notpart != null)
                    {
                        cmds[c] = ";CHGATR;CHGCLR;CLEAR";
                        for (int i = 0; i < notpart.Length; i++)
                        {
                            // Shapes of the listed types are sent in the CLEAR script. Of those,
                            // only E_TYPE_JOINING is also kept in wk as passed in; the others
                            // appear in the result only through the segments read back after exec.
                            // Shapes of any other type are not sent and go straight into wk
                            // unchanged.
                            if (notpart[i].Type == (int)SxEntType.E_TYPE_BOX ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_SPHERE ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_CHAMFERBOX ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_CYLINDER ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_CIRCLE ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_ELLIPSE ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_EQUTWOPRISM ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_PRISM ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_LINE ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_POINT ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_CONE ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_TETRAHEDRON ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_TEXT ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_JOINING ||
                                notpart[i].Type == (int)SxEntType.E_TYPE_SLOPINGBOX)
                            {
                                if (notpart[i].Type == (int)SxEntType.E_TYPE_JOINING)
                                {
                                    wk.Add(notpart[i]);
                                }
                            }
                            else
                            {
                                wk.Add(notpart[i]);
                                continue;
                            }
                            cc++;
                            // cmds[1] stays null until the first shape is written, so it marks
                            // whether the @WINID line exists; the first four IDs share that line
                            // and each later line holds five, e.g. 7 shapes give IDs 1-4 then 5-7.
                            if (cmds[1] == null)
                            {
                                c++;
                                cmds[c] = String.Format(CultureInfo.InvariantCulture, ";@WINID VISI 6 ID {0}", notpart[i].id);
                            }
                            else
                            {
                                if (cc % 5 == 0)
                                {
                                    c++;
                                    cmds[c] = "";
                                }
                                cmds[c] += String.Format(CultureInfo.InvariantCulture, " {0}", notpart[i].id);
                            }
                        }
                        // The first script is sent only if at least one shape was selected, and
                        // the segment read-back happens only in that case.
                        if (cc > 0)
                        {
                            c++;
                            cmds[c++] = " IDEND";
                            cmds[c++] = "@GO";
                            cmds[c++] = ".SHORI / 0/";
                            cmds[c++] = ";@JVEND";
                            try
                            {
                                com.exec(cmds, true);
                            }
                            catch (SxException e)
                            {
                                // E_API_NULLANS is tolerated so that the segment list is still
                                // read; any other code is logged and rethrown to the outer
                                // handler.
                                if (e.ircode[1] != (int)SxException.type.E_API_NULLANS)
                                {
                                    SxException.writeLog(e);
                                    throw e;
                                }
                            }
                            //API上Segの変更によってIDが変わるため返却値で上書き
                            segreturn = com.getEntSegList();
                            if (segreturn != null)
                            {
                                for (int i = 0; i < segreturn.Length; i++)
                                {
                                    wk.Add(segreturn[i]);
                                }
                            }
                        }
                    }
                    // Raised when nothing went into the first script and there are no parts or
                    // groups, even if wk already holds unsent shapes.
                    if (cc == 0 && part == null && grp == null)
                    {
                        throw SxException.createException((int)SxException.type.E_WIN_NULLWINDID);
                    }
                    c = 0;
                    // The buffer is reused for the second script, so its slots go through
                    // SxSys.clear_str and the line counter restarts at 0.
                    SxSys.clear_str(cmds);
                    if (part != null || grp != null)
                    {
                        cmds[c] = ";CHGATR;CHGCLR;CLEAR";
                        c++;
                        if (part != null)
                        {
                            // This @WINID line carries no VISI value and keeps growing in place:
                            // parts 1-5 share it and each further line holds five, so 7 parts give
                            // IDs 1-5 then 6-7.
                            cmds[c] = String.Format(CultureInfo.InvariantCulture, ";@WINID ID {0}", part[0].id);
                            wk.Add(part[0]);
                            for (int i = 1; i < part.Length; i++)
                            {
                                if (i % 5 == 0)
                                {
                                    c++;
                                    cmds[c] = "";
                                }
                                cmds[c] += String.Format(CultureInfo.InvariantCulture, " {0}", part[i].id);
                                wk.Add(part[i]);
                            }
                            // Steps past the last part ID line so IDEND starts a fresh slot.
                            c++;
                            cmds[c++] = " IDEND";
                        }
                        if (grp != null)
                        {
                            for (int i = 0; i < grp.Length; i++)
                            {
                                // Groups each get a complete @GRPID line; parts and groups are
                                // added to wk as passed in, with their IDs unchanged.
                                cmds[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp[i].id);
                                wk.Add(grp[i]);
                            }
                        }
                        cmds[c++] = "@GO";
                        cmds[c++] = ".SHORI / 0/";
                        cmds[c++] = ";@JVEND";

                        // There is no local handler here, so any SxException from this exec is
                        // logged and rethrown by the outer handler.
                        com.exec(cmds, true);
                    }
                    // An empty wk yields null instead of an empty array.
                    if (wk.Count > 0)
                    {
                        retvalue = wk.ToArray();
                    }
                    return retvalue;
                }
                else
                {
                    //透過⇒ノーマル
                    int c = 0;
                    int cc = 0;
                    // This branch filters entlist as passed in rather than the isValid result, and
                    // sends only E_TYPE_JOINING shapes and parts, with VISI 2; other non-group
                    // shapes are ignored.
                    SxEnt[] notgrp = getNotGrpList(entlist);
                    SxEntGrp[] grp = getGrpList(entlist);

                    // The NORMAL header sits in slot 0 without advancing c, so the first selected
                    // shape's c++ lands on slot 1; ID packing matches the translucent branch.
                    cmds[c] = ";CHGATR;CHGCLR;NORMAL";
                    if (notgrp != null)
                    {
                        for (int i = 0; i < notgrp.Length; i++)
                        {
                            if (notgrp[i].Type == (int)SxEntType.E_TYPE_JOINING ||
                                notgrp[i] is SxEntPart)
                            {
                                cc++;
                                if (cmds[1] == null)
                                {
                                    c++;
                                    cmds[c] = String.Format(CultureInfo.InvariantCulture, ";@WINID VISI 2 ID {0}", notgrp[i].id);
                                }
                                else
                                {
                                    if (cc % 5 == 0)
                                    {
                                        c++;
                                        cmds[c] = "";
                                    }
                                    cmds[c] += String.Format(CultureInfo.InvariantCulture, " {0}", notgrp[i].id);
                                }
                            }
                        }
                        if (cc > 0)
                        {
                            c++;
                            cmds[c++] = " IDEND";
                        }
                    }
                    // With no shape and no group selected the call fails with E_WIN_NULLWINDID
                    // before anything is sent.
                    if (cc == 0 && grp == null)
                    {
                        throw SxException.createException((int)SxException.type.E_WIN_NULLWINDID);
                    }
                    if (grp != null)
                    {
                        // With no shapes sent, c still points at the header slot, so it is moved
                        // past it before the group lines.
                        if (cc == 0)
                        {
                            c++;
                        }
                        for (int i = 0; i < grp.Length; i++)
                        {
                            cmds[c++] = String.Format(CultureInfo.InvariantCulture, ";@GRPID ID {0} IDEND", grp[i].id);
                            wk.Add(grp[i]);
                        }
                    }
                    cmds[c++] = "@GO";
                    cmds[c++] = ".SHORI / 0/";
                    cmds[c++] = ";@JVEND";
                    try
                    {
                        com.exec(cmds, true);
                    }
                    catch (SxException e)
                    {
                        // E_WIN_RUBERROR is tolerated here, and nothing is read back from SxCom
                        // afterwards.
                        if (e.ircode[1] != (int)SxException.type.E_WIN_RUBERROR)
                        {
                            SxException.writeLog(e);
                            throw e;
                        }
                    }
                    // The input array itself is returned, so callers get back the same references
                    // with no IDs updated.
                    retvalue = entlist;
                }


                return retvalue;
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
            }
            catch (System.Exception e)
            {
                SxException.writeLog(e);
                throw e;
            }
        }

        /// <summary>
        /// 形状データの透過表示・通常表示を切り替えます。<br/>
        /// パーツ枠、断面の部品追加・シームレス化によって作成された形状データには
        /// 透過表示が指定できません。
        /// </summary>
        /// <param name="mode">trueは透過表示、falseは通常表示</param>
        public void setTranslucent(Boolean mode)
        {
            SxEnt[] apiback;
            try
            {
                // Wraps this shape in a one-element array and copies id, prmno and type from the
                // first returned entry into this object, so after a translucent switch the
                // instance can refer to a segment that SxCom created. When the static call returns
                // null, the fields keep their old values.
                apiback = setTranslucent(new SxEnt[] { this }, mode);
                if (apiback != null)
                {
                    // For mode false apiback is the input array itself, so these copies leave the
                    // fields as they were.
                    this.id = apiback[0].id;
                    this.prmno = apiback[0].prmno;
                    this.type = apiback[0].type;
                }
            }
            catch (SxException e)
            {
                SxException.writeLog(e);
                throw e;
            }
            catch (System.NullReferenceException)
            {
                throw SxException.createException((int)SxException.type.E_WIN_NULLDATA03);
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
